using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Trailing bar behind player2blood that drains slowly and catches up quickly.
/// </summary>
public class player2healthpause : MonoBehaviour
{
    // Start is called before the first frame update
    private Image myimg;

    void Start()
    {
        myimg = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (myimg.fillAmount >= GameObject.Find("player2blood").GetComponent<Image>().fillAmount)
        {
            // Drains 0.0005 per frame; a 0.1 gap takes about 200 frames.
            myimg.fillAmount= myimg.fillAmount-0.0005f; 
        }
        // Rises only once at least 0.01 behind, preventing flicker.
        if (0.01f <= GameObject.Find("player2blood").GetComponent<Image>().fillAmount-myimg.fillAmount)
        {
            myimg.fillAmount = myimg.fillAmount + 0.005f;
        }
           
    }
}

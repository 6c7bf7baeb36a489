using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lagging trail behind player1blood: drains slowly after damage and catches up faster when the
/// main bar is higher.
/// </summary>
public class player1healthpause : MonoBehaviour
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
        if (myimg.fillAmount >= GameObject.Find("player1blood").GetComponent<Image>().fillAmount)
        {
            // Shrinks 0.0005 per frame, so a 0.1 drop takes about 200 frames to follow.
            myimg.fillAmount= myimg.fillAmount-0.0005f; 
        }
        // Grows only when behind by at least 0.01, avoiding oscillation around the target.
        if (0.01f <= GameObject.Find("player1blood").GetComponent<Image>().fillAmount-myimg.fillAmount)
        {
            myimg.fillAmount = myimg.fillAmount + 0.005f;
        }
           
    }
}

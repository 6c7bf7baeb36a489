using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bar fill is current over starting health.
/// </summary>
public class player2health : MonoBehaviour
{
    private Image myimg;
    private float max_health, now_health,r;
    // Start is called before the first frame update
    void Start()
    {
        myimg = GetComponent<Image>();
        // Starting health is the maximum; more health would overfill.
        max_health = GameObject.Find("player2").GetComponent<player2>().health;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject player = GameObject.Find("player2");
        // A fighter that is gone shows an empty bar.
        now_health = player != null ? player.GetComponent<player2>().health : 0;
        // E.g. 4 of 10 gives 0.4.
        r = now_health / max_health;
        myimg.fillAmount = r;
    }
}

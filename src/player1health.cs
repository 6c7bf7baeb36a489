using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the bar with current over starting health.
/// </summary>
public class player1health : MonoBehaviour
{
    private Image myimg;
    private float max_health, now_health,r;
    // Start is called before the first frame update
    void Start()
    {
        myimg = GetComponent<Image>();
        // Starting health is taken as maximum, so healing above it would overfill the ratio past
        // 1.
        max_health = GameObject.Find("player1").GetComponent<player1>().health;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject player = GameObject.Find("player1");
        // A fighter that is gone shows an empty bar.
        now_health = player != null ? player.GetComponent<player1>().health : 0;
        // E.g. 7 of 10 health gives fillAmount 0.7.
        r = now_health / max_health;
        myimg.fillAmount = r;
    }
}

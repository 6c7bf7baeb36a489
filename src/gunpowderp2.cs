/*
 * A bullet fired for player2. It flies horizontally at 10 units per second toward x = ±25 at
 * player2's height and expires after 3 seconds. On contact, a Player-tagged hit damages player1, a
 * bomb is pushed the way player2 faces, and a dragon takes 1 damage.
 */
using UnityEngine;

public class gunpowderp2 : MonoBehaviour
{
    Vector2 targetpos;
    float time_to_destory = 3;
    void Start()
    {
        // A quaternion y of ±1 is an exact 180-degree turn about y, meaning player2 faces left, so
        // the bullet heads to x = -25. Any other rotation sends it right.
        if (GameObject.Find("player2").GetComponent<Transform>().rotation.y == 1 || GameObject.Find("player2").GetComponent<Transform>().rotation.y == -1)
        {
            targetpos = new Vector2(-25, GameObject.Find("player2").GetComponent<Transform>().position.y);
        }
        else
        {
            targetpos = new Vector2(25, GameObject.Find("player2").GetComponent<Transform>().position.y);
        }
    }

    // Update is called once per frame
    void Update()
    {
        time_to_destory -= Time.deltaTime;
        if (time_to_destory <= 0)
        {
            Destroy(gameObject);
        }
        // MoveTowards stops at targetpos, so a bullet that arrives before 3 s rests there until
        // its timer ends.
        transform.position = Vector2.MoveTowards(transform.position, targetpos, 10 * Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Damage goes to player1 whichever Player-tagged collider was entered.
            GameObject.Find("player1").GetComponent<player1>().boobhit(1);
            Destroy(gameObject);
        }
        if (other.gameObject.CompareTag("boob"))
        {
            if (GameObject.Find("player2").GetComponent<Transform>().rotation.y == 1 || GameObject.Find("player2").GetComponent<Transform>().rotation.y == -1)
            {
                other.GetComponent<boob>().move(false);
            }
            else
            {
                other.GetComponent<boob>().move(true);
            }
            Destroy(gameObject);
        }
        // The bullet is not destroyed on a dragon hit and keeps flying toward its target.
        if (other.gameObject.CompareTag("dragon"))
        {
            other.GetComponent<enemydragon>().gethit(1);
        }
    }
}

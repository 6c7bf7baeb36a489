/*
 * A health bottle. When a fighter enters it, the nearer fighter gains 3 health, capped at 10, and
 * the object named healthup(Clone) is destroyed.
 */
using UnityEngine;

public class healthup : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            float player1_distance = Vector2.Distance(GameObject.Find("player1").transform.position, transform.position);
            float player2_distance = Vector2.Distance(GameObject.Find("player2").transform.position, transform.position);
            // A tie in distance goes to player2.
            if(player1_distance<player2_distance)
            {
                GameObject.Find("player1").GetComponent<player1>().health += 3;
                // For example, health 9 + 3 = 12 is clamped down to 10.
                if (GameObject.Find("player1").GetComponent<player1>().health > 10)
                {
                    GameObject.Find("player1").GetComponent<player1>().health = 10;
                }
            }
            else
            {
                GameObject.Find("player2").GetComponent<player2>().health += 3;
                if (GameObject.Find("player2").GetComponent<player2>().health > 10)
                {
                    GameObject.Find("player2").GetComponent<player2>().health = 10;
                }
            }
            // Once the clone is gone, eventthing starts its 10 s countdown toward the next bottle.
            Destroy(GameObject.Find("healthup(Clone)"));
        }
    }
}

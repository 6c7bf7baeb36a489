/*
 * Homes a spawned ultimate onto player1 at 15 units per second for 2 seconds, then destroys it.
 */
using UnityEngine;

public class playerbig2 : MonoBehaviour
{
    private Transform tarpos;
    private float timetodeath = 2;
    // Start is called before the first frame update
    void Start()
    {
        tarpos = GameObject.Find("player1").transform;
    }

    // Update is called once per frame
    void Update()
    {
        timetodeath = timetodeath - Time.deltaTime;
        if (timetodeath <= 0)
        {
            Destroy(gameObject);
        }
        transform.position = Vector2.MoveTowards(transform.position, tarpos.position, 15 * Time.deltaTime);

    }
    private void OnTriggerEnter2D(Collider2D other)
    {

        // Reacts only to a Player-tagged collider at the same distance as player1, which matches
        // player1 itself; bighit then deals 2 damage with knockback (5, 5).
        if (other.gameObject.CompareTag("Player")&&Vector2.Distance(transform.position, GameObject.Find("player1").transform.position) == Vector2.Distance(transform.position, other.transform.position))
        {
            GameObject.Find("player1").GetComponent<player1>().bighit(2,5,5);
        }
    }
}

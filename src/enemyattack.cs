using UnityEngine;

/// <summary>
/// Dragon shot. It flies toward where the nearer player stood at spawn time.
/// </summary>
public class enemyattack : MonoBehaviour
{
    Vector2 targetpos;
    // Start is called before the first frame update
    void Start()
    {
        // The target is captured once and does not track movement. A tie in distance goes to
        // player2, and once a fighter is gone the other one is the target.
        if (GameObject.Find("player2") == false || GameObject.Find("player1") == true && Vector2.Distance(transform.position, GameObject.Find("player1").transform.position) < Vector2.Distance(transform.position, GameObject.Find("player2").transform.position))
        {
            targetpos = GameObject.Find("player1").transform.position;
        }
        else
        {
            targetpos = GameObject.Find("player2").transform.position;
        }
    }
    float time_to_destory = 2;
    void Update()
    {
        time_to_destory -= Time.deltaTime;
        if(time_to_destory<=0)
        {
            Destroy(gameObject);
        }
        // At 10 units per second with a 2 s lifetime, the shot travels at most 20 units.
        transform.position = Vector2.MoveTowards(transform.position, targetpos, 10 * Time.deltaTime);
        if (transform.position.x == targetpos.x && transform.position.y == targetpos.y)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            // The fighter hit takes 2 damage.
            if(other.GetComponent<player1>() != null)
            {
                other.GetComponent<player1>().boobhit(2);
            }
            else
            {
                other.GetComponent<player2>().boobhit(2);
            }
            Destroy(gameObject);
        }
    }
}

/*
 * When a fighter enters this pickup, it adds one to that fighter's dzcs counter and then destroys
 * the object named eventblock(Clone).
 */
using UnityEngine;

public class eventblock : MonoBehaviour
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
            // The entering collider counts as player1 when its distance to the block equals
            // player1's. Any other Player-tagged collider counts as player2.
            if(Vector2.Distance(transform.position, other.transform.position)==Vector2.Distance(transform.position, GameObject.Find("player1").transform.position))
            {
                GameObject.Find("player1").GetComponent<player1>().dzcs++;
            }
            else
            {
                GameObject.Find("player2").GetComponent<player2>().dzcs++;
            }
            Destroy(GameObject.Find("eventblock(Clone)"));
        }
           
    }
}

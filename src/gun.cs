/*
 * A weapon pickup. The fighter who touches it has the sprite on its gun object enabled, and the
 * object named Ak47(Clone) is destroyed.
 */
using UnityEngine;

public class gun : MonoBehaviour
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
            // The toucher counts as player1 when its Rigidbody2D distance to the pickup equals
            // player1's. Otherwise player2gun's sprite is enabled.
            if(Vector2.Distance(transform.position,GameObject.Find("player1").GetComponent<Rigidbody2D>().position)==Vector2.Distance(transform.position, other.GetComponent<Rigidbody2D>().position))
            {
                GameObject.Find("player1gun").GetComponent<player1gun>().mysp.enabled = true;
            }
            else
            {
                GameObject.Find("player2gun").GetComponent<player2gun>().mysp.enabled = true;
            }
            Destroy(GameObject.Find("Ak47(Clone)"));
        }
    }
}

using UnityEngine;

/// <summary>
/// Spring: sets vertical speed to 15 on any Player entering it, keeping horizontal speed.
/// </summary>
public class spingmove : MonoBehaviour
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
        if (other.gameObject.CompareTag("Player"))
        {
            // Replaces rather than adds vertical speed, so launch height is the same regardless of
            // fall speed.
            Vector2 velocity = new Vector2( other.GetComponent<Rigidbody2D>().velocity.x,15);
            other.GetComponent<Rigidbody2D>().velocity = velocity;
        }
    }
}

using UnityEngine;

public class cbleft : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Velocity is overwritten on every stay callback, so the player moves left at a fixed 5 and
    /// loses vertical speed.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            Vector2 velocity = new Vector2(-5, 0);
            other.GetComponent<Rigidbody2D>().velocity = velocity;
        }
    }
}

/*
 * A platform shuttles between the left and right points at 2 units per second. While a
 * Player-tagged body stays in its trigger, that body is carried at the same horizontal speed.
 */
using UnityEngine;

public class moveableplatform : MonoBehaviour
{
    public Transform left;
    public Transform right;
    /// <summary>
    /// False means the platform is heading toward left, so it first travels left.
    /// </summary>
    private bool is_in_left = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (is_in_left == false)
        {
            transform.position = Vector2.MoveTowards(transform.position, left.position, 2 * Time.deltaTime);
        }
        // The exact zero check works because MoveTowards lands exactly on the target once it is
        // within one step.
        if (Vector2.Distance(transform.position, left.position) == 0)
        {
            is_in_left = true;
        }
        // On the frame the flag flips, this block already moves the platform back toward right.
        if (is_in_left == true)
        {
            transform.position = Vector2.MoveTowards(transform.position, right.position, 2 * Time.deltaTime);
        }
        if (Vector2.Distance(transform.position, right.position) == 0)
        {
            is_in_left = false;

        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Vector2 velocity;
            if (is_in_left == false)
            {
                velocity = new Vector2(-2, 0);
            }
            else
            {
                velocity = new Vector2(2, 0);
            }
            // The whole velocity is replaced, so the fighter's own horizontal and vertical speed
            // are overwritten on every physics step while it is inside.
            other.GetComponent<Rigidbody2D>().velocity = velocity;
        }
    }
}

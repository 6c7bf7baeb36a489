/*
 * A falling bomb counts the time its feet box spends touching the "groud" layer. After about three
 * seconds of that, it plays its landing animation, turns on a circular blast trigger and removes
 * itself. Start caches the colliders and keeps the blast circle off. Update advances the fuse only
 * while grounded, and starts the explosion coroutine once the fuse reaches 3. Fighters entering a
 * trigger within 3 units are thrown up and away and take 1 damage. move lets a bullet shove the
 * bomb sideways.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class boob : MonoBehaviour
{
    Animator myanimator;
    Rigidbody2D myrigidbody;
    BoxCollider2D myfeet;
    CapsuleCollider2D canhit;
    CircleCollider2D hitrange;
    /// <summary>
    /// Seconds spent grounded. The value is never reset when the bomb leaves the ground, so several
    /// short landings add up toward 3.
    /// </summary>
    float timetoexplode = 0;
    // Start is called before the first frame update
    void Start()
    {
        myanimator = GetComponent<Animator>();
        myrigidbody = GetComponent<Rigidbody2D>();
        myfeet = GetComponent<BoxCollider2D>();
        canhit = GetComponent<CapsuleCollider2D>();
        hitrange = GetComponent<CircleCollider2D>();
        // The blast circle stays off until boobhit turns it on, 0.5 s after the fuse ends.
        hitrange.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
        bool isgrouded = myfeet.IsTouchingLayers(LayerMask.GetMask("groud"));
        myanimator.SetBool("feet touch groud", isgrouded&&timetoexplode>=3);
        if (isgrouded&&timetoexplode>=3)
        {
            StartCoroutine("boobhit");
        }
        // The <= test lets the fuse step just past 3 on its last frame, for example 2.99 + 0.02 =
        // 3.01, after which the block above takes over.
        if(isgrouded == true && timetoexplode <= 3)
        {
            timetoexplode += Time.deltaTime;
        }
        
    }
    /// <summary>
    /// Waits 0.5 s, then enables the blast circle for 0.2 s so OnTriggerEnter2D can catch fighters
    /// inside it, then destroys the bomb.
    /// </summary>
    IEnumerator boobhit()
    {
        yield return new WaitForSeconds(0.5f);
        hitrange.enabled = true;
        yield return new WaitForSeconds(0.2f);
        Destroy(gameObject);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only fighters within 3 units of the bomb's centre react, whichever of the bomb's trigger
        // colliders was entered.
        if (other.gameObject.CompareTag("Player")&&Mathf.Abs(Vector2.Distance(other.GetComponent<Transform>().position, transform.position)) <= 3)
        {
            Vector2 velocity;
            // A fighter level with the bomb (difference 0) or to its right is thrown right at (7,
            // 7); otherwise it is thrown at (-7, 7).
            if (other.GetComponent<Transform>().position.x - transform.position.x >= 0)
            {
                velocity = new Vector2(7, 7);
            }
            else
            {
                velocity = new Vector2(-7, 7);
            }
            other.GetComponent<Rigidbody2D>().velocity = velocity;
            // The fighter that entered the blast takes the damage.
            if (other.GetComponent<player1>() != null)
            {
                other.GetComponent<player1>().boobhit(1);
            }
            else
            {
                other.GetComponent<player2>().boobhit(1);
            }
        }
    }
    /// <summary>
    /// Sets horizontal speed to +5 when cx is true and -5 otherwise, keeping the current vertical
    /// speed so a falling bomb keeps falling.
    /// </summary>
    public void move(bool cx)
    {
        Vector2 velocity;
        if (cx==true)
        {
            velocity = new Vector2(5, myrigidbody.velocity.y);
            myrigidbody.velocity = velocity;
        }
        else
        {
            velocity = new Vector2(-5, myrigidbody.velocity.y);
            myrigidbody.velocity = velocity;
        }
    }
}

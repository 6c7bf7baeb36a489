/*
 * Runs the second fighter's melee swing: keypad 1, when no gun is held and the cooldown has run
 * out, shows the sprite and enables the trigger collider for 0.2 seconds. Whatever the collider
 * touches while enabled is hurt, pushed or sent moving by its tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player2attack : MonoBehaviour
{
    /// <summary>
    /// Cooldown in seconds, lowered every frame and set to 0.5 per swing; the shield writes 1 into
    /// it, blocking swings for a second.
    /// </summary>
    public float time_to_attack=0.5f;
    private Animator myanimator;
    private PolygonCollider2D pd2d;
    private SpriteRenderer myspriteRenderer;
    private int damage;
    public bool usegun;
    // Start is called before the first frame update
    void Start()
    {
        myanimator = GetComponent<Animator>();
        pd2d = GetComponent<PolygonCollider2D>();
        myspriteRenderer = GetComponent<SpriteRenderer>();
        myspriteRenderer.enabled = false;
        pd2d.enabled = false;
        // Read once at Start, so later changes to player2.damage do not reach the swing.
        damage = GetComponentInParent<player2>().damage;
        usegun = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Keypad1)&&usegun==false&&time_to_attack<=0)
        {
            myspriteRenderer.enabled = true;
            myanimator.SetTrigger("attack");
            pd2d.enabled = true;
            StartCoroutine(start_hitbox());
            time_to_attack = 0.5f;
        }
        time_to_attack = time_to_attack - Time.deltaTime;



    }
    private IEnumerator start_hitbox()
    {
        yield return new WaitForSeconds(0.2f);
        pd2d.enabled = false;
        myspriteRenderer.enabled = false;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.GetComponent<player1>().gethit(damage, 2, 2);
        }
        if (other.gameObject.CompareTag("boob"))
        {
            // Sends the boob right unless player2 faces left, where rotation.y is 1 or -1.
            if (GameObject.Find("player2").GetComponent<Transform>().rotation.y == 1 || GameObject.Find("player2").GetComponent<Transform>().rotation.y == -1)
            {
                other.GetComponent<boob>().move(false);
            }
            else
            {
                other.GetComponent<boob>().move(true);
            }
        }
        if (other.gameObject.CompareTag("dragon"))
        {
                other.GetComponent<enemydragon>().gethit(1);
            
        }
    }
}

/*
 * Raises the first fighter's shield on Player1fy: for 0.5 seconds it shows the sprite and enables
 * a collider that pushes player2 away without damage. It shares the cooldown stored on weaponp1's
 * player1attack, so shielding and swinging lock each other out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player1shield : MonoBehaviour
{
    private Animator myanimator;
    private PolygonCollider2D pd2d;
    private SpriteRenderer myspriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        myanimator = GetComponent<Animator>();
        // GetComponentInParent checks this object first, then its parents, for the collider.
        pd2d = GetComponentInParent<PolygonCollider2D>();
        myspriteRenderer = GetComponent<SpriteRenderer>();
        myspriteRenderer.enabled = false;
        pd2d.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetButtonDown("Player1fy")&&GameObject.Find("weaponp1").GetComponent<player1attack>().time_to_attack<=0)
        {
            myspriteRenderer.enabled = true;
            myanimator.SetTrigger("attack");
            pd2d.enabled = true;
            StartCoroutine(start_hitbox());
            GameObject.Find("weaponp1").GetComponent<player1attack>().time_to_attack = 1f;
        }


    }
    private IEnumerator start_hitbox()
    {
        yield return new WaitForSeconds(0.5f);
        pd2d.enabled = false;
        myspriteRenderer.enabled = false;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.gameObject.CompareTag("Player"))
        {
            // Zero damage, but player2 is still knocked back by (10, 10) and starts flashing.
            other.GetComponent<player2>().gethit(0,10,10);
        }
    }
}

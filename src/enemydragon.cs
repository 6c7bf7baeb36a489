/*
 * An enemy fires at the nearer fighter every few seconds, turns to face that fighter and drops a
 * block when its health runs out. Each frame, Update checks health, runs down the attack timer and
 * sets facing. Every 5 seconds the timer starts attackon, which flashes the sprite three times
 * before spawning the enemyattack prefab. Bullets lower health through gethit. A dead dragon plays
 * its die trigger and is removed by dest 0.4 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemydragon : MonoBehaviour
{
    public GameObject block;
    public GameObject enemyattack;
    Rigidbody2D myrigidbody;
    BoxCollider2D myfeet;
    SpriteRenderer mysp;
    Animator myan;
    /// <summary>
    /// The bullets call gethit(1), so ten hits bring health to 0.
    /// </summary>
    int health = 10;
    int damage = 3;
    float attack_time = 5;
    /// <summary>
    /// The number of block drops left. dest decrements it, so only one block spawns even if dest
    /// runs more than once.
    /// </summary>
    int cs = 1;
    // Start is called before the first frame update
    void Start()
    {
        myrigidbody = GetComponent<Rigidbody2D>();
        myan = GetComponent<Animator>();
        mysp= GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        bool isattack = false;
        if (health<= 0)
        {
            myan.SetTrigger("die");
            // This runs on every frame while health is 0 or below, so dest can be scheduled
            // several times before the object is gone.
            Invoke("dest", 0.4f);
        }
        attack_time -= Time.deltaTime;
        // Starting from 5 at 60 fps, the timer reaches 0 after about 300 frames. It is reset to 5
        // at once, so the next attack starts 5 s later regardless of the 0.6 s flash.
        if (attack_time<=0)
        {
            attack_time = 5;
            isattack = true;
            StartCoroutine("attackon");
        }
        // The attack bool is true only on the frame an attack starts.
        myan.SetBool("attack", isattack);
        // Once a fighter is gone at the match's end, the dragon keeps its facing.
        if (GameObject.Find("player1") == false || GameObject.Find("player2") == false)
        {
            return;
        }
        // When the nearer fighter is to the left, the dragon turns 180 degrees about y to face
        // left. Equal distances or equal x leave its facing unchanged.
        if (Vector2.Distance(transform.position, GameObject.Find("player1").transform.position)<Vector2.Distance(transform.position, GameObject.Find("player2").transform.position) && GameObject.Find("player1").transform.position.x < transform.position.x)
        {
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        if (Vector2.Distance(transform.position, GameObject.Find("player1").transform.position) > Vector2.Distance(transform.position, GameObject.Find("player2").transform.position) && GameObject.Find("player2").transform.position.x < transform.position.x)
        {
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        if (Vector2.Distance(transform.position, GameObject.Find("player1").transform.position) < Vector2.Distance(transform.position, GameObject.Find("player2").transform.position) && GameObject.Find("player1").transform.position.x > transform.position.x)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        if (Vector2.Distance(transform.position, GameObject.Find("player1").transform.position) > Vector2.Distance(transform.position, GameObject.Find("player2").transform.position) && GameObject.Find("player2").transform.position.x > transform.position.x)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    /// <summary>
    /// The parameter shadows the damage field, so health is reduced by the argument.
    /// </summary>
    public void gethit(int damage)
    {
        health -= damage;
        myan.SetTrigger("hit");
    }
    void dest()
    {
        // Destroy takes effect after the current frame, so transform.position below is still the
        // dragon's spot.
        Destroy(gameObject);
        if (cs >= 1)
        {
            Instantiate(block, transform.position, Quaternion.identity);
            cs--;
        }
    }
    IEnumerator attackon()
    {
        for(int i =1; i<=3;i++)
        {
            mysp.color = Color.grey;
            yield return new WaitForSeconds(0.1f);
            mysp.color = Color.white;
            yield return new WaitForSeconds(0.1f);
        }
        // The shot spawns after three grey-white flashes of 0.2 s each, 0.6 s in all.
        Instantiate(this.enemyattack, transform.position, Quaternion.identity);
    }

}

/*
 * Drives the second fighter each frame from the Player2move axis, the Player2jump and player2roll
 * buttons and keypad 3, setting Rigidbody2D velocity, facing and Animator flags. Other scripts
 * call gethit, boobhit and bighit, which lower health, may set a knockback and start nohittime, a
 * one-second flashing window. Death is checked at the start of Update, so a fatal hit shows on the
 * next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player2 : MonoBehaviour
{
    public int health = 10;
    public int damage = 1;
    /// <summary>
    /// Ultimate uses left; each keypad 3 press spawns big and lowers it by one.
    /// </summary>
    public int dzcs;

    /// <summary>
    /// Set to 1 on every grounded frame, so one jump is allowed per landing.
    /// </summary>
    private int jumpcs;
    private int jumpspeed = 5;
    private int playerspeed = 3;


    private Rigidbody2D myrigidbody;
    private BoxCollider2D myfeet;
    private Animator myanimator;
    private SpriteRenderer mysp;
    public GameObject big;

    void Start()
    {
        myanimator = GetComponent<Animator>();
        myfeet = GetComponent<BoxCollider2D>();
        myrigidbody = GetComponent<Rigidbody2D>();
        mysp = GetComponent<SpriteRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        //是否死亡
        if (health <= 0 || transform.position.y < -5)
        {
            myanimator.SetTrigger("die");
            // destory_item finds the object by the name player2, so that scene object must keep
            // that exact name.
            Invoke("destory_item", 0.4f);
        }
        //判斷腳踩到地板
        bool footisgroud = myfeet.IsTouchingLayers(LayerMask.GetMask("groud"));
        myanimator.SetBool("foot touch groud", footisgroud);

        //速度與動畫
        float direction2 = Input.GetAxis("Player2move");
        Vector2 hvel = new Vector2(direction2 * playerspeed, myrigidbody.velocity.y);
        // When input asks for less speed than the body has, as after knockback, speed fades by
        // 0.01 per frame instead of snapping: with no input, -5 becomes -4.99.
        if (Mathf.Abs(hvel.x) < Mathf.Abs(myrigidbody.velocity.x))
        {
            if (myrigidbody.velocity.x > Mathf.Epsilon)
            {
                hvel.x = myrigidbody.velocity.x - 0.01f;

            }
            else
            {
                hvel.x = myrigidbody.velocity.x + 0.01f;
            }

        }
        myrigidbody.velocity = hvel;

        bool playerhasspeed = Mathf.Abs(myrigidbody.velocity.x) > Mathf.Epsilon;
        // Facing only flips past 0.1 either way; Euler(0, 180, 0) makes rotation.y 1 or -1, which
        // the roll and hit code read as facing left.
        if (playerhasspeed)
        {
            if (myrigidbody.velocity.x < -0.1f)
            {
                transform.localRotation = Quaternion.Euler(0, 180, 0);

            }
            if (myrigidbody.velocity.x > 0.1f)
            {
                transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
        myanimator.SetBool("has speed", playerhasspeed);

        //跳躍與動畫
        bool jump = Input.GetButtonDown("Player2jump");
        if (footisgroud)
        {
            jumpcs = 1;
        }
        if (jump && jumpcs > 0)
        {
            Vector2 jumpvel = new Vector2(myrigidbody.velocity.x, jumpspeed);
            myrigidbody.velocity = jumpvel;
            jumpcs--;
        }
        //翻滾與動畫
        if (Input.GetButtonDown("player2roll"))
        {
            myanimator.SetTrigger("roll");
            Vector2 rollvel;
            // Facing left rolls at x -5, otherwise at 5.
            if (transform.rotation.y == 1 || transform.rotation.y == -1)
            {
                rollvel = new Vector2(-5, myrigidbody.velocity.y);

            }
            else
            {
                rollvel = new Vector2(5, myrigidbody.velocity.y);
            }

            myrigidbody.velocity = rollvel;
        }



        //大絕招
        if (dzcs > 0 && Input.GetKeyDown(KeyCode.Keypad3))
        {
            Instantiate(big, transform.position, Quaternion.identity);
            dzcs--;
        }

    }
    public void boobhit(int damage)
    {
        // Damage and flashing only; velocity is left as it is.
        health -= damage;
        StartCoroutine("nohittime");
        myanimator.SetTrigger("hit");
    }
    public void gethit(int damage, int speed_x,int speed_y)
    {
        // The push side comes from player1's facing: with player1 facing left, the shield's
        // speed_x 10 and speed_y 10 give (-10, 10).
        health -= damage;
        Vector2 getboom;

        if (GameObject.Find("player1").GetComponent<Transform>().rotation.y == 1 || GameObject.Find("player1").GetComponent<Transform>().rotation.y == -1)
        {
            getboom = new Vector2(-speed_x, speed_y);
        }
        else
        {
            getboom = new Vector2(speed_x, speed_y);
        }
        myrigidbody.velocity = getboom;
        StartCoroutine("nohittime");
        myanimator.SetTrigger("hit");
        
    }
    private void destory_item()
    {
        Destroy(GameObject.Find("player2"));
    }
    //每0.1秒閃爍，1秒結束
    private IEnumerator nohittime()
    {
        // Layer collision is a global physics setting, so this affects every object on these
        // layers, including the other fighter.
        Physics2D.IgnoreLayerCollision(7, 8, true);
        Physics2D.IgnoreLayerCollision(8, 9, true);

        int i = 0;
        // Five rounds of 0.1 s red and 0.1 s white last one second.
        while (i < 5)
        {
            mysp.color = Color.red;
            yield return new WaitForSeconds(0.1f);
            mysp.color = Color.white;
            yield return new WaitForSeconds(0.1f);
            i++;
        }
        Physics2D.IgnoreLayerCollision(7, 8, false);
        Physics2D.IgnoreLayerCollision(8, 9, false);
    }
    public void bighit(int damage, int speed_x, int speed_y)
    {
        health -= damage;
        Vector2 getboom;
        // If the playerbig1 clone is to the left, speed_x 5 gives (5, 5), otherwise (-5, 5).
        if (GameObject.Find("playerbig1(Clone)").transform.position.x<transform.position.x )
        {
                 getboom = new Vector2(speed_x, speed_y);
        }
        else
        {
                 getboom = new Vector2(-speed_x, speed_y);
        }
        myrigidbody.velocity = getboom;
        StartCoroutine("nohittime");
        myanimator.SetTrigger("hit");
    }
}

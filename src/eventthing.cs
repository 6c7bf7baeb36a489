/*
 * Runs the match each frame: it respawns pickups and the dragon on timers, ends the match when a
 * fighter is removed, and returns to scene 0 on the quiz button. Every spawner follows one
 * pattern. While no clone with its name exists, its countdown drops. At 0 or below it spawns the
 * prefab and reloads the countdown. While a clone exists, the countdown is held at its full value.
 * Start turns two layer collision pairs back on and starts background music through SoundManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class eventthing : MonoBehaviour
{
    public GameObject blood_bottle;
    public GameObject boob;
    public GameObject Ak47;
    public GameObject dragonob;
    float waittoappear_health = 10;
    /// <summary>
    /// The first bomb waits 5 s. Each later bomb waits 2 s after the previous one is gone.
    /// </summary>
    float waittoappear_boob = 5;
    float waittoappear_ak47 = 15;
    /// <summary>
    /// The dragon appears only after 20 s with no dragon present.
    /// </summary>
    float waittoappear_dragon = 20;
    // Start is called before the first frame update
    void Start()
    {
        // A fighter removed within its safe second leaves these layer pairs ignored, so each match turns them back on.
        Physics2D.IgnoreLayerCollision(7, 8, false);
        Physics2D.IgnoreLayerCollision(8, 9, false);
        SoundManager.Playbackgroud();
    }

    // Update is called once per frame
    void Update()
    {
        uphealthup();
        camerload();
        boobup();
        quizgame();
        gun();
        dragon();
    }
    IEnumerator waittime()
    {
        yield return new WaitForSeconds(3);
        // camerload starts this coroutine on every frame once a fighter is missing, so several can
        // run at once. The first to finish loads build index 3.
        SceneManager.LoadScene(3);
    }
    void uphealthup()
    {
        if (GameObject.Find("healthup(Clone)") == false && waittoappear_health<=0)
        {
            // Random.Range with int arguments excludes the maximum, so x is an integer from -5 to
            // 4.
            Vector2 position = new Vector2(Random.Range(-5, 5), 10);
            Instantiate(blood_bottle, position, Quaternion.identity);
            waittoappear_health = 10;
        }
        if (GameObject.Find("healthup(Clone)") == true)
        {
            waittoappear_health = 10;
        }
        // The countdown runs only while no bottle exists, so the 10 s are measured from the moment
        // the last bottle was taken.
        if(GameObject.Find("healthup(Clone)") == false)
        {
            waittoappear_health -= Time.deltaTime;
        }
    }
    void boobup()
    {
        if(GameObject.Find("boob(Clone)") == false && waittoappear_boob<=0)
        {
            Vector2 position = new Vector2(Random.Range(-5, 5), 15);
            Instantiate(boob, position, Quaternion.identity);
            waittoappear_boob = 2;
        }
        if (GameObject.Find("boob(Clone)") == true)
        {
            waittoappear_boob = 2;
        }
        if(GameObject.Find("boob(Clone)") == false)
        {
            waittoappear_boob -= Time.deltaTime;
        }
    }
    void camerload()
    {
        // GameObject.Find returns null for a missing object, and a null Unity object converts to
        // false. So the match ends once either fighter is gone.
        if(GameObject.Find("player1") == false || GameObject.Find("player2") == false)
        {
            StartCoroutine("waittime");
        }
    }
    void quizgame()
    {
        if (Input.GetButtonDown("quiz"))
        {
            // Scene 0 loads at once when the quiz button is pressed, leaving the match.
            SceneManager.LoadScene(0);
        }
    }
    void gun()
    {
        if(GameObject.Find("Ak47(Clone)") == false && waittoappear_ak47<=0)
        {
            Vector2 position = new Vector2(Random.Range(-5, 5), 15);
            Instantiate(Ak47,position,Quaternion.identity);
            waittoappear_ak47 = 15;
        }
        if (GameObject.Find("Ak47(Clone)") == false)
        {
            waittoappear_ak47 -= Time.deltaTime;
        }
        if (GameObject.Find("Ak47(Clone)") == true)
        {
            waittoappear_ak47 = 15;
        }
    }
    void dragon()
    {
        if(GameObject.Find("enemydragon(Clone)") == false && waittoappear_dragon <= 0)
        {
            Vector2 position;
            // Random.Range(0, 2) returns 0 or 1, so the dragon has an even chance of appearing at
            // x = 13 or x = -13.
            if(Random.Range(0, 2) == 1)
            {
                position = new Vector2(13, 2);
            }
            else
            {
                position = new Vector2(-13, 2);
            }
            Instantiate(dragonob, position, Quaternion.identity);
            waittoappear_dragon = 20;
        }
        if(GameObject.Find("enemydragon(Clone)") == true)
        {
            waittoappear_dragon = 20;
        }
        if (GameObject.Find("enemydragon(Clone)") == false)
        {
            waittoappear_dragon -= Time.deltaTime;
        }
    }
}

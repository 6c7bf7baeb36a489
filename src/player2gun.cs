/*
 * Times the second fighter's gun: while its sprite is shown, a 10 second countdown runs and
 * weaponp2's melee is blocked through usegun, and each keypad 1 press fires gunpowder from here.
 */
using UnityEngine;

public class player2gun : MonoBehaviour
{
    public GameObject gunpowder;
    public SpriteRenderer mysp;
    private float time=10;
    // Start is called before the first frame update
    void Start()
    {
        mysp = GetComponent<SpriteRenderer>();
        mysp.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        time_have_weapon();
        attack();
    }
    private void time_have_weapon()
    {
        if (mysp.enabled==true)
        {
            time -= Time.deltaTime;
            GameObject.Find("weaponp2").GetComponent<player2attack>().usegun = true;



        }
        // A hidden sprite resets the timer, so each time it is shown again the countdown starts
        // from 10.
        if (mysp.enabled == false)
        {
            time = 10;
        }
        if (time <= 0)
        {
            mysp.enabled = false;
            GameObject.Find("weaponp2").GetComponent<player2attack>().usegun = false;
        }

    }
    private void attack()
    {
        if (mysp.enabled == true&& Input.GetKeyDown(KeyCode.Keypad1))
        {
            Instantiate(gunpowder, transform.position, Quaternion.identity);
        }


    }
}

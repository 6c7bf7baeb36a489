/*
 * Tracks which of the second fighter's controls, Player2jump, player2roll and keypad 1 to 3, have
 * been pressed, and loads the next build-index scene once jump, roll, shield and ultimate have
 * each been pressed; attack is recorded but not required. If player2 is gone it reloads the scene,
 * and quiz goes back one scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player2help : MonoBehaviour
{
    private bool is_roll;
    private bool is_jump;
    private bool is_attack;
    private bool is_shield;
    private bool is_big;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Player2jump"))
        {
            is_jump = true;
        }
        if (Input.GetButtonDown("player2roll"))
        {
            is_roll = true;
        }
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            is_attack = true;
        }
        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            is_shield = true;
        }
        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            is_big = true;
        }

        if (is_big&&is_jump&&is_roll&&is_shield)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }

        // The player2 object disappears after death through destory_item, so losing restarts this
        // scene.
        if (GameObject.Find("player2")==null)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            is_roll = false;
            is_jump = false;
            is_attack = false;
            is_shield = false;
            is_big = false;
        }

        if (Input.GetButtonDown("quiz"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        }
    }
}

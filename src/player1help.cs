/*
 * Tracks which of the first fighter's buttons have been pressed in this scene and loads the next
 * build-index scene once jump, roll, shield and ultimate have each been pressed; attack is
 * recorded but not required. If player1 is gone it reloads the scene, and quiz goes back one
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player1help : MonoBehaviour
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
        if (Input.GetButtonDown("Jump"))
        {
            is_jump = true;
        }
        if (Input.GetButtonDown("player1roll"))
        {
            is_roll = true;
        }
        if (Input.GetButtonDown("Player1attack"))
        {
            is_attack = true;
        }
        if (Input.GetButtonDown("Player1fy"))
        {
            is_shield = true;
        }
        if (Input.GetButtonDown("player1big"))
        {
            is_big = true;
        }

        if (is_big&&is_jump&&is_roll&&is_shield)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }

        // The player1 object disappears after death through destory_item, so losing restarts this
        // scene.
        if (GameObject.Find("player1") == null)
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

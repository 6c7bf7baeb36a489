/*
 * Keeps an orthographic camera between two fighters and reveals a winner label once one of them is
 * gone. Start finds the object named winner and makes its text fully transparent. LateUpdate runs
 * after the frame's Update calls. It eases the camera toward the fighters' midpoint and widens the
 * view as they move apart. When either Transform reference becomes null, it makes the label opaque
 * and zooms in on the remaining fighter.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cameramove : MonoBehaviour
{
    public Transform player1_position;
    public Transform player2_position;
    Camera mycamera;
    TextMeshProUGUI mytext;
    Color changecolor;
    private void Start()
    {
        mycamera = GetComponent<Camera>();
        mytext = GameObject.Find("winner").GetComponent<TextMeshProUGUI>();
        changecolor.r = 1;
        changecolor.g = 1;
        changecolor.b = 1;
        // Alpha 0 hides the label while its colour stays white, so only alpha changes later.
        changecolor.a = 0;
        mytext.color = changecolor;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    void LateUpdate()
    {
        if (player1_position != null && player2_position != null)
        {
            // x and y are the fighters' midpoint, and z stays fixed at -10 for the camera's depth.
            Vector3 newpos = new Vector3((player1_position.position.x + player2_position.position.x) / 2, (player1_position.position.y + player2_position.position.y) / 2, -10);
            float distance = Vector3.Distance(player1_position.position, player2_position.position);
            // The size grows by 1 for every 10 units between the fighters: 20 units apart gives 9
            // + 2 = 11.
            mycamera.orthographicSize = 9 + distance / 10;
            if (transform.position != newpos)
            {
                // Moves 1% of the remaining gap each frame, so the easing speed depends on frame
                // rate.
                transform.position = Vector3.Lerp(transform.position, newpos, 0.01f);
            }
        }
        // A destroyed fighter's Transform compares equal to null in Unity, which switches the
        // camera to the survivor.
        if (player1_position == null)
        {
            changecolor.r = 1;
            changecolor.g = 1;
            changecolor.b = 1;
            changecolor.a = 1;
            mytext.color = changecolor;
            Vector3 newpos = new Vector3(player2_position.position.x, player2_position.position.y, -10);
            // Size 1 is a close zoom, and the slower 0.007 lerp makes the move onto the winner
            // gradual.
            mycamera.orthographicSize = 1;
            if (transform.position != newpos)
            {
                transform.position = Vector3.Lerp(transform.position, newpos, 0.007f);
            }
        }
        if(player2_position == null)
        {
            changecolor.r = 1;
            changecolor.g = 1;
            changecolor.b = 1;
            changecolor.a = 1;
            mytext.color = changecolor;
            Vector3 newpos = new Vector3(player1_position.position.x, player1_position.position.y, -10);
            mycamera.orthographicSize = 1;
            if (transform.position != newpos)
            {
                transform.position = Vector3.Lerp(transform.position, newpos, 0.007f);
            }
        }
    }
}

/*
 * Quits the running application when quiz_game is called.
 */
using UnityEngine;

public class quizgame : MonoBehaviour
{
    public void quiz_game()
    {
        Application.Quit();
    }
}

/*
 * starthelp loads the scene after the active one in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class helpmeau : MonoBehaviour
{
    public void starthelp()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}

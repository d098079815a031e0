/*
 * Start loads the next scene through LevelManager, and exit quits the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public void OnStartClicked()
    {
        Debug.Log("start");
        LevelManager.Instance.NextLevel();
    }

    public void OnExitClicked()
    {
        Application.Quit();
    }
}

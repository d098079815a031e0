/*
 * Loads the main menu scene through the shared LevelManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndMenu : MonoBehaviour
{
    public void BackToMainMenu()
    {
        LevelManager.Instance.LoadMainMenu();
    }
}

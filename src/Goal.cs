using UnityEngine;

/// <summary>
/// Either the player or any clone reaching the trigger advances the level.
/// </summary>
public class Goal : MonoBehaviour
{
    /// <summary>
    /// Set on the first arrival, so a second body entering before the scene loads counts no more.
    /// </summary>
    private bool reached;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!reached && (collision.transform.tag == "Player" || collision.transform.tag == "Clone"))
        {
            reached = true;
            LevelManager.Instance.NextLevel();
        }
    }
}

using UnityEngine;

/// <summary>
/// Either the player or any clone reaching the trigger advances the level.
/// </summary>
public class Goal : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "Player" || collision.transform.tag == "Clone")
        {
            LevelManager.Instance.NextLevel();
        }
    }
}

using UnityEngine;

public class DontDestroyAudio : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        DestroyDuplicates();
    }

    /// <summary>
    /// Keeps only the newest audio object, so music carries across scene loads without stacking
    /// copies.
    /// </summary>
    private void DestroyDuplicates()
    {
        foreach (DontDestroyAudio other in FindObjectsOfType<DontDestroyAudio>())
        {
            // Destroys every instance but this one, whatever order the search returns them in.
            if (other != this)
            {
                Destroy(other.gameObject);
            }
        }
    }
}

using UnityEngine;

public class DontDestroyAudio : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        DestroyDuplicates();
    }

    /// <summary>
    /// Keeps only the newest audio object, so music carries across scene loads without stacking
    /// copies.
    /// </summary>
    private void DestroyDuplicates()
    {
        GameObject first = FindObjectOfType<DontDestroyAudio>().transform.gameObject;
        if (first != transform.gameObject)
        {
            // Destroys whichever instance the search returned first when it is not this one.
            Destroy(first);
        }
    }
}

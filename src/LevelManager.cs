/*
 * A lazily created singleton that tracks the current scene index. NextLevel loads the next build
 * index, and LoadMainMenu resets the index to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager
{
	private int current_level;

	protected static LevelManager instance;

	/// <summary>
	/// Exposes the singleton.
	/// </summary>
	public static LevelManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LevelManager();
			}

			return instance;
		}
	}

	public void NextLevel()
	{
		// The instance is static, so the index survives scene loads.
		current_level++;
		SceneManager.LoadScene(current_level);
	}

	public void LoadMainMenu()
	{
		current_level = 0;
		SceneManager.LoadScene(current_level);
	}
}

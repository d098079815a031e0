// The start: a console host doing the rest of the engine's part. It holds the build's three scenes,
// built in code with no art, and plays them from typed lines (see the README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Scene build indexes are positions in this array. SceneManager.LoadScene(i) clears every
    /// object not kept across loads, then runs scenes[i] to build the new scene. The tests reuse
    /// this array.
    /// </summary>
    public static readonly Action[] scenes = { MenuScene, LevelScene, EndScene };
    /// <summary>
    /// Objects named in the previous typed line. Play uses it to choose Enter or Stay for each
    /// touched object, and to send Exit to objects that are no longer named.
    /// </summary>
    private static List<GameObject> touched = new List<GameObject>();

    public static void Main()
    {
        // Must be set before LoadScene(0), since loading indexes this array.
        Engine.scenes = scenes;
        SceneManager.LoadScene(0);
        Console.WriteLine(Status());
        string line;
        // Stops once a script calls Application.Quit or the input ends.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line));
        }
    }

    private static void MenuScene()
    {
        new GameObject("Menu").AddComponent<MainMenu>();
        new GameObject("Music").AddComponent<DontDestroyAudio>();
    }

    private static void LevelScene()
    {
        // Ground has no Collider2D, so Touch sends its contact to the player as a collision
        // message rather than a trigger.
        new GameObject("Ground") { tag = "Ground" };
        GameObject goal = Put("Goal", 12, 1);
        // As a trigger, the goal itself receives OnTriggerEnter2D when it is named in a line.
        goal.AddComponent<Collider2D>().isTrigger = true;
        goal.AddComponent<Goal>();
        GameObject door = Put("Door", 5, 1.5f);
        door.transform.localScale = new Vector3(1, 3, 1);
        door.AddComponent<Door>();
        MovingPlatform platform = Put("Platform", 8, 1).AddComponent<MovingPlatform>();
        platform.target_destination = new Vector3(8, 4);
        platform.speed = 2;
        AddButton("DoorButton", 2, door);
        AddButton("PlatformButton", 3, platform.gameObject);
        Level level = new GameObject("Level").AddComponent<Level>();
        level.spawn_point = Put("Spawn", 0, 1);
        level.goal_point = goal;
        // The prefabs sit outside the scene, so they are never updated, found or shown by Status
        // until the level instantiates them.
        level.player_prefab = CharacterPrefab<Player>("Player");
        level.clone_prefab = CharacterPrefab<Clone>("Clone");
        level.timer_text = new GameObject("Timer").AddComponent<TMP_Text>();
        level.timer_text.color = Color.black;
    }

    private static void EndScene()
    {
        new GameObject("End").AddComponent<EndMenu>();
    }

    private static GameObject Put(string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        // The two-argument Vector3 constructor sets z to 0.
        g.transform.position = new Vector3(x, y);
        return g;
    }

    private static void AddButton(string name, float x, GameObject connection)
    {
        GameObject g = Put(name, x, 0.5f);
        // A trigger, so touching the button messages the button itself. Status reports its sprite
        // colour, red at the start.
        g.AddComponent<Collider2D>().isTrigger = true;
        g.AddComponent<SpriteRenderer>().color = Color.red;
        g.AddComponent<Button>().connection = connection;
    }

    private static GameObject CharacterPrefab<T>(string tag) where T : Character, new()
    {
        // Engine.Prefab keeps the object out of the scene, so Instantiate copies it along with
        // these components and values.
        GameObject prefab = Engine.Prefab(tag);
        prefab.tag = tag;
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Collider2D>();
        prefab.AddComponent<T>().speed = 5;
        return prefab;
    }

    /// <summary>
    /// Plays one typed line: an optional frame count, held keys, touched objects and menu clicks.
    /// </summary>
    public static string Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // For example, "26 Goal" plays 26 frames; a line with no leading number plays one frame.
        int frames = words.Length > 0 && int.TryParse(words[0], out int n) ? n : 1;
        List<KeyCode> keys = new List<KeyCode>();
        List<GameObject> touching = new List<GameObject>();
        foreach (string word in words)
        {
            if (word == "Start")
            {
                Object.FindObjectOfType<MainMenu>()?.OnStartClicked();
            }
            else if (word == "Exit")
            {
                Object.FindObjectOfType<MainMenu>()?.OnExitClicked();
            }
            else if (word == "Back")
            {
                Object.FindObjectOfType<EndMenu>()?.BackToMainMenu();
            }
            else if (Enum.TryParse(word, out KeyCode key) && !char.IsDigit(word[0]))
            {
                keys.Add(key);
            }
            else
            {
                // Every active object whose name matches exactly is touched. A word that is
                // repeated adds its objects again.
                touching.AddRange(Object.FindObjectsOfType<GameObject>().Where(g => g.name == word));
            }
        }
        // Exit messages go out before any frame runs, to objects that were named last line but not
        // in this one.
        foreach (GameObject g in touched.Where(g => g != null && !touching.Contains(g)))
        {
            Touch(g, "Exit");
        }
        for (int i = 0; i < frames; i++)
        {
            foreach (GameObject g in touching.Where(g => g != null))
            {
                // Enter goes only to an object that is newly named, and only on the line's first
                // frame. Later frames, and objects that carry over from the last line, get Stay.
                Touch(g, i == 0 && !touched.Contains(g) ? "Enter" : "Stay");
            }
            Engine.Frame(keys);
        }
        // The list is kept even if a load destroys its objects, because the null checks above skip
        // destroyed ones.
        touched = touching;
        return Status();
    }

    /// <summary>
    /// The player touches g: a trigger message to g, or a collision message to the player.
    /// </summary>
    private static void Touch(GameObject g, string phase)
    {
        Player player = Object.FindObjectOfType<Player>();
        // With no player, as in the menus or while the player is removed, touches are dropped.
        if (player == null)
        {
            return;
        }
        if (g.GetComponent<Collider2D>()?.isTrigger == true)
        {
            g.SendMessage("OnTrigger" + phase + "2D", player.GetComponent<Collider2D>());
        }
        else
        {
            player.gameObject.SendMessage("OnCollision" + phase + "2D", new Collision2D { transform = g.transform });
        }
    }

    /// <summary>
    /// What the screen would show, on one line.
    /// </summary>
    public static string Status()
    {
        StringBuilder s = new StringBuilder("scene " + Engine.scene);
        foreach (TMP_Text t in Object.FindObjectsOfType<TMP_Text>())
        {
            s.Append($" | timer {t.text} {t.color}");
        }
        foreach (Player p in Object.FindObjectsOfType<Player>())
        {
            s.Append($" | player {p.transform.position} v {p.rb.velocity}");
        }
        foreach (Clone c in Object.FindObjectsOfType<Clone>())
        {
            s.Append($" | clone {c.transform.position}");
        }
        foreach (Interactive i in Object.FindObjectsOfType<Interactive>())
        {
            string shown = i is Button ? i.GetComponent<SpriteRenderer>().color.ToString() : i.transform.position.ToString();
            s.Append($" | {i.gameObject.name} {shown}");
        }
        return s.Append($" | music {Object.FindObjectsOfType<DontDestroyAudio>().Length}").ToString();
    }
}

/*
 * Runs the attempt loop. Every clone_spawn_timer seconds it activates the next recorded clone, and
 * after the last one it spawns a live player. Once everything has spawned, a countdown runs. When
 * the countdown ends, or Space is pressed, the player's recorded actions become a new clone and
 * the loop starts again from the spawn point. R destroys all clones and the player and starts
 * over.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    public GameObject spawn_point;
    public GameObject goal_point;
    public GameObject player_prefab;
    public GameObject clone_prefab;
    public TMP_Text timer_text;

    /// <summary>
    /// Seconds between successive SpawnClones calls.
    /// </summary>
    private float clone_spawn_timer = 0.5f;
    public float create_clone_timer = 10;
    private GameObject player;

    private List<GameObject> clones = new List<GameObject>();
    private int clone_spawn_index;
    private float clone_spawn_timer_current;
    private float create_clone_timer_current;
    private bool all_clones_spawned;
    // Start is called before the first frame update
    void Start()
    {
        StartLevel();
    }

    private void StartLevel()
    {
        clone_spawn_timer_current = clone_spawn_timer;
        create_clone_timer_current = create_clone_timer;
        clone_spawn_index = 0;
        all_clones_spawned = false;
        timer_text.color = Color.black;
        foreach (MovingPlatform mp in FindObjectsOfType<MovingPlatform>())
        {
            mp.Restart();
        }
        // Existing clones are hidden, rewound to their first command and moved back to spawn, so
        // each attempt replays them from the start.
        foreach (GameObject clone in clones)
        {
            clone.SetActive(false);
            clone.GetComponent<Clone>().command_num = 0;
            clone.transform.position = spawn_point.transform.position;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            CreateClone();
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            Restart();
        }
        DecrementTimers();
    }

    private void DecrementTimers()
    {
        clone_spawn_timer_current -= Time.deltaTime;
        if (all_clones_spawned)
        {
            create_clone_timer_current -= Time.deltaTime;
        }

        // The cast truncates, so 0.9 seconds left shows as 0.
        timer_text.text = ((int)create_clone_timer_current).ToString();
        if (clone_spawn_timer_current <= 0f)
        {
            SpawnClones();
            clone_spawn_timer_current = clone_spawn_timer;
        }

        if (create_clone_timer_current <= 4f)
        {
            timer_text.color = Color.red;
        }

        if (create_clone_timer_current <= 0f)
        {
            CreateClone();
            create_clone_timer_current = create_clone_timer;
        }
    }

    private void SpawnClones()
    {
        // With two clones, indices 0 and 1 activate them, index 2 spawns the player, and later
        // indices do nothing.
        if (clone_spawn_index < clones.Count)
        {
            clones[clone_spawn_index].SetActive(true);
        }
        else if (clone_spawn_index == clones.Count)
        {
            player = Instantiate(player_prefab, spawn_point.transform.position, Quaternion.identity);
            all_clones_spawned = true;
        }
        clone_spawn_index += 1;
    }

    private void CreateClone()
    {
        // Before the player has spawned there is nothing to record, so the request is ignored.
        if (player == null)
        {
            return;
        }
        GameObject clone = Instantiate(clone_prefab, spawn_point.transform.position, Quaternion.identity);
        // Assigns the same list object rather than a copy, and the player is then destroyed.
        clone.GetComponent<Clone>().actions = player.GetComponent<Player>().actions;
        clones.Add(clone);
        Destroy(player);
        StartLevel();

    }

    private void Restart()
    {
        foreach (GameObject clone in clones)
        {
            Destroy(clone);
        }
        Destroy(player);
        clones.Clear();
        StartLevel();
    }
}

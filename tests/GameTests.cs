/*
 * Drives the example's three scenes through Host.Play lines and checks the scene index, the
 * timer's text and colour, the characters, and the button, door and platform. Host and the engine
 * keep their state in statics. The constructor therefore resets that state and returns to the main
 * menu before each test, and the assembly runs the tests one at a time. Each frame advances
 * Time.deltaTime by 0.02, so 50 frames are one second of game time.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through its input lines, from the main menu each time.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test. It is
    /// needed because an Exit click leaves Engine.quit set.
    /// </summary>
    public GameTests()
    {
        Engine.scenes = Host.scenes;
        Engine.quit = false;
        LevelManager.Instance.LoadMainMenu();
    }

    /// <summary>
    /// Each string is one Host.Play call. An object named in consecutive lines therefore gets Enter
    /// and then Stay, and leaving it out of a line sends Exit.
    /// </summary>
    private static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Play(line);
        }
    }

    /// <summary>
    /// Only active scene objects are searched, so prefabs are never returned.
    /// </summary>
    private static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>
    /// Reads the first TMP_Text. The stub's Color names colours, giving values such as "10 black".
    /// </summary>
    private static string Timer() => Find<TMPro.TMP_Text>().text + " " + Find<TMPro.TMP_Text>().color;

    [Fact]
    public void Walk_through_menu_level_end_and_back()
    {
        Play("Start");
        Assert.Equal(1, Engine.scene);
        // 26 plain frames, then one frame touching the goal trigger with the player's collider.
        Play("26", "Goal");
        Assert.Equal(2, Engine.scene);
        Play("Back");
        Assert.Equal(0, Engine.scene);
        Play("Exit");
        Assert.True(Engine.quit);
        // Host.Play does not check Engine.quit, because only Main's loop stops on it, so the menu
        // still responds.
        Play("Start");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void Music_lasts_across_loads_and_the_newest_copy_stays()
    {
        DontDestroyAudio first = Find<DontDestroyAudio>();
        Play("Start");
        // The music object survives the load because Engine.Load keeps objects marked by
        // DontDestroyOnLoad.
        Assert.Same(first, Find<DontDestroyAudio>());
        LevelManager.Instance.LoadMainMenu();
        DontDestroyAudio[] all = Object.FindObjectsOfType<DontDestroyAudio>();
        Assert.Single(all);
        Assert.NotSame(first, all[0]);
    }

    [Fact]
    public void Attempt_spawns_clones_then_player_and_counts_down_to_a_new_clone()
    {
        Play("Start", "26", "Space", "23");
        Assert.Null(Find<Clone>());
        Play("3");
        Assert.NotNull(Find<Clone>());
        Assert.Null(Find<Player>());
        // The player spawns into an empty attempt and Space ends it: 26 + 23 + 3 frames later, a
        // clone is present while the player is gone.
        Assert.Equal("10 black", Timer());
        Play("25");
        Assert.NotNull(Find<Player>());
        Play("40");
        Assert.Equal("9 black", Timer());
        // 25 + 40 + 240 = 305 frames, or 6.1 seconds, separate the player's return from this
        // reading.
        Play("240");
        Assert.Equal("4 black", Timer());
        Play("20");
        Assert.Equal("3 red", Timer());
        Play("190");
        Assert.NotNull(Find<Player>());
        Play("10");
        Assert.Null(Find<Player>());
        Assert.Equal("10 black", Timer());
        Play("52");
        Assert.Equal(2, Object.FindObjectsOfType<Clone>().Length);
    }

    [Fact]
    public void Every_new_attempt_starts_the_timer_afresh()
    {
        Play("Start", "26", "R", "60");
        Assert.Equal("9 black", Timer());
        Play("300");
        Assert.Equal("3 red", Timer());
        // Space immediately starts a new attempt with a full timer, even though the previous one
        // had turned red.
        Play("Space");
        Assert.Equal("10 black", Timer());
    }

    [Fact]
    public void Arrow_keys_move_one_recorded_step_each_physics_step()
    {
        Play("Start", "26");
        Player player = Find<Player>();
        int recorded = player.actions.Count;
        // One frame adds 0.1 to x, which matches a speed of 5 times 0.02, so 10 frames move the
        // player by 1.
        Play("10 RightArrow");
        Assert.Equal(1, player.transform.position.x, 4);
        // Over the next ten frames x drops from 1 to 0.5. The test expects one recorded action per
        // frame, even on frames with no key held: 10 + 5 + 5 = 20.
        Play("5 LeftArrow RightArrow", "5");
        Assert.Equal(0.5, player.transform.position.x, 4);
        Assert.Equal(recorded + 20, player.actions.Count);
        Assert.All(player.actions, a => Assert.IsType<Move>(a));
    }

    [Fact]
    public void Up_jumps_only_while_on_something_lower()
    {
        Play("Start", "26", "Space", "52", "UpArrow");
        Player player = Find<Player>();
        Clone clone = Find<Clone>();
        Assert.Equal(0, player.rb.velocity.y);
        // The door and the clone send collision messages to the player, yet neither of them lets
        // it jump.
        Play("Door UpArrow", "Clone(Clone) UpArrow");
        Assert.Equal(0, player.rb.velocity.y);
        Play("Ground UpArrow");
        Assert.Equal(9, player.rb.velocity.y);
        player.rb.velocity = default;
        Play("UpArrow");
        Assert.Equal(0, player.rb.velocity.y);
        // Moving the clone to y 0 puts it below the player, so the same contact now allows a jump.
        clone.transform.position = new Vector3(0, 0);
        Play("Clone(Clone) UpArrow");
        Assert.Equal(9, player.rb.velocity.y);
    }

    [Fact]
    public void Space_saves_the_run_as_a_clone_that_replays_it()
    {
        Play("Start", "Space", "26");
        Assert.Null(Find<Clone>());
        // The first step jumps as well: its move and jump replay in one tick.
        Play("Ground UpArrow RightArrow", "9 RightArrow", "Space", "26");
        Clone clone = Find<Clone>();
        Assert.Equal(0, clone.transform.position.x);
        Play("10");
        // Ten replayed steps give x 0.9, one step short of the recorded run's 1, because the first
        // tick replays both the move and the jump.
        Assert.Equal(0.9, clone.transform.position.x, 4);
        Assert.Equal(9, clone.rb.velocity.y);
        Play("20");
        Assert.Equal(1, clone.transform.position.x, 4);
        Play("30");
        Assert.Equal(1, clone.transform.position.x, 4);
        // A second recording does not change the first clone's replay.
        Play("Space", "56");
        Assert.Equal(1, clone.transform.position.x, 4);
    }

    [Fact]
    public void R_removes_clones_and_player_for_an_empty_attempt()
    {
        Play("Start", "26", "Space", "52", "R");
        Assert.Null(Find<Player>());
        Assert.Null(Find<Clone>());
        Play("26");
        Assert.NotNull(Find<Player>());
        Assert.Null(Find<Clone>());
    }

    [Fact]
    public void Button_opens_the_door_while_touched()
    {
        Play("Start", "26", "DoorButton");
        Door door = Find<Door>();
        Assert.Equal(Color.green, Find<Button>().GetComponent<SpriteRenderer>().color);
        Assert.True(door.active);
        Assert.Equal(4.5, door.transform.position.y, 4);
        // The frame without DoorButton sends Exit before it runs, so the door returns to y 1.5.
        Play("1");
        Assert.Equal(Color.red, Find<Button>().GetComponent<SpriteRenderer>().color);
        Assert.False(door.active);
        Assert.Equal(1.5, door.transform.position.y, 4);
    }

    [Fact]
    public void Platform_travels_to_its_target_and_back_and_resets_each_attempt()
    {
        Play("Start", "26", "20 PlatformButton");
        Transform platform = Find<MovingPlatform>().transform;
        // 20 frames at speed 2 raise y from 1 by 0.04 each, giving 1.8.
        Assert.Equal(1.8, platform.position.y, 4);
        Play("200 PlatformButton");
        Assert.InRange(4 - platform.position.y, 0, 0.05);
        Play("20");
        // With the button released, the platform heads back to its start: 20 frames move it 0.8
        // lower.
        Assert.Equal(3.2, platform.position.y, 1);
        Play("R");
        Assert.Equal(1, platform.position.y);
    }

    [Fact]
    public void Goal_counts_a_clone_and_ignores_other_colliders()
    {
        Play("Start", "26", "Space");
        Goal goal = Find<Goal>();
        // The message is sent straight to the goal, bypassing Touch, and the button's collider
        // leaves the scene unchanged.
        goal.gameObject.SendMessage("OnTriggerEnter2D", Find<Button>().GetComponent<Collider2D>());
        Assert.Equal(1, Engine.scene);
        Play("26");
        goal.gameObject.SendMessage("OnTriggerEnter2D", Find<Clone>().GetComponent<Collider2D>());
        Assert.Equal(2, Engine.scene);
    }
}

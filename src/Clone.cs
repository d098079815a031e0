using UnityEngine;

public class Clone : Character
{
    /// <summary>
    /// Index of the next recorded step; Level resets it to zero on every restart.
    /// </summary>
    public int command_num;
    /// <summary>
    /// Runs on the fixed step so replay advances one recorded step per physics tick, matching how
    /// Player recorded them.
    /// </summary>
    private void FixedUpdate()
    {
        FixRotation();
        DoCommands();
        // A jump was recorded in the same step as the move before it, so it replays in the same tick.
        if (command_num < actions.Count && actions[command_num] is Jump)
        {
            DoCommands();
        }
    }
    private void DoCommands()
    {
        if (command_num < actions.Count)
        {
            Command c = actions[command_num];
            c.unit = this;
            c.Execute();
        }
        // Keeps counting past the end of actions, so a clone whose recording ran out simply stands
        // still.
        command_num += 1;
    }
}

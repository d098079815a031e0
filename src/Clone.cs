using UnityEngine;

public class Clone : Character
{
    /// <summary>
    /// Index of the next recorded step; Level resets it to zero on every restart.
    /// </summary>
    public int command_num;
    /// <summary>
    /// Runs on the fixed step so replay advances one command per physics tick, matching how Player
    /// recorded them.
    /// </summary>
    private void FixedUpdate()
    {
        FixRotation();
        DoCommands();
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

/*
 * Wraps one step of character input as an object. Player runs and records these objects, and Clone
 * replays them later after pointing unit at itself.
 */
using UnityEngine;

public abstract class Command
{
    public Character unit;

    public Command(Character u)
    {
        unit = u;
    }
    public abstract void Execute();
}

public class Jump : Command
{
    private int jump_height;

    public Jump(Character unit) : base(unit)
    {
        jump_height = 9;
    }
    public override void Execute()
    {
        // Sets the velocity outright, which replaces any fall speed the body had.
        unit.rb.velocity = Vector2.up * jump_height;
    }
}

public class Move : Command
{
    private int direction;

    public Move(Character unit, int direction) : base(unit)
    {
        this.direction = direction;
    }

    public override void Execute()
    {
        // The direction is -1, 0 or 1, multiplied by speed and by the frame time.
        unit.transform.Translate(new Vector3(direction * unit.speed * Time.deltaTime, 0, 0));
    }

    
}

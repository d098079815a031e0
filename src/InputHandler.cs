/*
 * Reads the arrow keys into a move direction and a jump flag for Player.
 */
using UnityEngine;

public class InputHandler
{
    public int GetMove()
    {
        // If both arrows are held, left wins.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            return -1;
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            return 1;
        }
        return 0;
    }
    public bool GetJump(bool can_jump)
    {
        if (can_jump && Input.GetKey(KeyCode.UpArrow))
        {
            return true;
        }
        return false;
    }
}

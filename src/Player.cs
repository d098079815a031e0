/*
 * On each physics step it turns arrow-key input into a Move and an optional Jump, runs them and
 * appends them to actions. Level later hands that list to a new Clone for replay. The collision
 * callbacks keep can_jump true while the player rests above Ground or a Clone.
 */
using UnityEngine;

public class Player : Character
{
    private InputHandler input = new InputHandler();
    private void FixedUpdate()
    {
        Move();
        CheckJump();
        FixRotation();
    }

    private void Move()
    {

        // A Move is recorded on every step, even with no key held, so replay stays aligned with
        // the physics ticks.
        Command c = new Move(this, input.GetMove());
        actions.Add(c);
        c.Execute();

    }

    private void CheckJump()
    {
        if (input.GetJump(can_jump))
        {
            Command c = new Jump(this);
            actions.Add(c);
            c.Execute();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Ground" || collision.transform.tag == "Clone")
        {
            if (collision.transform.position.y < transform.position.y)
            {
                can_jump = true;
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.tag == "Ground" || collision.transform.tag == "Clone")
        {
            can_jump = false;
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.transform.tag == "Ground" || collision.transform.tag == "Clone")
        {
            if (collision.transform.position.y < transform.position.y)
            {
                can_jump = true;
            }
        }
    }
}

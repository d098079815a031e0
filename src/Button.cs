/*
 * Turns green while a body is inside its trigger and red after one leaves, and passes the same on
 * or off state to the Interactive on the connected object.
 */
using UnityEngine;

public class Button : Interactive
{
    public GameObject connection;

    public override void Interact(bool active)
    {
        base.Interact(active);
        if (this.active)
        {
            GetComponent<SpriteRenderer>().color = Color.green;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.red;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        Interact(true);
        connection.GetComponent<Interactive>().Interact(true);
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        Interact(false);
        connection.GetComponent<Interactive>().Interact(false);
    }
}

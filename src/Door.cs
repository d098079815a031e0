using UnityEngine;

/// <summary>
/// Slides up by its own height when opened and back down when closed.
/// </summary>
public class Door : Interactive
{
    public override void Interact(bool active)
    {
        // Moves only on a change of state, so a second body on the button leaves the door in place.
        if (active == this.active)
        {
            return;
        }
        base.Interact(active);
        if (this.active)
        {
            transform.Translate(new Vector3(0, transform.localScale.y));
        }
        else
        {
            transform.Translate(new Vector3(0, -transform.localScale.y));
        }
    }
}

using UnityEngine;

/// <summary>
/// Slides up by its own height when opened and back down when closed.
/// </summary>
public class Door : Interactive
{
    public override void Interact(bool active)
    {
        base.Interact(active);
        if (this.active)
        {
            transform.Translate(new Vector3(0, transform.localScale.y));
        }
        else
        {
            // Each call moves relative to the current position, so repeated calls with the same
            // state keep shifting it.
            transform.Translate(new Vector3(0, -transform.localScale.y));
        }
    }
}

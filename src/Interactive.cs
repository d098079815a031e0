/*
 * Holds an on or off state that subclasses react to by overriding Interact.
 */
using UnityEngine;

public class Interactive : MonoBehaviour
{
    public bool active;

    public virtual void Interact(bool active)
    {
        this.active = active;
    }
}

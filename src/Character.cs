using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for the player and its clones; actions holds one recorded move per physics step, followed
/// by a jump on a step that jumped, replayed in order.
/// </summary>
public abstract class Character : MonoBehaviour
{
    public int speed;
    public bool can_jump;
    public Rigidbody2D rb;
    public List<Command> actions = new List<Command>();

    public void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    public void FixRotation()
    {
        transform.rotation = Quaternion.identity;
    }
}

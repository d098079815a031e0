/*
 * Glides toward target_destination while active and back to its position from Awake while
 * inactive, at speed units per second. Level calls Restart to snap it home.
 */
using UnityEngine;

public class MovingPlatform : Interactive
{
    private Vector3 start_destination;
    public Vector3 target_destination;
    public int speed;

    public override void Interact(bool active)
    {
        base.Interact(active);
    }

    private void Awake()
    {
        // Captured once, so Restart and the inactive branch share the same home point.
        start_destination = transform.position;
    }

    private void Update()
    {
        if (active)
        {
            float distance = Vector3.Distance(target_destination, transform.position);
            if (distance > 0.05f)
            {
                // Normalised so that speed alone sets the rate, whatever the remaining distance.
                Vector3 direction = (target_destination - transform.position).normalized;
                transform.Translate(direction * speed * Time.deltaTime);
            }
        }
        else
        {
            float distance = Vector3.Distance(start_destination, transform.position);
            if (distance > 0.05f)
            {
                Vector3 direction = (start_destination - transform.position).normalized;
                transform.Translate(direction * speed * Time.deltaTime);
            }
        }
    }

    public void Restart()
    {
        transform.position = start_destination;
    }
}

/*
 * Records the body's velocity each physics step so isFalling can report downward motion; on
 * touching a crate, both bodies get a mass of 10,000,000.
 */
using UnityEngine;

public class MovingTile : MonoBehaviour
{
    Rigidbody2D rb;
    Vector2 lastVel = Vector2.zero;

    public bool isFalling
    {
        get { return lastVel.y < 0f; }
    }

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        lastVel = rb.velocity;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Crate"))
        {
            GetComponent<Rigidbody2D>().mass = 10000000f;
            col.GetComponent<Rigidbody2D>().mass = 10000000f;
        }
    }
}

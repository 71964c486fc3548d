/*
 * Calls Water.AddAir with a random 0.1 to 0.6 when the player enters.
 */
using UnityEngine;

public class Oxygen : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            Water.AddAir(Random.Range(0.1f, 0.6f));
        }
    }
}

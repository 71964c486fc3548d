/*
 * Kills any collider tagged Player that enters this trigger, through its PlayerControls.
 */
using UnityEngine;

public class Spike : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.CompareTag("Player")) {
            collision.GetComponent<PlayerControls>().Kill();
        }
    }
}

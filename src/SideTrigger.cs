using UnityEngine;
using UnityEngine.UI;

public class SideTrigger : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D col) {
        // Only another crate touching this side pins the parent crate, with huge mass; exit
        // restores 1.
        if (col.CompareTag("Crate") && col.transform != transform.parent) {
            transform.parent.GetComponent<Rigidbody2D>().mass = 100000f;
        }
    }

    private void OnTriggerExit2D(Collider2D col) {
        if (col.CompareTag("Crate") && col.transform != transform.parent) {
            transform.parent.GetComponent<Rigidbody2D>().mass = 1;
        }
    }
}

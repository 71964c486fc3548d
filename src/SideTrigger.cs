using UnityEngine;
using UnityEngine.UI;

public class SideTrigger : MonoBehaviour {
    private int crates;

    private void OnTriggerEnter2D(Collider2D col) {
        // Only another crate touching a side pins the parent crate, with huge mass; the last
        // one to leave its sides restores 1.
        if (col.CompareTag("Crate") && col.transform != transform.parent) {
            crates++;
            transform.parent.GetComponent<Rigidbody2D>().mass = 100000f;
        }
    }

    private void OnTriggerExit2D(Collider2D col) {
        if (col.CompareTag("Crate") && col.transform != transform.parent) {
            crates--;
            foreach (SideTrigger side in transform.parent.gameObject.GetComponentsInChildren<SideTrigger>(false))
                if (side.crates > 0)
                    return;
            transform.parent.GetComponent<Rigidbody2D>().mass = 1;
        }
    }
}

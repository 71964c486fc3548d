/*
 * Moves a Player entering this trigger: reflective mode mirrors its x across zero and pushes it
 * back toward the centre, otherwise it jumps to a random exit's position.
 */
using UnityEngine;

public class TeleportTrigger : MonoBehaviour {
    public TeleportTrigger[] exits;
    public bool reflective = true;

    private void OnTriggerEnter2D(Collider2D col) {
        if (col.CompareTag("Player")) {
            int exitNumber = Random.Range(0, exits.Length);
            if (reflective) {
                col.transform.position = new Vector3(-col.transform.position.x, col.transform.position.y, 0);
                // For example, x = -3 becomes 3, so the -10 impulse pushes it back toward the
                // centre.
                if (col.transform.position.x > 0) {
                    col.GetComponent<Rigidbody2D>().AddForce(new Vector2(-10f, 0), ForceMode2D.Impulse);
                } else {
                    col.GetComponent<Rigidbody2D>().AddForce(new Vector2(10f, 0), ForceMode2D.Impulse);

                }
                
            } else {
                col.transform.position = exits[exitNumber].transform.position;
            }
        }
    }
}

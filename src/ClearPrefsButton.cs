/*
 * Destroys its own game object as soon as Unity wakes it.
 */
using UnityEngine;

public class ClearPrefsButton : MonoBehaviour {

	void Awake () {
		// Unity removes the object after the current frame, not at once.
		Destroy(gameObject);
	}
}

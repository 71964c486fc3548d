/*
 * Plays a click sound and removes this tile's object when it is pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapDestroyTile : MonoBehaviour, IPointerDownHandler {
    public void OnPointerDown(PointerEventData eventData) {
        AudioMaster.instance.PlayClick();
        Destroy(gameObject);
    }
}

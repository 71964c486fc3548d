using UnityEngine;
using UnityEngine.EventSystems;

public class TapActivateTile : MonoBehaviour, IPointerDownHandler {
    /// <summary>
    /// Starts invisible; a tap makes it opaque and turns its trigger solid, never reverting.
    /// </summary>
    void Awake() {
        Color colorOptions = GetComponent<SpriteRenderer>().color;
        colorOptions.a = 0;
        GetComponent<SpriteRenderer>().color = colorOptions;
    }

    public void OnPointerDown(PointerEventData eventData) {
        Color colorOptions = GetComponent<SpriteRenderer>().color;
        colorOptions.a = 1;
        GetComponent<SpriteRenderer>().color = colorOptions;
        GetComponent<BoxCollider2D>().isTrigger = false;
    }
}

/*
 * Makes a sprite tile start invisible and become visible and solid when pressed: Awake zeroes its
 * alpha, and pointer-down restores alpha 1 and turns its collider from trigger to solid.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapActivateTile : MonoBehaviour, IPointerDownHandler {
    void Awake() {
        Color color = GetComponent<SpriteRenderer>().color;
        color.a = 0;
        GetComponent<SpriteRenderer>().color = color;
    }

    public void OnPointerDown(PointerEventData eventData) {
        Color color = GetComponent<SpriteRenderer>().color;
        color.a = 1;
        GetComponent<SpriteRenderer>().color = color;
        GetComponent<BoxCollider2D>().isTrigger = false;
    }
}

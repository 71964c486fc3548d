/*
 * Holds doors open while this object is pressed: pointer-down opens and pointer-up closes every
 * door listed on the DoorButton on the same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchDoor : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public void OnPointerDown(PointerEventData eventData) {
        foreach (Door door in GetComponent<DoorButton>().doors) {
            door.OpenDoor();
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        foreach (Door door in GetComponent<DoorButton>().doors) {
            door.CloseDoor();
        }
    }
}

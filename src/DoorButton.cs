using UnityEngine;

public class DoorButton : MonoBehaviour
{
    public Door[] doors;
}

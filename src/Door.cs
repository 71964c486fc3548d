using UnityEngine;

public class Door : MonoBehaviour
{
    public void OpenDoor()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Animator>().SetBool("open", true);
    }

    public void CloseDoor()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Animator>().SetBool("open", false);
    }
}

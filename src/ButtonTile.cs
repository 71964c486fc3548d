using UnityEngine;

public class ButtonTile : MonoBehaviour
{
    public void Switch(bool pressed)
    {
        GetComponent<Animator>().SetBool("pressed", pressed);
    }
}

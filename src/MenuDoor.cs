/*
 * On Start, opens the door once if MENU_DOOR is 1 and clears that flag; a click sets MENU_BUTTON.
 */
using UnityEngine;

public class MenuDoor : MonoBehaviour
{
    public Door door;

    void Start()
    {
        if (PlayerPrefs.GetInt("MENU_DOOR", 0) == 1)
        {
            door.OpenDoor();
            PlayerPrefs.SetInt("MENU_DOOR", 0);
        }
    }

    public void OnClick()
    {
        PlayerPrefs.SetInt("MENU_BUTTON", 1);
    }
}

/*
 * This button tile destroys itself unless MENU_BUTTON is 1; a press, by pointer or through Click,
 * sets MENU_DOOR and switches the tile on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuDoorButton : ButtonTile, IPointerDownHandler
{
    void Awake()
    {
        if (PlayerPrefs.GetInt("MENU_BUTTON", 0) != 1)
        {
            Destroy(gameObject);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        PlayerPrefs.SetInt("MENU_DOOR", 1);
        Switch(true);
    }

    public void Click()
    {
        PlayerPrefs.SetInt("MENU_DOOR", 1);
        Switch(true);
    }
}

/*
 * Hides the parent popup, then calls the player's Kill through Invoke after half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkipLevelButton : MonoBehaviour
{
    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => { OnClick(); });
    }

    void OnClick()
    {
        GetComponentInParent<PopupWindowBase>().HidePopup();
        PlayerControls.player.Invoke("Kill", 0.5f);
    }
}

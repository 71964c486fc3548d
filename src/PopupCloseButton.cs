/*
 * On each click, finds the parent popup and starts its hide animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupCloseButton : MonoBehaviour
{
    PopupWindowBase popup { get { return GetComponentInParent<PopupWindowBase>(); } }

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => { OnClick(); });
    }

    void OnClick()
    {
        popup.HidePopup();
    }
}

/*
 * Hint popup; Initialize expects a Sprite in args[0], followed by title and message strings in
 * args[1] and args[2].
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupWindowHint : PopupWindowBase
{
    public Text titleText;
    public Text messageText;
    public Image image;

    public override PopupTypes PopupType
    {
        get { return PopupTypes.HINT; }
    }

    public override void Initialize(params object[] args)
    {
        image.sprite = (Sprite)args[0];
        titleText.text = (string)args[1];
        messageText.text = (string)args[2];
    }
}

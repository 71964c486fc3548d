using UnityEngine;
using UnityEngine.UI;

public class PopupWindowBuyPremium : PopupWindowBase
{
    public Text titleText;
    public Text messageText;

    public override PopupTypes PopupType
    {
        get { return PopupTypes.BUY_PREMIUM; }
    }

    public override void Initialize(params object[] args)
    {
        titleText.text = (string)args[0];
        messageText.text = (string)args[1];
    }
}

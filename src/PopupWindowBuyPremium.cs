public class PopupWindowBuyPremium : PopupWindowFailure
{
    public override PopupTypes PopupType
    {
        get { return PopupTypes.BUY_PREMIUM; }
    }
}

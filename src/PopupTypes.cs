public enum PopupTypes
{
    HINT,
    FAILURE,
    BUY_PREMIUM
}

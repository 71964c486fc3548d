public enum PopupStatus
{
    HIDDEN,
    SHOWN
}

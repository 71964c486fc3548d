public enum Languages
{
    ENGLISH,
    РУССКИЙ
}

namespace CrossCarrier.Enums
{
    public enum AppMessageButtonAction
    {
        Open,
        Later,
        OpenWebLink,
        donotshow
    }
}

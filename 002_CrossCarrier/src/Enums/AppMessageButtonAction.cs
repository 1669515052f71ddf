/*
 * Button actions for app messages. The last three members are aliases of earlier values.
 */
namespace CrossCarrier.Enums
{
    public enum AppMessageButtonAction
    {
        Open,
        Later,
        OpenWebLink,
        donotshow,
        OpenApp = Open,
        Redirect = OpenWebLink,
        DoNotShow = donotshow
    }
}

/*
 * Button styles for app messages: white, branded or link.
 */
namespace CrossCarrier.Enums
{
    public enum AppMessageButtonType
    {
        ButtonWhite,
        ButtonBranded,
        link
    }
}

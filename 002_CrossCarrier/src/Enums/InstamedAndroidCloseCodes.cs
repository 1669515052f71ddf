/*
 * Close codes for the Android view: cancel 0, confirm 1 and error 2.
 */
namespace CrossCarrier.Enums
{
    public enum InstamedAndroidCloseCodes
    {
        CANCEL = 0,
        CONFIRM = 1,
        ERROR = 2
    }
}

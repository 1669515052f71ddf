/*
 * Chat availability states: online, busy, away or offline.
 */
namespace CrossCarrier.Model.SSO
{
    public enum ChatAvailablilityType
    {
        online, 
        busy,
        away,
        offline
    }
}

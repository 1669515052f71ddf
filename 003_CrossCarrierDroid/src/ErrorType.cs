/*
 * Enumerates error states: an API error, no unread items, or none.
 */
namespace CrossCarrier.Droid
{
    public enum ErrorType
    {
        APIError,
        NoUnread,
        None
    }
}

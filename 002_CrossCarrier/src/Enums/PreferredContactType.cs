/*
 * Contact preference. PaperLess and PostalMail alias Paperless and Mail.
 */
namespace CrossCarrier.Enums
{
    public enum PreferredContactType
    {
        Paperless,
        Mail,
        PaperLess = Paperless,
        PostalMail = Mail
    }
}

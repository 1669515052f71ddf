namespace CrossCarrier.Enums
{
    public enum PreferredContactType
    {
        Paperless,
        Mail
    }
}

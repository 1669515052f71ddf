namespace CrossCarrier.Enums
{
    public enum MotionDisplayStatus
    {
        Daily, Monthly
    }
}

/*
 * Shared location update constants: a timer length value and the action string naming the update.
 */
namespace CrossCarrier.Droid {
    
    public static class GlobalLocationUpdateConstants {
        public const int LOCATION_UPDATE_TIMER_LENGTH = 3600;
        public const string ACTION_LOCATION_UPDATE = "locationUpdateAction";
    }
}

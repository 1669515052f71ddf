/*
 * Callback receiving an updated Android Location when the user's position changes.
 */
using Android.Locations;

namespace CrossCarrier.Droid
{
    public interface UserLocationChangeListener
    {
        void OnLocationUpdate(Location location);
    }
}

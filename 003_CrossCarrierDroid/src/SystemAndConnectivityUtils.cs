using Android.Content;
using Android.Provider;

namespace CrossCarrier.Droid
{
    public static class SystemAndConnectivityUtils
    {
        // The device's id for push notification registration (Android's per-device id).
        public static string GetDeviceId(Context context)
        {
            return Android.Provider.Settings.Secure.GetString(context.ContentResolver, Android.Provider.Settings.Secure.AndroidId) ?? string.Empty;
        }

        // Whether an installed app can take a picture for us.
        public static bool IsThereAnAppToTakePictures(Context context)
        {
            var intent = new Intent(MediaStore.ActionImageCapture);
            return intent.ResolveActivity(context.PackageManager) != null;
        }
    }
}

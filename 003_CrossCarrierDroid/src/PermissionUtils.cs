using Android;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.Content;

namespace CrossCarrier.Droid
{
    // Whether the member has granted the app a runtime permission.
    public static class PermissionUtils
    {
        static bool Has(Context context, string permission)
        {
            return context != null && ContextCompat.CheckSelfPermission(context, permission) == Permission.Granted;
        }

        public static bool HasPhoneReadState(Context context) => Has(context, Manifest.Permission.ReadPhoneState);
        public static bool HasLocationPermission(Context context) => Has(context, Manifest.Permission.AccessFineLocation);
        public static bool HasCameraPermission(Context context) => Has(context, Manifest.Permission.Camera);
        public static bool HasWriteExternalStoragePermission(Context context) => Has(context, Manifest.Permission.WriteExternalStorage);
        public static bool HasReadExternalStoragePermission(Context context) => Has(context, Manifest.Permission.ReadExternalStorage);
    }
}

// Stand-in for Android.Preferences.PreferenceManager: the default SharedPreferences of the app.
using Android.Content;

namespace Android.Preferences
{
    public partial class PreferenceManager : Java.Lang.Object
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => SharedPreferences.Get(ActivityThread_DefaultName);
        const string ActivityThread_DefaultName = "_default_preferences";
    }
}

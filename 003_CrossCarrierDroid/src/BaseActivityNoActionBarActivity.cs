using Android.OS;
using Android.Support.V7.App;

namespace CrossCarrier.Droid
{
    // The base of the app's full-screen activities (no action bar): the screen's frame with the container ids
    // its subclasses put their fragment into (those that lay out their own screen call SetContentView after this).
    public class BaseActivityNoActionBarActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.base_no_action_bar_activity);
        }
    }
}

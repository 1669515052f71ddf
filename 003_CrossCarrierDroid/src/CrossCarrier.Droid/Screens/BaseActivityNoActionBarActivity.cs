// Health4Me: written from its callers (missing from the first commit)
using Android.Support.V7.App;

namespace CrossCarrier.Droid
{
    // The base of the app's full-screen activities (no action bar). Missing from the first commit: written with
    // only what its subclasses use so far (ChatHelpFragment: the AppCompatActivity lifecycle and views).
    public class BaseActivityNoActionBarActivity : AppCompatActivity
    {
    }
}

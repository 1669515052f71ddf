using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace CrossCarrier.Droid
{
    // The base of the app's screens with an action bar: the toolbar (set as the support action bar, with Up) and the
    // coloured bar under it, above the content frame the subclasses put their fragments in. Used as is before
    // sign-in (no member session).
    public class UnsecuredBaseActivityActionBarActivity : AppCompatActivity
    {
        Toolbar toolbar;
        protected View colorBarUnderActionBarview;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.base_action_bar_activity);
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        public void SetToolbarTitleAndContentDescription(string title)
        {
            Title = title;
            SupportActionBar.Title = title;
            toolbar.ContentDescription = title;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // up goes back one step on a screen that does not handle up itself
            if (item.ItemId == Android.Resource.Id.Home && GetType().GetMethod(nameof(OnOptionsItemSelected)).DeclaringType == typeof(UnsecuredBaseActivityActionBarActivity))
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}

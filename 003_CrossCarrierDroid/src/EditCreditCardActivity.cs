/*
 * Hosts the card-editing screen in portrait mode. On creation it records an analytics state,
 * enables the up button, reads the card's position from the launching intent and places an
 * EditCreditCardFragment in the frame. Back and up both finish the activity, while the settings
 * menu item finishes it and opens SettingsActivity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.EditCreditCardActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditCreditCardActivity : BaseActivityActionBarActivity
    {
        /// <summary>
        /// Defaults to -1 and stays -1 when the intent carries no "Position" extra.
        /// </summary>
        public int CardIndex 
        { 
            get;
            set;
        } = -1;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Com.Adobe.Mobile.Analytics.TrackState("health4me:settings:billing and shipping:credit card summary:edit card", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:settings:billing and shipping:credit card summary:edit card"));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // Read before the fragment is created and handed this activity.
            CardIndex = Intent.GetIntExtra("Position", -1);
            ReplaceFragment(new EditCreditCardFragment(this));
        }

        public void ReplaceFragment(Fragment fragment)
        {
            var a = FragmentManager.BeginTransaction();
            a.Replace(Resource.Id.add_credit_card_frame, fragment);
            a.Commit();
        }

        public override void OnBackPressed()
        {
            Finish();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.settings_side_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The up arrow goes through OnBackPressed, then falls through to return the base
            // handler's result.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                //go back in stack
                OnBackPressed();
            }
            else if (item.ItemId == Resource.Id.settings__side_menu_item)
            {
                // This activity finishes before SettingsActivity starts, and returning true marks
                // the item as handled.
                Finish();
                var intent = new Android.Content.Intent(this, typeof(SettingsActivity));
                StartActivity(intent);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}

/*
 * Hosts the add-card screen. On creation it records two analytics events and reads the target
 * address from the "URL" intent extra. It then enables the action bar's up arrow and puts an
 * AddCreditCardFragment, built with this activity and that address, into frame_layout_activity.
 * Both the back key and the up arrow finish the activity outright, so leaving always returns to
 * whatever started it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.Net.Http;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V4.App;
using Android.Support.Graphics.Drawable;
using Android.Text;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Localizations;
using Android.Views.InputMethods;
using CrossCarrier.Services;
using CrossCarrier.Droid.IHR;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.AddCreditCardActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AddCreditCardActivity : BaseActivityActionBarActivity
    {
        
        /// <summary>
        /// Address from the "URL" extra, or null when the extra is absent. AddCreditCardFragment
        /// also reads this property when its own url is null, as happens when it was built with the
        /// parameterless constructor.
        /// </summary>
        public string webViewURL { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            Com.Adobe.Mobile.Analytics.TrackAction("credit card actions", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:settings:credit card:add new card", "health4me:settings:billing and shipping:credit card summary:add card"));
            Com.Adobe.Mobile.Analytics.TrackState("health4me:settings:billing and shipping:credit card summary:add card", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:settings:billing and shipping:credit card summary:add card"));
            webViewURL = Intent.GetStringExtra("URL");
            
            this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // Runs after webViewURL is read, because the fragment captures the address when it is
            // constructed.
            this.ReplaceFragment(new AddCreditCardFragment(this, this.webViewURL));
        }
        public void ReplaceFragment(Android.App.Fragment fragment)
        {
            // Replace removes any fragment already in frame_layout_activity before adding the new
            // one. Commit schedules the change rather than applying it immediately.
            Android.App.FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frame_layout_activity, fragment);
            transaction.Commit();
        }
        public override void OnBackPressed()
        {
            // Finishes directly instead of calling the base handler.
            this.Finish();
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home is the up arrow enabled in OnCreate. After Finish, the base handler still runs
            // and its result is returned.
            if (item.ItemId == Android.Resource.Id.Home) {
                this.Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}

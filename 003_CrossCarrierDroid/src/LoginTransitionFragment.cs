/*
 * Shows a login transition screen with a spinner and branding chosen by the "hasDordedexPlan"
 * argument, sets the activity title from the app name and tagline, and records an analytics page
 * state. If the GIF spinner cannot be set, a loading dialog is shown instead and is dismissed when
 * the view is destroyed.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Com.Adobe.Mobile;
using Android.Support.V7.App;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class LoginTransitionFragment : Android.Support.V4.App.Fragment
    {
        private Droid.ReusableComponents.GifImageView gifImage;
        private ImageView brandImage;
        private ImageView bottomImage;
        private AlertDialog loadingDialog;
        private bool hasDordedexPlan;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_login_transition, container, false);
            view.SetLayerType(LayerType.Software, null);

            var args = Arguments;
            // Missing or empty arguments leave the flag false, which selects the default logo and
            // app name.
            if (args != null && !args.IsEmpty)
            {
                hasDordedexPlan = args.GetBoolean("hasDordedexPlan");
            }

            gifImage = view.FindViewById<Droid.ReusableComponents.GifImageView>(Resource.Id.loadingGif);
            brandImage = view.FindViewById<ImageView>(Resource.Id.brandImageView);
            bottomImage = view.FindViewById<ImageView>(Resource.Id.bottomLogoImageView);

            // When the GIF resource throws, the loading dialog replaces the spinner.
            try
            {
                gifImage.SetGifImageResource(Resource.Drawable.loadingSpinner);
            }
            catch (Exception)
            {
                loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Resources.GetString(Resource.String.Loading));
            }

            string tagline = Localization.SharedLocalization.GetString("Common_h4meTagLine");
            string appName;
            if (hasDordedexPlan)
            {
                brandImage.SetBackgroundResource(Resource.Drawable.dordedex_logo);
                appName = Localization.SharedLocalization.GetString("Common_MelviNor");
            }
            else
            {
                brandImage.SetBackgroundResource(Resource.Drawable.h4me_logo);
                appName = Localization.SharedLocalization.GetString("Common_AppName");
            }

            bottomImage.SetBackgroundResource(Resource.Drawable.h4me_logo_sm);
            bottomImage.ContentDescription = tagline;
            brandImage.ContentDescription = appName;
            // Joins the name and tagline, e.g. "App" and "Tag" give "App. Tag".
            Activity.Title = appName + ". " + tagline;

            Analytics.TrackState("dordedex:health4me:login:transition page", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:login:transition page"));

            return view;
        }

        public override void OnDestroyView()
        {
            // The dialog exists only when the GIF fallback ran, so it is null in the normal case.
            if (loadingDialog != null && loadingDialog.IsShowing)
            {
                loadingDialog.Dismiss();
            }
            base.OnDestroyView();
        }
    }
}

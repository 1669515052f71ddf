/*
 * Activity that titles its toolbar with the localized recommended-links label and fills
 * content_frame with a RecommendedLinksFragment. ReplaceFragment uses the platform
 * FragmentManager, not the support one, and puts nothing on the back stack.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Recommended Links", ScreenOrientation = ScreenOrientation.Portrait, ParentActivity = typeof(MainSearchActivity))]
	public class RecommendedLinksActivity : BaseActivityActionBarActivity
	{
        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
			SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("CandS_RecommenedLinks"));
            ReplaceFragment(new RecommendedLinksFragment());
		}

        /// <summary>
        /// Takes an Android.App.Fragment, so support-library fragments cannot be passed here.
        /// </summary>
        public void ReplaceFragment(Android.App.Fragment fragment) {
	        FragmentTransaction transaction = FragmentManager.BeginTransaction();
	        transaction.Replace(Resource.Id.content_frame, fragment);
	        transaction.Commit();
        }
	}
}

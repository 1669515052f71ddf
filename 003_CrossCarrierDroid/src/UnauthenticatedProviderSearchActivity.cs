/*
 * Activity that lets a user who is not signed in search for providers. It shows a
 * MainSearchFragment marked as unauthenticated and given the configured search features. Every
 * fragment shown through ReplaceFragment goes onto the back stack, and Back pops one entry at a
 * time but finishes the activity instead of popping the last one.
 */
using Android.App;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V7.App;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    [Activity]
    public class UnauthenticatedProviderSearchActivity : UnsecuredBaseActivityActionBarActivity
    {
        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MainSearchFragment mainSearchFragment = new MainSearchFragment();
            mainSearchFragment.isUserUnauthenticated = true;
            mainSearchFragment.SearchFeatures = Configuration.SharedConfiguration.SearchFeatures; 
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ReplaceFragment(mainSearchFragment, "MainSearchFragment");   
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, fragment, tag);
            transaction.AddToBackStack(tag);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            // With one entry left, popping would leave content_frame empty, so the activity
            // finishes instead.
            if (SupportFragmentManager.BackStackEntryCount == 1)
            {
                Finish();
                return;
            }
            SupportFragmentManager.PopBackStack();
        }
    }
}

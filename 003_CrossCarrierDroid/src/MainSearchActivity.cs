/*
 * Sets up the main search screen by configuring a MainSearchFragment from the launching intent and
 * showing it. When the intent says the user came from a notification, the fragment takes its
 * search features from the shared configuration. Otherwise a Feature deserialized from the
 * "baseFeature" extra sets the fragment's title, search bar and search kind flags. The first
 * fragment is itself pushed onto the back stack, which is why OnBackPressed treats one entry as
 * the bottom.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Widget;
using Android.Views;
using Android.Locations;
using Android.Gms.Maps.Model;
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using UrlImageViewHelper;
using CrossCarrier.Strategies.ProviderSearch;
using Android.Text;
using Android.Graphics;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
	[Activity(WindowSoftInputMode = SoftInput.StateHidden)]
	public class MainSearchActivity : BaseActivityActionBarActivity
	{
        /// <summary>
        /// Resolved in OnCreate from the App container; it maps a user type to the filter strategy
        /// that decides whether name search is offered.
        /// </summary>
        private Func<UserType, IFilterStrategy> _filterStrategyFactory;
        public string previousTitle { get; set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            _filterStrategyFactory = App.Resolve<Func<UserType, IFilterStrategy>>();

			MainSearchFragment mainSearchFragment = new MainSearchFragment();

			//to not show the search bar on the providers activity if the user is logged out
			bool isUserUnauthenticated = Intent.GetBooleanExtra("isUserUnauthenticated", false);
			if (Intent.GetBooleanExtra("isUserComingFromNotification", false))
			{
				//search features already deserialized
				mainSearchFragment.SearchFeatures = Configuration.SharedConfiguration.SearchFeatures;
			}
			else
			{
                Feature feature = JsonConvert.DeserializeObject<Feature>(Intent.GetStringExtra("baseFeature"));

                mainSearchFragment.featureTitle = feature.Title;
                // Picks the strategy for the signed-in user's type and asks it whether this
                // feature gets a name search bar.
                mainSearchFragment.hasSearchBar = this._filterStrategyFactory(Configuration.SharedConfiguration.User.UserType).HasNameSearch(feature);
                // Exact, case-sensitive code comparisons; a feature with any other code leaves all
                // three flags false.
                mainSearchFragment.isPeopleSearch = feature.FeatureCode == "PEOPLE";
                mainSearchFragment.isPlacesSearch = feature.FeatureCode == "PLACES";
                mainSearchFragment.isInternationalSearch = feature.FeatureCode == "INTERNATIONAL_SEARCH";

                // Only set on this branch; the notification path leaves the fragment's own
                // default.
                mainSearchFragment.isUserUnauthenticated = isUserUnauthenticated;
				mainSearchFragment.SearchFeatures = feature.GetFeatures();
			}

			SupportActionBar.SetDisplayHomeAsUpEnabled(true);

			ReplaceFragment(mainSearchFragment, "MainSearchFragment");
		}

		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, String tag)
		{
			Android.Support.V4.App.FragmentTransaction fragmentTransaction = SupportFragmentManager.BeginTransaction();
			fragmentTransaction.Replace(Resource.Id.container, fragment, tag);
			// Named with the tag, so even the first fragment counts as one back stack entry.
			fragmentTransaction.AddToBackStack(tag);
			fragmentTransaction.Commit();
		}

        public override void OnBackPressed()
        {
            // Example: with only the main search fragment the count is 1 and Back finishes; after
            // another ReplaceFragment it is 2 and Back pops to the main search fragment.
            if (SupportFragmentManager.BackStackEntryCount == 1)
            {
                Finish();
                return;
            }
            else
            {
                SupportFragmentManager.PopBackStack();
            }
        }

    }
}

/*
 * Hosts the find-care flow. OnCreate reads the launching intent's extras into public properties
 * and sets defaults for the map search state. It then decides whether filters are offered and
 * places a FindCareFragment in the container under the tag "FindCareFragment". Permission and
 * activity results are forwarded to that fragment by the same tag, so the tag given in OnCreate
 * must match those lookups. Only fragments pushed with ReplaceFragment go on the back stack, so
 * OnBackPressed finishes the activity once the stack is empty. OnDestroy detaches the exception
 * handler and clears the shared provider search filter.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Widget;
using Android.Views;
using UrlImageViewHelper;
using Android.Locations;
using Android.Gms.Maps.Model;
using Com.Adobe.Mobile;
using CrossCarrier.DataHolder;
using CrossCarrier.Utilities;


namespace CrossCarrier.Droid
{
	[Activity(LaunchMode = Android.Content.PM.LaunchMode.Standard)]
	public class FindCareActivity : BaseActivityActionBarActivity
	{
		public bool isQuickCareSelected { get; set; }

		public List<Model.ProviderSearch> dataList;
		public Location mapCenterLocation { get; set; }
		public LatLng mapCenterLatLng { get; set; }
		public Location userLocation { get; set; }
		public LatLng userLatLng { get; set; }
		/// <summary>
		/// Set to 5 in OnCreate before any fragment is added.
		/// </summary>
		public int searchRadius { get; set; }
		public CameraPosition oldCameraPosition { get; set; }
		public CameraPosition newCameraPosition { get; set; }
		public bool updateDataWithNewLocation { get; set; }
		public bool getNewData { get; set; }

        public string screenTitle { get; set; }
        public Model.ProviderSearchNode screenType { get; set; }
        private int screenTypeInt;
        public bool hasFilter { get; set; }
        public bool searchByName { get; set; }
        public bool selectPharmacy { get; set; }
        public bool ninetyDaySupplySelected { get; set; }
        public bool ccaPharmacyFilterSelected { get; set; }
        public Model.ProviderSearchFilter filterObject { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            // Subscribed here and removed again in OnDestroy, so each activity instance adds one
            // handler for its own lifetime.
            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentUnhandledExceptionRaiser;


            this.searchRadius = 5;
			updateDataWithNewLocation = true;

			SharedPreferencesUtil.SaveSearchPreferences(this, true, true);
            this.Window.SetSoftInputMode(SoftInput.StateHidden); 
            this.Window.SetSoftInputMode(SoftInput.AdjustPan);

            // -1 marks a missing extra; the check below then leaves screenType at its default
            // value and skips setting the title. Enum.ToObject does not check the number against
            // the enum's members.
            screenTypeInt = Intent.GetIntExtra("screenType", -1);
            screenTitle = Intent.GetStringExtra("screenTitle");
            // Defaults to true; the two checks below can only turn it off, never back on.
            hasFilter = Intent.GetBooleanExtra("hasFilter", true);
            searchByName = Intent.GetBooleanExtra("searchByName", false);
            selectPharmacy = Intent.GetBooleanExtra("selectPharmacy", false);
            ninetyDaySupplySelected = Intent.GetBooleanExtra("ninetyDaySupplySelected", false);
            ccaPharmacyFilterSelected = Intent.GetBooleanExtra("ccaPharmacyFilterSelected", false);
			bool isUserUnauthenticated = Intent.GetBooleanExtra("isUserUnauthenticated", false); 

			if (screenTypeInt >= 0) {
				screenType = (Model.ProviderSearchNode)Enum.ToObject (typeof(Model.ProviderSearchNode), screenTypeInt);

				SetToolbarTitleAndContentDescription (screenTitle);
			}

			//Lawwinterglobal does not show any filter options for am I covered in unauthneticated screen.
			if (isUserUnauthenticated && ProviderSearchUtilities.IsIxmeliaSearch(screenType))
			{
				hasFilter = false;
			}

			// Checked independently of the one above, so either condition alone disables filters.
			if (Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser() && screenType == Model.ProviderSearchNode.Lawinter_MyPlan) {
				hasFilter = false;
			}
				
            // AddFragment puts no back stack entry, so Back from this first fragment finishes the
            // activity.
            AddFragment(new FindCareFragment(), "FindCareFragment");
        }


		protected override void OnStart()
		{
			base.OnStart();
		}

		protected override void OnResume() 
		{
			base.OnResume();
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			// Delegates to the fragment registered under this tag in OnCreate; the activity does
			// no permission handling of its own.
			FragmentManager.FindFragmentByTag("FindCareFragment").OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			FragmentManager.FindFragmentByTag("FindCareFragment").OnActivityResult(requestCode, resultCode, data);
		}

		/// <summary>
		/// Swaps in a fragment and records the transaction on the back stack without a name, so
		/// OnBackPressed can pop back to the previous fragment.
		/// </summary>
		public void ReplaceFragment(Android.App.Fragment fragment, String tag)
		{
			Android.App.FragmentTransaction fragmentTransaction = FragmentManager.BeginTransaction();
			fragmentTransaction.Replace(Resource.Id.container, fragment, tag);
			fragmentTransaction.AddToBackStack(null);
			fragmentTransaction.Commit();
		}

		/// <summary>
		/// Same replace as ReplaceFragment, but without a back stack entry.
		/// </summary>
		public void AddFragment(Android.App.Fragment fragment, String tag)
		{
			Android.App.FragmentTransaction fragmentTransaction = FragmentManager.BeginTransaction();
			fragmentTransaction.Replace(Resource.Id.container, fragment, tag);
			fragmentTransaction.Commit();
		}

        public override void OnBackPressed()
        {
			// Zero entries means only the fragment from OnCreate is showing. Example: after one
			// ReplaceFragment the count is 1, so Back pops to the first fragment; a second Back
			// sees 0 and finishes.
			if (FragmentManager.BackStackEntryCount == 0)
            {
                Finish();
                return;
            }
            else
            {
				FragmentManager.PopBackStack();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser -= AndroidEnvironmentUnhandledExceptionRaiser;
            // Clears the filter held by the DataHolder singleton so it does not carry past this
            // activity.
            DataHolder.DataHolder.Instance.ClearProviderSearchFilter();
        }



        private void AndroidEnvironmentUnhandledExceptionRaiser(object sender, Android.Runtime.RaiseThrowableEventArgs e)
        {

        }
    }
}

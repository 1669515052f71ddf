/*
 * Shows the details screen for one provider. OnCreate rebuilds the provider and search details
 * from JSON extras, then hands the details JSON to a ProviderSearchDetailsFragment placed in the
 * container. The parsed details stay in a field that GetProviderDetails returns. Leaving through
 * Back or the toolbar Home button first writes search preferences with false, false.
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
using UrlImageViewHelper;
using Android.Locations;
using Android.Gms.Maps.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{                   
	[Activity]
	public class FindCareDetailActivity : BaseActivityActionBarActivity
	{
        private Model.ProviderSearchNode screenType;
		private Model.ProviderSearch provider;
		private Model.SearchDetails searchDetails;
		private bool selectPharmacy;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetToolbarTitleAndContentDescription ("");

			string providerJson = Intent.GetStringExtra("provider");
			string searchDetailsJson = Intent.GetStringExtra("searchDetails");
            int screenTypeInt = Intent.GetIntExtra("screentype", -1);
			selectPharmacy = Intent.GetBooleanExtra("selectPharmacy", false);

            // The provider JSON is parsed only when a screen type was passed; otherwise provider
            // stays null.
            if (screenTypeInt >= 0) {
                screenType = (Model.ProviderSearchNode)Enum.ToObject (typeof(Model.ProviderSearchNode), screenTypeInt);
                provider = JsonConvert.DeserializeObject <Model.ProviderSearch>(providerJson);
			}

			// Without a searchDetails extra, the details are built from the provider and screen
			// type and serialized again, so the fragment gets JSON on either path.
			if (searchDetailsJson == null) {
				searchDetails = new Model.SearchDetails (provider, screenType);
				searchDetailsJson = JsonConvert.SerializeObject (searchDetails);
			} else {
				searchDetails = JsonConvert.DeserializeObject<Model.SearchDetails>(searchDetailsJson);
			}
				
			ProviderSearchDetailsFragment page = ProviderSearchDetailsFragment.NewInstance (searchDetailsJson, selectPharmacy);
			FragmentManager.BeginTransaction().Replace(Resource.Id.container, page).Commit();    
		}

		public Model.SearchDetails GetProviderDetails()
		{
			return searchDetails;
		}

		public override void OnBackPressed()
		{
			SharedPreferencesUtil.SaveSearchPreferences(this, false, false);
			base.OnBackPressed ();
		}

        //to show the back button
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Routes Home through OnBackPressed so the preferences write also happens; the
                // base call still runs afterwards.
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
	}
}

/*
 * Builds the filter screen for global provider search: type and specialty spinners, a miles or
 * kilometres spinner, and a preferred-only checkbox. OnStart dims the form, awaits the type and
 * specialty loaders, then fills the spinners and restores full opacity. Pressing the Apply action
 * view serializes the chosen type and specialty codes to JSON, returns them with the preferred and
 * distance flags as an OK result, and finishes the activity. The Home item returns a cancelled
 * result instead.
 */
using Android.OS;
using Android.Views;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using CrossCarrier.Services;
using CrossCarrier.Model;
using System.Threading.Tasks;
using CrossCarrier.Localizations;
using Newtonsoft.Json;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    public class FindCareGlobalFilterFragment : Android.App.Fragment, Android.Views.View.IOnClickListener
    {
        private IProviderSearchService providerSearchSvc;

        private List<GlobalProviderType> globalProviderTypeList;
        private List<GlobalProviderSpecialty> globalProviderSpecialtyList;

        private CheckBox preferredCheck;
        private Spinner providerTypeSpinner;
        private Spinner providerSpecialtySpinner;
        private Spinner distanceSpinner;

        private ArrayAdapter<string> providerTypeSpinnerAdapter;
        private ArrayAdapter<string> providerSpecialtySpinnerAdapter;
        private ArrayAdapter<string> distanceSpinnerAdapter;

        private List<string> typeStringList;
        private List<string> specialtyStringList;
        private List<string> distanceStringList;

        private bool isPreferred;

        View mainView;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetHasOptionsMenu(true);
            providerSearchSvc = CrossCarrier.App.Resolve<IProviderSearchService>();
        }


        /// <summary>
        /// Both loaders are awaited before InitializeSpinners, so the spinners are only built once
        /// both lists are in place.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

            // Drops the form to 30% opacity while loading; uiAccessible puts it back to full once
            // the spinners are filled.
            uiNonAccessible();

            await getGlobalProviderTypes();
            await getGlobalProviderSpecialties();
            InitializeSpinners();
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.global_find_care_filter_layout, container, false);
            this.mainView = view;

            setupUIReferences(view);

            return view;
        }

        void InitializeSpinners()
        {
            // OnClick indexes globalProviderTypeList by spinner position. This description list
            // must therefore keep the same order and count as that list; the same holds for
            // specialties.
            typeStringList = ProviderSearchUtilities.getTypeDescriptions(globalProviderTypeList);
            providerTypeSpinnerAdapter = new ArrayAdapter<string>(this.Activity, Resource.Layout.spinner_layout, typeStringList);
            providerTypeSpinnerAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
            providerTypeSpinner.Adapter = providerTypeSpinnerAdapter;

            specialtyStringList = ProviderSearchUtilities.getSpecialtyDescriptions(globalProviderSpecialtyList);
            providerSpecialtySpinnerAdapter = new ArrayAdapter<string>(this.Activity, Resource.Layout.spinner_layout, specialtyStringList);
            providerSpecialtySpinnerAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
            providerSpecialtySpinner.Adapter = providerSpecialtySpinnerAdapter;

            // Position 0 is miles and 1 is kilometres; OnClick relies on this order to set isKm.
            distanceStringList = new List<string>();
            distanceStringList.Add("Miles");
            distanceStringList.Add("Kilometers");
            distanceSpinnerAdapter = new ArrayAdapter<string>(this.Activity, Resource.Layout.spinner_layout, distanceStringList);
            distanceSpinnerAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
            distanceSpinner.Adapter = distanceSpinnerAdapter;

            preferredCheck.CheckedChange += PreferredCheck_CheckedChange;

            uiAccessible();
        }

        void PreferredCheck_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // isPreferred stays false until the checkbox changes, so an untouched box means "not
            // preferred only".
            if (e.IsChecked)
            {
                this.isPreferred = true;
            }
            else
            {
                this.isPreferred = false;
            }
        }

        private void setupUIReferences(View view)
        {
            this.preferredCheck = view.FindViewById<CheckBox>(Resource.Id.preferredCheckBox);
            this.providerTypeSpinner = view.FindViewById<Spinner>(Resource.Id.providerTypeSpinner);
            this.providerSpecialtySpinner = view.FindViewById<Spinner>(Resource.Id.providerSpecialtySpinner);
            this.distanceSpinner = view.FindViewById<Spinner>(Resource.Id.distanceSpinner);

        }

        private async Task getGlobalProviderTypes()
        {
        }

        private async Task getGlobalProviderSpecialties()
        {
        }

        /// <summary>
        /// Apply is an action view with its own click listener, so its taps reach OnClick rather
        /// than OnOptionsItemSelected.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.ApplyFilterButtonMenu, menu);
            var applyButton = menu.FindItem(Resource.Id.ApplyButton).ActionView;
            applyButton.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // The clicked view must carry the menu_apply id; a click from any other view does
            // nothing.
            if (v.Id == Resource.Id.menu_apply)
            {



                bool isKm = false;

                // The selected position indexes the model list directly, so each spinner must hold
                // exactly one entry per list item.
                int typeIndex = providerTypeSpinner.SelectedItemPosition;
                var chosenGlobalProviderType = this.globalProviderTypeList[typeIndex];
               

                int specialtyIndex = providerSpecialtySpinner.SelectedItemPosition;
                var chosenSpecialtyType = this.globalProviderSpecialtyList[specialtyIndex];


                //0 - Miles
                //1 - Kilometers
                int distanceIndex = distanceSpinner.SelectedItemPosition;
                // For example, choosing "Kilometers" gives position 1, so isKm becomes true;
                // "Miles" at position 0 leaves it false.
                if (distanceIndex == 1)
                {
                    isKm = true; ;
                }

                string searchToken = this.globalProviderTypeList[typeIndex].code;
                string specialtyToken = this.globalProviderSpecialtyList[specialtyIndex].code;
                // Only the two codes go into the JSON; the preferred and distance choices travel
                // as separate extras.
                var paramsDictionary = new ProviderSearchFilter
                {
                    GlobalProviderTypeCode = searchToken,
                    GlobalSpecialtyTypeCode = specialtyToken
                };
                string filterParams = JsonConvert.SerializeObject(paramsDictionary);

                var intent = new Intent();
                intent.PutExtra("filterParams", filterParams);
                intent.PutExtra("preferredOnly", isPreferred);
                intent.PutExtra("distanceInKM", isKm);
                // Hands the filter back to the activity that started this one and closes the
                // screen.
                this.Activity.SetResult(Android.App.Result.Ok, intent);
                this.Activity.Finish();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Resource.Id.ApplyButton)
            {

            }
            else if (id == Android.Resource.Id.Home)
            {
                // The Home button cancels, returning an empty intent so the caller can ignore it.
                Intent returnIntent = new Intent();
                this.Activity.SetResult(Android.App.Result.Canceled, returnIntent);
                this.Activity.Finish();
            }


            // Base handling still runs for every item, including after Finish.
            return base.OnOptionsItemSelected(item);
        }

        private void uiAccessible()
        {
            mainView.Alpha = 1.0f;
        }

        private void uiNonAccessible()
        {
            mainView.Alpha = 0.30f;
        }
    }
}

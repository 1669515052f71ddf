using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    // Second step of "estimate drug cost" (EstimateDrugCostDetailsActivity): the drug picked in the search ("selectedDrug")
    // gets its dosages from the drug-details service; the member picks dosage and quantity (pills: a day, week or month, and days
    // supply; other forms: package and number of packages), and the estimate is asked for the pharmacies near the
    // device's location in EstimateDrugCostFinalActivity, with the extras that its fragment reads.
    public class EstimateDrugCostDetailsFragment : Fragment, UserLocationChangeListener
    {
        IDrugEstimateService drugEstimateSvc;
        CancellationTokenSource CTS;
        LocationUtilities locationUtilities;
        DrugEstimateDrug selectedDrug;
        DrugEstimateDrug selectedDrugWithDetails;
        DrugEstimateDosage selectedDosage;
        Location lastLocation;

        TextView nameTextView, statusTextView;
        Spinner dosageSpinner, packageSpinner, frequencySpinner;
        EditText quantityEditText, daysSupplyEditText, packageQuantityEditText;
        static readonly int[] Periods = { 1, 7, 30 };   // the days of "a Day", "a Week", "a Month" that the estimate reads
        LinearLayout pillLayout, packageLayout;
        Button estimateButton;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            drugEstimateSvc = App.Resolve<IDrugEstimateService>();
            selectedDrug = JsonConvert.DeserializeObject<DrugEstimateDrug>(Activity.Intent.GetStringExtra("selectedDrug") ?? "{}");
            locationUtilities = new LocationUtilities(Activity, this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Estimate Drug Cost");
            View view = inflater.Inflate(Resource.Layout.EstimateDrugCostDetailsFragmentLayout, container, false);
            nameTextView = view.FindViewById<TextView>(Resource.Id.drugDetailsName);
            statusTextView = view.FindViewById<TextView>(Resource.Id.drugDetailsStatus);
            dosageSpinner = view.FindViewById<Spinner>(Resource.Id.drugDetailsDosageSpinner);
            packageSpinner = view.FindViewById<Spinner>(Resource.Id.drugDetailsPackageSpinner);
            quantityEditText = view.FindViewById<EditText>(Resource.Id.drugDetailsQuantity);
            frequencySpinner = view.FindViewById<Spinner>(Resource.Id.drugDetailsFrequency);
            daysSupplyEditText = view.FindViewById<EditText>(Resource.Id.drugDetailsDaysSupply);
            packageQuantityEditText = view.FindViewById<EditText>(Resource.Id.drugDetailsPackageQuantity);
            pillLayout = view.FindViewById<LinearLayout>(Resource.Id.drugDetailsPillLayout);
            packageLayout = view.FindViewById<LinearLayout>(Resource.Id.drugDetailsPackageLayout);
            estimateButton = view.FindViewById<Button>(Resource.Id.drugDetailsEstimateButton);

            nameTextView.Text = DrugEstimateUtilities.UppercaseWords(selectedDrug?.name);
            var frequencyAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, new[] { "Day", "Week", "Month" });
            frequencyAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            frequencySpinner.Adapter = frequencyAdapter;
            dosageSpinner.ItemSelected += (sender, e) => ShowDosage(selectedDrugWithDetails.dosages[e.Position]);
            estimateButton.Click += EstimateButton_Click;
            estimateButton.Enabled = false;
            return view;
        }

        public override async void OnStart()
        {
            base.OnStart();
            CTS = new CancellationTokenSource();

            if (locationUtilities.HasLocationPermission())
                locationUtilities.startLocationUpdates();
            else
                locationUtilities.RequestLocationPermission();

            if (selectedDrugWithDetails != null)
                return;
            statusTextView.Text = "Loading drug details...";
            var response = await drugEstimateSvc.GetDrugDetails(selectedDrug?.id, CTS.Token);
            if (CTS.IsCancellationRequested)
                return;
            if (response == null || response.Status != ServiceResponseStatus.Ok || response.Data?.dosages == null || response.Data.dosages.Count == 0)
            {
                statusTextView.Text = "This service is currently unavailable, please try again later.";
                return;
            }
            statusTextView.Text = "";
            selectedDrugWithDetails = response.Data;
            var labels = selectedDrugWithDetails.dosages.ConvertAll(dosage => DrugEstimateUtilities.UppercaseWords(dosage.labelName));
            var dosageAdapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, labels);
            dosageAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            dosageSpinner.Adapter = dosageAdapter;
            ShowDosage(selectedDrugWithDetails.dosages[0]);
            estimateButton.Enabled = true;
        }

        public override void OnStop()
        {
            CTS?.Cancel();
            base.OnStop();
        }

        // Pills are priced by quantity, its period and days supply; forms sold in packages by package and number of packages.
        void ShowDosage(DrugEstimateDosage dosage)
        {
            selectedDosage = dosage;
            bool isPill = IsPill(dosage);
            pillLayout.Visibility = isPill ? ViewStates.Visible : ViewStates.Gone;
            packageLayout.Visibility = isPill ? ViewStates.Gone : ViewStates.Visible;
            quantityEditText.Text = ((int)Math.Ceiling(dosage.defaultQuantity)).ToString();
            frequencySpinner.SetSelection(Math.Max(0, Array.IndexOf(Periods, (int)Math.Ceiling(dosage.defaultFreq))));
            daysSupplyEditText.Text = string.IsNullOrEmpty(dosage.daysOfSupply) ? "30" : dosage.daysOfSupply;
            if (!isPill)
            {
                var packageLabels = dosage.packages.ConvertAll(package => package.description ?? (package.size + " " + package.sizeUnitOfMeasure));
                packageSpinner.Adapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, packageLabels);
                packageQuantityEditText.Text = "1";
            }
        }

        static bool IsPill(DrugEstimateDosage dosage)
        {
            return dosage.packages == null || dosage.packages.Count == 0;
        }

        static int ReadNumber(EditText editText)
        {
            int value;
            return int.TryParse(editText.Text, out value) ? value : 0;
        }

        void EstimateButton_Click(object sender, EventArgs e)
        {
            if (selectedDosage == null)
                return;
            bool isPill = IsPill(selectedDosage);
            int quantity = ReadNumber(quantityEditText);
            string missing = quantity <= 0 ? "the quantity" : isPill && ReadNumber(daysSupplyEditText) <= 0 ? "the days supply"
                : !isPill && ReadNumber(packageQuantityEditText) <= 0 ? "the number of packages" : null;
            if (missing != null)
            {
                statusTextView.Text = "Please enter " + missing + ".";
                return;
            }
            statusTextView.Text = "";
            if (lastLocation == null)
            {
                statusTextView.Text = "Your location is off; turn it on to find pharmacies near you.";
                return;
            }

            var intent = new Intent(Activity, typeof(EstimateDrugCostFinalActivity));
            intent.PutExtra("isSelectedPill", isPill);
            intent.PutExtra("selectedDrugWithDetailsJsonString", JsonConvert.SerializeObject(selectedDrugWithDetails));
            intent.PutExtra("selectedDrugDosageJsonString", JsonConvert.SerializeObject(selectedDosage));
            intent.PutExtra("selectedDrugQuantity", quantity);
            intent.PutExtra("pharmacyName", "");
            intent.PutExtra("pharmacyId", "");
            intent.PutExtra("latitude", lastLocation.Latitude);
            intent.PutExtra("longitude", lastLocation.Longitude);
            intent.PutExtra("drugType", selectedDrugWithDetails.typeCode);
            if (isPill)
            {
                intent.PutExtra("selectedDrugFrequency", Periods[Math.Max(0, frequencySpinner.SelectedItemPosition)]);
                intent.PutExtra("selectedDaysSupply", ReadNumber(daysSupplyEditText));
            }
            else
            {
                DrugEstimatePackage package = selectedDosage.packages[Math.Max(0, packageSpinner.SelectedItemPosition)];
                intent.PutExtra("selectedDrugPackageSize", package.size);
                intent.PutExtra("selectedDrugPackageQuantity", ReadNumber(packageQuantityEditText));
                intent.PutExtra("selectedDrugPackageNdc", package.ndc);
            }
            StartActivity(intent);
        }

        public void OnLocationUpdate(Location location)
        {
            if (location != null)
                lastLocation = location;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (locationUtilities.HasLocationPermission())
                locationUtilities.startLocationUpdates();
        }

        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok)
                locationUtilities.startLocationUpdates();
        }

        public override void OnDestroy()
        {
            locationUtilities.disconnectGoogleApiClient();
            base.OnDestroy();
        }
    }
}

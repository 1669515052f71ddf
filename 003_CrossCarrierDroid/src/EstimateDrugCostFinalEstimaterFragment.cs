/*
 * Shows a final drug price estimate and, on demand, lower-cost alternatives as rows in a
 * RecyclerView. On the first OnStart the loading dialog goes up and getFinalCost reads the intent
 * extras and requests the price with a "false" flag. The dialog is then dismissed, and
 * getLowerCostData repeats the request with "true" and merges its lowCostAlternatives into the
 * same finalCostRespObj. Both paths end in refreshViewOnLowerCostSelection, which rebuilds
 * _DrugCostLists from either the price detail or the alternatives and attaches a fresh adapter.
 * The activity's isLoweCostOptShown flag records which of the two lists is showing, and the button
 * handler, BackKeyListener and both list builders read or set it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Most fields are shared state between the two async fetches and the list builders:
    /// getFinalCost fills the selection fields from the intent, and the later steps read them.
    /// </summary>
    public class EstimateDrugCostFinalEstimaterFragment : Android.Support.V4.App.Fragment, BackStackChangedListener
    {
        private EstimateDrugCostFinalActivity activity;
        private AlertDialog loadingIndicatorDialog;
        private CancellationTokenSource CTS;

        /// <summary>
        /// Source of every list row. getFinalCost assigns it from the response, getLowerCostData
        /// stores a clone of its own response here only when it is still null, and in every other
        /// case overwrites just lowCostAlternatives.
        /// </summary>
        private DrugEstimateFinal finalCostRespObj;
        private DrugEstimateDrug selectedDrugWithDetails;
        private List<EstimateDrugCostList> finalPricesList;
        private DrugEstimateDosage selectedDrugDosage;
        /// <summary>
        /// Read from the intent in getFinalCost; when a "selectedDrugQuantity" extra is absent,
        /// Bundle.GetInt returns 0.
        /// </summary>
        private int selectedDrugQuantity;
        /// <summary>
        /// Read only on the pill path; 1, 7 and 30 become "a Day", "a Week" and "a Month" in the
        /// header dosage text, and any other value adds no suffix.
        /// </summary>
        private int selectedDrugFrequency;

        // Non Pill Covered Drug
        private string selectedDrugPackageSize;
        /// <summary>
        /// This field and the other package fields are set only on the non-pill path and are passed
        /// to GetDrugFinalPriceNonPill.
        /// </summary>
        private int selectedDrugPackageQuantity;
        private int selectedDaysSupply;
        private string selectedDrugPackageNdc;

        #region UI References

        private TextView desclaimerTextView;
        private TextView talkWithDoctor;
        private RecyclerView finalCostRecyclerView;
        private RecyclerView.LayoutManager layoutManager;
        private EstimateDrugFinalCostAdapter adapter;
        private PharmacyDefault DefaultPharmacy;
        private ProgressBar loadingBar;
        private Button callUsButton;
        private Button lowerAlternativesButton;
        /// <summary>
        /// Stays true until the first OnPause, so the two fetches run only in the first OnStart;
        /// later starts only show and hide the loading dialog.
        /// </summary>
        private bool getInitialData = true;
        private double latitude;
        private double longitude;
        private bool isSelectedPill;
        private IDrugEstimateService drugEstimateSvc;
        /// <summary>
        /// An empty id means no pharmacy was chosen, which makes the location extras required in
        /// getFinalCost; a failed non-pill request sets it to null.
        /// </summary>
        private string pharmacyId = string.Empty;
        private string pharmacyName = string.Empty;
        private string drugType=string.Empty;
        #endregion

        /// <summary>
        /// The cast throws InvalidCastException if the fragment is hosted by any other activity
        /// type; activity is needed by every later step for its intent extras and the
        /// isLoweCostOptShown flag.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            drugEstimateSvc = App.Resolve<IDrugEstimateService>();
            activity = (EstimateDrugCostFinalActivity)Activity;
        }

        /// <summary>
        /// Cancelling here lets each fetch see IsCancellationRequested after its await and skip all
        /// view updates.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
            CTS?.Cancel();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Clearing the flag here keeps a resume from refetching prices over the list already
            // built.
            getInitialData = false;
        }

        /// <summary>
        /// Order matters: getFinalCost loads the selections and the base response that
        /// getLowerCostData reuses, so the lower-cost call must come second.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            // A fresh source on each start, because OnStop cancelled the previous one;
            // getFinalCost replaces it again before its request.
            CTS = new CancellationTokenSource();
            // Depends on mainView, which OnCreateView sets before OnStart runs.
            uiNonAccessible();

            if (getInitialData == true)
            {
                await getFinalCost();
            }

            // The dialog is closed after the main price only, so the lower-cost request runs while
            // the list is already usable.
            uiAccessible();

            if (getInitialData == true)
            {
                await getLowerCostData();
            }



        }
        /// <summary>
        /// Rows handed to the adapter: in detail mode a header row and then one row per price, in
        /// lower-cost mode a header row and price rows for each alternative.
        /// </summary>
        private List<EstimateDrugCostList> _DrugCostLists;
        View mainView;
        private AlertDialog dialog;
        /// <summary>
        /// Sends the same request as getFinalCost with the last argument "true" and uses the answer
        /// mainly for its lowCostAlternatives. It relies on the fields getFinalCost set and
        /// re-reads the frequency, days-supply and package extras itself.
        /// </summary>
        public async Task getLowerCostData()
        {
            // Getting Final Price
            var bundle = activity.Intent.Extras;

            DrugEstimateFinal finalCostObj = null;
            if (isSelectedPill)
            {

                selectedDrugFrequency = bundle.GetInt("selectedDrugFrequency");
                selectedDaysSupply = bundle.GetInt("selectedDaysSupply");



                // The pill request keys on the dosage NDC, while the non-pill request keys on the
                // package NDC read from the extras.
                ServiceResponse<DrugEstimateFinal> finalLowerCostResponse = await drugEstimateSvc.GetDrugFinalPricePill(
                    selectedDrugDosage.ndc, selectedDrugQuantity, selectedDrugFrequency, 90, selectedDaysSupply, pharmacyId, latitude, longitude,
                     drugType, CTS.Token,"true");

            
                if (finalLowerCostResponse != null && finalLowerCostResponse.Status == ServiceResponseStatus.Ok)
                {
                    finalCostObj = finalLowerCostResponse.Data;
                    // If the main request failed, this response becomes the base object, so price
                    // rows can still be shown.
                    if (finalCostRespObj == null)
                    {
                        finalCostRespObj = ObjectUtils.Clone(finalCostObj);
                    }
                    // Only the alternatives are replaced, so the price detail from getFinalCost
                    // stays in place when both calls succeed.
                    if (finalCostObj?.lowCostAlternatives != null)
                    {
                        finalCostRespObj.lowCostAlternatives = ObjectUtils.Clone(finalCostObj.lowCostAlternatives);
                    }
                }
            }
            else
            {
                selectedDrugPackageSize = bundle.GetString("selectedDrugPackageSize");
                selectedDrugPackageQuantity = bundle.GetInt("selectedDrugPackageQuantity");
                selectedDrugPackageNdc = bundle.GetString("selectedDrugPackageNdc");
                ServiceResponse<DrugEstimateFinal> finalLowerCostResponse = await drugEstimateSvc.GetDrugFinalPriceNonPill(
                    selectedDrugPackageNdc, selectedDrugQuantity, selectedDrugPackageSize,
                    selectedDrugPackageQuantity, 90, 30, pharmacyId, latitude, longitude,
                     drugType, CTS.Token,"true");


                if (finalLowerCostResponse != null && finalLowerCostResponse.Status == ServiceResponseStatus.Ok)
                {
                    finalCostObj = finalLowerCostResponse.Data;
                    if (finalCostRespObj == null)
                    {
                        finalCostRespObj = ObjectUtils.Clone(finalCostObj);
                    }

                    if (finalCostObj?.lowCostAlternatives != null)
                    {
                        finalCostRespObj.lowCostAlternatives = ObjectUtils.Clone(finalCostObj.lowCostAlternatives);
                    }
                }
                else
                {
                    // Unlike the success path, this leaves finalCostRespObj untouched, so any
                    // result from getFinalCost is kept.
                    finalCostObj = null;
                    pharmacyId = null;
                }
            }


            // A cancelled token means OnStop ran during the await, so the views are left alone.
            if (CTS.IsCancellationRequested)
            {
               
            }
            else
            {
                // Only an empty alternatives list hides the button; a null list leaves its
                // visibility as it is.
                if (finalCostRespObj != null && finalCostRespObj.lowCostAlternatives != null && finalCostRespObj.lowCostAlternatives.Count == 0)
                {
                    lowerAlternativesButton.Visibility = ViewStates.Gone;
                }
                if (finalCostRespObj == null)
                {
                    // A failure here is only logged; getFinalCost is the path that shows the user
                    // an alert.
                    Log.Debug("", "Unable to Load Data. Please try again later!");
                }
                else
                {
                    // The activity flag keeps the list the user is viewing: in lower-cost mode
                    // isPill is passed as false, since only the detail header uses it.
                    if (activity.isLoweCostOptShown)
                    {
                        refreshViewOnLowerCostSelection(true, false);
                    }
                    else
                    {
                        refreshViewOnLowerCostSelection(false, isSelectedPill);
                    }
                }
            }

        }

        /// <summary>
        /// Loads every selection from the intent extras, checks that there is a pharmacy or a
        /// location, requests the final price and then builds the list for the current mode.
        /// </summary>
        public async Task getFinalCost()
        {

            var bundle = activity.Intent.Extras;
            // Each selection is stored in a field because getLowerCostData and the list builders
            // read them later; the two JSON extras are deserialized into the drug and dosage
            // models.
            isSelectedPill = bundle.GetBoolean("isSelectedPill");
            string selectedDrugWithDetailsJsonString = bundle.GetString("selectedDrugWithDetailsJsonString");
            selectedDrugWithDetails = JsonConvert.DeserializeObject<DrugEstimateDrug>(selectedDrugWithDetailsJsonString);
            string selectedDrugDosageJsonString = bundle.GetString("selectedDrugDosageJsonString");
            selectedDrugDosage = JsonConvert.DeserializeObject<DrugEstimateDosage>(selectedDrugDosageJsonString);
            selectedDrugQuantity = bundle.GetInt("selectedDrugQuantity");
            pharmacyName = bundle.GetString("pharmacyName");
            pharmacyId = bundle.GetString("pharmacyId");
            latitude = bundle.GetDouble("latitude");
            longitude = bundle.GetDouble("longitude");
            drugType = bundle.GetString("drugType");

            // Replaces the source made in OnStart, so OnStop cancels the token used for both
            // requests.
            CTS = new CancellationTokenSource();



            // Check for Pharmacy valid data
            if (pharmacyId != null && pharmacyId.Equals(""))
            {
                if (!bundle.ContainsKey("latitude") || !bundle.ContainsKey("longitude"))
                {
                    showAlertDialog("Location Details is invalid");

                    return;
                }
            }
            // Check for Location Valid Data
            if (!bundle.ContainsKey("latitude") || !bundle.ContainsKey("longitude"))
            {
                if (pharmacyId != null && pharmacyId.Equals(""))
                {
                    showAlertDialog("Pharmacy data is invalid");

                    return;
                }
            }
            // Getting Final Price
            if (isSelectedPill)
            {

                selectedDrugFrequency = bundle.GetInt("selectedDrugFrequency");
                selectedDaysSupply = bundle.GetInt("selectedDaysSupply");



                // The trailing "false" is the only difference from the matching request in
                // getLowerCostData.
                ServiceResponse<DrugEstimateFinal> finalCostResponse = await drugEstimateSvc.GetDrugFinalPricePill(
                    selectedDrugDosage.ndc, selectedDrugQuantity, selectedDrugFrequency, 90, selectedDaysSupply, pharmacyId, latitude, longitude,
                     drugType, CTS.Token,"false");


                if (finalCostResponse != null && finalCostResponse.Status == ServiceResponseStatus.Ok)
                {
                    // On the pill path a failed request leaves finalCostRespObj as it was, which
                    // is null on the first run and leads to the alert below.
                    finalCostRespObj = finalCostResponse.Data;


                }
            }
            else
            {
                selectedDrugPackageSize = bundle.GetString("selectedDrugPackageSize");
                selectedDrugPackageQuantity = bundle.GetInt("selectedDrugPackageQuantity");
                selectedDrugPackageNdc = bundle.GetString("selectedDrugPackageNdc");
                ServiceResponse<DrugEstimateFinal> finalCostResponse = await drugEstimateSvc.GetDrugFinalPriceNonPill(
                    selectedDrugPackageNdc, selectedDrugQuantity, selectedDrugPackageSize,
                    selectedDrugPackageQuantity, 90, 30, pharmacyId, latitude, longitude,
                     drugType, CTS.Token,"false");


                if (finalCostResponse != null && finalCostResponse.Status == ServiceResponseStatus.Ok)
                {
                    finalCostRespObj = finalCostResponse.Data;
                }
                else
                {
                    // On the non-pill path a failure clears the response and the pharmacy id.
                    finalCostRespObj = null;

                    pharmacyId = null;
                }
            }




            // Cancellation during the await means the fragment has stopped, so no views are
            // touched.
            if (CTS.IsCancellationRequested)
            {

            }
            else
            {

                if (finalCostRespObj != null && finalCostRespObj.lowCostAlternatives != null && finalCostRespObj.lowCostAlternatives.Count == 0)
                {
                    lowerAlternativesButton.Visibility = ViewStates.Gone;
                }

                if (finalCostRespObj == null)
                {
                    // The alert's OK handler also pops the back stack, so a failed estimate leaves
                    // this screen.
                    showAlertDialog("Unable to Load Data. Please try again later!");
                }
                else
                {
                    if (activity.isLoweCostOptShown)
                    {
                        refreshViewOnLowerCostSelection(true, false);

                    }
                    else
                    {
                        refreshViewOnLowerCostSelection(false, isSelectedPill);
                    }


                }
            }
        }

        public override void OnResume()
        {

            base.OnResume();

        }

        /// <summary>
        /// mainView is kept so that uiNonAccessible and uiAccessible can dim and restore the whole
        /// layout.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.main_estimate_drug_cost_final_coverage, container, false);
            mainView = view;
            SetupUIReferences(view);
            SetupUILayout();
            return view;
        }


        private void SetupUIReferences(View view)
        {

            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.main_progress);
            callUsButton = view.FindViewById<Button>(Resource.Id.estimate_drug_cost_final_coverage_call_button);

            lowerAlternativesButton = view.FindViewById<Button>(Resource.Id.estimate_drug_cost_final_coverage_lower_alternatives_button); 
            desclaimerTextView = view.FindViewById<TextView>(Resource.Id.estimate_drug_cost_final_coverage_description_textView);
            talkWithDoctor = view.FindViewById<TextView>(Resource.Id.estimate_drug_cost_pharmacy_coverage_call_to_doctor_textview);
            finalCostRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.RecyclerView);


            // Records the tap in analytics, then has the activity swap in a ContactFragment.
            callUsButton.Click += (object sender, EventArgs e) =>
            {
                Com.Adobe.Mobile.Analytics.TrackAction("call us to get started",
                AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:estimated drug cost:call us to get started", "dordedex:health4me:search:estimated drug cost", ""));
                activity.ReplaceFragment(new ContactFragment(), "ContactFragment");
            };

            // Switches to the alternatives list and shows the talk-with-doctor text;
            // BackKeyListener hides that text again.
            lowerAlternativesButton.Click += (object sender, EventArgs e) =>
            {
                Com.Adobe.Mobile.Analytics.TrackAction("lower cost alternatives click", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "lower cost alternatives click"));
                talkWithDoctor.Visibility = ViewStates.Visible;
                refreshViewOnLowerCostSelection(true, false);
            };
        }


        /// <summary>
        /// The layout manager must be set before populateListView attaches an adapter, or the
        /// RecyclerView will not lay out rows.
        /// </summary>
        private void SetupUILayout()
        {
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("");
            }
            layoutManager = new LinearLayoutManager(activity);
            finalCostRecyclerView.SetLayoutManager(layoutManager);

        }


        /// <summary>
        /// Builds a new adapter over _DrugCostLists on each call, passing true in lower-cost mode.
        /// An empty list leaves whatever adapter the RecyclerView already has.
        /// </summary>
        private void populateListView()
        {
            if (_DrugCostLists != null && _DrugCostLists.Count > 0)
            {
                adapter = null;
                if (activity.isLoweCostOptShown == false)
                {
                    adapter = new EstimateDrugFinalCostAdapter(_DrugCostLists, activity, false, pharmacyName);
                    
                }
                else
                {
                    adapter = new EstimateDrugFinalCostAdapter(_DrugCostLists, activity, true, pharmacyName);
                }
                finalCostRecyclerView.SetAdapter(adapter);

            }
        }

        /// <summary>
        /// Reverses uiNonAccessible by closing the loading dialog and restoring full opacity.
        /// </summary>
        private void uiAccessible()
        {
            DismissDialog();
            mainView.Alpha = 1;
        }

        /// <summary>
        /// Dismiss is called only while the dialog is showing, and any exception it throws is
        /// ignored, so OnDestroy still reaches base.OnDestroy.
        /// </summary>
        private void DismissDialog()
        {
            try
            {
                if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
                {
                    this.loadingIndicatorDialog.Dismiss();
                }
            }
            catch (System.Exception)
            {
            }
        }

        public override void OnDestroy()
        {
            DismissDialog();
            this.loadingIndicatorDialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Shows the loading dialog and dims the layout to 0.3 alpha until uiAccessible runs.
        /// </summary>
        private void uiNonAccessible()
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, "Estimating Drug Cost...", BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();
            mainView.Alpha = 0.3f;
        }

        /// <summary>
        /// Empties the current lists and then rebuilds in one of two modes: false builds the detail
        /// list using isPill for the header suffix, and true tracks an analytics state and builds
        /// the alternatives list. Each builder assigns a new _DrugCostLists before populateListView
        /// runs.
        /// </summary>
        public void refreshViewOnLowerCostSelection(bool isLowerCost, bool isPill)
        {
            if (finalPricesList != null) { 
            finalPricesList.Clear();
            }


            adapter = null;

            if (_DrugCostLists != null)
            {
                _DrugCostLists.Clear();
            }
            else
            {
                _DrugCostLists = new List<EstimateDrugCostList>();
            }
            if (isLowerCost == false)
            {
                populateDataforDetailScreen(isPill);
                populateListView();
            }
            else
            {
                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:estimated drug cost:lower cost alternatives",
                    AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:search:estimated drug cost:lower cost alternatives"));
                populateListWithLowerCostOptions();
                populateListView();
            }
        }

        /// <summary>
        /// Leaves lower-cost mode and builds the detail rows: one header row with name, chemical
        /// name, dosage text and coverage alerts, and then one row per price. Exceptions are
        /// swallowed, and whatever rows were built are returned.
        /// </summary>
        public List<EstimateDrugCostList> populateDataforDetailScreen(bool isPill)
        {
            if (activity != null)
            {
                activity.isLoweCostOptShown = false;
            }

            _DrugCostLists = new List<EstimateDrugCostList>();
            try
            {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("");
                }


                EstimateDrugCostList drugResultsFristDetails = new EstimateDrugCostList();
                drugResultsFristDetails.DrugTitleInfo = new DrugtitleDetails();
                // Without a response the header row is still added, but its title details stay
                // empty.
                if (finalCostRespObj != null)
                {
                    lowerAlternativesButton.Visibility = ViewStates.Visible;
                    if (finalCostRespObj.lowCostAlternatives != null && finalCostRespObj.lowCostAlternatives.Count == 0)
                    {
                        lowerAlternativesButton.Visibility = ViewStates.Gone;
                    }
                    desclaimerTextView.Visibility = ViewStates.Visible;

                    string chemicalName = DrugEstimateUtilities.UppercaseWords(selectedDrugWithDetails.chemicalName);
                    string labelname = DrugEstimateUtilities.UppercaseWords(selectedDrugDosage.labelName);
                    int selectedFrequency = selectedDrugFrequency;
                    // Example: labelName "Abc 10 Mg", quantity 2 and frequency 7 give "Abc 10 Mg x
                    // 2 a Week"; frequency 3 gives "Abc 10 Mg x 2 " with a trailing space.
                    if (isPill)
                    {
                        string fre = "";
                        if (selectedFrequency == 1)
                        {
                            fre = "a Day";

                        }
                        else if (selectedFrequency == 7)
                        {
                            fre = "a Week";
                        }
                        else if (selectedFrequency == 30)
                        {
                            fre = "a Month";
                        }
                        drugResultsFristDetails.DrugTitleInfo.Dosage = labelname + " x " + selectedDrugQuantity + " " + fre;
                    }
                    else
                    {
                        drugResultsFristDetails.DrugTitleInfo.Dosage = labelname + " x " + selectedDrugQuantity;
                    }


                    drugResultsFristDetails.DrugTitleInfo.DrugName = DrugEstimateUtilities.UppercaseWords(selectedDrugWithDetails.name);
                    drugResultsFristDetails.DrugTitleInfo.Chemcial = chemicalName;
                    // DrugType gets the same text as Dosage.
                    drugResultsFristDetails.DrugTitleInfo.DrugType = drugResultsFristDetails.DrugTitleInfo.Dosage;

                    drugResultsFristDetails.DrugTitleInfo.CoverageAlerts = new List<string>();
                    // Collects the coverage alerts of every price, in order, into the header; a
                    // null price list or alert list counts as zero items.
                    for (int k = 0; k < (finalCostRespObj.priceDetail?.prices?.Count ?? 0); k++)
                    {
                        for (int h = 0; h < (finalCostRespObj.priceDetail.prices[k].coverageAlerts?.Count ?? 0); h++) { 
                            drugResultsFristDetails.DrugTitleInfo.CoverageAlerts.Add(finalCostRespObj.priceDetail.prices[k].coverageAlerts[h]);
                        }
                    }

                }
                else
                {
                    if (_DrugCostLists != null)
                    {
                        _DrugCostLists.Clear();
                    }
                }


                _DrugCostLists.Add(drugResultsFristDetails);

                if (finalCostRespObj != null)
                {
                    if (finalCostRespObj.priceDetail != null && finalCostRespObj.priceDetail.prices != null)
                    {
                        for (int a = 0; a < finalCostRespObj.priceDetail.prices.Count; a++)
                        {

                            EstimateDrugCostList drugResultsFinalPricesList = new EstimateDrugCostList();
                            drugResultsFinalPricesList.DrugPricingDetails = new LowerCostOptionsList();
                            drugResultsFinalPricesList.DrugPricingDetails.DrugPriceDetails = new DrugEstimateFinalPrice();

                            // The placeholder from the line above is replaced, so each row holds
                            // the response's own price object.
                            drugResultsFinalPricesList.DrugPricingDetails.DrugPriceDetails = finalCostRespObj.priceDetail.prices[a];
                            _DrugCostLists.Add(drugResultsFinalPricesList);

                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            return _DrugCostLists;

        }


        /// <summary>
        /// Enters lower-cost mode and flattens the alternatives: each one adds a header row with
        /// its name and drug type, followed by one row per price. For example, two alternatives
        /// with 3 and 1 prices give 6 rows.
        /// </summary>
        public List<EstimateDrugCostList> populateListWithLowerCostOptions()
        {
            activity.isLoweCostOptShown = true;
            _DrugCostLists = new List<EstimateDrugCostList>();
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Lower Cost Options");
            }
            // The button and disclaimer belong to the detail view only;
            // populateDataforDetailScreen shows them again.
            lowerAlternativesButton.Visibility = ViewStates.Gone;
            desclaimerTextView.Visibility = ViewStates.Gone;
            if (finalCostRespObj?.lowCostAlternatives != null)
            {
                for (int x = 0; x < finalCostRespObj.lowCostAlternatives.Count; x++)
                {

                    EstimateDrugCostList drugResultsFristDetails = new EstimateDrugCostList();
                    drugResultsFristDetails.DrugTitleInfo = new DrugtitleDetails();
                    drugResultsFristDetails.DrugTitleInfo.DrugName = DrugEstimateUtilities.UppercaseWords(finalCostRespObj.lowCostAlternatives[x].medicationName);
                    drugResultsFristDetails.DrugTitleInfo.DrugType = finalCostRespObj.lowCostAlternatives[x].drugType;

                    _DrugCostLists.Add(drugResultsFristDetails);

                    for (int y = 0; y < finalCostRespObj.lowCostAlternatives[x].prices.Count; y++)
                    {

                        EstimateDrugCostList drugResultsFinalPricesList = new EstimateDrugCostList();
                        drugResultsFinalPricesList.DrugPricingDetails = new LowerCostOptionsList();
                        drugResultsFinalPricesList.DrugPricingDetails.DrugPriceDetails = new DrugEstimateFinalPrice();

                        drugResultsFinalPricesList.DrugPricingDetails.DrugPriceDetails = finalCostRespObj.lowCostAlternatives[x].prices[y];
                        _DrugCostLists.Add(drugResultsFinalPricesList);

                    }
                }
            }
            return _DrugCostLists;
        }

        /// <summary>
        /// A hidden alternatives button means lower-cost mode is showing, or that there are no
        /// alternatives; in either case back rebuilds the detail list. Otherwise only the flag is
        /// cleared. The flag parameter is not read.
        /// </summary>
        public void BackKeyListener(bool flag)
        {

            if (lowerAlternativesButton.Visibility == ViewStates.Gone)
            {
                talkWithDoctor.Visibility = ViewStates.Gone;
                refreshViewOnLowerCostSelection(false, isSelectedPill);
            }
            else
            {
                talkWithDoctor.Visibility = ViewStates.Gone;
                activity.isLoweCostOptShown = false;
            }

        }

        /// <summary>
        /// The built dialog is stored in a field so alertOKButton can dismiss it.
        /// </summary>
        private void showAlertDialog(string message)
        {
            AlertDialog.Builder alertDialogBuilder = AlertUtils.ShowAlert((EstimateDrugCostFinalActivity)this.Activity, "", message, "OK", new Action(alertOKButton), "", null);

            alertDialogBuilder.Create();
            dialog = alertDialogBuilder.Show();
        }
        /// <summary>
        /// Closes the alert, then pops the fragment back stack to leave the estimate screen.
        /// </summary>
        public void alertOKButton()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }

            activity.SupportFragmentManager.PopBackStack();
        }

    }
}

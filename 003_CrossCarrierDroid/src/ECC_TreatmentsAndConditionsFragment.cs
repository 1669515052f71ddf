/*
 * Lists treatments grouped by their first letter in a sectioned RecyclerView, with a search box
 * that rebuilds the list as the user types. On resume it reuses the treatments cached in the
 * DataHolder singleton. If that cache is empty, it fetches the list from the server using the
 * WebView's cookies and stores the result there. Picking a treatment records an analytics action,
 * stores the choice on the host activity and swaps in the personal-estimate fragment. The host
 * activity must be a TermsofUseActivity, because several steps cast to it or call its members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using Newtonsoft.Json;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using System.Net.Http;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
    public class ECC_TreatmentsAndConditionsFragment : ECC_AbstractFragment
    {
        WebView webView;
        Button retrieveSavedEstimate;
        Button startNewEstimate;
        public string urlType, mWebViewUrl, mTitle;
        TermsofUseActivity termsofUseActivity;
        RecyclerView.LayoutManager layoutManager;
        RecyclerView treatmentsRecyclerView;
        AlertDialog dialogAlert;
        AlertDialog dialog;
        List<Treatments> treatmentsList;
        EditText searchEditText;
        ECC_TreatmentsAndConditionsSectionedRecyclerViewAdapter adapter;

        HttpClient HttpClient { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.ecc_treatments_and_conditions, container, false);
            treatmentsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.treatmentsRecyclerView);

            searchEditText = view.FindViewById<EditText>(Resource.Id.searchEditText);
            retrieveSavedEstimate = (Button)view.FindViewById(Resource.Id.retrieveSavedEstimate);
            retrieveSavedEstimate.Click += retrieveSavedEstimateClicked;
            startNewEstimate = (Button)view.FindViewById(Resource.Id.startNewEstimate);

            // Throws InvalidCastException if the fragment is hosted by any other activity; the
            // reference is reused for fragment transactions, selectedTreatment and Finish.
            termsofUseActivity = (TermsofUseActivity)base.Activity;
            layoutManager = new LinearLayoutManager(termsofUseActivity);
            startNewEstimate.Click += startNewEstimateClicked;

            BrandManager.SetStandardPositiveButtonDrawable(retrieveSavedEstimate, Activity);
            BrandManager.SetStandardPositiveButtonDrawable(startNewEstimate, Activity);

            searchEditText.AfterTextChanged += searchEditText_AfterTextChanged;

            // The layout manager is set only when the layout contains the RecyclerView;
            // populateListView later calls SetAdapter on it without a null check.
            if (treatmentsRecyclerView != null)
            {
                treatmentsRecyclerView.SetLayoutManager(layoutManager);
            }
            return view;
        }
        public override void OnResume()
        {
            base.OnResume();
            // Checked on every resume, so returning from a later screen redraws from the cache
            // without a second request.
            var treatments = DataHolder.DataHolder.Instance.eCC_Treatments;
            if (treatments == null || treatments.treatmentsList == null || treatments.treatmentsList.Count <= 0)
            {
                this.GetTeatmentsAndConditions();
            }
            else
            {
                this.populateListView();
            }
        }

        /// <summary>
        /// Shows the loading dialog before the request and dismisses it after both outcomes.
        /// GetTreatmentList turns every exception into an error response, so the awaited call
        /// itself never throws here.
        /// </summary>
        public async void GetTeatmentsAndConditions()
        {
            this.dialog = AlertUtils.DisplayLoadingDialog(Activity, "Loading...", BrandManager.GetPrimaryAccentColor());
            this.dialog.Show();

            var response = await this.GetTreatmentList();

            if (response != null && response.Status == ServiceResponseStatus.Success)
            {
                this.populateListView();
            }
            else if (Activity != null)
            {
                // The OK button finishes the host activity, leaving the estimate flow.
                this.ShowAlert(Activity, "Error", "This service is currently unavailable", "OK",()=>ReturnToSearchScreen(), null, null);
            }
            this.DismissDialog();
            Console.Write("response  = " + response);
        }

        /// <summary>
        /// Sends a GET request with the mobileapp header and the Android WebView cookie for the
        /// same URL, so a session opened in a web view carries over. The body is read as a JSON
        /// array of Treatments. Any exception is returned as an error response instead of being
        /// thrown. This includes network failures, the WebException GetResponseAsync raises for
        /// error statuses, and deserialization failures.
        /// </summary>
        public async Task<ServiceResponse<ECC_Treatments>> GetTreatmentList()
        {
            try
            {
                var getTreatmentsRequest = (HttpWebRequest)WebRequest.Create(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/treatments/");
                getTreatmentsRequest.Method = "GET";
                getTreatmentsRequest.Accept = "application/json";
                getTreatmentsRequest.Headers.Add("mobileapp", "true");
                getTreatmentsRequest.Headers.Add("Cookie", CookieManager.Instance.GetCookie(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/treatments/"));

                WebResponse response = await getTreatmentsRequest.GetResponseAsync();
                using (Stream stm = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stm))
                    {
                        string Treatment_Response = await reader.ReadToEndAsync();
                        var List = new List<Treatments>(
                            JsonConvert.DeserializeObject<Treatments[]>(Treatment_Response, new JsonSerializerSettings
                            {
                                Error = (sender, args) => { }
                            })
                        );
                        // The returned ECC_Treatments and the cached one are separate objects that
                        // share the same List instance.
                        ECC_Treatments treatments = new ECC_Treatments();
                        treatments.treatmentsList = List;

                        DataHolder.DataHolder.Instance.eCC_Treatments = new ECC_Treatments();
                        DataHolder.DataHolder.Instance.eCC_Treatments.treatmentsList = List;

                        return new ServiceResponse<ECC_Treatments>(treatments);
                    }
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ECC_Treatments>(ex);
            }
        }

        /// <summary>
        /// Replaces the view in Resource.Id.fragment, a different container from the one
        /// TreatmentSelected uses.
        /// </summary>
        public void retrieveSavedEstimateClicked(object sender, EventArgs e)
        {

            var transaction = ((FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
            ECC_RetrieveSavedEstimateFragment secondFrag = new ECC_RetrieveSavedEstimateFragment(termsofUseActivity);

            transaction.Replace(Resource.Id.fragment, secondFrag);
            transaction.Commit();
        }


        public void startNewEstimateClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs after every edit and builds a new adapter each time, subscribing TreatmentSelected
        /// on that new adapter. With text present, the current adapter filters it and only the
        /// grouping is rebuilt from the matches. The full cached list is still passed as the
        /// adapter's second argument. Clearing the box rebuilds from the full cached list.
        /// </summary>
        public void searchEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            if (searchEditText.Text.Length > 0)
            {
                var searchText = searchEditText.Text;
                var newArray = adapter.filter(searchText);
                var treatmentsList = DataHolder.DataHolder.Instance.eCC_Treatments.treatmentsList;
                adapter = new ECC_TreatmentsAndConditionsSectionedRecyclerViewAdapter(BuildDictionary(newArray), treatmentsList);
                adapter.NonHeaderCellClick += TreatmentSelected;

                treatmentsRecyclerView.SetAdapter(adapter);
            }
            else
            {
                var treatmentsList = DataHolder.DataHolder.Instance.eCC_Treatments.treatmentsList;
                adapter = new ECC_TreatmentsAndConditionsSectionedRecyclerViewAdapter(BuildDictionary(treatmentsList), treatmentsList);
                adapter.NonHeaderCellClick += TreatmentSelected;

                treatmentsRecyclerView.SetAdapter(adapter);
            }
        }

        /// <summary>
        /// Reads the cache directly, so it must run only after DataHolder.eCC_Treatments has been
        /// set.
        /// </summary>
        private void populateListView()
        {

            var treatmentsList = DataHolder.DataHolder.Instance.eCC_Treatments.treatmentsList;
            adapter = new ECC_TreatmentsAndConditionsSectionedRecyclerViewAdapter(BuildDictionary(treatmentsList), treatmentsList);
            adapter.NonHeaderCellClick += TreatmentSelected;
            treatmentsRecyclerView.SetAdapter(adapter);
        }

        /// <summary>
        /// Groups treatments by the upper-cased first character of messageText, keeping encounter
        /// order within each group. Items with an empty messageText are left out, and null input
        /// yields an empty dictionary. Example: "asthma", "Acne", "back pain" gives "A" → [asthma,
        /// Acne] and "B" → [back pain].
        /// </summary>
        private Dictionary<string, List<Treatments>> BuildDictionary(List<Treatments> treatments)
        {
            var output = new Dictionary<string, List<Treatments>>();

            if (treatments != null)
            {
                foreach (var treatment in treatments)
                {
                    if(treatment.messageText.Length > 0)
                    { 
                        var firstLetter = treatment.messageText.Substring(0, 1).ToUpper();
                        if (output.ContainsKey(firstLetter))
                        {
                            output[firstLetter].Add(treatment);
                        }
                        else
                        {
                            output.Add(firstLetter, new List<Treatments> { treatment });
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Passes the treatment id under the key "string" and its messageText under
        /// "treatmentName". It also sets selectedTreatment on the host activity before the
        /// transaction commits.
        /// </summary>
        void TreatmentSelected(object sender, Treatments e)
        {

            Com.Adobe.Mobile.Analytics.TrackAction("search terms", AdobeAnalyticsHelper.CreateActionAnalytics(true,"health4me:estimate health cost","dordedex:health4me:search:estimated health cost", e.shortName)); //Adobe Analytics           
            AndroidCommonUtils.HideKeyboard(base.Activity);
            var transaction = ((FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
            ECC_PersonalEstiamte_Fragment secondFrag = new ECC_PersonalEstiamte_Fragment();

            Bundle bundle = new Bundle();
            bundle.PutString("string", e.id);
            bundle.PutString("treatmentName", e.messageText);
            termsofUseActivity.selectedTreatment = e;
            secondFrag.Arguments = bundle;
            transaction.Replace(Resource.Id.fragment_container, secondFrag);
            transaction.Commit();

        }

        /// <summary>
        /// Keeps the created dialog in dialogAlert so DismissAlert can close it later.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            dialogAlert = builder.Create();
            dialogAlert.Show();
        }

        private void DismissAlert()
        {
            if (dialogAlert != null && dialogAlert.IsShowing)
            {
                dialogAlert.Dismiss();
            }
        }

        private void DismissDialog()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        /// <summary>
        /// Both dialogs are dismissed so no window stays attached to a destroyed fragment. The
        /// references are then cleared.
        /// </summary>
        public override void OnDestroy()
        {
            DismissDialog();
            dialog = null;
            DismissAlert();
            dialogAlert = null;
            base.OnDestroy();
        }

        void ReturnToSearchScreen()
        {
            termsofUseActivity.Finish();
        }

        /// <summary>
        /// Back finishes the whole host activity rather than popping a fragment.
        /// </summary>
        public override void handleBackButton()
        {
            ReturnToSearchScreen();
        }
    }

}

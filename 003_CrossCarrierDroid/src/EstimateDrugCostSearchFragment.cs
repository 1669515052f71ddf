/*
 * Drives the drug-name search box. Each text change is handled by the fragment itself, which is
 * also the list-update listener. At four or more characters the service is queried once with the
 * first four characters, and the result is cached in drugsList. Later keystrokes filter that cache
 * locally through onListUpdate against the full current query. Below four characters the cache and
 * the list are cleared and the hint views return. A cancellation source made in OnResume and
 * cancelled in OnStop bounds the in-flight query.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// The fragment is its own text watcher, touch listener, editor-action listener and list-update
    /// callback, so every search event comes back to this class.
    /// </summary>
    public class EstimateDrugCostSearchFragment : Android.App.Fragment, ITextWatcher, View.IOnTouchListener, IOnFilteredDrugListUpdate, TextView.IOnEditorActionListener
    {
        private EstimateDrugCostSearchActivity activity;
        private CancellationTokenSource CTS;
        /// <summary>
        /// Service results for the four-character prefix; it is reused while the query stays at
        /// four or more characters and cleared when it drops below.
        /// </summary>
        private List<DrugEstimateDrug> drugsList;
        /// <summary>
        /// The subset of drugsList matching the current query, and the only list bound to the
        /// adapter.
        /// </summary>
        private List<DrugEstimateDrug> filtereddrugsList;
        #region UI References

        private EditText searchEditText;
        private TextView searchingDrugTextView;
        private TextView startTypingTextView;
        private TextView nonCoveredTextView;
        private RecyclerView drugCostEstimateSearchRecyclerView;
        private RecyclerView.LayoutManager layoutManager;
        private EstimateDrugCostSearchAdapter adapter;
        private string searchQuery;
        private IDrugEstimateService drugEstimateSvc;
        IOnFilteredDrugListUpdate drugListListener;


        #endregion


        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);

            SetHasOptionsMenu(true);
            drugEstimateSvc = App.Resolve<IDrugEstimateService>();

            activity = (EstimateDrugCostSearchActivity)Activity;

            drugsList = new List<DrugEstimateDrug>();
            filtereddrugsList = new List<DrugEstimateDrug>();
            // The callback points to this fragment, so onListUpdate below handles every list
            // update.
            drugListListener = this;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.main_estimate_drug_cost_search, container, false);
            SetupUIReferences(view);
            SetupUILayout();

            return view;
        }
        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:estimated drug cost",
AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:search:estimated drug cost"));
            // A fresh source on each resume, since OnStop cancels the previous one and
            // getDrugsBySearch uses its token.
            CTS = new CancellationTokenSource();

        }

        public override void OnStop()
        {
            base.OnStop();
            CTS.Cancel();
        }

        public override void OnStart()
        {
            base.OnStart();

        }



        #region UI References
        private void SetupUIReferences(View view)
        {
            searchingDrugTextView = view.FindViewById<TextView>(Resource.Id.searching_drug_text);
            searchEditText = view.FindViewById<EditText>(Resource.Id.drug_cost_estimate_search_edittext);
            startTypingTextView = view.FindViewById<TextView>(Resource.Id.estimate_drug_cost_atleast_4_char_textview);
            nonCoveredTextView = view.FindViewById<TextView>(Resource.Id.estimate_drug_cost_search_note_textview);
            drugCostEstimateSearchRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.drug_cost_estimate_search_recyclerview);
            searchEditText.SetOnEditorActionListener(this);
        }

        #endregion

        #region UI Layout
        private void SetupUILayout()
        {
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Estimate Drug Cost");
            }



            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            layoutManager = new LinearLayoutManager(activity);
            drugCostEstimateSearchRecyclerView.SetLayoutManager(layoutManager);

            // The touch listener handles taps on the field's right edge; see OnTouch.
            searchEditText.SetOnTouchListener(this);


            this.searchEditText.AddTextChangedListener(this);



        }
        #endregion

        public void AfterTextChanged(IEditable s)
        {

        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {

        }

        /// <summary>
        /// Example: typing "aspi" fetches with "aspi", and typing "aspir" then filters the cached
        /// results with "aspir". Pasting "aspirin" into an empty box fetches with "aspi". Deleting
        /// back to "asp" clears the cache, so the next four-character text fetches again. An empty
        /// result also leaves the cache empty, so the next keystroke fetches again.
        /// </summary>
        public async void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            searchQuery = s.ToString();
            if (s.Length() == 4)
            {
                if (drugsList == null || drugsList.Count == 0)
                {
                    drugsList = await getDrugsBySearch(searchQuery, 0, true);
                }
                else
                {
                    drugListListener.onListUpdate(drugsList);
                }
            }
            else if (s.Length() > 4)
            {
                if (drugsList == null || drugsList.Count == 0)
                {
                    drugsList = await getDrugsBySearch(searchQuery.Substring(0, 4), 0, true);
                }
                else
                {
                    drugListListener.onListUpdate(drugsList);
                }


            }
            else
            {
                drugsList.Clear();
                searchingDrugTextView.Visibility = ViewStates.Invisible;
                drugListListener.onListUpdate(drugsList);
                drugCostEstimateSearchRecyclerView.SetAdapter(null);
                searchEditText.Hint = "Search Drug Name";
                startTypingTextView.Visibility = ViewStates.Visible;
                nonCoveredTextView.Visibility = ViewStates.Visible;
            }
        }
        /// <summary>
        /// Shows "Searching Drug..." during the request. On success it pushes the drugs to the
        /// listener and returns them for caching. On failure it shows the unavailable message and
        /// returns an empty list, so the next keystroke retries.
        /// </summary>
        private async Task<List<DrugEstimateDrug>> getDrugsBySearch(string query, int maxResults, bool autocomplete)
        {

            searchingDrugTextView.Text = "Searching Drug...";
            searchingDrugTextView.Visibility = ViewStates.Visible;
            startTypingTextView.Visibility = ViewStates.Gone;
            nonCoveredTextView.Visibility = ViewStates.Gone;
            var response = await drugEstimateSvc.GetDrugs(query, maxResults, autocomplete, CTS.Token);
            searchingDrugTextView.Visibility = ViewStates.Invisible;
            if (response != null && response.Status == ServiceResponseStatus.Ok)
            {
                DrugEstimate drugRespObj = response.Data;
                drugListListener.onListUpdate(drugRespObj.drugs);
                return drugRespObj.drugs;
            }

            searchingDrugTextView.Text = "This service is currently unavailable, please try again later.";
            searchingDrugTextView.Visibility = ViewStates.Visible;
            startTypingTextView.Visibility = ViewStates.Gone;
            nonCoveredTextView.Visibility = ViewStates.Gone;

            return new List<DrugEstimateDrug>();
        }

        /// <summary>
        /// Filters against searchQuery as it is now, which may be longer than the prefix used for
        /// the fetch.
        /// </summary>
        public void onListUpdate(List<DrugEstimateDrug> drugSearchList)
        {

            if (drugSearchList != null)
            {
                filtereddrugsList = DrugEstimateUtilities.filterDrugsList(drugSearchList,searchQuery);
                populateListView();
            }
        }

        private void populateListView()
        {
            adapter = new EstimateDrugCostSearchAdapter(activity, filtereddrugsList);
            drugCostEstimateSearchRecyclerView.SetAdapter(adapter);

        }


        /// <summary>
        /// Handles release events only. A tap whose raw X is at or past Right minus
        /// TotalPaddingRight clears the text and consumes the event; for example, with Right 1000
        /// and padding 80 that is X at 920 or more. The clear fires OnTextChanged with length 0,
        /// which resets the list.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up)
            {
                if (e.RawX >= (searchEditText.Right - searchEditText.TotalPaddingRight))
                {
                    searchEditText.Text = "";
                    return true;

                }


            }
            return false;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.search, menu);


            menu.GetItem(0);


        }



        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Search starts from text changes, so the Search key only hides the keyboard and consumes
        /// the action while the fragment is attached; other actions return false and get default
        /// handling.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum]ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Search)
            {
                if (Activity != null)
                {
                    AndroidCommonUtils.HideKeyboard(Activity);

                    return true;
                }
            }

            return false;
        }
    }
}

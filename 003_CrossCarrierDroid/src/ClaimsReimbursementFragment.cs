/*
 * Shows the member's claim reimbursements as a vertical list. OnCreate resolves the reimbursement
 * service and sets the toolbar title. OnCreateView binds the views, stamps a "last updated" time,
 * attaches a ClaimsReimbursementListAdapter and starts LoadReimbursements. The load hides the
 * list, shows a spinner, awaits the service and then routes the result: rows fill the adapter,
 * empty data or an error shows the not-found message, and an invalid session goes to the app's
 * session-expired handling. Tapping a row serializes that Reimbursement to JSON and passes it to
 * ClaimsReimbursementDetailActivity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Services;
using static Android.Support.V4.Widget.SwipeRefreshLayout;
using static Android.Support.V7.Widget.RecyclerView;
using static CrossCarrier.Localizations.Localization;
using CrossCarrier.Model.Claims;
using Newtonsoft.Json;
using CrossCarrier.DataHolder;
using CrossCarrier.Enums;

namespace CrossCarrier.Droid
{
    public class ClaimsReimbursementFragment : Android.Support.V4.App.Fragment
    {
        private const string TIME_FORMAT = "h:mmtt";
        private IClaimsReimbursementService claimsReimbursementService;

        private ProgressBar loadingBar;
        private TextView lastUpdatedTextView;
        private TextView claimsReimbursementErrorTextView;
        private RecyclerView claimsReimbursementRecyclerView;
        private LinearLayout textViewsLinearLayout;

        private ClaimsReimbursementListAdapter reimbursementAdapter;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            claimsReimbursementService = App.Resolve<IClaimsReimbursementService>();
            // The title is set only when the host activity derives from
            // BaseActivityActionBarActivity; any other host keeps its own title.
            if (Activity is BaseActivityActionBarActivity)
            {
                (Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(SharedLocalization.GetString("Claims_Reimbursements"));
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.claims_reimbursements, container, false);
            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingBar);
            lastUpdatedTextView = view.FindViewById<TextView>(Resource.Id.claimsReimbursementLastUpdatedTextView);
            claimsReimbursementRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.claimsReimbursementRecyclerView);
            textViewsLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.textViewsLinearLayout);

            claimsReimbursementErrorTextView = view.FindViewById<TextView>(Resource.Id.claimsReimbursementErrorTextView);
            // The time shown comes from the device clock when the view is built, formatted with a
            // localized pattern; it is not a time reported by the service.
            lastUpdatedTextView.Text = String.Format(SharedLocalization.GetString("Claims_LastUpdated"), DateTime.Now.ToString(SharedLocalization.GetString("Claims_Global_ReimbursementLastUpdatedTimeFormat")));
            // The not-found text is filled in once here, and LoadReimbursements only toggles its
            // visibility afterwards.
            claimsReimbursementErrorTextView.Text = SharedLocalization.GetString("Claims_Global_ReimbursementNotFound");


            LinearLayoutManager layoutManager = new LinearLayoutManager(Activity);
            claimsReimbursementRecyclerView.SetLayoutManager(layoutManager);

            reimbursementAdapter = new ClaimsReimbursementListAdapter();
            reimbursementAdapter.ItemClick += ReimbursementClicked;
            claimsReimbursementRecyclerView.SetAdapter(reimbursementAdapter);

            // The load starts only after the adapter is attached, so the success branch can push
            // data into the list already on screen. Each new view creation starts another load.
            LoadReimbursements();

            return view;
        }

        /// <summary>
        /// The detail activity receives the whole reimbursement as a JSON string, and it reads it
        /// back from the same "reimbursement" extra key.
        /// </summary>
        private void ReimbursementClicked(object sender, Reimbursement e)
        {
            var intent = new Intent(Activity, typeof(ClaimsReimbursementDetailActivity));
            var serializedReimbursement = JsonConvert.SerializeObject(e);

            intent.PutExtra("reimbursement", serializedReimbursement);
            Activity.StartActivity(intent);
        }

        /// <summary>
        /// Because this is async void, OnCreateView returns the view right away while the request
        /// is still running.
        /// </summary>
        private async void LoadReimbursements()
        {
            textViewsLinearLayout.Visibility = ViewStates.Gone;
            loadingBar.Visibility = ViewStates.Visible;

            var response = await claimsReimbursementService.GetClaimReimbursements(new System.Threading.CancellationToken());
            response.OnSuccess((List<Reimbursement> data) =>
            {
                // A null list and an empty list both count as "no reimbursements". For example, a
                // Count of 0 shows the not-found text instead of an empty list.
                if (data != null && data.Count > 0)
                {
                    claimsReimbursementErrorTextView.Visibility = ViewStates.Gone;
                    textViewsLinearLayout.Visibility = ViewStates.Visible;
                    // Replacing the list and calling NotifyDataSetChanged redraws every row; no
                    // per-item change is computed.
                    reimbursementAdapter.ReimbursementList = data;
                    reimbursementAdapter.NotifyDataSetChanged();
                }
                else
                {
                    textViewsLinearLayout.Visibility = ViewStates.Gone;
                    claimsReimbursementErrorTextView.Visibility = ViewStates.Visible;
                }
            })
            .OnInvalidSession(() =>
            {
                // An expired session is handed to the app-wide handler with this fragment's
                // activity, and the list and message visibility are left unchanged.
                MainApp.Me.HandleSessionExpired(Activity);
            })
            .OnError((ex) =>
            {
                textViewsLinearLayout.Visibility = ViewStates.Gone;
                claimsReimbursementErrorTextView.Visibility = ViewStates.Visible;
            });
            // The spinner is hidden after the matching handler has run, whatever the outcome was.
            loadingBar.Visibility = ViewStates.Gone;
        }

    }
}

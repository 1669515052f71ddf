/*
 * Runs one pill search and shows the matches in a vertical RecyclerView. The hosting activity
 * fills mImprintText, mColorId and mShapeId before attaching it. OnStart shows a loading dialog
 * and calls the pill info service with those values, then either builds the list adapter or, when
 * nothing came back, shows an alert whose OK returns to the search form. OnStop cancels the
 * request in flight, and OnStart stops without touching the UI if its own token was cancelled or
 * the fragment lost its activity.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using Com.Adobe.Mobile;
using System.Collections.Generic;
using CrossCarrier.DataHolder;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using AColor = Android.Graphics.Color;
using Android.Graphics;
using Android.Util;

namespace CrossCarrier.Droid
{
    public class PillResultsFragment : Android.App.Fragment
    {
        private RecyclerView pillResultsRecyclerView;
        private PillResultAdapter pillResultsAdapter;
        private TextView pillResultErrorTextView;
        private DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
        public string mImprintText;
        public string mColorId;
        public string mShapeId;
        private IPillInfoService pillInfosvc;
        private List<PillInfo> pillInfoList;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        private Android.App.AlertDialog dialog;
        private PillResultsActivity activity;
        private ProgressBar loadingBar;
        View mainView;
		private CancellationTokenSource CTS;

		public override void OnCreate(Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifier"));
            }
           SetHasOptionsMenu(true);
        }

		/// <summary>
		/// The local cts keeps the token source created by this particular start, so the check
		/// after the await still refers to it even if a later OnStart has replaced CTS.
		/// </summary>
		public override async void OnStart()
		{
			base.OnStart();
            
			loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("MedicineCabinet_GettingPillInfo"));
			loadingIndicatorDialog.Show();
			CTS = new System.Threading.CancellationTokenSource();
			var cts = CTS;
			try
			{
				await GetPillInfoData();
			}
			catch (OperationCanceledException)
			{
				// A cancellation from OnStop ends here quietly; OnStop has already dismissed the
				// loading dialog.
				return;
			}
			if (cts.IsCancellationRequested || Activity == null)
			{
				return;
			}
			DismissDialog();

			// An empty list covers both a search with no matches and a failed call, since the list
			// is reset to empty before the request and the error handler leaves it that way.
			if (pillInfoList.Count == 0)
            {
                var builder = AlertUtils.ShowAlert(Activity, Localization.SharedLocalization.GetString("MedicineCabinet_PillResults"), Localization.SharedLocalization.GetString("MedicineCabinet_NoPillDetails"), Localization.SharedLocalization.GetString("Common_OK"), () => NavigateBackToSearchPage(), Localization.SharedLocalization.GetString("Common_Cancel"), null);
                builder.Create();
                dialog = builder.Show();
            }	

            // The adapter and layout manager are only set up on the first start that gets this
            // far.
            if (pillResultsAdapter == null)
            {
                pillResultsAdapter = new PillResultAdapter(activity, pillInfoList);
                pillResultsRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
                pillResultsRecyclerView.SetAdapter(pillResultsAdapter);
            }
		}

		private void DismissDialog()
		{
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing == true)
            {
                loadingIndicatorDialog.Dismiss();
            }
		}

		public override void OnDestroy()
		{
			DismissDialog();
            loadingIndicatorDialog = null;
			base.OnDestroy();
		}

		/// <summary>
		/// Cancels the request started by OnStart and closes the loading dialog when the fragment
		/// leaves the screen.
		/// </summary>
		public override void OnStop()
		{
			CTS?.Cancel();
			DismissDialog();
			base.OnStop();
		}

        /// <summary>
        /// Serves as the OK action of the no-results alert: it closes the alert and finishes the
        /// activity, which leaves the search form on top.
        /// </summary>
        private void NavigateBackToSearchPage()
        {
            if (dialog != null)
            {
                dialog.Cancel();
            }
            Activity.Finish();
        }
        private void uiAccessible()
        {
            mainView.Alpha = 1f;
            loadingBar.Visibility = ViewStates.Gone;
        }

        private void uiNonAccessible()
        {
            mainView.Alpha = 0.3f;
            loadingBar.Visibility = ViewStates.Visible;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.PillResults, container, false);
            mainView = view;
            activity = (PillResultsActivity)Activity;
            pillResultsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.PillIdentifierRecyclerView);
            pillResultErrorTextView = view.FindViewById<TextView>(Resource.Id.pillResultErrorText);
            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.FormularyUpdateLoadingBar);
            loadingBar.Visibility = ViewStates.Gone;

            return view;
        }

		public override void OnResume()
		{
			base.OnResume();
		}

		/// <summary>
		/// Resets the list, resolves the pill info service and requests matches for the three
		/// search values, passing 20 as the final argument.
		/// </summary>
		private async Task GetPillInfoData()
		{
			pillInfoList = new List<PillInfo>();

			pillInfosvc = CrossCarrier.App.Resolve<IPillInfoService>();

            if (pillInfoList.Count == 0)
			{
				ServiceResponse<List<PillInfo>> response = await pillInfosvc.GetPillInfo(CTS.Token, mImprintText, mColorId, mShapeId, 20);
                // On success the list is replaced by the response, and an analytics state is
                // tracked whose name ends with the count, e.g. 3 matches gives "...with results
                // 3". An invalid session is handed to the app's session handling, and an error
                // leaves the list empty.
                response.OnSuccess(responseData =>{
                    pillInfoList = responseData;

                    if (pillInfoList?.Count > 0)
                    {
                        Analytics.TrackState("health4me:prescriptions:medicine cabinet:identify pill:search complete with results " + pillInfoList?.Count.ToString(),
                                            AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:identify pill:search complete with results " + pillInfoList?.Count.ToString()));

                    }
                    else
                    {
                        Analytics.TrackState("health4me:prescriptions:medicine cabinet:identify pill:search complete with no results",
                                            AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:identify pill:search complete with no results"));
                    }
                 })
                .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(activity))
                .OnError(ex =>
                {
                });

			}

		}

        #region Messages

        /// <summary>
        /// Home goes back through the activity, whose OnBackPressed finishes it.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
		{
            if (item.ItemId == Android.Resource.Id.Home)
			{
                Activity.OnBackPressed();
			}

			return base.OnOptionsItemSelected(item);
		}
		#endregion
	}
}

/*
 * Shows the member's gaps-in-care items in a list that can be searched and pulled to refresh, and
 * opens a detail screen for a tapped item. Each OnResume creates a new cancellation source and
 * loads the items from IGtwyGapsInCareService behind a loading dialog; OnStop cancels that source.
 * gapsInCareList holds the full result and filteredList the items on screen. Filter rebuilds
 * filteredList from the search text, and PopulateList hands it to the adapter. Success, expired
 * session and error each have their own branch on the service response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Support.V4.Widget;
using Android.Text;
using Android.App;
using Android.Content;
using Newtonsoft.Json;

namespace CrossCarrier.Droid {
  public class GapsInCareNotificationFragment : Android.Support.V4.App.Fragment, OnNotificationClickListener {
    /// <summary>
    /// Full result of the last load; Filter reads it and ClearDataLists empties it.
    /// </summary>
    private List<GapsInCare> gapsInCareList = new List<GapsInCare>();
    /// <summary>
    /// The subset shown by the adapter. Filter can replace it with a new list object, so
    /// PopulateList reassigns adapter.gaps every time.
    /// </summary>
    private List<GapsInCare> filteredList = new List<GapsInCare>();
    IGtwyGapsInCareService healthInfoService;
    RecyclerView gapsInCareRecyclerView;
    private IGtwyGapsInCareService gapsInCareService;
    public EditText gapsInCareSearchEditText;
    public Android.Support.V7.App.AlertDialog _loadingDialog;
    private SwipeRefreshLayout swipeLayout;
    private TextView noMessagesTextView;
    private GapsInCareNotificationAdapter adapter;
    /// <summary>
    /// Renewed on every resume and cancelled on stop; pull-to-refresh uses whichever source is
    /// current.
    /// </summary>
    private CancellationTokenSource CTS;

    public override void OnCreate(Bundle savedInstanceState) {
      base.OnCreate(savedInstanceState);
      gapsInCareService = App.Resolve<IGtwyGapsInCareService>();
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
      if (Activity is BaseActivityActionBarActivity) {
        ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("CandS_GapsInCare"));
      }

      View view = inflater.Inflate(Resource.Layout.gapsincarenotificationfragment_view, container, false);
      gapsInCareRecyclerView = (RecyclerView)view.FindViewById(Resource.Id.gapsincare_list);
      gapsInCareSearchEditText = (EditText)view.FindViewById(Resource.Id.gapsincaresearchbox);
      noMessagesTextView = (TextView)view.FindViewById(Resource.Id.noresultfound);
      swipeLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_container);
      // Created here but shown only by GetGapsInCareNotifications.
      _loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Loading");

      noMessagesTextView.Text = "No messages found.";
      noMessagesTextView.SetTextColor(BrandManager.GetFontColor());

      // Configure the refreshing colors
      swipeLayout.SetColorSchemeColors(Resource.Color.HCCBlue, Resource.Color.Blue);

      adapter = new GapsInCareNotificationAdapter(Activity, this);
      adapter.DidSelectGap += GapSelected;
      gapsInCareRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
      gapsInCareRecyclerView.SetAdapter(adapter);

      swipeLayout.Refresh += RefreshNotifications;
      gapsInCareSearchEditText.TextChanged += InputSearchOnTextChanged;

      return view;
    }


    private void InputSearchOnTextChanged(object sender, TextChangedEventArgs args) {
      // Guards Filter against a list set to null by a service result.
      if (filteredList != null && gapsInCareList != null) {
        Filter(gapsInCareSearchEditText.Text);
      }
    }

    public override void OnResume() {
      base.OnResume();
      Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:messages:recommended care",
        AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:messages:recommended care"));
      // A fresh source is needed because OnStop cancels the previous one, and a cancelled token
      // cannot be reset.
      CTS = new CancellationTokenSource();
      // Not awaited; the load runs on after OnResume returns.
      GetGapsInCareNotifications(CTS.Token);
    }

    public override void OnStop() {
      base.OnStop();
      CTS.Cancel();
    }

    void GapSelected(GapsInCare gap) {
      // The selected item reaches the detail activity as JSON in the "gapsInCareJson" extra.
      var intent = new Intent(Activity, typeof(GapsInCareNotificationDetailActivity));
      var json = JsonConvert.SerializeObject(gap);
      intent.PutExtra("gapsInCareJson", json);
      Activity.StartActivity(intent);
    }

    public async Task GetGapsInCareNotifications(CancellationToken cToken) {
      _loadingDialog.Show();
      var serviceResponse = await gapsInCareService.GetGapsInCare(cToken);
      // The dialog is dismissed before the response is branched on, so it closes on success, error
      // and expired session alike.
      DismissDialog();
      serviceResponse.OnSuccess(data => {
        ClearDataLists();
        // Clearing the box raises TextChanged, which filters once. The Filter call below then
        // shows the full new list.
        gapsInCareSearchEditText.Text = string.Empty;
        gapsInCareList = data;
        Filter(gapsInCareSearchEditText.Text);
        noMessagesTextView.Visibility = ViewStates.Gone;

        // A null or empty result shows the localized no-messages text in place of the list.
        if (gapsInCareList == null || gapsInCareList?.Count == 0) {
          noMessagesTextView.Visibility = ViewStates.Visible;
          noMessagesTextView.Text = Localization.SharedLocalization.GetString("Notification_NoMessages");
        }

      })
      .OnInvalidSession(() => { MainApp.Me.HandleSessionExpired(Activity); })
      .OnError(obj => {
        // On error the list is emptied and the technical-difficulties message is shown.
        ClearDataLists();
        Filter(gapsInCareSearchEditText.Text);
        noMessagesTextView.Visibility = ViewStates.Visible;
        noMessagesTextView.Text = Localization.SharedLocalization.GetString("Common_TechnicalDifficulties");
      });
    }

    /// <summary>
    /// Reloads without the dialog and keeps the current search text, so new data is filtered the
    /// same way. Both branches stop the refresh spinner. The error branch shows the message view
    /// with whatever text it last held.
    /// </summary>
    public async void RefreshNotifications(object sender, System.EventArgs e) {
      var serviceResponse = await gapsInCareService.GetGapsInCare(CTS.Token); 
        serviceResponse.OnSuccess(data => {
          ClearDataLists();
          gapsInCareList = data;
          Filter(gapsInCareSearchEditText.Text);
          swipeLayout.Refreshing = false;
          noMessagesTextView.Visibility = ViewStates.Gone;
        })
        .OnInvalidSession(() => {  MainApp.Me.HandleSessionExpired(Activity); })
        .OnError(ex => {
          ClearDataLists();
          Filter(gapsInCareSearchEditText.Text);
          noMessagesTextView.Visibility = ViewStates.Visible;
          swipeLayout.Refreshing = false;
        });

    }

    /// <summary>
    /// Dismisses the loading dialog.
    /// </summary>
    private void DismissDialog() {
      if (_loadingDialog != null && _loadingDialog.IsShowing) {
        _loadingDialog.Dismiss();
      }
    }

    /// <summary>
    /// The dialog is dismissed before its reference is dropped, so it does not stay on screen after
    /// the fragment is gone.
    /// </summary>
    public override void OnDestroy() {
      DismissDialog();
      _loadingDialog = null;
      base.OnDestroy();
    }

    #region Helper Methods

    /// <summary>
    /// Clears the data lists.
    /// </summary>
    private void ClearDataLists() {
      gapsInCareList.Clear();
      filteredList.Clear();
    }
    /// <summary>
    /// Filter the list as per the searched text
    /// </summary>
    /// <param name="charText">Char text.</param>
    public void Filter(string charText) {
      string lowerCaseCharText = charText.ToLower();

      // An empty search or empty data shows everything. Otherwise, items whose title, short
      // description or long description contains the text, ignoring case, are appended in that
      // order. For "flu", a gap with "flu" in both its title and long description is added twice,
      // and Distinct keeps the first copy.
      if ((charText.Length == 0 || gapsInCareList.Count <= 0)) {
        filteredList.Clear();
        // Include all the values
        filteredList.AddRange(gapsInCareList);
      } else {
        filteredList.Clear();
        filteredList = new List<GapsInCare>();

        filteredList.AddRange(gapsInCareList.Where((gap) => { return gap.HedisTitle.ToLower().Contains(lowerCaseCharText.ToLower()); })
                                            .ToList<GapsInCare>());

        filteredList.AddRange(gapsInCareList.Where((gap) => { return gap.HedisShortDesc.ToLower().Contains(lowerCaseCharText.ToLower()); })
                            .ToList<GapsInCare>());

        filteredList.AddRange(gapsInCareList.Where((gap) => { return gap.HedisLongDesc.ToLower().Contains(lowerCaseCharText.ToLower()); })
                                            .ToList<GapsInCare>());
        filteredList = filteredList.Distinct().ToList();
      }
      // Fill the List in Reacycler View
      PopulateList();
    }

    /// <summary>
    /// Populates the list.
    /// </summary>
    private void PopulateList() {
      // Points the adapter at the current filtered list object, then redraws.
      adapter.gaps = filteredList;
      adapter.NotifyDataSetChanged();
    }
    /// <summary>
    /// On item click of any notifications
    /// </summary>
    /// <param name="position"></param>
    public void onItemClick(int position) {
    }

    #endregion

  }
}

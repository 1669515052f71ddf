/*
 * Loads the member's claims, groups them by patient, optionally filters them, and shows them in a
 * RecyclerView through ClaimsAdapter. OnResume calls GetClaimsData. That method dims the UI and
 * either fetches claims through IClaimService or reuses DataHolder's cached ClaimData, as chosen
 * by refreshClaims. It then builds the per-patient dictionary and the location list, reapplies any
 * saved ClaimsFilter, and hands the results to both the activity and the adapter. Every handler
 * that navigates away clears refreshClaims, so coming back shows cached data instead of fetching
 * again. Which buttons appear depends on whether the configuration marks the user as standard,
 * global, legacy or of a specific user type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using Android.Graphics;
using Java.Lang;
using CrossCarrier.Model.Configuration;
using Newtonsoft.Json;
using Android.Provider;
using System.IO;
using Android.Net;
using CrossCarrier.Services;

using Debug = System.Diagnostics.Debug;
using System.Threading;
using AlertDialog = Android.App.AlertDialog;
using JavaObject = Java.Lang.Object;
using CrossCarrier;
using CrossCarrier.Droid;
using CrossCarrier.Enums;
using Localization = CrossCarrier.Localizations.Localization;
using Android.Text;

namespace CrossCarrier.Droid
{

	/// <summary>
	/// Hosted only by ClaimsSummaryActivity, since OnCreate casts the activity to that type; it
	/// also receives the adapter's row clicks.
	/// </summary>
	public class ClaimsFragment : Fragment, View.IOnClickListener, OnClaimsItemClickListener
	{
		ClaimsSummaryActivity activity;
		private Button button1;
		private Button button2;
		AlertDialog dialog;
		/// <summary>
		/// Request code used when the filter screen is started and again when its result comes
		/// back.
		/// </summary>
		private int FILTER_REQUEST = 0x1;
		private Dictionary<string, List<Claim>> memberClaimsDictionary = new Dictionary<string, List<Claim>>();
		private RecyclerView claimsRecyclerView;
		private RecyclerView.LayoutManager layoutManager;
		private FontTextView lastUpdatedTextView;
        private FontTextView lastEighteenMonthsTextview;
        private FontTextView noClaimsTextView;
		CancellationTokenSource CTS;

		/// <summary>
		/// True makes the next GetClaimsData call the service; false reuses DataHolder's cached
		/// claims when they exist.
		/// </summary>
		public bool refreshClaims = true;

        private ImageTextButton claimAssociateButton;
        private AlertDialog loadingIndicatorDialog;
		private ClaimsAdapter adapter;
		private List<Claim> claimsList;
		private List<string> locationList;

		private ClaimsFilter filterObj;
        private View mainView;
        private IClaimService claimSvc;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetHasOptionsMenu(true);

            // The cast fails if the fragment is attached to any other activity type.
            activity = (ClaimsSummaryActivity)Activity;
        }

		public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
            base.OnActivityResult(requestCode, resultCode, data);
            // Only an OK result from the filter screen replaces the filter; a cancelled screen
            // keeps the previous one.
            if (requestCode == FILTER_REQUEST && resultCode == Result.Ok)
            {
                // The filter screen returns its choice through shared preferences as JSON rather
                // than in the result Intent.
                var serializedFilter = Application.Context.GetSharedPreferences(
                                       "FILTER_OREDR_PREFERENCES", FileCreationMode.Private)
                                      .GetString("filterObjectString", null);

                filterObj = JsonConvert.DeserializeObject<ClaimsFilter>(serializedFilter);
            }
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
             mainView = inflater.Inflate(Resource.Layout.all_claims_main_layout, container, false);
            
            // References must be looked up before setupUILayout, because the layout step
            // configures those same views.
            setupUIReferences(mainView);
			setupUILayout();
			// This runs after setupUILayout, so for standard users the visibility chosen here
			// overrides what setupUILayout set on the two buttons.
			if (Configuration.SharedConfiguration.IsStandardUser())
			{
                // Payment buttons show only when the member sequence number is "00", the brand is
                // SelroRel and the user is not a Dorlezo user; failing any one of these hides
                // them.
                if (Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber() != "00"
                    || (!Configuration.SharedConfiguration.GetBrand().Equals(BrandType.SelroRel.ToString())
                    || Configuration.SharedConfiguration.IsAnyDorlezoUser()))
				{
                    HidePaymentButtons();
				} else
				{
                    ShowPaymentButtons();
                }
			}


			return mainView;
		}

        /// <summary>
        /// Hiding also removes the claim-associate button, which showing does not bring back.
        /// </summary>
        private void HidePaymentButtons()
        {
            button1.Visibility = ViewStates.Gone;
            button2.Visibility = ViewStates.Gone;
            claimAssociateButton.Visibility = ViewStates.Gone;
        }

        private void ShowPaymentButtons()
        {
            button1.Visibility = ViewStates.Visible;
            button2.Visibility = ViewStates.Visible;
        }

		public override void OnResume()
		{
			base.OnResume();

            // Adobe
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:claims:view all claims",
                AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:claims:view all claims"));
			// Runs on every resume, so returning from any screen rebinds the list; refreshClaims
			// decides whether that triggers a network call.
			GetClaimsData();
		}

		/// <summary>
		/// Setups the user interface layout.
		/// </summary>
		void setupUILayout() 
        {
			// Sets the title only when the host activity exposes the toolbar helper.
			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Name"));
			}

			layoutManager = new LinearLayoutManager(activity);
			claimsRecyclerView.SetLayoutManager(layoutManager);
            BrandManager.SetStandardNegativeButtonDrawable(button1, Activity);
            BrandManager.SetStandardPositiveButtonDrawable(button2, Activity);

            if (Configuration.SharedConfiguration.IsStandardUser())
			{
				button1.Text = Localization.SharedLocalization.GetString("Claims_PaymentHistory");
				button2.Text = Localization.SharedLocalization.GetString("Claims_PaymentAccounts");

				// Standard users get payment history and payment accounts actions on the two
				// buttons.
				button1.Click += PaymentHistoryClick;
				button2.Click += PaymentAccountsClick;
			}

			if (Configuration.SharedConfiguration.IsGlobalUser()) 
            {
				// For global users button1 is hidden and the separate claim-associate button takes
				// its place, although button1 still gets the claim-associate text and handler.
				button1.Visibility = ViewStates.Gone;
                claimAssociateButton.Visibility = ViewStates.Visible;
                
				button1.Text = Localization.SharedLocalization.GetString("Claims_ClaimAssociate");
				button1.Click += ClaimAssociateClick;

				button2.Text = Localization.SharedLocalization.GetString("Claims_SubmitNewClaim");
				button2.Click += SubmitNewClaimClick;

				claimAssociateButton.BuildButtonUi(Localization.SharedLocalization.GetString("Claims_ClaimAssociate"),Resource.Drawable.call, Color.White, BrandManager.GetPrimaryColor(), BrandManager.GetPrimaryColor());
                claimAssociateButton.Click += ClaimAssociateClick;
			}

			// Later checks override earlier ones: legacy Dorlezo users and DELAWARE users lose
			// both buttons whatever the earlier branches set.
			if (Configuration.SharedConfiguration.IsLegacyDorlezoUser())
			{
				button1.Visibility = button2.Visibility = ViewStates.Gone;
			}

			if (Configuration.SharedConfiguration.User.UserType == UserType.DELAWARE)
			{
				button1.Visibility = ViewStates.Gone;
				button2.Visibility = ViewStates.Gone;
			}
		}

        /// <summary>
        /// Populates the list view.
        /// </summary>
        void populateListView()
        {
            // An empty or null list shows the no-claims message instead of the RecyclerView.
            if (claimsList != null && claimsList.Count > 0)
            {
                claimsRecyclerView.Visibility = ViewStates.Visible;
                noClaimsTextView.Visibility = ViewStates.Gone;

                // A new adapter is built on every load, with this fragment as its outer click
                // listener.
                adapter = new ClaimsAdapter(claimsList, memberClaimsDictionary, activity, claimSvc, this);
                claimsRecyclerView.SetAdapter(adapter);
            }
            else 
            {
                claimsRecyclerView.Visibility = ViewStates.Gone;
                noClaimsTextView.Visibility = ViewStates.Visible;
            }
        }


        /// <summary>
        /// Gets the claims data.
        /// </summary>
        public async void GetClaimsData() 
        {
            claimSvc = App.Resolve<IClaimService>();
            // The lists are reset first, so a failed request with no cache leaves an empty list
            // and the no-claims message.
            claimsList = new List<Claim>();
			memberClaimsDictionary = new Dictionary<string, List<Claim>>();

            UiNonAccessible();
            
            // Also fetches when no cached data exists, even if refreshClaims is false, so the else
            // branch can safely read the cache.
            if (refreshClaims || DataHolder.DataHolder.Instance.ClaimData == null)
            {
                // A fresh token per request; OnDestroy cancels whichever request is current.
                CTS = new CancellationTokenSource();
            

                var response = await claimSvc.GetClaims(CTS.Token);

                response.OnSuccess((data) =>
                {
                    claimsList = data.claims;
                    // Partial data still shows the returned claims, and a popup warns that some
                    // claims could not be loaded.
                    if (data.warnings != null && data.warnings.Any())
                    {
                        ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_Alert"), Localization.SharedLocalization.GetString("Claims_UnableToRetrieve"));

                    }
                    // Shows the local time of the successful fetch in hour:minute AM/PM form.
                    lastUpdatedTextView.Text = System.String.Format(Localization.SharedLocalization.GetString("Claims_LastUpdated"), DateTime.Now.ToString("h:mm tt"));
                })
                    .OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(activity);
                })
                .OnError((ex) =>
                {
                    ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServiceErrorMsg"));

                    // On a service error the cached claims are shown when they exist, and
                    // refreshClaims is set so the next resume tries the service again.
                    if (DataHolder.DataHolder.Instance.ClaimData != null)
                    {
                        claimsList = DataHolder.DataHolder.Instance.ClaimData.claims;
                        refreshClaims = true;
                    }
				});
            }
            else
            {
                claimsList = DataHolder.DataHolder.Instance.ClaimData.claims;
                refreshClaims = false;
            }
                
			// Grouping runs after either source has filled claimsList; claims with the same
			// patient full name go into one list.
			memberClaimsDictionary = new Dictionary<string, List<Claim>>();

			foreach (var claim in claimsList)
			{
				var claimsCategoryList = new List<Claim>();
				if (memberClaimsDictionary.ContainsKey(claim.PatientFullName()))
				{
					claimsCategoryList = memberClaimsDictionary[claim.PatientFullName()];
					claimsCategoryList.Add(claim);
					memberClaimsDictionary[claim.PatientFullName()] = claimsCategoryList;
				}
				else
				{
					claimsCategoryList.Add(claim);
					memberClaimsDictionary.Add(claim.PatientFullName(), claimsCategoryList);
				}
			}
			// Collects the distinct claim countries that the filter screen offers to global users.
			getLocationsFromClaimsList();
            //if someone goes to this page, hit back, goes back to this page and sort, but doesn't select apply, the data in the list will be sorted/filtered cause they went back, put all claims here, then reapply filter
			if (filterObj != null)
			{
				if (filterObj?.IsAllSelected == false)
				{
					// The filter works on the grouping just built, so member choices match the
					// current data.
					filterObj.MemberClaimsDictionary = memberClaimsDictionary;

                    if (Configuration.SharedConfiguration.IsGlobalUser()) {
                        claimsList = filterObj.filterClaimsGlobal();

                    } else {
                        claimsList = filterObj.filterClaims();
                    }
				}
			}
            
            // The activity keeps the same grouped and filtered data for its own use.
            activity.memberClaimsDictionary = memberClaimsDictionary;
            activity.claimsList = claimsList;
			populateListView();
			// Removes the loading dialog and restores full opacity after the list is bound.
			UiAccessible();
		} 

        void PaymentHistoryClick(object sender, EventArgs e)
		{
            // Adobe
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:claims:payment history", AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
                                          "dordedex:health4me:claims:payment history"));

			// Clearing the flag keeps the cached claims when the user comes back from the payment
			// screen.
			refreshClaims = false;
            var intent = new Intent(Activity, typeof(InstamedWebViewActivity));
            // The view type value selects payment history (1) or payment accounts (2) in the web
            // view activity.
            intent.PutExtra("InstamedViewType", 1);
            StartActivity(intent);
		}

		void PaymentAccountsClick(object sender, EventArgs e)
		{
            // Adobe
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:claims:payment account", AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
                                             "dordedex:health4me:claims:payment account"));

			refreshClaims = false;
            var intent = new Intent(Activity, typeof(InstamedWebViewActivity));
            intent.PutExtra("InstamedViewType", 2);
            StartActivity(intent);
		}

		void ClaimAssociateClick(object sender, EventArgs e)
		{
            // Adobe
            Com.Adobe.Mobile.Analytics.TrackAction("claim associate call", AdobeAnalyticsHelper.CreateActionAnalytics(true,
                                           "health4me:claims:associate call",
                                            "dordedex:health4me:claims:claim details", ""));

			refreshClaims = false;
			// Shows a call prompt whose Call button dials the associate and whose Cancel button
			// dismisses the prompt.
			var dlg = AlertUtils.ShowAlert(activity, Localization.SharedLocalization.GetString("Claims_PleaseCall"), "+1 555 010 0199", Localization.SharedLocalization.GetString("Common_Call"), Call, Localization.SharedLocalization.GetString("Common_Cancel"), Dismissalert);
			dlg.Create();
			dialog = dlg.Show();
		}

		void Call()
		{
			// ActionDial opens the dialer with the number filled in, without placing the call.
			var uri = Android.Net.Uri.Parse("tel:+15550100199");
			var intent = new Intent(Intent.ActionDial, uri);
			((Android.App.Activity)activity).StartActivity(intent);
		}

		/// <summary>
		/// Safe to call whether or not the prompt was ever shown.
		/// </summary>
		void Dismissalert()
		{
			if (dialog != null && dialog.IsShowing)
			{
				dialog.Dismiss();
			}
		}

		/// <summary>
		/// Closes any open dialogs and cancels the pending claims request so their callbacks do not
		/// act on a destroyed fragment.
		/// </summary>
		public override void OnDestroy()
		{
			Dismissalert();
			dialog = null;

			if(loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
				loadingIndicatorDialog.Dismiss();
			
			if (CTS != null)
				CTS.Cancel();
			
			base.OnDestroy();
		}

        void SubmitNewClaimClick(object sender, EventArgs e)
        {
            // Adobe
            Com.Adobe.Mobile.Analytics.TrackAction("claim submit question", AdobeAnalyticsHelper.CreateActionAnalytics(true,
                                             "health4me:claims:submit question",
                                              "dordedex:health4me:claims:claim details", ""));
            refreshClaims = false;
            // Leaving with refreshClaims false means the cached list is shown on return.
            activity.StartActivity(typeof(ClaimsSubmitNewActivity));
        }

		/// <summary>
		/// A blocking warning that can only be closed with its button.
		/// </summary>
		void showWarningMessage()
		{
			if (activity != null)
			{
					Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(activity);

					builder.SetTitle(Localization.SharedLocalization.GetString("Common_Warning")).SetMessage(Localization.SharedLocalization.GetString("Claims_UnableToRetrieve")).SetCancelable(false).SetPositiveButton(Localization.SharedLocalization.GetString("Common_Okay"), (sender, e) =>
					{
					doNothing();
					});

				builder.Create().Show();
			} 
		}

		void doNothing()
		{
		}

		void setupUIReferences(View view) 
        {
            claimsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.rv_claims);
            lastUpdatedTextView = view.FindViewById<FontTextView>(Resource.Id.last_updated_timestamp);
            button1 = view.FindViewById<Button>(Resource.Id.button1);
            button2 = view.FindViewById<Button>(Resource.Id.button2);

            lastEighteenMonthsTextview = view.FindViewById<FontTextView>(Resource.Id.last_eighteen_months);
            noClaimsTextView = view.FindViewById<FontTextView>(Resource.Id.no_claims_textview);

			// The last-updated text stays empty until a fetch succeeds.
			lastUpdatedTextView.Text = string.Empty;

            lastEighteenMonthsTextview.Text = Localization.SharedLocalization.GetString("Claims_Last18Months");
            noClaimsTextView.Text = Localization.SharedLocalization.GetString("Claims_NoClaimsToDisplay");

            claimAssociateButton = view.FindViewById<ImageTextButton>(Resource.Id.claim_associate_button);
        }

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
			inflater.Inflate(Resource.Menu.filter_menu, menu);
            var item = menu.FindItem(Resource.Id.filterAction);

            // The filter item uses a custom action view, so taps come to OnClick here rather than
            // OnOptionsItemSelected.
            item.ActionView.SetOnClickListener(this);
		}

		public void OnClick(View v)
		{
            // Only the filter view starts the filter screen; other views are ignored.
            if (v.Id == Resource.Id.menu_filter)
            {
			    refreshClaims = false;

				var subIntent = new Intent(activity, typeof(ClaimsFilterActivity));
				// The filter screen offers member names taken from the current grouping keys.
				subIntent.PutStringArrayListExtra("memberNamesList", memberClaimsDictionary.Keys.ToList());

				if (Configuration.SharedConfiguration.IsGlobalUser())
				{
					// Global users also get the country list; an empty list is sent when none has
					// been built yet.
					if (locationList == null)
						locationList = new List<string>();
					
					subIntent.PutStringArrayListExtra("locationsList", locationList);
				}

                System.Console.WriteLine("claim test berClaimsDictionary.Keys.ToList() is-->" + memberClaimsDictionary.Keys.ToList()?.ToString());
                System.Console.WriteLine("claim test locationList is-->" + locationList?.ToString());
                System.Console.WriteLine("claim test intent is-->" + subIntent.Data?.ToString());
				if (subIntent != null)
					activity.StartActivityForResult(subIntent, FILTER_REQUEST);
            }
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Defers to the base implementation, so the host activity may also handle the item.
			return base.OnOptionsItemSelected(item); //return true if you don't want it to call again in activity
		}

        void getLocationsFromClaimsList() 
        {
            locationList = new List<string>();
            foreach (Claim claim in claimsList) 
            {
                // Claims without a country are skipped, and each country is added only once, in
                // first-seen order.
                if (claim.ClaimCountry != null && !locationList.Contains(claim.ClaimCountry)) {
                    locationList.Add(claim.ClaimCountry);
                }
                
            }

        }

		/// <summary>
		/// Called by the adapter on every row tap, before the details are fetched.
		/// </summary>
		public void onItemClick(int position)
		{
			refreshClaims = false; //we don't want to refresh claims if we go back from clicking a claim because we're already looking at the most recent data
		}

        private void UiAccessible() {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
                loadingIndicatorDialog.Dismiss();

            mainView.Alpha = 1.0f;
        }

        /// <summary>
        /// Dims the screen and shows a modal loading dialog while claims load; UiAccessible
        /// reverses both.
        /// </summary>
        private void UiNonAccessible() {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Claims_Loading"), BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();
            mainView.Alpha = 0.3f; //so the view appears dimmed

        }

        /// <summary>
        /// A modal popup that cannot be dismissed by touching outside it; Try Again reruns the
        /// whole GetClaimsData load, and Okay simply closes it.
        /// </summary>
        private void ClaimServiceCallFailPopup(string title, string message) 
        {
            if (activity != null) 
            {
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(activity);

                builder.SetCancelable(false);
                builder.SetTitle(title);
                builder.SetMessage(message);
                builder.SetPositiveButton(Localization.SharedLocalization.GetString("Claims_TryAgain"), (senderAlert, args) =>
                {
                    GetClaimsData();
                });
                builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Okay"), (senderAlert, args) =>
                {
                    doNothing();
                });

                Dialog d = builder.Create();
                d.SetCanceledOnTouchOutside(false);
                d.Show();

            }

        }
	}
}

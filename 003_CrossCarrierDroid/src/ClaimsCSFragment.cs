/*
 * Shows the claims list as four time-period cards and opens a detail screen when a claim row is
 * tapped. OnCreateView inflates the layout and caches the four card containers and the message
 * text view. OnStart then, while ReloadData is true, loads claims through getClaimsData and draws
 * them with setupClaimCardsByTimePeriod. getClaimsData reads the DataHolder cache first and calls
 * the claim service only when no cached claim data exists, then groups the list by period with
 * ClaimsUtilities. Tapping a row clears ReloadData, so coming back from the detail screen keeps
 * the cards already drawn, and OnDestroy cancels any pending fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using Newtonsoft.Json;
using static Android.App.DatePickerDialog;

namespace CrossCarrier.Droid
{
    public class ClaimsCSFragment : Fragment
    {
        /// <summary>
        /// Month, day and two-digit year separated by slashes; used for both ends of each claim's
        /// service-date range.
        /// </summary>
        private const string DATE_FORMAT = "MM/dd/yy";
        private ClaimsSummaryActivity activity;
        private IClaimService claimSvc;
        /// <summary>
        /// Full claim list. Each row view stores its index in this list as its Tag, so the list
        /// must stay the same between drawing the rows and handling a tap.
        /// </summary>
        List<Claim> claimsList;
        List<Model.Member> memberList;
        /// <summary>
        /// Cleared by a row tap so the next OnStart, after returning from the detail activity,
        /// skips refetching and redrawing; no code in this class sets it back to true.
        /// </summary>
        bool ReloadData = true;
        /// <summary>
        /// Claims keyed by localized period label. setupClaimCardsByTimePeriod looks up buckets by
        /// the strings in timePeriod, so the keys built by
        /// ClaimsUtilities.categorizeClaimsDictionary have to match those labels.
        /// </summary>
        private Dictionary<string, List<Claim>> claimsDictionaryByTimePeriod;
        private LinearLayout last30DaysCard, last60DaysCard, last6MonthsCard, over6MonthsCard;
        private CardView last30DaysCardView, last60DaysCardView, last6MonthsCardView, over6MonthsCardView;
        private TextView noCostServicesTextView;
        View mainView;
        ProgressBar loadingBar;
        /// <summary>
        /// Localized labels in display order; index i is paired with the i-th card in
        /// setupClaimCardsByTimePeriod, from last 30 days at 0 to over six months at 3.
        /// </summary>
        string[] timePeriod = { Localization.SharedLocalization.GetString("Claims_LastThirtyDays"), Localization.SharedLocalization.GetString("Claims_LastSixtyDays"), Localization.SharedLocalization.GetString("Claims_LastSixMonths"), Localization.SharedLocalization.GetString("Claims_OverSixMonths"), };
        /// <summary>
        /// Kept from OnCreateView so rows can still be inflated later, after the async load in
        /// OnStart has finished.
        /// </summary>
        LayoutInflater inflater;
        ViewGroup container;
        DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
        /// <summary>
        /// Created only when the service is actually called. OnDestroy cancels it, and
        /// getClaimsData then skips applying the result.
        /// </summary>
        CancellationTokenSource CTS;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The cast requires the host to be a ClaimsSummaryActivity; ChildView_Click uses it to
            // start the details activity.
            activity = (ClaimsSummaryActivity)Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ClaimsCSFragment, container, false);
            mainView = view;
            this.inflater = inflater;
            this.container = container;
            setupUIReferences(view);
            setupUILayout();
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so a page view is recorded each time the fragment comes back
            // to the foreground, not only on first display.
            Com.Adobe.Mobile.Analytics.TrackState("carrierapp:mobile:claims:view all claims", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "carrierapp:mobile:claims:view all claims"));
        }

        /// <summary>
        /// The cards are drawn only after getClaimsData completes, because
        /// setupClaimCardsByTimePeriod reads the dictionary that getClaimsData builds.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            // Must be assigned before getClaimsData runs, since that method calls the service when
            // there is no cached data.
            claimSvc = App.Resolve<IClaimService>();

            if (ReloadData)
            {
                await getClaimsData();
                setupClaimCardsByTimePeriod();
            }
        }

        void setupUILayout()
        {
            // The title is set only when the host is the toolbar base activity; other hosts keep
            // their own title.
            if(Activity is BaseActivityActionBarActivity)
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Name"));
        }
        
        /// <summary>
        /// Fills the four period cards in order. The loop uses the dictionary only to count; each
        /// bucket is looked up by the label at timeIndex and drawn into the card at the same index.
        /// The dictionary is therefore expected to hold exactly the four timePeriod labels.
        /// </summary>
        void setupClaimCardsByTimePeriod()
        {
            // Same order as timePeriod, so index 0 is the 30-day card.
            var claimsCards = new List<LinearLayout>();
            claimsCards.Add(last30DaysCard);
            claimsCards.Add(last60DaysCard);
            claimsCards.Add(last6MonthsCard);
            claimsCards.Add(over6MonthsCard);

            var claimsCardViews = new List<CardView>();
            claimsCardViews.Add(last30DaysCardView);
            claimsCardViews.Add(last60DaysCardView);
            claimsCardViews.Add(last6MonthsCardView);
            claimsCardViews.Add(over6MonthsCardView);

            int timeIndex = 0;
            foreach (var item in claimsDictionaryByTimePeriod)
            {
                var timePeriodClaimsList = claimsDictionaryByTimePeriod[timePeriod[timeIndex]];
                setClaimCardView(timePeriodClaimsList, timePeriod[timeIndex], claimsCards[timeIndex]);
                timeIndex++;
            }
        }

        /// <summary>
        /// Rebuilds one card from scratch. It clears the card's children, adds a header showing the
        /// period label, then adds one row per claim, or a single no-claims row when the bucket is
        /// empty.
        /// </summary>
        void setClaimCardView(List<Claim> timePeriodClaimsList, string header, LinearLayout card)
        {
            var claimHeaderView = inflater.Inflate(Resource.Layout.ClaimSummaryByTimePeriodCardHeaderView, container, false);
            var headerText = claimHeaderView.FindViewById<TextView>(Resource.Id.claimSummaryCardHeaderLabel);
            var headerDivider = claimHeaderView.FindViewById<View>(Resource.Id.claimHeaderDividerLine);
            headerText.Text = header;
        
            headerDivider.SetBackgroundColor(BrandManager.GetSecondaryAccentColor());
            // Clearing first stops rows from piling up when the cards are redrawn on a later
            // OnStart.
            card.RemoveAllViews();
            card.AddView(claimHeaderView);

            if (timePeriodClaimsList.Count != 0)
            {
                foreach (Claim claim in timePeriodClaimsList)
                {
					var claimView = inflater.Inflate(Resource.Layout.ClaimSummaryByTimePeriodCardView, container, false);
					TextView providerText = claimView.FindViewById<TextView>(Resource.Id.claimProvider);
					TextView claimIDText = claimView.FindViewById<TextView>(Resource.Id.claimID);
					TextView claimTypeText = claimView.FindViewById<TextView>(Resource.Id.claimType);
					TextView dosText = claimView.FindViewById<TextView>(Resource.Id.claimDateOfService);
					TextView statsText = claimView.FindViewById<TextView>(Resource.Id.claimStatus);
                    var claimDivider = claimView.FindViewById<View>(Resource.Id.claimCardListDividerLine);

					providerText.Text = claim.Provider;
					claimIDText.Text = "#" + claim.ID;
					claimTypeText.Text = claim.GetClaimTypeForDisplay();
                    var lastDateOfService = claim.LastDateOfService;
                    // Both ends of the range are always shown, even when the first and last
                    // service dates are the same day.
                    dosText.Text = claim.DateOfService.ToString(DATE_FORMAT) + " - " + claim.LastDateOfService.ToString(DATE_FORMAT);

					// Status text is replaced only when a status string is available; otherwise
					// the layout's default text stays.
					if (claim.GetClaimStatusAsString() != null) {
                        statsText.Text = claim.GetClaimStatusAsString();
                    }

                    claimTypeText.SetTextColor(BrandManager.GetPrimaryColor());

                    // Tag holds the position in the full claimsList, not in this bucket, so
                    // ChildView_Click can index claimsList directly. IndexOf returns the first
                    // matching element.
                    int claimindex = claimsList.IndexOf(claim);
                    claimView.Tag = claimindex;
					claimView.Click += ChildView_Click;

                    // Hides the divider below the bucket's final row, so the card ends without a
                    // trailing line.
                    if (timePeriodClaimsList.IndexOf(claim) == timePeriodClaimsList.Count - 1)
                    {
                        claimDivider.Visibility = ViewStates.Invisible;
                    }
					card.AddView(claimView);	
                }
            } else
            {
                var noClaimView = inflater.Inflate(Resource.Layout.ClaimsSummaryNoClaimCardView, container, false);
                TextView isNoClaimsText = noClaimView.FindViewById<TextView>(Resource.Id.noClaimsText);
                isNoClaimsText.Text = Localization.SharedLocalization.GetString("Claims_NoClaimsToDisplay");
                card.AddView(noClaimView);
            }
        }

        /// <summary>
        /// Opens ClaimDetailsActivity for the tapped row and passes only the claim's ClaimKey under
        /// "claimKey"; the detail screen loads the claim itself. ReloadData is cleared first so
        /// returning here does not trigger a refetch.
        /// </summary>
        void ChildView_Click(object sender, EventArgs e)
        {
            ReloadData = false;
            var child = (View)sender;
            var claimSelected = claimsList[(int)child.Tag];
            string message = JsonConvert.SerializeObject(claimSelected);
            var intent = new Intent(this.activity, typeof(ClaimDetailsActivity));
            intent.PutExtra("claimKey", claimSelected.ClaimKey);
            activity.StartActivity(intent);
        }

        /// <summary>
        /// Loads claims into claimsList. It prefers dataHolder.ClaimData and calls the service only
        /// when that is null. It then shows any warnings or message from whichever source was used,
        /// and rebuilds the period buckets from the result.
        /// </summary>
        public async Task getClaimsData()
        {
            memberList = CrossCarrierData.SharedData.GetMembers();
            claimsList = new List<Claim>();
            // Seeds claimsList from the cache, or with an empty list, so it is never null while
            // the service call is pending.
            claimsList = dataHolder.ClaimData?.claims ?? new List<Claim>();
            if (dataHolder.ClaimData == null)
            {
                CTS = new CancellationTokenSource();
                // Awaits the service job. The OnSuccess, OnInvalidSession and OnError handlers
                // below then react to its outcome.
                var job = await claimSvc.GetClaims(CTS.Token);

                try
                {
                    // If OnDestroy cancelled the token during the await, the result is ignored and
                    // claimsList keeps its empty seed.
                    if (!CTS.IsCancellationRequested)
                    {
                        job.OnSuccess(data =>
                        {
                            claimsList = data.claims;
                            // Any warning raises one modal dialog, and a non-empty message is
                            // shown inline in the message text view.
                            if (data.warnings != null && data.warnings.Any())
                            {
                                showWarningMessage();
                            }

                            if(!string.IsNullOrEmpty(data.message))
                            {
                                ShowMessage(data.message);
                            }
                        })
                        .OnInvalidSession(() => {
                            // Session expiry is passed to the app-wide handler together with the
                            // host activity.
                            MainApp.Me.HandleSessionExpired(activity);
                        })
                        .OnError(ex => {
                            // On a service error the cards still render, and each one shows the
                            // no-claims row.
                            claimsList = new List<Claim>();
                        });
                    }
                }
                catch (Exception e)
                {
                    // An exception thrown inside the handlers also falls back to an empty list, so
                    // the grouping step below still receives a list.
                    claimsList = new List<Claim>();
                }
                
            }
            else
            {
                claimsList = dataHolder.ClaimData.claims;
                if (dataHolder.ClaimData.warnings != null && dataHolder.ClaimData.warnings.Any())
                {
                    showWarningMessage();
                }

                if (!string.IsNullOrEmpty(dataHolder.ClaimData.message))
                {
                    ShowMessage(dataHolder.ClaimData.message);
                }
            }
            // Runs after both the cached path and the fetched path, including the empty-list
            // fallbacks.
            claimsDictionaryByTimePeriod = ClaimsUtilities.categorizeClaimsDictionary(claimsList);
        }

        /// <summary>
        /// Makes the message view visible and shows the text supplied with the claim data; nothing
        /// in this class hides it again.
        /// </summary>
        void ShowMessage(string message)
        {
            noCostServicesTextView.Visibility = ViewStates.Visible;
            noCostServicesTextView.Text = message;
        }

        void setupUIReferences(View view)
        {
            last30DaysCard = view.FindViewById<LinearLayout>(Resource.Id.claimsOverLast30DaysCardLL);
            last60DaysCard = view.FindViewById<LinearLayout>(Resource.Id.claimsOverLast60DaysCardLL);
            last6MonthsCard = view.FindViewById<LinearLayout>(Resource.Id.claimsOverLast6MonthsCardLL);
            over6MonthsCard = view.FindViewById<LinearLayout>(Resource.Id.claimsOverLastOveraYearCardLL);
            last30DaysCardView = view.FindViewById<CardView>(Resource.Id.claimsOverLast30DaysCard);
            last60DaysCardView = view.FindViewById<CardView>(Resource.Id.claimsOverLast60DaysCard);
            last6MonthsCardView = view.FindViewById<CardView>(Resource.Id.claimsOverLast6MonthsCard);
            over6MonthsCardView = view.FindViewById<CardView>(Resource.Id.claimsOverLast6MonthsPlusCard);
            noCostServicesTextView = view.FindViewById<TextView>(Resource.Id.noCostServicesText);
        }

        /// <summary>
        /// Shows a non-cancellable warning whose only button closes it. The warning is skipped when
        /// no host activity was captured in OnCreate.
        /// </summary>
        void showWarningMessage()
        {
            if (activity != null)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(activity);
                builder.SetTitle(Localization.SharedLocalization.GetString("Common_Warning"));
                builder.SetMessage(Localization.SharedLocalization.GetString("Claims_UnableToRetrieve"))
                        .SetCancelable(false)
                        .SetPositiveButton(Localization.SharedLocalization.GetString("Common_Okay"), (sender, e) => 
                        {
                            doNothing();
                        });
                Dialog dialog = builder.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Handler for the warning's OK button; the alert dialog closes itself when that button is
        /// tapped.
        /// </summary>
        void doNothing() { }

        /// <summary>
        /// Restores full opacity and hides loadingBar. uiNonAccessible is its counterpart, dimming
        /// the view to 30% and showing the bar.
        /// </summary>
        void uiAccessible()
        {
            mainView.Alpha = 1.0f;
            loadingBar.Visibility = ViewStates.Invisible;
        }

        void uiNonAccessible()
        {
            mainView.Alpha = 0.3f;
            loadingBar.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Cancels the claim fetch, if one was started, before base teardown, so getClaimsData does
        /// not apply a late result.
        /// </summary>
        public override void OnDestroy()
        {
            if (CTS != null)
            {
                CTS.Cancel();
            }

            base.OnDestroy();
        }

    }
}

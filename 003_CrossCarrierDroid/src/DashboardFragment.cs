/*
 * Builds the signed-in home dashboard as a vertical list of section cards chosen by user type
 * (standard, global, or C and S) and by per-feature configuration flags, then loads each card's
 * data with a shared cancellation token. OnCreateView fills the parallel lists `sections` (card
 * titles) and `listOfCardViews` (card views) and starts the data loads. OnResume restores any
 * saved card order from shared preferences into DataHolder and rebuilds the layout: fixed header
 * cards, the reorderable cards, then customize, rating and accessibility cards. OnResume also
 * drives push notification opt-in and device registration and refreshes motion step data. OnStop
 * cancels the shared token.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Model.Configuration;
using XamSvg;
using Android.Graphics.Drawables;
using Android.Content.PM;
using CrossCarrier.DataHolder;
using Android.Support.Design.Widget;
using UrlImageViewHelper;
using Android.Telephony;
using Java.Lang;
using Android.Net;
using CrossCarrier.Localizations;
using Android.Runtime;


//this class is used to create the dashboard sections - like member details, ids, coverage, claims, pharmacy claims etc
namespace CrossCarrier.Droid
{
    public class DashboardFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Shared token source for every section update and service call started here. OnResume
        /// replaces it only when it is missing or already cancelled, UpdateDashboardSections
        /// replaces it on every refresh, and OnStop cancels it.
        /// </summary>
        private CancellationTokenSource CTS;

        FloatingActionButton idCardImageButton;

        Android.Support.V7.Widget.CardView geBabiesCard;

        LinearLayout cardListLayout;

        /// <summary>
        /// Request codes passed to RequestPermissions and matched again in
        /// OnRequestPermissionsResult, so the two values must stay distinct.
        /// </summary>
        public const int REQUEST_PHONE_STATE = 0;
        public const int REQUEST_LOCATION = 1;

        /// <summary>
        /// Resolved only when a device registration request is actually about to be sent, in
        /// registerDeviceForPushNotification.
        /// </summary>
        private IPushNotificationService _pusNotificationService;
        /// <summary>
        /// Resolved in OnCreate because PopulateDashboardForEnIUsers, called from OnCreateView,
        /// uses it to fetch contact-us configuration.
        /// </summary>
        private IContactUsService _contactUsService;

        /// <summary>
        /// Pull-to-refresh container. Its Refresh event reloads all section data through
        /// UpdateDashboardSections.
        /// </summary>
        private MultiViewSwipeRefreshLayout swipeRefreshLayout;
        /// <summary>
        /// Card titles kept index-aligned with listOfCardViews: entry i names view i. Saved card
        /// order is matched by these titles, so two cards with the same title (for example two
        /// empty titles) cannot be told apart.
        /// </summary>
        private List<string> sections;
        /// <summary>
        /// Reorderable card views in their default order. A DashBoardCardOrder's cardDefaultOrder
        /// is an index into this list.
        /// </summary>
        private List<View> listOfCardViews;

        /// <summary>
        /// Header card, recreated on every ProcessSectionsReordering pass and always placed at
        /// index 0 of the card list.
        /// </summary>
        private DashboardMemberDetails memberDetailsView;

        //EnI Sections
        DashBoardCoverageSection coverageView;
        /// <summary>
        /// Each section field stays null unless its feature flag was on when the populate method
        /// ran. The Update*Sections methods null-check these fields before starting a load.
        /// </summary>
        DashboardMotionSection fitSectionView;
        CovidMessageBannerView covidMessageBannerView;
        EnIDashBoardClaimsSection eniClaimsSection;
        EnIDashBoardPrescriptionSection eniPrescView;
        EnIDashBoardAccountSection eniAccountsView;
        EnIDashboardHealthAndWellnessSection eniHealthAndWellnessSection;
        DashboardGEBabiesSection geBabiesSection;
        DashboardGEBabiesAppSection geBabiesAppSection;
        DashboardConvenienceSection convenienceSection;
        DashBoardEstimateCareCostSection dashBoardEstimateCareCostSection;
        EnIDashBoardSubmitClaimSection eniSubmitClaimSection;
        HealthRecordSection eniHealthRecordView;
        DashboardSpecialityDrugSection specialityDrugSection;

        //Global Sections
        GlobalDashBoardClaimsSection globalClaimsSection;
        /// <summary>
        /// The call-us card is not part of the reorderable list. For global users
        /// ProcessSectionsReordering adds it directly as a fixed header card.
        /// </summary>
        GlobalDashBoardCallUsSection globalCallUsView;
        GlobalDashBoardClaimsReimbursementSection globalClaimsReimbursementSection;
        VisionMemberInformationSection visionInfoSection;

        //CSN
        CnSDashBoardClaimsSection cnsClaimsSection;
        CnSDashboardPCPNotSelected cnsPCPNotSelected;
        CnSDashboardPCPSelected cnsPCPSelected;
        CnSDashboardHandbookSection cnsHandbookSection;
        CnSDashboardCoverageSection cnsCoverageSection;
        CnsDashboardHealthAndWellness cnsHealthAndWellness;  //DASH-1153
        CnSDashboardBabyBlocks cnsBabyBlocks;
        CnsDashboardEvidenceOfCoverageSection cnsEvidenceOfCoverage;

        //Moms on the move
        DashBoardMomsOnTheMove momsView;
        AppRatingSection appRatingSection;

        Button dashboardOverlayCloseIcon;
        Button pullToRefreshIcon;
        /// <summary>
        /// First-run overlay. It stays visible until the stored dashboard overlay preference is
        /// true, which happens after a close tap or a pull-to-refresh.
        /// </summary>
        RelativeLayout dashboardOverlay;
        TextView pullToRefreshText;
        AccessibilityLinksSection accessibilityLinks;

        SvgBitmapDrawable accountsIconImage, idCardsButtonImage;

        /// <summary>
        /// Kept in a field so the Allow and Don't Allow callbacks can dispose the builder that
        /// showed them.
        /// </summary>
        AlertDialog.Builder registerPushNotificationAlert;
        /// <summary>
        /// Kept in a field so OpenAlert and CloseAlert can dispose whichever disclaimer dialog is
        /// currently shown.
        /// </summary>
        AlertDialog discalimerDialog;
        
        /// <summary>
        /// Portrait is requested before base.OnCreate. The contact-us service is resolved here
        /// because the populate step in OnCreateView needs it.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            this.Activity.RequestedOrientation = ScreenOrientation.Portrait;

            base.OnCreate(savedInstanceState);
            _contactUsService = App.Resolve<IContactUsService>();
        }

        /// <summary>
        /// Finds views and wires their handlers, shows the disclaimer when it applies, then builds
        /// the section lists and starts their data loads. Cards are attached to the layout later,
        /// in OnResume via ProcessSectionsReordering, and not here.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.Activity.RequestedOrientation = ScreenOrientation.Portrait;

            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.Dashboard_Fragment, container, false);

            cardListLayout = view.FindViewById<LinearLayout>(Resource.Id.dashboard_card_list);

            idCardImageButton = view.FindViewById<FloatingActionButton>(Resource.Id.idcardImageButton);
            // SetSwipeableChildren ties the pull gesture to the scroll view, so a pull starts a
            // refresh only when that view is scrolled to the top.
            swipeRefreshLayout = view.FindViewById<MultiViewSwipeRefreshLayout>(Resource.Id.pulltoRefresh);
            //we are customizing the swipe refresh default colors
            swipeRefreshLayout.SetColorSchemeResources(Resource.Color.selected_item, Resource.Color.backgroundOrange);
            //Setting the children which are to be swipeable
            swipeRefreshLayout.SetSwipeableChildren(Resource.Id.dashboard_scrollview_id);

            // Must be found before AddDashBoardSectionViews runs below, because
            // UpdateDashboardSections sets this overlay's visibility.
            dashboardOverlay = view.FindViewById<RelativeLayout>(Resource.Id.dashboard_overlay);
            dashboardOverlayCloseIcon = view.FindViewById<Button>(Resource.Id.dashboard_overlay_close);
            // The close icon is drawn from an SVG raw resource and set as the button background,
            // so the button has no separate image source.
            SvgBitmapDrawable dashboardOverlayCloseSvgIcon = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.Icon_close);
            dashboardOverlayCloseIcon.Background = dashboardOverlayCloseSvgIcon;
            dashboardOverlayCloseIcon.Click += DashboardOverlay_Click;

            pullToRefreshIcon = view.FindViewById<Button>(Resource.Id.pulltorefresh_icon);
            SvgBitmapDrawable genderIconImage = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.Icon_shareLocale);
            pullToRefreshIcon.Background = genderIconImage;

            pullToRefreshText = view.FindViewById<TextView>(Resource.Id.pulltorefresh_text);
            pullToRefreshText.Text = Localizations.Localization.SharedLocalization.GetString("Dashboard_PullScreenDownToRefresh");

            // Builds a colour state list from the brand accent colours: the first colour for the
            // enabled state and the second for the disabled state.
            idCardImageButton.BackgroundTintList = DrawableUtils.GenerateTextSelectorFromColors((int)BrandManager.GetPrimaryAccentColor(), (int)BrandManager.GetPrimaryAccentDisabledColor());
            idCardImageButton.Click += IdCardImageButton_Click;
            swipeRefreshLayout.Refresh += DashboardSwipeRefreshLayout_Refresh;

            // The toolbar title is only set when the host activity is
            // BaseActivityActionBarActivity. Any other host keeps its own title.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localizations.Localization.SharedLocalization.GetString("Dashboard_Home"));
            }

            // Runs before the sections are built. It does nothing unless the DORDEDEX West
            // configuration applies and the user has not chosen Don't Show Again.
            ShowDORDEDEXWestDisclaimerDialog();

          
            // Fills sections/listOfCardViews for the current user type and starts their loads.
            // Must stay after the overlay and swipe layout lookups above.
            AddDashBoardSectionViews();

            return view;
        }

        /// <summary>
        /// Decides whether the rating card is shown. Writes preferences as a side effect: when the
        /// installed version name differs from the stored one, the stored name is updated, the
        /// hidden flag is cleared and the rating is reset to "0". The card therefore comes back
        /// once per new version even if the user hid it earlier. C and S users never get it.
        /// </summary>
        private bool ShouldDisplayRatingbar()
        {
            bool shouldDisplay = false;
            // Flags 0 requests only the basic package info, which is enough to read VersionName.
            PackageInfo pInfo = this.Activity.PackageManager.GetPackageInfo(this.Activity.PackageName, 0);
            var prevRatingVersion = SharedPreferencesUtil.GetPreviousAppRatingVersion(this.Activity);
            var currentAppversion = pInfo.VersionName;
            // Equals is called on the current version name, so a null stored value just counts as
            // different and triggers the reset.
            if (!currentAppversion.Equals(prevRatingVersion))
            {
                SharedPreferencesUtil.SetPreviousAppRatingVersion(this.Activity, currentAppversion);
                SharedPreferencesUtil.SetIsAppRatingHidden(this.Activity, false);
                SharedPreferencesUtil.setRating(this.Activity, "0");
            }
            // Even after a reset the card is held back for C and S users. For others it shows
            // until the user hides it again.
            if (!Configuration.SharedConfiguration.IsCandSUser() && !SharedPreferencesUtil.GetIsAppRatingHidden(this.Activity))
            {
                shouldDisplay = true;
            }
            return shouldDisplay;
        }

        /// <summary>
        /// Dismisses the overlay for good by storing the preference. It then reloads section data
        /// and clears any refresh spinner, the same way a pull-to-refresh does.
        /// </summary>
        void DashboardOverlay_Click(object sender, EventArgs e)
        {
            dashboardOverlay.Visibility = ViewStates.Gone;
            // Once this is true, UpdateDashboardSections keeps the overlay hidden on every later
            // refresh.
            SharedPreferencesUtil.setDashboardOverlayPreference(this.Activity, true);
            UpdateDashboardSections();
            swipeRefreshLayout.Refreshing = false;
        }

        /// <summary>
        /// Rebuilds the visible card list every time the fragment resumes, so a changed saved order
        /// takes effect on return. Every exception in the body is swallowed. IllegalStateException
        /// is caught explicitly because it can be raised once the host state has been saved. A
        /// failure partway leaves later steps, such as the push prompt, skipped for this resume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            // A source cancelled by OnStop cannot be reused, so a new one is made. A still-live
            // source is kept, which leaves section loads started in OnCreateView running.
            if (CTS == null || CTS.IsCancellationRequested)
            {
                CTS = new CancellationTokenSource();
            }
            try
            {
                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:home",
                    AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:home"));
                // Starts AppFirebaseIIDService whenever the stored flag says the push token has
                // not yet been upgraded to V2.
                if(!SharedPreferencesUtil.IsPushNotificationTokenUpgradedToV2(Activity))
                {
                    var iidServiceIntent = new Intent(this.Activity, typeof(AppFirebaseIIDService));
                    Activity.StartService(iidServiceIntent);
                }
                //Sorting stuff
                PreapreSectionforReOrderingList(sections);
                // Runs right after PreapreSectionforReOrderingList, which loads any saved card
                // order into DataHolder and sets the changed flag. The rebuild must come second so
                // it sees that order.
                ProcessSectionsReordering();

                //Push notifications
                ShowPushNotificationRegistrationAlert();
                // Runs after the prompt is shown but before the user answers, so it only registers
                // when an earlier opt-in is already stored. A fresh answer triggers its own send
                // from the alert callbacks.
                SendPushNotificationTokenToBackend();

                // memberDetailsView was just recreated by ProcessSectionsReordering, so the unread
                // alerts count is requested on the card now in the layout.
                if (memberDetailsView != null && Configuration.SharedConfiguration.IsGlobalUser())
                {
                    memberDetailsView.GetGlobalUnreadAlertsCount();
                }

                // Fires and forgets an async call that only does work for motion-active users.
                UpdateUHCmotionData();

            }
            catch (IllegalStateException)
            {
                //We can ignore IllegalStateException - "Can not perform this action after onSaveInstanceState"
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Cancelling here stops pending section loads, motion fetches and device registration that
        /// use CTS.Token. OnResume then creates a new source because this one reports cancellation.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
            // Assumes CTS was set by OnResume or UpdateDashboardSections, both of which run before
            // the fragment can stop.
            CTS.Cancel();
        }

        /// <summary>
        /// Handles both permission flows started from this fragment. All exceptions are swallowed,
        /// including an empty grantResults for a cancelled location request, which throws on the
        /// [0] index below.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                // Phone-state permission is required because registerDeviceForPushNotification
                // reads the device id. Opt-in is stored only once it is granted.
                if (requestCode == REQUEST_PHONE_STATE)
                {
                    // We have requested permission for phone state
                    if (grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
                    {
                        //user has given phonestate permission, so set the flag in sharedpref as true
                        SharedPreferencesUtil.SetPushNotificationOptIn(this.Activity, true);
                        // Permission is now present, so registration can go ahead, subject to the
                        // token and saved-device checks inside.
                        SendPushNotificationTokenToBackend();
                        // Only global users go on to be asked for location, and only when they
                        // lack it. The phone and location requests are therefore chained, never
                        // issued together.
                        if (Configuration.SharedConfiguration.IsGlobalUser() && !PermissionUtils.HasLocationPermission(Activity))
                        {
                            RequestLocationPermission();
                        }
                    }
                    else
                    {
                        // Permission request was denied.
                        SharedPreferencesUtil.SetPushNotificationOptIn(this.Activity, false);
                    }
                }
                else if (requestCode == REQUEST_LOCATION)
                {
                    // Index 0 is AccessFineLocation, the first permission in
                    // RequestLocationPermission's array, so coarse-only consent does not start the
                    // service.
                    if (grantResults[0] == Android.Content.PM.Permission.Granted)
                    {
                        // Starts the global location update service only after fine location is
                        // granted.
                        GlobalSendLocationUpdateUtils.StartGlobalLocationUpdateService(Activity);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Public click handler for a member plan button; opens MemberPlanActivity.
        /// </summary>
        public void MemberPlanButton_Click(object sender, EventArgs e)
        {
            Intent fillFormActivity = new Intent(this.Activity, typeof(MemberPlanActivity));
            StartActivity(fillFormActivity);
        }

        /// <summary>
        /// Opens the ID card screen from the floating button.
        /// </summary>
        void IdCardImageButton_Click(object sender, EventArgs e)
        {
            Intent idCardActivity = new Intent(this.Activity, typeof(IDCardActivity));
            // Passes unauthenticatedIntent as false under that extra key.
            idCardActivity.PutExtra("unauthenticatedIntent", false);
            StartActivity(idCardActivity); //our new idcard viewer and parser
        }

        void EvidenceOfCoverageCardView_Click(object sender, EventArgs e)
        {
            Intent handbookActivity = new Intent(this.Activity, typeof(CSHandbookActivity));
            StartActivity(handbookActivity);
        }

        /// <summary>
        /// Pull-to-refresh does the same as the overlay close button: it hides and permanently
        /// dismisses the overlay, reloads all section data, then stops the spinner.
        /// </summary>
        void DashboardSwipeRefreshLayout_Refresh(object sender, System.EventArgs e)
        {
            //Hide the overlay after refresh gesture by withdrawl member dashboard users
            dashboardOverlay.Visibility = ViewStates.Gone;
            // A refresh gesture counts as dismissing the overlay, so it stays hidden from then on.
            SharedPreferencesUtil.setDashboardOverlayPreference(this.Activity, true);

            UpdateDashboardSections();
            swipeRefreshLayout.Refreshing = false;
        }

        /// <summary>
        /// Chooses the populate method by user type, with standard users checked first. GE and
        /// non-GE standard users both use PopulateDashboardForEnIUsers, which checks IsGEUser
        /// itself for the GE-only cards. After populating, data loads start straight away.
        /// </summary>
        private void AddDashBoardSectionViews()
        {
            // If no user type matches, no lists are built and only the shared update dispatch
            // below runs.
            if (Configuration.SharedConfiguration.IsStandardUser())
            {
                if (Configuration.SharedConfiguration.IsGEUser())
                {
                    PopulateDashboardForEnIUsers();
                }
                else
                {
                    PopulateDashboardForEnIUsers();
                }
            }
            else if (Configuration.SharedConfiguration.IsGlobalUser())
            {
                PopulateDashboardForGlobalUsers();
            }
            else if (Configuration.SharedConfiguration.IsCandSUser()) 
            {
                PopulateDashboardForCandSUsers();
            }
            UpdateDashboardSections();

        }

        /// <summary>
        /// Rebuilds cardListLayout from scratch. The fixed header cards come first, then the
        /// reorderable cards in the saved or default order, then the customize card, the optional
        /// rating card and the accessibility links. `position` counts the header cards so that
        /// reordered cards are inserted just after them. Any exception is swallowed, leaving the
        /// layout as far as it got.
        /// </summary>
        private void ProcessSectionsReordering()
        {

            try
            {
                DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;

                // Clears old children first so repeated resumes do not duplicate cards. Header
                // cards are created again rather than reused.
                this.cardListLayout.RemoveAllViews();

                // Insertion index for the first reorderable card. Example: a standard user with an
                // app banner gets the member details at 0 and the banner at 1, so position becomes
                // 2.
                int position = 0;
                // Standard and C and S users share one header layout: member details, plus the
                // banner card only when DataHolder holds an AppBanner.
                if (Configuration.SharedConfiguration.IsStandardUser() || Configuration.SharedConfiguration.IsCandSUser())
                {
                    //Remove all the views from the layout and populate again
                    memberDetailsView = new DashboardMemberDetails(this.Activity);
                    cardListLayout.AddView(memberDetailsView);

                    // The banner card is added only when DataHolder has an AppBanner, and position
                    // is advanced by how many header cards were added.
                    if (DataHolder.DataHolder.Instance.AppBanner != null)
                    {
                        covidMessageBannerView = new CovidMessageBannerView(this.Activity);
                        cardListLayout.AddView(covidMessageBannerView);                        
                        position = position + 2;
                    }
                    else
                    {
                        position = position + 1;
                    }
                }
                else if (Configuration.SharedConfiguration.IsGlobalUser())
                {
                    // Global users get member details, the optional banner, then the call-us card,
                    // so position becomes 3 with a banner and 2 without.
                    memberDetailsView = new DashboardMemberDetails(this.Activity);
                    cardListLayout.AddView(memberDetailsView);

                    if (DataHolder.DataHolder.Instance.AppBanner != null)
                    {
                        covidMessageBannerView = new CovidMessageBannerView(this.Activity);
                        cardListLayout.AddView(covidMessageBannerView);

                        // For global users the call-us card is always a fixed header after the
                        // banner, outside the user-reorderable list.
                        globalCallUsView = new GlobalDashBoardCallUsSection(this.Activity);
                        cardListLayout.AddView(globalCallUsView);

                        position = position + 3;
                    }
                    else
                    {
                        globalCallUsView = new GlobalDashBoardCallUsSection(this.Activity);
                        cardListLayout.AddView(globalCallUsView);
                        position = position + 2;
                    }

                }

                // Uses the saved order only when PreapreSectionforReOrderingList marked it changed
                // and the list is non-empty. Otherwise the default branch runs.
                if (dataHolder.IsDashboardCardsOrderChanged && dataHolder.dashboardCardsList?.Count > 0)
                {
                    //Add Card Views in the order maintained in dataholder
                    for (int i = 0; i < listOfCardViews.Count; i++)
                    {
                       
                        // dashboardCardsList is already sorted by updated order, so entry i is the
                        // i-th card to show. The lookup by its own name returns the first entry
                        // with that name, which is entry i itself when titles are unique.
                        List<DashBoardCardOrder> cardOrdersForSection = dataHolder.dashboardCardsList
                        .Where(o => o.cardName == dataHolder.dashboardCardsList[i].cardName).ToList();

                        if (cardOrdersForSection != null && cardOrdersForSection.Count > 0)
                        {
                            DashBoardCardOrder dashBoardCard = cardOrdersForSection.First();
                            // cardDefaultOrder maps back into listOfCardViews. Example: a sorted
                            // list of Claims (default 1), Accounts (default 2), Coverage (default
                            // 0) inserts view 1, then 2, then 0, at positions 2, 3, 4 after two
                            // header cards.
                            cardListLayout.AddView(listOfCardViews[dashBoardCard.cardDefaultOrder], position);
                            position++;
                        }
                    }
                }
                else  //Add card views in default order
                {
                    // Default order path: cards are added in creation order, and an identity order
                    // list (default = updated = i) is recorded in DataHolder.
                    List<DashBoardCardOrder> dashBoardCardsList = new List<DashBoardCardOrder>();
                    for (int i = 0; i < listOfCardViews.Count; i++)
                    {
                        cardListLayout.AddView(listOfCardViews[i]);
                        dashBoardCardsList.Add(new DashBoardCardOrder(sections[i], i, i));
                    }
                    // Replaces DataHolder's order list with this identity order, so later code
                    // reading it sees the current cards by title and index.
                    DataHolder.DataHolder.Instance.dashboardCardsList = dashBoardCardsList;
                }

                //Add Customize Section
                CustomizeDashboardSection customizeSectionView = new CustomizeDashboardSection(this.Activity);
                // The customize card always follows the reorderable cards and is never part of the
                // saved order.
                cardListLayout.AddView(customizeSectionView);

                //Add Ratingbar
                if (ShouldDisplayRatingbar())
                {
                    // Rating card sits between the customize card and the accessibility links when
                    // ShouldDisplayRatingbar allows it.
                    AddRatingBar();
                }

                // Accessibility links are always the last card.
                accessibilityLinks = new AccessibilityLinksSection(this.Activity);
                cardListLayout.AddView(accessibilityLinks);

            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// async void. Every card is created and added before the only await, so the caller sees
        /// complete lists and goes straight on to UpdateDashboardSections. The order of these
        /// checks is the default card order, and saved orders index into it. The contact-us fetch
        /// at the end runs in the background and is not cancelled by OnStop.
        /// </summary>
        private async void PopulateDashboardForEnIUsers()
        {
            //associate the cardviews and sections
            sections = new List<string>();
            // Fresh lists on every call, so only cards whose flags are on now are included.
            // Indices line up with sections.
            listOfCardViews = new List<View>();

            // One coverage card covers medical, dental and vision, and it is shown if any one of
            // the three flags is on.
            if (Configuration.SharedConfiguration.IsCoverageOn() || Configuration.SharedConfiguration.IsDentalOn() || Configuration.SharedConfiguration.IsVisionOn())
            {
                coverageView = new DashBoardCoverageSection(this.Activity);
                listOfCardViews.Add(coverageView);
                sections.Add(coverageView.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsFinancialAccountsOn())
            {
                eniAccountsView = new EnIDashBoardAccountSection(this.Activity);
                listOfCardViews.Add(eniAccountsView);
                sections.Add(eniAccountsView.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsClaimsOn())
            {
                eniClaimsSection = new EnIDashBoardClaimsSection(this.Activity);
                listOfCardViews.Add(eniClaimsSection);
                sections.Add(eniClaimsSection.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsSubmitMedicalClaimOn())
            {
                eniSubmitClaimSection = new EnIDashBoardSubmitClaimSection(this.Activity);
                listOfCardViews.Add(eniSubmitClaimSection);
                sections.Add(eniSubmitClaimSection.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsMedicineCabinetOn())
            {
                eniPrescView = new EnIDashBoardPrescriptionSection(this.Activity);
                listOfCardViews.Add(eniPrescView);
                sections.Add(eniPrescView.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsHealthRecordOn())
            {
                eniHealthRecordView = new HealthRecordSection(this.Activity);
                listOfCardViews.Add(eniHealthRecordView);
                sections.Add(eniHealthRecordView.GetTitle());
            }

            // The motion card is only offered inside health and wellness and is placed just before
            // the wellness card.
            if (Configuration.SharedConfiguration.IsHealthAndWellnessOn())
            {
                // With motion off, only the wellness card is added.
                if (Configuration.SharedConfiguration.IsMotionOn())
                {
                    fitSectionView = new DashboardMotionSection(this.Activity);
                    listOfCardViews.Add(fitSectionView);
                    sections.Add(fitSectionView.GetTitle());
                }

                eniHealthAndWellnessSection = new EnIDashboardHealthAndWellnessSection(this.Activity);
                listOfCardViews.Add(eniHealthAndWellnessSection);
                sections.Add(eniHealthAndWellnessSection.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsEstimateHealthCostOn())
            {
                dashBoardEstimateCareCostSection = new DashBoardEstimateCareCostSection(this.Activity);
                listOfCardViews.Add(dashBoardEstimateCareCostSection);
                // This card's title comes from a localization key, not from GetTitle, so saved
                // orders match on the localized text.
                sections.Add(Localization.SharedLocalization.GetString("Dashboard_EstimateCareCost"));
            }

            if (Configuration.SharedConfiguration.IsGEUser())
            {
                if (Configuration.SharedConfiguration.IsConvenienceCareAdvantageOn())
                {
                    //Section and sections
                    convenienceSection = new DashboardConvenienceSection(this.Activity);

                    // The analytics action is sent when the card is built, on each populate, not
                    // when it is tapped.
                    Com.Adobe.Mobile.Analytics.TrackAction("Conveniance Care Advantage Clicks", AdobeAnalyticsHelper.CreateActionAnalytics(
                           true, "health4me:accounts:convenience care advantage", "dordedex:health4me:home", null));

                    listOfCardViews.Add(convenienceSection);
                    sections.Add(convenienceSection.GetTitle());
                }

                if (Configuration.SharedConfiguration.IsGEBabies())
                {
                    geBabiesSection = new DashboardGEBabiesSection(this.Activity);
                    listOfCardViews.Add(geBabiesSection);
                    sections.Add(geBabiesSection.GetTitle());
                }

                if (Configuration.SharedConfiguration.IsGEBabiesApp())
                {
                    // The constructor takes the activity twice, matching its two-argument
                    // signature.
                    geBabiesAppSection = new DashboardGEBabiesAppSection(this.Activity, this.Activity);
                    listOfCardViews.Add(geBabiesAppSection);
                    sections.Add(geBabiesAppSection.GetTitle());
                }

                if (Configuration.SharedConfiguration.IsSpecialtyDrugCoEOn())
                {
                    specialityDrugSection = new DashboardSpecialityDrugSection(this.Activity);
                    listOfCardViews.Add(specialityDrugSection);
                    sections.Add(specialityDrugSection.GetTitle());
                }
            }

            if (Configuration.SharedConfiguration.IsMomsOnTheMoveOn())
            {
                // Moms card for any standard user with the flag on, GE or not.
                momsView = new DashBoardMomsOnTheMove(Activity);
                listOfCardViews.Add(momsView);
                // The empty title means any saved order entry with an empty name matches this
                // card.
                sections.Add("");
            }

            //make an async request to get the contact us information
            if (DataHolder.DataHolder.Instance.ContactUsConfigurationList == null || DataHolder.DataHolder.Instance.ContactUsConfigurationList.Count <= 0) {
                // Fetched only when DataHolder has no cached list. CancellationToken.None keeps
                // this request running even after OnStop cancels CTS.
                ServiceResponse<List<ContactUsConfiguration>> contactUsResponse = await _contactUsService.GetContactUsConfiguration(Configuration.SharedConfiguration.GetConfigurationMode(), CancellationToken.None);
                // Success caches the data for the whole app. An invalid session goes to the app's
                // expiry handler, and other errors are ignored, which leaves the cache empty so
                // the next populate tries again.
                contactUsResponse.OnSuccess(data =>
                {
                    //save the data in the datahoder
                    DataHolder.DataHolder.Instance.ContactUsConfigurationList = data;
                }).OnInvalidSession(() =>
                {
                    // Session expiry is handed to the app-wide handler with this fragment's
                    // activity.
                    MainApp.Me.HandleSessionExpired(Activity);
                })
                .OnError(ex =>
                {
                });
            }
        }

        /// <summary>
        /// Global users get at most four reorderable cards: coverage, claims, claim reimbursement
        /// and vision member information. Call-us is added separately as a header. Unlike the
        /// standard path, this makes no network call.
        /// </summary>
        private void PopulateDashboardForGlobalUsers()
        {
            sections = new List<string>();
            listOfCardViews = new List<View>();

            if (Configuration.SharedConfiguration.IsCoverageOn() || Configuration.SharedConfiguration.IsDentalOn() || Configuration.SharedConfiguration.IsVisionOn())
            {
                coverageView = new DashBoardCoverageSection(this.Activity);
                listOfCardViews.Add(coverageView);
                sections.Add(coverageView.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsClaimsOn())
            {
                globalClaimsSection = new GlobalDashBoardClaimsSection(this.Activity);
                listOfCardViews.Add(globalClaimsSection);
                sections.Add(globalClaimsSection.GetTitle());
            }

            // Reimbursement card depends on its own configuration check, separate from IsClaimsOn.
            if (Configuration.SharedConfiguration.IsOkForGlobaClaimReimbursements())
            {
                globalClaimsReimbursementSection = new GlobalDashBoardClaimsReimbursementSection(this.Activity);
                listOfCardViews.Add(globalClaimsReimbursementSection);
                sections.Add(globalClaimsReimbursementSection.GetTitle());
            }

            // Vision information is a separate card in addition to coverage, which may already be
            // showing because vision is on.
            if (Configuration.SharedConfiguration.IsVisionOn())
            {
                visionInfoSection = new VisionMemberInformationSection(this.Activity);
                listOfCardViews.Add(visionInfoSection);
                // Title from a localization key, so saved orders match on this localized text.
                sections.Add(Localization.SharedLocalization.GetString("Coverages_VisionMemberInformation"));
            }

        }

        /// <summary>
        /// The C and S card list starts with the primary care card, when that feature is on. The
        /// card shown depends on whether a primary care provider is already on file.
        /// </summary>
        private void PopulateDashboardForCandSUsers(){
            sections = new List<string>();
            listOfCardViews = new List<View>();
            // IsCandSUser is checked again here even though AddDashBoardSectionViews only calls
            // this method for C and S users.
            if (Configuration.SharedConfiguration.IsCandSUser() && Configuration.SharedConfiguration.IsPrimaryCarePhysicianOn())
            {
                // Exactly one of the two PCP cards is created. Only the not-selected card gets a
                // data update in UpdateCnSDashboardSections.
                if(Configuration.SharedConfiguration.HasCandSPrimaryCareProvider()){

                    cnsPCPSelected = new CnSDashboardPCPSelected(this.Activity);
                    listOfCardViews.Add(cnsPCPSelected);
                    sections.Add(cnsPCPSelected.GetTitle());

                }else{
                    cnsPCPNotSelected = new CnSDashboardPCPNotSelected(this.Activity);
                    listOfCardViews.Add(cnsPCPNotSelected);
                    sections.Add(cnsPCPNotSelected.GetTitle());

                }

            }
            // C and S uses its own coverage card, assigned to cnsCoverageSection rather than
            // coverageView.
            if (Configuration.SharedConfiguration.IsCoverageOn() || Configuration.SharedConfiguration.IsDentalOn() || Configuration.SharedConfiguration.IsVisionOn())
            {
                cnsCoverageSection = new CnSDashboardCoverageSection(this.Activity);
                listOfCardViews.Add(cnsCoverageSection);
                sections.Add(cnsCoverageSection.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsClaimsOn())
            {
                cnsClaimsSection = new CnSDashBoardClaimsSection(this.Activity);
                listOfCardViews.Add(cnsClaimsSection);
                sections.Add(cnsClaimsSection.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsMemberHandbookOn())
            {
                cnsHandbookSection = new CnSDashboardHandbookSection(this.Activity);
                listOfCardViews.Add(cnsHandbookSection);
                sections.Add(cnsHandbookSection.GetTitle());
            }

            if(Configuration.SharedConfiguration.IsEvidenceOfCoverageOn())
            {
                cnsEvidenceOfCoverage = new CnsDashboardEvidenceOfCoverageSection(this.Activity);
                listOfCardViews.Add(cnsEvidenceOfCoverage);
                sections.Add(cnsEvidenceOfCoverage.GetTitle());
            }
            //DASH-1153
            if (Configuration.SharedConfiguration.IsHealthAndWellnessOn())
            {
                cnsHealthAndWellness = new CnsDashboardHealthAndWellness(this.Activity);
                listOfCardViews.Add(cnsHealthAndWellness);
                sections.Add(cnsHealthAndWellness.GetTitle());
            }

            if (Configuration.SharedConfiguration.IsBabyBlocksOn())
            {
                cnsBabyBlocks = new CnSDashboardBabyBlocks(this.Activity);
                listOfCardViews.Add(cnsBabyBlocks);
                sections.Add(cnsBabyBlocks.GetTitle());
            }

        }


        /// <summary>
        /// Calls getDateTimeRating and ignores its return value, then appends the rating card at
        /// the current end of the list, which at this point is just after the customize card.
        /// </summary>
        private void AddRatingBar()
        {
                // This is one time Time per app version            
                SharedPreferencesUtil.getDateTimeRating(this.Activity);
                // A new rating card is created on every rebuild because the layout was cleared.
                appRatingSection = new AppRatingSection(this.Activity);
            cardListLayout.AddView(appRatingSection);
        }

        /// <summary>
        /// Starts data loads for the current user type with a brand-new token source and syncs the
        /// overlay with its stored preference. Called after populating and on every refresh, so the
        /// overlay reappears on refresh until it has been dismissed once.
        /// </summary>
        private void UpdateDashboardSections()
        {
            // Replaces CTS without cancelling the previous source, so loads started under the
            // older token keep running. OnStop only cancels the newest source.
            CTS = new CancellationTokenSource();

            //Show the overlay for member dashboard users
            if (!SharedPreferencesUtil.getDashboardOverlayPreference(this.Activity))
            {
                // The preference is false until the close button or a pull-to-refresh sets it.
                dashboardOverlay.Visibility = ViewStates.Visible;
            }
            else
            {
                dashboardOverlay.Visibility = ViewStates.Gone;
            }

            // Same user type order as AddDashBoardSectionViews, so the update matches the cards
            // that were created.
            if (Configuration.SharedConfiguration.IsStandardUser())
            {
                if (Configuration.SharedConfiguration.IsGEUser())
                {
                    UpdateEnIDashboardSections();
                }
                else
                {
                    UpdateEnIDashboardSections();
                }
            }
            else if (Configuration.SharedConfiguration.IsGlobalUser())
            {
                UpdateGlobalDashboardSections();
            }
            else if (Configuration.SharedConfiguration.IsCandSUser())
            {
                UpdateCnSDashboardSections();
            }
        }

        //API calls
        private void UpdateEnIDashboardSections()
        {
            // Each card loads data only if its flag is still on and the card was created. Every
            // call gets the same CTS token, so OnStop cancels them together. Submit claim,
            // estimate cost, GE and moms cards get no update call here.
            if (Configuration.SharedConfiguration.IsCoverageOn() || Configuration.SharedConfiguration.IsDentalOn() || Configuration.SharedConfiguration.IsVisionOn())
            {
                //coverage section
                if (this.coverageView != null)
                {
                    coverageView.UpdateCoverageSection(CTS.Token);
                }
            }

            //accounts
            if (Configuration.SharedConfiguration.IsFinancialAccountsOn() && eniAccountsView != null)
            {
                // Accounts refresh needs both the flag and a created card, since flags can change
                // between populate and refresh.
                eniAccountsView.UpdateAccountsSection(CTS.Token);
            }

            //claims
            if (Configuration.SharedConfiguration.IsClaimsOn() && eniClaimsSection != null)
            {
                eniClaimsSection.UpdateClaimsSection(CTS.Token);
            }

            //prescription
            if (Configuration.SharedConfiguration.IsMedicineCabinetOn() && eniPrescView != null)
            {
                eniPrescView.UpdatePrescriptionSection(CTS.Token);
            }

            //health record preview
            if (Configuration.SharedConfiguration.IsHealthRecordOn() && eniHealthRecordView != null)
            {
                eniHealthRecordView.UpdateHealthRecordSection(CTS.Token);
            }

            //health and wellness section
            if (Configuration.SharedConfiguration.IsHealthAndWellnessOn())
            {
                // The motion card refreshes with daily steps here. UpdateUHCmotionData separately
                // redraws it from cached data on resume.
                if (Configuration.SharedConfiguration.IsMotionOn() && fitSectionView != null)
                {
                    fitSectionView.UpdateMotionSectionWithDailySteps(CTS.Token);
                }

                if (eniHealthAndWellnessSection != null)
                {
                    eniHealthAndWellnessSection.UpdatePhdSection(CTS.Token);
                }
            }
        }

        private void UpdateGlobalDashboardSections()
        {
            // Global users only refresh coverage and claims. Reimbursement and vision cards have
            // no update call.
            if (Configuration.SharedConfiguration.IsCoverageOn() || Configuration.SharedConfiguration.IsDentalOn() || Configuration.SharedConfiguration.IsVisionOn())
            {
                //coverage section
                if (this.coverageView != null)
                {
                    coverageView.UpdateCoverageSection(CTS.Token);
                }
            }

            if (Configuration.SharedConfiguration.IsClaimsOn() && globalClaimsSection != null)
            {
                globalClaimsSection.UpdateClaimsSection(CTS.Token);
            }
        }

        /// <summary>
        /// C and S refresh: the not-selected PCP card, coverageView when it exists, claims, and the
        /// C and S coverage card.
        /// </summary>
        private void UpdateCnSDashboardSections()
        {

            // The selected-PCP card has no update call; only the not-selected variant loads data.
            if (cnsPCPNotSelected != null){
                cnsPCPNotSelected.UpdatePCPNotSelected(CTS.Token);
            }

            //coverage section
            if (Configuration.SharedConfiguration.IsCoverageOn() || Configuration.SharedConfiguration.IsDentalOn() || Configuration.SharedConfiguration.IsVisionOn())
                {
                    // coverageView is only assigned by the standard and global populate paths, so
                    // for a C and S user it is null here and the call is skipped.
                    if (this.coverageView != null)
                    {
                        coverageView.UpdateCoverageSection(CTS.Token);
                    }
                }

            if (Configuration.SharedConfiguration.IsClaimsOn() && cnsClaimsSection != null)
            {
                cnsClaimsSection.UpdateClaimsSection(CTS.Token);
            }

            // Only IsCoverageOn is checked here, while the card is also created for dental or
            // vision alone, so a dental- or vision-only card is created but not loaded.
            if (Configuration.SharedConfiguration.IsCoverageOn() && cnsCoverageSection != null)
            {
                cnsCoverageSection.UpdateCoverageSection(CTS.Token);
            }

        }

        /// <summary>
        /// Shown on every resume until the user answers. Both Allow and Don't Allow set the opt-in
        /// flag, which is the only thing checked here.
        /// </summary>
        public void ShowPushNotificationRegistrationAlert()
        {           
            if (!SharedPreferencesUtil.IsPushNotificationOptInFlagSet(this.Activity))
            {
                // Allow and Don't Allow are wired to the two callbacks below.
                registerPushNotificationAlert = AlertUtils.BuildAlert(this.Activity,  "Health4me Would Like to Send You Notifications", "Notifications may include alerts, sounds, and icon badges.  These can be configured in Settings", "Allow", AllowPushNotifications, "Don't Allow", DontAllowPushNotifications);
                registerPushNotificationAlert.Show();
            }
        }

        /// <summary>
        /// Allow: when phone-state permission is missing, opt-in is deferred to
        /// OnRequestPermissionsResult. Otherwise the user is opted in and registration starts now.
        /// </summary>
        void AllowPushNotifications()
        {
            // Phone-state access is needed because registration sends the device id.
            if(!PermissionUtils.HasPhoneReadState(Activity))
            {
                RequestPhoneStatePermisson();
            } else
            {
                SharedPreferencesUtil.SetPushNotificationOptIn(this.Activity, true);
                SendPushNotificationTokenToBackend();
            }
            // The builder is disposed once the choice is handled.
            registerPushNotificationAlert.Dispose();
        }

        /// <summary>
        /// Stores opt-out so the prompt is not shown again.
        /// </summary>
        void DontAllowPushNotifications()
        {
            SharedPreferencesUtil.SetPushNotificationOptIn(this.Activity, false);
            registerPushNotificationAlert.Dispose();
            // With opt-in false, SendPushNotificationTokenToBackend returns without registering
            // anything.
            SendPushNotificationTokenToBackend();
        }

        public void RequestPhoneStatePermisson()
        {
            // The result comes back through OnRequestPermissionsResult with REQUEST_PHONE_STATE,
            // which sets opt-in from the answer.
            RequestPermissions(new string[] { Android.Manifest.Permission.ReadPhoneState }, REQUEST_PHONE_STATE);
        }

        public void RequestLocationPermission()
        {
            // Both location permissions are requested together. OnRequestPermissionsResult only
            // checks the first, fine location.
            RequestPermissions(new string[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, REQUEST_LOCATION);
        }

        /// <summary>
        /// Registers the device only when the user opted in and no earlier registration succeeded.
        /// Both branches call registerDeviceForPushNotification. The only difference is that a
        /// never-sent token first starts the IID service.
        /// </summary>
        private void SendPushNotificationTokenToBackend()
        {
            // Three stored flags: token sent, user opted in, and device already saved in the
            // backend.
            bool isPushNotifcationTokenSentToServer = SharedPreferencesUtil.IsPushNotificationTokenSentToServer(this.Activity);
            bool isOptedIn = SharedPreferencesUtil.IsPushNotificationsOptedIn(this.Activity);
            bool isDeviceInfoSavedInBackend = SharedPreferencesUtil.IsDeviceInfoSavedInBackend(this.Activity);

            // A device already saved in the backend is never registered again from here.
            if (isOptedIn && !isDeviceInfoSavedInBackend)
            {
                // The token is not yet stored at server level, so the IID service is started to
                // produce one before registering.
                if (!isPushNotifcationTokenSentToServer)
                {
                    //Get instance Id & token
                    var iidServiceIntent = new Intent(this.Activity, typeof(AppFirebaseIIDService));
                    // The service runs separately from this method. If it has not stored a token
                    // yet, the length check in registerDeviceForPushNotification skips the
                    // request.
                    Activity.StartService(iidServiceIntent);


                    //RegisterDevice
                    registerDeviceForPushNotification(isOptedIn);
                    
                }
                else
                {
                    //RegisterDevice
                    registerDeviceForPushNotification(isOptedIn);
                }
            }

        }
        /// <summary>
        /// Sends device id, stored token, platform "ANDROID_GCM" and the opt-in as "True" or
        /// "False" (bool.ToString). The static isRegisterDeviceRequestMade flag is set before the
        /// await, so overlapping calls send only one request. A failed response clears it so a
        /// later resume retries. A successful response leaves it set and records success in
        /// preferences.
        /// </summary>
        public async void registerDeviceForPushNotification(bool isOptedIn)
        {
            // Without phone-state access the device id cannot be read, so nothing is sent.
            if (PermissionUtils.HasPhoneReadState(Activity))
            {
                string deviceUDID = SystemAndConnectivityUtils.GetDeviceId(this.Activity);
                string token = SharedPreferencesUtil.GetPushNotificationTokenValueFromSharedPrefs(this.Activity);
                // Needs a stored token and no request already made. An empty token means the IID
                // service has not delivered one yet.
                if (token.Length > 0 && !AppFirebaseIIDService.isRegisterDeviceRequestMade)
                {
                    _pusNotificationService = App.Resolve<IPushNotificationService>();
                    // Set before awaiting, so a second call during the request sees true and
                    // skips.
                    AppFirebaseIIDService.isRegisterDeviceRequestMade = true;
                    // Uses CTS.Token, so stopping the fragment can cancel an in-flight
                    // registration.
                    ServiceResponse<string> response = await _pusNotificationService.RegisterDevice(CTS.Token, deviceUDID, token, "ANDROID_GCM", isOptedIn.ToString());
                    try
                    {
                        // Only an OK status counts as success. Success stores both flags and the
                        // token just sent.
                        if (response != null && response.Status == ServiceResponseStatus.OK)
                        {
                            //mark that device is successfully saved in backend 
                            SharedPreferencesUtil.SetDeviceInfoSavedInBackend(this.Activity, true);
                            //save the flag true
                            SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this.Activity, true);
                            SharedPreferencesUtil.SetPushNotificationTokenValueInSharedPrefs(this.Activity, token);
                        }
                        else
                        {
                            // Any other status, including null, clears both flags and the
                            // in-flight guard so the next SendPushNotificationTokenToBackend tries
                            // again.
                            SharedPreferencesUtil.SetDeviceInfoSavedInBackend(this.Activity, false);
                            SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this.Activity, false);
                            AppFirebaseIIDService.isRegisterDeviceRequestMade = false;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// For motion-active users, fetches today's step data and caches it in DataHolder. If the
        /// motion card exists, it then redraws the card from that cache. Failures and non-OK
        /// responses leave the cache unchanged.
        /// </summary>
        public async void UpdateUHCmotionData()
        {
            if (Configuration.SharedConfiguration.IsMotionActiveUser())
            {
                IMotionService motionService = App.Resolve<IMotionService>();
                // Local device time decides which day counts as today.
                DateTime considerTodayAs = DateTime.Now;
                // Day, month and year are sent as separate strings without zero padding, so day 5
                // of month 3 is sent as "5" and "3".
                ServiceResponse<MotionDailyStepsResponse> dailyStepsServiceResponse = await motionService.GetMotionDailyStepsInfo(considerTodayAs.Day.ToString(), considerTodayAs.Month.ToString(), considerTodayAs.Year.ToString(), CTS.Token);
                if (dailyStepsServiceResponse != null && dailyStepsServiceResponse.Status == ServiceResponseStatus.OK)
                {
                    // Cached in DataHolder, where UpdateUIForFIT can read it.
                    DataHolder.DataHolder.Instance.dailyStepsResponse = dailyStepsServiceResponse.Data;
                    // Update Device UI for daily steps
                    if (fitSectionView != null)
                    {
                        fitSectionView.UpdateUIForFIT();
                    }
                }
            }
        }

        /// <summary>
        /// Shows a legal entity notice once per view creation, but only for the DORDEDEX West
        /// configuration and only until the user picks Don't Show Again. Only the five listed situs
        /// state codes have text. Any other code, or a missing one, shows nothing.
        /// </summary>
        public void ShowDORDEDEXWestDisclaimerDialog()
        {
            if (Configuration.SharedConfiguration.IsDORDEDEXWest())
            {
                // A null situs state becomes a placeholder string that matches none of the cases
                // below, so no dialog appears.
                string state = Configuration.SharedConfiguration.GetSitusState() ?? "Not Avialable ";

                // The preference is set by CloseAlert, the Don't Show Again action.
                if (!SharedPreferencesUtil.getSaveDORDEDEXWestDisclaimerPreference(this.Activity))
                {

                    // Exact, case-sensitive comparison against two-letter codes. Each branch
                    // differs only in the message text.
                    if (state.Equals("CA"))
                    {
                        //ca
                        var builder = AlertUtils.BuildAlert(this.Activity, "Legal Entity Information", "Health Plan coverage provided by MelviNor of California. Administrative services provided by MelviNor Services, Inc., SynevanHealth Care Solutions, Inc., and SynevanRx. Behavioral health products are provided by U.S. Behavioral Health Plan, California (USBHPC).", "OK", OpenAlert, "Don't Show Again", CloseAlert);
                        // Create, rather than Show on the builder, gives a dialog object that can
                        // be stored and disposed later by the callbacks.
                        discalimerDialog = builder.Create();
                        discalimerDialog.Show();
                    }
                    else if (state.Equals("TX"))
                    {
                        //tx
                        var builder = AlertUtils.BuildAlert(this.Activity, "Legal Entity Information", "Health Plan coverage provided by MelviNor Benefits of Texas, Inc.  Administrative services provided by MelviNor Services, Inc., SynevanHealth Care Solutions, Inc., and SynevanRx.  Behavioral health products are provided by  United Behavioral Health (UBH).", "OK", OpenAlert, "Don't Show Again", CloseAlert);
                        discalimerDialog = builder.Create();
                        discalimerDialog.Show();
                    }
                    else if (state.Equals("OR"))
                    {
                        //or
                        var builder = AlertUtils.BuildAlert(this.Activity, "Legal Entity Information", "Health Plan coverage provided by MelviNor of Oregon, Inc. Administrative services provided by MelviNor Services, Inc., SynevanHealth Care Solutions, Inc., and SynevanRx.  Behavioral health products are provided by  United Behavioral Health (UBH).", "OK", OpenAlert, "Don't Show Again", CloseAlert);
                        discalimerDialog = builder.Create();
                        discalimerDialog.Show();
                    }
                    else if (state.Equals("OK"))
                    {
                        //ok
                        var builder = AlertUtils.BuildAlert(this.Activity, "Legal Entity Information", "Health Plan coverage provided by MelviNor of Oklahoma, Inc. Administrative services provided by MelviNor Services, Inc., SynevanHealth Care Solutions, Inc., and SynevanRx.  Behavioral health products are provided by  United Behavioral Health (UBH).", "OK", OpenAlert, "Don't Show Again", CloseAlert);
                        discalimerDialog = builder.Create();
                        discalimerDialog.Show();
                    }
                    else if (state.Equals("WA"))
                    {
                        //wa
                        var builder = AlertUtils.BuildAlert(this.Activity, "Legal Entity Information", "Health Plan coverage provided by MelviNor of Washington, Inc. Administrative services provided by MelviNor Services, Inc., SynevanHealth Care Solutions, Inc., and SynevanRx.  Behavioral health products are provided by  United Behavioral Health (UBH).", "OK", OpenAlert, "Don't Show Again", CloseAlert);
                        discalimerDialog = builder.Create();
                        discalimerDialog.Show();
                    }
                }
            }

        }

        /// <summary>
        /// Don't Show Again: saves the preference so ShowDORDEDEXWestDisclaimerDialog skips the
        /// notice from now on, then disposes the dialog.
        /// </summary>
        void CloseAlert()
        {
            // Persisted in shared preferences, so the choice survives restarts.
            SharedPreferencesUtil.setSaveDORDEDEXWestDisclaimerPreference(this.Activity, true);
            (discalimerDialog as IDisposable)?.Dispose();
        }

        /// <summary>
        /// OK only disposes the dialog, so the notice appears again the next time the view is
        /// created.
        /// </summary>
        void OpenAlert()
        {
            (discalimerDialog as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Restores the saved card order and re-bases it on the cards that exist now. Each current
        /// title gets its index as default order and the saved updated order of the first saved
        /// entry with that title. The result is sorted by updated order. Example: sections
        /// Coverage, Claims, Accounts with saved orders 2, 0, 1 give Claims (1), Accounts (2),
        /// Coverage (0). It iterates the sections field. Saved titles with no current card are
        /// dropped.
        /// </summary>
        public void PreapreSectionforReOrderingList(List<string> dashboardSections)
        {
            DataHolder.DataHolder DataStore = DataHolder.DataHolder.Instance;
            List<DashBoardCardOrder> updatedList = new List<DashBoardCardOrder>();
            // Order preferences live in their own private file under the key below, read through
            // the application context.
            var cardOrderPreferences = Android.App.Application.Context.GetSharedPreferences("CARDS_OREDR_PREFERENCES", FileCreationMode.Private);
            string preferenceKey = "card_order";
            // With nothing saved, DataHolder and its changed flag are left as they are, so
            // ProcessSectionsReordering uses the default order unless an earlier call already set
            // the flag.
            if (cardOrderPreferences.GetString(preferenceKey, null) != null)
            {
                // Malformed JSON throws here. The exception propagates to OnResume's catch, which
                // skips the rebuild for that resume.
                Org.Json.JSONArray restoredJson = new Org.Json.JSONArray(cardOrderPreferences.GetString(preferenceKey, null));
                for (int i = 0; i < restoredJson.Length(); i++)
                {
                    Org.Json.JSONObject childJSON = restoredJson.GetJSONObject(i);
                    updatedList.Add(new DashBoardCardOrder(childJSON.GetString("cardName"), childJSON.GetInt("cardDefaultOrder"), childJSON.GetInt("cardUpdatedOrder")));
                }

                // The raw saved list is stored first because the lookup below reads it through
                // DataStore, which is the same DataHolder instance.
                DataHolder.DataHolder.Instance.dashboardCardsList = updatedList;

                //Sort previously set order with current sections available in testscenario
                List<DashBoardCardOrder> orderedList = new List<DashBoardCardOrder>();
                // Rebuilt from current sections, so new cards are included and the indices match
                // listOfCardViews as populated now.
                for (int i = 0; i < sections.Count; i++)
                {
                    DashBoardCardOrder card = new DashBoardCardOrder();
                    card.cardDefaultOrder = i;
                    card.cardName = sections[i];
                    // First match by title wins when titles repeat, for example the moms card's
                    // empty title.
                    List<DashBoardCardOrder> cardOrdersForSection = DataStore.dashboardCardsList
                           .Where(o => o.cardName == sections[i]).ToList();
                    if (cardOrdersForSection != null && cardOrdersForSection.Count > 0)
                    {
                        DashBoardCardOrder dashBoardCard = cardOrdersForSection.First();
                        // A card with no saved entry keeps the updated order set by the
                        // parameterless constructor.
                        card.cardUpdatedOrder = dashBoardCard.cardUpdatedOrder;
                    }
                    orderedList.Add(card);
                }
                // OrderBy is stable, so cards with equal updated orders keep their section order.
                DataHolder.DataHolder.Instance.dashboardCardsList = orderedList.OrderBy(card => card.cardUpdatedOrder).ToList();
                // Tells ProcessSectionsReordering to place cards by this sorted list instead of
                // the default order.
                DataStore.IsDashboardCardsOrderChanged = true;
            }
        }
    }
}

/*
 * Builds a provider search screen that, in OnCreateView, shows either a full-screen search web
 * page or a RecyclerView list of search features, depending on shared configuration flags and on
 * the SearchFeatures list the host sets before the view is created. On the list path it sets the
 * toolbar title, may show a search-by-name bar, and adds group-specific bottom links or a one-time
 * specialty popup. Submitting the search bar starts FindCareActivity with a screen type taken from
 * the public people, places and international flags, or shows an ACO popup or a missing-name
 * alert. The activity reference cached in OnCreate is shared by the click handlers, dialogs and
 * preference calls that run later.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Com.Adobe.Mobile;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Localizations;
using CrossCarrier.Utilities;
using Android.Text;
using Android.Views.InputMethods;
using Android.Graphics;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Implements View.IOnTouchListener so that touches on the search bar are delivered to OnTouch,
    /// which is registered only when the standard layout with a search bar is inflated.
    /// </summary>
    public class MainSearchFragment : Android.Support.V4.App.Fragment, View.IOnTouchListener
    {
        Activity activity;
        RecyclerView mainSearchRecyclerView;
        RecyclerView.LayoutManager layoutManager;
        MainSearchAdapter adapter;
        EditText searchBar;
        FontTextView bottomLinkTextView;

        /// <summary>
        /// The host sets these public fields before the view is created. hasSearchBar is
        /// overwritten from configuration in OnCreateView whenever featureTitle is non-empty.
        /// </summary>
        public bool hasSearchBar;
        public bool isPeopleSearch;
		public bool isPlacesSearch;
		public bool isInternationalSearch;

        public string featureTitle { get; set; }
        /// <summary>
        /// Passed to MainSearchAdapter on the list path. In the web-view check its Count is read
        /// only after IsCandSUserNotIowa returns true.
        /// </summary>
        public List<Feature> SearchFeatures { get; set; }
        public bool isUserUnauthenticated;

        Button returnButton;
        WebViewClientUtils mWebviewClient;
        Android.Webkit.WebView findCareWebView;

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Required so the fragment receives toolbar item selections, including Home, in
            // OnOptionsItemSelected.
            HasOptionsMenu = true;
            base.OnCreate(savedInstanceState);

            // Cached for the handlers, dialogs and preference calls that run after creation.
            activity = Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view;
            // The web-view layout is used only when all three conditions hold, including a single
            // feature whose code is exactly "CNSSEARCHWEBVIEW". Two features, even if one has that
            // code, fall through to the list layout.
            if (Configuration.SharedConfiguration.IsCandSUserNotIowa() && SearchFeatures.Count == 1 && SearchFeatures[0].FeatureCode == "CNSSEARCHWEBVIEW")
            {
                view = inflater.Inflate(Resource.Layout.fragment_find_care_cns_search_webview, container, false);
                findCareWebView = view.FindViewById<Android.Webkit.WebView>(Resource.Id.cnsWebview);
                returnButton = view.FindViewById<Button>(Resource.Id.returnButton);
                // The return button reloads the starting search page by calling
                // setupNonIowaSearchWebView again.
                returnButton.Click += ReturnButton_Click;
                BrandManager.SetStandardNegativeButtonDrawable(returnButton, Activity);
                if (Activity is BaseActivityActionBarActivity baseActivity)
                {
                    baseActivity.SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("ProviderSearch_FindCare"));
                }
                else if (Activity is UnsecuredBaseActivityActionBarActivity unsecuredBaseActivity)
                {
                    unsecuredBaseActivity.SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("ProviderSearch_FindCare"));
                }

                setupNonIowaSearchWebView();
            }
            else
            {
                // The VALNENIX layout has no search bar, so searchBar stays null there. The later
                // null checks skip the bar, and OnTouch and the editor action are never wired.
                if (Configuration.SharedConfiguration.IsGroupVALNENIX())
                {
                    view = inflater.Inflate(Resource.Layout.fragment_group_valnenix_search, container, false);
                }
                else
                {
                    view = inflater.Inflate(Resource.Layout.fragment_main_search, container, false);
                    searchBar = view.FindViewById<EditText>(Resource.Id.searchBarEditText);
                    searchBar.SetOnTouchListener(this);
                    searchBar.EditorAction += SearchBar_EditorAction;
                }

                // Both list layouts must contain mainSearchRecyclerView, since it is used below
                // without a null check.
                mainSearchRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.mainSearchRecyclerView);

                string title = "";
                if (!string.IsNullOrEmpty(featureTitle))
                {
                    title = featureTitle;
       
                    var primaryCareTitle = "Primary Care";
                    var labsAndImagingTitle = "Labs & Imaging";
					
					hasSearchBar = Configuration.SharedConfiguration.IsMedicalSearchByNameOn();
                    if (searchBar != null)
                    {
						if(hasSearchBar)
						{
							searchBar.Hint = Localization.SharedLocalization.GetString("ProviderSearch_SearchByName");
						}

						searchBar.Visibility = hasSearchBar ? ViewStates.Visible : ViewStates.Gone;

                        // These are compared with fixed English strings rather than localized
                        // ones. A title of "Primary Care" hides the bar even when name search is
                        // turned on.
                        if (title.Equals(primaryCareTitle) || title.Equals(labsAndImagingTitle))
                        {
                           searchBar.Visibility = ViewStates.Gone;
                        }

                    }
                }
                else
                {
                    // With no feature title, the bar is always hidden and the generic localized
                    // search title is used.
                    if (searchBar != null)
                    {
                        searchBar.Visibility = ViewStates.Gone;
                    }
                    title = Localization.SharedLocalization.GetString("Dashboard_Search");
                }

                if (Activity is BaseActivityActionBarActivity baseActivity)
                {
                    baseActivity.SetToolbarTitleAndContentDescription(title);
                }
                else if (Activity is UnsecuredBaseActivityActionBarActivity unsecuredBaseActivity)
                {
                    unsecuredBaseActivity.SetToolbarTitleAndContentDescription(title);
                }

                showDordedexWestSpecialtySearchPopup();

                //SET THE RECYCLER VIEW
                layoutManager = new LinearLayoutManager(activity);
                mainSearchRecyclerView.SetLayoutManager(layoutManager);
                adapter = new MainSearchAdapter(Activity, SearchFeatures, isUserUnauthenticated);
                mainSearchRecyclerView.SetAdapter(adapter);
                mainSearchRecyclerView.SetBackgroundColor(BrandManager.GetSceneBackgroundColor());

                // Both of these helpers write to the same mainSearchBottomLink view. If both
                // conditions hold, the text set by the second call is the one that stays visible.
                showDordedexWestDisclosureLabel(view);

                showGENonDORDEDEXMedicalPlanLabel(view);

                // Uses the separate valnenixProviderDisclaimerLink view, which exists in the
                // VALNENIX layout inflated above.
                if (Configuration.SharedConfiguration.IsGroupVALNENIX())
                {
                    showVALNENIXProviderDiscalimer(view);
                }

            }

            return view;
        }
        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so the state is tracked again each time the user comes back
            // from a screen this fragment started.
            Analytics.TrackState("dordedex:health4me:search:home", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:search:home"));
        }

        private void showDordedexWestSpecialtySearchPopup()
        {
            if (Configuration.SharedConfiguration.IsDORDEDEXWest())
            {
                // The title is compared with localized strings, so featureTitle must come from the
                // same localization for the popup to appear.
                if (featureTitle == Localization.SharedLocalization.GetString("ProviderSearch_SpecialtyCare")
                    || featureTitle == Localization.SharedLocalization.GetString("ProviderSearch_SpecialtyCenters"))
                {
                    // The stored flag stays true until the user picks "don't show again" in the
                    // popup, so the popup reappears on each qualifying view until then.
                    if (SharedPreferencesUtil.getDORDEDEXWestSearchSpecialtyPopupFlag(activity))
                    {
                        DORDEDEXWestUserSpecialtyPopup();
                    }
                }
            }
        }

        private void showDordedexWestDisclosureLabel(View view)
        {
            if (Configuration.SharedConfiguration.IsDORDEDEXWest())
            {
                bottomLinkTextView = view.FindViewById<FontTextView>(Resource.Id.mainSearchBottomLink);
                bottomLinkTextView.Visibility = ViewStates.Visible;
                // The text is wrapped in <u> and parsed as HTML so that it renders underlined like
                // a link.
                bottomLinkTextView.TextFormatted = Html.FromHtml("<u>" +
                    Localization.SharedLocalization.GetString("Settings_PlanDisclosure")
                    + "</u>");
                bottomLinkTextView.SetTextColor(Android.Graphics.Color.Blue);
                bottomLinkTextView.Click += DordedexWestPlanDisclosureTextView_Click;
            }
        }

        private void showGENonDORDEDEXMedicalPlanLabel(View view)
        {
            if (Configuration.SharedConfiguration.IsGEUser() && !Configuration.SharedConfiguration.IsMedicalCoverageOn())
            {
                bottomLinkTextView = view.FindViewById<FontTextView>(Resource.Id.mainSearchBottomLink);
                bottomLinkTextView.Visibility = ViewStates.Visible;
                bottomLinkTextView.TextFormatted = Html.FromHtml("<u>" +
                    Localization.SharedLocalization.GetString("ProviderSearch_SearchMedicalProviders")
                    + "</u>");
                bottomLinkTextView.SetTextColor(Android.Graphics.Color.Blue);
                bottomLinkTextView.Click += GENonDORDEDEXMedicalPlan_Click;
            }
        }

        void DordedexWestPlanDisclosureTextView_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(Activity, typeof(BasicWebViewActivity));
            i.PutExtra("title", "Important Plan Disclosure");
            i.PutExtra("url", "https://portal.example/content/pages/hub/Disclosures?HTTP_LANGUAGE=EN");
            StartActivity(i); }

        /// <summary>
        /// Opens a separate app by package name through StartNewApp.
        /// </summary>
        void GENonDORDEDEXMedicalPlan_Click(object sender, EventArgs e) { StartNewApp(activity, "com.example.benefitshub"); }

        private void showVALNENIXProviderDiscalimer(View view)
        {
            // This local variable shadows the field and refers to a different view from the shared
            // bottom link.
            FontTextView bottomLinkTextView = view.FindViewById<FontTextView>(Resource.Id.valnenixProviderDisclaimerLink);
            bottomLinkTextView.Visibility = ViewStates.Visible;
            var baseText = "Important disclaimer about network providers and VALNENIX-Affiliate facilities: ";
            var linkText = "Disclaimer";
            // Only the link word is underlined and coloured, through inline HTML. The preceding
            // sentence stays plain.
            bottomLinkTextView.TextFormatted = Html.FromHtml(baseText + "<u><font color='blue'>" + linkText + "</font></u>");
            bottomLinkTextView.Click += VALNENIXDisclaimerTextView_Click;
        }

        void VALNENIXDisclaimerTextView_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(Activity, typeof(BasicWebViewActivity));
            i.PutExtra("title", "Disclaimer");
            i.PutExtra("url", "https://portal.example/content/pages/hub/VALNENIX?HTTP_LANGUAGE=EN");
            StartActivity(i);
        }

        public void StartNewApp(Context context, string packageName)
        {
            try
            {
                Intent intent = context.PackageManager.GetLaunchIntentForPackage(packageName);
                if (intent == null)
                {
                    intent = new Intent(Intent.ActionView);
                    intent.SetData(Android.Net.Uri.Parse("market://details?id=" + packageName));
                }
                // NewTask starts the other app in its own task.
                intent.AddFlags(ActivityFlags.NewTask);
                context.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                // The toast uses the cached activity, not the context argument.
                Toast.MakeText(activity, Localization.SharedLocalization.GetString("ProviderSearch_GooglePlayStoreNotFound"), ToastLength.Long).Show();
            }
        }

        void ReturnButton_Click(object sender, EventArgs e)
        {
            setupNonIowaSearchWebView();
        }

        /// <summary>
        /// Runs both when the view is created and on each return-button click. Each call assigns a
        /// new WebViewClientUtils, turns JavaScript on, and reloads the start URL.
        /// </summary>
        void setupNonIowaSearchWebView()
        {
            mWebviewClient = new WebViewClientUtils(Activity);
            findCareWebView.Settings.JavaScriptEnabled = true;
            findCareWebView.SetWebViewClient(mWebviewClient);
            string url = "https://findcare.example/FADMobileWeb/openFAD.do";

            // With a situs state of "CA", the query becomes "?xplan=dordedexca". A null or empty
            // state gets a fixed xplan value instead.
            if (!String.IsNullOrEmpty(Configuration.SharedConfiguration.GetSitusState()))
            {
                var standardSitusState = Configuration.SharedConfiguration.GetSitusState().ToLower();
                url += "?xplan=dordedex" + standardSitusState;
            }
            else
            {
                url = url + "?xplan=uhcfl";
            }

            findCareWebView.LoadUrl(url);
        }

        /// <summary>
        /// The dialog can't be dismissed by the back key or by an outside touch, so the user must
        /// pick one of its two buttons. Any exception while building or showing it is swallowed, so
        /// no popup appears and the screen carries on.
        /// </summary>
        private void DORDEDEXWestUserSpecialtyPopup()
        {
            try
            {

                AlertDialog.Builder builder1 = new AlertDialog.Builder(activity);
                builder1.SetCancelable(false);
                builder1.SetMessage(Localization.SharedLocalization.GetString("ProviderSearch_DordedexWestSpecialty"));
                builder1.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Okay"), (senderAlert, args) => {
                    this.doNothing();
                });
                builder1.SetNegativeButton(Localization.SharedLocalization.GetString("ProviderSearch_DontShowAgain"), (senderAlert, args) => {
                    this.DontShowPopupAgain();
                });
                Dialog dialog = builder1.Create();
                dialog.SetCanceledOnTouchOutside(false);
                dialog.Show();

            }
            catch (Exception)
            {
                //Don't crash app, do nothing
            }
        }

        private void DontShowPopupAgain()
        {
            // Writing false makes showDordedexWestSpecialtySearchPopup skip the popup on later
            // views.
            SharedPreferencesUtil.setDORDEDEXWestSearchSpecialtyPopupFlag(activity, false);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // First tries the host as MainSearchActivity. If that cast throws, it treats the host
            // as UnauthenticatedProviderSearchActivity. The base result is returned either way.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                try
                {
                    ((MainSearchActivity)activity).OnBackPressed();
                }
                catch (Exception)
                {
                    ((UnauthenticatedProviderSearchActivity)activity).OnBackPressed();
                }
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// An up event whose RawX lies at or beyond the bar's right edge minus its total right
        /// padding counts as a tap on the trailing drawable. For example, with Right 1000 and
        /// TotalPaddingRight 80, RawX 920 or more qualifies. Returning true consumes that touch;
        /// every other touch returns false so normal editing continues.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {   
            if (e.Action == MotionEventActions.Up)
            {
                if (e.RawX >= searchBar.Right - searchBar.TotalPaddingRight)
                {
                    searchBar.Text = "";
                    // The hint is reset because the bar was cleared.
                    searchBar.Hint = Localization.SharedLocalization.GetString("ProviderSearch_SearchByName");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs for any editor action on the bar. Empty or null text leads to the missing-name
        /// alert instead of a search.
        /// </summary>
        void SearchBar_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (!String.IsNullOrEmpty(searchBar.Text))
            {
                // For ACO product codes, a popup pointing to an external site replaces the in-app
                // search.
                if (ProviderSearchUtilities.IsNexusACOProduct(Configuration.SharedConfiguration.GetProductCode()))
                {
                    displayAcoPopUp();
                }
                else
                {
                    // If more than one flag is set, people wins over places, and places over
                    // international. With no flags set, the main search node is used.
                    ProviderSearchNode node = ProviderSearchNode.MainSearch;
                    if (isPeopleSearch)
                    {
                        node = ProviderSearchNode.PeopleSearch;
                    }
                    else if (isPlacesSearch)
                    {
                        node = ProviderSearchNode.PlacesSearch;
                    }
					else if (isInternationalSearch)
					{
						node = ProviderSearchNode.InternationalSearch;
					}

                    Intent intent = new Intent(activity, typeof(FindCareActivity));
                    // The node is sent as its int value. The typed text becomes the next screen's
                    // title, and searchByName marks this as a name search.
                    intent.PutExtra("screenType", (int)node);
                    intent.PutExtra("screenTitle", searchBar.Text);
                    intent.PutExtra("hasFilter", false);
                    intent.PutExtra("searchByName", true);
                    activity.StartActivity(intent);
                }
            }
            else
            {
                //Summary Name is empty, show message
                try
                {
                    AlertDialog.Builder builder1 = new AlertDialog.Builder(activity);
                    builder1.SetCancelable(false);
                    builder1.SetTitle(Localization.SharedLocalization.GetString("ProviderSearch_MissingName"));
                    builder1.SetMessage(Localization.SharedLocalization.GetString("ProviderSearch_PleaseEnterName"));
                    builder1.SetNeutralButton(Localization.SharedLocalization.GetString("Common_Okay"), (senderAlert, args) => {
                        this.doNothing();
                    });
                    Dialog dialog = builder1.Create();
                    dialog.SetCanceledOnTouchOutside(false);
                    dialog.Show();

                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// This dialog doesn't call SetCancelable(false), so, unlike the other dialogs here, it can
        /// be dismissed with the back key. "Go to site" runs goToWebView.
        /// </summary>
        private void displayAcoPopUp()
        {
            AlertDialog.Builder builder1 = new AlertDialog.Builder(activity);
            builder1.SetMessage(Localization.SharedLocalization.GetString("ProviderSearch_FindTier1ProviderGoToRenmeFen"));
            builder1.SetPositiveButton(Localization.SharedLocalization.GetString("Common_GoToSite"), (senderAlert, args) => {
                this.goToWebView();
            });


            builder1.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), (senderAlert, args) => {
                this.doNothing();
            });
            Dialog dialog = builder1.Create();
            dialog.Show();
        }

        private void goToWebView()
        {
            string url = "http://www.memberportal.example";
            // ActionView with the parsed URL hands the address to whatever app on the device
            // handles it.
            Intent intent = new Intent(Intent.ActionView);

            intent.SetData(Android.Net.Uri.Parse(url));
            activity.StartActivity(intent);
        }

        /// <summary>
        /// An empty handler for dialog buttons that only need to close the dialog.
        /// </summary>
        void doNothing()
        {
            // dismiss
        }

    }
}

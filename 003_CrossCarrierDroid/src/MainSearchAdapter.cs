/*
 * Shows a list of search features as cards in a RecyclerView and sends each tap to the right next
 * screen. Each card shows a title and description. Standard users also see an icon that depends on
 * the brand. Each view holder keeps the feature it shows and passes clicks back to the adapter,
 * which is itself the click listener and is re-attached on every bind. onItemClick chooses by
 * feature code and child list: open a new search activity with the feature as JSON, swap in a
 * child-list fragment, start a native provider-search screen, or hand off to a web view, the
 * browser or another activity. Sign-on items first fetch a token asynchronously behind a loading
 * dialog, then open the returned URL.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Model.SSO;
using CrossCarrier.Services;
using CrossCarrier.Strategies.ProviderSearch;
using CrossCarrier.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using XamSvg;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Adapter over a list of features that also serves as the click listener for every holder it
    /// binds, so every tap on a card comes back to onItemClick.
    /// </summary>
    public class MainSearchAdapter : RecyclerView.Adapter, OnMainSearchItemClickListener
    {

        /// <summary>
        /// Holds the views of one card and the feature currently bound to it. The whole item view
        /// is the click target, not only the logo button.
        /// </summary>
        public class MainSearchViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {

            private OnMainSearchItemClickListener clickListener;

            public FontTextView titleTextView { get; private set; }

            public FontTextView descriptionTextView { get; private set; }

            public Button logoButton { get; private set; }

            public CardView searchCard { get; private set; }

            /// <summary>
            /// Set again on every bind, so a recycled holder reports the feature at its current
            /// position rather than the one shown when it was created.
            /// </summary>
            public CrossCarrier.Model.Feature Feature { get; set; }

            public MainSearchViewHolder(View itemView) : base(itemView)
            {

                // Registers this holder for taps anywhere on the card. OnBindViewHolder disables a
                // row by setting Clickable on this same view.
                itemView.SetOnClickListener(this);

                searchCard = itemView.FindViewById<CardView>(Resource.Id.search_card);
                logoButton = itemView.FindViewById<Button>(Resource.Id.logo_image);
                titleTextView = itemView.FindViewById<FontTextView>(Resource.Id.title);
                descriptionTextView = itemView.FindViewById<FontTextView>(Resource.Id.description);
                // The background colour does not depend on the item, so it is set once at creation
                // instead of on every bind.
                searchCard.SetBackgroundColor(BrandManager.GetSceneBackgroundColor());
            }

            public void setClickListener(OnMainSearchItemClickListener itemClickListener)
            {
                clickListener = itemClickListener;
            }

            public void OnClick(View v)
            {
                // Depends on setClickListener having been called in OnBindViewHolder before any
                // tap can arrive.
                clickListener.onItemClick(v, Feature);
            }
        }

        private Activity activity;
        /// <summary>
        /// Passed unchanged into every activity and fragment this adapter opens, so the restricted
        /// mode carries down the whole search tree.
        /// </summary>
        private bool isUserUnauthenticated;
        private Context mContext;

        /// <summary>
        /// Resolved from the app container. It maps the current user type to a filter strategy, and
        /// here it only decides whether a child-list fragment gets a name search bar.
        /// </summary>
        private readonly Func<UserType, IFilterStrategy> _filterStrategyFactory;

        /// <summary>
        /// Backing list of cards. Index positions from the RecyclerView are looked up here
        /// directly.
        /// </summary>
        List<CrossCarrier.Model.Feature> data = new List<CrossCarrier.Model.Feature>();

        private CancellationTokenSource CTS;
        ISSOService ssoSvc = CrossCarrier.App.Resolve<ISSOService>();

        public MainSearchAdapter(Activity activity, List<CrossCarrier.Model.Feature> data, bool isUserUnauthenticated)
        {
            // A null list becomes an empty one, so ItemCount and binding never dereference null. A
            // non-null list is kept by reference, so the caller and the adapter share the same
            // list.
            if (data == null)
            {
                this.data = new List<CrossCarrier.Model.Feature>();
            }
            else
            {
                this.data = data;
            }

            this.activity = activity;
            this.isUserUnauthenticated = isUserUnauthenticated;
            _filterStrategyFactory = CrossCarrier.App.Resolve<Func<UserType, IFilterStrategy>>();
        }


        public override int ItemCount
        {
            get { return data.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The position comes from the RecyclerView and must be within data.Count, which
            // ItemCount reports.
            CrossCarrier.Model.Feature baseFeature = data[position];

            // Every holder comes from OnCreateViewHolder, so the cast yields a
            // MainSearchViewHolder. Re-attaching the listener and feature here is what makes
            // recycled holders report the right item.
            var viewHolder = holder as MainSearchViewHolder;
            viewHolder.Feature = baseFeature;
            viewHolder.setClickListener(this);

            viewHolder.titleTextView.Text = baseFeature.Title;

            viewHolder.descriptionTextView.Text = baseFeature.Description;


            // For an unauthenticated user, pharmacy items and any item the utility reports as not
            // a provider search are dimmed to 30% opacity and made unclickable. Both branches set
            // both properties because holders are recycled: without the else, a dimmed row reused
            // for an enabled feature would stay dimmed and dead.
            if (isUserUnauthenticated && (baseFeature.FeatureCode == "PLACES_PHARMACY" || ProviderSearchUtilities.isNotProviderSearchFeature(baseFeature)))
            {
                holder.ItemView.Alpha = 0.30f;
                holder.ItemView.Clickable = false;
            }
            else
            {
                holder.ItemView.Alpha = 1.0f;
                holder.ItemView.Clickable = true;
            }



            // Runs after the text is set, because the default case in updateSearchList hides the
            // description again.
            updateSearchList(viewHolder, position);
        }

        /// <summary>
        /// There is only one row layout, so viewType is ignored. Inflating with attachToRoot false
        /// lets the RecyclerView attach the view itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.main_search_list_item, parent, false);
            var viewHolder = new MainSearchViewHolder(itemView);
            mContext = itemView.Context;
            return viewHolder;
        }

        /// <summary>
        /// Sets icon visibility, icon drawable and padding from the user kind and the feature code.
        /// Non-standard users never see an icon: the logo is hidden, the text gets its own padding,
        /// and the method returns before the switch.
        /// </summary>
        private void updateSearchList(MainSearchViewHolder viewHolder, int position)
        {
            if (!Configuration.SharedConfiguration.IsStandardUser())
            {
                viewHolder.logoButton.Visibility = ViewStates.Gone;
                // SetPadding takes pixels, so these gaps scale with the device's pixel density
                // rather than staying a fixed visual size.
                viewHolder.titleTextView.SetPadding (20, 30, 20, 0);
                viewHolder.descriptionTextView.SetPadding (20, 0, 20, 30);
                return;
            }

            // Resets visibility on every bind, because a recycled holder may have had the logo or
            // description hidden by an earlier feature.
            viewHolder.logoButton.Visibility = ViewStates.Visible;
            viewHolder.descriptionTextView.Visibility = ViewStates.Visible;

            // Most icon cases pick one of two SVG drawables: the first when the configured brand
            // string equals BrandType.Current's name, the other otherwise. For example, a
            // QUICK_CARE row under the Current brand gets qc_care_box_med, and under any other
            // brand gets qc_care_box_med_leg.
            switch (viewHolder.Feature.FeatureCode)
            {
                case "QUICK_CARE":
                    if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                    {
                        SvgBitmapDrawable quickcare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.qc_care_box_med);
                        viewHolder.logoButton.Background = quickcare;
                    }
                    else
                    {
                        SvgBitmapDrawable quickcare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.qc_care_box_med_leg);
                        viewHolder.logoButton.Background = quickcare;
                    }
                    break;
                // Three codes share one icon pair, so these rows look alike whichever code the
                // feature carries.
                case "PEOPLE":
                case "SEARCH_PEOPLE_LINK":
                case "SEARCH_CARE_COST":
                    if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                    {
                        SvgBitmapDrawable peopleCare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.people_achor);
                        viewHolder.logoButton.Background = peopleCare;
                    }
                    else
                    {
                        SvgBitmapDrawable peopleCare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.people_achor_leg);
                        viewHolder.logoButton.Background = peopleCare;
                    }
                    break;
                // The places icon pair is shared by three codes, the same way as the people group
                // above.
                case "SEARCH_PLACES_LINK":
                case "SEARCH_DOCTORS_HOSPITALS":
                case "PLACES":
                    if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                        {
                            SvgBitmapDrawable placesCare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.places_location);
                            viewHolder.logoButton.Background = placesCare;
                        }
                        else
                        {
                            SvgBitmapDrawable placesCare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.place_locator_icon);
                            viewHolder.logoButton.Background = placesCare;
                        }
                    break;
                case "SEARCH_MENTAL_LINK":
                    if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                    {
                        SvgBitmapDrawable mentalCare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.mental_anchor);
                        viewHolder.logoButton.Background = mentalCare;
                    }
                    else
                    {
                        SvgBitmapDrawable mentalCare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.mental_anchor_leg);
                        viewHolder.logoButton.Background = mentalCare;
                    }
                break;
                case "EST_DRUG_COST":
                    if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                    {
                        SvgBitmapDrawable costofcare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.est_cost_of_care);
                        viewHolder.logoButton.Background = costofcare;
                    }
                    else
                    {
                        SvgBitmapDrawable costofcare = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.est_cost_of_care_leg);
                        viewHolder.logoButton.Background = costofcare;
                    }
                    break;
                case "PLACES_PHARMACY":
                    if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                    {
                        SvgBitmapDrawable pharmacy = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.pharmacy_location);
                        viewHolder.logoButton.Background = pharmacy;
                    }
                    else
                    {
                        SvgBitmapDrawable pharmacy = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.pharmacy_location_leg);
                        viewHolder.logoButton.Background = pharmacy;
                    }
                    break;
                case "EST_HEALTH_COST":
                    // Legacy users of this kind see no icon on this row. Padding is left as it is,
                    // unlike for non-standard users.
                    if (Configuration.SharedConfiguration.IsLegacyDorlezoUser())
                    {
                        viewHolder.logoButton.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                        {
                            SvgBitmapDrawable hospital = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.hospital_aem);
                            viewHolder.logoButton.Background = hospital;
                        }
                        else
                        {
                            SvgBitmapDrawable hospital = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.hospital_aem_leg);
                            viewHolder.logoButton.Background = hospital;
                        }
                    }
                    break;
                case "ASK_MAYO":
                    if (Configuration.SharedConfiguration.GetBrand() == BrandType.Current.ToString())
                    {
                        SvgBitmapDrawable mayo = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.mayo_clinic_med);
                        viewHolder.logoButton.Background = mayo;
                    }
                    else
                    {
                        SvgBitmapDrawable mayo = SvgFactory.GetDrawable(activity.Resources, Resource.Drawable.mayo_clinic_med_leg);
                        viewHolder.logoButton.Background = mayo;
                    }
                    break;                                      
                // These codes hide only the icon; the description stays visible, unlike in the
                // default case.
                case "INOX":
                case "OUTOX":
                    viewHolder.logoButton.Visibility = ViewStates.Gone;
                    break;
                // Unknown codes get no icon and no description, and the title is padded top and
                // bottom. This also turns on the action bar's Up button. When the host is not a
                // MainSearchActivity the cast throws, the exception is discarded, and the row
                // still renders. This runs on every bind of such a row.
                default:
                    viewHolder.logoButton.Visibility = ViewStates.Gone;
                    viewHolder.titleTextView.SetPadding(20, 30, 20, 30);                    
                    viewHolder.descriptionTextView.Visibility = ViewStates.Gone;
                    try
                    {
                        ((MainSearchActivity)activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Offers to leave the app for a fixed portal site instead of opening the native search
        /// screen. Continue opens the browser; cancel only dismisses the dialog.
        /// </summary>
        private void displayAcoPopUp()
        {
            var builder = new AlertDialog.Builder(activity);
            builder.SetMessage(Localization.SharedLocalization.GetString("ProviderSearch_FindTier1ProviderGoToRenmeFen"));

            builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_GoToSite"), (senderAlert, args) =>
           {
               goToWebView();
           });

            builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), (senderAlert, args) =>
           {
               doNothing();
           });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Opens the fixed portal address in whichever app handles a view intent. Unlike the
        /// overload taking a url, it does no empty check, since the address is a constant.
        /// </summary>
        private void goToWebView()
        {
            string url = "http://www.memberportal.example";
            Intent browserIntent = new Intent(Intent.ActionView);
            browserIntent.SetData(Android.Net.Uri.Parse(url));
            activity.StartActivity(browserIntent);
        }


        /// <summary>
        /// Serves as the cancel-button handler. An AlertDialog dismisses itself when a button is
        /// pressed, so nothing else is needed.
        /// </summary>
        private void doNothing()
        {
            return;
        }

        // Listener Callback
        public void onItemClick(View view, CrossCarrier.Model.Feature feature)
        {

            // Children are read up front but used only in the branch that builds a child-list
            // fragment.
            var featureList = feature.GetFeatures();

            // PEOPLE and PLACES open a fresh MainSearchActivity rather than swapping a fragment.
            // The feature, serialized to JSON under baseFeature, and the unauthenticated flag tell
            // the new screen what to list.
            if (feature.FeatureCode == "PEOPLE" || feature.FeatureCode == "PLACES")
            {
                if (feature.FeatureCode == "PEOPLE")
                {
                    Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:people", AdobeAnalyticsHelper.TrackStateWithSiteSectionsOnly(true, "dordedex:health4me:search:people", "search", null, null));
                    
                }
                if (feature.FeatureCode == "PLACES") {
                    
                    Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:places", AdobeAnalyticsHelper.TrackStateWithSiteSectionsOnly(true, "dordedex:health4me:search:places", "search", null, null));
                   
                }    
                if(feature.FeatureCode == "QUICK_CARE")
                {   
                    
					Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:quick care", AdobeAnalyticsHelper.TrackStateWithSiteSectionsOnly(true, "dordedex:health4me:search:quick care", "search", null, null));
				}
                
                // The feature travels as a JSON string because intent extras carry strings, not
                // model objects. The receiving activity reads it back from the same key.
                string modifiedJSON = JsonConvert.SerializeObject(feature);

                Intent intent = new Intent(activity, typeof(MainSearchActivity));
                intent.PutExtra("isUserUnauthenticated", isUserUnauthenticated);
                intent.PutExtra("baseFeature", modifiedJSON);
                activity.StartActivity(intent);

            } else
            {
                // Two codes lead straight to web content; neither looks at the feature's children.
                if (feature.FeatureCode == "CNSSEARCHWEBVIEW" || feature.FeatureCode == "CARECOSTESTIMATORIOWA")
                {
                    if (feature.FeatureCode == "CNSSEARCHWEBVIEW")
                    {

                        Intent intent = new Intent(activity, typeof(BasicWebViewActivity));
                        intent.PutExtra("title", "Find Care");
                        string newUrl = "https://secure.careplan.example/FADMobileWeb/openFAD.do";
                        // The situs state is appended to the plan query value in lower case, and a
                        // null or empty state falls back to a fixed value. For example, a state of
                        // "IA" produces the query value "dordedexia".
                        if (Configuration.SharedConfiguration.GetSitusState() != null &&  !Configuration.SharedConfiguration.GetSitusState().Equals(""))
                        {
                            newUrl = newUrl + "?xplan=dordedex" + Configuration.SharedConfiguration.GetSitusState().ToLower();
                        }
                        else
                        {
                            newUrl = newUrl + "?xplan=uhcfl";
                        }
                        intent.PutExtra("url", newUrl);
                        activity.StartActivity(intent);
                    }

                    // Builds the estimator address from the environment's base URL plus a fixed
                    // path and hands it to the terms-of-use screen under the web view URL key.
                    if (feature.FeatureCode == "CARECOSTESTIMATORIOWA")
                    {
                        Intent intent = new Intent(activity, typeof(TermsofUseActivity));
                        intent.PutExtra("GlobalMeWebViewURL", EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/m.sso");
                        intent.PutExtra("WebViewTitle", "Estimate Care Cost");
                        activity.StartActivity(intent);
                        return;
                    }

                } else
                    if (feature.FeatureCode == "UNITED_STATES_SEARCH" || (feature.FeatureCode == "INTERNATIONAL_SEARCH" && feature.Features != null  && feature.Features.Count > 0))
                    {
                        // United States search always opens a new MainSearchActivity, and
                        // international search does so only when it has child features, the same
                        // way as PEOPLE and PLACES. An international item with no children falls
                        // through to the leaf handling below.
                        string modifiedJSON = JsonConvert.SerializeObject(feature);

                        Intent intent = new Intent(activity, typeof(MainSearchActivity));
                        intent.PutExtra("isUserUnauthenticated", isUserUnauthenticated);
                        intent.PutExtra("baseFeature", modifiedJSON);
                        activity.StartActivity(intent);


                    }
                    else
                    {
                        //List of MainSearch cell with children
                        if (featureList != null && featureList.Count > 0)
                        {
                            // Features with children are shown in a fragment inside the current
                            // activity rather than in a new activity. The fragment receives the
                            // children, the title and the unauthenticated flag.
                            MainSearchFragment searchFragment = new MainSearchFragment();
                            searchFragment.isUserUnauthenticated = isUserUnauthenticated;
                            searchFragment.SearchFeatures = featureList;
                            searchFragment.featureTitle = feature.Title;

                            // Analytics for these three groups match on the title, so a changed or
                            // differently localized title silently stops the tracking.
                            if (feature.Title == "Primary Care")
                            {
                                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:people:primary care", AdobeAnalyticsHelper.TrackStateWithSiteSectionsOnly(true, "dordedex:health4me:search:people:primary care", "search", "people", null));
                            }
                            if (feature.Title == Localization.SharedLocalization.GetString("ProviderSearch_SpecialtyCare"))
                            {
                                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:people:speciality", AdobeAnalyticsHelper.TrackStateWithSiteSectionsOnly(true, "dordedex:health4me:search:people:speciality", "search", "people", null));
                            }
                            if (feature.Title == Localization.SharedLocalization.GetString("ProviderSearch_BehavioralCare"))
                            {
                                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:people:behavioral", AdobeAnalyticsHelper.TrackStateWithSiteSectionsOnly(true, "dordedex:health4me:search:people:behavioral", "search", "people", null));
                            }


                            // Whether a name search bar appears is decided by the filter strategy
                            // for the logged-in user's type. The three search-kind flags come
                            // straight from the feature code.
                            searchFragment.hasSearchBar = _filterStrategyFactory(Configuration.SharedConfiguration.User.UserType).HasNameSearch(feature);
                            searchFragment.isPeopleSearch = feature.FeatureCode == "PEOPLE";
                            searchFragment.isPlacesSearch = feature.FeatureCode == "PLACES";
                            searchFragment.isInternationalSearch = feature.FeatureCode == "INTERNATIONAL_SEARCH";
                            // Only a MainSearchActivity host can swap fragments. With any other
                            // host the cast throws, the exception is discarded and the tap does
                            // nothing, though the toolbar title may already have changed.
                            try
                            {
                                if (activity is BaseActivityActionBarActivity)
                                {
                                    ((BaseActivityActionBarActivity)activity).SetToolbarTitleAndContentDescription(feature.Title);
                                }

                                ((MainSearchActivity)activity).ReplaceFragment(searchFragment, feature.Title);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        //Individual MainSearch cell
                        else
                        {
                            // Leaf feature: it has no children, so it maps either to a native
                            // search screen or to one of the codes in the switch below.
                            string featureCode = feature.FeatureCode;
                            string title = feature.Title;
                            string searchKey = feature.SearchKey;

                            // The display title is rewritten for these two cases before it is
                            // passed on as the next screen's title.
                            if (title == "Pharmacies")
                            {
                                title = "Pharmacy Search";
                            }
                            if (featureCode == "HCBS")
                            {
                                title = "Facilities";
                            }

                            // Maps the feature code and the user's type to a native search screen.
                            // InvalidSearch means there is no native screen for this code.
                            ProviderSearchNode searchNode = ProviderSearchUtilities.GetSearchNodeFromFeatureCode(featureCode, Configuration.SharedConfiguration.User.UserType);

                            // The native screen opens when the node is valid and, for
                            // unauthenticated users, not the standalone pharmacy search. For
                            // example, an unauthenticated user with PharmacyStandAlone goes to the
                            // switch below, an authenticated one goes to FindCareActivity, and
                            // InvalidSearch always goes to the switch.
                            if ((!isUserUnauthenticated || searchNode != Model.ProviderSearchNode.PharmacyStandAlone) && searchNode != ProviderSearchNode.InvalidSearch)
                            {
                                // For an ACO product with this node, the user is offered the
                                // external portal instead of the native screen.
                                if (ProviderSearchUtilities.IsNexusACOProduct(Configuration.SharedConfiguration.GetProductCode(), searchNode))
                                {
                                    displayAcoPopUp();
                                }
                                else
                                {
                                    try
                                    {
                                        // Tracks the action only when the host activity's title is
                                        // "primary care" in any case. Any other host type throws
                                        // on the cast, the event is skipped, and navigation still
                                        // goes ahead.
                                        if (((MainSearchActivity)activity).Title.ToString().ToLower().Equals ("primary care"))
                                        {
                                            Com.Adobe.Mobile.Analytics.TrackAction("primary care", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:primary care", "dordedex:health4me:search:people:primary care", title));
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    Intent intent = new Intent(activity, typeof(FindCareActivity));
                                    // The search node travels as its int value because intent
                                    // extras cannot hold the enum. The receiving screen must cast
                                    // it back.
                                    intent.PutExtra("screenType", (int)searchNode);
                                    intent.PutExtra("screenTitle", title);
                                    intent.PutExtra("hasFilter", feature.HasFilter);
                                    intent.PutExtra("isUserUnauthenticated", isUserUnauthenticated);
                                    activity.StartActivity(intent);
                                }
                            }
                            else
                            {
                                // Codes with no native screen are handled one by one here. Any
                                // code not listed does nothing on tap.
                                switch (featureCode)
                                {
                                    case "SEARCH_PEOPLE_LINK":
                                    case "SEARCH_PLACES_LINK":
                                    case "SEARCH_MENTAL_LINK":
                                    case "SEARCH_DOCTORS_HOSPITALS":
                                    case "INOX":
                                    case "OUTOX":
                                        // These codes use the item's own search key to fetch a
                                        // sign-on link, which is then confirmed before the browser
                                        // opens.
                                        DeepLinkToRally(searchKey);
                                        break;
                                    case "SEARCH_CARE_COST":
                                        // Calls the overload taking a url, which opens the browser
                                        // directly with no confirmation dialog.
                                        goToWebView("http://www.memberportal.example");
                                        break;
                                    case "HCBSAEM":
                                        AEMLinkToWebview(searchKey);
                                        break;
                                    case "VIRTUAL_VISITS":
                                        Intent redirectIntent = new Intent(activity, typeof(VirtualVisitsActivity));
                                        redirectIntent.PutExtra("featurecode", "VIRTUAL_VISITS");
                                        activity.StartActivity(redirectIntent);
                                        break;
                                    case "NOWCLINIC":
                                        Intent nowClinicIntent = new Intent(activity, typeof(VirtualVisitsActivity));
                                        nowClinicIntent.PutExtra("featurecode", "NOWCLINIC");
                                        activity.StartActivity(nowClinicIntent);
                                        break;
                                    case "EST_DRUG_COST":
                                        var estimateDrugCostSearchIntent = new Intent(activity, typeof(EstimateDrugCostSearchActivity));
                                        activity.StartActivity(estimateDrugCostSearchIntent);
                                        break;
                                    case "EST_HEALTH_COST":
                                        // Uses a fixed key rather than the feature's search key,
                                        // so every such item leads to the same sign-on target.
                                        DeepLinkToRally("RALLYHCE");
                                        break;
                                    case "UNDERSTAND_CARE_OPTIONS":
                                        var activityCareOptionIntent = new Intent(activity, typeof(BasicWebViewActivity));
                                        activityCareOptionIntent.PutExtra("title", "Understand Care Options");
                                        activityCareOptionIntent.PutExtra("hasHeaders", true);
                                        activityCareOptionIntent.PutExtra("url", "http://www.memberplan.example/ia/medicaid/health-link/UnderstandCareOptions.html");
                                        activity.StartActivity(activityCareOptionIntent);
                                        break;
                                    case "RECOMMENDEDLINKS":
                                        var activityRecommendedLinksIntent = new Intent(activity, typeof(RecommendedLinksActivity));
                                        activity.StartActivity(activityRecommendedLinksIntent);
                                        break;
                                    case "ASK_MAYO":
                                        //Add analystics code for Symptom Search Card
                                        Com.Adobe.Mobile.Analytics.TrackAction("SymptomSearchClick", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:symptom search click", "dordedex:health4me:search:home", "SymptomSearchClick"));
                                        Intent amActivityIntent = new Intent(activity, typeof(AMActivity));
                                        activity.StartActivity(amActivityIntent);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
            }
        }
        //National AEM and State Sites

        public async void AEMLinkToWebview(string searchKey)
        {
            // Fetches a sign-on token for searchKey behind a loading dialog, then opens the first
            // returned URL in the in-app web view.
            var CTS = new CancellationTokenSource();
            var dialog = AlertUtils.DisplayLoadingDialog(activity, Localization.SharedLocalization.GetString("Common_Loading..."), BrandManager.GetPrimaryAccentColor());
            dialog.Show();

            var taskResult = await ssoSvc.GetSSOTokenAsync(CTS.Token, searchKey);
            taskResult
                .OnSuccess(response =>
                {
                    // Only the first entry of the response is used. A null response or empty data
                    // shows the error dialog instead of opening anything.
                    if (response?.data != null && response.data.Count > 0)
                    {
                        string Url = response.data[0].Url;
                        Intent intent = new Intent(activity, typeof(BasicWebViewActivity));
                        intent.PutExtra("title", "Home and Community Based Services");
                        intent.PutExtra("hasHeaders", false);
                        intent.PutExtra("url", Url);
                        activity.StartActivity(intent);
                    }
                    else
                    {
                        DisplayErroe();
                        Console.WriteLine("Error in MainSearchTableSource.cs -> Error with SSO Token response");
                    }
                    dialog.Dismiss();
                })
                .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(activity))
                .OnError(obj =>
                {
                    dialog.Dismiss();
                    // The error dialog is shown only when the token request was not cancelled.
                    if (!CTS.IsCancellationRequested)
                        DisplayErroe();
                });
        }
        //Rally HCCE Services
        public async void DeepLinkToRally(string searchKey)
        {
            // Follows the same token flow as AEMLinkToWebview, but on success it shows a
            // confirmation dialog and then opens the external browser rather than the in-app web
            // view.
            var CTS = new CancellationTokenSource();
            var dialog = AlertUtils.DisplayLoadingDialog(activity, Localization.SharedLocalization.GetString("Common_Loading..."), BrandManager.GetPrimaryAccentColor());
            dialog.Show();
            var taskResult = await ssoSvc.GetSSOTokenAsync(CTS.Token, searchKey);
            taskResult
                .OnSuccess(response =>
                {
                    if (response?.data != null && response.data.Count > 0)
                    {
                        // Only the first entry's URL is offered. An empty URL is rejected later by
                        // goToWebView, which then shows the error dialog.
                        string Url = response.data[0].Url;
                        DisplayRallyCofirmationDialog(Url);
                    }
                    else
                    {
                        DisplayErroe();
                        Console.WriteLine("Error in MainSearchTableSource.cs -> Error with SSO Token response");
                    }
                    dialog.Dismiss();
                })
                .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(activity))
                .OnError(obj =>
                {
                    dialog.Dismiss();
                    if (!CTS.IsCancellationRequested)
                        DisplayErroe();
                });
        }
               

        /// <summary>
        /// Asks before leaving the app. The analytics state is recorded when the dialog is built,
        /// so it counts showings, not acceptances.
        /// </summary>
        private void DisplayRallyCofirmationDialog(string url)
        {
            var builder = new AlertDialog.Builder(activity);
            builder.SetMessage(Localization.SharedLocalization.GetString("HCCE_Rally_Action_Message"));

            builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Continue"), (senderAlert, args) =>
            {
                // Goes through the checking overload, so a null or empty URL leads to the error
                // dialog instead of a browser launch.
                goToWebView(url);
            });

            builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), (senderAlert, args) =>
            {
                doNothing();
            });
            Com.Adobe.Mobile.Analytics.TrackState("health4me:rally hcce care cost", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:rally hcce care cost"));
            builder.Create().Show();
        }

        /// <summary>
        /// Shows a server-communication error with a single cancel button, which only closes it.
        /// </summary>
        private void DisplayErroe()
        {
            var builder = new AlertDialog.Builder(activity);
            builder.SetMessage(Localization.SharedLocalization.GetString("Common_ErrorCommunicatingWithServer"));
            builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), (senderAlert, args) =>
            {
                doNothing();
            });
            builder.Create().Show();
        }

        private void goToWebView(string url)
        {
            // A null or empty URL shows the error dialog instead of launching. For example, a
            // sign-on response whose URL is "" ends here.
            if (url != null && url.Length > 0)
            {
                Intent browserIntent = new Intent(Intent.ActionView);
                browserIntent.SetData(Android.Net.Uri.Parse(url));
                activity.StartActivity(browserIntent);
            }
            else
            {
                DisplayErroe();
            }
        }
    }
}

/*
 * Runs the provider search step of a care path in either facility or physician mode, and drives a
 * WebView page that shows the results. When the view is created it takes the WebView held by
 * Estimate_Care_Cost_WebView_Utils, moves it into this layout and starts an async request that
 * fills defaultFilterOptions with the step's server-side search defaults. The search button turns
 * the typed names plus either the user's filter selections or those defaults into a javascript:
 * call on the page. Page events arrive through the EstimateCareCostDelegates callbacks and become
 * further page calls, a dialer intent, session handling or a fragment swap. Filter state travels
 * to ECC_SearchOptionsFragment in a Bundle and comes back under the same keys that OnCreate reads.
 */
using System;
using Android.OS;
using Android.Views;

using Android.Content;
using Android.Widget;
using Android.App;

using Android.Support.V4.App;

using System.Threading.Tasks;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Support.V7.App;
using Android.Webkit;
using static Android.Webkit.WebView;
using Android.Gms.Common.Apis;
using Android.Gms.Common;
using Android.Net;
using Android.Locations;
using Android.Gms.Location;
using System.Linq;
using CrossCarrier.Model;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Support.Design.Widget;

namespace CrossCarrier.Droid
{
    public class ECC_ProviderSearchFragment : ECC_AbstractFragment, EstimateCareCostDelegates
    {
        LinearLayout lnrFacilitySearchLayout;
        LinearLayout lnrPhysicianSearchLayout;
        /// <summary>
        /// Taken from the "stepNumber" argument and used in the search-options URL;
        /// VIEW_PROFILE_CLICK and VIEW_HIQ_CLICK notifications overwrite it, and later Bundles
        /// carry the new value.
        /// </summary>
        string mStepNumber;
        Button filterOptionsBtn;
        Button searchProviderBtn;
        EditText edtLastName, edtFirstName, edtFacility;
        /// <summary>
        /// Captured from page notifications and handed to the profile fragment once the page
        /// reports that the profile view is ready; only VIEW_HIQ_CLICK sets mRating.
        /// </summary>
        string mFullName, mGroup, mRating;
        string carePathName;
        ImageButton clearLNBtn, clearFacilityBtn;
        /// <summary>
        /// Chooses the visible input layout, the page function that a search calls
        /// (filterFacilities or filterPhysicians) and which default list supplies the speciality.
        /// </summary>
        private Boolean isFacility;
        /// <summary>
        /// Holds the server defaults under fixed keys: "radius" as a string, and "sex",
        /// "languages", "specialities" and "facilityTypes" as string arrays or null. A new
        /// dictionary is made in each OnCreateView, so it stays empty until the request finishes.
        /// </summary>
        Dictionary<string, Object> defaultFilterOptions;

        /// <summary>
        /// Stays -1 unless the arguments come from the options screen, and is passed back to that
        /// screen unchanged.
        /// </summary>
        private int defaultDistanceIndex = -1;
        /// <summary>
        /// Selections returned from the options screen. If any one of the four is non-empty, a
        /// search uses these values and none of the server defaults.
        /// </summary>
        string selectedDistanceIndex;
        string selectedGenderIndex;
        string selectedLanguageIndex;
        string selectedSpecialities;
        List<FilterOption> genderList;
        List<FilterOption> languageList;
        List<FilterOption> distanceList;
        /// <summary>
        /// Last physician sort key from the page; the facility sort branch uses a local variable of
        /// the same name, so it does not change this field.
        /// </summary>
        string sortyByName;
        /// <summary>
        /// Identifiers of the provider the page last reported; pidd is later forwarded when the
        /// facility profile opens.
        /// </summary>
        string providerid = "", addressid = "", pidd = "", groupid = "", grouppidd = "";
        int filterCount = 0;

        bool isFromSearchOptions = false;

        /// <summary>
        /// Host activity. The cast in OnCreateView throws InvalidCastException if this fragment is
        /// hosted by any other activity type.
        /// </summary>
        TermsofUseActivity termsofUseActivity;
        LinearLayout fragmentContainer;
        Estimate_Care_Cost_WebView_Utils mWebviewClient;
        WebView webView;
        private Bundle args;
        public override void OnCreate(Bundle savedInstanceState)
        {
            // Arguments can be null when the fragment is made without a Bundle; the fields then
            // keep their defaults, so the step number is null and the mode is physician.
            args = this.Arguments;
            if (args != null)
            {
                isFacility = args.GetBoolean("isFacility", false);
                mStepNumber = args.GetString("stepNumber");
                isFromSearchOptions = args.GetBoolean("isFromSearchOptions", false);
                // Selections are read only when returning from the options screen, so on a first
                // open they stay null and a search falls back to the server defaults.
                if (isFromSearchOptions)
                {
                    selectedDistanceIndex = args.GetString("selectedDistanceIndex");
                    selectedLanguageIndex = args.GetString("selectedLanguageIndex");
                    selectedGenderIndex = args.GetString("selectedGenderIndex");
                    selectedSpecialities = args.GetString("selectedSpecialities");
                    // GetInt yields 0, not -1, if the key is absent in a Bundle that was marked as
                    // coming from the options screen.
                    defaultDistanceIndex = args.GetInt("defaultDistanceIndex");
                }

            }

            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            // Inflated with no parent, so layout parameters from a parent are not applied to the
            // root.
            var view = inflater.Inflate(Resource.Layout.ECC_Provider_Search_Layout, null);

            filterOptionsBtn = view.FindViewById<Button>(Resource.Id.filterOptionsBtn);

            filterOptionsBtn.Click += filterOptionsBtnclciked;

            searchProviderBtn = view.FindViewById<Button>(Resource.Id.searchProviderBtn);

            searchProviderBtn.Click += searchProviderBtnclciked;

            lnrFacilitySearchLayout = view.FindViewById<LinearLayout>(Resource.Id.lnrFacilitySearchLayout);
            lnrPhysicianSearchLayout = view.FindViewById<LinearLayout>(Resource.Id.lnrPhysicianSearchLayout);

            clearFacilityBtn = view.FindViewById<ImageButton>(Resource.Id.clearFacilityBtn);

            edtLastName = view.FindViewById<EditText>(Resource.Id.edtLastName);
            edtFirstName = view.FindViewById<EditText>(Resource.Id.edtFirstName);
            edtFacility = view.FindViewById<EditText>(Resource.Id.edtFacility);
            fragmentContainer = view.FindViewById<LinearLayout>(Resource.Id.fragmentContainer);
            termsofUseActivity = (TermsofUseActivity)Activity;
            mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new Android.Webkit.WebView(Activity));
            BrandManager.SetStandardPositiveButtonDrawable(filterOptionsBtn, termsofUseActivity);
            BrandManager.SetStandardPositiveButtonDrawable(searchProviderBtn, termsofUseActivity);
            defaultFilterOptions = new Dictionary<string, Object>();
            mWebviewClient.setCurrentContext(termsofUseActivity);
            if (fragmentContainer.ChildCount == 0)
            {
                fragmentContainer.RemoveAllViews();
            }
            // A View can have only one parent, and AddView throws if the WebView is still attached
            // to another screen's container, so it is detached first.
            webView = mWebviewClient.webView;
            if (webView.Parent != null)
                ((ViewGroup)webView.Parent).RemoveView(webView);

            fragmentContainer.AddView(webView);

            BrandManager.SetStandardPositiveButtonDrawable(filterOptionsBtn, Activity);
            BrandManager.SetStandardPositiveButtonDrawable(searchProviderBtn, Activity);

            // Only facility mode changes visibility; in physician mode the layout keeps the
            // visibility set in its XML.
            if (isFacility)
            {
                lnrPhysicianSearchLayout.Visibility = ViewStates.Gone;
                lnrFacilitySearchLayout.Visibility = ViewStates.Visible;
            }

            // Not awaited: the view is returned before the defaults arrive. A search tapped
            // earlier finds defaultFilterOptions empty and sends empty speciality, distance,
            // gender and language values.
            GetDefaultOptions();
            return view;
        }

        /// <summary>
        /// Async void, so the caller cannot await it; the task it awaits catches every exception
        /// itself.
        /// </summary>
        public async void GetDefaultOptions()
        {
            await GetDefaultOptionsAsyncTask();
        }

        /// <summary>
        /// Fetches the step's search defaults as JSON. The same URL is used to look up WebView
        /// cookies, so the request carries the page's session.
        /// </summary>
        public async Task GetDefaultOptionsAsyncTask()
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/carepaths/carepath-home/step-" + mStepNumber + "/searchoptions/");

                request.Method = "GET";
                request.Accept = "application/json";
                request.Headers.Add("mobileapp", "true");
                request.Headers.Add("Cookie", CookieManager.Instance.GetCookie(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/carepaths/carepath-home/step-" + mStepNumber + "/searchoptions/"));

                // GetResponseAsync throws WebException for a non-success HTTP status; that
                // exception reaches the catch below.
                var response = await request.GetResponseAsync();
                using (var responseStream = response.GetResponseStream())
                {
                    using (var reader = new StreamReader(responseStream))
                    {
                        var output = await reader.ReadToEndAsync();

                        // Newtonsoft deserializes JSON arrays into this object dictionary as
                        // JArray and JSON strings as string, which is why the casts and
                        // ToStringArray below are needed.
                        var jsonOutput = JsonConvert.DeserializeObject<Dictionary<string, Object>>(output);
                        if (jsonOutput != null)
                        {
                            // Stored as the deserialized object with no conversion, unlike the
                            // keys that follow.
                            var affiliationStatus = jsonOutput.ContainsKey("affiliatedOnly") ? jsonOutput["affiliatedOnly"] : null;

                            defaultFilterOptions.Add("affiliatedOnly", affiliationStatus);
                            // A value that is not a JSON string, such as a number, makes the cast
                            // throw. The catch then leaves the dictionary holding only the keys
                            // added before it.
                            defaultFilterOptions.Add("sortBy", (String)(jsonOutput.ContainsKey("sortBy") ? jsonOutput["sortBy"] : null));
                            defaultFilterOptions.Add("perPage", (String)(jsonOutput.ContainsKey("perPage") ? jsonOutput["perPage"] : null));
                            defaultFilterOptions.Add("address", (String)(jsonOutput.ContainsKey("address") ? jsonOutput["address"] : null));
                            defaultFilterOptions.Add("radius", (String)(jsonOutput.ContainsKey("radius") ? jsonOutput["radius"] : null));
                            defaultFilterOptions.Add("zipcode", (String)(jsonOutput.ContainsKey("zipcode") ? jsonOutput["zipcode"] : null));
                            defaultFilterOptions.Add("physicianFirstName", (String)(jsonOutput.ContainsKey("physicianFirstName") ? jsonOutput["physicianFirstName"] : null));
                            defaultFilterOptions.Add("physicianLastName", (String)(jsonOutput.ContainsKey("physicianLastName") ? jsonOutput["physicianLastName"] : null));
                            defaultFilterOptions.Add("facilityName", (String)(jsonOutput.ContainsKey("facilityName") ? jsonOutput["facilityName"] : null));
                            // For example, a JSON value of ["A","B"] becomes a string array of
                            // length 2, and a missing key becomes null.
                            defaultFilterOptions.Add("specialities", ToStringArray(jsonOutput.ContainsKey("specialities") ? jsonOutput["specialities"] : null));
                            defaultFilterOptions.Add("sex", ToStringArray(jsonOutput.ContainsKey("sex") ? jsonOutput["sex"] : null));
                            defaultFilterOptions.Add("languages", ToStringArray(jsonOutput.ContainsKey("languages") ? jsonOutput["languages"] : null));
                            defaultFilterOptions.Add("facilityTypes", ToStringArray(jsonOutput.ContainsKey("facilityTypes") ? jsonOutput["facilityTypes"] : null));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }


        }


        /// <summary>
        /// Converts a JArray to string[], passes an existing string[] through, and gives null for
        /// anything else, including null, a plain string or a number.
        /// </summary>
        private static string[] ToStringArray(object value)
        {
            var array = value as JArray;
            return array != null ? array.ToObject<string[]>() : value as string[];
        }

        /// <summary>
        /// Hands the defaults (as JSON), the mode, the step and the current selections to the
        /// options fragment. The WebView is detached first so the next screen can attach it.
        /// </summary>
        public void filterOptionsBtnclciked(object sender, EventArgs e)
        {
            string jsonString = JsonConvert.SerializeObject(defaultFilterOptions);
            fragmentContainer.RemoveView(webView);
            Android.Support.V4.App.FragmentTransaction transaction = termsofUseActivity.SupportFragmentManager.BeginTransaction();
            ECC_SearchOptionsFragment optionsFragment = new ECC_SearchOptionsFragment();
            Bundle args = new Bundle();
            args.PutString("stepNumber", mStepNumber);
            args.PutString("filterOptions", JsonConvert.SerializeObject(defaultFilterOptions));
            args.PutBoolean("isFacility", isFacility);
            args.PutString("selectedDistanceIndex", selectedDistanceIndex);
            args.PutString("selectedLanguageIndex", selectedLanguageIndex);
            args.PutString("selectedGenderIndex", selectedGenderIndex);
            args.PutString("selectedSpecialities", selectedSpecialities);
            args.PutInt("defaultDistanceIndex", defaultDistanceIndex);
            optionsFragment.Arguments = args;
            // Replaces whatever fills earContainer; coming back creates a new instance of this
            // fragment whose OnCreate reads the returned Bundle.
            transaction.Replace(Resource.Id.earContainer, optionsFragment);
            transaction.Commit();

        }

        public void searchProviderBtnclciked(object sender, EventArgs e)
        {
            handleProviderSearch();
        }

        /// <summary>
        /// Makes a value safe to embed between single quotes in a javascript: URL. Null gives "".
        /// For example, O'Neil becomes O\'Neil and a newline becomes \n.
        /// </summary>
        private static string EscapeJsString(string value)
        {
            if (value == null)
                return "";
            var builder = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '\'': builder.Append("\\'"); break;
                    case '"': builder.Append("\\\""); break;
                    // Written as the hex escape \x25 so no literal percent sign appears in the
                    // URL, while the script still receives "%".
                    case '%': builder.Append("\\x25"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    // U+2028 and U+2029 count as line terminators inside JavaScript string
                    // literals, so left raw they would end the literal.
                    case '\u2028': builder.Append("\\u2028"); break;
                    case '\u2029': builder.Append("\\u2029"); break;
                    default: builder.Append(c); break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds a page call from the name fields plus filter values and runs it in the loaded
        /// page. filterFacilities takes name, speciality and distance; filterPhysicians takes first
        /// name, last name, speciality, distance, gender and language.
        /// </summary>
        private void handleProviderSearch()
        {
            string url = "";
            // One non-empty selection is enough to pick this branch. For example, with only a
            // distance of "10" chosen, the speciality, gender and language arguments are sent as
            // empty strings.
            if (!String.IsNullOrEmpty(selectedDistanceIndex) || !String.IsNullOrEmpty(selectedLanguageIndex) || !String.IsNullOrEmpty(selectedGenderIndex) || !String.IsNullOrEmpty(selectedSpecialities))
            {
                var selectedDistance = !String.IsNullOrEmpty(selectedDistanceIndex) ? selectedDistanceIndex : "";
                var selectedLanguage = !String.IsNullOrEmpty(selectedLanguageIndex) ? selectedLanguageIndex : "";
                var selectedGender = !String.IsNullOrEmpty(selectedGenderIndex) ? selectedGenderIndex : "";
                var selectedSpeciality = !String.IsNullOrEmpty(selectedSpecialities) ? selectedSpecialities : "";
                if (isFacility)
                {
                    url = "javascript:filterFacilities('" + EscapeJsString(edtFacility.Text.ToString()) + "','" + EscapeJsString(selectedSpeciality) + "','" + EscapeJsString(selectedDistance) + "')";
                }
                else
                {
                    url = "javascript:filterPhysicians('" + EscapeJsString(edtFirstName.Text.ToString()) + "','" + EscapeJsString(edtLastName.Text.ToString()) + "','" + EscapeJsString(selectedSpeciality) + "','" + EscapeJsString(selectedDistance) + "','" + EscapeJsString(selectedGender) + "','" + EscapeJsString(selectedLanguage) + "')";
                }
            }
            else
            {
                // Uses only the first entry of each default list. For example, languages of
                // ["X","Y"] send "X", and a null or empty array sends "".
                if (defaultFilterOptions != null)
                {
                    // When "radius" is absent, the "" fallback passes the as-cast unchanged, so an
                    // empty distance is sent.
                    var defDistance = (defaultFilterOptions.ContainsKey("radius") ? defaultFilterOptions["radius"] : "") as String;
                    var defGender = (defaultFilterOptions.ContainsKey("sex") ? defaultFilterOptions["sex"] : null) as String[];
                    var defLang = (defaultFilterOptions.ContainsKey("languages") ? defaultFilterOptions["languages"] : null) as String[];
                    // Facility mode takes its speciality from "facilityTypes"; physician mode
                    // takes it from "specialities".
                    var defSpeciality = isFacility ? (defaultFilterOptions.ContainsKey("facilityTypes") ? defaultFilterOptions["facilityTypes"] : null) as String[] : (defaultFilterOptions.ContainsKey("specialities") ? defaultFilterOptions["specialities"] : null) as String[];


                    var defaultSpeciality = defSpeciality != null && defSpeciality.Count() > 0 ? defSpeciality[0] : "";
                    var defaultGender = "";
                    var defaultLanguage = "";
                    if (defGender != null && defGender.Count() > 0)
                    {
                        defaultGender = defGender[0];
                    }
                    if (defLang != null && defLang.Count() > 0)
                    {
                        defaultLanguage = defLang[0];
                    }

                    if (isFacility)
                    {
                        url = "javascript:filterFacilities('" + EscapeJsString(edtFacility.Text.ToString()) + "','" + EscapeJsString(defaultSpeciality) + "','" + EscapeJsString(defDistance) + "')";
                    }
                    else
                    {
                        url = "javascript:filterPhysicians('" + EscapeJsString(edtFirstName.Text.ToString()) + "','" + EscapeJsString(edtLastName.Text.ToString()) + "','" + EscapeJsString(defaultSpeciality) + "','" + EscapeJsString(defDistance) + "','" + EscapeJsString(defaultGender) + "','" + EscapeJsString(defaultLanguage) + "')";
                    }
                }
            }
            // A javascript: URL runs the script in the page the WebView already has loaded, and
            // does not navigate away from it.
            webView.LoadUrl(url);


        }
        /// <summary>
        /// The page's load error text is passed to AlertUtils.DisplayLoadingDialog on the host
        /// activity.
        /// </summary>
        public void handleWebViewFailureLoading(string error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        public void hcceErrorReceived(string error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        /// <summary>
        /// Dispatches on the notification's element name. Most checks are substring matches tested
        /// in order, so an element containing several markers takes the first matching branch; the
        /// facility sort check is an exact, case-insensitive match. A missing data key becomes "".
        /// </summary>
        public void hcceNotificationReceived(NotificationDTO notificationData)
        {
            System.Collections.Generic.Dictionary<string, string> notificationDateDictionary = notificationData.getData();
            string element = notificationData.getElement();
            if (element.Contains("CHOOSE_PROVIDER_CLICK"))
            {
                // These ids are kept in fields and also passed straight back to the page's
                // chooseProvider function.
                providerid = (notificationDateDictionary.ContainsKey("providerid") ? notificationDateDictionary["providerid"] : "");
                addressid = (notificationDateDictionary.ContainsKey("addressid") ? notificationDateDictionary["addressid"] : "");
                pidd = (notificationDateDictionary.ContainsKey("pidd") ? notificationDateDictionary["pidd"] : "");
                groupid = (notificationDateDictionary.ContainsKey("groupid") ? notificationDateDictionary["groupid"] : "");
                grouppidd = (notificationDateDictionary.ContainsKey("grouppidd") ? notificationDateDictionary["grouppidd"] : "");
                string chooseProvider = "javascript:chooseProvider('" + EscapeJsString(providerid) + "','" + EscapeJsString(addressid) + "','" + EscapeJsString(pidd) + "','" + EscapeJsString(groupid) + "','" + EscapeJsString(grouppidd) + "')";

                webView.LoadUrl(chooseProvider);
            }
            else if (element.Contains("SORT_PHYSICIANS_CLICK"))
            {
                // The physician sort branch's Contains test runs first, so any element containing
                // SORT_PHYSICIANS_CLICK is handled there before the facility sort check.
                sortyByName = (notificationDateDictionary.ContainsKey("sortBy") ? notificationDateDictionary["sortBy"] : "");
                string selectedSotBy = "javascript:sortPhysicianList('" + EscapeJsString(sortyByName) + "')";

                webView.LoadUrl(selectedSotBy);
            }
            else if (string.Equals(element, "SORT_FACILITIES_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                string sortyByName = (notificationDateDictionary.ContainsKey("sortBy") ? notificationDateDictionary["sortBy"] : "");
                string selectedSotBy = "javascript:sortFacilityList('" + EscapeJsString(sortyByName) + "')";

                webView.LoadUrl(selectedSotBy);
            }
            else if (element.Contains("VIEW_PROFILE_CLICK"))
            {
                // Stores the step, ids, name and group so that hcceViewReady can fill the profile
                // fragment's Bundle when the page reports the profile view. mRating is left as set
                // by an earlier VIEW_HIQ_CLICK, or null.
                mStepNumber = (notificationDateDictionary.ContainsKey("stepNumber") ? notificationDateDictionary["stepNumber"] : "");
                providerid = (notificationDateDictionary.ContainsKey("providerid") ? notificationDateDictionary["providerid"] : "");
                addressid = (notificationDateDictionary.ContainsKey("addressid") ? notificationDateDictionary["addressid"] : "");
                pidd = (notificationDateDictionary.ContainsKey("pidd") ? notificationDateDictionary["pidd"] : "");
                groupid = (notificationDateDictionary.ContainsKey("groupid") ? notificationDateDictionary["groupid"] : "");
                grouppidd = (notificationDateDictionary.ContainsKey("grouppidd") ? notificationDateDictionary["grouppidd"] : "");
                mFullName = (notificationDateDictionary.ContainsKey("fullName") ? notificationDateDictionary["fullName"] : "");
                mGroup = (notificationDateDictionary.ContainsKey("group") ? notificationDateDictionary["group"] : "");
                string viewProfile = "javascript:viewProfile('" + EscapeJsString(mStepNumber) + "','" + EscapeJsString(providerid) + "','" + EscapeJsString(addressid) + "','" + EscapeJsString(pidd) + "','" + EscapeJsString(groupid) + "','" + EscapeJsString(grouppidd) + "')";
                webView.LoadUrl(viewProfile);
            }
            else if (element.Contains("VIEW_HIQ_CLICK"))
            {

                string providerhiqurl = (notificationDateDictionary.ContainsKey("providerhiqurl") ? notificationDateDictionary["providerhiqurl"] : "");
                // Same capture as the profile branch, plus the rating; the page's viewhiq function
                // receives the step and the five ids.
                mStepNumber = (notificationDateDictionary.ContainsKey("stepNumber") ? notificationDateDictionary["stepNumber"] : "");
                providerid = (notificationDateDictionary.ContainsKey("providerid") ? notificationDateDictionary["providerid"] : "");
                addressid = (notificationDateDictionary.ContainsKey("addressid") ? notificationDateDictionary["addressid"] : "");
                pidd = (notificationDateDictionary.ContainsKey("pidd") ? notificationDateDictionary["pidd"] : "");
                groupid = (notificationDateDictionary.ContainsKey("groupid") ? notificationDateDictionary["groupid"] : "");
                grouppidd = (notificationDateDictionary.ContainsKey("grouppidd") ? notificationDateDictionary["grouppidd"] : "");
                mFullName = (notificationDateDictionary.ContainsKey("fullName") ? notificationDateDictionary["fullName"] : "");
                mGroup = (notificationDateDictionary.ContainsKey("group") ? notificationDateDictionary["group"] : "");
                mRating = (notificationDateDictionary.ContainsKey("rating") ? notificationDateDictionary["rating"] : "");

                string viewHIQProfile = "javascript:viewhiq('" + EscapeJsString(mStepNumber) + "','" + EscapeJsString(providerid) + "','" + EscapeJsString(addressid) + "','" + EscapeJsString(pidd) + "','" + EscapeJsString(groupid) + "','" + EscapeJsString(grouppidd) + "')";
                webView.LoadUrl(viewHIQProfile);
            }
            else if (element.Contains("PHONE_NUMBER_CLICK"))
            {
                // ActionDial opens the dialer with the number filled in and places no call. A
                // missing "phone" key produces the bare "tel:" URI.
                var phoneNumber = (notificationDateDictionary.ContainsKey("phone") ? notificationDateDictionary["phone"] : "");
                var uri = Android.Net.Uri.Parse("tel:" + phoneNumber);
                var intent = new Intent(Intent.ActionDial, uri);
                StartActivity(intent);

            }
            else if (element.Contains("SESSION_END_ERROR"))
            {
                // Session end and timeout are handed to the host activity.
                termsofUseActivity.handleSessionEndErrorNotification();
            }
            else if (element.Contains("TIMEOUT_COMPLETE"))
            {
                termsofUseActivity.handleTimeOutCompleteNotification();
            }

        }

        /// <summary>
        /// Back is forwarded to the page's makeChange function rather than handled by popping
        /// fragments here.
        /// </summary>
        public override void handleBackButton()
        {
            webView.LoadUrl("javascript:makeChange()");
        }

        /// <summary>
        /// The page reports which view it reached, and viewid chooses the next native screen. Each
        /// branch detaches the WebView before replacing this fragment so the new screen can attach
        /// it. An unknown or missing viewid does nothing.
        /// </summary>
        public void hcceViewReady( string webviewName, System.Collections.Generic.Dictionary<string, string> data )
        {
                string viewid = data.ContainsKey("viewid") ? data["viewid"] : "";

            // Physician profile: tier and line fields come from this callback's data, while the
            // name, group and rating come from the earlier click notification. Missing keys are
            // sent as "".
            if (string.Equals(viewid, "physicianmoreinfo", StringComparison.OrdinalIgnoreCase))
            {
                    fragmentContainer.RemoveView(webView);
                    ECC_ProviderProfileFragment providerMoreinfofragment = new ECC_ProviderProfileFragment();
                    Bundle morInfoargs = new Bundle();
                    morInfoargs.PutString("stepNumber", mStepNumber);
                    morInfoargs.PutString("getFullName", mFullName);
                    morInfoargs.PutString("getGroup", mGroup);
                    morInfoargs.PutString("getRating", mRating);
                    morInfoargs.PutString("tier1", data.ContainsKey("tier1") ? data["tier1"] : "");
                    morInfoargs.PutString("line1", data.ContainsKey("line1") ? data["line1"] : "");
                    morInfoargs.PutString("line2", data.ContainsKey("line2") ? data["line2"] : "");
                    morInfoargs.PutString("line3", data.ContainsKey("line3") ? data["line3"] : "");
                    morInfoargs.PutString("line4", data.ContainsKey("line4") ? data["line4"] : "");
                    morInfoargs.PutString("line5", data.ContainsKey("line5") ? data["line5"] : "");
                    morInfoargs.PutString("qeCode", data.ContainsKey("qeCode") ? data["qeCode"] : "");
                    morInfoargs.PutString("isStateOfOhio", data.ContainsKey("isStateOfOhio") ? data["isStateOfOhio"] : "");
                    morInfoargs.PutString("isSelectArrow", data.ContainsKey("isSelectArrow") ? data["isSelectArrow"] : "");
                    morInfoargs.PutString("csQualityBriefDesc", data.ContainsKey("csQualityBriefDesc") ? data["csQualityBriefDesc"] : "");
                    providerMoreinfofragment.Arguments = morInfoargs;
                    ReplaceFragment(providerMoreinfofragment, "ECC_ProviderProfileFragment");
         }

            else if (string.Equals(viewid, "facilitymoreinfo", StringComparison.OrdinalIgnoreCase))
         {
                fragmentContainer.RemoveView(webView);
                ECC_ProviderProfileFragment facilityMoreinfofragment = new ECC_ProviderProfileFragment();
                Bundle facilityMorInfoargs = new Bundle();
                facilityMorInfoargs.PutBoolean("isFacility", true);
                facilityMorInfoargs.PutString("pidd", pidd);
                facilityMorInfoargs.PutString("stepNumber", mStepNumber);
                facilityMorInfoargs.PutString("getFullName", mFullName);
                facilityMorInfoargs.PutString("getGroup", mGroup);
                facilityMorInfoargs.PutString("getRating", mRating);
                facilityMoreinfofragment.Arguments = facilityMorInfoargs;
                ReplaceFragment(facilityMoreinfofragment, "ECC_ProviderProfileFragment");
         }
            else if (string.Equals(viewid, "carepathhome", StringComparison.OrdinalIgnoreCase))
         {
                    // The page's "personalized" and "dynamicPageTitle" values go to the estimate
                    // detail screen; this local carePathName is separate from the field of the
                    // same name.
                    string chosenPath = data.ContainsKey("personalized") ? data["personalized"] : "";
                    string carePathName = data.ContainsKey("dynamicPageTitle") ? data["dynamicPageTitle"] : "";
                    fragmentContainer.RemoveView(webView);
                    ECC_EstimateDetailFragment estimateFragment = new ECC_EstimateDetailFragment();
                    Bundle txtArgs = new Bundle();
                    txtArgs.PutString("carePathName", carePathName);
                    txtArgs.PutString("isPersonalized", chosenPath);
                    estimateFragment.Arguments = txtArgs;
                    ReplaceFragment(estimateFragment, "ECC_EstimateDetailFragment");

         }
            else if (string.Equals(viewid, "savedialog", StringComparison.OrdinalIgnoreCase))
         {
                fragmentContainer.RemoveView(webView);
                ECC_SavedEstimateFragment saveEstimateFragment = new ECC_SavedEstimateFragment();
                ReplaceFragment(saveEstimateFragment, "ECC_SavedEstimateFragment");
         }
        }
    }
}

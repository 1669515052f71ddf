/*
 * Lets the user pick a distance, gender, language and a specialty or location type for a provider
 * search, then hands the choices to ECC_ProviderSearchFragment. OnCreate reads the bundle:
 * facility mode, step number and saved filters. OnCreateView binds the editors and calls
 * GetAllSearchOptions. That call fetches the option lists for the current step as JSON, stores
 * them here and in the hosting TermsofUseActivity, turns saved codes into list positions with
 * getFilterIndex and fills the editors. handleBackButton reverses that mapping, turning the chosen
 * positions back into codes or ids, and replaces this fragment with the search fragment.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using Java.Lang;
using Android.Support.V4.App;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using Android.Graphics.Drawables;

using Integer = Java.Lang.Integer;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using CrossCarrier.Enums;

namespace CrossCarrier.Droid
{
  [Activity(Label = "ECC_SearchOptionsFragment")]
  public class ECC_SearchOptionsFragment : ECC_AbstractFragment
  {
    #region Globals
    private Estimate_Care_Cost_WebView_Utils mWebviewClient;
    private TermsofUseActivity termsofUseActivity;
    Bundle args;

    Button doneBtn;
    Button resetFilterBtn;
    HCCEEditText specialityEdt;
    HCCEEditText distanceEdt;
    HCCEEditText genderEdt;
    HCCEEditText languageEdt;
    TextView genderLabel;
    TextView languageLabel;
    TextView specialityLabel;

    string mStepNumber;

    /// <summary>
    /// Option lists keyed by "zipOptions", "genderList", "languageList" and either "facilityTypes"
    /// or "specialtyGroupOption", filled from the server response in GetAllSearchOptionsAsyncTask.
    /// </summary>
    public Dictionary<string, List<FilterOption>> allSearchOptions;
    /// <summary>
    /// The map built from the last response; getAllSearchOptions returns it, and it stays null
    /// until a fetch succeeds.
    /// </summary>
    public Dictionary<string, List<FilterOption>> returnMap;

    Dictionary<string, object> defaultSearchOptions;

    /// <summary>
    /// True when searching for locations rather than providers. It hides gender and language and
    /// swaps the speciality list for facility types.
    /// </summary>
    bool isFacility = false;
    List<FilterOption> specialityList;
    List<FilterOption> genderList;
    List<FilterOption> languageList;
    List<FilterOption> distanceList;

    /// <summary>
    /// Positions into the matching lists, where -1 means no match was found; handleBackButton turns
    /// them back into codes or ids.
    /// </summary>
    int selectedDistanceIndex;
    int selectedGenderIndex;
    int selectedLanguageIndex;
    int selectedSpecialities;
    int defaultDistanceIndex;
    #endregion

    #region Android.App.Fragment Overrides
    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      args = Arguments;

      if (args != null)
      {
        isFacility = args.GetBoolean("isFacility");
        // The "filterOptions" extra holds JSON text, which is parsed into a string-keyed map of
        // untyped values.
        defaultSearchOptions = JsonConvert.DeserializeObject<Dictionary<string, object>>(args.GetString("filterOptions"));
        // mStepNumber becomes part of the request URL in GetAllSearchOptionsAsyncTask, so it has
        // to be read before the fetch starts.
        mStepNumber = args.GetString("stepNumber");
      }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      View view = inflater.Inflate(Resource.Layout.ecc_search_options_content_dordedex, null);

      genderLabel = view.FindViewById<TextView>(Resource.Id.genderLabel);
      languageLabel = view.FindViewById<TextView>(Resource.Id.languageLabel);
      specialityLabel = view.FindViewById<TextView>(Resource.Id.specialityTitle);
      specialityEdt = view.FindViewById<HCCEEditText>(Resource.Id.specialityEdt);
      distanceEdt = view.FindViewById<HCCEEditText>(Resource.Id.distanceEdt);
      genderEdt = view.FindViewById<HCCEEditText>(Resource.Id.genderEdt);
      languageEdt = view.FindViewById<HCCEEditText>(Resource.Id.languageEdt);

      resetFilterBtn = view.FindViewById<Button>(Resource.Id.reset_filter_btn);
      resetFilterBtn.Click += resetFilterBtnClicked;

      allSearchOptions = new Dictionary<string, List<FilterOption>>();
      // The host must be a TermsofUseActivity or this cast throws. The reference is used later to
      // share the fetched options and to swap fragments.
      termsofUseActivity = (TermsofUseActivity)Activity;
      BrandManager.SetStandardPositiveButtonDrawable(resetFilterBtn, termsofUseActivity);
      if (isFacility)
      {
        genderLabel.Visibility = ViewStates.Gone;
        genderEdt.Visibility = ViewStates.Gone;
        languageLabel.Visibility = ViewStates.Gone;
        languageEdt.Visibility = ViewStates.Gone;
        specialityLabel.Text = "Type Of Location";
      }
      else
      {
        specialityLabel.Text = "Type of Specialty";

      }

      if (allSearchOptions != null && allSearchOptions.LongCount() > 0)
      {
        if (args != null)
        {
          selectedDistanceIndex = args.GetInt("selectedDistanceIndex");
          selectedLanguageIndex = args.GetInt("selectedLanguageIndex");
          selectedGenderIndex = args.GetInt("selectedGenderIndex");
          selectedSpecialities = args.GetInt("selectedSpecialities");
          defaultDistanceIndex = args.GetInt("defaultDistanceIndex");
        }
        distanceList = allSearchOptions["zipOptions"];
        if (isFacility)
        {
          specialityList = allSearchOptions["facilityTypes"];
        }
        else
        {
          specialityList = allSearchOptions["specialtyGroupOption"];
        }

        genderList = allSearchOptions["genderList"];
        languageList = allSearchOptions["languageList"];
        populateSelectedOptions();
      }
      else
      {
        // The view is returned before the fetch finishes; the editors are filled once the response
        // has been parsed.
        GetAllSearchOptions();
      }
      return view;
    }
    #endregion

    #region ECC_SearchOptionsFragment functions

    /// <summary>
    /// async void so it can be started from OnCreateView without awaiting; exceptions inside the
    /// task are caught there.
    /// </summary>
    public async void GetAllSearchOptions()
    {
      await GetAllSearchOptionsAsyncTask();
    }

    /// <summary>
    /// Reset only clears the editor text. handleBackButton treats empty text as no selection, so
    /// every filter is dropped when the user leaves.
    /// </summary>
    public void resetFilterBtnClicked(object sender, EventArgs e)
    {
      populateDefaultFilterOptions();
    }


    public async Task GetAllSearchOptionsAsyncTask()
    {
      try
      {
        // The URL is the environment base plus the care-path step. With mStepNumber "3", for
        // example, the path ends in step-3/providerreference/.
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/carepaths/carepath-home/step-" + mStepNumber + "/providerreference/");
        request.Method = "GET";
        request.Accept = "application/json";
        request.Headers.Add("mobileapp", "true");
        // Sends the WebView's cookies for the same URL, so this request carries the session held
        // by the web content.
        request.Headers.Add("Cookie", Android.Webkit.CookieManager.Instance.GetCookie(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/carepaths/carepath-home/step-" + mStepNumber + "/providerreference/"));
        WebResponse response;

        response = await request.GetResponseAsync();
        using (var stm = response.GetResponseStream())
        {
          using (var reader = new StreamReader(stm))
          {

            string json = await reader.ReadToEndAsync();

            // The top-level object is read as a map of untyped values. Each list is turned back
            // into JSON with ToString and parsed again as FilterOption items. A missing key throws
            // KeyNotFoundException, which the catch below absorbs.
            var allOptions = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            List<FilterOption> languageDeserializedObjList = JsonConvert.DeserializeObject<List<FilterOption>>((allOptions["languageList"]).ToString());
            List<FilterOption> zipOptionsDeserializedObjList = JsonConvert.DeserializeObject<List<FilterOption>>((allOptions["zipOptions"]).ToString());
            List<FilterOption> genderListList = JsonConvert.DeserializeObject<List<FilterOption>>((allOptions["genderList"]).ToString());
            List<FilterOption> facilityTypeList = JsonConvert.DeserializeObject<List<FilterOption>>((allOptions["facilityTypes"]).ToString());
            List<FilterOption> specialtyDeserializedObjList = JsonConvert.DeserializeObject<List<FilterOption>>((allOptions["specialtyList"]).ToString());
            returnMap = new Dictionary<string, List<FilterOption>>();
            returnMap.Add("languageList", languageDeserializedObjList);
            returnMap.Add("zipOptions", zipOptionsDeserializedObjList);
            returnMap.Add("genderList", genderListList);
            // Only the list needed for the current mode is stored, which is why later lookups pick
            // the key by isFacility. The server's "specialtyList" is stored under
            // "specialtyGroupOption".
            if (isFacility)
            {
              returnMap.Add("facilityTypes", facilityTypeList);
            }
            else
            {
              returnMap.Add("specialtyGroupOption", specialtyDeserializedObjList);
            }

            allSearchOptions = returnMap;
            // Shares the fetched lists with the hosting activity.
            termsofUseActivity.allSearchOptions = allSearchOptions;
            distanceList = allSearchOptions["zipOptions"];
            genderList = allSearchOptions["genderList"];
            languageList = allSearchOptions["languageList"];
            if (isFacility)
            {
              specialityList = allSearchOptions["facilityTypes"];
            }
            else
            {
              specialityList = allSearchOptions["specialtyGroupOption"];
            }
            // Saved selections arrive as code strings. getFilterIndex turns them into positions
            // and gives -1 when args is null or the code matches nothing.
            selectedDistanceIndex = getFilterIndex(args?.GetString("selectedDistanceIndex"), FilterOptions.Distance);
            selectedGenderIndex = getFilterIndex(args?.GetString("selectedGenderIndex"), FilterOptions.Gender);
            selectedLanguageIndex = getFilterIndex(args?.GetString("selectedLanguageIndex"), FilterOptions.Language);
            populateSelectedOptions();
          }
        }
      }
      catch (System.Exception)
      {
      }
    }

    public void populateDefaultFilterOptions()
    {
      genderEdt.Text = "";
      languageEdt.Text = "";
      specialityEdt.Text = "";
      distanceEdt.Text = "";
    }

    /// <summary>
    /// Searches the list chosen by filter, in order and ignoring case, for an option whose code
    /// equals code, and returns the first matching position or -1. For example, "FEMALE" against a
    /// gender list whose second entry has code "female" returns 1. Speciality has no list here and
    /// always gives -1.
    /// </summary>
    private int getFilterIndex(string code, FilterOptions filter)
    {
      int returnIndex = -1;
      int count;
      List<FilterOption> localList;
      switch (filter)
      {
        case FilterOptions.Distance:
          localList = distanceList;
          break;
        case FilterOptions.Gender:
          localList = genderList;
          break;
        case FilterOptions.Language:
          localList = languageList;
          break;

        default:
          return -1;
      }

      // localList must already have been set by the fetch; a null list throws here.
      count = localList.Count();
      for (int i = 0; i < count; i++)
      {
        FilterOption opt = localList[i];
        if (code != null && string.Equals(code, opt.getCode(), StringComparison.OrdinalIgnoreCase))
        {
          returnIndex = i;
          break;
        }
      }

      return returnIndex;
    }

    /// <summary>
    /// Maps each code in specialities to its position in specialityList, ignoring case. Null or
    /// unmatched codes add nothing, so the result can be shorter than the input: codes {"b","x"}
    /// against a list coded a, b, c give [1].
    /// </summary>
    private List<Integer> getPositionBasedList(string[] specialities, List<FilterOption> specialityList)
    {
      var returnList = new List<Integer>(specialities.Length);
      for (int i = 0; i < specialities.Length; i++)
      {
        string specialityCode = specialities[i];
        for (int count = 0; count < specialityList.Count; count++)
        {
          FilterOption opt = specialityList[count];
          if (specialityCode != null && string.Equals(opt.getCode(), specialityCode, StringComparison.OrdinalIgnoreCase))
          {
            // Each position is boxed as a Java Integer through a Java.Lang.Object conversion.
            returnList.Add((Integer)(Java.Lang.Object)count);
            break;
          }
        }
      }
      return returnList;
    }

    /// <summary>
    /// Gives each editor its list, preselected position and placeholder. The speciality editor
    /// always starts at position 0 and gets two extra flags.
    /// </summary>
    private void populateSelectedOptions()
    {
      distanceEdt.init(selectedDistanceIndex, distanceList, "Select Distance");
      genderEdt.init(selectedGenderIndex, genderList, "Select Gender");
      languageEdt.init(selectedLanguageIndex, languageList, "Select Language");
      specialityEdt.init(0, specialityList, "Choose Speciality", true, true);


    }


    /// <summary>
    /// Runs on back navigation: it captures the current picks and replaces the content frame with
    /// ECC_ProviderSearchFragment carrying them.
    /// </summary>
    public override void handleBackButton()
    {
      //Get s the Indexes in the Textbox
      selectedDistanceIndex = distanceEdt.getSelectedIndex();
      selectedLanguageIndex = languageEdt.getSelectedIndex();
      selectedGenderIndex = genderEdt.getSelectedIndex();
      selectedSpecialities = specialityEdt.getSelectedIndex();

      //Initialized with settings for Empty State(Not filled in the texbox)
      string selectedSpecialty = "";
      string selectedDistance = "";
      string selectedGender = "";
      string selectedLanguage = "";

      // if in the textbox there is speciality and/or distance, gender and language, we map their index accordingly and overwrite them here in the if statement
      if (specialityEdt.Text.Length > 0)
      {
        // An editor with text counts as a real selection. Its position indexes the list held in
        // this fragment, so the editor and the list must come from the same fetch.
        selectedSpecialty = specialityList[selectedSpecialities].getId();
      }

      if (distanceEdt.Text.Length > 0)
      {
        // Distance and gender send the option code, while speciality and language send the id;
        // getFilterIndex matches incoming values by code.
        selectedDistance = distanceList[selectedDistanceIndex].getCode();
      }
      if (genderEdt.Text.Length > 0)
      {
        selectedGender = genderList[selectedGenderIndex].getCode();
      }

      if (languageEdt.Text.Length > 0)
      {
        selectedLanguage = languageList[selectedLanguageIndex].getId();
      }


      // The bundle keys keep their Index names but carry codes or ids as strings, the form
      // GetAllSearchOptionsAsyncTask reads back with GetString.
      Android.Support.V4.App.FragmentTransaction transaction = termsofUseActivity.SupportFragmentManager.BeginTransaction();
      ECC_ProviderSearchFragment rafragment = new ECC_ProviderSearchFragment();
      Bundle currentArguments = new Bundle();
      currentArguments.PutString("stepNumber", mStepNumber);
      currentArguments.PutBoolean("isFromSearchOptions", true);
      if (isFacility)
      {
        currentArguments.PutBoolean("isFacility", true);
      }
      currentArguments.PutString("selectedSpecialities", selectedSpecialty);
      currentArguments.PutString("selectedDistanceIndex", selectedDistance);
      currentArguments.PutString("selectedLanguageIndex", selectedLanguage);
      currentArguments.PutString("selectedGenderIndex", selectedGender);
      // defaultDistanceIndex is passed on as an int, unchanged.
      currentArguments.PutInt("defaultDistanceIndex", defaultDistanceIndex);
      rafragment.Arguments = currentArguments;
      transaction.Replace(Resource.Id.content_frame, rafragment);
      transaction.Commit();


    }

    public Dictionary<string, List<FilterOption>> getAllSearchOptions()
    {

      return returnMap;
    }

    public enum FilterOptionsEnum
    {
      Distance,
      Speciality,
      Language,
      Gender
    }

    /// <summary>
    /// Chooses the list that getFilterIndex searches.
    /// </summary>
    public enum FilterOptions
    {
      Distance,
      Speciality,
      Language,
      Gender
    }
    #endregion
  }
}

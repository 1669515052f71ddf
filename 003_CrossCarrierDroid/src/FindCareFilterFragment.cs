/*
 * Shows the provider search filter sections for one screen and returns the user's choices to the
 * calling activity as JSON. OnCreate reads the provider list from the shared data holder, and it
 * reads a screen type index and a serialized filter from the intent. OnStart shows a loading
 * dialog. When no usable filter came in, it builds the sections through ProviderFilterManager. It
 * then turns the sections into a title-keyed dictionary and binds them to the RecyclerView. The
 * apply action view writes the adapter's sections back into the result intent and finishes the
 * activity, OnStop cancels the shared token, and OnDestroy clears the holder's provider data.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using CrossCarrier;
using UrlImageViewHelper;
using Android.Graphics.Drawables;
using CrossCarrier.Model;
using Android.Support.V7.Widget;
using CrossCarrier.Localizations;
using Com.Synevan.Healthsafeid.Utilities;
using System.Threading;
using Newtonsoft.Json;
using Android.Support.V7.Widget.Helper;
using CrossCarrier.DataHolder;
using ZXing.Net.Mobile.Android;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Implements the click listener so that the apply menu item's action view can call back into
    /// OnClick.
    /// </summary>
    public class FindCareFilterFragment : Android.App.Fragment, View.IOnClickListener
    {
        Android.App.AlertDialog loadingIndicatorDialog;

        private RecyclerView filterRV;
        private RecyclerView.LayoutManager layoutManager;

        private ProviderFilterManager filterManager;
        /// <summary>
        /// A new source is made on each OnStart and cancelled in OnStop, so the token given to the
        /// filter manager is signalled once the fragment stops.
        /// </summary>
        private CancellationTokenSource CTS;

        private List<ProviderSearch> dataList;
        private ProviderSearchNode screenType;

        private ProviderSearchFilterAdapter newAdapter;
        /// <summary>
        /// Keys are section titles; convertListSectionsToDictionary builds it and the adapter
        /// receives it.
        /// </summary>
        Dictionary<string, List<BaseProviderFilterOption>> filterDictionary = null;  

        /// <summary>
        /// Either deserialized from the intent or built fresh in OnStart; ApplyClicked writes the
        /// adapter's sections into it before returning it.
        /// </summary>
        private ProviderSearchFilter filterObject;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetHasOptionsMenu(true);

            // Falls back to an empty list so the filter manager never gets a null collection.
            dataList = DataHolder.DataHolder.Instance.providers;
            if(dataList == null)
            {
                dataList = new List<ProviderSearch>();
            }

            // -1 marks a missing extra; any non-negative value is cast to ProviderSearchNode, e.g.
            // 0 becomes the member whose value is 0.
            int screenTypeIndex = Activity.Intent.GetIntExtra("screenType", -1);
            var filterRawObject = Activity.Intent.GetStringExtra("filterObject");

            if (screenTypeIndex >= 0)
            {
                screenType = (ProviderSearchNode)Enum.ToObject(typeof(ProviderSearchNode), screenTypeIndex);

                // Replace makes deserialized collections overwrite any created by constructors
                // instead of appending to them, and Auto rebuilds concrete types from the $type
                // names in the JSON, which the matching Auto setting in ApplyClicked writes.
                var deserializeSettings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    TypeNameHandling = TypeNameHandling.Auto
                };
                filterObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ProviderSearchFilter>(filterRawObject,deserializeSettings);
            } else
            {
                // Without an index the filter object stays null, so OnStart builds fresh sections
                // for the provider type screen.
                screenType = ProviderSearchNode.ProviderType;
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            // Signals the token the filter manager was given, so a section load still running when
            // the fragment stops can observe the cancellation.
            CTS?.Cancel();
        }

        /// <summary>
        /// The loading dialog is shown before the sections are awaited and is dismissed only after
        /// the list is bound.
        /// </summary>
        public async override void OnStart()
        {
            base.OnStart();

            uiNonAccessible();

            // A fresh token for each start, because OnStop cancels the previous one.
            CTS = new CancellationTokenSource();
            filterManager = new ProviderFilterManager(dataList, screenType, CTS.Token);

            // If no filterObject from parent, or filterObject is incorrect for this screenType
            if (filterObject == null || filterObject.CheckIfReloadFilter())
            {
                filterObject = new ProviderSearchFilter();

                var sectionsList = await filterManager.GetFilterSections();
                filterObject.providerFilterSections = sectionsList;

                // Network filter screens start with nothing selected, and other screens that offer
                // select-all start fully selected.
                if(filterObject.HasSelectAllOption() && screenType != ProviderSearchNode.NetworkFilters)
                    filterObject.SelectAll();
            }

            // When the sections are still null, no adapter is set and the list stays empty.
            if (filterObject.providerFilterSections != null)
            {
                filterDictionary = convertListSectionsToDictionary(filterObject.providerFilterSections);

                newAdapter = new ProviderSearchFilterAdapter(filterDictionary);
                newAdapter.setContext(Activity);
                filterRV.SetLayoutManager(layoutManager);

                // With TalkBack on, item animations are turned off and stable ids are requested
                // from the adapter.
                if (AndroidUtils.IsAccessibilityTalkBackEnabled(Activity)) {
                    filterRV.SetItemAnimator(null);
                    newAdapter.HasStableIds = true;
                }

                filterRV.SetAdapter(newAdapter);
            }

            uiAccessible();
        }

        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.find_care_filter, container, false);

            SetupUIReferences(view);
            SetupUILayout();

            return view;
        }

        private void SetupUIReferences(View view)
        {
            filterRV = view.FindViewById<RecyclerView>(Resource.Id.filtersRecycleView);
        }

        private void SetupUILayout()
        {
            layoutManager = new LinearLayoutManager(Activity);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.search_filter_menu, menu);
            // The apply item's action view uses this fragment as its listener, so its clicks reach
            // OnClick.
            menu.FindItem(Resource.Id.applyFilterMenu).ActionView.SetOnClickListener(this);
        }

        public override void OnDestroy()
        {
            DismissDialog();
            loadingIndicatorDialog = null;
            base.OnDestroy();
            // Clears the shared provider list after the base call, so a later filter screen starts
            // from a fresh or empty list in OnCreate.
            DataHolder.DataHolder.Instance.ClearProvidersData();
        }

        public void OnClick(View v)
        {
            // Only a view with the menu_button id triggers apply; other ids are ignored.
            switch (v.Id)
            {
                case Resource.Id.menu_button:
                    ApplyClicked();
                    break;
            }
        }

        private void ApplyClicked()
        {
            var result = new Intent();

            // With no adapter (the sections were null), the filter object is returned unchanged.
            if (newAdapter != null)
                filterObject.providerFilterSections = newAdapter.getSectionList();

            // Auto writes $type names for values whose runtime type differs from the declared
            // type, and the deserialize settings in OnCreate need these to rebuild them.
            var serializeSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto
            };
            string jsonFilterObject = Newtonsoft.Json.JsonConvert.SerializeObject(filterObject, serializeSettings);

            result.PutExtra("filterObject", jsonFilterObject);

            Activity.SetResult(Result.Ok, result);
            Activity.Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId) {
                case Android.Resource.Id.Home:
                    // Marks the result as cancelled before the base handling, so up navigation
                    // hands the caller no filter.
                    Activity.SetResult(Result.Canceled);
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        void uiAccessible()
        {
            DismissDialog(); 
        }

        void DismissDialog()
        {
            // Covers the case where no dialog was ever created (Activity was null in
            // uiNonAccessible) and the case where it was already dismissed.
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }

        void uiNonAccessible()
        {
            if (this.Activity != null)
            {
                loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ProviderSearch_LoadingFilterOptions"), BrandManager.GetPrimaryColor());
                loadingIndicatorDialog.Show();
            }
        }

        private Dictionary<string, List<BaseProviderFilterOption>> convertListSectionsToDictionary(List<ProviderFilterSection> sections)
        {
            Dictionary<string, List<BaseProviderFilterOption>> newDictionary = new Dictionary<string, List<BaseProviderFilterOption>>();

            // Counter used to rename sections whose title is already taken.
            int dupeCount = 0;

            foreach(ProviderFilterSection section in sections)
            {
                // The first section with a title keeps it, and later duplicates are renamed 0, 1,
                // 2 and so on in order; e.g. the titles A, B, A give the keys A, B, 0.
                if (!newDictionary.ContainsKey(section.title))
                {
                    newDictionary.Add(section.title, section.filterOptions);
                }
                else
                {
                    // The new title is written back into the section object, so the adapter and
                    // the serialized result both carry the renamed title.
                    section.title = dupeCount.ToString() + "";
                    dupeCount = dupeCount + 1;
                    newDictionary.Add(section.title, section.filterOptions);
                }
            }

            return newDictionary;
        }
        }
    }

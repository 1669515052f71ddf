/*
 * Shows the communication preferences screen, made of a list of paperless preference items and an
 * offers-and-programs row. Each time the fragment resumes it shows a loading dialog, creates a new
 * CancellationTokenSource and awaits GetUserPreferences. That method fetches the managed
 * preference response through LoadManagedPreference, caches it in the shared DataHolder and walks
 * its categories. The paperless category fills the RecyclerView adapter, whose item clicks open
 * CommunicationPrefsActivity with the item's name and position. The offers category sets the row
 * label, and tapping that row opens OffersandProgramsActivity; a failed fetch shows a
 * non-cancelable alert whose OK finishes the host activity.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Newtonsoft.Json;
using System.Linq.Expressions;
using XamSvg;
using static CrossCarrier.Localizations.Localization;

namespace CrossCarrier.Droid
{
    public class CommunicationPreferencesFragment : Fragment
    {
        /// <summary>
        /// Recreated in every OnResume; LoadManagedPreference reads its token, so it must exist
        /// before GetUserPreferences runs.
        /// </summary>
        private CancellationTokenSource CTS;
        private LinearLayout paperLessLayout;
        private LinearLayout befitsPlanLayout;
        private LinearLayout claimsBillingLayout;
        private LinearLayout taxDocumentsLayout;
        private LinearLayout promotionLayout;
        private LinearLayout offerProgramsLayout;
        private LinearLayout comutPramotionLayout;
        private SvgBitmapDrawable disclosureDrawable;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        private FontTextView paperlessSettingsLabel;
        private FontTextView benefitsPlanLabel;
        private FontTextView claimsPaymentLabel;
        private FontTextView taxDocumentsLabel;
        private FontTextView promotionalLabel;
        private FontTextView offersProgramLabel;
        private FontTextView paperLessSettingsLabel;
        private FontTextView pramotionLabel;
        private IManagedPreferenceService managedPreferenceService;
        /// <summary>
        /// Categories from the most recent response, reassigned on every fetch.
        /// </summary>
        private List<Preference> filteredPreferenceList;
        private ManagedPreferenceResponse managedPreferenceResponse;
        private ProgressBar loadingBar;
        public View mainView;
        private RecyclerView mRecyclerView;
        RecyclerView.LayoutManager mLayoutManager;
        CommunicationPreferencesAdapter mAdapter;
        /// <summary>
        /// Items of the paperless category. OnItemClick indexes into this list by adapter position,
        /// so it must be the same list the current adapter was built from.
        /// </summary>
        List<PreferenceDataItem> preferenceDataItems;
        private Dialog dialog;

		/// <summary>
		/// Process-wide holder; the fetched response is stored here so OffersandProgramsFragment
		/// can reuse it without another request.
		/// </summary>
		private DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;

		public override void OnCreate(Bundle savedInstanceState)
        { 
            base.OnCreate(savedInstanceState);

            // The title is set only when the host is a BaseActivityActionBarActivity; any other
            // host keeps its own title.
            if (this.Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(SharedLocalization.GetString("Settings_Title"));
            }
            // Needed so OnOptionsItemSelected receives the toolbar's Home (up) item.
            this.SetHasOptionsMenu(true);
            managedPreferenceService = CrossCarrier.App.Resolve<IManagedPreferenceService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.CommunicationPreferencesFragmentLayout, container, false);
            this.mainView = view;
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.personaldata_recyclerview);
            mLayoutManager = new LinearLayoutManager(Activity);
            // A RecyclerView lays out no rows without a layout manager, so the vertical one is
            // attached here, before any adapter arrives.
            mRecyclerView.SetLayoutManager(mLayoutManager);
            offerProgramsLayout = view.FindViewById<LinearLayout>(Resource.Id.communication_offersandPrograms);
            comutPramotionLayout = view.FindViewById<LinearLayout>(Resource.Id.communication_promotional);
            paperlessSettingsLabel = view.FindViewById<FontTextView>(Resource.Id.communication_PaperlessSettings);
            promotionalLabel = view.FindViewById<FontTextView>(Resource.Id.communication_Promotional);
            offersProgramLabel = view.FindViewById<FontTextView>(Resource.Id.communication_OffersandPrograms);
            // These labels get localized text first; the offers label is overwritten later with
            // the server's preference name once data arrives.
            paperlessSettingsLabel.Text = SharedLocalization.GetString("Settings_PaperlessLabel");
			promotionalLabel.Text = SharedLocalization.GetString("Settings_Promotional");
			offersProgramLabel.Text = SharedLocalization.GetString("Settings_OffersAndPrograms");
            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingBar);
            // Only the offers row gets a click handler here; paperless rows are handled through
            // the adapter's ItemClick.
            offerProgramsLayout.Click += OfferProgramsSettings_Click;
            return view;
        }

        /// <summary>
        /// Passes the row's preferenceName as CallingPage and its position as Index, which
        /// CommunicationPrefsActivity reads back to build its fragment.
        /// </summary>
        private void OnItemClick(object sender, int position)
        {
            var intent = new Intent(Activity, typeof(CommunicationPrefsActivity));
            string strCallingPage = preferenceDataItems[position].preferenceName;
            intent.PutExtra("CallingPage", strCallingPage);
            intent.PutExtra("Index", position);
            Activity.StartActivity(intent);
        }

        /// <summary>
        /// Opens the same detail activity with the label text as CallingPage and a fixed index, 0
        /// here, with 1 and 2 in the next two handlers.
        /// </summary>
        private void BenefitsPlansSettings_Click(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(CommunicationPrefsActivity));
            intent.PutExtra("CallingPage", benefitsPlanLabel.Text);
            intent.PutExtra("Index", 0);
            Activity.StartActivity(intent);
        }

        private void ClaimsandBilling_Click(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(CommunicationPrefsActivity));
            intent.PutExtra("CallingPage", claimsPaymentLabel.Text);
            intent.PutExtra("Index", 1);
            Activity.StartActivity(intent);
        }

        private void TaxDocuments_Click(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(CommunicationPrefsActivity));
            intent.PutExtra("CallingPage", taxDocumentsLabel.Text);
            intent.PutExtra("Index", 2);
            Activity.StartActivity(intent);
        }

        /// <summary>
        /// Sends the enum name as CallingPage and Index -1, the same value
        /// CommunicationPrefsActivity falls back to when Index is missing.
        /// </summary>
        private void OfferProgramsSettings_Click(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(OffersandProgramsActivity));
            intent.PutExtra("CallingPage", CommunicationPrefsEnum.Offers_and_programs.ToString());
            intent.PutExtra("Index", -1);
            Activity.StartActivity(intent);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home is the toolbar up arrow and is treated as a back press; the item is still
            // passed on to the base handler.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Runs on every resume, including a return from a detail screen, so the list is fetched
        /// again each time.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
  
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, SharedLocalization.GetString("Common_Loading..."));
            loadingIndicatorDialog.Show();

            // A fresh token source per resume. It must be created before GetUserPreferences
            // because LoadManagedPreference passes CTS.Token to the service.
            CTS = new CancellationTokenSource();
           await GetUserPreferences();
           // Reached once the fetch completes, including when the service reported an error; the
           // error alert may already be on screen above this dialog.
           DismissDialog();

        }

        private void DismissDialog()
        {
            // Handles both a dialog that was never created and one already dismissed, so OnResume
            // and OnDestroy can each call this.
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }

        public override void OnDestroy()
        {
            // Dismissing here keeps the loading dialog from outliving its activity window;
            // clearing the field makes later calls do nothing.
            DismissDialog();
            loadingIndicatorDialog = null;
            base.OnDestroy();
        }


        /// <summary>
        /// Leaves the UI unchanged when the fetch yields null. Categories are matched against
        /// localized category strings, and a single pass can handle both the paperless and the
        /// offers category.
        /// </summary>
        public async Task GetUserPreferences()
        {
            managedPreferenceResponse = await LoadManagedPreference();
            if (managedPreferenceResponse != null)
            {
				dataHolder.ManagedPreferenceData = managedPreferenceResponse;
				filteredPreferenceList = managedPreferenceResponse.GetPreferences();
                bool CommunicationFilterIndex = false;
                // A null or empty preference list leaves the list and labels as they were.
                if (filteredPreferenceList != null && filteredPreferenceList.Count > 0)
                {
                    for (int i = 0; i < filteredPreferenceList.Count; i++)
                    {
                            // string.Equals is ordinal and case-sensitive, so the server's
                            // category name must match the localized text exactly.
                            if (filteredPreferenceList[i].categoryName.Equals(SharedLocalization.GetString("Settings_PaperlessCategory")))
                            {
                                preferenceDataItems = filteredPreferenceList[i].preferenceDataItems;
                                // Each fetch builds a new adapter that replaces the previous one,
                                // so ItemClick has one subscription per adapter instance.
                                mAdapter = new CommunicationPreferencesAdapter(Activity, preferenceDataItems);
                                mAdapter.ItemClick += OnItemClick;
                                mRecyclerView.SetAdapter(mAdapter);
                                paperlessSettingsLabel.Visibility = ViewStates.Visible;
                                CommunicationFilterIndex = true;
                            }
                            if (filteredPreferenceList[i].categoryName.Equals(SharedLocalization.GetString("Settings_OffersCategory")))
                            {
                                // The first item of the offers category supplies the label, so
                                // that category must contain at least one item.
                                string stroffersAndProgramsLabel = filteredPreferenceList[i].preferenceDataItems[0].preferenceName;
                                // Lowercasing first matters because ToTitleCase leaves all-caps
                                // words unchanged: "OFFERS AND PROGRAMS" becomes "offers and
                                // programs" and then "Offers And Programs".
                                offersProgramLabel.Text =System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(stroffersAndProgramsLabel.ToLower());
                                comutPramotionLayout.Visibility = ViewStates.Visible;
                            }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Routes the service outcome through the response's callback chain. Success stores the
        /// data in DataHolder, an invalid session goes to the app-wide session handler, and an
        /// error shows an alert that closes this activity. Callers get whatever response.Data
        /// holds, null included.
        /// </summary>
        private async Task<ManagedPreferenceResponse> LoadManagedPreference()
        {
            var response = await managedPreferenceService.GetManagedPreference(CTS.Token);
            response
                 .OnSuccess(responseData =>
                 {
                     DataHolder.DataHolder.Instance.ManagedPreferenceData = response.Data;
                 })
                .OnInvalidSession(() =>

                {
                    MainApp.Me.HandleSessionExpired(Activity);
                })
                .OnError((ex) =>
                {
                    // closeThisActivity is true, so dismissing this alert finishes the host
                    // activity instead of leaving an empty list on screen.
                    alerUser(SharedLocalization.GetString("Common_Error"), (SharedLocalization.GetString("Epmp_TimeOutError")), true);
                });
            if (response.Data != null)
                return response.Data;
            else
                return null;
        }
        private void alerUser(string title, string message, bool closeThisActivity)
        {
            // After the await the fragment may already be detached with Activity null; in that
            // case no alert is built.
            if (this.Activity != null)
            {
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this.Activity);
                // With SetCanceledOnTouchOutside(false) as well, the user can leave this alert
                // only through OK, which runs doNothing.
                alert.SetCancelable(false);
                alert.SetTitle(title);
                alert.SetMessage(message);
                alert.SetPositiveButton(SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
                {
                    doNothing(closeThisActivity);
                });
				// Kept in a field because doNothing disposes it from the button callback.
				dialog = alert.Create();
				dialog.SetCanceledOnTouchOutside(false);
				dialog.Show();
            }
        }

        /// <summary>
        /// Disposes the alert and, when asked, finishes the host activity; nothing happens if no
        /// alert was created.
        /// </summary>
        private void doNothing(bool closeThisActivity)
        {
            if (dialog != null)
            {
                this.dialog.Dispose();
                if (closeThisActivity)
                {
                    this.Activity.Finish();
                }
            }
        }
    }
}

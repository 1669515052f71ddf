/*
 * Hosts a symptom-search screen whose content is AMContainerFragment and whose toolbar has a
 * confirmed back action and a nurse-line button. A nurse-line tap records an analytics action. It
 * then uses the cached contact-us list in the DataHolder singleton and the IsCandSUser check to
 * choose one of three paths: open NurseLineActivity at once, check for a toll-free number first,
 * or fetch the list from IContactUsService and then check. A fetched list is written back to the
 * DataHolder, so later taps take the cached path. Two dialog fields keep the back-confirmation and
 * the error alert apart, so each can be dismissed on its own.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.JalteVex;
using CrossCarrier.Services;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using Xamarin.Android.Net;
using static Android.Support.V7.Widget.Toolbar;

namespace CrossCarrier.Droid
{
    [Activity]
    public class AMActivity : BaseActivityActionBarActivity
    {
        /// <summary>
        /// Resolved once when the activity object is constructed; it is used only to fetch the
        /// contact-us configuration when the cached list is null or empty.
        /// </summary>
        private IContactUsService contactUsService = App.Resolve<IContactUsService>();
        /// <summary>
        /// Holds the latest alert built by the public ShowAlert overload so DismissAlert can close
        /// it; each new alert replaces the reference.
        /// </summary>
        private Android.App.AlertDialog dialogAlert; 
        /// <summary>
        /// Kept apart from dialogAlert so the Cancel handler of the back confirmation closes this
        /// dialog and not an error alert.
        /// </summary>
        private Android.App.AlertDialog backButtonDialog;

        /// <summary>
        /// Read only for the selected symptom's name in analytics; when it or its selected symptom
        /// is null, an empty name is sent.
        /// </summary>
        public JalteVexManagerAndroid amManager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            #region Toolbar
            //enable up navigation
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SetToolbarTitleAndContentDescription("Symptom Search");

            //Container fragment will be instantiated here initially
            Android.Support.V4.App.Fragment containerFragment = new AMContainerFragment();
            // The fragment goes into fragmentConstraintLayout without a back-stack entry, so it is
            // the screen's base content.
            ReplaceFragment(containerFragment);
            #endregion Toolbar
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.AskSelnelioMenu, menu);
            // Item 0 is the first item of the inflated menu. Its title is replaced with the
            // localized nurse-line text rendered through FontUtils, so the menu resource must
            // contain at least one item.
            menu.GetItem(0).SetTitle(FontUtils.GetTitleStringWithFont(this, Localization.SharedLocalization.GetString("ContactUs_Nurseline")));
            return true;
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow enabled in OnCreate does not leave directly; it asks for
                // confirmation first, and returning true keeps the base class from handling the
                // tap as well.
                case Android.Resource.Id.Home:
                    Console.WriteLine("Home Clicked");
                    ShowAlert();
                    return true;

                case Resource.Id.amNurseLineButton:
                    NurseLineButtonClicked();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void ShowAlert()
        {
            var builder = AlertUtils.ShowAlert(this,
                                               Localization.SharedLocalization.GetString("AskSelnelio_BackButtonTitle"),
                                               Localization.SharedLocalization.GetString("AskSelnelio_BackButtonMessage"),
                                               Localization.SharedLocalization.GetString("AskSelnelio_BackButtonModalPositiveButtonText"),
                                               delegate
                                               {
                                                   // Confirming closes the whole activity, not just the
                                                   // fragment it hosts.
                                                   this.Finish();
                                               },
                                               Localization.SharedLocalization.GetString("Common_Cancel"),
                                               delegate
                                               {
                                                   if (backButtonDialog != null)
                                                   {
                                                       backButtonDialog.Dismiss();
                                                   }
                                               });
            // Stored before showing so the Cancel delegate, which runs later, can find this dialog
            // and dismiss it.
            backButtonDialog = builder.Create();
            backButtonDialog.Show();
        }
        public void NurseLineButtonClicked()
        {
            Console.WriteLine("NurseLine Clicked");
            //Adobe Tracking
            string symptomName = amManager?.SelectedSymptom?.Name != null ? amManager.SelectedSymptom.Name : "";
            // The symptom name is empty when amManager or its selection is missing; this call only
            // records the tap and has no effect on which branch follows.
            Com.Adobe.Mobile.Analytics.TrackAction("nurseLineClick", AdobeAnalyticsHelper.CreateActionAnalyticsForAskMayoAction(true, "dordedex:health4me:search:symptom search:home", "health4me:symptom search nurseline click", "", symptomName , "", "", "",true));

            var contactUsBase = new ContactUsConfigurationBase();
            contactUsBase.ContactUsObjects = DataHolder.DataHolder.Instance.ContactUsConfigurationList;

            // A non-empty cached list skips the service call. With a null or empty list, users for
            // whom IsCandSUser is true get a fetch, and the rest launch without a number.
            if (contactUsBase.ContactUsObjects != null && contactUsBase.ContactUsObjects.Count != 0)
            {
                // For these users a number is required: the screen opens only when the cached list
                // has a non-empty Nurseline phone number; otherwise the unavailable alert shows.
                if(Configuration.SharedConfiguration.IsCandSUser())
                {
                    // Only a check of the cached list, with no service call: true when it has a
                    // Nurseline entry with a non-empty phone number.
                    bool didAttempToRetrieveNurselineTFN = AttemptToRetrieveNurselineTFN();
                    if(didAttempToRetrieveNurselineTFN == false)
                    {
                        DisplayNurselineError();
                        return;
                    }
                    LaunchNurseline();
                } else {
                    LaunchNurseline();
                }

            }
            else
            { 
                if (Configuration.SharedConfiguration.IsCandSUser())
                {
                    //Retrieve tfn from service
                    LoadContactUsServiceForNurseline();
                } else{
                    //Launch nurseline without tfn retrieval
                    LaunchNurseline();
                }
            }
        }
        /// <summary>
        /// Because this is async void, the caller returns before the response arrives. The loading
        /// dialog covers the wait and is dismissed after whichever handler runs.
        /// </summary>
        private async void LoadContactUsServiceForNurseline()
        {
            var dialog = AlertUtils.DisplayLoadingDialog(this, Localization.SharedLocalization.GetString("Common_Loading..."),
                                             BrandManager.GetPrimaryAccentColor());
            dialog.Show();

            // A default CancellationToken can never be cancelled, so the request runs until the
            // service completes.
            var response = await contactUsService.GetContactUsConfiguration(Configuration.SharedConfiguration.GetConfigurationMode(), new System.Threading.CancellationToken());
            response.OnSuccess(data =>
            {
                // Caching the list here lets the next tap skip the service call; it is stored even
                // when it turns out to lack a Nurseline number.
                DataHolder.DataHolder.Instance.ContactUsConfigurationList = data;
                var didAttempToRetrieveNurselineTFN = AttemptToRetrieveNurselineTFN();
                if (didAttempToRetrieveNurselineTFN == false)
                {
                    DisplayNurselineError();
                    return;
                }
                LaunchNurseline();
            })
            .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(this))
            .OnError(ex =>
            {
                DisplayNurselineError();
            });

            dialog.Dismiss();
        }

        /// <summary>
        /// The number is attached only when the cached list has a Nurseline entry. Otherwise
        /// NurseLineActivity starts with no tollFreeNumber extra, which is the path for users whose
        /// IsCandSUser check is false and whose list was never loaded.
        /// </summary>
        void LaunchNurseline()
        {
            var nurselineIntent = new Intent(this, typeof(NurseLineActivity));
            var contactUsBase = new ContactUsConfigurationBase();
            contactUsBase.ContactUsObjects = DataHolder.DataHolder.Instance.ContactUsConfigurationList;
            if (contactUsBase.ContactUsObjects != null)
            {
                var nurselineContactUsConfig = contactUsBase.GetContactUsConfigurationFromList("Nurseline");
                if (nurselineContactUsConfig != null)
                {
                    nurselineIntent.PutExtra("tollFreeNumber", nurselineContactUsConfig.PhoneNumber);
                }

            }
            // The extra's key is itself a localized string, so NurseLineActivity must look it up
            // through the same Common_Comments entry to read the comment.
            nurselineIntent.PutExtra(Localization.SharedLocalization.GetString("Common_Comments"), Localization.SharedLocalization.GetString("ContactUs_NurseLineEasyConnectAskSelnelioComment"));
            this.StartActivity(nurselineIntent);
        }

        /// <summary>
        /// Returns false for a missing Nurseline entry or a null or empty phone number, and true
        /// only when a number is present.
        /// </summary>
        bool AttemptToRetrieveNurselineTFN()
        {
            var contactUsBase = new ContactUsConfigurationBase();
            contactUsBase.ContactUsObjects = DataHolder.DataHolder.Instance.ContactUsConfigurationList;
            var nurselineContactUsConfig = contactUsBase.GetContactUsConfigurationFromList("Nurseline");
            if (nurselineContactUsConfig != null)
            {
                if (string.IsNullOrEmpty(nurselineContactUsConfig.PhoneNumber) == false)
                {
                    return true;
                }
            }
            return false;
        }
        void DisplayNurselineError()
        {
            // Only an OK button is given, wired to DismissAlert; the null negative text and action
            // leave the alert with a single button.
            ShowAlert(this,
                      Localization.SharedLocalization.GetString("ContactUs_NurselineUnavailableTitle"),
                      Localization.SharedLocalization.GetString("ContactUs_NurselineUnavailableMessage"),
                      Localization.SharedLocalization.GetString("Common_OK"),
                      DismissAlert,
                      null,
                      null);
        }
        /// <summary>
        /// Stores the created dialog in dialogAlert, which is the dialog DismissAlert later closes.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, System.Action positiveButtonClicked, string negativeButtonText, System.Action negativeButtonClicked)
        {
            var builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            dialogAlert = builder.Create();
            dialogAlert.Show();
        }
        private void DismissAlert()
        {
            if (dialogAlert != null && dialogAlert.IsShowing)
            {
                dialogAlert.Dismiss();
            }
        }

        /// <summary>
        /// Commits without AddToBackStack, so a replaced fragment cannot be returned to with back
        /// navigation.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            SupportFragmentManager.BeginTransaction()
                                  .Replace(Resource.Id.fragmentConstraintLayout, fragment)
                                  .Commit();
        }
    }
}

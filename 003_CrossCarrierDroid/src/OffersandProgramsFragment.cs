/*
 * Shows a single switch for the offers-and-programs preference and saves changes to it. On the
 * first resume it shows a loading dialog and fetches preferences only if DataHolder holds none. It
 * then takes the first data item of the offers category, sets the switch from that item's first
 * list value and wires the switch and save handlers. Changing the switch requires a primary email,
 * and the save button is clickable only while the switch differs from the loaded state. Saving
 * sends an UpdatePreferences request with old and new copies of the item's "EM" list value, then
 * shows a result alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using static CrossCarrier.Localizations.Localization;

namespace CrossCarrier.Droid
{
    public class OffersandProgramsFragment : Fragment
    {
        /// <summary>
        /// Created on the first resume; UpdatePrefencesData reuses its token, so saving depends on
        /// that resume having run.
        /// </summary>
        private CancellationTokenSource CTS;
        private FontTextView offersProgramsLabel;
        private FontTextView offersProgramTextLabel;
        private FontTextView receiveOffersTextLabel;
        private FontTextView selectingSaveTextLabel;
        private FontButton saveBtn;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        private IManagedPreferenceService managedPreferenceService;
        private ManagedPreferenceResponse managedPreferenceResponse;
        private DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
        /// <summary>
        /// The offers item chosen in OnResume. saveBtn_Click and UpdatePrefencesData read it, and
        /// their handlers are attached only after it is found non-null.
        /// </summary>
        private PreferenceDataItem dataItem;
        private Switch OffersProgramsSwitch;
        private Dialog dialog;
        /// <summary>
        /// Switch state as loaded from the server, with "Y" mapped to true; the save button logic
        /// compares the current switch against it.
        /// </summary>
        private bool activeStatusIndicator;
        /// <summary>
        /// Set in OnPause and cleared in OnDestroy, so OnResume loads data and attaches handlers
        /// only on the first resume of this fragment instance.
        /// </summary>
        public bool isAppFromBackground = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (this.Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(SharedLocalization.GetString("Settings_Title"));
            }
            this.SetHasOptionsMenu(true);
            managedPreferenceService = CrossCarrier.App.Resolve<IManagedPreferenceService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.OffersandProgramsFragmentLayout, container, false);
            saveBtn = view.FindViewById<FontButton>(Resource.Id.offersPrograms_saveBtn);
            offersProgramsLabel = view.FindViewById<FontTextView>(Resource.Id.communication_OffersandPrograms);
            offersProgramTextLabel = view.FindViewById<FontTextView>(Resource.Id.communication_OffersProgramsTextLabel);
            receiveOffersTextLabel = view.FindViewById<FontTextView>(Resource.Id.communication_ReceiveOffersTextLabel);
            selectingSaveTextLabel = view.FindViewById<FontTextView>(Resource.Id.communication_SelectingSaveTextLabel);
            OffersProgramsSwitch = view.FindViewById<Switch>(Resource.Id.communication_OffersProgramsAlert);
            saveBtn.Text = SharedLocalization.GetString("Common_Save");
            offersProgramsLabel.Text = SharedLocalization.GetString("Settings_OffersPrograms");
            offersProgramTextLabel.Text = SharedLocalization.GetString("Settings_OffersProgramsTextLabel");
            receiveOffersTextLabel.Text = SharedLocalization.GetString("Settings_ReceiveOffersTextLabel");
            selectingSaveTextLabel.Text = SharedLocalization.GetString("Settings_SelectingSaveTextLabel");
            // Starts grey with Clickable false as the no-change look;
            // OffersProgramsSwitch_CheckedChange switches between this look and the enabled color.
            BrandManager.SetStandardPositiveButtonDrawable(saveBtn, this.Activity);
            saveBtn.Enabled = true;
            saveBtn.Clickable = false;
            saveBtn.SetBackgroundColor(Android.Graphics.Color.LightGray);
            return view;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        public override async void OnResume()
        {
            
            base.OnResume();

            // The analytics state is tracked on every resume, before the first-resume check.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings:offers and programs", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings:offers and programs"));

            // Example: when the screen opens the flag is false and data loads. After the app goes
            // to the background, OnPause sets it true and the next resume skips loading, so
            // handlers are not attached twice.
            if (!isAppFromBackground)
            {
                loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, SharedLocalization.GetString("Common_Loading..."));
                loadingIndicatorDialog.Show();

                CTS = new CancellationTokenSource();
                await GetPreferencesListData();

                // If no data is cached or there is no offers category, dataItem stays null. A
                // category that is found must have at least one item for the [0] index.
                dataItem = dataHolder.ManagedPreferenceData?.preferences.FirstOrDefault(p => p.categoryName == SharedLocalization.GetString("Settings_OffersCategory"))?.preferenceDataItems[0];


                if (dataItem != null)
                {
                    offersProgramsLabel.Text = dataItem.preferenceName.Trim();
                    // The value is trimmed before comparing, so " Y " counts as active; "N", any
                    // other text or null gives false. Only the first list value decides.
                    activeStatusIndicator = dataItem?.listValues[0]?.activeStatusIndicator?.Trim() == "Y" ? true : false;
                    // Set before CheckedChange is subscribed, so loading the state does not run
                    // the email check or the save button logic.
                    OffersProgramsSwitch.Checked = activeStatusIndicator;

                    if (!OffersProgramsSwitch.Checked)
                    {
                        selectingSaveTextLabel.Visibility = ViewStates.Gone;
                    }
                    // Handlers are attached only when dataItem exists; without it, toggling the
                    // switch and tapping save run no handler here.
                    OffersProgramsSwitch.CheckedChange += OffersProgramsSwitch_CheckedChange;
                    saveBtn.Click += saveBtn_Click;
                }

                DismissDialog();
            }
        }

        /// <summary>
        /// Shows an updating dialog, records the save action with the preference name in the
        /// analytics key, awaits the update and then dismisses the dialog. The result alert comes
        /// from UpdatePrefencesData.
        /// </summary>
        private async void saveBtn_Click(object sender, EventArgs e)
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, SharedLocalization.GetString("Epmp_UpdatingPreferences"));
            loadingIndicatorDialog.Show();

            string strAnalyticsEPMPSave = string.Format("health4me:epmp:{0}:save", dataItem.preferenceName);
            Com.Adobe.Mobile.Analytics.TrackAction("epmp save", AdobeAnalyticsHelper.CreateActionAnalytics(true, strAnalyticsEPMPSave, "epmp Save", null));
            await UpdatePrefencesData();
            DismissDialog();
        }

        /// <summary>
        /// Runs on every toggle, including the uncheck performed in switchBackOffers.
        /// </summary>
        private void OffersProgramsSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // The email check applies only when preference data is cached. With no email it shows
            // ShowNoEmailAlert and returns before the hint and button update, leaving the switch
            // in its new position until the alert is answered.
            if (dataHolder.ManagedPreferenceData != null)
            {
                String strPrimaryEmailAddress = dataHolder.ManagedPreferenceData.GetPrimaryEmailAddress();
                if (strPrimaryEmailAddress == null || strPrimaryEmailAddress.Length == 0)
                {
                    ShowNoEmailAlert();
                    return;
                }
            }
            if (e.IsChecked == true)
            {
                selectingSaveTextLabel.Visibility = ViewStates.Visible;
            }
            else if (e.IsChecked == false)
            {
                selectingSaveTextLabel.Visibility = ViewStates.Gone;
            }

            // Example: the loaded state is Y (true) and the user turns the switch off.
            // activeStatusIndicator && IsChecked == false holds, so save becomes clickable in the
            // enabled color; turning the switch back on matches the loaded state and greys the
            // button again.
            if ((!activeStatusIndicator && e.IsChecked == true) || (activeStatusIndicator && e.IsChecked == false))
            {
                saveBtn.Enabled = true;
                saveBtn.Clickable = true;
                saveBtn.SetBackgroundColor(Android.Graphics.Color.ParseColor("#196dcf"));
            }
            else
            {
                saveBtn.Enabled = true;
                saveBtn.Clickable = false;
                saveBtn.SetBackgroundColor(Android.Graphics.Color.LightGray);
            }
        }

        /// <summary>
        /// Calls the service only when DataHolder is empty, so a response cached by
        /// CommunicationPreferencesFragment is reused. Its error alert passes false, so the screen
        /// stays open.
        /// </summary>
        private async Task<List<Preference>> GetPreferencesListData()
        {
            if (dataHolder.ManagedPreferenceData == null)
            {
                var response = await managedPreferenceService.GetManagedPreference(CTS.Token);
                response
                    .OnSuccess(responseData =>
                    {
                        managedPreferenceResponse = responseData;
                    })
                    .OnInvalidSession(() =>
                    {
                        MainApp.Me.HandleSessionExpired(Activity);
                    })
                    .OnError((ex) =>
                    {
                        alerUser(SharedLocalization.GetString("Common_Error"), (SharedLocalization.GetString("Epmp_TimeOutError")), false);
                    });

                // Stores managedPreferenceResponse whatever the outcome; if that is still null,
                // dataItem resolves to null in OnResume.
                dataHolder.ManagedPreferenceData = managedPreferenceResponse;
            }

            // Null when nothing is cached.
            return dataHolder.ManagedPreferenceData?.preferences;
        }

        private void DismissDialog()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            // Marks that this fragment has been paused; OnResume reads the flag.
            isAppFromBackground = true;

        }

        public override void OnDestroy()
        {
            DismissDialog();
            isAppFromBackground = false;
            loadingIndicatorDialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Offered when the switch is changed with no primary email on file: OK leads to the
        /// contact information screen and Cancel turns the switch off.
        /// </summary>
        private void ShowNoEmailAlert()
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this.Activity);
            // Not cancelable, so the user must choose one of the two buttons.
            alert.SetCancelable(false);
            alert.SetTitle(SharedLocalization.GetString("Settings_EmailAddress"));
            alert.SetMessage(SharedLocalization.GetString("Settings_DonthaveEmail"));
            alert.SetPositiveButton(SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {
                navigateToContactInformationPage();
            });
            alert.SetNegativeButton(SharedLocalization.GetString("Common_Cancel"), (senderAlert, args) =>
            {
                switchBackOffers(false);
            });

            
            dialog = alert.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }
        private void navigateToContactInformationPage()
        {
            var intent = new Intent(Activity, typeof(ContactInfoActivity));
            Activity.StartActivity(intent);
            // Finishes this activity after starting ContactInfoActivity, so going back from there
            // does not return to this screen.
            this.Activity.Finish();

        }

        /// <summary>
        /// Disposes the alert, finishes the activity when asked, then unchecks the switch. Changing
        /// Checked raises CheckedChange again when the state actually changes.
        /// </summary>
        private void switchBackOffers(bool closeThisActivity)
        {
            if (dialog != null)
            {
                this.dialog.Dispose();
                if (closeThisActivity)
                {
                    this.Activity.Finish();
                }
                OffersProgramsSwitch.Checked = false;
            }
        }

        /// <summary>
        /// Same alert pattern as the email alert, except that OK calls doNothing with the given
        /// flag.
        /// </summary>
        private void alerUser(string title, string message, bool closeThisActivity)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this.Activity);
            alert.SetCancelable(false);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetPositiveButton(SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {
                doNothing(closeThisActivity);
            });

            dialog = alert.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        /// <summary>
        /// Disposes the last alert and finishes the activity when closeThisActivity is true; does
        /// nothing when no alert exists.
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
        private async Task UpdatePrefencesData()
        {
            // Nothing is sent when no preference data is cached, since userInfo is copied from it.
            if (dataHolder.ManagedPreferenceData != null)
            {
                UpdatePreferences updatePreference = new UpdatePreferences();
                ObjectUtils.InitProperties(updatePreference);

                // The first list value with consumerPreferenceTypeCode "EM" is the source for both
                // items; if none matches, oldItem is null.
                ListValue oldItem = dataItem.listValues.Where(item => item.consumerPreferenceTypeCode == "EM").FirstOrDefault();
                // newItem receives the current values, and then only its activeStatusIndicator is
                // replaced.
                ObjectUtils.CopyPropertyValues(oldItem, updatePreference.newItem);


                // Example: the loaded value is Y and the switch is now off. newItem carries N
                // while oldItem, copied below from the same value, keeps Y, so the request holds
                // both the before and after states.
                if (!OffersProgramsSwitch.Checked)
                {
                    updatePreference.newItem.activeStatusIndicator = "N";
                }
                else
                {
                    updatePreference.newItem.activeStatusIndicator = "Y";
                }

                ObjectUtils.CopyPropertyValues(oldItem, updatePreference.oldItem);
                // Copies the cached response's userInfo into the request.
                ObjectUtils.CopyPropertyValues(dataHolder.ManagedPreferenceData.userInfo, updatePreference.userInfo);

                string json = JsonConvert.SerializeObject(updatePreference);

                var response = await managedPreferenceService.UpdatePreferences(CTS.Token, updatePreference);
                response
                    .OnSuccess(responseData =>
                    {
                        // On success closeThisActivity is true, so OK leaves the screen; on error
                        // it is false and the user stays on the screen.
                        alerUser(SharedLocalization.GetString("Common_ThankYou"), (SharedLocalization.GetString("Settings_InformationUpdate")), true);
                    })
                    .OnInvalidSession(() =>
                    {
                        MainApp.Me.HandleSessionExpired(Activity);
                    })
                    .OnError((ex) =>
                    {
                        alerUser(SharedLocalization.GetString("Common_Error"), (SharedLocalization.GetString("Epmp_TimeOutError")), false);
                    });
            }
        }

    }
}

/*
 * Shows the user's ID cards in a vertical list built from two sources: cards fetched from the ID
 * card service and cards read back from device storage. The first resume downloads cards behind a
 * loading dialog. Later resumes reuse the fetched list and only reread storage. Pull-to-refresh
 * refetches both, but it is enabled only when the screen was not opened from the unauthenticated
 * path. A fetch looks up five plan types and requests card images for each. It merges the results
 * in a fixed order, updates the last-updated banner, and then either asks whether to save the
 * cards or saves them according to the stored preference. A shared cancellation source, cancelled
 * in OnDestroy, lets a fetch that finishes late skip its banner update, its save step and the
 * refresh redraw.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using XamSvg;
using Android.Graphics;
using Android.Graphics.Drawables;
using System;
using Android.Support.V4.Content;
using static CrossCarrier.Utilities.Format;
using System.Threading.Tasks;
using CrossCarrier;
using System.Collections.Generic;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
    public class IDCardFragment : Android.Support.V4.App.Fragment
    {
        TextView lastUpdatedTV;
        TextView currentCardsTV;
        TextView needHelpTV;
        AlertDialog loadingIndicatorDialog;
        RecyclerView cardListRecyclerView;
        RecyclerView.LayoutManager cardListLayoutManager;
        IdCardListAdapter cardListAdapter;
        IIdCardService _idCardService;
        SwipeRefreshLayout swipeLayout;
        /// <summary>
        /// Replaced at the start of every fetch, and its token goes to each service call of that
        /// fetch, so OnDestroy cancels only the most recent fetch.
        /// </summary>
        System.Threading.CancellationTokenSource CTS;
        /// <summary>
        /// Request code used by both permission requests below.
        /// </summary>
        const int REQUEST_READ_EXTERNALSTORAGE = 0;
        const int REQUEST_WRITE_EXTERNALSTORAGE = 1;

        /// <summary>
        /// False from OnCreate until the first OnResume; while it is false, LoadIdCards calls the
        /// service, and afterwards it reuses idCardListFromApi.
        /// </summary>
        bool isApiCalledAlready;
        /// <summary>
        /// Rebuilt by GetIdCardsFromApi: cleared and refilled from the service when authenticated,
        /// or replaced by the saved copy when unauthenticated; this is also the list written to
        /// storage.
        /// </summary>
        List<IdCard> idCardListFromApi = new List<IdCard>();
        /// <summary>
        /// Cards read from device storage, reread on every LoadIdCards and on every refresh.
        /// </summary>
        List<IdCard> idCardListFromMemory = new List<IdCard>();

        /// <summary>
        /// Pixel sizes computed once in OnCreateView and handed unchanged to every new list
        /// adapter.
        /// </summary>
        float idCardHeight;
        float idCardWidth;
        float cardViewHeight;
        float selectedSwipeButtonHeight;
        float unselectedSwipeButtonHeight;

        /// <summary>
        /// True disables pull-to-refresh and makes a fetch load the saved list instead of calling
        /// the service.
        /// </summary>
        Boolean isFromUnauthenticated;
        public const string FROM_UNAUTHENTICATED = "fromUnauthenticated";

        /// <summary>
        /// The help prompt, kept so Dismissalert can close it.
        /// </summary>
        AlertDialog dialog;

        /// <summary>
        /// The flag goes into the arguments bundle, which Android restores when it recreates the
        /// fragment.
        /// </summary>
        public static IDCardFragment NewInstance(bool fromUnauthenticated)
        {
            var idCardFragment = new IDCardFragment { Arguments = new Bundle() };
            idCardFragment.Arguments.PutBoolean(FROM_UNAUTHENTICATED, fromUnauthenticated);

            return idCardFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Arguments is read without a null check, so the fragment must be created through
            // NewInstance.
            isFromUnauthenticated = Arguments.GetBoolean(FROM_UNAUTHENTICATED);
            isApiCalledAlready = false;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_id_card, container, false);

            // The title is set only when the host is one of these two activity types; any other
            // host keeps its own title.
            if (this.Activity is BaseActivityActionBarActivity)
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("IDCards_Title"));
            else if (this.Activity is UnsecuredBaseActivityActionBarActivity)
                ((UnsecuredBaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("IDCards_Title"));

            lastUpdatedTV = view.FindViewById<TextView>(Resource.Id.id_card_last_updated_title);
            currentCardsTV = view.FindViewById<TextView>(Resource.Id.id_card_status_title);

            needHelpTV = view.FindViewById<TextView>(Resource.Id.id_card_need_help);
            needHelpTV.Text = Localization.SharedLocalization.GetString("IDCards_NeedHelpLink");
            needHelpTV.SetTextColor(BrandManager.GetPrimaryColor());
            // OR-ing keeps the existing paint flags and only adds the underline.
            needHelpTV.PaintFlags = needHelpTV.PaintFlags| PaintFlags.UnderlineText;
            needHelpTV.Click += NeedHelpAction;
            // Hidden until a successful or failed authenticated fetch calls
            // UpdateLastPullDatetime; the unauthenticated path keeps it hidden.
            needHelpTV.Visibility = ViewStates.Gone;

            swipeLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.id_card_swipe_container);

            // Without authentication there is no service call to refresh with, so the gesture is
            // disabled and the Refresh handler is never attached.
            if (isFromUnauthenticated)
            {
                swipeLayout.Enabled = false;
            }
            else
            {
                swipeLayout.SetColorSchemeColors(new int[] {Resource.Color.royal_purple, Resource.Color.ocean_blue});
                swipeLayout.Refresh += SwipeLayout_Refresh;
            }

            cardListRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.cards_recyclerview);
            cardListLayoutManager = new LinearLayoutManager(Activity);
            cardListRecyclerView.SetLayoutManager(cardListLayoutManager);

            // Card width is screen width minus a 40 dp margin, and height is two thirds of that.
            // If DpToPixels(40) gives 120 on a 1080-pixel-wide screen, the card is 960 by 640 and
            // each row is 640 plus DpToPixels(80).
            DisplayMetrics localMetrics = new DisplayMetrics();
            Activity.WindowManager.DefaultDisplay.GetMetrics(localMetrics);
            float x = localMetrics.WidthPixels;

            idCardWidth = x - DisplayUtils.DpToPixels(40, localMetrics);
            idCardHeight = idCardWidth * 2.0f / 3.0f;
            cardViewHeight = idCardHeight + DisplayUtils.DpToPixels(80, localMetrics);

            // Heights for the selected and unselected swipe indicator buttons, used by the
            // adapter.
            selectedSwipeButtonHeight = DisplayUtils.DpToPixels(15, localMetrics);
            unselectedSwipeButtonHeight = DisplayUtils.DpToPixels(10, localMetrics);

            return view;
        }
        /// <summary>
        /// Called by the link tap and by fetch results that found no cards. Does nothing once the
        /// fragment is detached; the shown dialog is kept in dialog so Dismissalert can close it.
        /// </summary>
        public void NeedHelpAction(object sender, EventArgs e)
        {
            if (this.Activity != null)
            {
                AlertDialog.Builder builder = AlertUtils.ShowAlert(this.Activity,
                                                                  "",
                                                                  Localization.SharedLocalization.GetString("IDCards_NeedHelp_Message"),
                                                                  Localization.SharedLocalization.GetString("Common_Call"),
                                                                  Call,
                                                                  Localization.SharedLocalization.GetString("Common_Cancel"),
                                                                  Dismissalert);
                builder.Create();
                dialog= builder.Show();
            }
        }

        private void Call()
        {
            // Builds a tel: URI from a plus sign and the digits of the localized support number.
            // ActionDial opens the dialer with the number filled in, without placing the call.
            var uri = Android.Net.Uri.Parse("tel:+" + CrossCarrier.Utilities.Format.PhoneNumber.ExtractDigits(Localization.SharedLocalization.GetString("Settings_AppSupportNumber")));
            var intent = new Intent(Intent.ActionDial, uri);
            StartActivity(intent);
        }

        private void Dismissalert()
        {

            // dialog is null if the help prompt was never shown.
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }

        }

        public override void OnResume()
        {
            base.OnResume();

            // LoadIdCards tests isApiCalledAlready before its first await, so the first resume
            // still fetches even though the flag is set to true below.
            LoadIdCards();

            // The static flag is reported as a completed add-card event and then reset below, so
            // each addition is tracked once.
            if (IDCardActivity.IsIDCardAdded)
            {
                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:id cards", AdobeAnalyticsHelper.TrackStateWithCompleteEvent(false, "dordedex:health4me:id cards", "id cards", true, "dordedex:health4me:id cards:add a card", 2, "add a card:complete"));
            }
            else
            {
                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:id cards", AdobeAnalyticsHelper.CreateAnalyticDictionary(false, "dordedex:health4me:id cards"));
            }

            isApiCalledAlready = true;
            IDCardActivity.IsIDCardAdded = false;
        }

        /// <summary>
        /// Closes the loading dialog and cancels the current fetch, so its remaining
        /// IsCancellationRequested checks skip the banner, the save step and the refresh redraw.
        /// </summary>
        public override void OnDestroy()
        {
            DismissDialog();

            loadingIndicatorDialog = null;
            base.OnDestroy();
            System.GC.Collect();

            if (CTS != null)
            {
                CTS.Cancel();
            }
        }

        /// <summary>
        /// Fetches from the service only on the first call. Every call rereads storage and rebuilds
        /// the list from both sources.
        /// </summary>
        public async Task LoadIdCards()
        {
            if (!isApiCalledAlready)
            {
                _idCardService = App.Resolve<IIdCardService>();
                loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(this.Activity, "Downloading latest ID cards...", BrandManager.GetPrimaryColor());
                loadingIndicatorDialog.Show();

                // The loading dialog stays up for the whole fetch, including every image request.
                await GetIdCardsFromApi();
                
                DismissDialog();
            }

            // Storage is read after the fetch, so cards saved by this fetch are already included.
            idCardListFromMemory = await IDCardFileUtils.GetIdCardListFromMemory(this.Activity);

            ShowIdCards(idCardListFromApi, idCardListFromMemory);
        }

        /// <summary>
        /// Builds a new adapter on every call, replacing the previous one, with the two lists
        /// passed separately.
        /// </summary>
        public void ShowIdCards(List<IdCard> inIdCardListFromApi, List<IdCard> inIdCardListFromMemory)
        {
            cardListAdapter = null;
            cardListAdapter = new IdCardListAdapter(this.Activity, inIdCardListFromApi, inIdCardListFromMemory, idCardWidth, idCardHeight, cardViewHeight, selectedSwipeButtonHeight, unselectedSwipeButtonHeight);
            cardListRecyclerView.SetAdapter(cardListAdapter);
        }

        /// <summary>
        /// Unauthenticated mode restores the saved list and saved date. Otherwise the service is
        /// called, and a null or non-success response marks the pull as failed.
        /// </summary>
        async Task GetIdCardsFromApi()
        {
            CTS = null;
            CTS = new System.Threading.CancellationTokenSource();

            if (isFromUnauthenticated)
            {
                // The banner shows the date string stored by UpdateLastPullDatetime on the last
                // successful pull.
                idCardListFromApi = await IDCardFileUtils.GetSavedIdCardListFromAPI(this.Activity);
                lastUpdatedTV.Text = SharedPreferencesUtil.GetLastPullDate(this.Activity);
                currentCardsTV.Visibility = ViewStates.Gone;
                needHelpTV.Visibility = ViewStates.Gone;
            }
            else
            {
                bool wasApiPullSuccessful = false;

                // Cleared before the call, so a failed authenticated fetch leaves the list empty.
                idCardListFromApi.Clear();

                ServiceResponse<IdCardRootObject> idCardServiceResponse = await _idCardService.GetIdCards(CTS.Token);

                if (idCardServiceResponse != null && idCardServiceResponse.Status == ServiceResponseStatus.Success)
                {
                    wasApiPullSuccessful = true;
                    IdCardRootObject rootObject = idCardServiceResponse.Data;

                    // An empty response shows the help prompt but still counts as a successful
                    // pull. A null IdCardResponse makes this comparison false, so no prompt is
                    // shown.
                    if (rootObject.IdCardResponse?.Count == 0)
                    {
                        DismissDialog();
                        NeedHelpAction(needHelpTV, new EventArgs());
                    }

                    // The five plan types are processed one after another, and their cards are
                    // appended in this order: medical, dental, ORX, vision, behavioral.
                    IdCardResponseObject medicalResponseObject = rootObject.GetIdCardResponseObjectWithPlanType(IdCardPlanType.Medical.ToString());
                    IdCardResponseObject dentalResponseObject = rootObject.GetIdCardResponseObjectWithPlanType(IdCardPlanType.Dental.ToString());
                    IdCardResponseObject orxResponseObject = rootObject.GetIdCardResponseObjectWithPlanType(IdCardPlanType.ORX.ToString());
                    IdCardResponseObject visionResponseObject = rootObject.GetIdCardResponseObjectWithPlanType(IdCardPlanType.VISION.ToString());
                    IdCardResponseObject behavioralObject = rootObject.GetIdCardResponseObjectWithPlanType(IdCardPlanType.BH.ToString());

                    List<IdCard> medicalCards = await GetIdCardImagesFromResponseObject(medicalResponseObject);
                    List<IdCard> dentalCards = await GetIdCardImagesFromResponseObject(dentalResponseObject);
                    List<IdCard> orxCards = await GetIdCardImagesFromResponseObject(orxResponseObject);
                    List<IdCard> visionCards = await GetIdCardImagesFromResponseObject(visionResponseObject);
                    List<IdCard> behavioralCards = await GetIdCardImagesFromResponseObject(behavioralObject);

                    // A null list means the response had no object for that plan type.
                    if (medicalCards != null)
                    {
                        idCardListFromApi.AddRange(medicalCards);
                    }

                    if (dentalCards != null)
                    {
                        idCardListFromApi.AddRange(dentalCards);
                    }

                    if (orxCards != null)
                    {
                        idCardListFromApi.AddRange(orxCards);
                    }

                    if (visionCards != null)
                    {
                        idCardListFromApi.AddRange(visionCards);
                    }

                    if (behavioralCards != null)
                    {
                        idCardListFromApi.AddRange(behavioralCards);
                    }

                    // Entries came back but no card images did, so the pull is treated as failed
                    // and the help prompt is shown. A null IdCardResponse makes the comparison
                    // false.
                    if (rootObject.IdCardResponse?.Count > 0 && idCardListFromApi.Count == 0)
                    {
                        wasApiPullSuccessful = false;
                        DismissDialog();
                        NeedHelpAction(needHelpTV, new EventArgs());
                    }

                    // Skipped after OnDestroy cancels the source.
                    if(!CTS.IsCancellationRequested)
                    {
                        UpdateLastPullDatetime(wasApiPullSuccessful);

                        // The first time, the user is asked whether to save. Afterwards, whatever
                        // idCardListFromApi holds is saved only while the preference is on.
                        if (!SharedPreferencesUtil.IsSaveIdCardPreferenceChosen(this.Activity))
                        {
                            ShowSaveIdCardAlert();
                        }
                        else if (SharedPreferencesUtil.IsSaveIdCardPreferenceOn(this.Activity))
                        {
                            if (idCardListFromApi != null)
                            {
                                await IDCardFileUtils.SaveIdCardListFromApi(this.Activity, idCardListFromApi);
                            }
                        }
                    }
                   
                }
                else
                {
                    // Covers a null response and any non-success status.
                    wasApiPullSuccessful = false;

                    if (!CTS.IsCancellationRequested)
                    {
                        UpdateLastPullDatetime(wasApiPullSuccessful);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null response object. For identical cards, it makes one request using
        /// the first card's dependent sequence number. Otherwise it makes one request per card and
        /// keeps only responses with exactly one image. Example: three dependents whose second
        /// request returns two images yield a list of two cards.
        /// </summary>
        public async Task<List<IdCard>> GetIdCardImagesFromResponseObject(IdCardResponseObject responseObject)
        {
            if (responseObject != null)
            {
                var imageCards = new List<IdCard>();

                if (responseObject.IdenticalCard == true)
                {
                    // IdCards must hold at least one entry here.
                    ServiceResponse<List<IdCard>> imageResponse = await _idCardService.GetIdCardImages(
                                                                                    responseObject.IdCards[0].DependentSequenceNumber,
                                                                                    responseObject.CardType,
                                                                                    responseObject.IdenticalCard, CTS.Token);

                    if (imageResponse != null && imageResponse.Status == ServiceResponseStatus.Success)
                    {
                        if (imageResponse?.Data?.Count > 0)
                        {
                            foreach (var response in imageResponse.Data)
                            {
                                // Each returned card takes the card type of its response object.
                                response.CardType = responseObject.CardType;
                            }
                        }
                    }

                    // The result is returned even when the status is not success, without card
                    // types set; it is null when the response itself is null.
                    imageCards = imageResponse?.Data;
                }
                else
                {
                    for (int i = 0; i < responseObject.IdCards.Count; i++)
                    {
                        ServiceResponse<List<IdCard>> imageResponse = await _idCardService.GetIdCardImages(
                                                                                        responseObject.IdCards[i].DependentSequenceNumber,
                                                                                        responseObject.CardType,
                                                                                        responseObject.IdenticalCard, CTS.Token);

                        if (imageResponse != null && imageResponse.Status == ServiceResponseStatus.Success)
                        {
                            // Responses with zero images or with several images are dropped.
                            if (imageResponse.Data.Count == 1)
                            {
                                imageResponse.Data[0].CardType = responseObject.CardType = responseObject.CardType;
                                imageCards.Add(imageResponse.Data[0]);
                            }
                        }
                    }
                }

                return imageCards;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// On success, shows and stores "Last Updated" followed by hour:minute, AM/PM and
        /// month/day/two-digit year. That stored string is what the unauthenticated path displays.
        /// </summary>
        void UpdateLastPullDatetime(bool wasApiSuccessful)
        {
            if (wasApiSuccessful)
            {
                string lastPullDateTime = string.Format("Last Updated {0}", DateTime.Now.ToString("h:mm tt MM/dd/yy"));

                lastUpdatedTV.Text = lastPullDateTime;
                currentCardsTV.Visibility = ViewStates.Visible;
                currentCardsTV.Text = "All Cards are Current";
                needHelpTV.Visibility = ViewStates.Visible;

                SharedPreferencesUtil.SaveLastPullDate(this.Activity, lastPullDateTime);
            }
            else
            {
                lastUpdatedTV.Text = "Couldn't load the latest ID Cards";
                // Invisible rather than Gone, so the status line keeps its space in the layout.
                currentCardsTV.Visibility = ViewStates.Invisible;
                needHelpTV.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Save turns the preference on and saves the current fetched list; No turns it off. Both
        /// buttons then dismiss the dialog and go on to the permission requests.
        /// </summary>
        void ShowSaveIdCardAlert()
        {
            AlertDialog saveIdCardDialog;

            if (this.Activity != null)
            {
                saveIdCardDialog = new AlertDialog.Builder(this.Activity).Create();

                saveIdCardDialog.SetMessage("Save ID Cards to device?");
                saveIdCardDialog.SetButton("Save", async delegate
                {
                    SharedPreferencesUtil.SaveIdCardPreference(this.Activity, true);

                    if (idCardListFromApi != null)
                    {
                        await IDCardFileUtils.SaveIdCardListFromApi(this.Activity, idCardListFromApi);
                    }

                    saveIdCardDialog.Dismiss();
                    GetSDPermissions();
                });
                saveIdCardDialog.SetButton2("No", delegate
                {
                    SharedPreferencesUtil.SaveIdCardPreference(this.Activity, false);
                    saveIdCardDialog.Dismiss();
                    GetSDPermissions();
                });
                saveIdCardDialog.Show();
            }
        }

        /// <summary>
        /// Storage is read before the fetch, so the memory list reflects storage as it was before
        /// this fetch saves anything. The spinner stops either way, and the redraw is skipped once
        /// OnDestroy has cancelled the source.
        /// </summary>
        async void SwipeLayout_Refresh(object sender, EventArgs e)
        {
            idCardListFromMemory = await IDCardFileUtils.GetIdCardListFromMemory(this.Activity);

            await GetIdCardsFromApi();

            swipeLayout.Refreshing = false;

            if(!CTS.IsCancellationRequested)
            {
                ShowIdCards(idCardListFromApi, idCardListFromMemory);
            }
        }

        /// <summary>
        /// A missing phone-state permission, with or without storage permission, leads to
        /// RequestPhoneStatePermisson. The storage request is used only when phone state is held
        /// and storage is not. Nothing is requested when both are held.
        /// </summary>
        void GetSDPermissions()
        {
            if (!PermissionUtils.HasWriteExternalStoragePermission(this.Activity)
                && !PermissionUtils.HasPhoneReadState(this.Activity))
            {
                RequestPhoneStatePermisson();
            }
            else if (!PermissionUtils.HasPhoneReadState(Activity))
            {
                RequestPhoneStatePermisson();
            }
            else if (!PermissionUtils.HasWriteExternalStoragePermission(this.Activity))
            {
                RequestReadExternalStoragePermission();
            }
        }

        void RequestReadExternalStoragePermission()
        {
            // Requested through the activity, so the result is delivered to the activity's
            // permission callback.
            ActivityCompat.RequestPermissions(this.Activity, new String[] {
                    Android.Manifest.Permission.WriteExternalStorage,
                    Android.Manifest.Permission.ReadExternalStorage,

            }, REQUEST_READ_EXTERNALSTORAGE);
        }

        void RequestPhoneStatePermisson()
        {
            // Requested through the fragment, so the result is delivered to this fragment's
            // permission callback.
            this.RequestPermissions(new String[]
            {
                Android.Manifest.Permission.WriteExternalStorage,
            }, REQUEST_READ_EXTERNALSTORAGE);

        }

        /// <summary>
        /// Does nothing when the loading dialog was never created or is already closed, so callers
        /// may invoke it more than once.
        /// </summary>
        void DismissDialog()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }
    }
}

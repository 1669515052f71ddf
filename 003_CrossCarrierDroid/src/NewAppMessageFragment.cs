/*
 * Shows a list of in-app messages one at a time, each with a header, an HTML body, an optional
 * base64 icon and up to three action buttons. OnCreateView binds the views and wires four
 * clickable views to replaceable Action fields. UpdateUI clears those actions and assigns new ones
 * for the message at messageIndex. Messages come from the DataHolder cache or, when the cache is
 * null, from INewAppMessageService. Button actions go through buttons_click, download_click,
 * DonotShowMessageAgainAction and closeActivity. closeActivity moves to the next message and,
 * after the last one, finishes the host activity with Result.Ok.
 */
using System;
using System.Threading;
using System.Net.Mime;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Services;
using CrossCarrier.DataHolder;
using CrossCarrier.Model;
using System.Collections.Generic;
using Android.Graphics;
using Android.Util;
using Newtonsoft.Json;
using Android.Text;
using CrossCarrier.Enums;

namespace CrossCarrier.Droid
{
    public class NewAppMessageFragment : Fragment
    {
        public NewAppMessageActivity mainActivity;
        public NewAppMessageResponse appMessageResponse;
        public View mainView;
        ImageView messageLogoImage;
        TextView messageHeader;
        TextView messageBody;
        Button downloadButton;
        Button updateButton;
        TextView installLaterButton;
        TextView remindLaterButton;
        LinearLayout linearLayout;
        /// <summary>
        /// A click runs whichever delegate is stored at that moment, and a null delegate makes the
        /// click do nothing. UpdateUI changes these four fields instead of the click events.
        /// </summary>
        Action downloadAction;
        Action updateAction;
        Action installLaterAction;
        Action remindLaterAction;
        /// <summary>
        /// Index into appMessageResponse.messages. OnCreateView sets it to 0 and closeActivity
        /// increases it by one.
        /// </summary>
        public int messageIndex { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        
        public override void OnResume()
        {
            base.OnResume();
            var omnitureActionName = "dordedex:health4me:new app message";
            Com.Adobe.Mobile.Analytics.TrackState(omnitureActionName, AdobeAnalyticsHelper.CreateAnalyticDictionary(true, omnitureActionName));
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            View view = inflater.Inflate(Resource.Layout.fragment_new_app_message, container, false);
            mainView = view;
            messageLogoImage = (ImageView)view.FindViewById(Resource.Id.MessageLogoImage);
            messageHeader = (TextView)view.FindViewById(Resource.Id.MessageHeader);
            messageBody = (TextView)view.FindViewById(Resource.Id.MessageBody);
            linearLayout = (LinearLayout)view.FindViewById(Resource.Id.linearLayout);
            downloadButton = (Button)view.FindViewById(Resource.Id.DownloadButton);
            updateButton = (Button)view.FindViewById(Resource.Id.UpdateButton);
            installLaterButton = (TextView)view.FindViewById(Resource.Id.InstallLaterButton);
            remindLaterButton = (TextView)view.FindViewById(Resource.Id.RemindLaterButton);
            // Each handler reads its Action field at click time, so UpdateUI can change what a
            // view does without removing the subscription.
            downloadButton.Click += delegate { downloadAction?.Invoke(); };
            updateButton.Click += delegate { updateAction?.Invoke(); };
            installLaterButton.Click += delegate { installLaterAction?.Invoke(); };
            remindLaterButton.Click += delegate { remindLaterAction?.Invoke(); };

            messageLogoImage.ImportantForAccessibility = ImportantForAccessibility.Yes;
            messageLogoImage.ContentDescription = "New Message Image";

            // UpdateUI overwrites this description in the branches that show the install-later
            // link.
            installLaterButton.ContentDescription = "Remind me later Button";

            BrandManager.SetStandardDORDEDEXButtonDrawable(downloadButton, Activity);
            BrandManager.SetStandardDORDEDEXButtonDrawable(updateButton, Activity);

            // A recreated view always starts again from the first message.
            messageIndex = 0;
            // A cached response is used directly. A fetched response is kept only in
            // appMessageResponse, not written back to the cache.
            if (DataHolder.DataHolder.Instance.AppMessageResponseData == null)
            {
                GetNewMesasges();
            }
            else
            {
                appMessageResponse = DataHolder.DataHolder.Instance.AppMessageResponseData;
                UpdateUI();
            }

            return view;
        }

        /// <summary>
        /// Being async void, it returns to OnCreateView at the await, which returns the view before
        /// any data arrives. The UI is updated only for a non-null response that has at least one
        /// message. An invalid session is passed to the session-expired handler with the host
        /// activity.
        /// </summary>
        public async void GetNewMesasges()
        {
            CancellationTokenSource CTS = new CancellationTokenSource();
            var service = App.Resolve<INewAppMessageService>();
            var response = await service.GetNewAppMessage(CTS.Token);
            response.OnSuccess(responseData =>
            {
                if (responseData != null)
                {
                    // With an empty message list, appMessageResponse stays unchanged, and so do
                    // the views and their actions.
                    if (responseData.messages.Count > 0)
                    {
                        appMessageResponse = responseData;
                        UpdateUI();
                    }
                }
            }).OnInvalidSession(() =>
            {
                MainApp.Me.HandleSessionExpired(Activity);
            });
        }

        public void UpdateUI()
        {
            // Every action is cleared first, so no delegate from the previous message survives
            // unless the branch below assigns it again.
            downloadAction = updateAction = installLaterAction = remindLaterAction = null;
            messageHeader.SetTextColor(Android.Graphics.Color.ParseColor("#005dac"));
            messageHeader.SetTextSize(Android.Util.ComplexUnitType.Sp, 28f);
            messageBody.SetTextSize(Android.Util.ComplexUnitType.Sp, 18f);


            // Only appMessageResponse is null-checked here. If it is null, messageProp is null and
            // the method leaves the views as they are.
            NewAppMessage messageProp = appMessageResponse?.messages[messageIndex];

            if (messageProp != null)
            {
                try
                {
                    // The icon is a base64 string decoded to a bitmap. Any exception during
                    // decoding hides the image through the catch below.
                    if (messageProp.icon != null)
                    {
                        messageLogoImage.Visibility = ViewStates.Visible;
                        byte[] decodedString = Base64.Decode(messageProp?.icon, Base64Flags.Default);
                        Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);
                        messageLogoImage.SetImageBitmap(decodedByte);
                        messageLogoImage.SetAdjustViewBounds(true);
                    }
                    else
                    {
                        messageLogoImage.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception)
                {
                    messageLogoImage.Visibility = ViewStates.Gone;
                }

               

                updateButton.SetTextColor(Android.Graphics.Color.White);
                downloadButton.SetTextColor(Android.Graphics.Color.White);

                messageHeader.Text = messageProp?.header ?? string.Empty;
                // An empty or missing header hides the header view instead of leaving an empty
                // line.
                if (messageHeader.Text.Length == 0)
                {
                    messageHeader.Visibility = ViewStates.Gone;
                }
                else
                {
                    messageHeader.Visibility = ViewStates.Visible;
                }

                string body = "";

                try
                {
                    // Example: body1 "Hi" and body2 "There" give "Hi\nThere", which the
                    // replacements below turn into "Hi<br>There".
                    if (messageProp?.body2 != null)
                    {
                        body = messageProp?.body1 + '\n' + messageProp?.body2;
                    }
                    else
                    {
                        body = messageProp?.body1 ?? string.Empty;
                    }

                }
                catch (Exception)
                {

                }

                // The first call replaces real newline characters and the second replaces the
                // two-character text backslash-n. Html.FromHtml does not turn plain newlines into
                // line breaks, so both become <br>.
                body = body.Replace("\n", "<br>");
                body= body.Replace("\\n", "<br>");

                // API level 24 and above use the FromHtml overload that takes flags; ModeLegacy
                // keeps the older rendering.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
                {
                    messageBody.TextFormatted = Android.Text.Html.FromHtml(body, FromHtmlOptions.ModeLegacy);
                }
                else
                {
                    messageBody.TextFormatted = Android.Text.Html.FromHtml(body);
                }



                

                // The button branches below index into this sorted list, and its count selects the
                // layout.
                List<NewAppMessageButton> buttonList = NewAppMessage.getSortedButtons(messageProp.buttons);

                try
                {

                    // This is true only when body1 and body2 are both non-null and empty, because
                    // Length on a null value gives null. The image then fills the parent with
                    // margins converted from dp to pixels as dp times density plus 0.5, rounded
                    // down. At density 2.0: bottom 170dp is 340px, top 10dp is 20px, and each side
                    // 2dp is 4px.
                    if (messageProp?.body1?.Length == 0 && messageProp?.body2?.Length == 0)
                    {

                        RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                        messageLogoImage.SetAdjustViewBounds(false);
                        float scale = this.Resources.DisplayMetrics.Density;
                        int marginInDps = (int)(170 * scale + 0.5f);
                        int marginInDpsTop = (int)(10 * scale + 0.5f);
                        int margininDps = (int)(2 * scale + 0.5f);
                        layoutParams.BottomMargin += marginInDps; //units are pixels
                        layoutParams.TopMargin += marginInDpsTop;
                        layoutParams.LeftMargin += margininDps;
                        layoutParams.RightMargin += margininDps;
                        messageLogoImage.LayoutParameters = layoutParams;

                    }


                    // With no buttons, a single Close button remains; through closeActivity it
                    // shows the next message or finishes the activity.
                    if (buttonList.Count == 0)
                    {

                        updateButton.Visibility = ViewStates.Gone;
                        installLaterButton.Visibility = ViewStates.Gone;
                        downloadButton.Text = "Close";
                        downloadButton.ContentDescription = "Close";
                        downloadAction = delegate { closeActivity(); };

                    }
                    else if (buttonList.Count == 1)
                    {
                        updateButton.Visibility = ViewStates.Gone;
                        installLaterButton.Visibility = ViewStates.Gone;

                        NewAppMessageButton buttonProp = messageProp?.buttons[0];

                        // A single OpenApp button is shown as the install-later text link and only
                        // moves on to the next message. Any other action is shown as the main
                        // button and opens its target through download_click.
                        if (buttonProp?.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true)
                        {
                            updateButton.Visibility = ViewStates.Gone;
                            downloadButton.Visibility = ViewStates.Gone;
                            installLaterButton.Visibility = ViewStates.Visible;
                            installLaterButton.Text = buttonProp.title;
                            installLaterAction = delegate { closeActivity(); };
                        }
                        else
                        {
                            updateButton.Visibility = ViewStates.Gone;
                            installLaterButton.Visibility = ViewStates.Gone;
                            downloadButton.Text = buttonProp.title;
                            downloadButton.ContentDescription = buttonProp.title;
                            downloadAction = delegate { download_click(buttonProp); };
                        }

                    }
                    else if (buttonList.Count == 2)
                    {

                        NewAppMessageButton firstButtonProp = buttonList[0];
                        NewAppMessageButton secondButtonProp = buttonList[1];

                        // When either of the two buttons is OpenApp, that button goes to the
                        // install-later link and the other goes to the main button, both
                        // dispatched through buttons_click. Example: first {Redirect, "Learn
                        // more"} and second {OpenApp, "Later"} give the main button "Learn more"
                        // and the link "Later".
                        if (firstButtonProp?.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true ||
                            secondButtonProp?.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true)
                        {
                            updateButton.Visibility = ViewStates.Gone;

                            string installLaterText = firstButtonProp.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true ? firstButtonProp.title : secondButtonProp.title;
                            string description =firstButtonProp.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true ? $"{firstButtonProp.title}Button" : $"{secondButtonProp.title}Button";
                            installLaterButton.Text = installLaterText;
                            installLaterButton.ContentDescription = description;


                            string downloadButtonText = (firstButtonProp.action.Equals(AppMessageButtonAction.OpenApp.ToString()) != true) ? firstButtonProp.title : secondButtonProp.title;
                            downloadButton.Text = downloadButtonText;
                            downloadButton.ContentDescription = downloadButtonText;
                            downloadAction = delegate { buttons_click(firstButtonProp.action.Equals(AppMessageButtonAction.OpenApp.ToString()) != true ? firstButtonProp : secondButtonProp); };
                            installLaterAction = delegate { buttons_click(firstButtonProp.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true ? firstButtonProp : secondButtonProp); };

                        }
                        else
                        {

                            // With no OpenApp button, both are shown as filled buttons and passed
                            // straight to download_click, not through buttons_click.
                            updateButton.Visibility = ViewStates.Visible;
                            installLaterButton.Visibility = ViewStates.Gone;


                            downloadButton.Text = firstButtonProp.title;
                            downloadButton.ContentDescription = firstButtonProp.title;
                            downloadAction = delegate { download_click(firstButtonProp); };

                            updateButton.Text = secondButtonProp.title;
                            updateButton.ContentDescription = secondButtonProp.title;
                            updateAction = delegate { download_click(secondButtonProp); };
                        }

                    }
                    else if (buttonList.Count >= 3)
                    {
                        NewAppMessageButton firstButtonProp = buttonList[0];
                        NewAppMessageButton secondButtonProp = buttonList[1];
                        NewAppMessageButton thirdButtonProp = buttonList[2];




                        downloadButton.Text = firstButtonProp.title;
                        downloadButton.ContentDescription = firstButtonProp.title;
                        updateButton.Text = secondButtonProp.title;
                        updateButton.ContentDescription = secondButtonProp.title;

                        updateButton.Visibility = ViewStates.Visible;

                        if (thirdButtonProp?.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true)
                        {
                            remindLaterButton.Visibility = ViewStates.Visible;
                            installLaterButton.Visibility = ViewStates.Gone;
                            remindLaterButton.Text = thirdButtonProp.title;
                            remindLaterButton.ContentDescription = thirdButtonProp.title + "Button";
                            remindLaterButton.SetTextColor(Android.Graphics.Color.ParseColor("#196DCF"));
                            remindLaterAction = delegate { buttons_click(thirdButtonProp); };
                        }
                        else
                        {
                            installLaterButton.Visibility = ViewStates.Visible;
                            remindLaterButton.Visibility = ViewStates.Gone;
                            installLaterButton.Text = thirdButtonProp.title;
                            installLaterButton.ContentDescription = thirdButtonProp.title + "Button";
                            installLaterButton.SetTextColor(Android.Graphics.Color.ParseColor("#196DCF"));
                            installLaterAction = delegate { buttons_click(thirdButtonProp); };
                        }

                        updateAction = delegate { buttons_click(secondButtonProp); };
                        downloadAction = delegate { buttons_click(firstButtonProp); };

                        // The second button is restyled as an outlined button when it is OpenApp
                        // and the third is DoNotShow.
                        if (secondButtonProp?.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true)
                        {
                            if (thirdButtonProp?.action.Equals(AppMessageButtonAction.DoNotShow.ToString()) == true)
                            {
                                updateButton.SetBackgroundResource(Resource.Drawable.AlarmBorder);
                                updateButton.SetTextColor(Color.ParseColor("#196DCF"));
                                installLaterButton.SetTextColor(Color.ParseColor("#196DCF"));
                            }
                        }

                        // An OpenApp third button also restyles the second button as outlined.
                        if (thirdButtonProp?.action.Equals(AppMessageButtonAction.OpenApp.ToString()) == true)
                        {
                            updateButton.SetBackgroundResource(Resource.Drawable.AlarmBorder);
                            updateButton.SetTextColor(Color.ParseColor("#196DCF"));
                            installLaterButton.SetTextColor(Color.ParseColor("#196DCF"));
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception while laying out the buttons falls back to the same single
                    // Close button used when there are no buttons.
                    updateButton.Visibility = ViewStates.Gone;
                    installLaterButton.Visibility = ViewStates.Gone;
                    downloadButton.Text = "Close";
                    downloadButton.ContentDescription = "Close";
                    downloadAction = delegate { closeActivity(); };
                }
            }
        }
        /// <summary>
        /// Adds the current message id to a JSON list of ids kept under one key in a private
        /// preferences file of the same name, then moves on through closeActivity. The id is
        /// appended without a duplicate check. Any exception is swallowed; if it happens before
        /// closeActivity, the message stays on screen.
        /// </summary>
        public void DonotShowMessageAgainAction()
        {
            NewAppMessage messageProp = appMessageResponse?.messages[messageIndex];

            if (messageProp != null)
            {
                try
                {
                    string omnitureParam = null;
                    string omnitureActionName = "new app message remind me later";
                    string omnitureParam2 = string.Format("health4me:new app message:remind me later");
                    Com.Adobe.Mobile.Analytics.TrackAction(omnitureActionName, AdobeAnalyticsHelper.CreateActionAnalytics(true, omnitureParam2, "dordedex:health4me:new app message", omnitureParam));

                    var sharedPreferences = Android.App.Application.Context.GetSharedPreferences("KeyDontShowMessageIdsFromAppMessageService", FileCreationMode.Private);
                    List<string> prefsDontShowMessageIdsFromAppMessageService = new List<string>();
                    string theJson = sharedPreferences.GetString("KeyDontShowMessageIdsFromAppMessageService", null);
                    // A missing or empty value starts a new empty list.
                    if (theJson?.Length > 0)
                    {
                        prefsDontShowMessageIdsFromAppMessageService = JsonConvert.DeserializeObject<List<string>>(theJson);
                    }
                    prefsDontShowMessageIdsFromAppMessageService.Add(messageProp.messageid);

                    var editor = sharedPreferences.Edit();
                    // Clear removes every key in this preferences file before the one list is
                    // written back. Commit writes synchronously.
                    editor.Clear();
                    editor.PutString("KeyDontShowMessageIdsFromAppMessageService", JsonConvert.SerializeObject(prefsDontShowMessageIdsFromAppMessageService));
                    editor.Commit();

                    closeActivity();
                }
                catch (Exception)
                {

                }
            }
        }
        /// <summary>
        /// Dispatches on the action string: OpenApp moves on, DoNotShow records the id and moves
        /// on, and any other action opens its target. A null button does nothing.
        /// </summary>
        void buttons_click(NewAppMessageButton buttonProp)
        {
            if(buttonProp != null)
            {
                if (buttonProp.action.Equals(AppMessageButtonAction.OpenApp.ToString()))
                {
                    closeActivity();
                }
                else if (buttonProp.action.Equals(AppMessageButtonAction.DoNotShow.ToString()))
                {
                    DonotShowMessageAgainAction();
                }
                else
                {
                    download_click(buttonProp);
                }
            }
        }
        /// <summary>
        /// For Redirect, packageid is treated as a URI and opened with ACTION_VIEW. Otherwise it is
        /// a package name: the app is launched if it is installed, or else its Play Store page is
        /// offered through a chooser. The message does not advance here. Only the store URL trims
        /// packageid; the launch-intent lookup uses it as given.
        /// </summary>
        void download_click(NewAppMessageButton buttonProp)
        {
            string omnitureParam = null;
            var omnitureActionName = "new app message open";

            var omnitureParam2 = string.Format("health4me:new app message:" + buttonProp.action);
            Com.Adobe.Mobile.Analytics.TrackAction(omnitureActionName, AdobeAnalyticsHelper.CreateActionAnalytics(true, omnitureParam2, "dordedex:health4me:new app message", omnitureParam));

            if (buttonProp.action.Equals(AppMessageButtonAction.Redirect.ToString()))
            {
                Intent intent = new Intent(Intent.ActionView);
                intent.SetData(Android.Net.Uri.Parse(buttonProp.packageid));
                this.StartActivity(intent);

            }
            else
            {
                var intent = Context.PackageManager.GetLaunchIntentForPackage(buttonProp.packageid);
                if (intent != null)
                {
                    this.StartActivity(intent);
                }
                else
                {
                    var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + buttonProp.packageid?.Trim()  + "&hl=en");
                    Intent marketIntent = new Intent(Intent.ActionView, uri);
                    Intent chooserIntent = Intent.CreateChooser(marketIntent, "Open with");
                    StartActivity(chooserIntent);
                }
            }
        }
        /// <summary>
        /// Logs the same install-later analytics action on every call, including calls made for
        /// OpenApp and after DoNotShow. Example with 3 messages: at index 1, 3 &gt; 2 moves to
        /// index 2; at index 2, 3 &gt; 3 is false, so the host activity finishes with Result.Ok and
        /// an intent for LoginActivity.
        /// </summary>
        void closeActivity()
        {
            string omnitureParam = null;
            var omnitureActionName = "new app message install later";

            var omnitureParam2 = string.Format("health4me:new app message:install later");
            Com.Adobe.Mobile.Analytics.TrackAction(omnitureActionName, AdobeAnalyticsHelper.CreateActionAnalytics(true, omnitureParam2, "dordedex:health4me:new app message", omnitureParam));

            if (appMessageResponse?.messages.Count > messageIndex + 1)
            {
                messageIndex = messageIndex + 1;
                UpdateUI();
            }
            else
            {
                
                Intent output = new Intent(this.Activity, typeof(LoginActivity));
                Activity.SetResult(Result.Ok, output);
                Activity.Finish();
            }
        }
    }
}

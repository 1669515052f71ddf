/*
 * Loads intelligence topics for one country, lets the user tick them, and downloads the selected
 * topics as a PDF into the public Downloads folder. OnCreate reads the country, client and type
 * strings from the arguments. OnCreateView wires an empty adapter plus the row-click and button
 * handlers. OnStart loads the topics. The button checks the selection and the storage permission;
 * DownloadFile runs either straight away or from OnRequestPermissionsResult once permission is
 * granted. Each show of the loadingDialog and dialog fields replaces the field, and the dismiss
 * helpers act only on the latest one.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;

namespace CrossCarrier.Droid
{
    public class Download_Destination_Intelligence_Fragment : Android.App.Fragment
    {
        /// <summary>
        /// Request code that OnRequestPermissionsResult matches to resume the download.
        /// </summary>
        public const int REQUEST_WRITE_EXTERNALSTORAGE = 1;

        string IntelType;
        private string CountryId;
        private string CountryName;
        private string ClientId;
        
        private Activity activity;
        private Android.App.AlertDialog dialog;
        private Android.Support.V7.App.AlertDialog loadingDialog;

        private ListView downloadDestinationIntelligenceListView;
        private Button downloadIntelligenceReportButton;
        private DownloadReportTopicsAdapter adapter;

        private IGlobalIntelligenceContentService _globalIntelligenceContentService;
        private List<GlobalIntelligenceContentTopic> topicsList;

        public Download_Destination_Intelligence_Fragment()
        {
        }

        /// <summary>
        /// Lets a caller supply the activity up front. With the parameterless constructor, OnCreate
        /// falls back to this.Activity.
        /// </summary>
        public Download_Destination_Intelligence_Fragment(Activity activity)
        {
            this.activity = activity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (this.activity == null) this.activity = this.Activity;

            // Keys missing from the arguments leave their fields null, and those nulls are then
            // passed to the service calls.
            var data = this.Arguments;
            
            if (data != null)
            {
                CountryId = data.GetString("countryId");
                ClientId = data.GetString("clientId");
                CountryName = data.GetString("countryName");
                IntelType = data.GetString("IntelType");
                
            }

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.download_destination_intelligence_layout, container, false);

            this.downloadDestinationIntelligenceListView = view.FindViewById<ListView>(Resource.Id.DownloadDestinationIntelligenceListView);
            this.downloadIntelligenceReportButton = view.FindViewById<Button>(Resource.Id.DownloadIntelligenceReportButton);

            // The adapter starts empty and is only attached to the ListView in populateListView,
            // after topics arrive.
            this.adapter = new DownloadReportTopicsAdapter(this.activity, new List<GlobalIntelligenceContentTopic>());
            this.downloadDestinationIntelligenceListView.ItemClick += TopicItemToggled;
            this.downloadIntelligenceReportButton.Click += DownloadReportButton_Click;

            _globalIntelligenceContentService = CrossCarrier.App.Resolve<IGlobalIntelligenceContentService>();

            // Takes the round_button layer drawable, then recolours only its buttonColor layer: a
            // 5px stroke and a fill in the brand primary colour. That single layer, not the whole
            // layer list, becomes the button background.
            var bg = ((Android.Graphics.Drawables.LayerDrawable)ContextCompat.GetDrawable(activity, Resource.Drawable.round_button));
            var shape = (GradientDrawable)bg.FindDrawableByLayerId(Resource.Id.buttonColor);
            shape.SetStroke(5, BrandManager.GetPrimaryColor());
            
            shape.SetColor(BrandManager.GetPrimaryColor());
            downloadIntelligenceReportButton.Background = shape;
            downloadIntelligenceReportButton.SetTextColor(Android.Graphics.Color.White);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs on every start, so coming back to this screen refetches the topics and replaces
            // the list, which clears earlier selections.
            LoadTopics();
        }

        private void TopicItemToggled(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Flips the flag on the shared topic object, which GetSelectedTopicIds later reads.
            // NotifyDataSetChanged redraws the rows so the checkbox matches.
            this.adapter[e.Position].isSelected = !this.adapter[e.Position].isSelected;
            this.adapter.NotifyDataSetChanged();
        }

        public async void LoadTopics()
        {
            this.loadingDialog = AlertUtils.DisplayLoadingDialog(this.activity, "Loading topics");
            this.loadingDialog.Show();


            // Reset first, so a failed call or null Topics leaves an empty list rather than the
            // previous one.
            topicsList = new List<GlobalIntelligenceContentTopic>();

            (await this._globalIntelligenceContentService.GetTopics(IntelType, CountryId))
            .OnSuccess(data =>
            {
                if (data.Topics != null)
                {
                    this.topicsList = data.Topics;
                }
            })
            .OnInvalidSession(() =>
            {
                this.ShowAlert(this.activity, "Error", "Your session has timed out. Please log out and log back in.", "Ok", this.DismissAlert, null, null);
            })
            .OnError(ex =>
                {
                    this.ShowAlert(this.activity, "Error", "We were unable to reach this service at this time. Please try again later.", "Ok", this.DismissAlert, null, null);
                });

            // Runs after any outcome, so the list is rebuilt and the loading dialog closed even
            // after an error alert.
            this.populateListView();
            this.DismissDialog();
        }

        private void populateListView()
        {
            // Assigns the reference without copying, so the adapter and topicsList share one list
            // from here on.
            this.adapter.list = this.topicsList;
            ((ListView)this.downloadDestinationIntelligenceListView).Adapter = this.adapter;
            this.adapter.NotifyDataSetChanged();
        }

        private async void DownloadReportButton_Click(object sender, EventArgs e)
        {

            var selectedTopicIds = this.adapter.GetSelectedTopicIds();
            // With no topic ticked, an alert is shown instead and nothing is downloaded.
            if (selectedTopicIds != null && selectedTopicIds.Count > 0)
                {
                // Without the permission, the download continues only through
                // OnRequestPermissionsResult after the user grants it.
                if (!PermissionUtils.HasWriteExternalStoragePermission(this.activity))
                {
                    this.RequestWriteExternalStoragePermission();
                }
                else
                {
                    this.DownloadFile();
                }
            }
            else
            {
                this.ShowAlert(this.activity,
                                Localizations.Localization.SharedLocalization.GetString("Global_IntelligenceContent_SelectTopicsAlertTitle"),
                                Localizations.Localization.SharedLocalization.GetString("Global_IntelligenceContent_SelectTopicsAlertMessage"),
                                "Ok", 
                                this.DismissAlert, 
                                null, 
                                null);

            }




           
        }

        private async void DownloadFile()
        {
            this.loadingDialog = AlertUtils.DisplayLoadingDialog(this.activity, "Downloading Report");
            this.loadingDialog.Show();

           


            // Selection is read again here, so any rows toggled while the permission prompt was
            // open are included.
            var selectedTopicIds = this.adapter.GetSelectedTopicIds();
            var request = new GlobalIntelligenceDownloadRequest(CountryId, ClientId, selectedTopicIds);
            var reportRequestString = JsonConvert.SerializeObject(request);

            var response = await this._globalIntelligenceContentService.DownloadReport(IntelType, reportRequestString);
            response.OnSuccess(data =>
            {
                try
                {
                    var dataStream = response.Data;
                    String currentDate = DateTime.Now.ToString("yyyyMMdd");
                    // For example, country "Peru" and type "Health" give "Peru_Health_" followed
                    // by the eight-digit yyyyMMdd date, then ".pdf" is added. A second download of
                    // the same pair on the same day reuses the path, and File.Create overwrites
                    // it.
                    String downloadFileName = CountryName + "_" + IntelType + "_" + currentDate;
                    String localPath = "/" + downloadFileName + ".pdf";

                    //make sure there's somewhere to download to
                    Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).Mkdirs();
                    // Mkdirs has already run once; this retries it if the folder still does not
                    // exist.
                    if (!Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).Exists())
                    {
                        Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).Mkdirs();
                    }
                    //copy file to downloads
                    var myPath = Android.OS.Environment.GetExternalStoragePublicDirectory(
                        Android.OS.Environment.DirectoryDownloads) + localPath;
                    var stream = dataStream;
                    // The size reported to DownloadManager is the stream's Length, read before the
                    // copy.
                    long fileSize = dataStream.Length;

                    using (Stream output = File.Create(myPath))
                    using (var streamReader = new StreamReader(stream))
                    {
                        // Copies from the stream's current position to the new file. Both are
                        // closed when the using blocks end.
                        stream.CopyTo(output);
                        output.Flush();
                    }

                    //Track as completed download so it shows in the download view
                    var dm = (DownloadManager)Android.App.Application.Context.GetSystemService(Context.DownloadService);
                    // Registers the written file as a finished download so it shows in the system
                    // downloads list. The flags make it visible to the media scanner and show a
                    // notification.
                    dm.AddCompletedDownload(downloadFileName, "Global Intelligence Report.", true, "application/pdf", myPath, fileSize, true);

                }
                catch (Exception e)
                {
                    // Any failure while writing or registering the file shows the same generic
                    // service error as a failed request.
                    this.ShowAlert(this.activity,
                        "Error",
                        "We were unable to reach this service at this time. Please try again later.",
                        "Ok",
                        this.DismissAlert,
                        null,
                        null);
                }
            }
            )
            .OnInvalidSession(() =>
            {
                // An expired session is handed to the app-wide handler here, whereas LoadTopics
                // only shows an alert.
                MainApp.Me.HandleSessionExpired(this.Activity);
            })
            .OnError(ex =>
            {
                this.ShowAlert(this.activity,
                        "Error",
                        "We were unable to reach this service at this time. Please try again later.",
                        "Ok",
                        this.DismissAlert,
                        null,
                        null);
            }
            );

            // Closes the loading dialog after whichever branch ran.
            this.DismissDialog();
        }

        /// <summary>
        /// Safe to call with no alert or one already closed; only the most recent alert stored in
        /// dialog is affected.
        /// </summary>
        private void DismissAlert()
        {
            if (this.dialog == null) return;
            if (!this.dialog.IsShowing) return;
            this.dialog.Dismiss();
        }

        private void DismissDialog()
        {
            if (this.loadingDialog == null) return;
            if (!this.loadingDialog.IsShowing) return;
            this.loadingDialog.Dismiss();
        }

        /// <summary>
        /// Closes both dialogs and drops the references before the fragment is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            DismissDialog();
            loadingDialog = null;

            DismissAlert();
            dialog = null;
            base.OnDestroy();
        }

        public void ShowAlert(Activity activity, string title, string message,
            string positiveButtonText, Action positiveButtonClicked,
            string negativeButtonText, Action negativeButtonClicked)
        {
            var builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);

            // Overwrites dialog, so an earlier alert still on screen can no longer be closed
            // through DismissAlert.
            dialog = builder.Create();
            dialog.Show();
        }



        public void RequestWriteExternalStoragePermission()
        {
            string[] PERMISSIONS_STORAGE = {
              Android.Manifest.Permission.WriteExternalStorage,
            };
            // Uses the fragment's own RequestPermissions so the result is delivered to this
            // fragment's OnRequestPermissionsResult.
            this.RequestPermissions(PERMISSIONS_STORAGE, REQUEST_WRITE_EXTERNALSTORAGE);
        }


        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            switch (requestCode)
            {
                case REQUEST_WRITE_EXTERNALSTORAGE:
                    {
                        // Needs exactly one granted result. An interrupted request gives an empty
                        // array and falls into the denial alert.
                        if (grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
                        {
                            this.DownloadFile();

                        }
                        else
                        {
                            this.ShowAlert(this.activity,
                                "Requires permission",
                                "Requires permissions to download file to your device.",
                                "Ok",
                                this.DismissAlert,
                                null,
                                null);
                        }
                    }
                    break;
            }
        }



    }
}

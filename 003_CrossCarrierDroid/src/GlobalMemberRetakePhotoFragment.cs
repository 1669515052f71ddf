/*
 * Captures a prescription photo with the device camera, shows it for review, and uploads a
 * greyscale copy with the member's shipping details. Opening the view creates the picture folder,
 * then gets camera and storage permissions in turn; once both are granted it launches the camera.
 * OnActivityResult loads the captured file, keeps greyscale bytes for upload and colour bytes for
 * display. Continue fetches the shipping address and then the shipping method, posts the image,
 * and opens AddNewScriptOrderConfirmActivity on success. A shared CancellationTokenSource lets
 * OnDestroy cancel whatever request is in flight.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Environment = Android.OS.Environment;
using Android.Provider;
using Android.Content;
using Java.IO;
using Android.Graphics;
using CrossCarrier.Model;
using GhostscriptSharp;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using ModernHttpClient;
using static Android.Widget.AdapterView;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Java.Util;
using ServiceStatus = CrossCarrier.Services.ServiceResponseStatus;
using CrossCarrier;
using Android.Support.V7.App;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android.Net;
using Android.Views.Accessibility;
using Android.Util;
using Com.Adobe.Mobile;
namespace CrossCarrier.Droid
{
    public class GlobalMemberRetakePhotoFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Request code that links the camera intent to its result in OnActivityResult.
        /// </summary>
        public const int REQUEST_IMAGE_FRONT_CAMERA = 3;
        /// <summary>
        /// The permission request codes tell OnRequestPermissionsResult which step of the
        /// permission chain has just completed.
        /// </summary>
        public const int REQUEST_CAMERA = 0;
        public const int REQUEST_WRITE_EXTERNALSTORAGE = 1;
        NewScriptImage newScriptImage;
        Java.IO.File newScriptImageFile;
        ImageView photoimageView;
        Bitmap bitmapToBeDisplayed;
        Android.Support.V7.App.AlertDialog loadingDialog;
        GlobalMemberRetakePhotoActivity _activity;
        Button _retakePhotoClickcBtn;
        Button _continueClickBtn;
        /// <summary>
        /// Only the greyscale bytes are uploaded; the colour bytes live in newScriptImage.Content.
        /// </summary>
        byte[] frontBitmapBytes,frontBitmapBytesGrey;
        View view;
        TextView reviewphoto_title, review_photo_description1, review_photo_description2;
        /// <summary>
        /// Replaced by SendScripImage and again by loadShippingAddressData. OnDestroy cancels
        /// whichever source was created last.
        /// </summary>
        CancellationTokenSource CTS;

        /// <summary>
        /// Set only from an address flagged primary, so it stays null if none of the fetched
        /// addresses has the flag.
        /// </summary>
        public Address shippingAddress;
        public ShippingMethod shippingMethod;
        IMedicineCabinetService medicineCabinetSvc;
        Android.App.AlertDialog.Builder errorAlert;
        public string patientId;

        public RxShippingAddressList rxShippingAddresses{ get; set; }
        public RxShippingAddress rxShippingAddressRef;
        /// <summary>
        /// Static, so the capture file and its folder are shared by every instance of this
        /// fragment.
        /// </summary>
        public static Java.IO.File _file;
        public static Java.IO.File _dir;

        public override void OnCreate(Bundle savedInstanceState)
        {

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_AddANewScript"));
            }
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.FragmentRetakeAPhoto, container, false);
            // A fresh holder is made on each view creation, so any earlier image content is
            // dropped.
            newScriptImage = new NewScriptImage();
            // The folder must exist before OnTakePictureClick builds a file path inside it for the
            // camera to write to.
            CreateDirectoryForPictures();
            _activity = (GlobalMemberRetakePhotoActivity)Activity;
            reviewphoto_title = view.FindViewById<TextView>(Resource.Id.reviewphoto_title);
            reviewphoto_title.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Review");

            review_photo_description1 = view.FindViewById<TextView>(Resource.Id.review_photo_description1_text);
            review_photo_description1.Text = Localization.SharedLocalization.GetString("MedicineCabinet_ReviewPhotoDescription1");

            review_photo_description2 = view.FindViewById<TextView>(Resource.Id.review_photo_description2_text);
            review_photo_description2.Text = Localization.SharedLocalization.GetString("MedicineCabinet_ReviewPhotoDescription2");

            _retakePhotoClickcBtn = view.FindViewById<Button>(Resource.Id.retakePhoto);
            _retakePhotoClickcBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_RetakePhoto");

            _continueClickBtn = view.FindViewById<Button>(Resource.Id.cont);
            _continueClickBtn.Text = Localization.SharedLocalization.GetString("Common_Continue");

            photoimageView = view.FindViewById<ImageView>(Resource.Id.img1);

            _continueClickBtn.Click += __continueClickBtn_Click;
            _retakePhotoClickcBtn.Click += _RetakePhotoClickcBtn;
            // May launch the camera straight away when both permissions are already granted;
            // otherwise the request callbacks carry the chain on.
            getPermissions();
            medicineCabinetSvc = CrossCarrier.App.Resolve<IMedicineCabinetService>();
            return view;
        }
        void CreateDirectoryForPictures()
        {
            // The folder sits in the app-specific external Pictures directory, in a
            // "NewPrescriptions" subfolder.
            _dir = new Java.IO.File(Activity.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures), "NewPrescriptions");
            if (!_dir.Exists())
            {
                _dir.Mkdirs();
            }
        }
        private void getPermissions()
        {
            // Permission requests return asynchronously, so after this request the checks below
            // still see the camera as denied. OnRequestPermissionsResult then continues the chain.
            if (!PermissionUtils.HasCameraPermission(Activity))
            {
                RequestCameraPermission();
            }

            if (PermissionUtils.HasCameraPermission(Activity) && !PermissionUtils.HasWriteExternalStoragePermission(Activity))
            {
                RequestWriteExternalStoragePermission();
            }

            // Both permissions are already held, so the camera can open with no prompt.
            if (PermissionUtils.HasCameraPermission(Activity) && PermissionUtils.HasWriteExternalStoragePermission(Activity))
            {
                OnTakePictureClick();
            }
        }
        public override void OnDestroy()
        {
            DismissDialog();
            loadingDialog = null;

            // A Java directory delete succeeds only when the directory is empty, so this has no
            // effect while a capture file is still in it.
            if (_dir != null && _dir.Exists())
            {
                _dir.Delete();
            }

            // Cancelling makes the IsCancellationRequested checks in the upload path skip their UI
            // work once this fragment is gone.
            if (CTS != null)
            {
                CTS.Cancel();
            }

            base.OnDestroy();

            newScriptImageFile = null;
            GC.Collect();
        }
        /// <summary>
        /// Async void: the awaits below continue on the UI thread, so the ImageView can be updated
        /// after them.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
{
    if (requestCode == REQUEST_IMAGE_FRONT_CAMERA)
    {
        // -1 is Android's RESULT_OK. A cancelled capture leaves the previous photo and bytes
        // untouched.
        if (resultCode == -1)
        {
            // Old references are dropped only after a successful capture, so the new bitmap does
            // not sit in memory alongside the old one.
            ClearPreviousBitmap();

            // Reads the file the camera wrote to via the FileProvider URI, passing 500 by 500 as
            // the target size.
            bitmapToBeDisplayed = BitmapHelpers.LoadAndResizeBitmap(_file.Path, 500, 500);

            if (bitmapToBeDisplayed != null)
            {
            // The greyscale conversion is done on the in-memory bitmap, and these bytes are the
            // ones that SendScripImage encodes and posts.
            byte[] frontBitmapBytesGrey = await BitmapHelpers.GetBytesFromBitmapAsync(BitmapHelpers.BitmapToGreyScale(bitmapToBeDisplayed));
                this.frontBitmapBytesGrey = frontBitmapBytesGrey;
                newScriptImage.Content = await BitmapHelpers.GetBytesFromBitmapAsync(bitmapToBeDisplayed);

                // The preview is shown only when the colour bytes were produced, so the user never
                // reviews an image without content.
                if (newScriptImage.Content != null)
                {
                    photoimageView.SetImageBitmap(bitmapToBeDisplayed);
                }
            }
            else
            {
                // The check on Activity avoids a toast when the fragment has already been
                // detached.
                if (this.Activity != null)
                {
                    Toast.MakeText(Activity, "Unable to get image from camera. Please try again.", ToastLength.Long).Show();
                }
            }
            GC.Collect();
        }
    }
}
        
        /// <summary>
        /// Does nothing when no app can handle image capture, so the user stays on this screen
        /// without a prompt.
        /// </summary>
        public void OnTakePictureClick()
        {
            if (SystemAndConnectivityUtils.IsThereAnAppToTakePictures(Activity))
            {
                Intent intent = new Intent("android.media.action.IMAGE_CAPTURE");
                // The format string has no placeholder, so the name is always "newScript.jpg" and
                // each capture overwrites the previous file.
                _file = new Java.IO.File(_dir, string.Format("newScript.jpg", Guid.NewGuid()));
                // The authority is the package name plus ".fileprovider", so the manifest's
                // provider has to declare that same authority for the camera app to get write
                // access.
                Android.Net.Uri photoURI = FileProvider.GetUriForFile(Activity, Android.App.Application.Context.PackageName + ".fileprovider",_file);
                intent.PutExtra(MediaStore.ExtraOutput, photoURI);
                // Started from the fragment, so the result comes back to this fragment's
                // OnActivityResult with code 3.
                StartActivityForResult(intent, REQUEST_IMAGE_FRONT_CAMERA);

            }
        }

        

        private void __continueClickBtn_Click(object sender, EventArgs e)
        {
            Analytics.TrackAction("medicine cabinet add a new script submit", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet:add a new script:submit", "dordedex:health4me:prescriptions:medicine cabinet:view", ""));
            SendScripImage();

        }
        /// <summary>
        /// Retaking runs through the same permission chain as the first capture, launching the
        /// camera when both permissions are held.
        /// </summary>
        private void _RetakePhotoClickcBtn(object sender, EventArgs e)
        {
            getPermissions();
        }
        public void RequestCameraPermission()
        {
            RequestPermissions(new String[] { Android.Manifest.Permission.Camera }, REQUEST_CAMERA);
        }
        public void RequestWriteExternalStoragePermission()
        {
            RequestPermissions(new String[] { Android.Manifest.Permission.WriteExternalStorage }, REQUEST_WRITE_EXTERNALSTORAGE);
        }
        /// <summary>
        /// Chain: a granted camera request asks for storage if it is missing, and a granted storage
        /// request opens the camera. A denial ends the chain silently.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == REQUEST_CAMERA)
            {
                // Only a single-permission result with a grant counts, matching the single-item
                // arrays requested above.
                if (grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    if (!PermissionUtils.HasWriteExternalStoragePermission(Activity))
                    {
                        RequestWriteExternalStoragePermission();
                    }
                }
            }
            else if (requestCode == REQUEST_WRITE_EXTERNALSTORAGE)
            {
                if (grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    OnTakePictureClick();
                }
            }
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                _activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Async void, so exceptions never reach the caller. The catch below turns any failure,
        /// such as a null field in the address data or a short method list, into the service error
        /// alert.
        /// </summary>
        async void SendScripImage()
        {
            // The source created here is replaced inside loadShippingAddressData, so the later
            // checks and the post use that newer token.
            CTS = new CancellationTokenSource();

            loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("MedicineCabinet_SendingPicture"));

            try
            {
                // Address before method: both loaders share CTS, and the address loader is the one
                // that creates it.
                await loadShippingAddressData();
                await loadShippingMethodData();
                if (!CTS.IsCancellationRequested)
                {
                    patientId = Model.Configuration.Configuration.SharedConfiguration.GetMemberId();
                    // The greyscale bytes from the last capture are sent as default-flag Base64,
                    // which wraps lines.
                    string fBytes = Android.Util.Base64.EncodeToString(frontBitmapBytesGrey, Base64Flags.Default);
                    // shippingAddress and shippingMethod may still be null here when their fetch
                    // failed; only a toast reported it.
                    var resp = await medicineCabinetSvc.PostImageForRefill(CTS.Token, fBytes, shippingAddress, shippingMethod, patientId);

                    if (!CTS.IsCancellationRequested)
                    {
                        // On success, the loading dialog closes and the confirmation screen opens.
                        // An invalid session goes to the app-wide handler, and other errors show
                        // the service alert.
                        resp.OnSuccess(data =>
                        {
                            DismissDialog();
                            Intent intent = new Intent(Activity, typeof(AddNewScriptOrderConfirmActivity));
                            intent.PutExtra("AddNewScriptorderConfirm", "Order Confirmation");
                            StartActivity(intent);
                        })
                        .OnInvalidSession(() =>
                        {
                            MainApp.Me.HandleSessionExpired(Activity);
                        })
                        .OnError(ex =>
                        {
                            ShowServiceError();
                        });
                    }
                }

            }
            catch (Exception e)
            {
                ShowServiceError();
            }

        }

        /// <summary>
        /// Closes the loading dialog first, so the alert is not covered by it. Its OK button swaps
        /// in ContactFragment through the host activity, and Cancel only closes the alert.
        /// </summary>
        private void ShowServiceError()
        {
            DismissDialog();
            errorAlert = AlertUtils.BuildAlert(Activity, Localization.SharedLocalization.GetString("Common_ServiceIssueMessage"), Localization.SharedLocalization.GetString("MedicineCabinet_ServiceIssue"), Localization.SharedLocalization.GetString("Common_OK"), () =>
            {
                _activity.ReplaceFragment(new ContactFragment());
            }, Localization.SharedLocalization.GetString("Common_Cancel"), () => { });
            errorAlert.Show();
        }
        async Task loadShippingAddressData()
        {
            // Overwrites the CTS created by SendScripImage. From here on, OnDestroy cancels this
            // newer source.
            CTS = new CancellationTokenSource();
            ServiceResponse<RxShippingAddressList> addressResp = await medicineCabinetSvc.GetRxShippingAddress(CTS.Token);

            if (!CTS.IsCancellationRequested)
            {
                if (addressResp != null && addressResp.Status == ServiceStatus.Success)
                {
                    rxShippingAddresses = addressResp.Data;
                    rxShippingAddresses = rxShippingAddresses;

                    rxShippingAddressRef = new RxShippingAddress();
                    // Every address is copied into the same reference object, and the last one
                    // flagged "Y" wins. With flags N, Y, Y, the third address becomes
                    // shippingAddress.
                    for (int i = 0; i < rxShippingAddresses.addresses.Count; i++)
                    {
                        rxShippingAddressRef.line1 = rxShippingAddresses.addresses[i].line1;
                        rxShippingAddressRef.line2 = rxShippingAddresses.addresses[i].line2;
                        rxShippingAddressRef.postalCode = rxShippingAddresses.addresses[i].postalCode;
                        rxShippingAddressRef.rxUsages = rxShippingAddresses.addresses[i].rxUsages;
                        rxShippingAddressRef.state = rxShippingAddresses.addresses[i].state;
                        rxShippingAddressRef.city = rxShippingAddresses.addresses[i].city;
                        rxShippingAddressRef.claimRXPrimary = rxShippingAddresses.addresses[i].claimRXPrimary;
                        // Equals is called on the flag itself, so a null claimRXPrimary throws,
                        // and the exception is caught in SendScripImage.
                        if (rxShippingAddressRef.claimRXPrimary.Equals("Y"))
                        {
                            shippingAddress = CopyRxShippingAddressToAddress(rxShippingAddressRef);
                        }
                    }
                }
                else if (!CTS.IsCancellationRequested && Activity != null)
                {
                    Toast.MakeText(Activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingAddressRetrievalFail"), ToastLength.Long).Show();
                }
            }
        }

        async Task loadShippingMethodData()
        {
            // Reuses the token created by loadShippingAddressData, so one cancel stops both loads.
            ServiceResponse<ShippingMethods> methodResp = await medicineCabinetSvc.GetShippingMethods(CTS.Token);

            if (methodResp != null && methodResp.Status == ServiceStatus.Success)
            {
                ShippingMethods methodData = methodResp.Data;
                // Takes the second method in the list. A list with fewer than two entries throws
                // ArgumentOutOfRangeException, which SendScripImage catches.
                shippingMethod = methodData.shippingMethods[1];
            }
            else if (!CTS.IsCancellationRequested && Activity != null)
            {
                Toast.MakeText(Activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingFaliure"), ToastLength.Long).Show();
            }
        }
        
        /// <summary>
        /// Drops the references to the old image bytes and bitmap and asks for a collection,
        /// freeing memory before a new photo is decoded.
        /// </summary>
        void ClearPreviousBitmap()
        {
            if (newScriptImage != null)
            {
                newScriptImage.Content = null;
            }
            if (bitmapToBeDisplayed != null)
            {
                bitmapToBeDisplayed = null;
            }

            GC.Collect();
        }
        /// <summary>
        /// Does nothing when no dialog was created or it is no longer showing, so both the success
        /// path and the error path can call it.
        /// </summary>
        void DismissDialog()
        {
            if (loadingDialog != null && loadingDialog.IsShowing)
            {
                loadingDialog.Dismiss();
            }
        }
        /// <summary>
        /// Uses null-conditional access, so a null input gives an Address whose fields are all null
        /// rather than an exception.
        /// </summary>
        public Address CopyRxShippingAddressToAddress(RxShippingAddress address)
        {
            return new Address
            {
                Address1 = address?.line1,
                Address2 = address?.line2,
                City = address?.city,
                State = address?.state,
                Zipcode = address?.postalCode,
            };
        }

    }
}

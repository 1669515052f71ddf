/*
 * Shows a live camera preview in a portrait activity and saves one shot as a JPEG for the retake
 * screen. OnResume opens the camera and adds an EnIClaimPhotoPreview into the camera_preview
 * frame. OnPause releases both again, so the camera is held only while the activity is in the
 * foreground. Tapping the preview frame asks for autofocus, and the capture button calls
 * TakePicture with the PictureCallback built in OnCreate. The callback writes the JPEG bytes to a
 * temp file, stamps an EXIF orientation and raises its PictureTaken event, which this activity
 * handles by starting EnIRetakePhotoActivity with the file path.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Java.IO;

using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using static CrossCarrier.Localizations.Localization;
using Android.Content.PM;
using static Java.Net.Proxy;
using CrossCarrier.Droid;
using XamSvg;
using Android.Support.Media;
using Android.Hardware.Camera2;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Camera = Android.Hardware.Camera;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// SingleTask keeps a single instance in its task, and the portrait lock matches the fixed 90
    /// degree display rotation the preview view applies.
    /// </summary>
    [Activity(Label = "ClaimPictureActivity", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
    public class ClaimPictureActivity : BaseActivityActionBarActivity
    {
        #region Instance Fields

        /// <summary>
        /// Held between OnResume and OnPause; it is null when no camera is open or when opening
        /// failed.
        /// </summary>
        private Camera camera;

        /// <summary>
        /// Created once in OnCreate and reused for every capture; the camera hands it the JPEG data
        /// after TakePicture.
        /// </summary>
        private PictureCallback callback;
        private string outputFilePath;

        private FrameLayout preview;
        /// <summary>
        /// Recreated on each successful resume with the newly opened camera, and removed from the
        /// frame again when the camera is released.
        /// </summary>
        private EnIClaimPhotoPreview mPreview;

        /// <summary>
        /// Set by ShowAlert; DismissAlert reads it to decide whether to close the activity.
        /// </summary>
        private Android.App.AlertDialog Dialog_Alert;

        #endregion // Instance Fields

        #region BaseActivityActionBarActivity Overrides

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.settings_privacy_mask_main);

            // Kept in a field and passed on to the callback; if the caller sent no "output" extra
            // it stays null.
            outputFilePath = Intent.GetStringExtra("output");

            preview = (FrameLayout)FindViewById(Resource.Id.camera_preview);

            Button btnClickMe = FindViewById<Button>(Resource.Id.button_capture);
            // Renders the capture button's icon from an SVG resource and uses the result as the
            // button background.
            SvgBitmapDrawable background = SvgFactory.GetDrawable(
               Resources,
               Resource.Drawable.takesnapchatprofilepictureiconsan,
               0,
               0,
               null,
               true,
               XamSvg.Shared.Cross.SvgFillMode.Neither
               );
            btnClickMe.Background = background;


            preview.Clickable = true;
            // Tap-to-focus over the whole preview frame; AutoFocus with a null callback starts a
            // focus pass without reporting its result.
            preview.Click += (object sender, EventArgs e) =>
            {
                camera.AutoFocus(null);
            };

            btnClickMe.Click += TakePictureClick;

            // Add callback for the Camera to invoke when it's done processing the picture


            callback = new PictureCallback(PictureTaken, outputFilePath, this);
        }

        protected override void OnResume()
        {
            // Check release camera if exist or create
            base.OnResume();
            // SafeCameraOpen releases any camera still held before opening, so a camera left open
            // is not opened a second time.
            if (SafeCameraOpen())
            {
                // Create our Preview view and set it as the content of our activity.
                mPreview = new EnIClaimPhotoPreview(this, camera);
                preview.AddView(mPreview);
            }
            else
            {
                // When no camera could be opened, an alert is shown whose positive action is
                // DismissAlert, which closes the activity. The empty negative text and null action
                // are passed on to AlertUtils as they are.
                ShowAlert(this, SharedLocalization.GetString("Common_UnableToOpenCameraTitle"), SharedLocalization.GetString("Common_UnableToOpenCameraMessage"),
                    SharedLocalization.GetString("Common_OK"), DismissAlert, "", null);
            }
        }

            /// <summary>
            /// ShowAlert: Shows alert
            /// </summary>
            /// <param name="activity"> Activity instance</param>
            /// <param name="title"> Alert title</param>
            /// <param name="message"> Alert Message</param>
            /// <param name="positiveButtonText"> Positive Button text</param>
            /// <param name="positiveButtonClicked"> Positive Button Action</param>
            /// <param name="negativeButtonText"> Negative Button text</param>
            /// <param name="negativeButtonClicked"> Negative Button Action</param>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, System.Action positiveButtonClicked, string negativeButtonText, System.Action negativeButtonClicked)
        {

            Android.App.AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            Dialog_Alert = builder.Create();
            Dialog_Alert.Show();
        }

        /// <summary>
        /// DismissAlert.
        /// </summary>
        private void DismissAlert()
        {
            // Finishes only when an alert has been created and the dialog still reports that it is
            // showing; otherwise the call does nothing.
            if (Dialog_Alert != null)
            {
                if (Dialog_Alert.IsShowing)
                {
                    Finish();
                };
            }
        }

        /// <summary>
        /// Returns true only when Camera.Open returned a camera. Any exception, such as the one
        /// raised when the camera is in use, yields false.
        /// </summary>
        private bool SafeCameraOpen()
        {
            bool qOpened = false;

            try
            {
                ReleaseCameraAndPreview();
                camera = Camera.Open();
                qOpened = (camera != null);
            }
            catch (Exception e)
            {
                qOpened = false;
            }

            return qOpened;
        }

        /// <summary>
        /// Does nothing when no camera is held. Otherwise it stops the preview, releases the device
        /// and removes the preview view, so the next OnResume starts from an empty frame.
        /// </summary>
        private void ReleaseCameraAndPreview()
        {
            if (camera != null)
            {
                camera.StopPreview();
                camera.Release();
                preview.RemoveView(mPreview);
                mPreview = null;
                camera = null;
            }
        }

        /// <summary>
        /// Pairs with the open in OnResume. The camera is a shared device, and no other app can
        /// open it while this activity holds it.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            ReleaseCameraAndPreview();
        }
            #endregion // BaseActivityActionBarActivity Overrides

        #region Event Handler

        void TakePictureClick(object sender, EventArgs e)
        {

                // Only the JPEG callback is given; the shutter and raw callbacks are null. The
                // camera calls callback.OnPictureTaken with the compressed bytes.
                camera.TakePicture(null, null, callback);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Handler for the callback's PictureTaken event. It passes the saved file's absolute path
        /// to EnIRetakePhotoActivity under the "picture" extra, which that activity reads.
        /// </summary>
        void PictureTaken(Java.IO.File inPicture)
        {
            Intent retakeIntent = new Intent(this, typeof(EnIRetakePhotoActivity));

            retakeIntent.PutExtra("picture", inPicture.AbsolutePath);

            StartActivity(retakeIntent);
        }

        #endregion // Event Handler

        #region Instance Classes

        /// <summary>
        /// Bridges the Java camera callback interface to .NET. Deriving from Java.Lang.Object gives
        /// the object the Java peer that the camera calls into.
        /// </summary>
        public class PictureCallback : Java.Lang.Object, Camera.IPictureCallback
        {
            private string outputFilePath;
            private Activity activity;

            public PictureCallback(TakePicture inTakePicture, string outputFilePath, Activity activity)
            {

                // Assigning the event field directly makes the passed delegate its only handler.
                PictureTaken = inTakePicture;
                this.outputFilePath = outputFilePath;
                this.activity = activity;
            }

            /// <summary>
            /// Runs once TakePicture has finished, with the JPEG bytes in data. File-not-found and
            /// I/O errors are caught, and in that case PictureTaken is not raised.
            /// </summary>
            public void OnPictureTaken(byte[] data, Camera camera)
            {
                // Save the picture taken to a file

                Java.IO.File pictureFile = new Java.IO.File(FileUtils.GetDefaultDirectoryForTempFiles(activity), string.Format("EnIClaim.jpg", System.Guid.NewGuid()));

                try
                {
                    // Save the bitmap
                    Java.IO.FileOutputStream fileOutputStream = new FileOutputStream(pictureFile);
                    // The JPEG bytes are written unchanged; rotation is recorded below only as
                    // EXIF metadata, not applied to the pixels.
                    fileOutputStream.Write(data);

                    var exif = new ExifInterface(pictureFile.AbsolutePath);

                    var info = new Camera.CameraInfo();
                    // Orientation is read from the info of camera id 0.
                    // BitmapHelpers.GetExifRotation turns that sensor angle into the value stored
                    // in the EXIF orientation tag.
                    Camera.GetCameraInfo(0, info);
                    var rotation = BitmapHelpers.GetExifRotation(info.Orientation);

                    exif.SetAttribute(ExifInterface.TagOrientation, rotation.ToString());
                    // SaveAttributes writes the changed tag back into the file on disk.
                    exif.SaveAttributes();
                    fileOutputStream.Close();
                    
                    // Notify calling Activity if it is present

                    PictureTaken?.Invoke(pictureFile);
                }
                catch (Java.IO.FileNotFoundException fileNotFoundException)
                {
                }
                catch (Java.IO.IOException ioException)
                {
                }
            }

            // Define a delegate and events
            public delegate void TakePicture(Java.IO.File pictureFile);
            /// <summary>
            /// Raised with the saved file once the write and EXIF update succeed; the
            /// null-conditional invoke skips it when no handler is attached.
            /// </summary>
            public event TakePicture PictureTaken;
        }

        #endregion // Instance Classes
    }
}

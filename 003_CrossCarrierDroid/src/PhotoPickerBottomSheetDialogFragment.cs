/*
 * Shows a bottom sheet offering take picture, add from library and cancel, and passes the choice
 * back to a target fragment. NewInstance stores an opaque click type and an ID-card flag in the
 * arguments, and OnCreateView reads them back. The click type is returned unchanged with each
 * callback. Taking a picture first needs camera and then write-external-storage permission. Each
 * request is asynchronous, so the chain continues in OnRequestPermissionsResult, which reports the
 * click only once both permissions are granted.
 */
using System;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android;
using Android.Content.PM;

namespace CrossCarrier.Droid
{
    public class PhotoPickerBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        TextView takePictureTextView;
        TextView addFromPhotoLibraryTextView;
        TextView cancelTextView;
        IOnBottomSheetsClickListener handler;
        public const string CLICK_TYPE_KEY = "clickType";
        public const string IS_ID_CARD = "isidcard";
        private bool isIDCard;
        private int clickType;
        /// <summary>
        /// Implemented by the target fragment. Each call receives this sheet and the click type it
        /// was created with.
        /// </summary>
        public interface IOnBottomSheetsClickListener
        {
            void OnTakePictureClick(PhotoPickerBottomSheetDialogFragment frg, int clickType);
            void OnAddPictureFromLibraryClick(PhotoPickerBottomSheetDialogFragment frg, int clickType);
        }

        /// <summary>
        /// Use this rather than the constructor, because OnCreateView reads both values from
        /// Arguments and would get defaults without them.
        /// </summary>
        public static PhotoPickerBottomSheetDialogFragment NewInstance(int i, bool j)
        {
            PhotoPickerBottomSheetDialogFragment fragment = new PhotoPickerBottomSheetDialogFragment();
            Bundle args = new Bundle();
            args.PutInt(CLICK_TYPE_KEY, i);
            args.PutBoolean(IS_ID_CARD, j);
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The caller must set a target fragment that implements the listener before the sheet
            // is created. Otherwise this cast fails, or a null target leaves handler null for the
            // click handlers.
            handler = (IOnBottomSheetsClickListener)this.TargetFragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.Photopicker_BottomSheet, container, false);
            clickType = Arguments.GetInt(CLICK_TYPE_KEY);

            takePictureTextView = view.FindViewById<TextView>(Resource.Id.takePictureTextView);
            addFromPhotoLibraryTextView = view.FindViewById<TextView>(Resource.Id.addFromPhotoLibraryTextView);
            cancelTextView = view.FindViewById<TextView>(Resource.Id.cancelTextView);
            isIDCard = Arguments.GetBoolean(IS_ID_CARD);
            if (isIDCard)
            {
                // Only the label changes for ID cards; the callback and click type stay the same.
                addFromPhotoLibraryTextView.Text = "Photo Gallery";
            }

            // Each view gets its own selector instance because a Drawable keeps its own state, so
            // sharing one across views would mix their pressed states.
            StateListDrawable takePhotoStates = DrawableUtils.GenerateSelectorDrawableFromColors(Color.White, Color.Gray, Color.White, Color.White, 0);
            StateListDrawable addFromPhotoLibraryStates = DrawableUtils.GenerateSelectorDrawableFromColors(Color.White, Color.Gray, Color.White, Color.White, 0);
            StateListDrawable cancelStates = DrawableUtils.GenerateSelectorDrawableFromColors(Color.White, Color.Gray, Color.White, Color.White, 0);

            takePictureTextView.Background = takePhotoStates;
            addFromPhotoLibraryTextView.Background = addFromPhotoLibraryStates;
            cancelTextView.Background = cancelStates;

            takePictureTextView.Click += TakePictureTextView_Click;
            addFromPhotoLibraryTextView.Click += AddFromPhotoLibraryTextView_Click;
            cancelTextView.Click += CancelTextView_Click;

            return view;
        }

        private void AddFromPhotoLibraryTextView_Click(object sender, EventArgs e)
        {
            handler.OnAddPictureFromLibraryClick(this, clickType);
        }

        private void TakePictureTextView_Click(object sender, EventArgs e)
        {
            // Permission requests return before the user answers, so on a first tap only one
            // request is made and the final check fails. For example, with neither permission
            // granted this asks for the camera and stops; the result handler then asks for storage
            // and finally reports the click.
            if (!PermissionUtils.HasCameraPermission(this.Activity))
            {
                RequestCameraPermission();
            }

            // Requires camera already granted, so camera and storage are never requested in the
            // same tap.
            if (PermissionUtils.HasCameraPermission(this.Activity) && !PermissionUtils.HasWriteExternalStoragePermission(this.Activity))
            {
                RequestWriteExternalStoragePermission();
            }

            if (PermissionUtils.HasCameraPermission(this.Activity) && PermissionUtils.HasWriteExternalStoragePermission(this.Activity))
            {
                handler.OnTakePictureClick(this, clickType);
            }
        }

        /// <summary>
        /// Dismisses without notifying the handler.
        /// </summary>
        private void CancelTextView_Click(object sender, EventArgs e)
        {
            this.Dismiss();
        }

        /// <summary>
        /// Request codes let OnRequestPermissionsResult tell the camera result from the storage
        /// result.
        /// </summary>
        public const int REQUEST_CAMERA = 0;
        public const int REQUEST_WRITE_EXTERNALSTORAGE = 1;
        /// <summary>
        /// Holds the inflated sheet layout, set in OnCreateView.
        /// </summary>
        private View view;

        public void RequestCameraPermission()
        {
            this.RequestPermissions(new string[] { Manifest.Permission.Camera }, REQUEST_CAMERA);
        }

        public void RequestWriteExternalStoragePermission()
        {
            this.RequestPermissions(new string[] { Manifest.Permission.WriteExternalStorage }, REQUEST_WRITE_EXTERNALSTORAGE);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == REQUEST_CAMERA)
            {
                // Received permission result for camera permission.
                // Check if the only required permission has been granted
                if (grantResults.Length == 1 && grantResults[0] == Permission.Granted)
                {
                    // After a camera grant, the chain continues to storage, or reports the click
                    // right away if storage is already granted.
                    if (!PermissionUtils.HasWriteExternalStoragePermission(this.Activity))
                    {
                        RequestWriteExternalStoragePermission();
                    }
                    else
                    {
                        handler.OnTakePictureClick(this, clickType);
                    }
                }
                else
                {
                    // Permission request for camera was denied.
                    Toast.MakeText(this.Activity, "Please allow the app to access the CAMERA to use this feature", ToastLength.Long).Show();
                }
            }
            else if (requestCode == REQUEST_WRITE_EXTERNALSTORAGE)
            {   // Received permission result for write external storage permission
                // A denied or cancelled storage request, including an empty grantResults, ends the
                // chain silently with no message.
                if (grantResults.Length == 1 && grantResults[0] == Permission.Granted)
                {
                    handler.OnTakePictureClick(this, clickType);
                }
            }
        }
    }
}

/*
 * Lets the user attach up to two claim photos, each taken from the gallery or the camera, and
 * returns their URI strings to the calling activity. Tapping a photo slot shows a
 * PhotoPickerBottomSheetDialogFragment with this fragment as target. Its callbacks clear that slot
 * and start either the picker or the camera, each with a request code of its own. OnActivityResult
 * stores the returned URI in ImagePaths[0] or [1], marks the slot selected, shows its check mark
 * and dismisses the sheet. The add button returns ImagePaths as "filePaths" with Result.Ok, and
 * cancel simply finishes the activity.
 */
using System;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content;
using Android.Provider;
using Android.Net;
using System.IO;

using XamSvg;
using XamSvg.Shared.Cross;
using Android.Support.V4.Content;
using CrossCarrier.Localizations;
using Result = Android.App.Result;

namespace CrossCarrier.Droid
{
    public class ClaimsSubmitAddPhotosGlobalFragment : Android.Support.V4.App.Fragment, PhotoPickerBottomSheetDialogFragment.IOnBottomSheetsClickListener
    {
        List<byte[]> Images = new List<byte[]>();
        LinearLayout firstImageLinearLayout;
        LinearLayout secondImageLinearLayout;
        ImageView firstImageCheckboxImageView;
        ImageView secondImageCheckboxImageView;
        Button cancelButton;
        Button addPhotosButton;
        TextView photoUploadRuleTextview;

        PhotoPickerBottomSheetDialogFragment firstImageFragment;
        PhotoPickerBottomSheetDialogFragment secondImageFragment;

        FontTextView uploadTitleTextView;
        FontTextView firstTextView;
        FontTextView secondTextView;

        SvgBitmapDrawable firstCheckMark;
        SvgBitmapDrawable secondCheckMark;

        /// <summary>
        /// Slot 0 holds the first photo and slot 1 the second, as URI strings; the host activity
        /// may replace this array with paths from its intent.
        /// </summary>
        public string[] ImagePaths { get; set; } = new string[2];

        /// <summary>
        /// Each flag is true while its slot holds a URI, and the add button should be enabled while
        /// either one is true.
        /// </summary>
        bool firstSelected;
        bool secondSelected;

        /// <summary>
        /// Gallery codes 0 and 1 and camera codes 3 and 4 are all distinct, so OnActivityResult can
        /// tell both the source and the slot.
        /// </summary>
        public const int REQUEST_FIRST_IMAGE = 0;
        public const int REQUEST_SECOND_IMAGE = 1;
        public const int REQUEST_FIRST_IMAGE_CAMERA = 3;
        public const int REQUEST_SECOND_IMAGE_CAMERA = 4;

        /// <summary>
        /// Compared with the clickType that the bottom sheet callbacks report; the slot click
        /// handlers create the sheets with 0 and 1.
        /// </summary>
        public const int FIRST_CLICK_TYPE = 0;
        public const int SECOND_CLICK_TYPE = 1;

        /// <summary>
        /// One fixed output file per slot, so a new camera photo for a slot replaces the earlier
        /// file.
        /// </summary>
        Java.IO.File firstImageFile;
        Java.IO.File secondImageFile;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.ClaimsSubmitAddPhotosGlobalFragmentLayout, container, false);

            // The title is set only when the host is a BaseActivityActionBarActivity.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity) Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_AddPhotos"));              
            }

            // The camera writes into these files, and OnActivityResult rebuilds the same
            // FileProvider URI from them.
            firstImageFile = new Java.IO.File(FileUtils.GetDefaultDirectoryForTempFiles(Activity), string.Format("submitClaim1.jpg", System.Guid.NewGuid()));
            secondImageFile = new Java.IO.File(FileUtils.GetDefaultDirectoryForTempFiles(Activity), string.Format("submitClaim2.jpg", System.Guid.NewGuid()));

            firstImageLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.firstImageLinearLayout);
            secondImageLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.secondImageLinearLayout);
            firstImageCheckboxImageView = rootView.FindViewById<ImageView>(Resource.Id.firstImageCheckboxImageView);
            secondImageCheckboxImageView = rootView.FindViewById<ImageView>(Resource.Id.secondImageCheckboxImageView);
            cancelButton = rootView.FindViewById<Button>(Resource.Id.cancelButton);
            addPhotosButton = rootView.FindViewById<Button>(Resource.Id.addPhotosButton);
            photoUploadRuleTextview = rootView.FindViewById<TextView>(Resource.Id.photoUploadRuleTextview);
            photoUploadRuleTextview.Text = Localization.SharedLocalization.GetString("Claims_PhotoUploadRules");

            uploadTitleTextView = rootView.FindViewById<FontTextView>(Resource.Id.uploadTitleTextView);
            firstTextView = rootView.FindViewById<FontTextView>(Resource.Id.firstTextView);
            secondTextView = rootView.FindViewById<FontTextView>(Resource.Id.secondTextView);

            uploadTitleTextView.Text = Localization.SharedLocalization.GetString("Claims_Uploaded");
            firstTextView.Text = Localization.SharedLocalization.GetString("Claims_Photo1");
            secondTextView.Text = Localization.SharedLocalization.GetString("Claims_Photo2");

            (cancelButton as TextView).Text = Localization.SharedLocalization.GetString("Common_Cancel");
            (addPhotosButton as TextView).Text = Localization.SharedLocalization.GetString("Claims_AddPhotos");

            //Resets default background of two linear layouts because CC color and app is set on click.
            StateListDrawable linear1BG = DrawableUtils.GenerateSelectorDrawableFromColors(Color.White, Color.Gray, Color.White, Color.White, 0);
            StateListDrawable linear2BG = DrawableUtils.GenerateSelectorDrawableFromColors(Color.White, Color.Gray, Color.White, Color.White, 0);

            firstImageLinearLayout.Background = linear1BG;
            secondImageLinearLayout.Background = linear2BG;

            BrandManager.SetStandardNegativeButtonDrawable(cancelButton, Activity);

            BrandManager.SetStandardPositiveButtonDrawable(addPhotosButton, Activity);

            // Each check mark gets its own drawable instance.
            firstCheckMark = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.circular_checkmark, 0, 0, null, true, SvgFillMode.SrcIn);
            secondCheckMark = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.circular_checkmark, 0, 0, null, true, SvgFillMode.SrcIn);

            firstImageCheckboxImageView.SetImageDrawable(firstCheckMark);
            secondImageCheckboxImageView.SetImageDrawable(secondCheckMark);

            // Must run after the check mark views and addPhotosButton have been found, because it
            // changes them to reflect paths passed in by the activity.
            InitializePictureViews();

            //click listeners
            firstImageLinearLayout.Click += FirstLayout_Click;
            // The handlers are attached to the newly inflated views each time the view is created.
            secondImageLinearLayout.Click += SecondLayout_Click;
            cancelButton.Click += CancelButton_Click;
            addPhotosButton.Click += AddCardButton_Click;

            SetupColors();
            return rootView;
        }

        //to set the checkboxes when there is an image
        void InitializePictureViews()
        {
            // Indexes 0 and 1 are read directly, so ImagePaths needs at least two entries. Only
            // non-empty entries mark a slot selected; the button is otherwise left in the state
            // the layout gives it.
            if(ImagePaths[0] != null && !string.IsNullOrEmpty(ImagePaths[0]))
            {
                firstSelected = true;
                firstImageCheckboxImageView.Visibility = ViewStates.Visible;
                addPhotosButton.Enabled = true;
            }

            if(ImagePaths[1] != null && !string.IsNullOrEmpty(ImagePaths[1]))
            {
                secondSelected = true;
                secondImageCheckboxImageView.Visibility = ViewStates.Visible;
                addPhotosButton.Enabled = true;
            }

        }

        void SetupColors()
        {
            photoUploadRuleTextview.SetTextColor(BrandManager.GetFontColor());
        }

        /// <summary>
        /// Gallery results carry the picked URI in data.Data, so they are handled only when data is
        /// not null. Camera results do not use data, because the image is already in the file
        /// passed as the capture output. Any exception is logged and shown as a toast if the
        /// fragment is still attached to an activity.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            try
            {
                // DocumentsProvider url permission grant.
                if (data != null)
                {
                    if (data.Data != null)
                    {
                        Activity.GrantUriPermission(Activity.PackageName, data.Data, ActivityFlags.GrantReadUriPermission);
                    }
                    
                    //Returns from picking image from photo library
                    if (requestCode == REQUEST_FIRST_IMAGE
                        && resultCode == (int)Result.Ok)
                    {
                        Android.Net.Uri newUri = data.Data;
                        // Stores the content URI string, not a file system path.
                        ImagePaths[0] = newUri.ToString();
                        firstSelected = true;
                        // After the check mark is shown, the sheet is dismissed through the field,
                        // or, when the field is null (for example after this fragment was
                        // recreated), through the tag it was shown with.
                        firstImageCheckboxImageView.Visibility = ViewStates.Visible;
                        (firstImageFragment ?? Activity.SupportFragmentManager.FindFragmentByTag("GlobalSubmitClaimAddPhotos_BottomSheet_Dialog_Front") as PhotoPickerBottomSheetDialogFragment)?.Dismiss();

                        // Always true here, because the flag was just set.
                        if (firstSelected == true || secondSelected == true)
                        {
                            addPhotosButton.Enabled = true;
                        }
                    }
                    else if (requestCode == REQUEST_SECOND_IMAGE
                        && resultCode == (int)Result.Ok)
                    {
                        Android.Net.Uri newUri = data.Data;
                        ImagePaths[1] = newUri.ToString();
                        secondSelected = true;
                        secondImageCheckboxImageView.Visibility = ViewStates.Visible;
                        (secondImageFragment ?? Activity.SupportFragmentManager.FindFragmentByTag("GlobalSubmitClaimAddPhotos_BottomSheet_Dialog_Back") as PhotoPickerBottomSheetDialogFragment)?.Dismiss();

                        if (firstSelected == true || secondSelected == true)
                        {
                            addPhotosButton.Enabled = true;
                        }
                    }
                }
                
                // Returns from taking picture using camera
                if (requestCode == REQUEST_FIRST_IMAGE_CAMERA
                        && resultCode == (int)Result.Ok)
                {
                    // Uses the same authority and file as the capture intent, so the stored URI
                    // points at the photo the camera wrote.
                    var imageUri = FileProvider.GetUriForFile(Activity, Android.App.Application.Context.PackageName + ".fileprovider", firstImageFile);
                    ImagePaths[0] = imageUri.ToString();
                    firstSelected = true;
                    firstImageCheckboxImageView.Visibility = ViewStates.Visible;
                    (firstImageFragment ?? Activity.SupportFragmentManager.FindFragmentByTag("GlobalSubmitClaimAddPhotos_BottomSheet_Dialog_Front") as PhotoPickerBottomSheetDialogFragment)?.Dismiss();

                    if (firstSelected == true || secondSelected == true)
                    {
                        addPhotosButton.Enabled = true;
                    }

                    // Ends here because the camera result has been handled and no branch below
                    // applies.
                    return;
                }
                else if (requestCode == REQUEST_SECOND_IMAGE_CAMERA
                        && resultCode == (int)Result.Ok)
                {
                    var imageUri = FileProvider.GetUriForFile(Activity, Android.App.Application.Context.PackageName + ".fileprovider", secondImageFile);
                    ImagePaths[1] = imageUri.ToString();
                    secondSelected = true;
                    secondImageCheckboxImageView.Visibility = ViewStates.Visible;
                    (secondImageFragment ?? Activity.SupportFragmentManager.FindFragmentByTag("GlobalSubmitClaimAddPhotos_BottomSheet_Dialog_Back") as PhotoPickerBottomSheetDialogFragment)?.Dismiss();

                    if (firstSelected == true || secondSelected == true)
                    {
                        addPhotosButton.Enabled = true;
                    }
                }
            }
            catch(Exception e)
            {
                Log.Error("ClaimsSubmitAddPhotosGlobalFragment", "Error: ", e);
                if (Activity != null)
                {
                    Toast.MakeText(Activity, "Unable to get image.", ToastLength.Long).Show();
                }
            }
        }      
		
        void FirstLayout_Click(object sender, EventArgs e)
        {
            // The target fragment lets the sheet call back through IOnBottomSheetsClickListener;
            // the tag also lets OnActivityResult find the sheet again.
            firstImageFragment = PhotoPickerBottomSheetDialogFragment.NewInstance(0, true);
            firstImageFragment.SetTargetFragment(this, 0);
            firstImageFragment.Show(Activity.SupportFragmentManager, "GlobalSubmitClaimAddPhotos_BottomSheet_Dialog_Front");
        }

        void SecondLayout_Click(object sender, EventArgs e)
        {
            secondImageFragment = PhotoPickerBottomSheetDialogFragment.NewInstance(1, true);
            secondImageFragment.SetTargetFragment(this, 1);
            secondImageFragment.Show(Activity.SupportFragmentManager, "GlobalSubmitClaimAddPhotos_BottomSheet_Dialog_Back");
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            // Finishes without calling SetResult, so the caller gets the default canceled result.
            Activity.Finish();
        }

        void AddCardButton_Click(object sender, EventArgs e)
        {
            // Guard for the case where the button is tapped while no slot is selected.
            if (firstSelected || secondSelected)
            {
                var resultIntent = new Intent();
                // Both slots are sent, so a slot that was never filled or was cleared goes back as
                // a null or empty entry.
                resultIntent.PutStringArrayListExtra("filePaths", ImagePaths);
                this.Activity.SetResult(Result.Ok, resultIntent);
                Activity.Finish();
            }
        }

        #region IOnBottomSheetClickListener
        /// <summary>
        /// The slot is cleared before the camera starts, so if the user backs out of the camera, or
        /// no camera app exists, the slot stays empty and the button may stay disabled.
        /// </summary>
        public void OnTakePictureClick(PhotoPickerBottomSheetDialogFragment frg, int clickType)
        {

            if (clickType == FIRST_CLICK_TYPE)
            {
                // reset clicked layout back to default state.
                firstSelected = false;
                firstImageCheckboxImageView.Visibility = ViewStates.Gone;
                ImagePaths[0] = null;
                //disable add claim button if other imageview is not clicked
                if (!firstSelected && !secondSelected)
                {
                    addPhotosButton.Enabled = false;
                }

                // Passed as the capture output so the camera saves the full image to this slot's
                // file.
                Android.Net.Uri imageUri = FileProvider.GetUriForFile(Activity, Android.App.Application.Context.PackageName + ".fileprovider", firstImageFile);

                Android.Content.Intent takingPictureIntent = new Android.Content.Intent(Android.Provider.MediaStore.ActionImageCapture);
                takingPictureIntent.PutExtra(MediaStore.ExtraOutput, imageUri);

                // StartActivityForResult is skipped when no app can handle the capture intent,
                // which avoids an ActivityNotFoundException.
                if (SystemAndConnectivityUtils.IsThereAnAppToTakePictures(Activity))
                {
                    StartActivityForResult(takingPictureIntent, REQUEST_FIRST_IMAGE_CAMERA);
                }

            }
            // Reset the clicked linear layout back to default and un select the checkbox
            else if (clickType == SECOND_CLICK_TYPE)
            {
                // Same steps as the first slot, using index 1, secondImageFile and
                // REQUEST_SECOND_IMAGE_CAMERA.
                secondSelected = false;
                secondImageCheckboxImageView.Visibility = ViewStates.Gone;
                ImagePaths[1] = null;
                //disable add claim button if other imageview is not clicked
                if (!firstSelected && !secondSelected)
                {
                    addPhotosButton.Enabled = false;
                }

                Android.Net.Uri imageUri = FileProvider.GetUriForFile(Activity, Android.App.Application.Context.PackageName + ".fileprovider", secondImageFile);

                Android.Content.Intent takingPictureIntent = new Android.Content.Intent(Android.Provider.MediaStore.ActionImageCapture);
                takingPictureIntent.PutExtra(MediaStore.ExtraOutput, imageUri);

                if (SystemAndConnectivityUtils.IsThereAnAppToTakePictures(Activity))
                {
                    StartActivityForResult(takingPictureIntent, REQUEST_SECOND_IMAGE_CAMERA);
                }
                
            }
        }

        /// <summary>
        /// Like OnTakePictureClick, this clears the slot first and then opens the gallery picker;
        /// the result comes back through OnActivityResult with the URI in data.Data.
        /// </summary>
        public void OnAddPictureFromLibraryClick(PhotoPickerBottomSheetDialogFragment frg, int clickType)
        {
            if (clickType == FIRST_CLICK_TYPE)
            {
                // reset clicked layout back to default state.
                firstSelected = false;
                firstImageCheckboxImageView.Visibility = ViewStates.Gone;
                ImagePaths[0] = null;
                //disable add claim button if other imageview is not clicked
                if (!firstSelected && !secondSelected)
                {
                    addPhotosButton.Enabled = false;
                }

				// ActionPick on the external images content URI asks the user to choose one image
				// from the media store.
				Intent intent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
                StartActivityForResult(intent, REQUEST_FIRST_IMAGE);
                return;
            }
            else if (clickType == SECOND_CLICK_TYPE)
            {
                // Reset the clicked linear layout back to default and un select the checkbox
                secondSelected = false;
                secondImageCheckboxImageView.Visibility = ViewStates.Gone;
                ImagePaths[1] = null;
                //disable add claim button if other imageview is not clicked
                if (!firstSelected && !secondSelected)
                {
                    addPhotosButton.Enabled = false;
                }

				Intent intent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
                StartActivityForResult(intent, REQUEST_SECOND_IMAGE);
            }
        }
        #endregion
    }
}

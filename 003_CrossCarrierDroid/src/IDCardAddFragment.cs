/*
 * Lets the user attach a front and a back picture of an ID card, each taken with the camera or
 * picked from the gallery, then saves the card and closes the activity. Tapping a side opens a
 * photo-picker bottom sheet that targets this fragment; its callbacks clear that side's state and
 * start either a camera capture into a FileProvider file or a gallery pick, each with its own
 * request code. OnActivityResult turns every returned image into a 400x300 resized byte array,
 * marks the side selected, shows its checkmark and dismisses that side's sheet. Once both sides
 * are set, Add stores the card in memory, deletes the camera files and finishes.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using System;
using XamSvg;

namespace CrossCarrier.Droid
{
    public class IDCardAddFragment : Android.Support.V4.App.Fragment, PhotoPickerBottomSheetDialogFragment.IOnBottomSheetsClickListener
    {
        #region Properties and Constants
        /// <summary>
        /// Model being built; it stays empty until Add, which appends the front image and then the
        /// back image in that order.
        /// </summary>
        private IdCard idCard;
        private IdCardImage idCardFrontImage;
        private IdCardImage idCardBackImage;
        private LinearLayout frontLayout, backLayout;
        private ImageView frontCheckboxImageView, backCheckboxImageView;
        private Button cancelButton, addCardButton;
        private SvgBitmapDrawable frontCheckMark;
        private SvgBitmapDrawable backCheckMark;
        public const int REQUEST_IMAGE_FRONT = 0;
        public const int REQUEST_IMAGE_BACK = 1;
        public const int REQUEST_IMAGE_FRONT_CAMERA = 3;
        public const int REQUEST_IMAGE_BACK_CAMERA = 4;
        public const int FRONT_CLICK_TYPE = 0;
        public const int BACK_CLICK_TYPE = 1;
        /// <summary>
        /// Set only after an image for that side was decoded and stored, and cleared whenever a new
        /// pick or capture for that side starts; Add requires both.
        /// </summary>
        private bool frontSelected;
        private bool backSelected;
        /// <summary>
        /// Files the camera app writes into; the same File objects are turned into content URIs
        /// both when launching the camera and when reading the result back.
        /// </summary>
        private Java.IO.File frontImageFile;
        private Java.IO.File backImageFile;
        /// <summary>
        /// Kept so OnActivityResult can dismiss the sheet that started the pick once an image
        /// arrives.
        /// </summary>
        private PhotoPickerBottomSheetDialogFragment frontFragment;
        private PhotoPickerBottomSheetDialogFragment backFragment;
        #endregion
        #region Life Cycle
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override void OnResume()
        {
            base.OnResume();
            // Reports the start state of the add-card flow on every resume, so it fires again when
            // returning from the camera or gallery.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:id cards:add a card:start",
              AdobeAnalyticsHelper.TrackStateWithStartEvent(false, "dordedex:health4me:id cards:add a card:start", "id cards", true, "dordedex:health4me:id cards:add a card", 2, "add a card:start"));
        }
        #region OnCreateView
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.id_card_add_layout, container, false);
            // The toolbar title is set only when the host activity is a
            // BaseActivityActionBarActivity; other hosts keep their own title.
            if (this.Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("IDCards_AddACard"));
            }
            idCard = new IdCard();
            // Both files sit in the camera image directory from IDCardFileUtils and are created
            // here before any capture, because the camera intent needs their URIs up front.
            frontImageFile = new Java.IO.File(IDCardFileUtils.GetDirectoryForIdCardImagesFromCamera(Activity),
               string.Format("frontSide.jpg",
                   System.Guid.NewGuid()));
            backImageFile = new Java.IO.File(IDCardFileUtils.GetDirectoryForIdCardImagesFromCamera(Activity),
                string.Format("backSide.jpg",
                    System.Guid.NewGuid()));

            // Get the view pieces
            frontLayout = view.FindViewById<LinearLayout>(Resource.Id.id_card_add_front_layout);
            backLayout = view.FindViewById<LinearLayout>(Resource.Id.id_card_add_back_layout);
            frontCheckboxImageView = view.FindViewById<ImageView>(Resource.Id.id_card_add_front_checked_iv);
            backCheckboxImageView = view.FindViewById<ImageView>(Resource.Id.id_card_add_back_checked_iv);
            cancelButton = view.FindViewById<Button>(Resource.Id.id_card_add_cancel_btn);
            addCardButton = view.FindViewById<Button>(Resource.Id.id_card_add_card_btn);

            // Each side gets its own selector instance so the two layouts do not share one
            // drawable's state; gray is the second colour, white the rest.
            var frontDrawable = DrawableUtils.GenerateSelectorDrawableFromColors(Color.White.ToArgb(), Color.Gray.ToArgb(), Color.White.ToArgb(),
                Color.White.ToArgb(), 0
            );

            var backDrawable = DrawableUtils.GenerateSelectorDrawableFromColors(Color.White.ToArgb(), Color.Gray.ToArgb(), Color.White.ToArgb(),
                Color.White.ToArgb(), 0
            );

            frontLayout.Background = frontDrawable;
            backLayout.Background = backDrawable;

            BrandManager.SetStandardNegativeButtonDrawable(cancelButton, Activity);
            BrandManager.SetStandardPositiveButtonDrawable(addCardButton, Activity);

            // Two separate drawable instances, one per checkbox view, for the same reason as the
            // backgrounds.
            frontCheckMark = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.checked_checkbox);
            backCheckMark = SvgFactory.GetDrawable(Activity.Resources, Resource.Raw.checked_checkbox);
            frontCheckboxImageView.SetImageDrawable(frontCheckMark);
            backCheckboxImageView.SetImageDrawable(backCheckMark);
            // Hookup Events

            frontLayout.Click += FrontLayout_Click;
            backLayout.Click += BackLayout_Click;
            cancelButton.Click += CancelButton_Click;
            addCardButton.Click += AddCardButton_Click;
            return view;
        }
        #endregion

        /// <summary>
        /// Drops the references to the camera files; the files on disk are only removed by
        /// DeleteImageFiles after a successful Add.
        /// </summary>
        public override void OnDestroy()
        {

            base.OnDestroy();

            frontImageFile = null;
            backImageFile = null;
            System.GC.Collect();
        }
        /// <summary>
        /// Handles results for all four request codes; async void, so a failure past the first
        /// await cannot reach the caller and is caught here instead.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            try
            {
                // Gallery results carry the picked image's URI in data, so these branches need it;
                // the camera branches below read the ExtraOutput file instead and do not depend on
                // data.
                if (data != null)
                {
                    if (requestCode == REQUEST_IMAGE_FRONT && resultCode == (int)Result.Ok)
                    {
                        // Decode, re-encode, then resize to 400x300 and encode again, so the
                        // stored Content is the resized image's bytes, not the original.
                        var rawBitmap = BitmapHelpers.GetBitmapFromAndroidUri(data.Data);
                        var rawByteArray = await BitmapHelpers.GetBytesFromBitmapAsync(rawBitmap);
                        var result = BitmapHelpers.LoadAndResizeBitmapFromByteArray(rawByteArray, 400, 300);

                        idCardFrontImage = new IdCardImage();
                        idCardFrontImage.Content = await BitmapHelpers.GetBytesFromBitmapAsync(result);
                        frontSelected = true;
                        frontCheckboxImageView.Visibility = ViewStates.Visible;
                        // The sheet stays open while the gallery runs and is closed only after a
                        // successful pick; a cancelled pick leaves it showing.
                        frontFragment.Dismiss();
                        // Enables Add only when the other side is already set, so whichever side
                        // arrives second turns the button on.
                        if (backSelected) addCardButton.Enabled = true;
                    }
                    else if (requestCode == REQUEST_IMAGE_BACK && resultCode == (int)Result.Ok)
                    {
                        var rawBitmap = BitmapHelpers.GetBitmapFromAndroidUri(data.Data);
                        var rawByteArray = await BitmapHelpers.GetBytesFromBitmapAsync(rawBitmap);
                        var result = BitmapHelpers.LoadAndResizeBitmapFromByteArray(rawByteArray, 400, 300);

                        idCardBackImage = new IdCardImage();
                        idCardBackImage.Content = await BitmapHelpers.GetBytesFromBitmapAsync(result);
                        backSelected = true;
                        backCheckboxImageView.Visibility = ViewStates.Visible;
                        backFragment.Dismiss();
                        if (frontSelected) addCardButton.Enabled = true;
                    }
                }

                if (requestCode == REQUEST_IMAGE_FRONT_CAMERA && resultCode == (int)Result.Ok)
                {

                    idCardFrontImage = new IdCardImage();
                    // Rebuilds the same URI that was passed as ExtraOutput when the capture
                    // started, so the picture just written by the camera is read.
                    var selectedFrontImageUri2 = FileProvider.GetUriForFile(Activity, Application.Context.PackageName + ".fileprovider", frontImageFile);
                    var rawBitmapFront = BitmapHelpers.GetBitmapFromAndroidUri(selectedFrontImageUri2);
                    var rawByteArrayFront = await BitmapHelpers.GetBytesFromBitmapAsync(rawBitmapFront);
                    var resultFront = BitmapHelpers.LoadAndResizeBitmapFromByteArray(rawByteArrayFront, 400, 300);
                    idCardFrontImage.Content = await BitmapHelpers.GetBytesFromBitmapAsync(resultFront);

                    // The side is marked selected only when encoding produced bytes; otherwise its
                    // flag stays cleared from when the capture began.
                    if (idCardFrontImage.Content != null)
                    {

                        frontSelected = true;
                        frontCheckboxImageView.Visibility = ViewStates.Visible; //checkbox
                        frontFragment.Dismiss(); //bottomsheet

                        if (backSelected) addCardButton.Enabled = true;
                    }


                }
                else if (requestCode == REQUEST_IMAGE_BACK_CAMERA && resultCode == (int)Result.Ok)
                {

                    idCardBackImage = new IdCardImage();
                    var selectedFrontImageUriBack = FileProvider.GetUriForFile(Activity, Application.Context.PackageName + ".fileprovider", backImageFile);
                    var rawBitmapBack = BitmapHelpers.GetBitmapFromAndroidUri(selectedFrontImageUriBack);
                    var rawByteArrayBack = await BitmapHelpers.GetBytesFromBitmapAsync(rawBitmapBack);
                    var resultBack = BitmapHelpers.LoadAndResizeBitmapFromByteArray(rawByteArrayBack, 400, 300);
                    idCardBackImage.Content = await BitmapHelpers.GetBytesFromBitmapAsync(resultBack);

                    if (idCardBackImage.Content != null)
                    {
                        backSelected = true;
                        backCheckboxImageView.Visibility = ViewStates.Visible;
                        backFragment.Dismiss();
                        if (frontSelected) addCardButton.Enabled = true;
                    }
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("IdCardAddFragment", "Error: ", e);
                if (Activity != null)
                {
                    Toast.MakeText(Activity, "Unable to get image.", ToastLength.Long).Show();
                }
            }
        }
        #endregion

        #region Event Handlers
        private void FrontLayout_Click(object sender, EventArgs e)
        {
            // The click type tells the sheet which side it serves and comes back unchanged in the
            // callbacks below; the target request code ties the sheet to this fragment.
            frontFragment = PhotoPickerBottomSheetDialogFragment.NewInstance(FRONT_CLICK_TYPE, true); //Front des images
            frontFragment.SetTargetFragment(this, REQUEST_IMAGE_FRONT);
            frontFragment.Show(Activity.SupportFragmentManager, "IDCards_BottomSheet_Dialog_Front");
        }

        private void BackLayout_Click(object sender, EventArgs e)
        {
            backFragment = PhotoPickerBottomSheetDialogFragment.NewInstance(BACK_CLICK_TYPE, true); //back des images
            backFragment.SetTargetFragment(this, REQUEST_IMAGE_BACK);
            backFragment.Show(Activity.SupportFragmentManager, "IDCards_BottomSheet_Dialog_Back");
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Activity.Finish();
        }

        /// <summary>
        /// The analytics action is sent on every tap, even when the guard below then does nothing.
        /// </summary>
        private async void AddCardButton_Click(object sender, EventArgs e)
        {
            //Adobe Analytics
            Com.Adobe.Mobile.Analytics.TrackAction("add a card",
            AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards:add card", "dordedex:health4me:id cards:add a card:start", ""));
            // Rechecks both sides because starting a new pick clears a side's flag without
            // disabling the button.
            if (frontSelected && backSelected)
            {
                idCard.Images.Add(idCardFrontImage);
                idCard.Images.Add(idCardBackImage);
                // Awaited so the card is stored before the camera files are deleted and the
                // activity finishes.
                await IDCardFileUtils.AddIdCardToIdCardListInMemory(Activity, idCard);
                DeleteImageFiles();
                // Static flag set before Finish so the ID card screen can see that a card was
                // added.
                IDCardActivity.IsIDCardAdded = true;

                Activity.Finish();
            }
        }
        #endregion

        #region BottomSheet Interface
        /// <summary>
        /// Called by the bottom sheet when the camera option is chosen; clickType selects which
        /// side's file and request code are used.
        /// </summary>
        public void OnTakePictureClick(PhotoPickerBottomSheetDialogFragment frg, int clickType)
        {
            if (clickType == FRONT_CLICK_TYPE) //Front
            {
                // reset the values if user already took/selected image(s)
                frontSelected = false;
                // Hides the old checkmark at once, so a cancelled or failed capture leaves this
                // side unselected.
                frontCheckboxImageView.Visibility = ViewStates.Gone;

                Android.Net.Uri selectedFrontImageUri = FileProvider.GetUriForFile(Activity, Application.Context.PackageName + ".fileprovider", frontImageFile);

                Intent cameraFrontIntent = new Intent(MediaStore.ActionImageCapture);
                cameraFrontIntent.PutExtra(MediaStore.ExtraOutput, selectedFrontImageUri);
                // The capture starts only if some app can handle it; otherwise nothing happens and
                // the side stays cleared.
                if (SystemAndConnectivityUtils.IsThereAnAppToTakePictures(Activity))
                {
                    StartActivityForResult(cameraFrontIntent, REQUEST_IMAGE_FRONT_CAMERA);
                }
            }
            else if (clickType == BACK_CLICK_TYPE)
            {
                backSelected = false;
                backCheckboxImageView.Visibility = ViewStates.Gone;

                Android.Net.Uri selectedBackImageUri = FileProvider.GetUriForFile(Activity, Application.Context.PackageName + ".fileprovider", backImageFile);

                Intent cameraBackIntent = new Intent(MediaStore.ActionImageCapture);
                cameraBackIntent.PutExtra(MediaStore.ExtraOutput, selectedBackImageUri);
                if (SystemAndConnectivityUtils.IsThereAnAppToTakePictures(Activity))
                {
                    StartActivityForResult(cameraBackIntent, REQUEST_IMAGE_BACK_CAMERA);
                }

            }
        }

        /// <summary>
        /// Gallery counterpart of OnTakePictureClick; no file is involved, the picked image's URI
        /// comes back in the result data.
        /// </summary>
        public void OnAddPictureFromLibraryClick(PhotoPickerBottomSheetDialogFragment frg, int clickType)
        {
            if (clickType == FRONT_CLICK_TYPE)
            {
                // reset the values if user already took/selected image(s)
                frontSelected = false;
                frontCheckboxImageView.Visibility = ViewStates.Gone;

                var libraryIntent = new Intent(Intent.ActionPick, Android.Provider.MediaStore.Images.Media.ExternalContentUri);
                // Uses the plain front request code, which OnActivityResult routes to the
                // data-based branch.
                StartActivityForResult(libraryIntent, REQUEST_IMAGE_FRONT);
            }
            else if (clickType == BACK_CLICK_TYPE)
            {
                backSelected = false;
                backCheckboxImageView.Visibility = ViewStates.Gone;

                var libraryIntent = new Intent(Intent.ActionPick, Android.Provider.MediaStore.Images.Media.ExternalContentUri);
                StartActivityForResult(libraryIntent, REQUEST_IMAGE_BACK);
            }
        }
        #endregion

        /// <summary>
        /// Deletes only the two camera files; a File that was never written is harmless to delete,
        /// and null references are skipped.
        /// </summary>
        private void DeleteImageFiles()
        {
            if (frontImageFile != null)
                frontImageFile.Delete();
            if (backImageFile != null)
                backImageFile.Delete();
        }
    }
}

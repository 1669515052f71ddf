/*
 * Runs the start of claim submission. It shows localized instructions, makes sure a NewClaims
 * picture folder exists and, on Take a Photo, checks the camera permission before starting
 * ClaimPictureActivity for a result. The returned photo path is passed to EnIRetakePhotoActivity
 * in the picture extra. The static _dir is set when the view is created and read when a capture
 * starts, while _file holds the latest capture. Adobe analytics records the screen on each resume,
 * and records the tap only when the permission is already held.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.IO;
using Android.Views;
using XamSvg;
using CrossCarrier.Utilities;
using CrossCarrier;
using CrossCarrier.Localizations;
using CrossCarrier.Droid;
using Microsoft.AppCenter.Crashes;
using Android.Text;
using Android.Util;


namespace CrossCarrier.Droid
{
	public class EnISubmitClaimFragment : Android.Support.V4.App.Fragment
	{
		private Button _takeaPhotoClickcBtn;
		private View view;
		public const int REQUEST_IMAGE_FRONT_CAMERA = 3;
		public const int  REQUEST_CAMERA = 0;
		public const int REQUEST_WRITE_EXTERNALSTORAGE = 1;
		Java.IO.File frontImageFile;
		TextView submitAClaimTitleText, submitAClaimBodyText, helpfulHintsTitleText, helpfulHints1Text, helpfulHints2Text, helpfulHints3Text;
		/// <summary>
		/// Static, so these values are shared by every instance of this fragment.
		/// </summary>
		public static Java.IO.File _file, _dir;
		EnISubmitClaimActivity activity;
		public override void OnCreate(Bundle savedInstanceState)
		{
			// The host must be an EnISubmitClaimActivity, since the cast throws otherwise. The
			// field is used later for the folder path, the permission checks and the button
			// styling.
			activity = (EnISubmitClaimActivity)Activity;
			if (this.Activity is BaseActivityActionBarActivity) 
			{
				((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription (Localization.SharedLocalization.GetString ("Claims_SubmitClaimTitle"));

			}
			base.OnCreate(savedInstanceState);
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			//Fragments must use the regular inflater and not the cloned inflater that shows the current language
			view = inflater.Inflate(
			Resource.Layout.EnISubmit_Claim, container, false);
			// Runs before any capture can start, so _dir is set by the time OnTakePictureClick
			// builds the output file.
			CreateDirectoryForPictures();

			submitAClaimTitleText = (TextView)view.FindViewById(Resource.Id.submitAClaimTitle);
			submitAClaimTitleText.TextFormatted = Html.FromHtml (
				"<b>"+Localization.SharedLocalization.GetString ("Claims_SubmitClaimTitle")+"</b>");

			submitAClaimBodyText = (TextView)view.FindViewById(Resource.Id.submitAClaimBody);
			submitAClaimBodyText.Text = Localization.SharedLocalization.GetString ("Claims_SubmitClaimBody");
			helpfulHintsTitleText = (TextView)view.FindViewById(Resource.Id.hintsTitle);
			helpfulHintsTitleText.Text = Localization.SharedLocalization.GetString ("Claims_HelpfulHintsTitle");
			helpfulHintsTitleText.TextFormatted = Html.FromHtml (
				"<b>"+Localization.SharedLocalization.GetString ("Claims_HelpfulHintsTitle")+"</b>"); 

			helpfulHints1Text = (TextView)view.FindViewById(Resource.Id.helpfulHints1);
			helpfulHints1Text.Text = Localization.SharedLocalization.GetString("Claims_HelpfulHints1");
			helpfulHints2Text = (TextView)view.FindViewById(Resource.Id.helpfulHints2);
			helpfulHints2Text.Text = Localization.SharedLocalization.GetString("Claims_HelpfulHints2");
			helpfulHints3Text = (TextView)view.FindViewById(Resource.Id.helpfulHints3);
			helpfulHints3Text.Text = Localization.SharedLocalization.GetString("Claims_HelpfulHints3");


			_takeaPhotoClickcBtn = (Button)view.FindViewById (Resource.Id.takePhotoBtn);
			_takeaPhotoClickcBtn.Click += takePhotoClick;
			_takeaPhotoClickcBtn.Text = Localization.SharedLocalization.GetString ("Claims_TakeAPhoto");
				BrandManager.SetStandardPositiveButtonDrawable (_takeaPhotoClickcBtn, activity);
			
			return view;
		}

		public override void OnResume()
		{
			base.OnResume ();

			// Tracked on every resume, including a return from the camera or from a later screen.
			Com.Adobe.Mobile.Analytics.TrackState ("dordedex:health4me:claims:new claim:start", AdobeAnalyticsHelper.TrackStateWithStartEvent (true, "dordedex:health4me:claims:new claim:start", "claims", true, "dordedex:health4me:claims:new claim e&i", 2, "claim submit:start"));




		}


		private void takePhotoClick(object sender, System.EventArgs e)
		{
			getPermissions();
		}


		/// <summary>
		/// RequestPermissions returns before the user answers, so on a first tap the second check
		/// is still false and the capture starts from OnRequestPermissionsResult instead. Only a
		/// tap made with permission already granted reaches the takePhoto analytics call.
		/// </summary>
		private void getPermissions()
		{
			if (!PermissionUtils.HasCameraPermission(activity))
			{
				RequestCameraPermission();
			}

			if (PermissionUtils.HasCameraPermission(activity))
			{

				Com.Adobe.Mobile.Analytics.TrackAction ("takePhoto", AdobeAnalyticsHelper.CreateActionAnalyticsWithEventActionName (true, "health4me:claims:takephoto", "dordedex:health4me:claims:new claim:start", true, "takePhoto"));

				OnTakePictureClick();

			}

		}
		/// <summary>
		/// Uses the app-specific external pictures folder and creates NewClaims together with any
		/// missing parent folders.
		/// </summary>
		private void CreateDirectoryForPictures()
		{
			_dir = new Java.IO.File(
			   activity.GetExternalFilesDir(
				   Android.OS.Environment.DirectoryPictures), "NewClaims");
			if (!_dir.Exists())
			{
				_dir.Mkdirs();
			}
		}
		public void RequestCameraPermission()
		{
			RequestPermissions(new[] { Android.Manifest.Permission.Camera }, REQUEST_CAMERA);
		}
		public void RequestWriteExternalStoragePermission()
		{
			RequestPermissions(new[] { Android.Manifest.Permission.WriteExternalStorage }, REQUEST_WRITE_EXTERNALSTORAGE);
		}
		public void OnTakePictureClick()
		{

			// When no app can take pictures, the tap does nothing.
			if (SystemAndConnectivityUtils.IsThereAnAppToTakePictures(activity))
			{

				Intent intent = new Intent(activity, typeof(ClaimPictureActivity));
				_file = new Java.IO.File(_dir, String.Format("EnIClaim.jpg", System.Guid.NewGuid()));
				// Uses the same FileProvider authority as EnIRetakePhotoFragment, and the URI is
				// passed to the capture activity as ExtraOutput.
				Android.Net.Uri outputFileUri = Android.Support.V4.Content.FileProvider.GetUriForFile(this.Activity, global::Android.App.Application.Context.PackageName + ".fileprovider", _file);

				intent.PutExtra(MediaStore.ExtraOutput, outputFileUri);

				StartActivityForResult(intent, REQUEST_IMAGE_FRONT_CAMERA);

			}
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
		[Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			// Only a camera request answered with exactly one grant starts the capture; a denial
			// leaves the screen unchanged.
			if (requestCode == REQUEST_CAMERA && grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
			{
				OnTakePictureClick();
			}

		}

		//take the picture and successfully send the user back to photo view activity
		public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			// Request code 3 is the capture started above. The photo path comes from the picture
			// extra of the result rather than from the ExtraOutput URI, and GC.Collect runs for
			// every result, matched or not.
			if (requestCode == REQUEST_IMAGE_FRONT_CAMERA && resultCode == (int)Result.Ok)
			{
				

				_file = new Java.IO.File(data.GetStringExtra("picture"));

				
				Intent mIntent = new Intent(activity, typeof(EnIRetakePhotoActivity));
				mIntent.PutExtra("picture", _file.AbsolutePath);
			
				StartActivity(mIntent);

			}
			System.GC.Collect();
		}


	}


}

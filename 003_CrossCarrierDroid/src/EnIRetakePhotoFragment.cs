/*
 * Shows the photo just taken for a claim and lets the user retake it or go on. When the view is
 * created, LoadImage decodes _file at reduced size through decodeFile, rotates it with
 * BitmapHelpers and displays it. Continue passes the file's absolute path to
 * EnIEnterClaimDetailsActivity in the picture extra, and Retake hands control to the host
 * activity's back handling. OnActivityResult repeats the load for a new capture returned with
 * request code 3, and _intialfile is set to _file after each load or result.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using CrossCarrier.Localizations;
using Android.Views;


namespace CrossCarrier.Droid
{
	public class EnIRetakePhotoFragment : Android.Support.V4.App.Fragment
	{
		View view;
		ImageView photoimageView;
		Button retakePhoto;
		Button countinue;
		TextView reviewPhotoTextView;
		TextView reviewPhotoHint1;
		TextView reviewPhotoHint2;
	
		public static Java.IO.File _dir;

		public const int REQUEST_IMAGE_FRONT_CAMERA = 3;
		/// <summary>
		/// Must be set before the view is created for an image to appear; LoadImage skips
		/// everything when it is null or has an empty path.
		/// </summary>
		public Java.IO.File _file { get; set; }
		public Java.IO.File _intialfile { get; set; }
		private Bitmap bitmapToBeDisplayed;
		private EnISubmitClaimActivity activity;


		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			//Fragments must use the regular inflater and not the cloned inflater that shows the current language
			view = inflater.Inflate(Resource.Layout.EnIRetakePhotoFragment, container, false);

			photoimageView = (ImageView)view.FindViewById(Resource.Id.review_medical_claim_image);

			reviewPhotoTextView = (TextView)view.FindViewById(Resource.Id.reviewPhotoTextView);
			string medicalClaims = Localization.SharedLocalization.GetString("Claims_ReviewYourPhoto");
			reviewPhotoTextView.Text = medicalClaims;

			reviewPhotoHint1 = (TextView)view.FindViewById(Resource.Id.reviewPhotoHint1);
			reviewPhotoHint1.Text = Localization.SharedLocalization.GetString("Claims_ReviewPhotoHint1");

			reviewPhotoHint2 = (TextView)view.FindViewById(Resource.Id.reviewPhotoHint2);
			reviewPhotoHint2.Text = Localization.SharedLocalization.GetString("Claims_ReviewPhotoHint2");

			retakePhoto = (Button)view.FindViewById(Resource.Id.retakePhotoBtn);
			BrandManager.SetStandardNegativeButtonDrawable(retakePhoto, base.Activity);
			retakePhoto.Click += RetakePhoto_Click;

			countinue = (Button)view.FindViewById(Resource.Id.countinue);
			BrandManager.SetStandardPositiveButtonDrawable(countinue, base.Activity);
			countinue.Text = "Continue";
			countinue.Click += Countinue_Click;

			if (this.Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_SubmitClaimTitle"));
			}
			LoadImage();

			return view;
		}
		async void LoadImage()
		{

			if (!string.IsNullOrEmpty(_file?.Path))
			{
				// decodeFile reads through the ContentResolver, so the file is first turned into a
				// content URI from the app's FileProvider. That provider's authority is the
				// package name plus .fileprovider.
				Android.Net.Uri photoURI = Android.Support.V4.Content.FileProvider.GetUriForFile(this.Activity, global::Android.App.Application.Context.PackageName + ".fileprovider", _file);

				bitmapToBeDisplayed = decodeFile(photoURI.ToString());
				var bytes = await BitmapHelpers.GetBytesFromBitmapAsync(BitmapHelpers.BitmapToGreyScale(bitmapToBeDisplayed));

				// Rotation is decided from the plain file URI rather than the content URI, and the
				// rotated bitmap replaces the decoded one.
				bitmapToBeDisplayed = BitmapHelpers.RotateImageIfRequired(bitmapToBeDisplayed, Android.Net.Uri.FromFile(_file), (Activity)Activity);



				photoimageView.SetImageBitmap(bitmapToBeDisplayed);
				_intialfile = _file;
			}

		}
		/// <summary>
		/// Decodes in two passes. The first reads only the image bounds; the second decodes pixels
		/// with a power-of-two InSampleSize chosen so the longer side ends near 500. Returns null
		/// when opening or reading a stream raises an IOException.
		/// </summary>
		public Bitmap decodeFile(string imagePath)
		{
			Bitmap b = null;

			try
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse(imagePath);

				Stream inputStream = global::Android.App.Application.Context.ContentResolver.OpenInputStream(uri);
				BitmapFactory.Options options1 = new BitmapFactory.Options();
				options1.InJustDecodeBounds = true;
				BitmapFactory.DecodeStream(inputStream, null, options1);
				// The bounds pass consumes the stream, so a fresh stream is opened for the real
				// decode.
				inputStream.Close();

				//Decode with inSampleSize
				const int REQUIRED_SIZE = 500;
				int scale = 1;
				// Example: a 2000 by 1500 image gives 500/2000 = 0.25 and log(0.25)/log(0.5) = 2,
				// so scale is 4 and the result is about 500 by 375. A 1200-pixel side gives 1.26,
				// rounded to 1, so scale is 2 and the side is about 600. An image at or under 500
				// on both sides keeps scale 1.
				if (options1.OutHeight > REQUIRED_SIZE || options1.OutWidth > REQUIRED_SIZE)
				{
					scale = (int)Math.Pow(2, (int)Math.Round(Math.Log((double)REQUIRED_SIZE / (double)
						(Math.Max(options1.OutHeight, options1.OutWidth))) / Math.Log(0.5)));
				}

				Stream inputStream2 = global::Android.App.Application.Context.ContentResolver.OpenInputStream(uri);
				BitmapFactory.Options options2 = new BitmapFactory.Options();
				options2.InSampleSize = scale;

				b = BitmapFactory.DecodeStream(inputStream2, null, options2);
				inputStream2.Close();
			}
			catch (Java.IO.IOException)
			{
            }

			return b;
		}

		void RetakePhoto_Click(object sender, System.EventArgs e)
		{

			OnTakePictureClick();
		}

		void Countinue_Click(object sender, System.EventArgs e)
		{

			Intent mIntent = new Intent(this.Activity, typeof(EnIEnterClaimDetailsActivity));
			mIntent.PutExtra("picture", _file.AbsolutePath);

			this.Activity.StartActivity(mIntent);
		}

		/// <summary>
		/// Delegates to the host activity's back handling, which decides where a retake starts.
		/// </summary>
		public void OnTakePictureClick()
		{
			Activity.OnBackPressed();
		}

		//take the picture and successfully send the user back to photo view activity
		public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
		{

			// Only an Ok result for request code 3 loads a new photo, whose path is read from the
			// picture extra of the result. Any other result keeps the current file and leaves the
			// image view unchanged.
			ClearPreviousBitmap();
				if (requestCode == REQUEST_IMAGE_FRONT_CAMERA && resultCode == (int)Result.Ok)
				{
				_file = new Java.IO.File(data.GetStringExtra("picture"));
				Android.Net.Uri photoURI = Android.Support.V4.Content.FileProvider.GetUriForFile(this.Activity, global::Android.App.Application.Context.PackageName + ".fileprovider", _file);

				bitmapToBeDisplayed = decodeFile(photoURI.ToString());
				var bytes = await BitmapHelpers.GetBytesFromBitmapAsync(BitmapHelpers.BitmapToGreyScale(bitmapToBeDisplayed));


					bitmapToBeDisplayed = BitmapHelpers.RotateImageIfRequired(bitmapToBeDisplayed, Android.Net.Uri.FromFile(_file), (Activity)Activity);



					photoimageView.SetImageBitmap(bitmapToBeDisplayed);
					_intialfile = _file;
				}
				else
				{
					_intialfile = _file;
				}

		}
		/// <summary>
		/// Drops the reference to the current bitmap and forces a collection, so its memory can be
		/// reclaimed before the next decode.
		/// </summary>
		private void ClearPreviousBitmap()
		{
			if (bitmapToBeDisplayed != null)
			{
				bitmapToBeDisplayed = null;
			}

			GC.Collect();
		}


	}
}

/*
 * Full-screen instruction image that closes when tapped. OnResume sets the image each time the
 * screen comes back, and closes the screen at once if that throws. Both the tap and that failure
 * go through FinishHelp, which stores the instruction preference as true before finishing.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    [Activity(Label = "MedCabInstructionsActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MedCabInstructionsActivity : BaseActivityNoActionBarActivity
    {
        private ImageView mInstructionalImage;
        private string callingPage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.MedCabInstructionsV2Layout);

            callingPage = Intent.GetStringExtra("CallingPage") ?? "";

            mInstructionalImage = (ImageView)FindViewById(Resource.Id.imageViewInstructions);

            mInstructionalImage.Click += (a, b) =>
            {
                FinishHelp();
            };
        }

        protected override void OnResume()
        {
            // Set on every resume rather than once in OnCreate, so a failure here closes the
            // screen during resume.
            ReplaceImage();
            base.OnResume();
        }

        private void ReplaceImage()
        {
            try
            {
                mInstructionalImage.SetImageResource(Resource.Drawable.instructionsV2);
            }
            catch (Exception)
            {
                FinishHelp();
            }
        }

        public void FinishHelp()
        {
            // Stored before Finish, so the flag is saved on the tap path and on the error path
            // alike.
            SharedPreferencesUtil.setMedCabInstructionPreference(this, true);
            Finish();
        }
    }
}

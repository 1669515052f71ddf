/*
 * Builds a dashboard card showing an additional-benefits heading and a convenience-care label.
 * Tapping the card opens FindCareActivity set up as a pharmacy search with a filter preselected
 * and the user marked unauthenticated. It takes an Activity rather than a plain Context so it can
 * both start activities and request runtime permissions. Separately, it can check whether
 * external-storage read or write permission is granted and can ask for read permission. GetTitle
 * returns the convenience-care label text.
 */
using System;
using Android;
using android = Android;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class DashboardConvenienceSection : FrameLayout
    {
        Activity context;
        View parentView;
        FontTextView GEAdditionalBenefitsTitle;
        Android.Support.V7.Widget.CardView convenienceCardView;
        TextView convenienceTextLabel;
        /// <summary>
        /// Request code passed to RequestPermissions; the hosting activity's permission-result
        /// callback receives it to recognise this request.
        /// </summary>
        static readonly int REQUEST_READ_EXTERNALSTORAGE = 0;


        public DashboardConvenienceSection(Activity context) : base(context)
        {
            this.context = context;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            parentView = inflater.Inflate(Resource.Layout.feed_ge_additional_benefits, null);
            GEAdditionalBenefitsTitle = parentView.FindViewById<FontTextView>(Resource.Id.GEAdditionalBenefitsLabel);
            convenienceCardView = parentView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.convenienceCardView);
            convenienceCardView.Click += convenienceCardView_Click;

            GEAdditionalBenefitsTitle.Text = Localizations.Localization.SharedLocalization.GetString("ConvenienceCare_AdditionalBenefits");
            convenienceTextLabel = parentView.FindViewById<TextView>(Resource.Id.cvsCareLabel);
            convenienceTextLabel.Text = Localizations.Localization.SharedLocalization.GetString("ConvenienceCare_Advantage");


            AddView(parentView);
        }

        /// <summary>
        /// Only checks the current grant of WriteExternalStorage and never prompts the user.
        /// </summary>
        public bool HasWriteExternalPermission()
        {
            if (ContextCompat.CheckSelfPermission(context, android.Manifest.Permission.WriteExternalStorage) == (int)Android.Content.PM.Permission.Granted)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Despite its name, this checks only ReadExternalStorage.
        /// </summary>
        public bool ReadWriteExternalPermission()
        {
            if (ContextCompat.CheckSelfPermission(context, android.Manifest.Permission.ReadExternalStorage) == (int)Android.Content.PM.Permission.Granted)
            {
                return true;
            }
            return false;
        }

        void convenienceCardView_Click(object sender, EventArgs e)
        {
            var intent = new Intent(context, typeof(FindCareActivity));
            // The enum travels as an int extra, so FindCareActivity has to read an int and convert
            // it back.
            intent.PutExtra("screenType", (int)FindUrgentCareLocationsType.PharmacySearch);
            intent.PutExtra("screenTitle", "Pharmacy Search");
            intent.PutExtra("hasFilter", true);
            intent.PutExtra("isUserUnauthenticated", true);
            intent.PutExtra("ccaPharmacyFilterSelected", true);
            context.StartActivity(intent);
        }

        private void RequestStoragePermission()
        {
            if (context != null)
            {
                // Prompts for read permission only. The user's answer arrives asynchronously in
                // the activity's permission-result callback, not here.
                context.RequestPermissions(new string[] { android.Manifest.Permission.ReadExternalStorage},REQUEST_READ_EXTERNALSTORAGE);
            }
        }

        public string GetTitle()
        {
            return Localizations.Localization.SharedLocalization.GetString("ConvenienceCare_Advantage");
        }
    }
}

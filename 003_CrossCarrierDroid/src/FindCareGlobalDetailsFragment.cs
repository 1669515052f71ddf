/*
 * Shows one provider's details: name, category, preferred badge, phone, address, website and
 * specialties. The phone and address are tappable and open the dialer or a map, and the request
 * button opens GlobalMemberWebViewActivity. OnCreateView finds the views. OnStart reads the
 * arguments string, but fills the views only from the providerDetails property, which the caller
 * must set. The setup methods change only the rows whose data is present, leaving the rest as the
 * layout defines them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Text;
using Android.Graphics;
using Android.Views.InputMethods;

namespace CrossCarrier.Droid
{
    public class FindCareGlobalDetailsFragment : Android.App.Fragment
    {

        public const string NO_DATA = "No Data";
        public const string PROVIDER_DETAILS = "providerDetails";

        public string providerDetailsString;
        public SearchDetails providerDetails { get; set; }
        public Activity _activity { get; set; }
        public ProviderSearchNode screenType;


        private TextView nameTV;
        private TextView preferredIndicatorTextView;
        private TextView careTypeTV;
        private TextView phoneTitleTV;
        private TextView phoneValueTV;
        private TextView addressTitleTV;
        private TextView addressValueTV;
        private TextView specialtiesTitleTextView;
        private TextView specialtiesValueTextView;
        private TextView websiteTitleTextView;
        private TextView websiteValueTextView;

        private Button requestButton;


        /// <summary>
        /// Puts the given string into the arguments bundle under PROVIDER_DETAILS, where OnStart
        /// reads it back.
        /// </summary>
        public static FindCareGlobalDetailsFragment NewInstance(string searchDetailsString){
            var _fragment = new FindCareGlobalDetailsFragment();
            var bundle = new Android.OS.Bundle();
            bundle.PutString(PROVIDER_DETAILS, searchDetailsString);
            _fragment.Arguments = bundle;
            return _fragment;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Arguments must be set, as NewInstance does; a fragment built any other way throws
            // here.
            providerDetailsString = this.Arguments.GetString(PROVIDER_DETAILS);
            // If providerDetails was never set, the views keep their layout defaults and the
            // request button gets no handler.
            if (providerDetails != null)
            {
                screenType = providerDetails.SearchType;
                InitializeViews();
            }
        }
       

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.global_provider_details_layout, container, false);
            setupUIReferences(view);
            return view;
        }

        void InitializeViews()
        {
            setupNameField();
            setupCareTypeField();
            setupPreferredField();
            setupPhoneField();
            setupAddressField();
            setupWebsiteField();
            setupSpecialtiesField();

            // Removing before adding keeps repeated OnStart calls from attaching the handler
            // twice.
            this.requestButton.Click -= RequestButton_Click;
            this.requestButton.Click += RequestButton_Click;
        }



        private void RequestButton_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this.Activity, typeof(GlobalMemberWebViewActivity));

            this.Activity.StartActivity(intent);
        }

        private void setupNameField()
        {
            this.nameTV.Text = providerDetails.Name;
        }

        private void setupCareTypeField()
        {
            if(providerDetails.Category != null)
            {
                // ToTitleCase turns "urgent care" into "Urgent Care" but leaves fully upper-case
                // words such as "CLINIC" unchanged.
                this.careTypeTV.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(providerDetails.Category);
                this.careTypeTV.Visibility = ViewStates.Visible;
            }

            
        }

        private void setupPhoneField()
        {
            if(providerDetails.PhoneNumber != null)
            {
                // A null number skips the whole row; an empty one shows NO_DATA in its place.
                string phoneNumber = (!string.IsNullOrEmpty(providerDetails.PhoneNumber)) ? providerDetails.PhoneNumber : NO_DATA;
                // The underline and blue colour make the number look like a link.
                this.phoneValueTV.TextFormatted = Html.FromHtml("<u>" + phoneNumber + "</u>");
                this.phoneValueTV.SetTextColor(Android.Graphics.Color.Blue);

                this.phoneValueTV.Click -= PhoneValueTV_Click;
                this.phoneValueTV.Click += PhoneValueTV_Click;
            }


        }

        private void PhoneValueTV_Click(object sender, EventArgs e)
        {
            // Dials whatever the view currently shows, as a tel: URI, so the dialer opens
            // pre-filled.
            Android.Net.Uri uri = Android.Net.Uri.Parse("tel:" + this.phoneValueTV.Text);
            Intent intent = new Intent(Intent.ActionDial, uri);
            StartActivity(intent);
        }

        private void setupPreferredField()
        {
            if(providerDetails.Preferred)
            {
                this.preferredIndicatorTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_Preferred");
                this.preferredIndicatorTextView.Visibility = ViewStates.Visible;
            }
        }

        private void setupAddressField()
        {
            if(providerDetails.Address != null)
            {
                // The full address is title-cased. Its line breaks become <br> because
                // Html.FromHtml collapses raw newlines into spaces.
                string address = (!string.IsNullOrEmpty(providerDetails.Address.GetCompleteAddressWithLineBreak())) ? CultureInfo.CurrentCulture.TextInfo.ToTitleCase(providerDetails.Address.GetCompleteAddressWithLineBreak()) : NO_DATA;
                address = address.Replace(System.Environment.NewLine, "<br>");
                this.addressValueTV.TextFormatted = Html.FromHtml("<u>" + address + "</u>");
                this.addressValueTV.SetTextColor(Android.Graphics.Color.Blue);

                this.addressValueTV.Click -= AddressValueTV_Click;
                this.addressValueTV.Click += AddressValueTV_Click;

            }

        }

        private void setupWebsiteField()
        {
            // This row always shows the same fixed text whatever providerDetails holds, and gets
            // no click handler.
            string website = "www.google.com";
            this.websiteValueTextView.TextFormatted = Html.FromHtml("<u>" + website + "</u>");
            this.websiteValueTextView.SetTextColor(Android.Graphics.Color.Blue);
        }

        private void setupSpecialtiesField()
        {
            // AboutMeDictionary must not be null. Each specialty ends with its own newline, so
            // ["A", "B"] becomes "A\nB\n".
            if(providerDetails.AboutMeDictionary.ContainsKey("Specialties")){
                List<string> specialtiesList = providerDetails.AboutMeDictionary["Specialties"];

                string specialtiesString = "";

                foreach(string specialty in specialtiesList){
                    specialtiesString += specialty + "\n";
                }
                this.specialtiesTitleTextView.Visibility = ViewStates.Visible;
                this.specialtiesValueTextView.Visibility = ViewStates.Visible;
                this.specialtiesValueTextView.Text = specialtiesString;
            }
        }

        void AddressValueTV_Click(object sender, EventArgs e)
        {
            // The displayed address text is appended to a map search URL and opened with
            // ActionView by whatever app handles it.
            Android.Net.Uri geoLocation =
                Android.Net.Uri.Parse("http://maps.google.co.in/maps?q=" + ((TextView)sender).Text
                );
            Intent intent = new Intent(Intent.ActionView, geoLocation);
            StartActivity(intent);
        }
       
        /// <summary>
        /// Must run before InitializeViews, which writes to every field set here.
        /// </summary>
        private void setupUIReferences(View view)
        {
            this.requestButton = view.FindViewById<Button>(Resource.Id.requestButton);
            this.nameTV = view.FindViewById<TextView>(Resource.Id.nameTextView);
            this.preferredIndicatorTextView = view.FindViewById<TextView>(Resource.Id.preferredIndicatorTextView);
            this.careTypeTV = view.FindViewById<TextView>(Resource.Id.careTypeTextView);
            this.phoneTitleTV = view.FindViewById<TextView>(Resource.Id.phoneTitleTextView);
            this.phoneValueTV = view.FindViewById<TextView>(Resource.Id.phoneValueTextView);
            this.addressTitleTV = view.FindViewById<TextView>(Resource.Id.addressTitleTextView);
            this.addressValueTV = view.FindViewById<TextView>(Resource.Id.addressValueTextView);
            this.specialtiesTitleTextView = view.FindViewById<TextView>(Resource.Id.specialtiesTitleTextView);
            this.specialtiesValueTextView = view.FindViewById<TextView>(Resource.Id.specialtiesValueTextView);
            this.websiteTitleTextView = view.FindViewById<TextView>(Resource.Id.websiteTitleTextView);
            this.websiteValueTextView = view.FindViewById<TextView>(Resource.Id.websiteValueTextView);
        }
    }
}

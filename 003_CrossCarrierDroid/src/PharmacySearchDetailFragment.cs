using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using Android.Net;

namespace CrossCarrier.Droid {
    /// <summary>
    /// Detail screen for a single pharmacy. The creator passes the pharmacy identity through the
    /// fragment arguments.
    /// </summary>
    public class PharmacySearchDetailFragment : Fragment {

        /// <summary>
        /// Argument keys. PHARMACY_ID is read as a string and PHARMACY_TYPE as an int.
        /// </summary>
        public const string PHARMACY_ID = "pharmacyId";
        public const string PHARMACY_TYPE = "pharmacyType";
        public const string NO_DATA = "No Data";

        TextView pharmacyNameTV;
        TextView networkStatusTV;
        TextView preferredIndTV;

        TextView phoneTitleTV;
        TextView phoneValueTV;

        TextView addressTitleTV;
        TextView addressValueTV;

        TextView hoursTitleTV;
        TextView hoursValueTV;

        TextView servicesTitleTV;
        TextView servicesValueTV;

        PharmacySearchProvider Pharmacy { get; set; }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.pharmacy_search_detail, container, false);

            // An empty title keeps the previous screen's title from staying in the toolbar.
            if (Activity is Droid.BaseActivityActionBarActivity) {
                ((Droid.BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("");
            }

            pharmacyNameTV = view.FindViewById<TextView>(Resource.Id.pharmacy_name_tv);
            networkStatusTV = view.FindViewById<TextView>(Resource.Id.network_status_tv);
            preferredIndTV = view.FindViewById<TextView>(Resource.Id.preferred_indicator_tv);

            phoneTitleTV = view.FindViewById<TextView>(Resource.Id.phone_title_tv);
            phoneValueTV = view.FindViewById<TextView>(Resource.Id.phone_value_tv);

            addressTitleTV = view.FindViewById<TextView>(Resource.Id.address_title_tv);
            addressValueTV = view.FindViewById<TextView>(Resource.Id.add_value_tv);

            hoursTitleTV = view.FindViewById<TextView>(Resource.Id.hours_title_tv);
            hoursValueTV = view.FindViewById<TextView>(Resource.Id.hours_value_tv);

            servicesTitleTV = view.FindViewById<TextView>(Resource.Id.services_title_tv);
            servicesValueTV = view.FindViewById<TextView>(Resource.Id.services_value_tv);

            // Arguments must be set by whoever creates the fragment. A null bundle throws here.
            var pharId = Arguments.GetString(PHARMACY_ID);
            var pharType = Arguments.GetInt(PHARMACY_TYPE);

            phoneValueTV.Click += PhoneValueTV_Click;
            addressValueTV.Click += AddressValueTV_Click;


            return view;
        }

        void PhoneValueTV_Click(object sender, EventArgs e) {
        }

        void AddressValueTV_Click (object sender, EventArgs e) {
            // The address is URL-encoded so spaces and commas stay in the query. For example, "1
            // Main St" becomes "1%20Main%20St". If no app handles ACTION_VIEW for this URI,
            // StartActivity throws ActivityNotFoundException.
            var geoUri = Android.Net.Uri.Parse("http://maps.google.co.in/maps?q=" + Android.Net.Uri.Encode(this.addressValueTV.Text));
            var mapIntent = new Intent(Intent.ActionView, geoUri);
            StartActivity(mapIntent);
        }

        public override bool OnOptionsItemSelected(IMenuItem item) {
            switch (item.ItemId) {
                // Up navigation records the search as unchanged. The base call still lets the host
                // handle the navigation.
                case Android.Resource.Id.Home:
                    //Mark search not changed
                    SharedPreferencesUtil.SaveSearchPreferences(Activity, false, false);
                    break;
                default:
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}

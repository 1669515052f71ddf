/*
 * Shows a provider's opening hours as text under a bold title in the brand's primary color. The
 * text comes from the first usable of three sources. PharmacyHoursList comes first and is
 * formatted by PharmacySearchProvider.GetOperatingHoursString. HoursOfOperation comes next, one
 * entry per line. Last comes a localized message asking the user to call. The constructor only
 * inflates and attaches the layout; SetHoursSection does all the binding and finds its views each
 * time it runs.
 */
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;

using System.Collections.Generic;

using System.Text;

namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsHoursSection: LinearLayout
    {

        View parentView;

        Android.Content.Context context;

        SearchDetails provider;
        
        TextView hoursTitleTextView;

        TextView hoursValueTextView;       

        public ProviderSearchDetailsHoursSection(Android.Content.Context context) : base(context)
        {

            Android.Views.LayoutInflater inflater = (Android.Views.LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService);

            this.context = context;

            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetails_Hours, null);

            this.AddView(parentView);


        }

        public void SetHoursSection(SearchDetails provider)
        {

            this.provider = provider;


            // Views are looked up at bind time rather than in the constructor, so SetHoursSection
            // must be called before these fields are non-null.
            hoursTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_hours_title);
            hoursTitleTextView.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
            hoursTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            hoursValueTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_hours_value);

            if (provider.PharmacyHoursList != null && provider.PharmacyHoursList.Count > 0)
            {
                // The shared formatter takes a whole provider, so the hours list is wrapped in a
                // provider holding exactly one location. Index 0 is that location, which was just
                // added.
                var pharmacySearchProvider = new PharmacySearchProvider();

                var pharmacySearchLocationList = new List<PharmacySearchLocation>();

                var pharmacySearchLocation = new PharmacySearchLocation();

                pharmacySearchLocationList.Add(pharmacySearchLocation);

                pharmacySearchProvider.locations = pharmacySearchLocationList;

                pharmacySearchProvider.locations[0].operatingHours = provider.PharmacyHoursList;
                hoursValueTextView.Text = PharmacySearchProvider.GetOperatingHoursString(pharmacySearchProvider);
            }
            else if (provider.HoursOfOperation != null && provider.HoursOfOperation.Count > 0)
            {
                // Each entry is followed by a newline, so the text ends with one; for example
                // ["Mon 9-5", "Tue 9-5"] becomes "Mon 9-5\nTue 9-5\n".
                var hours = "";
                foreach (var hour in provider.HoursOfOperation)
                {
                    hours += hour + "\n";
                }

                

                hoursValueTextView.Text = hours;

            }
            else
            {
                // Reached when both lists are null or empty; the title stays visible with this
                // fallback text.
                hoursValueTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_PleaseCallForHours");
            }
        }
    }
}

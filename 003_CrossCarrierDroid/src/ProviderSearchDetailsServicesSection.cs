/*
 * Lists a pharmacy's services under a bold title in the brand color, one service per line, taken
 * from PharmacyServicesList. The constructor inflates and attaches the layout, and
 * SetServicesSection finds the views and fills them. When the list is null or empty, the title and
 * value are both hidden and the section stays attached.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;


namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsServicesSection: LinearLayout
    {

        View parentView;

        Context context;

        SearchDetails provider;

        TextView servicesTitleTextView;

        TextView servicesValueTextView;

        public ProviderSearchDetailsServicesSection(Context context) : base(context)
        {

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetails_Services, null);

            this.AddView(parentView);


        }

        public void SetServicesSection(SearchDetails provider)
        {

            this.provider = provider;

            servicesTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_services_title);
            servicesTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            servicesTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());

            servicesValueTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_services_value);

            var pharmacyServices = provider.PharmacyServicesList;

            // A null or empty list takes the else branch and hides both views instead of showing
            // an empty title.
            if (pharmacyServices != null && pharmacyServices.Count > 0)
            {
                // Each service gets its own newline, so two services "Flu shots" and "Delivery"
                // become "Flu shots\nDelivery\n".
                var services = "";
                foreach (var service in pharmacyServices)
                {
                    services += service + "\n";
                }

                servicesValueTextView.Text = services;

            }
            else
            {
                servicesTitleTextView.Visibility = ViewStates.Gone;
                servicesValueTextView.Visibility = ViewStates.Gone;
            }


        }
    }
}

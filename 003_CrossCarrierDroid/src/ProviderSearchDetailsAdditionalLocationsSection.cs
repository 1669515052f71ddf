/*
 * Shows a provider's extra locations as a list inside a titled section that can be added to a
 * larger details layout. The constructor inflates the section layout and sets up the RecyclerView
 * with a vertical LinearLayoutManager. SetAdditionalLocationsSection must run after construction;
 * it styles the title and attaches an adapter built from the provider's AdditionalLocations. When
 * that list is null or empty the section stays attached but unbound, with no adapter and the title
 * left as inflated.
 */
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using System.Text;


namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsAdditionalLocationsSection: LinearLayout
    {

        View parentView;
        Context context;

        SearchDetails provider;     
 

        #region pharmacylocation


        TextView additionalLocationsTitleTextView;
        TextView additionalLocationsValueTextView;
        LinearLayout additionalLocationsLL;
        RecyclerView additionalLocationsRecyclerView;
        RecyclerView.LayoutManager layoutManager;
        AdditionalLocationsAdapter adapter;

        #endregion

        public ProviderSearchDetailsAdditionalLocationsSection(Context context) : base(context)
        {

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            // A null root means the inflated view is not attached on inflation and its XML
            // layout_* attributes are not applied against a parent; it is attached below with
            // AddView.
            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetails_AdditionalLocations, null);

            layoutManager = new LinearLayoutManager(context);
            additionalLocationsRecyclerView = parentView.FindViewById<RecyclerView>(Resource.Id.providerSearchDetails_additionalLocations_recyclerView);
            additionalLocationsRecyclerView.SetLayoutManager(layoutManager);
            // With nested scrolling off, the list does not run its own nested scroll, so an
            // enclosing scrolling parent moves it along with the rest of the page.
            additionalLocationsRecyclerView.NestedScrollingEnabled = false;

            this.AddView(parentView);


        }

        public void SetAdditionalLocationsSection(SearchDetails provider)
        {

            // Only a non-null, non-empty list binds the section; otherwise nothing below runs and
            // the provider is not stored.
            if (provider.AdditionalLocations != null && provider.AdditionalLocations.Count > 0)
            {

                this.provider = provider;

                additionalLocationsTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_additionalLocations_title);
                additionalLocationsTitleTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_AdditionalLocations");
                additionalLocationsTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
                additionalLocationsTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);

                additionalLocationsLL = parentView.FindViewById<LinearLayout>(Resource.Id.providerSearchDetails_additionalLocations_layout);

                var additionalLocations = provider.AdditionalLocations;

                // Each call builds a fresh adapter, so calling again replaces the previous list
                // contents instead of appending to them.
                adapter = new AdditionalLocationsAdapter(additionalLocations, context);
                additionalLocationsRecyclerView.SetAdapter(adapter);
                              

            }

        }




    }
}

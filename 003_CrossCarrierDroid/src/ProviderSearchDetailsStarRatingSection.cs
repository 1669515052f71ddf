/*
 * Shows a provider's star rating on a RatingBar under a bold title in the brand color, only for
 * Places and PharmacyLocations searches. For those types, a rating string that is present and
 * parses as a float is shown and the bar is made visible. A null or empty rating hides both the
 * title and the bar. Other search types only get the title styling, and both views keep their
 * inflated visibility.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;


namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsStarRatingSection: LinearLayout
    {

        View parentView;

        Context context;

        SearchDetails provider;

        #region providerStarRating

        TextView starRatingTitleTextView;

        RatingBar ratingBar;

        #endregion

        public ProviderSearchDetailsStarRatingSection(Context context) : base(context)
        {

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetails_StarRating, null);

            this.AddView(parentView);


        }

        public void SetStarRatingSection(SearchDetails provider)
        {

            this.provider = provider;


            starRatingTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_starRating_title);
            starRatingTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            starRatingTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            ratingBar = parentView.FindViewById<RatingBar>(Resource.Id.providerSearchDetails_starRating_ratingBar);

            // For any other search type nothing below runs, so the title and bar stay as the
            // layout defines them.
            if (provider.SearchType == ProviderSearchNode.Places || provider.SearchType == ProviderSearchNode.PharmacyLocations)
            {
                if (!string.IsNullOrEmpty(provider.StarRating))
                {

                    float ratingfloat;

                    // float.TryParse uses the current culture, so "4.5" parses to 4.5f where the
                    // decimal separator is a period. A failed parse changes neither the rating nor
                    // either view's visibility.
                    if (float.TryParse(provider.StarRating, out ratingfloat))
                    {
                        ratingBar.Rating = ratingfloat;
                        ratingBar.Visibility = ViewStates.Visible;
                    }
                }

                else
                {
                    // Only a null or empty rating hides the section's views; text that is present
                    // but does not parse does not reach this branch.
                    starRatingTitleTextView.Visibility = ViewStates.Gone;
                    ratingBar.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}

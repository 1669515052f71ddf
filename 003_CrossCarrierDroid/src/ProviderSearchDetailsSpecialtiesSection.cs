/*
 * Shows a provider's specialties, taken from the provider's AboutMeDictionary under the key given
 * by the localized "ProviderSearch_Specialties" string. Each value is trimmed, title-cased and put
 * on its own line under a bold title in the brand color. When that key is absent, both the title
 * and the value are hidden. Unlike the sibling sections, this one does not keep the provider it
 * was given.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using System;

using System.Text;

namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsSpecialtiesSection: LinearLayout
    {

        View parentView;

        Context context;

        SearchDetails provider;

        #region providerSpecialities

        TextView specialtiesTitleTextView;

        TextView specialtiesValueTextView;

        #endregion

        public ProviderSearchDetailsSpecialtiesSection (Context context) : base(context)
        {

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetails_Specialties, null);

            this.AddView(parentView);


        }

        public void SetSpecialtiesSection(SearchDetails provider)
        {

            specialtiesTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_specialties_title);
            specialtiesTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            specialtiesTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());

            specialtiesValueTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_specialties_value);



            // The lookup key is the localized display text, so the dictionary must be keyed with
            // the same string the current localization returns; otherwise the section hides
            // itself.
            if(provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_Specialties")))
            {
                // The same localized string is fetched again here as the index; both calls must
                // return the same text for the index to succeed.
                var theValue = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_Specialties")];
                var specialities = "";
                foreach (var specialty in theValue)
                {
                    // Trim runs before ToTitleCase so leading or trailing spaces in an entry do
                    // not affect the casing, and each line ends with "\n".
                    specialities += specialty.Trim().ToTitleCase() + "\n";
                }

                specialtiesValueTextView.Text = specialities;
               
            }
            else
            {
                specialtiesTitleTextView.Visibility = ViewStates.Gone;
                specialtiesValueTextView.Visibility = ViewStates.Gone;
            }
        }
    }
}

/*
 * Shows a titled list of a provider's programs or areas of expertise, one entry per line. The
 * title depends on the search type: Places uses the Programs string, while PharmacyLocations and
 * Doctors use Areas of Expertise. Any other type keeps the title text from the layout. When
 * ProgramList is null or empty, both text views are hidden while the section itself stays attached
 * to its parent.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using System.Text;

namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsProgramsSection: LinearLayout
    {

        View parentView;

        Context context;

        SearchDetails provider;

        #region pharmacylocation

        TextView programTitleTextView;

        TextView programValueTextView;

        #endregion

        public ProviderSearchDetailsProgramsSection(Context context) : base(context)
        {

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetails_Programs, null);

            

            this.AddView(parentView);


        }

        public void SetProgramSection(SearchDetails provider)
        {

            this.provider = provider;


            programTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_programs_title);
            programTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            programTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            // The two checks compare one value against different types, so at most one of them
            // sets the title.
            if (provider.SearchType == ProviderSearchNode.Places)
            {
                programTitleTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_Programs");

            }

            if (provider.SearchType == ProviderSearchNode.PharmacyLocations || provider.SearchType == ProviderSearchNode.Doctors)
            {
                programTitleTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_AreasOfExpertise");

            }
            programValueTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_programs_value);

            // Entries are joined with a trailing newline each; ["Diabetes", "Asthma"] becomes
            // "Diabetes\nAsthma\n".
            if (provider.ProgramList != null && provider.ProgramList.Count > 0)
            {
                var programs = "";
                foreach (var program in provider.ProgramList)
                {
                    programs += program + "\n";
                }

                programValueTextView.Text = programs;
            }
            else
            {
                // Only the title and value views are hidden; the section's own container remains
                // in the parent layout.
                programTitleTextView.Visibility = ViewStates.Gone;
                programValueTextView.Visibility = ViewStates.Gone;
            }

        }
    }
}

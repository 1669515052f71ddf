/*
 * Fills the "about me" block of a provider detail screen. A FrameLayout inflates one fixed layout,
 * and SetAboutMeSection then fills, styles, shows or hides each labelled row from the provider's
 * AboutMeDictionary in one pass. The constructor must run first, since every view lookup goes
 * through the inflated parentView. Whether a row appears depends both on its key being present and
 * on the user kind reported by Configuration.SharedConfiguration, and several rows appear only for
 * CandS users. The provider is kept in a field so tap handlers can later open alert dialogs and a
 * web view page from its premium designation data.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.OS;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using XamSvg;
using CrossCarrier.Localizations;
using CrossCarrier.Utilities;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Container view whose only child is the inflated section layout. Callers construct it with a
    /// Context and then call SetAboutMeSection with the provider to show.
    /// </summary>
    public class ProviderSearchDetailsAboutMeSection : FrameLayout
    {
        /// <summary>
        /// Root of the inflated section layout. Every FindViewById in this class searches under it,
        /// so the constructor must have set it before SetAboutMeSection runs.
        /// </summary>
        private View parentView;
        /// <summary>
        /// Kept after construction for building alert dialogs, loading SVG drawables and starting
        /// the web view activity.
        /// </summary>
        private Context context;

        /// <summary>
        /// Set by SetAboutMeSection and read again by the click handlers, which open dialogs long
        /// after that call has returned.
        /// </summary>
        SearchDetails provider;
        /// <summary>
        /// These view fields stay null until SetAboutMeSection looks them up. Fields looked up only
        /// inside a conditional branch stay null whenever that branch is skipped, so new code must
        /// not assume they are set.
        /// </summary>
        TextView aboutMeTextView;
        TextView acoTitleTextView;
        TextView acoValueTextView;
        TextView accessibilityTitleTextView;
        TextView accessibilityIndicatorsTitleTextView;
        TextView accessibilityIndicatorsValueTextView;
        TextView csLanguagesTitleTextView;
        TextView providerLanguagesSpokenTitleTextView;
        TextView providerLanguagesSpokenValueTextView;
        TextView staffLanguagesSpokenTitleTextView;
        TextView staffLanguagesSpokenValueTextView;
        TextView inOfficeInterpreterLanguagesTitleTextView;
        TextView inOfficeInterpreterLanguagesValueTextView;
        TextView medLineInterpreterTitleTextView;
        TextView culturalCompTrainingTitleTextView;
        TextView culturalCompTrainingValueTextView;
        TextView websiteValueTextView;
        TextView ptsTitleTextView;
        TextView ptsValueTextView;
        TextView anpTitleTextView;
        TextView synoTecPremiumDesignationTextView;
        TextView heartsDescriptionTextView;
        TextView specialtiesTitleTextView;
        TextView genderTitleTextView;
        TextView genderValueTextView;
        TextView languagesTitleTextView;
        TextView languagesValueTextView;
        TextView educationTitleTextView;
        TextView educationValueTextView;
        TextView hosAffTitleTextView;
        TextView hosAffValueTextView;
        TextView handicappedAccessibleTitleTextView;
        TextView handicappedAccessibleValueTextView;
        TextView agesAcceptedTitleTextView;
        TextView agesAcceptedValueTextView;
        TextView plansAcceptedTitleTextView;
        TextView plansAcceptedValueTextView;
        TextView emailTitleTextView;
        TextView emailValueTextView;
        TextView faxTitleTextView;
        TextView faxValueTextView;
        TextView hospitalAffiliationsTitleTextView;
        TextView hospitalAffiliationsValueTextView;
        TextView groupAffiliationsTitleTextView;
        TextView groupAffiliationsValueTextView;
        Button anpButton;
        Button heart1Icon;
        Button heart2Icon;
        LinearLayout specialtiesLinearLayout;
        LinearLayout csLanguagesLL;

        /// <summary>
        /// Same inflater the constructor obtains; kept so SetAboutMeSection can inflate one list
        /// item per specialty.
        /// </summary>
        private LayoutInflater _inflater;

        // used to setup dynamically
        public ProviderSearchDetailsAboutMeSection(Context context) : base(context)
        {
            // The layout inflater comes from the supplied context's system services, so any
            // Context that provides this service will do.
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;

            _inflater = inflater;

            // With a null root, the layout root's own layout_ attributes are not turned into
            // layout parameters. AddView then gives the view the FrameLayout's default parameters.
            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetailsAboutMeSectionView, null);

            AddView(parentView);
        }

        /// <summary>
        /// Works top to bottom through independent blocks, one per row. Most blocks look up a key
        /// in AboutMeDictionary, and many keys are the localized label strings themselves, so a key
        /// matches only when the data was built with the same localization. A few keys are literals
        /// such as "providerWebsite". The method assumes one call per instance: each call adds
        /// specialty rows and click handlers rather than replacing them.
        /// </summary>
        public void SetAboutMeSection(SearchDetails provider)
        {
            this.provider = provider;

            // The title is always looked up, colored and bolded; only its text varies with the
            // search type.
            aboutMeTextView = parentView.FindViewById<TextView>(Resource.Id.aboutMeTitleTextView);
            aboutMeTextView.SetTextColor(BrandManager.GetPrimaryColor());
            aboutMeTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            // CandSPhys searches use the "Settings_About" label; every other search type uses
            // "ProviderSearch_AboutMe".
            aboutMeTextView.Text = provider.SearchType == ProviderSearchNode.CandSPhys ? Localization.SharedLocalization.GetString("Settings_About") : Localization.SharedLocalization.GetString("ProviderSearch_AboutMe");

            anpTitleTextView = parentView.FindViewById<TextView>(Resource.Id.anpTitleTextView);
            anpButton = parentView.FindViewById<Button>(Resource.Id.anpButton);
            anpTitleTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_AcceptingNewPatients");

            // All three tests must pass: the user is not a CandS user, the accepting-new-patients
            // key exists, and its first value is exactly the string "true". The comparison is
            // case-sensitive, so "True" or "yes" fails. When any test fails the method never
            // touches these views, so they keep the visibility the inflated layout gives them.
            if (!Configuration.SharedConfiguration.IsCandSUser() && provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_AcceptingNewPatients")) && provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_AcceptingNewPatients")][0] == "true")
            {
                parentView.FindViewById<LinearLayout>(Resource.Id.acceptingNewPatientsLayout).Visibility = ViewStates.Visible;
                anpTitleTextView.Visibility = ViewStates.Visible;
                anpButton.Visibility = ViewStates.Visible;

                // Loads the SVG icon as a drawable and uses it as the button background.
                var anpIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.icn_anp, 0, 0, null, true, SvgFillMode.ScaleIn);
                anpButton.Background = anpIcon;
            }

            // Hearts are considered for standard users, and for global users only when the search
            // is not international; in both cases premiumDesignation must be non-null. Example: a
            // global user running an international search falls to the else branch, and both texts
            // are hidden even if the provider has a designation.
            if ((Configuration.SharedConfiguration.IsStandardUser() || (Configuration.SharedConfiguration.IsGlobalUser() && !Configuration.SharedConfiguration.IsInternationalSearch())) && provider.premiumDesignation != null)
            {
                // Fetched before the HasPremiumDesignationHearts check, so it runs even when no
                // hearts are then shown.
                var heartsIconsSvgArray = ProviderSearchDroidUtils.getHeartsIcons(provider.premiumDesignation.heartTypes, context);

                synoTecPremiumDesignationTextView = parentView.FindViewById<TextView>(Resource.Id.synoTecPremiumDesignationTextView);
                heartsDescriptionTextView = parentView.FindViewById<TextView>(Resource.Id.heartsDescriptionTextView);
                heart1Icon = parentView.FindViewById<Button>(Resource.Id.heart1Icon);
                heart2Icon = parentView.FindViewById<Button>(Resource.Id.heart2Icon);

                //adding the hearts
                heartsDescriptionTextView.Text = provider.premiumDesignation.heartDescription;
                heartsDescriptionTextView.SetTextColor(Color.Black);
                // The description and the underlined link text share one handler, so tapping
                // either opens the same premium designation dialog. The handler reads
                // provider.premiumDesignation, which this branch has already checked for null.
                heartsDescriptionTextView.Click += HeartsDescriptionTextView_Click;

                synoTecPremiumDesignationTextView.SetTextColor(BrandManager.GetPrimaryColor());
                // Html.FromHtml wraps the localized link text in underline markup so it reads as a
                // link. The text has no link target and acts only through the click handler.
                synoTecPremiumDesignationTextView.TextFormatted = Html.FromHtml("<u>" + Localization.SharedLocalization.GetString("ProviderSearch_PremiumDesignationLink") + "</u>");
                synoTecPremiumDesignationTextView.Click += HeartsDescriptionTextView_Click;

                // When true, the icon array must hold at least two drawables, since indexes 0 and
                // 1 are read without a length check.
                if (provider.HasPremiumDesignationHearts)
                {                  

                    heart1Icon.Background = heartsIconsSvgArray[0];
                    heart2Icon.Background = heartsIconsSvgArray[1];
                    heart1Icon.Visibility = ViewStates.Visible;
                    heart2Icon.Visibility = ViewStates.Visible;
                }
                else
                {
                    //remove hearts and text if the props don't have object
                    heartsDescriptionTextView = parentView.FindViewById<TextView>(Resource.Id.heartsDescriptionTextView);
                    heartsDescriptionTextView.Visibility = ViewStates.Gone;
                    synoTecPremiumDesignationTextView = parentView.FindViewById<TextView>(Resource.Id.synoTecPremiumDesignationTextView);
                    synoTecPremiumDesignationTextView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                // Neither the user kind nor a non-null designation allowed hearts, so both texts
                // are hidden. The heart buttons are never made visible on this path.
                heartsDescriptionTextView = parentView.FindViewById<TextView>(Resource.Id.heartsDescriptionTextView);
                heartsDescriptionTextView.Visibility = ViewStates.Gone;
                synoTecPremiumDesignationTextView = parentView.FindViewById<TextView>(Resource.Id.synoTecPremiumDesignationTextView);
                synoTecPremiumDesignationTextView.Visibility = ViewStates.Gone;
            }


            // Unlike most rows, the website uses the literal key "providerWebsite". Only its first
            // entry is shown, underlined through HTML markup, and the brand color is applied to
            // link text.
            if (provider.AboutMeDictionary.ContainsKey("providerWebsite") && Configuration.SharedConfiguration.IsCandSUser())
            {
                websiteValueTextView = parentView.FindViewById<TextView>(Resource.Id.websiteValueTextView);
                websiteValueTextView.TextFormatted = Html.FromHtml("<u>" + provider.AboutMeDictionary["providerWebsite"][0] + "</u>");
                websiteValueTextView.SetLinkTextColor(BrandManager.GetPrimaryColor());
                websiteValueTextView.Visibility = ViewStates.Visible;
            }

            // Email, fax and public transportation stop follow one pattern for CandS users: find
            // the title and value, show both, bold the title and show the first value stored under
            // the label key. When the test fails nothing is touched, so the layout's own
            // visibility applies.
            if (Configuration.SharedConfiguration.IsCandSUser() && provider.AboutMeDictionary.ContainsKey((Localization.SharedLocalization.GetString("ProviderSearch_ProvidersEmailAddress"))))
            {
                emailTitleTextView = parentView.FindViewById<TextView>(Resource.Id.emailTitleTextView);
                emailValueTextView = parentView.FindViewById<TextView>(Resource.Id.emailValueTextView);
                emailTitleTextView.Visibility = ViewStates.Visible;
                emailTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                emailValueTextView.Visibility = ViewStates.Visible;
                // Assumes the list under this key has at least one entry; an empty list would
                // throw on index 0.
                emailValueTextView.Text = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_ProvidersEmailAddress")][0];
            }

            if (Configuration.SharedConfiguration.IsCandSUser() && provider.AboutMeDictionary.ContainsKey((Localization.SharedLocalization.GetString("ProviderSearch_ProvidersFaxNumber"))))
            {
                faxTitleTextView = parentView.FindViewById<TextView>(Resource.Id.faxTitleTextView);
                faxValueTextView = parentView.FindViewById<TextView>(Resource.Id.faxValueTextView);
                faxTitleTextView.Visibility = ViewStates.Visible;
                faxTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                faxValueTextView.Visibility = ViewStates.Visible;
                faxValueTextView.Text = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_ProvidersFaxNumber")][0];
            }

            if (Configuration.SharedConfiguration.IsCandSUser() && provider.AboutMeDictionary.ContainsKey((Localization.SharedLocalization.GetString("ProviderSearch_PublicTransportationStop"))))
            {
                ptsTitleTextView = parentView.FindViewById<TextView>(Resource.Id.ptsTitleTextView);
                ptsValueTextView = parentView.FindViewById<TextView>(Resource.Id.ptsValueTextView);
                ptsTitleTextView.Visibility = ViewStates.Visible;
                ptsTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                ptsValueTextView.Visibility = ViewStates.Visible;
                ptsValueTextView.Text = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_PublicTransportationStop")][0];
            }

            // Only a heading is shown for this key, and its values are not displayed here. The
            // heading uses the brand color, unlike the plain bold subtitles below it.
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("Hce_Languages")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                csLanguagesTitleTextView = parentView.FindViewById<TextView>(Resource.Id.csLanguagesTitleTextView);
                csLanguagesTitleTextView.Visibility = ViewStates.Visible;
                csLanguagesTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
                csLanguagesTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            }

            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_ProviderLanguagesSpoken")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                providerLanguagesSpokenTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerLanguagesSpokenTitleTextView);
                providerLanguagesSpokenTitleTextView.Visibility = ViewStates.Visible;
                providerLanguagesSpokenTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                providerLanguagesSpokenValueTextView = parentView.FindViewById<TextView>(Resource.Id.providerLanguagesSpokenValueTextView);
                providerLanguagesSpokenValueTextView.Visibility = ViewStates.Visible;
                // string.Join puts a newline between entries but none after the last: ["English",
                // "Spanish"] becomes "English\nSpanish". The loops further down append "\n" to
                // every entry instead, so their text ends with an extra line break.
                providerLanguagesSpokenValueTextView.Text = string.Join(System.Environment.NewLine, provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_ProviderLanguagesSpoken")]);
            }

            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_StaffLanguagesSpoken")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                staffLanguagesSpokenTitleTextView = parentView.FindViewById<TextView>(Resource.Id.staffLanguagesSpokenTitleTextView);
                staffLanguagesSpokenTitleTextView.Visibility = ViewStates.Visible;
                staffLanguagesSpokenTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                staffLanguagesSpokenValueTextView = parentView.FindViewById<TextView>(Resource.Id.staffLanguagesSpokenValueTextView);
                staffLanguagesSpokenValueTextView.Visibility = ViewStates.Visible;
                staffLanguagesSpokenValueTextView.Text = string.Join(System.Environment.NewLine, provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_StaffLanguagesSpoken")]);
            }

            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_InOfficeInterpreterLanguages")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                inOfficeInterpreterLanguagesTitleTextView = parentView.FindViewById<TextView>(Resource.Id.inOfficeInterpreterLanguagesTitleTextView);
                inOfficeInterpreterLanguagesTitleTextView.Visibility = ViewStates.Visible;
                inOfficeInterpreterLanguagesTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                inOfficeInterpreterLanguagesValueTextView = parentView.FindViewById<TextView>(Resource.Id.inOfficeInterpreterLanguagesValueTextView);
                inOfficeInterpreterLanguagesValueTextView.Visibility = ViewStates.Visible;
                inOfficeInterpreterLanguagesValueTextView.Text = string.Join(System.Environment.NewLine, provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_InOfficeInterpreterLanguages")]);
            }

            // Only the title row appears for this key; the values stored under it are not read.
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_MedicalLineInterpreterAvailable")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                medLineInterpreterTitleTextView = parentView.FindViewById<TextView>(Resource.Id.medLineInterpreterTitleTextView);
                medLineInterpreterTitleTextView.Visibility = ViewStates.Visible;
                medLineInterpreterTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            }

            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_CulturalCompetencyTraining")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                culturalCompTrainingTitleTextView = parentView.FindViewById<TextView>(Resource.Id.culturalCompTrainingTitleTextView);
                culturalCompTrainingTitleTextView.Visibility = ViewStates.Visible;
                culturalCompTrainingTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                culturalCompTrainingValueTextView = parentView.FindViewById<TextView>(Resource.Id.culturalCompTrainingValueTextView);
                culturalCompTrainingValueTextView.Visibility = ViewStates.Visible;
                culturalCompTrainingValueTextView.Text = string.Join(System.Environment.NewLine, provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_CulturalCompetencyTraining")]);
            }

            // The specialties title and container are always looked up and bolded, whether or not
            // the row ends up shown.
            specialtiesLinearLayout = parentView.FindViewById<LinearLayout>(Resource.Id.specialtiesLinearLayout);
            specialtiesTitleTextView = parentView.FindViewById<TextView>(Resource.Id.specialtiesTitleTextView);

            specialtiesTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);

            // Loaded once before the loop and reused as the button background on every specialty
            // row, instead of being loaded once per row.
            var anpIconDrawable = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.icn_anp, 0, 0, null, true, SvgFillMode.ScaleIn);

            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_Specialties")))
            {
                // Each entry becomes its own inflated row, appended to specialtiesLinearLayout in
                // list order. Rows are inflated with a null root and attachToRoot false, then
                // added by hand.
                foreach (string currentValue in provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_Specialties")])
                {
                    var specialtyListItem = _inflater.Inflate(Resource.Layout.ProviderSearchDetailsAboutMeListItem, null, false);
                    var specialtyTextView = specialtyListItem.FindViewById<FontTextView>(Resource.Id.specialtyTextView);
                    // The displayed text is title-cased, while the unchanged currentValue is the
                    // key looked up in SpecialtyIsANPDict below.
                    specialtyTextView.Text = currentValue.ToTitleCase();


                    var specialtyAnpButton = specialtyListItem.FindViewById<Button>(Resource.Id.anpIconButton);
                    specialtyAnpButton.Background = anpIconDrawable;
                    // SpecialtyIsANPDict is read here without a ContainsKey check, so it needs an
                    // entry for every specialty string exactly as it appears in the list.
                    // Invisible rather than Gone keeps the icon's space, so specialty names stay
                    // aligned whether or not the icon shows.
                    specialtyAnpButton.Visibility = provider.SpecialtyIsANPDict[currentValue] ? ViewStates.Visible : ViewStates.Invisible;

                    var specialtyAnpButtonTextView = specialtyListItem.FindViewById<FontTextView>(Resource.Id.anpTextView);
                    specialtyAnpButtonTextView.Visibility = provider.SpecialtyIsANPDict[currentValue] ? ViewStates.Visible : ViewStates.Invisible;
                    specialtyAnpButtonTextView.SetTextColor(Color.DimGray);

                    specialtiesLinearLayout.AddView(specialtyListItem);
                }

                // Historical searches relabel the row; other search types keep the title the
                // layout supplies.
                if (provider.SearchType == ProviderSearchNode.HistoricalSearch)
                {
                    specialtiesTitleTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_AreasOfExpertise");
                }
            }
            else
            {
                // With no specialties key, both the title and the row container are removed from
                // layout with Gone.
                specialtiesTitleTextView.Visibility = ViewStates.Gone;
                specialtiesLinearLayout.Visibility = ViewStates.Gone;
            }

            genderTitleTextView = parentView.FindViewById<TextView>(Resource.Id.genderTitleTextView);
            genderTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            genderValueTextView = parentView.FindViewById<TextView>(Resource.Id.genderValueTextView);
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_Gender")))
            {
                var value = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_Gender")][0];
                // The appended "\n" adds a blank line under the value, so "Female" is shown as
                // "Female\n". The handicapped, ages, plans and genders rows below do the same.
                genderValueTextView.Text = value + "\n";
            }
            else
            {
                genderTitleTextView.Visibility = ViewStates.Gone;
                genderValueTextView.Visibility = ViewStates.Gone;
            }

            hospitalAffiliationsTitleTextView = parentView.FindViewById<TextView>(Resource.Id.hospitalAffiliationsTitleTextView);
            hospitalAffiliationsTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            hospitalAffiliationsValueTextView = parentView.FindViewById<TextView>(Resource.Id.hospitalAffiliationsValueTextView);
            // This row needs both the key and a non-empty list, unlike the localized-key rows,
            // which only test that the key is present.
            if (provider.AboutMeDictionary.ContainsKey("HospitalAffiliations") && provider.AboutMeDictionary["HospitalAffiliations"].Count > 0)
            {
                List<string> hospitalAffiliationsList = provider.AboutMeDictionary["HospitalAffiliations"];
                string value = "";
                foreach (string s in hospitalAffiliationsList)
                {
                    // Each entry gets its own trailing newline: ["A", "B"] yields "A\nB\n".
                    value = value + s + "\n";
                }
                // The value view is made visible explicitly but the title is not, so on this path
                // the title keeps its layout visibility.
                hospitalAffiliationsValueTextView.Visibility = ViewStates.Visible;
                hospitalAffiliationsValueTextView.Text = value;
            }
            else
            {
                hospitalAffiliationsTitleTextView.Visibility = ViewStates.Gone;
                hospitalAffiliationsValueTextView.Visibility = ViewStates.Gone;
            }

            groupAffiliationsTitleTextView = parentView.FindViewById<TextView>(Resource.Id.groupAffiliationsTitleTextView);
            groupAffiliationsTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            groupAffiliationsValueTextView = parentView.FindViewById<TextView>(Resource.Id.groupAffiliationsValueTextView);
            // Same shape as the hospital affiliations block, using the literal key
            // "ProviderGroup".
            if (provider.AboutMeDictionary.ContainsKey("ProviderGroup") && provider.AboutMeDictionary["ProviderGroup"].Count > 0)
            {
                List<string> providerGroup = provider.AboutMeDictionary["ProviderGroup"];
                string value = "";
                foreach (string s in providerGroup)
                {
                    value = value + s + "\n";
                }
                groupAffiliationsValueTextView.Visibility = ViewStates.Visible;
                groupAffiliationsValueTextView.Text = value;
            }
            else
            {
                groupAffiliationsTitleTextView.Visibility = ViewStates.Gone;
                groupAffiliationsValueTextView.Visibility = ViewStates.Gone;
            }

            languagesTitleTextView = parentView.FindViewById<TextView>(Resource.Id.languagesTitleTextView);
            languagesTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            languagesValueTextView = parentView.FindViewById<TextView>(Resource.Id.languagesValueTextView);
            // The key being present is enough here; an empty list gives an empty value text while
            // the title stays shown.
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_LanguagesSpoken")))
            {
                List<string> languagesList = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_LanguagesSpoken")];
                string value = "";
                foreach (string s in languagesList)
                {
                    value = value + s + "\n";
                }
                languagesValueTextView.Text = value;
            }
            else
            {
                languagesTitleTextView.Visibility = ViewStates.Gone;
                languagesValueTextView.Visibility = ViewStates.Gone;
            }

            educationTitleTextView = parentView.FindViewById<TextView>(Resource.Id.educationTitleTextView);
            educationTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            educationValueTextView = parentView.FindViewById<TextView>(Resource.Id.educationValueTextView);

            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_Education")))
            {
                List<string> educationList = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_Education")];
                string value = "";
                foreach (string s in educationList)
                {
                    value = value + s + "\n";
                }
                // Html.FromHtml treats the "\n" separators as ordinary whitespace, so entries
                // appear on separate lines only if they carry their own markup, such as <br>.
                educationValueTextView.TextFormatted = Html.FromHtml(value);
            }
            else
            {
                educationTitleTextView.Visibility = ViewStates.Gone;
                educationValueTextView.Visibility = ViewStates.Gone;
            }

            hosAffTitleTextView = parentView.FindViewById<TextView>(Resource.Id.hosAffTitleTextView);
            hosAffTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            hosAffValueTextView = parentView.FindViewById<TextView>(Resource.Id.hosAffValueTextView);
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_HospitalAffiliations")))
            {
                List<string> educationList = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_HospitalAffiliations")];
                string value = "";
                foreach (string s in educationList)
                {
                    value = value + s + "\n";
                }
                hosAffValueTextView.TextFormatted = Html.FromHtml(value);
                hosAffTitleTextView.Visibility = ViewStates.Gone;
                hosAffValueTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                hosAffTitleTextView.Visibility = ViewStates.Gone;
                hosAffValueTextView.Visibility = ViewStates.Gone;
            }



            // The accessibility heading and its icon button are shown together, only for CandS
            // users and only when the key is present. The button's background is an SVG loaded
            // from resources.
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_Accessibility")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                accessibilityTitleTextView = parentView.FindViewById<TextView>(Resource.Id.accessibilityTitleTextView);
                accessibilityTitleTextView.Visibility = ViewStates.Visible;
                accessibilityTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
                accessibilityTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                Button accessibilityButton = parentView.FindViewById<Button>(Resource.Id.accessibility);
                Android.Graphics.Drawables.Drawable accessibilityIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.icn_accessibility, 0, 0, null, true, SvgFillMode.ScaleIn);
                accessibilityButton.Visibility = ViewStates.Visible;
                accessibilityButton.Background = accessibilityIcon;

            }

            // Like gender, this row shows only the first value plus a trailing newline.
            handicappedAccessibleTitleTextView = parentView.FindViewById<TextView>(Resource.Id.handicappedAccessibleTitleTextView);
            handicappedAccessibleTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            handicappedAccessibleValueTextView = parentView.FindViewById<TextView>(Resource.Id.handicappedAccessibleValueTextView);
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_HandicappedAccessible")))
            {
                var value = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_HandicappedAccessible")][0];
                handicappedAccessibleValueTextView.Text = value + "\n";
            }
            else
            {
                handicappedAccessibleTitleTextView.Visibility = ViewStates.Gone;
                handicappedAccessibleValueTextView.Visibility = ViewStates.Gone;
            }

            // NPI, state license and state license type use local variables instead of fields,
            // since nothing else in the class refers to them. Each shows only the first value
            // under its key.
            if (Configuration.SharedConfiguration.IsCandSUser() && provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_NPI")))
            {
                TextView npiTitleTextView = parentView.FindViewById<TextView>(Resource.Id.npiTitleTextView);
                TextView npiValueTextView = parentView.FindViewById<TextView>(Resource.Id.npiValueTextView);
                npiTitleTextView.Visibility = ViewStates.Visible;
                npiTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                npiValueTextView.Visibility = ViewStates.Visible;
                npiValueTextView.Text = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_NPI")][0];
            }

            if (Configuration.SharedConfiguration.IsCandSUser() && provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_StateLicense")))
            {
                TextView stateLicenseTitleTextView = parentView.FindViewById<TextView>(Resource.Id.stateLicenseTitleTextView);
                TextView stateLicenseValueTextView = parentView.FindViewById<TextView>(Resource.Id.stateLicenseValueTextView);
                stateLicenseTitleTextView.Visibility = ViewStates.Visible;
                stateLicenseTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                stateLicenseValueTextView.Visibility = ViewStates.Visible;
                stateLicenseValueTextView.Text = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_StateLicense")][0];
            }

            if (Configuration.SharedConfiguration.IsCandSUser() && provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_StateLicenseType")))
            {
                TextView stateLicenseTypeTitleTextView = parentView.FindViewById<TextView>(Resource.Id.stateLicenseTypeTitleTextView);
                TextView stateLicenseTypeValueTextView = parentView.FindViewById<TextView>(Resource.Id.stateLicenseTypeValueTextView);
                stateLicenseTypeTitleTextView.Visibility = ViewStates.Visible;
                stateLicenseTypeTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                stateLicenseTypeValueTextView.Visibility = ViewStates.Visible;
                stateLicenseTypeValueTextView.Text = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_StateLicenseType")][0];
            }


            // Title-casing writes back into the list held by AboutMeDictionary, so the provider's
            // own data changes. A second call would title-case the already converted strings
            // again.
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_AccessibilityIndicators")) && Configuration.SharedConfiguration.IsCandSUser())
            {
                accessibilityIndicatorsTitleTextView = parentView.FindViewById<TextView>(Resource.Id.accessibilityIndicatorsTitleTextView);
                accessibilityIndicatorsTitleTextView.Visibility = ViewStates.Visible;
                accessibilityIndicatorsTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                accessibilityIndicatorsValueTextView = parentView.FindViewById<TextView>(Resource.Id.accessibilityIndicatorsValueTextView);
                accessibilityIndicatorsValueTextView.Visibility = ViewStates.Visible;
                List<string> accIndicatorsList = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_AccessibilityIndicators")];
                for (int i = 0; i < accIndicatorsList.Count; i++)
                {
                    accIndicatorsList[i] = accIndicatorsList[i].ToTitleCase();
                }
                accessibilityIndicatorsValueTextView.Text = string.Join(System.Environment.NewLine, accIndicatorsList);
            }

            // Practice limitations only toggle a heading; the values stored under the key are not
            // displayed. The brand color is applied whether or not the heading is shown.
            var practiceLimitationTextView = parentView.FindViewById<TextView>(Resource.Id.practiceLimitationTextView);
            practiceLimitationTextView.SetTextColor(BrandManager.GetPrimaryColor());
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_PracticeLimitations")))
            {
                practiceLimitationTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
                practiceLimitationTextView.Visibility = ViewStates.Visible;

            }
            else
            {
                practiceLimitationTextView.Visibility = ViewStates.Gone;
            }


            agesAcceptedTitleTextView = parentView.FindViewById<TextView>(Resource.Id.agesAcceptedTitleTextView);
            agesAcceptedTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            agesAcceptedValueTextView = parentView.FindViewById<TextView>(Resource.Id.agesAcceptedValueTextView);
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_AgesAccepted")))
            {
                var value = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_AgesAccepted")][0];
                agesAcceptedValueTextView.Text = value + "\n";
            }
            else
            {
                agesAcceptedTitleTextView.Visibility = ViewStates.Gone;
                agesAcceptedValueTextView.Visibility = ViewStates.Gone;
            }


            plansAcceptedTitleTextView = parentView.FindViewById<TextView>(Resource.Id.plansAcceptedTitleTextView);
            plansAcceptedTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            plansAcceptedValueTextView = parentView.FindViewById<TextView>(Resource.Id.plansAcceptedValueTextView);
            // Unlike the gender and ages rows, plans accepted and genders accepted set Visible
            // explicitly when the key is present, so they show even if the layout starts them
            // hidden.
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_PlansAccepted")))
            {
                plansAcceptedTitleTextView.Visibility = ViewStates.Visible;
                plansAcceptedValueTextView.Visibility = ViewStates.Visible;
                var value = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_PlansAccepted")][0];
                plansAcceptedValueTextView.Text = value + "\n";
            }
            else
            {
                plansAcceptedTitleTextView.Visibility = ViewStates.Gone;
                plansAcceptedValueTextView.Visibility = ViewStates.Gone;
            }

            var gendersAcceptedTitleTextView = parentView.FindViewById<TextView>(Resource.Id.gendersAcceptedTitleTextView);
            gendersAcceptedTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            var gendersAcceptedValueTextView = parentView.FindViewById<TextView>(Resource.Id.gendersAcceptedValueTextView);
            if (provider.AboutMeDictionary.ContainsKey(Localization.SharedLocalization.GetString("ProviderSearch_GendersAccepted")))
            {
                gendersAcceptedTitleTextView.Visibility = ViewStates.Visible;
                gendersAcceptedValueTextView.Visibility = ViewStates.Visible;
                var value = provider.AboutMeDictionary[Localization.SharedLocalization.GetString("ProviderSearch_GendersAccepted")][0];
                gendersAcceptedValueTextView.Text = value + "\n";
            }
            else
            {
                gendersAcceptedTitleTextView.Visibility = ViewStates.Gone;
                gendersAcceptedValueTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Shows a tier one dialog titled with the localized label and with provider.TierOneMessage
        /// as its body.
        /// </summary>
        private void BlueTier1Button_Click(object sender, EventArgs e)
        {
            Tier1MessagePopup(Localization.SharedLocalization.GetString("ProviderSearch_TierOneProvider"), provider.TierOneMessage);
        }

        /// <summary>
        /// Builds a two-button dialog from the premium designation popup title and description. OK
        /// closes it; Details opens the overview document in an in-app web view.
        /// </summary>
        void HeartsDescriptionTextView_Click(object sender, EventArgs e)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);



            builder.SetTitle(provider.premiumDesignation.popupTitle);
            builder.SetMessage(provider.premiumDesignation.popupDescription);



            // The OK button's handler does nothing itself; AlertDialog dismisses the dialog when
            // any of its buttons is clicked.
            builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_OK"), (object senderAlert, DialogClickEventArgs args) =>
            {
                doNothing();
            });

            // Uses the positive slot, so Details is the primary action next to OK.
            builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Details"), (object senderAlert, DialogClickEventArgs args) =>
            {
                premiumDesignationDetails();
            });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Starts BasicWebViewActivity with an empty "title" extra and a "url" extra. The url joins
        /// a hosted viewer prefix with the PDF's address, which becomes the viewer's url query
        /// value.
        /// </summary>
        void premiumDesignationDetails()
        {
            var passingURL = "http://docs.google.com/gview?embedded=true&url=";
            Intent webViewPage = new Intent(context, typeof(BasicWebViewActivity));
            webViewPage.PutExtra("title", "");
            webViewPage.PutExtra("url", passingURL + "https://www.member-portal.example/content/Member/Assets/Pdfs/Geoaccess/Premium_Program_Overview.pdf");
            context.StartActivity(webViewPage);
        }

        /// <summary>
        /// Single-button alert with the given title and message; OK only closes it, through
        /// doNothing.
        /// </summary>
        private void Tier1MessagePopup(String title, String message)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"), (object senderAlert, DialogClickEventArgs args) =>
            {
                doNothing();
            });
            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Empty handler body for dialog buttons whose only job is to close the dialog, which
        /// Android does on its own.
        /// </summary>
        void doNothing()
        {
        }
    }
}

/*
 * Shows one provider's details as a vertical stack of optional section views, followed by a button
 * that either opens a Direct Pay web page or returns the chosen pharmacy to the caller.
 * NewInstance puts the arguments into a Bundle and OnCreateView reads them back, but the
 * SearchDetails that is shown comes from the hosting FindCareDetailActivity, so the fragment must
 * be hosted by that activity. InitializeViews creates, fills and appends each section whose check
 * passes, in a fixed top-to-bottom order. It then picks the button's visibility and click handler,
 * and pharmacy-selection mode overrides the earlier button setup.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using Com.Adobe.Mobile;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Localizations;
using static CrossCarrier.WebViewConstants;
using Android.Net;
using System.Text;
using Android.Content;
using Android.Support.V4.Widget;
using Newtonsoft.Json;
using Android.Provider;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsFragment : Fragment
    {
        LinearLayout detailsLayout;
        Button requestDirectPayButton;

        /// <summary>
        /// Bundle keys written by NewInstance and read back in OnCreateView; the two must match or
        /// the defaults are used.
        /// </summary>
        private const string PROVIDER_DETAILS = "providerDetails";
        private const string FINDCARE_TYPE = "pharmacyType";
        private const string SELECT_PHARMACY = "selectPharmacy";
        private const string NO_DATA = "No Data";

        string providerDetailsString;
        string providerString;
        bool selectPharmacy;

        SearchDetails providerDetails;
        ProviderSearchNode screenType;

        ProviderSearchDetailsNameSection nameSection;
        ProviderSearchDetailsPhoneSection phoneSection;
        ProviderSearchDetailsAddressSection addressSection;
        ProviderSearchDetailsQualityANPAndPCPSection qualityANPPCPSection;
        ProviderSearchDetailsAboutMeSection aboutMeSection;
        ProviderSearchDetailsStarRatingSection starRatingSection;
        ProviderSearchDetailsProgramsSection programsSection;
        ProviderSearchDetailsWebsiteSection websiteSection;
        ProviderSearchDetailsAdditionalLocationsSection additionalLocationsSection;
        ProviderSearchDetailsSpecialtiesSection specialtiesSection;
        ProviderSearchDetailsHoursSection hoursSection;
        ProviderSearchDetailsServicesSection servicesSection;
        ProviderSearchDetailsBoardLookupCertificationSection boardLookupCertificationSection;
        ProviderSearchDetailsDisclaimerSection disclaimerSection;

        /// <summary>
        /// The values go into Arguments rather than fields so that they survive the system
        /// re-creating the fragment.
        /// </summary>
        public static ProviderSearchDetailsFragment NewInstance(string searchDetailsString, bool selectPharmacy)
        {
            var frag = new ProviderSearchDetailsFragment();
            var args = new Bundle();
            args.PutString(PROVIDER_DETAILS, searchDetailsString);
            args.PutBoolean(SELECT_PHARMACY, selectPharmacy);
            frag.Arguments = args;
            return frag;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Opts the fragment into options-menu callbacks from its activity.
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.provider_search_details, container, false);
            // The title is cleared only for this host type; the direct cast a few lines below
            // requires the host to be FindCareDetailActivity and throws InvalidCastException
            // otherwise.
            if (this.Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(string.Empty);
            }
            // References must be set before InitializeViews, which appends to detailsLayout and
            // changes the button.
            setupUIReferences(view);

            if (Arguments != null)
            {
                // When the key is absent the defaults apply: an empty string here and false for
                // selectPharmacy.
                providerDetailsString = Arguments.GetString(PROVIDER_DETAILS, "");
                selectPharmacy = Arguments.GetBoolean(SELECT_PHARMACY, false);
            }

            providerDetails = ((FindCareDetailActivity)this.Activity).GetProviderDetails();

            // With null details no section is added and no click handler is attached, so the
            // button stays as inflated.
            if (providerDetails != null)
            {
                screenType = providerDetails.SearchType;
                InitializeViews();
            }

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so coming back to this screen from another activity records
            // the page view again.
            Analytics.TrackState("dordedex:health4me:provider details", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:provider details"));
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        void setupUIReferences(View view)
        {
            detailsLayout = view.FindViewById<LinearLayout>(Resource.Id.detailsLayout);
            requestDirectPayButton = view.FindViewById<Button>(Resource.Id.requestDirectPayButton);
        }

        /// <summary>
        /// The order of the blocks below is the on-screen order. Each section is built with the
        /// Activity as its context and filled before it is added. Skipped sections leave their
        /// fields null.
        /// </summary>
        private void InitializeViews()
        {

            if (providerDetails.HasNameSection())
            {
                nameSection = new ProviderSearchDetailsNameSection(Activity);
                nameSection.SetNameSection(providerDetails);
                detailsLayout.AddView(nameSection);
            }


            // A phone section needs both the section flag and a non-empty number; a null or ""
            // number hides it.
            if (providerDetails.HasPhoneSection() && !string.IsNullOrEmpty(providerDetails.PhoneNumber))
            {
                phoneSection = new ProviderSearchDetailsPhoneSection(Activity);
                phoneSection.SetPhoneSection(providerDetails);
                detailsLayout.AddView(phoneSection);
            }


            if (providerDetails.HasAddressSection())
            {
                addressSection = new ProviderSearchDetailsAddressSection(Activity);
                addressSection.SetAddressSection(providerDetails);
                detailsLayout.AddView(addressSection);
            }

            // Hours show when HasHours holds and the pharmacy list has entries, or when
            // HoursOfOperation has entries. With `?.`, a null HoursOfOperation gives a null count,
            // and null > 0 is false.
            if ((providerDetails.HasHours() && providerDetails.PharmacyHoursList.Count > 0) || providerDetails.HoursOfOperation?.Count > 0)
            {
                hoursSection = new ProviderSearchDetailsHoursSection(Activity);
                hoursSection.SetHoursSection(providerDetails);
                detailsLayout.AddView(hoursSection);
            }

            if (providerDetails.HasQualityANPAndPCPSection())
            {
                qualityANPPCPSection = new ProviderSearchDetailsQualityANPAndPCPSection(Activity);
                qualityANPPCPSection.SetQualityANPPCPSection(providerDetails);
                detailsLayout.AddView(qualityANPPCPSection);
            }

            if (providerDetails.HasAboutMeSection())
            {
                aboutMeSection = new ProviderSearchDetailsAboutMeSection(Activity);
                aboutMeSection.SetAboutMeSection(providerDetails);
                detailsLayout.AddView(aboutMeSection);
            }

            if (providerDetails.HasStarRatingSection())
            {
                starRatingSection = new ProviderSearchDetailsStarRatingSection(Activity);
                starRatingSection.SetStarRatingSection(providerDetails);
                detailsLayout.AddView(starRatingSection);
            }

            if (providerDetails.HasProgramORAreaOfExpertiseSection())
            {
                programsSection = new ProviderSearchDetailsProgramsSection(Activity);
                programsSection.SetProgramSection(providerDetails);
                detailsLayout.AddView(programsSection);
            }

            if (providerDetails.HasWebsiteSection())
            {
                websiteSection = new ProviderSearchDetailsWebsiteSection(Activity);
                websiteSection.SetWebsiteSection(providerDetails);
                detailsLayout.AddView(websiteSection);
            }

            if (providerDetails.HasAdditionalLocationsSection())
            {
               
                additionalLocationsSection = new ProviderSearchDetailsAdditionalLocationsSection(Activity);
                additionalLocationsSection.SetAdditionalLocationsSection(providerDetails);
                detailsLayout.AddView(additionalLocationsSection);

            }


            if (providerDetails.HasSpecialties())
            {
                specialtiesSection = new ProviderSearchDetailsSpecialtiesSection(Activity);
                specialtiesSection.SetSpecialtiesSection(providerDetails);
                detailsLayout.AddView(specialtiesSection);
            }

            if (providerDetails.HasServices())
            {
                servicesSection = new ProviderSearchDetailsServicesSection(Activity);
                servicesSection.SetServicesSection(providerDetails);
                detailsLayout.AddView(servicesSection);
            }

            if (providerDetails.HasLookupBoardCertificationSection())
            {
                boardLookupCertificationSection = new ProviderSearchDetailsBoardLookupCertificationSection(Activity);
                boardLookupCertificationSection.SetBoardLookupCertificationSection(providerDetails);
                detailsLayout.AddView(boardLookupCertificationSection);
            }

            if (providerDetails.HasDisclaimerSection())
            {
                disclaimerSection = new ProviderSearchDetailsDisclaimerSection(Activity);
                disclaimerSection.SetDisclaimer(providerDetails);
                detailsLayout.AddView(disclaimerSection);
            }
                      

            //Show the RequestDirectPay button if the user has a Global Id and not on the People/Places flow
            if (!Configuration.SharedConfiguration.IsGlobalUser())
            {
                requestDirectPayButton.Visibility = ViewStates.Gone;
            }
            else
            {
                if (ProviderSearchUtilities.IsPeopleSearch(providerDetails.SearchType)
                    || ProviderSearchUtilities.IsPlacesSearch(providerDetails.SearchType))
                {
                    requestDirectPayButton.Visibility = ViewStates.Gone;
                }
                requestDirectPayButton.Click += RequestDirectPayButton_Click;
            }

            // Pharmacy selection wins over the global-user check. For example, a non-global user
            // in select mode still sees the button, because this block runs last and sets it
            // Visible.
            if (providerDetails.SearchType == ProviderSearchNode.Pharmacy && selectPharmacy)
            {
                requestDirectPayButton.Visibility = ViewStates.Visible;
                requestDirectPayButton.SetBackgroundColor(BrandManager.GetPrimaryColor());
                requestDirectPayButton.SetTextColor(Android.Graphics.Color.White);
                requestDirectPayButton.Text = Localization.SharedLocalization.GetString("ProviderSearch_SelectThisPharmacy");
                // Removing a handler that was never attached (the non-global case) does nothing.
                // Removing it here keeps a tap from both opening Direct Pay and selecting the
                // pharmacy.
                requestDirectPayButton.Click -= RequestDirectPayButton_Click;
                requestDirectPayButton.Click += SelectPharmacy_Click;
            }
        }

        private void RequestDirectPayButton_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this.Activity, typeof(BasicWebViewActivity));
            intent.PutExtra("title", "Direct Pay");
            // The ProviderId is appended directly to the Direct Pay URL; no separator is added
            // here, so any needed separator must already end the base path.
            intent.PutExtra("url", EnvManager.Instance.GetGlobalUrlForPath(Global.DirectPay) + providerDetails.ProviderId);
            intent.PutExtra("hasHeaders", true);
            StartActivity(intent);
        }

        private void SelectPharmacy_Click(object sender, EventArgs e)
        {
            Intent data = new Intent();
            // The whole SearchDetails object goes back as JSON under "selectedPharmacy" with
            // Result.Ok, and Finish hands it to the activity that started this one for a result.
            var pharamcy = JsonConvert.SerializeObject(providerDetails);
            data.PutExtra("selectedPharmacy", pharamcy);
            Activity.SetResult(Result.Ok, data);
            Activity.Finish();
        }
    }
}

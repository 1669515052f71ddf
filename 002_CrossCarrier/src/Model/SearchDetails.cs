/*
 * Turns one provider search result into a display model for a detail view. It treats the first
 * location as the primary one and turns the remaining locations into extra addresses.
 * UpdateDetails copies and normalizes the scalar fields, then calls SetAboutMeList and
 * SetAboutMeDictionary. Those two build parallel views of the same "about" data: an ordered list
 * of label-plus-values rows and a map from label to values. Both builders read properties
 * UpdateDetails sets first, such as SearchType, NexusACO, PlansAccepted, AgesAccepted and
 * GenderAccepted. The Has...Section methods then use the stored state and the shared configuration
 * to decide which parts of the view have content to show.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Utilities;
using CrossCarrier.Model.Configuration;
using System.Linq;

using CrossCarrier.Localizations;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class SearchDetails {
		public ProviderSearchNode SearchType { get; set; }
        public string Name { get; set; }
		public string ProviderId { get; set; }
		public bool TierOne { get; set; }
		public string Category { get; set; }
        public string PhoneNumber { get; set; }
        public Address Address { get; set; }
        public List<Address> AdditionalLocations { get; set;}
        /// <summary>
        /// Ordered rows for the about section. The first element of each inner list is a label or
        /// marker, and any further elements are its values. A row may hold only a label, acting as
        /// a section header.
        /// </summary>
        public List<List<string>> AboutMeList { get; set; }
        /// <summary>
        /// Maps each specialty name of the first location to whether its anp flag starts with y or
        /// t. SetAboutMeList fills it, and only when that location has specialties.
        /// </summary>
        public Dictionary<string, bool> SpecialtyIsANPDict { get; set; }
        /// <summary>
        /// Keyed form of the about data. Because AddToAboutMeDictionary keeps the first value
        /// stored for a key, later entries with the same key are dropped. An empty list value marks
        /// a header-only entry.
        /// </summary>
        public Dictionary<string, List<string>> AboutMeDictionary { get; set; }
        public List<string> ProgramList { get; set; }
		public string StarRating { get; set; }
        public List<string> WebsiteList { get; set; }
		public List<string> hospitalAffiliations { get; set; }
		public List<string> groupAffiliations { get; set; }
		public bool Preferred { get; set; }
		public string PremiumTier { get; set; }
		public string NexusACO { get; set; }
		public bool FreeStanding { get; set; }
		public bool PlanIndicator { get; set; }
		public string Disclaimer { get; set; }
		public PremiumDesignation premiumDesignation { get; set; }
		public string FocusArea { get; set; }
		public string TierOneMessage { get; set; }
		public bool pharmacyInNetwordInd { get; set; }
		public bool HasPremiumDesignationHearts { get; set; }
        public List<string> HoursOfOperation { get; set; }
        public List<PharmacySearchOperatingHours> PharmacyHoursList { get; set; }
        public List<string> PharmacyServicesList { get; set; }
        public List<string> LanguagesSpokenProvider { get; set; }
        public List<string> LanguagesSpokenStaff { get; set; }
        public List<string> LanguagesSpokenInterpreter { get; set; }
        public string CulturalCompetency { get; set; }
		public List<string> AccessibleIndicators { get; set; }
        public string ProviderWebsite { get; set; }
		/// <summary>
		/// Initialized once with the object and only appended to by UpdateDetails. Repeated
		/// UpdateDetails calls therefore add to the entries already present.
		/// </summary>
		public List<string> IndicatorList = new List<string> ();
		public string MedicalLineInterpreter { get; set; }
        public string PublicTransportationStop { get; set; }
        public string ServicingCounties { get; set; }
        public string PlansAccepted { get; set; }
        public string AgesAccepted { get; set; }
        public string GenderAccepted { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Resolved from the shared localization each time an instance is constructed, including
        /// through the JSON constructor.
        /// </summary>
        public string LookupBoardCertification = Localization.SharedLocalization.GetString("ProviderSearch_LookupBoardCertification");
		#region Constructors
		/// <summary>
		/// Newtonsoft.Json uses this parameterless constructor and then assigns properties.
		/// UpdateDetails does not run on that path, so the derived lists keep whatever the JSON
		/// holds.
		/// </summary>
		[JsonConstructor]
		public SearchDetails()
		{

		}

        /// <summary>
        /// Concatenates the primary address as "&lt;Address1&gt; &lt;City&gt;, &lt;State&gt;
        /// &lt;Zipcode&gt;". Address must be non-null, which HasAddressSection can check first.
        /// </summary>
        public string GetAddressForDisplay()
        {
            return Address.Address1 + " " + Address.City + ", " + Address.State + " " +  Address.Zipcode;
        }

        public SearchDetails(ProviderSearch provider, ProviderSearchNode searchType)
        {
            // The whole model is derived here. The object keeps its defaults if the provider has
            // no locations.
            UpdateDetails(provider, searchType);
		}
		#endregion

        public void UpdateDetails(ProviderSearch provider, ProviderSearchNode searchType)
        {
            // Every later step indexes locations[0], so a result without locations leaves all
            // properties at their defaults, apart from the field initializers.
            if (provider.locations == null || provider.locations.Count == 0)
            {
                return;
            }

			// SearchType is set first because GetName, SetAboutMeList, SetAboutMeDictionary and
			// SetDisclaimer all read it.
			SearchType = searchType;
            Name = provider.GetName(SearchType);
            LocationName = provider.GetLocationName();

            ProviderId = provider.providerId;
			hospitalAffiliations = provider.hospitalAffiliations;
			groupAffiliations = provider.groupAffiliations;
			pharmacyInNetwordInd = provider.inNetworkInd;

			// premiumDesignation and TierOneMessage are set only when both the quality and the
			// efficiency code are present. Otherwise they keep their current values, which are
			// null on a new instance.
			if((!String.IsNullOrEmpty(provider.locations[0].qualityCode)) 
				&& (!String.IsNullOrEmpty(provider.locations[0].efficientCode)))
			{
				premiumDesignation = ProviderSearchUtilities.getPremiumDesignationByCode(provider.locations[0].qualityCode, 
					provider.locations[0].efficientCode, 
					provider);

				TierOneMessage = ProviderSearchUtilities.GetTierOneMessage(provider.locations[0].qualityCode, provider.locations[0].efficientCode);

			}

			if (!String.IsNullOrEmpty(provider.locations[0].premiumTier))
			{
				PremiumTier = provider.locations[0].premiumTier;
			}

			// When the location carries a nexusACO value, NexusACO becomes the empty string.
			// Otherwise it is left unchanged. The later about-data steps add an entry only for a
			// non-empty NexusACO.
			if (!String.IsNullOrEmpty(provider.locations[0].nexusACO))
			{
				NexusACO = String.Empty;
			}

			// FocusArea is always assigned, falling back to the empty string, so it is never left
			// null after this point.
			if (!String.IsNullOrEmpty(provider.locations[0].focusArea))
			{
				FocusArea = provider.locations [0].focusArea;
			}
			else
			{
				FocusArea = String.Empty;
			}


			// Pharmacies show a localized in-network or out-of-network label as their category.
			// Every other search type uses the provider type.
			if (searchType == ProviderSearchNode.Pharmacy) {
				Category = provider.inNetworkInd ? Localization.SharedLocalization.GetString("ProviderSearch_InNetwork") : 
					Localization.SharedLocalization.GetString("ProviderSearch_OutOfNetwork");
			} else {
				Category = provider.GetProviderType();
			}
			// For behavioral facility searches the category is blanked unless the configuration
			// reports IsAnyDorlezoUser.
			if (searchType == ProviderSearchNode.Behavioral_Facilities && !Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser()) {
				Category = string.Empty;
            }

            // The pharmacy hours and services lists are copied only when present, so a null on the
            // provider leaves any earlier value in place.
            if (provider.pharmacyHoursOfOperation != null) {
                PharmacyHoursList = provider.pharmacyHoursOfOperation;
            }

            if (provider.pharmacyServicesList != null) {
                PharmacyServicesList = provider.pharmacyServicesList;
            }

            // Only the first phone number of the primary location is kept. A null or empty list
            // leaves PhoneNumber unchanged.
            if (provider.locations[0].telephoneNumbers != null &&
                provider.locations[0].telephoneNumbers.Count > 0) {
                PhoneNumber = provider.locations[0].telephoneNumbers[0];
            }

            if (provider.locations[0].addressInfo != null)
            {
                var providerLocationAddress = provider.locations[0].addressInfo;
                // Builds the primary address from locations[0].addressInfo, passing null as the
                // last argument. If addressInfo is null, Address is not set and HasAddressSection
                // stays false.
                Address = new Address(providerLocationAddress.line1, providerLocationAddress.city, providerLocationAddress.state, providerLocationAddress.zip, null);
            }

            // AdditionalLocations is rebuilt from scratch and starts at index 1, because index 0
            // is already the primary Address. Example: a provider with three locations yields two
            // additional addresses.
            AdditionalLocations = new List<Address>();
            for (int index = 1; index < provider.locations.Count; index++)
            {
                AdditionalLocations.Add(provider.GetAddressAsAddressObject(index));
            }

            

            if(provider.tierOne != null)
			{
				// The comparison is case-insensitive on the whole string: "True" gives true, while
				// "yes" or "1" give false.
				TierOne = provider.tierOne.ToLower() == "true";
			}
			else
			{
				TierOne = false;
			}
         

            if (provider.HasOperatingHours())
            {
                // HoursOfOperation is set only when the provider reports operating hours, so
                // otherwise it stays null.
                HoursOfOperation = ProviderSearchUtilities.GetEachDayAndHoursOfOperationsFormatted(provider);
            }


			HasPremiumDesignationHearts = provider.ShowHearts();

            // These three must be assigned before the About builders below run.
            // HasPracticeLimitationsSection and the ages, plans and genders entries read them.
            PlansAccepted = provider.GetPlanAccepted();
            AgesAccepted = provider.GetAgesAccepted();
            GenderAccepted = provider.GetGenderAccepted();

            // The list is built before the dictionary. The two are independent, but both depend on
            // the properties assigned above.
            SetAboutMeList(provider);
            SetAboutMeDictionary(provider);
			// Quality doctor, accepting-new-patients and primary-care indicators are collected
			// only for users the configuration reports as IsCandSUser. HasQualityANPAndPCPSection
			// reads the result.
			if (Configuration.Configuration.SharedConfiguration.IsCandSUser())
			{
				if(provider.CheckIfQualityDoctor())
				{
					IndicatorList.Add(Localization.SharedLocalization.GetString("ProviderSearch_QualityDoctor"));
				}
				if(provider.CheckIfAcceptingNewPatients())
				{
					IndicatorList.Add(Localization.SharedLocalization.GetString("ProviderSearch_AcceptingNewPatients"));
				}
				if(provider.CheckIfPrimaryCareProvider())
				{
					IndicatorList.Add(Localization.SharedLocalization.GetString("ProviderSearch_PrimaryCareProvider"));
				}
			}

            // ProgramList is always reset to an empty list, and it is filled only for
            // international searches.
            ProgramList = new List<string>();

            // Lists the specialty names of the primary location. If that list exists but is empty,
            // it falls back to the provider-level specialties. Example: location specialties []
            // and provider specialties ["A", "B"] give ProgramList ["A", "B"].
            if(searchType == ProviderSearchNode.InternationalSearch && provider.locations[0].specialties != null) {
                foreach(var specialty in provider.locations[0].specialties) {
                    ProgramList.Add(specialty.specialty);
                }

                if(ProgramList.Count == 0 && provider.specialties != null && provider.specialties.Count > 0) {
                    ProgramList.AddRange(provider.specialties);
                }
            }

			// The star rating falls back to the string "0" when no rating is given. providerInfo
			// must be non-null here and in the next steps.
			StarRating = (!String.IsNullOrEmpty(provider.providerInfo.rating)) ? provider.providerInfo.rating : "0";
            // WebsiteList is never null after this line; a missing list becomes an empty one.
            WebsiteList = provider.locations[0].webSites != null ? provider.locations[0].webSites : new List<string>();
			// Preferred is true only for a case-insensitive "true" value. A null, empty or other
			// value gives false.
			Preferred = !String.IsNullOrEmpty(provider.providerInfo.preferred) && provider.providerInfo.preferred.ToLower() == "true";
			FreeStanding = provider.IsFreestanding();
			PlanIndicator = provider.GetPlnIndicator();
			// The disclaimer depends only on SearchType, which was set at the top of this method.
			SetDisclaimer();
            ServicingCounties = provider.GetServicingCountiesFormatted();
        }

		/// <summary>
		/// Builds AboutMeDictionary from a fresh, empty map on each call. Each fact is stored under
		/// a key, which is mostly a localized label and sometimes a fixed string such as
		/// "HospitalAffiliations" or "ProviderGroup". The entry's value is the list of values.
		/// Entries go through AddToAboutMeDictionary, so a repeated key keeps its first value.
		/// </summary>
		public void SetAboutMeDictionary(ProviderSearch peopleObject)
		{
			AboutMeDictionary = new Dictionary<string, List<string>> ();
			if (peopleObject != null) 
			{
                // The accepting-new-patients flag is stored as the string "true" or "false" under
                // a fixed key. This happens only for dental searches and only for users that are
                // not IsCandSUser.
                if (!Configuration.Configuration.SharedConfiguration.IsCandSUser())
                {
                    List<string> acceptingList = new List<string>();
                    if (peopleObject.CheckIfAcceptingNewPatients()) {
                        acceptingList.Add("true");
                    } else
                    {
                        acceptingList.Add("false");
                    }

                    if (ProviderSearchUtilities.IsDentalSearch(SearchType)) {
                        AddToAboutMeDictionary("Accepting New Patients", acceptingList);
                    }
                }

                // Provider-level affiliations are copied under the fixed key
                // "HospitalAffiliations". The localized key added later from the primary location
                // is a separate entry unless the localized text equals that fixed string.
                List<string> hospitalList = new List<string>();
				if(peopleObject.hospitalAffiliations != null && peopleObject.hospitalAffiliations.Count > 0)
				{
					foreach(string hospAffiliate in peopleObject.hospitalAffiliations)
					{
						hospitalList.Add(hospAffiliate);
					}
					AddToAboutMeDictionary ("HospitalAffiliations", hospitalList);
				}

				List<string> groupAffiliationsList = new List<string>();
				if (peopleObject.groupAffiliations != null && peopleObject.groupAffiliations.Count > 0) 
				{
					foreach(string groupAffiliate in peopleObject.groupAffiliations)
					{
						groupAffiliationsList.Add(groupAffiliate);
					}
					AddToAboutMeDictionary ("ProviderGroup", groupAffiliationsList);
				}
			}
            // NexusACO, ProviderWebsite and PublicTransportationStop are read from this object's
            // own properties, not from peopleObject. So they must be set before this method runs
            // to appear.
            if(!String.IsNullOrEmpty(NexusACO))
            {
                List<string> NexusACOList = new List<string>();
                NexusACOList.Add(NexusACO);
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_NexusACO"), NexusACOList);
            }
            if(!String.IsNullOrEmpty(ProviderWebsite))
            {
                List<string> ProviderWebsiteList = new List<string>();
                ProviderWebsiteList.Add(ProviderWebsite);
                AddToAboutMeDictionary("providerWebsite", ProviderWebsiteList);
            }
            // Email addresses are added whenever GetEmailAddresses returns non-null, even when the
            // returned collection is empty.
            if(peopleObject.GetEmailAddresses() != null)
            {
                List<string> EmailList = new List<string>();
                EmailList.AddRange(peopleObject.GetEmailAddresses());
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_ProvidersEmailAddress"), EmailList);
            }
            if(!String.IsNullOrEmpty(peopleObject.GetFaxNumber()))
            {
			List<string> FaxNumList = new List<string>();
			FaxNumList.Add(peopleObject.GetFaxNumber());
                    AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_ProvidersFaxNumber"), FaxNumList);
			}

            if (!String.IsNullOrEmpty(PublicTransportationStop))
            {
                List<string> PublicTransportationList = new List<string>();
                PublicTransportationList.Add(PublicTransportationStop);
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_PublicTransportationStop"), PublicTransportationList);
            }

			// IDV facility searches never get a specialties entry. If the location's specialty
			// list holds no names, the provider-level specialties are used instead, as in
			// UpdateDetails.
			if(peopleObject.locations[0].specialties != null && peopleObject.locations[0].specialties.Count > 0 && SearchType != ProviderSearchNode.IDV_Facilities)
			{

				List<string> specialties = new List<string> ();
				foreach (ProviderSpecialty value in peopleObject.locations[0].specialties)
				{
					specialties.Add(value.specialty);
				}

				if(specialties.Count == 0 && peopleObject.specialties != null && peopleObject.specialties.Count > 0) {
					specialties.AddRange(peopleObject.specialties);
				}

				AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_Specialties"), specialties);
			}

            // The gender entry is skipped for both null and empty gender values.
            if (peopleObject.providerInfo.gender != null && !peopleObject.providerInfo.gender.Equals("")) {
				List<string> genderList = new List<string> ();
				genderList.Add (peopleObject.providerInfo.gender);
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_Gender"), genderList);
            }

            if (peopleObject.GetLanguages()?.Count > 0) {
                List<string> LanguageList = new List<string>();

                foreach (string language in peopleObject.GetLanguages())
                {
                    LanguageList.Add(language);
                }

                // Passing the languages through a HashSet removes repeats. Example: English,
                // Spanish, English gives two entries.
                LanguageList = new HashSet<string>(LanguageList).ToList();
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_LanguagesSpoken"), LanguageList);
            }


		// If any of the provider, staff or interpreter language lists has items, a header entry is
		// added first. Its value is the header's own localized label. Each non-empty list then
		// follows under its own key.
		if ((LanguagesSpokenProvider != null && LanguagesSpokenProvider.Count > 0)
			|| (LanguagesSpokenStaff != null && LanguagesSpokenStaff.Count > 0)
	            || (LanguagesSpokenInterpreter != null && LanguagesSpokenInterpreter.Count > 0))
                {
                List<string> HceLanguagesList = new List<string> ();
                HceLanguagesList.Add (Localization.SharedLocalization.GetString("Hce_Languages"));
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("Hce_Languages"), HceLanguagesList);

                if (LanguagesSpokenProvider != null && LanguagesSpokenProvider.Count > 0) {
                List<string> jList = new List<string> ();
                foreach (string language in LanguagesSpokenProvider)
                    {
                    jList.Add (language);
                    }
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_ProviderLanguagesSpoken"), jList);
                }

                if (LanguagesSpokenStaff != null && LanguagesSpokenStaff.Count > 0) {
                List<string> kList = new List<string> ();
                foreach (string language in LanguagesSpokenStaff)
                    {
                    kList.Add (language);
                    }
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_StaffLanguagesSpoken"), kList);
                }

                if (LanguagesSpokenInterpreter != null && LanguagesSpokenInterpreter.Count > 0) {
                List<string> iList = new List<string> ();
                foreach (string language in LanguagesSpokenInterpreter)
                    {
                    iList.Add (language);
                    }
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_InOfficeInterpreterLanguages"), iList);
                }
            }

            if (!string.IsNullOrEmpty(MedicalLineInterpreter)) {
                // An empty list is stored on purpose: the key's presence alone signals that a
                // medical-line interpreter is available.
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_MedicalLineInterpreterAvailable"), new List<string>());
            }

			// Cultural competency is shown unless it is empty or reads "not reported", compared
			// case-insensitively.
			if (!string.IsNullOrEmpty(CulturalCompetency) && !CulturalCompetency.ToLower().Equals ("not reported")) {
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_CulturalCompetencyTraining"), new List<string>(){CulturalCompetency});
            }

            // PlansAccepted and AgesAccepted decide this header, so they must be set before the
            // call.
            if (HasPracticeLimitationsSection())
            {
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_PracticeLimitations"), new List<string>());
            }

		// For IsCandSUser users an empty Accessibility header is added when any
		// accessibility-related detail exists. That covers the indicators, the handicap flag, a
		// minimum age restriction or an accepted plan.
		if (Configuration.Configuration.SharedConfiguration.IsCandSUser())
            {
			if((AccessibleIndicators != null && AccessibleIndicators.Count > 0)
                   || (!string.IsNullOrEmpty(peopleObject.locations[0].addressInfo?.handicapAccessible))
                   || (!string.IsNullOrEmpty(peopleObject.locations[0].minAgeRestriction))
                   || (!string.IsNullOrEmpty(peopleObject.locations[0].planAccepted))
				)
                {
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_Accessibility"), new List<string>());
                }
            }

		if(AccessibleIndicators != null && AccessibleIndicators.Count > 0)
            {

                List<string> accessibleList = new List<string>();
                foreach (string value in AccessibleIndicators)
                {
                    accessibleList.Add(value);
                }

            AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_AccessibilityIndicators"), accessibleList);
            }

			if(peopleObject.providerInfo.education != null && peopleObject.providerInfo.education.Count > 0)
            {
                List<string> educationList = new List<string>();
                foreach (ProviderEducation value in peopleObject.providerInfo.education)
                {
				// Each education line reads "schoolName - graduationYear", for example "State
				// University - 1998".
				educationList.Add (value.schoolName + " - " + value.graduationYear);
                }

                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_Education"), educationList);
            }

			if (peopleObject.locations[0].hospitalAffiliations != null &&
                peopleObject.locations[0].hospitalAffiliations.Count > 0)
                {
                List<string> hospitalList = new List<string>();
                foreach (string value in peopleObject.locations[0].hospitalAffiliations)
                {
                    hospitalList.Add(value);
                }

                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_HospitalAffiliations"), hospitalList);
                }

			if (!string.IsNullOrEmpty(peopleObject.providerInfo.nationalProviderId)) {
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_NPI"), new List<string>(){peopleObject.providerInfo.nationalProviderId});
            }

			if (!string.IsNullOrEmpty(peopleObject.providerInfo.licenseState)) {
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_StateLicense"), new List<string>(){peopleObject.providerInfo.licenseState});
            }

			if (!string.IsNullOrEmpty(peopleObject.providerInfo.licenseNumber)) {
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_StateLicenseType"), new List<string>(){peopleObject.providerInfo.licenseNumber});
            }

		if(!string.IsNullOrEmpty(peopleObject.locations[0].addressInfo?.handicapAccessible))
            {
                List<string> handicapList = new List<string>();
			// A handicapAccessible value of "true" in any case maps to the localized Yes. Any
			// other non-empty value maps to No.
			handicapList.Add(peopleObject.locations[0].addressInfo.handicapAccessible.ToLower() == "true" ? Localization.SharedLocalization.GetString("Common_Yes") : Localization.SharedLocalization.GetString("Common_No"));
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_HandicappedAccessible"), handicapList);
            }

			// Ages are shown only when both bounds exist, joined as "min-max". Example: "18" and
			// "65" give "18-65".
			if (!string.IsNullOrEmpty(peopleObject.locations[0].minAgeRestriction) &&
                !string.IsNullOrEmpty(peopleObject.locations[0].maxAgeRestriction))
                {
                List<string> ageAcceptedList = new List<string>();
			ageAcceptedList.Add(peopleObject.locations[0].minAgeRestriction + "-" + peopleObject.locations[0].maxAgeRestriction);
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_AgesAccepted"), ageAcceptedList);
                }

			if (!string.IsNullOrEmpty(peopleObject.locations[0].planAccepted))
            {
                List<string> plansAcceptedList = new List<string>();
			plansAcceptedList.Add(peopleObject.locations[0].planAccepted);
                AddToAboutMeDictionary (Localization.SharedLocalization.GetString("ProviderSearch_PlansAccepted"), plansAcceptedList);
            }

            if (!string.IsNullOrEmpty(GenderAccepted))
            {
                List<string> genderAcceptedList = new List<string>();
                genderAcceptedList.Add(GenderAccepted);
                AddToAboutMeDictionary(Localization.SharedLocalization.GetString("ProviderSearch_GendersAccepted"), genderAcceptedList);
            }
        }

		/// <summary>
		/// Ignores the call when the dictionary is null or already holds the key. The first value
		/// stored for a key is therefore kept, and no duplicate-key exception can occur here.
		/// </summary>
		void AddToAboutMeDictionary(string key, List<string> list)
		{
			if (AboutMeDictionary != null && !AboutMeDictionary.ContainsKey (key)) {
				AboutMeDictionary.Add (key, list);
			}
		}

		/// <summary>
		/// Rebuilds AboutMeList as ordered rows. Each row starts with a label, a localized string
		/// or a fixed marker such as "providerWebsite" or "premiumDesignation", and the values
		/// follow. The row order here is the display order.
		/// </summary>
		public void SetAboutMeList(ProviderSearch peopleObject)
		{
			AboutMeList = new List<List<string>> ();
			if (peopleObject != null) 
			{
				// Dental-only, and skipped for IsCandSUser users, matching the dictionary's
				// accepting-new-patients entry. Here the row holds only the label.
				if (peopleObject.CheckIfAcceptingNewPatients() && !Configuration.Configuration.SharedConfiguration.IsCandSUser() && ProviderSearchUtilities.IsDentalSearch(SearchType)) {
					AboutMeList.Add (new List<string> () { Localization.SharedLocalization.GetString ("ProviderSearch_AcceptingNewPatients") });
				}

				if(!String.IsNullOrEmpty(ProviderWebsite))
				{
					AboutMeList.Add (new List<string> (){"providerWebsite"});

				}
				if(peopleObject.GetEmailAddresses() != null)
				{
					List<string> EmailAddressList = new List<string>() {Localization.SharedLocalization.GetString("ProviderSearch_ProvidersEmailAddress")};
					EmailAddressList.AddRange(peopleObject.GetEmailAddresses());
					AboutMeList.Add(EmailAddressList);
				}
				if(!String.IsNullOrEmpty(peopleObject.GetFaxNumber()))
				{
					AboutMeList.Add(new List<string>(){Localization.SharedLocalization.GetString("ProviderSearch_ProvidersFaxNumber"), peopleObject.GetFaxNumber()});
				}
				if(!String.IsNullOrEmpty(NexusACO))
				{
					AboutMeList.Add(new List<string>(){Localization.SharedLocalization.GetString("ProviderSearch_AccountableCareOrganization"), NexusACO});
				}

                if (!String.IsNullOrEmpty(PublicTransportationStop))
                {
                    AboutMeList.Add(new List<string>()
                    {
                        Localization.SharedLocalization.GetString("ProviderSearch_PublicTransportationStop"), PublicTransportationStop
                    });
                }

                // The premium designation row needs hearts to be shown and a user that is
                // standard, or global outside an international search. It also needs a
                // premiumDesignation, which UpdateDetails sets only when both quality codes exist.
                if (HasPremiumDesignationHearts)
				{
					if (Configuration.Configuration.SharedConfiguration.IsStandardUser() ||
					(Configuration.Configuration.SharedConfiguration.IsGlobalUser() && !Configuration.Configuration.SharedConfiguration.IsInternationalSearch())) {
							
						if (premiumDesignation != null) {
							List<string> premiumDesignationsList = new List<string>(){ "premiumDesignation"};
							premiumDesignationsList.Add(premiumDesignation.heartDescription);
							AboutMeList.Add(premiumDesignationsList);
						}
					}
				}

				// Specialties become a header row followed by one row per specialty.
				// SpecialtyIsANPDict is created anew here, so it stays unchanged when there are no
				// specialties.
				if(peopleObject.locations[0].specialties != null && peopleObject.locations[0].specialties.Count > 0 && SearchType != ProviderSearchNode.IDV_Facilities)
				{
					List<string> specialties = new List<string> (){ Localization.SharedLocalization.GetString ("ProviderSearch_Specialties")};
					AboutMeList.Add (specialties);
					SpecialtyIsANPDict = new Dictionary<string, bool> ();
					foreach (ProviderSpecialty value in peopleObject.locations[0].specialties)
					{
						List<string> specialty = new List<string> (){ value.specialty };
						AboutMeList.Add (specialty);
						// The flag is true when anp starts with "y" or "t" in any case, such as
						// "Yes" or "T". Empty or other values give false. Dictionary.Add throws if
						// the same specialty name appears twice.
						if (!String.IsNullOrEmpty (value.anp)) {
							if (value.anp.Substring (0, 1).ToLower () == "y" || value.anp.Substring (0, 1).ToLower () == "t") {
								SpecialtyIsANPDict.Add (value.specialty, true);
								continue;
							}
						}
						SpecialtyIsANPDict.Add (value.specialty, false);
					}
				}

                if (peopleObject.providerInfo.gender != null && !peopleObject.providerInfo.gender.Equals("")) {
                    List<string> genderList = new List<string> (){ Localization.SharedLocalization.GetString ("ProviderSearch_Gender")};
                    genderList.Add (peopleObject.providerInfo.gender);
                    AboutMeList.Add (genderList);
                }

				if(peopleObject.hospitalAffiliations != null && peopleObject.hospitalAffiliations.Count > 0)
				{
					List<string> hospitalList = new List<string>(){"HospitalAffiliations"};
					hospitalList.AddRange(peopleObject.hospitalAffiliations);
					AboutMeList.Add(hospitalList);
				}
					
				if (peopleObject.groupAffiliations != null && peopleObject.groupAffiliations.Count > 0) 
				{
					List<string> groupList = new List<string> (){ "ProviderGroup" };
					groupList.AddRange (peopleObject.groupAffiliations);
					AboutMeList.Add (groupList);
				}

				if (peopleObject.GetLanguages()?.Count > 0)
				{
					List<string> languagesSpokenList = new List<string>() { Localization.SharedLocalization.GetString("ProviderSearch_LanguagesSpoken") };
					
					foreach (string language in peopleObject.GetLanguages())
					{
						languagesSpokenList.Add(language);
					}

					// The HashSet removes repeated languages. The label at the front of the row is
					// part of the same set.
					languagesSpokenList = new HashSet<string>(languagesSpokenList).ToList();
					AboutMeList.Add(languagesSpokenList);
				}

                if (peopleObject.providerInfo.education != null && peopleObject.providerInfo.education.Count > 0) {
                    List<string> educationList = new List<string>() { Localization.SharedLocalization.GetString("ProviderSearch_Education") };
                    foreach (ProviderEducation value in peopleObject.providerInfo.education) {
                        educationList.Add(value.schoolName + " - " + value.graduationYear);
                    }
                    AboutMeList.Add(educationList);
                }

				if (peopleObject.locations[0].hospitalAffiliations != null &&
                    peopleObject.locations[0].hospitalAffiliations.Count > 0)
                {
                    List<string> hospitalList = new List<string>() { Localization.SharedLocalization.GetString("ProviderSearch_HospitalAffiliations") };
                    foreach (string value in peopleObject.locations[0].hospitalAffiliations) {
                        hospitalList.Add(value);
                    }
                    AboutMeList.Add(hospitalList);
                }

				if (!string.IsNullOrEmpty(peopleObject.providerInfo.nationalProviderId)) {
                    AboutMeList.Add (new List<string> (){ Localization.SharedLocalization.GetString("ProviderSearch_NPI"), peopleObject.providerInfo.nationalProviderId });
                }

				if (!string.IsNullOrEmpty(peopleObject.providerInfo.licenseState)) {
                    AboutMeList.Add (new List<string> (){ Localization.SharedLocalization.GetString("ProviderSearch_StateLicense"), peopleObject.providerInfo.licenseState });
                }

				if (!string.IsNullOrEmpty(peopleObject.providerInfo.licenseNumber)) {
                    AboutMeList.Add (new List<string> (){ Localization.SharedLocalization.GetString("ProviderSearch_StateLicenseType"), peopleObject.providerInfo.licenseNumber });
                }

					// Same layout as in the dictionary: a header row, then one row per non-empty
					// language list, each led by its localized label.
					if ((LanguagesSpokenProvider != null && LanguagesSpokenProvider.Count > 0)
						|| (LanguagesSpokenStaff != null && LanguagesSpokenStaff.Count > 0)
						|| (LanguagesSpokenInterpreter != null && LanguagesSpokenInterpreter.Count > 0))
					{
						AboutMeList.Add(new List<string>() { Localization.SharedLocalization.GetString("Hce_Languages") });

						if (LanguagesSpokenProvider != null && LanguagesSpokenProvider.Count > 0)
						{
							List<string> LanguagesSpokenProviderList = new List<string>() { Localization.SharedLocalization.GetString("ProviderSearch_ProviderLanguagesSpoken") };
							foreach (string language in LanguagesSpokenProvider)
							{
								LanguagesSpokenProviderList.Add(language);
							}
							AboutMeList.Add(LanguagesSpokenProviderList);
						}

						if (LanguagesSpokenStaff != null && LanguagesSpokenStaff.Count > 0)
						{
							List<string> LanguagesSpokenStaffList = new List<string>() { Localization.SharedLocalization.GetString("ProviderSearch_StaffLanguagesSpoken") };
							foreach (string language in LanguagesSpokenStaff)
							{
								LanguagesSpokenStaffList.Add(language);
							}
							AboutMeList.Add(LanguagesSpokenStaffList);
						}

						if (LanguagesSpokenInterpreter != null && LanguagesSpokenInterpreter.Count > 0)
						{
							List<string> LanguagesSpokenInterpreterList = new List<string>() { Localization.SharedLocalization.GetString("ProviderSearch_InOfficeInterpreterLanguages") };
							foreach (string language in LanguagesSpokenInterpreter)
							{
								LanguagesSpokenInterpreterList.Add(language);
							}
							AboutMeList.Add(LanguagesSpokenInterpreterList);
						}
					}

                if (!string.IsNullOrEmpty(MedicalLineInterpreter)) {
                     AboutMeList.Add (new List<string> (){ Localization.SharedLocalization.GetString("ProviderSearch_MedicalLineInterpreterAvailable") });
                }

				if (!string.IsNullOrEmpty(CulturalCompetency) && !CulturalCompetency.ToLower().Equals("not reported")) {
                    AboutMeList.Add (new List<string> (){ Localization.SharedLocalization.GetString("ProviderSearch_CulturalCompetencyTraining"), CulturalCompetency });
                }

				// Unlike the dictionary, this header considers only the accessibility indicators
				// and the handicap flag, not the age or plan restrictions.
				if (Configuration.Configuration.SharedConfiguration.IsCandSUser())
                {
					if((AccessibleIndicators != null && AccessibleIndicators.Count > 0)
                       || (!string.IsNullOrEmpty(peopleObject.locations[0].addressInfo?.handicapAccessible))
					)
                    {
                        AboutMeList.Add (new List<string> (){ Localization.SharedLocalization.GetString("ProviderSearch_Accessibility") });
                    }
                }

				if(AccessibleIndicators != null && AccessibleIndicators.Count > 0)
                {

                    List<string> accessibleList = new List<string>(){Localization.SharedLocalization.GetString("ProviderSearch_AccessibilityIndicators")};
                    foreach (string value in AccessibleIndicators)
                    {
                        accessibleList.Add(value);
                    }

                    AboutMeList.Add(accessibleList);
                }

				if (!string.IsNullOrEmpty (peopleObject.locations[0].addressInfo?.handicapAccessible)) {
 					List<string> handicapList = new List<string>() {Localization.SharedLocalization.GetString("ProviderSearch_HandicapAccessible")};
					handicapList.Add (peopleObject.locations[0].addressInfo.handicapAccessible.ToLower () == "true" ? Localization.SharedLocalization.GetString("Common_Yes") : Localization.SharedLocalization.GetString("Common_No"));
					AboutMeList.Add (handicapList);
				}

                // Only a header row is added here. The ages and plans rows below carry the values.
                if (HasPracticeLimitationsSection())
                {
                    AboutMeList.Add(new List<string>()
                    {
                        Localization.SharedLocalization.GetString("ProviderSearch_PracticeLimitations")
                    });
                }

                if (!string.IsNullOrEmpty(AgesAccepted))
                {
                    AboutMeList.Add(new List<string>()
                    {
                        Localization.SharedLocalization.GetString("ProviderSearch_AgesAccepted"), AgesAccepted
                    });
                }

                if (!string.IsNullOrEmpty(PlansAccepted))
                {
                    AboutMeList.Add(new List<string>()
                    {
                        Localization.SharedLocalization.GetString("ProviderSearch_PlansAccepted"), PlansAccepted
                    });
                }

                if (!string.IsNullOrEmpty(GenderAccepted))
                {
                    AboutMeList.Add(new List<string>()
                    {
                        Localization.SharedLocalization.GetString("ProviderSearch_GendersAccepted"), GenderAccepted
                    });
                }
			}
		}

        /// <summary>
        /// Only CNS facility and CNS provider searches, including the PCP variant, get a
        /// disclaimer. For other search types Disclaimer keeps its current value.
        /// </summary>
        public void SetDisclaimer()
        {
            switch (SearchType)
            {
			case ProviderSearchNode.CNS_Facilities:
				Disclaimer = Localization.SharedLocalization.GetString ("ProviderSearch_CnsFacilitySearchDisclaimer");
				break;
			case ProviderSearchNode.CNS_Providers:
			case ProviderSearchNode.CNS_Providers_PCP:
				Disclaimer = Localization.SharedLocalization.GetString ("ProviderSearch_CnsProviderSearchDisclaimer");
                break;
            }
        }

        /// <summary>
        /// Hours are shown only for pharmacy searches, whether or not PharmacyHoursList has
        /// entries.
        /// </summary>
        public bool HasHours()
        {
            return (SearchType == ProviderSearchNode.Pharmacy);
        }

        public bool HasServices()
        {
            return (SearchType == ProviderSearchNode.Pharmacy);
        }

        /// <summary>
        /// Specialties are shown only to global users on a places search.
        /// </summary>
        public bool HasSpecialties()
        {
            return Configuration.Configuration.SharedConfiguration.IsGlobalUser() && ProviderSearchUtilities.IsPlacesSearch(SearchType);
        }

		public bool HasProgramORAreaOfExpertiseSection()
		{
            return ProviderSearchUtilities.IsIxmeliaSearch(SearchType);
		}

		/// <summary>
		/// Always returns false, whatever the state of the object.
		/// </summary>
		public bool HasStarRatingSection2()
		{
			return false;
		}

		public bool HasNameSection()
		{
			return this.Name != null && this.Name != "";
		}

        public bool HasPhoneSection()
        {
            return PhoneNumber != null && PhoneNumber != "";
        }

        public bool HasAddressSection()
        {
            return this.Address != null;
        }

        public bool HasAdditionalLocationsSection()
        {
            // Additional locations are shown only for hospital, urgent care and convenience care
            // searches with at least one extra address.
            return ProviderSearchUtilities.IsHospitalAndUrgentAndConvenienceCare(SearchType) && this.AdditionalLocations != null && this.AdditionalLocations.Count != 0;
        }

		/// <summary>
		/// True once UpdateDetails has added at least one indicator, which happens only for
		/// IsCandSUser users.
		/// </summary>
		public bool HasQualityANPAndPCPSection()
		{
			return this.IndicatorList.Count > 0;
		}

        public bool HasAboutMeSection()
        {
			// The local flag is set when both about collections are null or empty. The result
			// requires the flag to be unset, so the section shows only when at least one
			// collection has content.
			bool hasDataToDisplay = false;
			if ((AboutMeList == null || AboutMeList.Count == 0) && 
				(AboutMeDictionary == null || AboutMeDictionary.Count == 0)) {
				hasDataToDisplay = true;
			}
			
            // Besides having content, the search must be a people search or a CNS or IDV facility
            // search.
            return (ProviderSearchUtilities.IsPeopleSearch(SearchType) || 
				SearchType == ProviderSearchNode.CNS_Facilities || 
				SearchType == ProviderSearchNode.IDV_Facilities) && !hasDataToDisplay;
		}

		public bool HasLookupBoardCertificationSection()
		{
			return SearchType == ProviderSearchNode.CNS_Providers || SearchType == ProviderSearchNode.CNS_Providers_PCP;
		}

		public bool HasDisclaimerSection()
		{
			return !string.IsNullOrEmpty(Disclaimer);
		}

        public bool HasPracticeLimitationsSection()
        {
            // Either a plans or an ages value is enough. Both About builders use this method to
            // decide whether to add the header.
            return !string.IsNullOrEmpty(PlansAccepted) || !string.IsNullOrEmpty(AgesAccepted);
        }

        public bool HasProgramSection()
        {
            // The program section is shown for Ixmelia or international searches, and only when
            // ProgramList has entries.
            bool showProgram = SearchType == ProviderSearchNode.InternationalSearch;
            return (ProviderSearchUtilities.IsIxmeliaSearch(SearchType) || showProgram) && this.ProgramList != null && this.ProgramList.Count > 0;
        }

		public bool HasStarRatingSection()
		{
			return false;
		}

        public bool HasWebsiteSection()
        {
            // The first website must be non-empty. A list whose first entry is blank hides the
            // section even if later entries have text.
            return SearchType == ProviderSearchNode.InternationalSearch && WebsiteList != null && WebsiteList.Count > 0 && !String.IsNullOrEmpty(WebsiteList[0]);
        }

    }

}

/*
 * Defines the objects that Newtonsoft deserializes a provider search reply into. A response holds
 * a list of ProviderSearch entries. Each entry carries ProviderInfo for the person or business and
 * a list of ProviderLocation records with address, specialties, hours and string-valued flags.
 * ProviderSearch's helpers turn these raw fields into display text and booleans, and most of them
 * read only the first location. Several index locations[0] without checking, so they need at least
 * one location. Others check for null or empty lists and fall back to an empty string, null or an
 * empty list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Utilities;


namespace CrossCarrier.Model
{

	public class ProviderSearchResponse {

        /// <summary>
        /// Starts with an empty provider list and hasMoreResults set to false, so callers can
        /// enumerate the list before any results are added.
        /// </summary>
        public ProviderSearchResponse()
        {
            hasMoreResults = false;
            providers = new List<ProviderSearch>();
        }

		/// <summary>
		/// Mapped from the capitalized JSON key "Providers", unlike the camel-case keys elsewhere
		/// in this file.
		/// </summary>
		[JsonProperty(PropertyName = "Providers")]
		public List<ProviderSearch> providers { get; set; }

		public bool hasMoreResults { get; set; }
	}


	public class ProviderSearch {

		public bool inNetworkInd { get; set; }

		[JsonProperty(PropertyName = "providerId")]
		public string providerId { get; set; }

		[JsonProperty(PropertyName = "providerType")]
		public string providerType { get; set; }

		[JsonProperty(PropertyName = "groupAffiliations")]
		public List<string> groupAffiliations { get; set; }

		[JsonProperty(PropertyName = "hospitalAffiliations")]
		public List<string> hospitalAffiliations { get; set; }

		[JsonProperty(PropertyName = "languages")]
		public List<string> languages { get; set; }

		[JsonProperty(PropertyName = "providerInfo")]
		public ProviderInfo providerInfo { get; set; }

		[JsonProperty(PropertyName = "specialties")]
		public List<string> specialties { get; set; }

		[JsonProperty (PropertyName = "locations")]
		public List<ProviderLocation> locations { get; set; }

		[JsonProperty(PropertyName = "tierOne")]
		public string tierOne { get; set; }

        public List<PharmacySearchOperatingHours> pharmacyHoursOfOperation { get; set; }

        public List<string> pharmacyServicesList { get; set; }

		/// <summary>
		/// A person's name takes priority over the business name, and providerInfo must be
		/// non-null. If either the first or the last name is non-empty, the result is "last, first
		/// degrees" in title case. Degrees such as ["MD", "PhD"] are appended as "MD PhD", and the
		/// trailing space is trimmed when there are none. Otherwise businessName is returned
		/// unchanged.
		/// </summary>
		public string GetName(ProviderSearchNode providerSearchType)
		{
			if (!string.IsNullOrEmpty(this.providerInfo.firstName) || !string.IsNullOrEmpty(this.providerInfo.lastName))
			{
				
				var degs = this.providerInfo.degrees == null ? string.Empty : string.Join(" ", this.providerInfo.degrees);
				return (this.providerInfo.lastName.ToTitleCase() +", " + this.providerInfo.firstName.ToTitleCase() + " " + degs).TrimEnd();
			}

			return this.providerInfo.businessName;
		}

		public bool GetPlnIndicator()
		{
			// Only the text "true" in any letter case counts; "yes", "1" or null all give false.
			if (!string.IsNullOrEmpty(this.providerInfo.plnIndicator) && string.Equals(this.providerInfo.plnIndicator, "true", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}

			return false;
		}

		public string GetLocationName()
		{
			if (this.locations == null || this.locations.Count == 0)
			{
				return string.Empty;
			}

			return this.locations[0].locationName;
		}

		/// <summary>
		/// Returns the provider's own list instance rather than a copy, so any changes the caller
		/// makes show up in providerInfo. An empty list is reported as null.
		/// </summary>
		public List<string> GetEmailAddresses()
		{
			if (this.providerInfo.emailAddresses != null && this.providerInfo.emailAddresses.Count > 0)
			{
                return this.providerInfo.emailAddresses;
			}

			return null;
		}

        /// <summary>
        /// Scans only the first location's numbers and returns the first entry whose text contains
        /// "fax" in any case, whole and unchanged. No match, no locations or any exception gives an
        /// empty string.
        /// </summary>
        public string GetFaxNumber()
        {
            try
            {
				if (this.locations != null)
				{
					if (this.locations?.Count > 0 && this.locations[0].telephoneNumbers != null && this.locations[0].telephoneNumbers.Count > 0)
					{

						foreach (string number in this.locations[0].telephoneNumbers)
						{
							if (number != null && number.ToLower().Contains("fax"))
							{
								return number;
							}
						}
					}
				}
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

		public string GetFullAddress()
		{
			if (this.locations == null || this.locations.Count == 0 || this.locations[0].addressInfo == null)
			{
				return string.Empty;
			}
			// Formatting is delegated to Address.GetCompleteAddressDisplay through ToAddress,
			// which also carries county.
			return this.locations[0].addressInfo.ToAddress().GetCompleteAddressDisplay();
		}

		public string GetFullAddressWithLineBreaks()
		{
			return this.GetFullAddressWithZip(true);
		}

		/// <summary>
		/// Uses the first location; the overload that takes a location defines the layout.
		/// </summary>
		public string GetFullAddressWithZip(bool lineBreak = false)
		{
			if (this.locations == null || this.locations.Count == 0)
			{
				return string.Empty;
			}
			return GetFullAddressWithZip(this.locations[0], lineBreak);
		}

		public string GetProviderType()
		{
			string specString = "";
			// The first location's first specialty takes priority even over a non-empty
			// providerType. If that specialty text is null, the method returns null without
			// falling back to providerType.
			if (this.locations != null && this.locations.Count > 0 && this.locations[0].specialties != null && this.locations[0].specialties.Count > 0)
			{
				specString = this.locations[0].specialties[0].specialty;
			}
			else if(this.providerType != null && this.providerType != "")
			{
				specString = this.providerType;
			}
			// The placeholders "[]" and "()" are treated as no type.
			if(specString == "[]" || specString == "()"){
				specString = "";
			}
			return specString;

		}
        
		/// <summary>
		/// Collects providerType first, then the provider-level specialties, then the first
		/// location's specialty names. Exact, case-sensitive duplicates are dropped, so
		/// providerType "X" with specialties ["X", "Y"] gives ["X", "Y"]. A null providerType is
		/// skipped, but an empty string is kept.
		/// </summary>
		public List<string> GetSpecialtiesWithProviderType(){
			List<string> specileities = new List<string>();
			if (this.providerType != null){
				specileities.Add(this.providerType);
			}

			if (this.specialties != null)
			{
				specileities.AddRange(this.specialties);
			}
			if (this.locations != null && this.locations.Count > 0 && this.locations[0].specialties != null)
				specileities.AddRange(this.locations[0].specialties.Select(arg => arg.specialty).ToList()) ;
			
			return specileities.Distinct().ToList();
		}


		/// <summary>
		/// Builds the same collection as GetSpecialtiesWithProviderType, without providerType.
		/// </summary>
		public List<string> GetSpecialties()
        {
			List<string> specileities = new List<string>();
			if (this.specialties != null)
            {
				specileities.AddRange(this.specialties);
            }
            if (this.locations != null && this.locations.Count > 0 && this.locations[0].specialties != null)
				specileities.AddRange(this.locations[0].specialties.Select(arg => arg.specialty).ToList()) ;
            
			return specileities.Distinct().ToList();
		}


		/// <summary>
		/// There are no null checks here, so location and its addressInfo must be non-null.
		/// </summary>
		public string GetFullAddress(ProviderLocation location)
		{
			return location.addressInfo.ToAddress().GetCompleteAddressDisplay();
		}

		public string GetFullAddressWithZip(ProviderLocation location, bool linebreak = false)
		{
			// Also returns an empty string when this provider has no locations, even if a location
			// is passed in.
			if (this.locations == null || this.locations.Count == 0 || location?.addressInfo == null)
			{
				return string.Empty;
			}

			string first = location.addressInfo.line1 ?? string.Empty;
			string second = location.addressInfo.line2 ?? string.Empty;
			string city = location.addressInfo.city ?? string.Empty;
			string state = location.addressInfo.state ?? string.Empty;
			string zip = location.addressInfo.zip ?? string.Empty;
			var breaker = linebreak ? "\n" : " ";

			// Line two and its separator appear only when line2 is non-empty. With line1 "A", city
			// "C", state "S", zip "Z" and linebreak true, an empty line2 gives "A\nC, S Z" and
			// line2 "B" gives "A\nB\nC, S Z". Each part is trimmed, and null parts were turned
			// into empty strings above.
			return string.Format("{0}{1}{2}{3}{4}, {5} {6}", first.Trim(), breaker, second.Trim(), second.Length > 0 ? breaker : string.Empty, city.Trim(), state.Trim(), zip.Trim());
		}

		public Address GetAddressAsAddressObject(int locationIndex)
		{
			// locationIndex must be a valid index into a non-null locations list. Unlike
			// ToAddress, this passes only line1, city, state, zip and null to the five-argument
			// Address constructor. A missing addressInfo yields a default Address.
			if (locations[locationIndex].addressInfo != null)
			{
				return new Address(locations[locationIndex].addressInfo.line1, locations[locationIndex].addressInfo.city, locations[locationIndex].addressInfo.state, locations[locationIndex].addressInfo.zip, null);
			}

			return new Address();
		}

		/// <summary>
		/// Provider-level languages take priority, then the first location's list. The method never
		/// returns null.
		/// </summary>
		public List<string> GetLanguages()
		{
			if ((languages?.Count > 0))
			{
				return languages;
			}

			if (locations?.Count > 0 && locations[0]?.languages?.Count > 0)
			{
				return locations[0].languages;
			}

			return new List<string>();
		}

		public bool CheckIfAcceptingNewPatients()
		{
			var acceptingPatients = false;

			// Accepts any value starting with "y" in any case, such as "Y" or "Yes", or equal to
			// "true" in any case. "N", "false", an empty value or no locations give false.
			if (locations?.Count > 0 && !string.IsNullOrEmpty(locations[0]?.acceptingNewPatients))
			{
				if ((locations[0]?.acceptingNewPatients.Substring(0, 1).ToLower() == "y") || (locations[0]?.acceptingNewPatients.ToLower() == "true"))
				{
					acceptingPatients = true;
				}
			}

			return acceptingPatients;
		}

		public bool CheckIfQualityDoctor()
		{
			// Requires at least one location. Only "y" in any case counts, so "yes" gives false.
			return (!string.IsNullOrEmpty(locations[0].qualityIndicator) && locations[0].qualityIndicator.Equals("y", StringComparison.OrdinalIgnoreCase));
		}

		public bool CheckIfPrimaryCareProvider()
		{
			// Requires at least one location; only "true" in any case counts.
			return (!string.IsNullOrEmpty(locations[0].pcpIndicator) && locations[0].pcpIndicator.Equals("true", StringComparison.OrdinalIgnoreCase));
		}

        public bool HasPremiumDesignation()
        {
            // All three codes must be present, but tier1Status is not inspected beyond that. The
            // result is true only if ProviderSearchUtilities.getPremiumDesignationByCode finds a
            // designation for the quality and efficiency codes.
            if (!string.IsNullOrEmpty(locations[0].tier1Status) && !string.IsNullOrEmpty(locations[0].qualityCode) && !string.IsNullOrEmpty(locations[0].efficientCode))
            {
                if (ProviderSearchUtilities.getPremiumDesignationByCode(locations[0].qualityCode, locations[0].efficientCode, this) != null)
                {
                    return true;
                }
            }

            return false;
        }

		public bool HasOperatingHours()
		{
			// Null-safe at every step, so missing locations or missing hours give false.
			if (locations?.Count > 0 && locations[0]?.hoursOfOperation?.Count > 0)
			{
				return true;
			}

			return false;
		}

        public bool IsFreestanding()
        {
            // This and ShowHearts compare a string flag with "true" regardless of case, and both
            // read locations[0] without checking.
            return !string.IsNullOrEmpty(locations[0].freeStanding) && locations[0].freeStanding.ToLower() == "true";
        }

        public bool ShowHearts()
        {
            if (!string.IsNullOrEmpty(this.locations[0].showHearts) && this.locations[0].showHearts.ToLower() == "true")
            {
                return true;
            }

            return false;
        }

        public string GetServicingCountiesFormatted()
        {
			if (!string.IsNullOrEmpty(this.providerInfo?.servicingCounties))
			{
				// Every space is removed, including any inside a county name, and then each comma
				// gets one following space. For example, "A B ,C" becomes "AB, C".
				return this.providerInfo.servicingCounties.Replace(" ", string.Empty).Replace(",", ", ");
			}
			return null;
        }

        public string GetPlanAccepted()
        {
            // The null-conditional returns null only when locations itself is null. A non-null
            // list must hold at least one location.
            if (!string.IsNullOrEmpty(this.locations?[0].planAccepted))
            {
                return this.locations?[0].planAccepted;
            }
            return null;
        }

        public string GetAgesAccepted()
        {
            // Both bounds are required. Min "18" and max "65" give "18-65", and a missing bound
            // gives null.
            if (!string.IsNullOrEmpty(this.locations[0].minAgeRestriction) && !string.IsNullOrEmpty(this.locations[0].maxAgeRestriction))
            {
				return this.locations[0].minAgeRestriction + "-"  + this.locations[0].maxAgeRestriction;
            }
            return null;
        }

        public string GetGenderAccepted()
        {
            // Reads the value mapped from the JSON key "genderRestriction", with the same null
            // handling as GetPlanAccepted.
            if (!string.IsNullOrEmpty(this.locations?[0].genderAccepted))
            {
                return this.locations?[0].genderAccepted;
            }
            return null;
        }

  
	}

	public class ProviderInfo {

        /// <summary>
        /// Starts degrees as an empty list. An explicit JSON null still replaces it with null,
        /// which GetName checks for.
        /// </summary>
        public ProviderInfo()
        {
			degrees = new List<string>();
        }

		[JsonProperty(PropertyName = "plnIndicator")]
		public string plnIndicator { get; set; }

		[JsonProperty(PropertyName = "businessName")]
		public string businessName { get; set; }

		[JsonProperty(PropertyName = "firstName")]
		public string firstName { get; set; }

		[JsonProperty(PropertyName = "middleName")]
		public string middleName { get; set; }

		[JsonProperty(PropertyName = "lastName")]
		public string lastName { get; set; }

		[JsonProperty(PropertyName = "prefix")]
		public string prefix { get; set; }

		[JsonProperty(PropertyName = "suffix")]
		public string suffix { get; set; }

		[JsonProperty(PropertyName = "dob")]
		public string dob { get; set; }

		[JsonProperty(PropertyName = "gender")]
		public string gender { get; set; }

		[JsonProperty(PropertyName = "degrees")]
		public List<string> degrees { get; set; }

		[JsonProperty(PropertyName = "education")]
		public List<ProviderEducation> education { get; set; }

		[JsonProperty(PropertyName = "emailAddresses")]
		public List<string> emailAddresses { get; set; }

		[JsonProperty(PropertyName = "identifiers")]
		public List<ProviderIdentifier> identifiers { get; set; }

		/// <summary>
		/// Several properties have different names from their JSON keys: isPreferred, starRating
		/// and servCounty map to preferred, rating and servicingCounties.
		/// </summary>
		[JsonProperty(PropertyName = "isPreferred")]
		public string preferred { get; set; }
		
		[JsonProperty(PropertyName = "starRating")]
		public string rating { get; set; }

		[JsonProperty(PropertyName = "servCounty")]
		public string servicingCounties { get; set; }

        [JsonProperty(PropertyName = "nationalProviderId")]
        public string nationalProviderId { get; set; }

        [JsonProperty(PropertyName = "licenseState")]
        public string licenseState { get; set; }

        [JsonProperty(PropertyName = "licenseNumber")]
        public string licenseNumber { get; set; }
	}

	public class ProviderEducation {

		[JsonProperty(PropertyName = "schoolName")]
		public string schoolName { get; set; }

		[JsonProperty(PropertyName = "graduationYear")]
		public string graduationYear { get; set; }
	}

	public class ProviderEmailAddress {

		[JsonProperty(PropertyName = "emailAddress")]
		public string emailAddress { get; set; }

		[JsonProperty(PropertyName = "emailUsage")]
		public string emailUsage { get; set; }
	}

	public class ProviderIdentifier {

		[JsonProperty(PropertyName = "identifierType")]
		public string identifierType { get; set; }

		[JsonProperty(PropertyName = "identifier")]
		public string identifier { get; set; }
	}

	public class ProviderSpecialty {

		[JsonProperty(PropertyName = "anp")]
		public string anp { get; set; }

		[JsonProperty(PropertyName = "specialty")]
		public string specialty { get; set; }

		[JsonProperty(PropertyName = "specialtyGroup")]
		public string specialtyGroup { get; set; }

		[JsonProperty(PropertyName = "boardCertified")]
		public string boardCertified { get; set; }
	}

	public class ProviderLocation {

		[JsonProperty(PropertyName = "languages")]
		public List<string> languages { get; set; }

		[JsonProperty(PropertyName = "addressInfo")]
		public ProviderAddressInfo addressInfo { get; set; }

		[JsonProperty(PropertyName = "specialties")]
		public List<ProviderSpecialty> specialties {get; set;}

		/// <summary>
		/// The JSON key here is the singular "hospitalAffiliation", unlike the plural key on
		/// ProviderSearch.
		/// </summary>
		[JsonProperty(PropertyName = "hospitalAffiliation")]
		public List<string> hospitalAffiliations { get; set; }

		[JsonProperty(PropertyName = "groupAffiliations")]
		public List<ProviderGroupAffiliation> groupAffiliations { get; set; }

		/// <summary>
		/// The flags in this class arrive as strings, and ProviderSearch interprets them. For
		/// example, acceptingNewPatients is judged by its first letter, while freeStanding and
		/// showHearts are compared with "true".
		/// </summary>
		[JsonProperty(PropertyName = "acceptingNewPatients")]
		public string acceptingNewPatients { get; set; }

		[JsonProperty(PropertyName = "qualityIndicator")]
		public string qualityIndicator { get; set; }

		[JsonProperty(PropertyName = "telephoneNumbers")]
		public List<string> telephoneNumbers { get; set; }

		[JsonProperty(PropertyName = "hoursOfOperation")]
		public List<ProviderHoursOfOperation> hoursOfOperation { get; set; }

		[JsonProperty(PropertyName = "webSites")]
		public List<string> webSites { get; set; }

        [JsonProperty(PropertyName = "premiumTier")]
        public string premiumTier { get; set; }

        [JsonProperty(PropertyName = "efficientCode")]
        public string efficientCode { get; set; }

        [JsonProperty(PropertyName = "qualityCode")]
        public string qualityCode { get; set; }

        [JsonProperty(PropertyName = "focusArea")]
        public string focusArea { get; set; }

        [JsonProperty(PropertyName = "tier1Status")]
        public string tier1Status { get; set; }

        [JsonProperty(PropertyName = "showHearts")]
        public string showHearts { get; set; }

        [JsonProperty(PropertyName = "acoNetworkId")]
        public string acoNetworkId { get; set; }

        /// <summary>
        /// The JSON key acoNetworkDescription is exposed as nexusACO.
        /// </summary>
        [JsonProperty(PropertyName = "acoNetworkDescription")]
        public string nexusACO { get; set; }

        [JsonProperty(PropertyName = "workScheduleExceptions")]
        public string workScheduleExceptions { get; set; }

        [JsonProperty(PropertyName = "pcpIndicator")]
        public string pcpIndicator { get; set; }

        [JsonProperty(PropertyName = "freeStanding")]
        public string freeStanding { get; set; }

        [JsonProperty(PropertyName = "minAgeRestriction")]
        public string minAgeRestriction { get; set; }

        [JsonProperty(PropertyName = "maxAgeRestriction")]
        public string maxAgeRestriction { get; set; }

        [JsonProperty(PropertyName = "planAccepted")]
        public string planAccepted { get; set; }

        [JsonProperty(PropertyName = "genderRestriction")]
        public string genderAccepted { get; set; }

        [JsonProperty(PropertyName = "locationName")]
        public string locationName { get; set; }
	}

	
	public class ProviderLanguage {

		[JsonProperty(PropertyName = "spoken")]
		public string spoken { get; set; }

		[JsonProperty(PropertyName = "spokenBy")]
		public string spokenBy { get; set; }
	}



	public class ProviderAddressInfo {

		[JsonProperty(PropertyName = "line1")]
		public string line1 { get; set; }

		[JsonProperty(PropertyName = "line2")]
		public string line2 { get; set; }

		[JsonProperty(PropertyName = "city")]
		public string city { get; set; }

		[JsonProperty(PropertyName = "state")]
		public string state { get; set; }

		[JsonProperty(PropertyName = "zip")]
		public string zip { get; set; }

		[JsonProperty(PropertyName = "county")]
		public string county { get; set; }

		/// <summary>
		/// Coordinates and distance are kept as text, and nothing in this file parses them.
		/// </summary>
		[JsonProperty(PropertyName = "latitude")]
		public string latitude { get; set; }
		[JsonProperty(PropertyName = "longitude")]
		public string longitude { get; set; }

		[JsonProperty(PropertyName = "handicapAccessible")]
		public string handicapAccessible { get; set; }

		[JsonProperty(PropertyName = "distance")]
		public string distance { get; set; }

		/// <summary>
		/// Null parts render as empty text. With city "C" and zip "Z", a null state gives "C,  Z"
		/// with two spaces.
		/// </summary>
		public string GetCityStateZipForDisplay()
		{
			return string.Format("{0}, {1} {2}", city, state, zip);
		}

        public Address ToAddress()
        {
            // Passes all six fields, including line2 and county, unlike
            // ProviderSearch.GetAddressAsAddressObject.
            return new Address(line1, line2, city, state, zip, county);
        }
    

	}

	public class ProviderGroupAffiliation {

		/// <summary>
		/// Holds a group name and its plan enrollments, as nested in a location's
		/// groupAffiliations.
		/// </summary>
		[JsonProperty(PropertyName = "groupName")] 
		public String groupName { get; set; }

		[JsonProperty(PropertyName = "enrollment")] 
		public List<ProviderPlanEnrollment> enrollment { get; set; }
	}

}

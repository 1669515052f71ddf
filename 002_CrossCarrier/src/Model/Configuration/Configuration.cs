using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CrossCarrier.Enums;

namespace CrossCarrier.Model.Configuration
{
	/// <summary>
	/// The member's configuration as the gateway sends it (user, style, features).
	/// </summary>
	public class Configuration
	{
		public static Configuration SharedConfiguration { get; set; }

		public ConfigurationUser User { get; set; }
		public ConfigurationStyle Style { get; set; }
		public ConfigurationPrimaryCareProvider PrimaryCareProvider { get; set; }
		public List<ConfigurationFeature> Features { get; set; } = new List<ConfigurationFeature>();

		/// <summary>The brand's name (callers compare it with BrandType names).</summary>
		public string GetBrand()
		{
			return Style?.Brand.ToString() ?? string.Empty;
		}

		public string GetProductCode()
		{
			return User?.ProductCode ?? string.Empty;
		}

		public UserType GetUserType()
		{
			return User?.UserType ?? UserType.Standard;
		}

		/// <summary>The user type's name (analytics report it as the business segment).</summary>
		public string GetUserTypeAsString() { return GetUserType().ToString(); }

		/// <summary>A Dorlezo member is a standard member too (the claims screens, shown to standard members, have their Dorlezo branches).</summary>
		public bool IsStandardUser() { return GetUserType() == UserType.Standard || IsAnyDorlezoUser(); }

		public bool IsGlobalUser() { return GetUserType() == UserType.Global; }

		public bool IsCandSUser() { return GetUserType() == UserType.CandS; }

		public bool IsLegacyDorlezoUser() { return GetUserType() == UserType.LegacyDorlezo; }

		public bool IsAnyDorlezoUser()
		{
			return User is DorlezoConfigurationUser || GetUserType() == UserType.LegacyDorlezo || GetUserType() == UserType.Dorlezo;
		}

		public bool IsGEUser()
		{
			try
			{
				return App.Resolve<IConfigurationSave>().GetIsGEUser();
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public ConfigurationMode GetConfigurationMode()
		{
			if (IsGEUser()) return ConfigurationMode.GE;
			switch (GetUserType())
			{
				case UserType.CandS: return ConfigurationMode.CAndS;
				case UserType.Global: return ConfigurationMode.Global;
				case UserType.DORDEDEXWest: return ConfigurationMode.DORDEDEXWest;
				default: return ConfigurationMode.EAndI;
			}
		}

		public bool IsEandIUser() { return GetConfigurationMode() == ConfigurationMode.EAndI; }

		/// <summary>E&amp;I medical searches stop at 250 results (see GtwyProviderSearchService).</summary>
		public int getEandILimit() { return 250; }

		public bool IsSubscriber() { return User?.Relationship == RelationshipType.Subscriber; }

		public bool IsInternationalSearch() { return IsFeatureOn("Search", "InternationalSearch"); }

		public bool IsSearchOn() { return IsFeatureOn("Search"); }

		public bool IsClaimsOn() { return IsFeatureOn("Claims"); }

		public bool IsCoverageOn() { return IsFeatureOn("Coverage"); }

		public bool IsSecureMessagingOn() { return IsFeatureOn("SecureMessaging"); }

		public bool IsNotificationsOn() { return IsFeatureOn("Notifications"); }

		public bool IsManagedPreferenceEnabledOn() { return IsFeatureOn("ManagedPreferenceEnabled"); }

		public bool IsVisionOn() { return IsFeatureOn("Vision"); }

		public bool IsDentalOn() { return IsFeatureOn("Dental"); }

		public bool IsMedicineCabinetOn() { return IsFeatureOn("MedicineCabinet"); }

		public bool IsSpecialtyDrugCoEOn() { return IsFeatureOn("SpecialtyDrugCoE"); }

		public bool IsMedicalCoverageOn() { return IsFeatureOn("MedicalCoverage"); }

		public bool IsEvidenceOfCoverageOn() { return IsFeatureOn("EvidenceOfCoverage"); }

		public bool IsHealthRecordOn() { return IsFeatureOn("HealthRecord"); }

		public bool IsHealthAndWellnessOn() { return IsFeatureOn("HealthAndWellness"); }

		public bool IsFinancialAccountsOn() { return IsFeatureOn("FinancialAccounts"); }

		public bool IsCandSRecommendedCareOn() { return IsFeatureOn("CandSRecommendedCare"); }

		public bool IsVirtualVisitsOn() { return IsFeatureOn("VirtualVisits"); }

		public bool IsViewRecommendedCareOn() { return IsFeatureOn("ViewRecommendedCare"); }

		public bool IsSubmitMedicalClaimOn() { return IsFeatureOn("SubmitMedicalClaim"); }

		public bool IsPrimaryCarePhysicianOn() { return IsFeatureOn("PrimaryCarePhysician"); }

		public bool IsNowClinicOn() { return IsFeatureOn("NowClinic"); }

		public bool IsMotionOn() { return IsFeatureOn("Motion"); }

		public bool IsMomsOnTheMoveOn() { return IsFeatureOn("MomsOnTheMove"); }

		public bool IsMemberHandbookOn() { return IsFeatureOn("MemberHandbook"); }

		public bool IsMedicalSearchByNameOn() { return IsFeatureOn("MedicalSearchByName"); }

		public bool IsConvenienceCareAdvantageOn() { return IsFeatureOn("ConvenienceCareAdvantage"); }

		public bool IsBabyBlocksOn() { return IsFeatureOn("BabyBlocks"); }

		/// <summary>The HCCE care cost estimate (the Search feature EST_HEALTH_COST) also has a dashboard card.</summary>
		public bool IsEstimateHealthCostOn() { return IsFeatureOn("Search", "EST_HEALTH_COST"); }

		/// <summary>The features under "Search", as the search screens list them (a feature's value is its title), each with its own.</summary>
		public List<Feature> SearchFeatures
		{
			get { return SearchFeaturesOf(Features?.FirstOrDefault(f => f.Name == "Search")?.Features) ?? new List<Feature>(); }
		}

		static List<Feature> SearchFeaturesOf(List<ConfigurationFeature> features)
		{
			return features?.Select(f => new Feature(f.Name, f.Value, f.Description, hasFilter: f.HasFilter, searchKey: f.SearchKey) { Features = SearchFeaturesOf(f.Features) }).ToList();
		}

		public bool IsPillIdOn() { return IsFeatureOn("PillId"); }

		public bool IsDORDEDEXWest() { return GetUserType() == UserType.DORDEDEXWest; }

		public bool IsNotCandSAndDorlezoUser() { return !IsCandSUser() && !IsAnyDorlezoUser(); }

		public bool IsCandSUserIowa() { return IsCandSUser() && User.IsFromIowa(); }

		public bool IsCandSUserNotIowa() { return IsCandSUser() && !User.IsFromIowa(); }

		public bool HasCandSPrimaryCareProvider() { return IsCandSUser() && PrimaryCareProvider != null; }

		public string GetFirstName() { return User?.FirstName; }

		public string GetLastName() { return User?.LastName; }

		public string GetFullName() { return User?.Fullname(); }

		public string GetMemberId() { return User?.MemberId; }

		public string GetGroupNumber() { return User?.GroupNumber; }

		public string GetEmployeeID() { return User?.EmployeeID; }

		public string GetSitusState() { return User?.SitusState; }

		public string GetMemberUniqueSequenceNumber() { return User?.MemberUniqueSequenceNumber; }

		public string GetLegacyPolicyNumber() { return User?.LegacyPolicyNumber; }

		public string GetInstamedEmailAddress() { return User?.InstamedEmailAddress; }

		public string GetIdMemberType() { return User?.IdMemberType; }

		public string GetGender() { return User?.Gender.ToString(); }

		public string GetRelatonshipTypeAsString() { return User?.Relationship.ToString(); }

		public DateTime? GetDateOfBirth() { return User?.DateOfBirth; }

		public string GetDateOfBirthDisplay(string format) { return User?.DateOfBirth.ToString(format, CultureInfo.InvariantCulture); }

		/// <summary>The member's date of birth written the way the member's style asks.</summary>
		public string GetDateOfBirthDisplay() { return User == null ? null : GetDateInConfigurationFormat(User.DateOfBirth); }

		/// <summary>A date written the way the member's style asks (MM/dd/yyyy when it says nothing).</summary>
		public string GetDateInConfigurationFormat(DateTime date)
		{
			return date.ToString(string.IsNullOrEmpty(Style?.DateFormat) ? "MM/dd/yyyy" : Style.DateFormat, CultureInfo.InvariantCulture);
		}

		public bool IsGEBabies() { return IsFeatureOn("GEBabies"); }

		public bool IsGEBabiesApp() { return IsFeatureOn("GEBabiesApp"); }

		public bool IsGroupVALNENIX() { return IsFeatureOn("VALNENIX"); }

		public bool IsIAQHPUser() { return IsFeatureOn("IAQHP"); }

		public bool IsCandSUserMohnet() { return IsCandSUser() && User.IsFromMissouri(); }

		public bool IsMotionActiveUser() { return IsFeatureOn("Motion", "Active"); }

		public bool IsOkForGlobaClaimReimbursements() { return IsGlobalUser() && IsFeatureOn("ClaimsReimbursement"); }

		public bool ShouldDisplayMemberIdAndGroupNumber() { return !string.IsNullOrEmpty(GetMemberId()) && !string.IsNullOrEmpty(GetGroupNumber()); }

		public string GetSMMailBoxId() { return FeatureValue("SecureMessaging"); }

		public string GetProperMemberIdForMemberHanbooks() { return GetIdMemberType() == IdMemberType.alternateId.ToString() ? User.AlternateId : GetMemberId(); }

		public string GetDisplayMemberIDForCoverageType(DashBoardDisplayCoverageTypes type) { return GetMemberId(); }

		public string GetDisplayGroupNumberForCoverageType(DashBoardDisplayCoverageTypes type) { return GetGroupNumber(); }

		public string getMomsOnTheMovePricePerUnit(DateTime date) { return FeatureValue("MomsOnTheMove"); }

		string FeatureValue(string name)
		{
			return Features?.FirstOrDefault(f => f.Name == name)?.Value;
		}

		bool IsFeatureOn(string name, string subFeature = null)
		{
			var feature = Features?.FirstOrDefault(f => f.Name == name);
			if (feature == null || subFeature == null) return feature != null;
			return feature.Features?.Any(f => f.Name == subFeature) ?? false;
		}
	}
}

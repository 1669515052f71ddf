using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Enums;

namespace CrossCarrier.Model.Configuration
{
	/// <summary>
	/// The member's configuration as the gateway sends it (user, style, features).
	/// The last one made is the shared one.
	/// </summary>
	public class Configuration
	{
		public static Configuration SharedConfiguration { get; set; }

		public Configuration()
		{
			SharedConfiguration = this;
		}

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

		public bool IsStandardUser() { return GetUserType() == UserType.Standard; }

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

		bool IsFeatureOn(string name, string subFeature = null)
		{
			var feature = Features?.FirstOrDefault(f => f.Name == name);
			if (feature == null || subFeature == null) return feature != null;
			return feature.Features?.Any(f => f.Name == subFeature) ?? false;
		}
	}
}

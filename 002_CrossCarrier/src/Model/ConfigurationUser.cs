/*
 * Holds a member's profile for JSON storage with Newtonsoft.Json, and renames some properties to
 * match the JSON keys. UserType and ProductCode do not keep their values in the object. Their
 * getters read from an IConfigurationSave obtained in the constructor, and their setters write to
 * a private field and to that store. The remaining members are plain data plus helpers that
 * compute an age, build a display name, and test fixed state and rx codes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;

namespace CrossCarrier.Model {
    public class ConfigurationUser
    {
        public string FirstName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        public string MemberId { get; set; } = string.Empty;

        public string GroupNumber { get; set; } = string.Empty;

        public string DentalNetwork { get; set; } = string.Empty;

        /// <summary>
        /// Only the two legacy checks at the end of the class read this value, and they compare it
        /// to fixed codes exactly, case included.
        /// </summary>
        public string rxType { get; set; } = string.Empty;

        public string SitusState { get; set; } = string.Empty;

        public string LegacyPolicyNumber { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "planVariationCode")]
        public string PlanVariationCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "reportingCode")]
        public string ReportingCode { get; set; } = string.Empty;

        public string ReciprocityId { get; set; } = string.Empty;
        /// <summary>
        /// Starts as a new instance so IsFromIowa can read Address.State without checking for null,
        /// unless a caller or the JSON sets it to null.
        /// </summary>
        public Address Address { get; set; } = new Address();

        [JsonProperty(PropertyName = "eeid")]
        public string EmployeeID { get; set; } = string.Empty;

        public string XrefId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "memUniqueSeqNum")]
        public string MemberUniqueSequenceNumber { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "memberStatus")]
        public string MemberStatus { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "InstamedEmail")]
        public string InstamedEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// The default is the enum member's name stored as a string, not the enum value itself.
        /// </summary>
        public string IdMemberType { get; set; } = CrossCarrier.Enums.IdMemberType.alternateId.ToString();

        private IConfigurationSave configurationSave;


        public ConfigurationUser()
        {
            // Every instance asks App for the store, including instances Newtonsoft creates
            // through this parameterless constructor while deserializing. App must therefore be
            // able to resolve IConfigurationSave before any ConfigurationUser is built.
            configurationSave = App.Resolve<IConfigurationSave>();
        }
        [JsonConverter(typeof(StringEnumConverter))]
        public RelationshipType Relationship { get; set; }
        public DateTime DateOfBirth { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public GenderType Gender { get; set; }

        /// <summary>
        /// The UserType setter writes this field together with the store, but the getter returns
        /// the stored value.
        /// </summary>
        private UserType userType;

        [JsonConverter(typeof(StringEnumConverter))]
        public virtual UserType UserType
        {
            get
            {
				// Any exception from the store is caught here and Standard is returned, so a
				// failing store looks like a standard user.
				try {
					return configurationSave.GetUserType ();
				} catch(Exception){
					return UserType.Standard;
				}
            }
            set
            {
                userType = value;
                // Deserializing a user type from JSON also goes through this setter and so writes
                // to the store. A later read returns whatever the store holds at that moment.
                configurationSave.SaveUserType(value);
			}
        }

		private string productCode = string.Empty;
        [JsonProperty(PropertyName = "prodCode")]
        public string ProductCode
        {
            get
            {
                // If the store returns null, the getter gives an empty string. Exceptions are not
                // caught here, unlike in UserType.
                return configurationSave.GetProductCode() ?? string.Empty;
            }
            set
            {
                productCode = value;
                configurationSave.SaveProductCode(productCode);
            }
        }

        /// <summary>
        /// Has no initializer, so it stays null until set, unlike the string properties above,
        /// which start as empty strings.
        /// </summary>
        public string AlternateId
        {
            get;
            set;
        }

		[JsonProperty(PropertyName = "privacyPolicyEffectiveDate")]
        public DateTime PrivacyPolicyEffectiveDate { get; set; }

		[JsonProperty(PropertyName = "termsOfUseEffectiveDate")]
        public DateTime TermsOfUseEffectiveDate { get; set; }


        public string Age()
        {
            var today = DateTime.Now;
            // One year is subtracted when the birthday's day of the year is still ahead. For
            // example, birth on day 100 with today on day 99 gives the year difference minus 1. If
            // DateOfBirth was never set, it is DateTime.MinValue in year 1, and the result is
            // close to the current year number.
            var age = today.Year - DateOfBirth.Year - (DateOfBirth.DayOfYear <= today.DayOfYear ? 0 : 1);
            return age.ToString();

        }

        public string Fullname()
        {
            try
            {
                // A null name part becomes empty but the space between the parts is kept.
                // FirstName "Ann" with a null LastName gives "Ann ".
                return string.Format("{0} {1}", FirstName != null ? FirstName : string.Empty, LastName != null ? LastName : string.Empty);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The Iowa check reads the mailing address state, while the Missouri check below reads
        /// SitusState. Both use exact, case-sensitive comparisons, and a null value gives false.
        /// </summary>
        public bool IsFromIowa() { return this.Address.State == "IA"; }

        public bool IsFromMissouri() { return this.SitusState == "MO"; }

        public bool IsLegacyCatamaran() { return this.rxType == "LCTRX"; }

        public bool IsLegacySynevanRx() { return this.rxType == "LORX"; }
    }
}

/*
 * Maps the XML reply of a provider search: a root with client and version attributes, a result
 * block holding a result code, a record count and any errors, and the list of matching providers
 * with specialty, address, network and premium designation details. EnsureSuccessResponse reaches
 * the errors through Result.Result and hands them to DorlezoErrorHelper, so callers run it before
 * reading Providers. ProviderInfo starts its array properties empty rather than null.
 */
using System.Xml.Serialization;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    [XmlRoot("SMARTPOXML")]
    public class DorlezoProviderSearchResponse
    {
        [XmlAttribute("Clientid")]
        public string ClientId { get; set; }
        [XmlAttribute("Version")]
        public string Version { get; set; }
        [XmlElement("ProviderSearchResult")]
        public ProviderSearchResult Result { get; set; }

        /// <summary>
        /// Both Result and its inner Result are dereferenced, so the reply must contain
        /// ProviderSearchResult and ResultInfo. A missing errors element leaves a null array, and
        /// no exception is thrown.
        /// </summary>
        public void EnsureSuccessResponse()
        {
            DorlezoErrorHelper.ThrowOnError(Result.Result.Errors);
        }

        public class ProviderSearchResult
        {
            [XmlElement("ResultInfo")]
            public ResultInfo Result { get; set; }

            [XmlElement("Provider"), XmlArrayItem("Provider")]
            public ProviderInfo[] Providers { get; set; }
        }

        public class ResultInfo
        {
            [XmlAttribute("ResultCode")]
            public string ResultCode { get; set; }
            /// <summary>
            /// RecordCount is an int and Distance a double, so XmlSerializer parses their text, and
            /// a non-numeric value makes deserialization fail.
            /// </summary>
            [XmlAttribute("RecordCount")]
            public int RecordCount { get; set; }
            [XmlArray("errors"), XmlArrayItem("error")]
            public DorlezoError[] Errors { get; set; }
        }

        public class ProviderInfo
        {
            public ProviderInfo()
            {
                PremiumDesignation = new PremiumDesignation[0];
                Affiliations = new string[0];
                Specialties = new SpecialtyInfo[0];
            }

            /// <summary>
            /// The provider id comes from the provId attribute of the Provider element, not from a
            /// child element.
            /// </summary>
            [XmlAttribute("provId")]
            public string Providerid { get; set; }

            [XmlElement("FirstName")]
            public string FirstName { get; set; }

            [XmlElement("LastName")]
            public string LastName { get; set; }

            [XmlElement("Degree")]
            public string Degree { get; set; }

            [XmlElement("Specialty"), XmlArrayItem("Specialty")]
            public SpecialtyInfo[] Specialties { get; set; }

            [XmlElement("Address")]
            public AddressInfo Address { get; set; }

            [XmlElement("Network")]
            public string Network { get; set; }

            [XmlElement("Gender")]
            public string Gender { get; set; }

            [XmlArray("Affiliations"), XmlArrayItem("Affiliation")]
            public string[] Affiliations { get; set; }

            /// <summary>
            /// Premium designation entries are read from UHPD elements inside the UHPDInfo wrapper;
            /// Stars and PremiumTier1 are parsed as integers.
            /// </summary>
            [XmlArray("UHPDInfo"), XmlArrayItem("UHPD")]
            public PremiumDesignation[] PremiumDesignation { get; set; }
        }

        /// <summary>
        /// Code and Name come from attributes of each Specialty element, not from child elements.
        /// </summary>
        public class SpecialtyInfo
        {
            [XmlAttribute("Code")]
            public string Code { get; set; }
            [XmlAttribute("Name")]
            public string Name { get; set; }
        }

        public class AddressInfo
        {
            [XmlElement("Street1")]
            public string Street1 { get; set; }
            [XmlElement("City")]
            public string City { get; set; }
            [XmlElement("State")]
            public string State { get; set; }
            [XmlElement("Zip")]
            public string ZipCode { get; set; }
            [XmlElement("Distance")]
            public double Distance { get; set; }
            [XmlElement("Phone")]
            public string Phone { get; set; }
        }

        public class PremiumDesignation
        {
            [XmlElement("Stars")]
            public int Stars { get; set; }
            [XmlElement("Key")]
            public string Key { get; set; }
            [XmlElement("Focus")]
            public string Focus { get; set; }
            [XmlElement("AdditionalText")]
            public string AdditionalText { get; set; }
            [XmlElement("PremiumTier1")]
            public int PremiumTier1 { get; set; }
            [XmlElement("PopTextAbbr")]
            public string PopTextAbbr { get; set; }
        }
    }
}

/*
 * Holds one prescription as read from JSON by Newtonsoft, with helpers that turn its raw fields
 * into display text. The one-letter status code drives IsRefill, IsRenew, IsEnroll and IsRetail.
 * Those checks pick the localized label in GetPrescriptionStateTypeForDisplay and the
 * statusSortCode that PrescriptionResponse assigns before sorting. The address helpers read the
 * nested pharmacy and prescriber details and return an empty string rather than null when data is
 * missing. GetScrubbedCopay turns the free-text copay into a dollar amount or a localized
 * placeholder.
 */
using Newtonsoft.Json;
using System;
using CrossCarrier.Localizations;

namespace CrossCarrier.Model
{
    public class PrescriptionList
    {
        /// <summary>
        /// Kept as text; GetScrubbedCopay parses it with the invariant culture only when it is
        /// displayed.
        /// </summary>
        [JsonProperty(PropertyName = "copay")]
        public string copay { get; set; }

        [JsonProperty(PropertyName = "daysSupply")]
        public int daysSupply { get; set; }

        [JsonProperty(PropertyName = "drugDbCode")]
        public string drugDbCode { get; set; }

        [JsonProperty(PropertyName = "drugDbCodeQualifier")]
        public string drugDbCodeQualifier { get; set; }

        [JsonProperty(PropertyName = "drugStrength")]
        public string drugStrength { get; set; }

        [JsonProperty(PropertyName = "gpi")]
        public string gpi { get; set; }

        [JsonProperty(PropertyName = "hffFlag")]
        public string hffFlag { get; set; }

        [JsonProperty(PropertyName = "irisDrugDescription")]
        public string irisDrugDescription { get; set; }

        [JsonProperty(PropertyName = "irisNdc")]
        public string irisNdc { get; set; }

        [JsonProperty(PropertyName = "lastFilled")]
        public string lastFilled { get; set; }

        [JsonProperty(PropertyName = "ndc")]
        public string ndc { get; set; }

        [JsonProperty(PropertyName = "pharmacyCode")]
        public string pharmacyCode { get; set; }

        [JsonProperty(PropertyName = "pharmacyDetail")]
        public PharmacyDetail pharmacyDetail { get; set; }

        [JsonProperty(PropertyName = "prescriberDetail")]
        public PrescriberDetail prescriberDetail { get; set; }

        [JsonProperty(PropertyName = "prescriptionName")]
        public string prescriptionName { get; set; }

        [JsonProperty(PropertyName = "prescriptionNumber")]
        public string prescriptionNumber { get; set; }

        [JsonProperty(PropertyName = "productCode")]
        public string productCode { get; set; }

        [JsonProperty(PropertyName = "productCodeQualifier")]
        public string productCodeQualifier { get; set; }

        [JsonProperty(PropertyName = "quantity")]
        public string quantity { get; set; }

        [JsonProperty(PropertyName = "quantityUnitOfMeasure")]
        public string quantityUnitOfMeasure { get; set; }

        [JsonProperty(PropertyName = "refillsRemaining")]
        public string refillsRemaining { get; set; }

        [JsonProperty(PropertyName = "rxExpiration")]
        public string rxExpiration { get; set; }

        [JsonProperty(PropertyName = "sensitiveCondition")]
        public bool sensitiveCondition { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string status { get; set; }

        /// <summary>
        /// PrescriptionResponse.SortPrescriptionsByNameAndSortCode overwrites this for refill,
        /// renew and enroll entries. Any other status keeps the deserialized value, which is 0 when
        /// the JSON omits it.
        /// </summary>
        [JsonProperty(PropertyName = "statusSortCode")]
        public int statusSortCode { get; set; }

        /// <summary>
        /// Gets the short name of the prescription. Ex: with a prescriptionName of "ZESTORETIC 10/12.5" the returned value will be "ZESTORETIC"
        /// </summary>
        /// <returns></returns>
        public string GetPrescriptionShortName()
        {
            if (String.IsNullOrEmpty(prescriptionName))
            {
                return string.Empty;
            }

            try
            {
                // Only the text before the first space is kept, and a name without spaces is
                // returned whole. A name that starts with a space yields an empty string.
                return prescriptionName.Split(' ')[0];
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Delegates to PrescriberDetail.HasPrescriberInformation, so a missing prescriber counts
        /// as no detail.
        /// </summary>
        public bool HasPrescriptionDetail()
        {
            if (prescriberDetail == null)
            {
                return false;
            }
            return prescriberDetail.HasPrescriberInformation();
        }

        public bool HasPharmacyDetail()
        {
            // Pharmacy detail counts as present only when the city is filled in.
            // HasPharmacyAddressDetail keys on address1 instead.
            return pharmacyDetail != null && !string.IsNullOrEmpty(pharmacyDetail.city);
        }

        public bool HasPharmacyAddressDetail()
        {
            return pharmacyDetail != null && !string.IsNullOrEmpty(pharmacyDetail.address1);
        }

        public string GetPharmacyAddressDetail()
        {
            if (pharmacyDetail == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(pharmacyDetail.address1))
            {
                // The layout is "address1 address2\ncity, state zip", and a null address2 renders
                // as nothing. For example, address1 "A", city "C", state "S" and zip "Z" give "A
                // \nC, S Z", with a trailing space on the first line.
                return string.Format("{0} {1}\n{2}, {3} {4}", pharmacyDetail.address1, pharmacyDetail.address2, pharmacyDetail.city, pharmacyDetail.state, pharmacyDetail.zip);
            }
            return string.Empty;
        }

        public string GetPrescriberAddressDetail()
        {
            if (prescriberDetail == null)
            {
                return string.Empty;
            }
            // Unlike the pharmacy version, this checks city rather than address1 before formatting
            // the same two-line layout.
            if (!string.IsNullOrEmpty(prescriberDetail.city))
            {
                return string.Format("{0} {1}\n{2}, {3} {4}", prescriberDetail.address1, prescriberDetail.address2, prescriberDetail.city, prescriberDetail.state, prescriberDetail.zip);
            }
            return string.Empty;
        }

        public string GetPrescriptionStateTypeForDisplay()
        {
            string stateType = string.Empty;

            // The checks run in this order, so the first matching status wins. Retail ("O") and
            // any other code fall through to an empty label.
            if (IsRefill())
            {
                stateType = Localization.SharedLocalization.GetStringForSpecificCase("MedicineCabinet_Refill", LocalizationCase.Upper);
            }
            else if (IsRenew())
            {
                stateType = Localization.SharedLocalization.GetStringForSpecificCase("MedicineCabinet_Renew", LocalizationCase.Upper);
            }
            else if (IsEnroll())
            {
                stateType = Localization.SharedLocalization.GetStringForSpecificCase("MedicineCabinet_Enroll", LocalizationCase.Upper);
            }
            return stateType;
        }

        public bool IsRefill()
        {
            // The comparison is ordinal and case-sensitive, so a lowercase "r" is not treated as a
            // refill.
            return (status == "R");
        }

        public bool IsRenew()
        {
            return (status == "N");
        }

        public bool IsEnroll()
        {
            return (status == "T");
        }

        public bool IsRetail()
        {
            return (status == "O");
        }
        public bool IsRefillOrRenewOrEnroll()
        {
            return (IsRefill() || IsRenew() || IsEnroll());
        }

        /// <summary>
        /// The localized placeholder is fetched once per instance, at construction. It is returned
        /// when copay is null or empty.
        /// </summary>
        string ScrubbedCoPay = Localization.SharedLocalization.GetString("MedicineCabinet_MissingCoPay");
        public string GetScrubbedCopay()
        {
            if (String.IsNullOrEmpty(copay))
            {
                return ScrubbedCoPay;
            }
            // This stays 0 if parsing fails, so unparseable text such as "abc" displays as "$0.00"
            // rather than the placeholder.
            decimal coPayValueHolder = 0.00m;
            try
            {
                coPayValueHolder = decimal.Parse(this.copay, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                //just use the default value
            }
            // N2 rounds to two decimals and uses the current culture's group separator. For
            // example, copay "1234.5" becomes "$1,234.50" under an en-US culture.
            return String.Format("${0}", coPayValueHolder.ToString("N2"));
        }
    }
}

using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    /// <summary>
    /// One matched drug with its dosages, and each dosage lists its packages, so callers walk drug,
    /// then dosage, then package.
    /// </summary>
    public class DrugEstimateDrug
    {
        [JsonProperty(PropertyName = "id")]
        public string id { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }
        [JsonProperty(PropertyName = "chemicalName")]
        public string chemicalName { get; set; }
        [JsonProperty(PropertyName = "typeCode")]
        public string typeCode { get; set; }

        /// <summary>
        /// Will be RxCUI if typeCode equals “RX_CUI” Will be GPI code if this is an alternative (i.e. low cost alternative, high cost alterative)
        /// </summary>
        [JsonProperty(PropertyName = "codeValue")]
        public string codeValue { get; set; }
        [JsonProperty(PropertyName = "dosages")]
        public List<DrugEstimateDosage> dosages { get; set; }
        /// <summary>
        /// The raw match code; matchCodeDesc below carries its readable name.
        /// </summary>
        [JsonProperty(PropertyName = "matchCode")]
        public string matchCode { get; set; }

        /// <summary>
        /// EXACT, DESC_MOD, MIXTURE, USER_ENTERED, GENERIC
        /// </summary>
        [JsonProperty(PropertyName = "matchCodeDesc")]
        public string matchCodeDesc { get; set; }
    }
  
    public class DrugEstimateDosage
    {
        /// <summary>
        /// NDC code for this dosage
        /// </summary>
        [JsonProperty(PropertyName = "ndc")]
        public string ndc { get; set; }
        /// <summary>
        /// Frequency is a float, so fractional values such as half a tablet per day survive
        /// deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "defaultFreq")]
        public float defaultFreq { get; set; }
        /// <summary>
        /// How the medication is dosaged for a patient. I.E. “30 MG” levonorgestrel-ethinyl estradiol (28)” for Seasonal
        /// </summary>
        [JsonProperty(PropertyName = "labelName")]
        public string labelName { get; set; }
        /// <summary>
        /// Kept as the string received; nothing here parses it.
        /// </summary>
        [JsonProperty(PropertyName = "defaultMonthCheck")]
        public string defaultMonthCheck { get; set; }
        /// <summary>
        /// This is the default standard quantity for this dosage form.  
        /// Client can use 
        /// “29” Tablet’s of levonorgestrel-ethinyl estradiol (28) 
        /// “15” Capsule’s of seasonale
        /// </summary>
        [JsonProperty(PropertyName = "defaultQuantity")]
        public float defaultQuantity { get; set; }
        /// <summary>
        /// This is the same value as defaultQuantity returned as a string. Only returned for Standard (SI) and No Quantify (NQ) units of measure to display neatly as Standard without the scientific notation. Client should not use this for calculations.
        /// </summary>
        [JsonProperty(PropertyName = "metricQuantity")]
        public string metricQuantity { get; set; }
        /// <summary>
        /// isCommon appears on both the dosage and the package, and each level is flagged on its
        /// own.
        /// </summary>
        [JsonProperty(PropertyName = "isCommon")]
        public bool isCommon { get; set; }
        /// <summary>
        /// Populated during a retry /drugs/dosageEstimate request. Client can populate what users quantity entry is in this field and send back in repeat request.
        /// </summary>
        [JsonProperty(PropertyName = "userQuantity")]
        public string userQuantity { get; set; }
        /// <summary>
        /// Days of supply arrives as a string here, while the final price carries daysSupply as an
        /// int, so convert before comparing.
        /// </summary>
        [JsonProperty(PropertyName = "daysOfSupply")]
        public string daysOfSupply { get; set; }
        /// <summary>
        /// Null when the response omits packages; check before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "packages")]
        public List<DrugEstimatePackage> packages { get; set; }
    }
    
    /// <summary>
    /// One pack size offered for the enclosing dosage.
    /// </summary>
    public class DrugEstimatePackage
    {
        [JsonProperty(PropertyName = "ndc")]
        public string ndc { get; set; }

        /// <summary>
        /// Display cardStandard and defaultFreq to make a label. If daysSupply is returned and above 0, display "for #  {packageDescription} (# Supply)” where # is package size and supply is the daysSupply value.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string description { get; set; }
        [JsonProperty(PropertyName = "isCommon")]
        public bool isCommon { get; set; }
        /// <summary>
        /// The pack size is a string; parse it before doing arithmetic.
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public string size { get; set; }
        [JsonProperty(PropertyName = "sizeUnitOfMeasure")]
        public string sizeUnitOfMeasure { get; set; }
        [JsonProperty(PropertyName = "commonMetricQuantity")]
        public string commonMetricQuantity { get; set; }
        /// <summary>
        /// Only returned from retry request. Whatever value is in userQuantity in the request, it will be returned here if matched to the NDC. This can be used to display on the pack quantity selector “for #(commonUserQuantity)”
        /// </summary>
        [JsonProperty(PropertyName = "commonUserQuantity")]
        public string commonUserQuantity { get; set; }

        /// <summary>
        /// This is the same as size but calculated based on defaultFreq. Good for a selector on what defaultFreq (i.e. for 21 Supply) will give you.
        /// </summary>
        [JsonProperty(PropertyName = "quantity")]
        public string quantity { get; set; }
        /// <summary>
        /// Package-level frequency and quantity share names with the dosage fields but are sent
        /// separately for each package.
        /// </summary>
        [JsonProperty(PropertyName = "defaultFreq")]
        public float defaultFreq { get; set; }

        /// <summary>
        /// This is calculated based on what the defaultFreq is (i.e. “Take 1 tabs 2 times daily for 21 Supply”)
        /// </summary>
        [JsonProperty(PropertyName = "defaultPackageInfo")]
        public string defaultPackageInfo { get; set; }
        [JsonProperty(PropertyName = "defaultQuantity")]
        public float defaultQuantity { get; set; }
    }
}

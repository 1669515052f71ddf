/*
 * Shapes the JSON body of a final drug price estimate for Newtonsoft deserialization: one price
 * detail for the selected drug, plus lists of lower and higher cost alternatives. The selected
 * drug and every alternative each carry their own list of prices. Each price holds plan, patient
 * and total amounts as both numbers and strings. Fields absent from the JSON keep their C#
 * defaults, so missing numbers read as zero, flags as false and lists as null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    /// <summary>
    /// Root object; either alternative list is null when the JSON omits it, so check before
    /// iterating.
    /// </summary>
    public class DrugEstimateFinal
    {
        [JsonProperty(PropertyName = "priceDetail")]
        public DrugEstimateFinalPriceDetail priceDetail { get; set; }
        [JsonProperty(PropertyName = "lowCostAlternatives")]
        public List<DrugEstimateFinalLowCostAlternative> lowCostAlternatives { get; set; }
        [JsonProperty(PropertyName = "highCostAlternatives")]
        public List<DrugEstimateFinalHighCostAlternative> highCostAlternatives { get; set; }
    }

    /// <summary>
    /// One price quote; a drug entry can hold several, told apart by priceType and pharmacyName.
    /// </summary>
    public class DrugEstimateFinalPrice {
        [JsonProperty(PropertyName = "priceType")]
        public string priceType { get; set; }
        [JsonProperty(PropertyName = "pharmacyName")]
        public string pharmacyName { get; set; }
        [JsonProperty(PropertyName = "quantity")]
        public int quantity { get; set; }
        [JsonProperty(PropertyName = "metricQuantity")]
        public double metricQuantity { get; set; }
        [JsonProperty(PropertyName = "quantifier")]
        public int quantifier { get; set; }
        [JsonProperty(PropertyName = "daysSupply")]
        public int daysSupply { get; set; }
        /// <summary>
        /// planPay, youPay and totalCost arrive as numbers alongside preformatted string twins; the
        /// two forms are deserialized independently and nothing here keeps them in agreement.
        /// </summary>
        [JsonProperty(PropertyName = "planPay")]
        public double planPay { get; set; }
        [JsonProperty(PropertyName = "planPayStr")]
        public string planPayStr { get; set; }
        [JsonProperty(PropertyName = "youPay")]
        public double youPay { get; set; }
        [JsonProperty(PropertyName = "youPayStr")]
        public string youPayStr { get; set; }
        [JsonProperty(PropertyName = "totalCost")]
        public double totalCost { get; set; }
        [JsonProperty(PropertyName = "totalCostStr")]
        public string totalCostStr { get; set; }
        [JsonProperty(PropertyName = "coverageAlerts")]
        public List<string> coverageAlerts { get; set; }
        [JsonProperty(PropertyName = "deductibleMessages")]
        public List<string> deductibleMessages { get; set; }
        [JsonProperty(PropertyName = "yearlySavings")]
        public double yearlySavings { get; set; }
    }

    /// <summary>
    /// Pricing for the selected drug itself. It has the same fields as the two alternative classes
    /// but is a separate type, so a value of it cannot be passed where one of them is expected
    /// without copying.
    /// </summary>
    public class DrugEstimateFinalPriceDetail
    {
        [JsonProperty(PropertyName = "ndc")]
        public string ndc { get; set; }
        [JsonProperty(PropertyName = "gpi")]
        public string gpi { get; set; }
        [JsonProperty(PropertyName = "drugType")]
        public string drugType { get; set; }
        [JsonProperty(PropertyName = "medicationName")]
        public string medicationName { get; set; }
        [JsonProperty(PropertyName = "switchDescription")]
        public string switchDescription { get; set; }
        [JsonProperty(PropertyName = "isPillSplit")]
        public bool isPillSplit { get; set; }
        [JsonProperty(PropertyName = "isGenericOption")]
        public bool isGenericOption { get; set; }
        [JsonProperty(PropertyName = "prices")]
        public List<DrugEstimateFinalPrice> prices { get; set; }
    }

    /// <summary>
    /// Cheaper option returned next to the selected drug; its shape mirrors the price detail field
    /// for field.
    /// </summary>
    public class DrugEstimateFinalLowCostAlternative
    {
        [JsonProperty(PropertyName = "ndc")]
        public string ndc { get; set; }
        [JsonProperty(PropertyName = "gpi")]
        public string gpi { get; set; }
        [JsonProperty(PropertyName = "drugType")]
        public string drugType { get; set; }
        [JsonProperty(PropertyName = "medicationName")]
        public string medicationName { get; set; }
        [JsonProperty(PropertyName = "switchDescription")]
        public string switchDescription { get; set; }
        [JsonProperty(PropertyName = "isPillSplit")]
        public bool isPillSplit { get; set; }
        [JsonProperty(PropertyName = "isGenericOption")]
        public bool isGenericOption { get; set; }
        [JsonProperty(PropertyName = "prices")]
        public List<DrugEstimateFinalPrice> prices { get; set; }
    }

    /// <summary>
    /// More expensive option; shaped like the low cost alternative, with its own prices list.
    /// </summary>
    public class DrugEstimateFinalHighCostAlternative
    {
        [JsonProperty(PropertyName = "ndc")]
        public string ndc { get; set; }
        [JsonProperty(PropertyName = "gpi")]
        public string gpi { get; set; }
        [JsonProperty(PropertyName = "drugType")]
        public string drugType { get; set; }
        [JsonProperty(PropertyName = "medicationName")]
        public string medicationName { get; set; }
        [JsonProperty(PropertyName = "switchDescription")]
        public string switchDescription { get; set; }
        [JsonProperty(PropertyName = "isPillSplit")]
        public bool isPillSplit { get; set; }
        [JsonProperty(PropertyName = "isGenericOption")]
        public bool isGenericOption { get; set; }
        [JsonProperty(PropertyName = "prices")]
        public List<DrugEstimateFinalPrice> prices { get; set; }
    }
}

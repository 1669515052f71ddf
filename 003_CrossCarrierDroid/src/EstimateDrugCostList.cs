/*
 * Plain data holders for a drug cost estimate: one object pairs the drug's title details with its
 * pricing, and the pricing wraps a single DrugEstimateFinalPrice.
 */
using System.Collections.Generic;
using Java.Lang;
using CrossCarrier.Model;
namespace CrossCarrier.Droid
{
    public class EstimateDrugCostList
    {
        public EstimateDrugCostList()
        {
        }
        public DrugtitleDetails DrugTitleInfo { get; set; }
        public LowerCostOptionsList DrugPricingDetails { get; set; }

    }
    public class DrugtitleDetails
    {

        public DrugtitleDetails()
        {
        }
        public string DrugName { get; set; }
        public string Chemcial { get; set; }
        public string Dosage { get; set; }
        public string DrugType { get; set; }
        /// <summary>
        /// Coverage alert texts for the drug; null until assigned.
        /// </summary>
        public List<string> CoverageAlerts { get; set; }
    }
    public class LowerCostOptionsList
    {
        public LowerCostOptionsList()
        {
        }
        public DrugEstimateFinalPrice DrugPriceDetails { get; set; }
    }
}

/*
 * Holds one drug's estimate inputs: identity, quantity, supply days, pharmacy and location, plus
 * the packages available to choose from. getNumberOfRows derives a row count from Label and
 * Package.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    public class EstimateDrugInfo
    {
        public string Name { get; set; }
        public string ChemicalName { get; set; }
        public string NDC { get; set; }
        public string Label { get; set; }
        public string BrandType { get; set; }
		public double Quantity { get; set; }
		public string Frequency { get; set; }
		public int FrequencyIntValue { get; set; }
		public int Quantifier { get; set; }
		public int MailDaysSupply { get; set; }
		public int RetailDaysSupply { get; set; }
		public string PharmacyCode { get; set; }

		public string Latitude { get; set; }
		public string Longitude { get; set; }

		public DrugEstimatePackage Package { get; set; }
		public Dictionary<string,DrugEstimatePackage> PackagesDictionary {get; set;}

		public int getNumberOfRows() {
			// This pattern can match zero characters, so IsMatch is true for any non-null Label.
			// The count therefore depends only on Label being set and on Package: 5 without a
			// package, 4 with one, 2 when Label is null.
			Regex regexCheck = new Regex (@"[a-zA-Z0-9 ]*");

			if (Label != null && regexCheck.IsMatch(Label) && Package == null) {
				return 5;
			} else if (Label != null && regexCheck.IsMatch (Label) && Package != null) {
				return 4;
			}

			return 2;
		}
    }
}

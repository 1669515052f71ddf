using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public static class DrugEstimateUtilities
    {
        // "lipitor tab" -> "Lipitor Tab": the first letter of each word in upper case, the rest as it was.
        public static string UppercaseWords(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            char[] chars = value.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if ((i == 0 || char.IsWhiteSpace(chars[i - 1])) && char.IsLower(chars[i]))
                    chars[i] = char.ToUpper(chars[i]);
            }
            return new string(chars);
        }

        // The drugs (fetched for the first letters typed) whose name contains the whole query typed so far, ignoring case.
        public static List<DrugEstimateDrug> filterDrugsList(List<DrugEstimateDrug> drugs, string query)
        {
            if (string.IsNullOrEmpty(query))
                return new List<DrugEstimateDrug>(drugs);

            string lowerQuery = query.Trim().ToLowerInvariant();
            return drugs.FindAll(drug => drug?.name != null && drug.name.ToLowerInvariant().Contains(lowerQuery));
        }
    }
}

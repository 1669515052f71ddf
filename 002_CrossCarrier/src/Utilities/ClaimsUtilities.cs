/*
 * Filters, groups and labels claim lists for display. getFilterList supplies the option strings,
 * and filterClaimList takes one back and picks claims by type, by designation, or by member name.
 * For member names it looks the string up in a member-to-claims dictionary, which getMemberName
 * also searches. categorizeClaimsDictionary buckets claims by service date under the timePeriod
 * labels, and the location helpers build de-duplicated option lists. The nested constant classes
 * hold the exact strings these methods compare with, so renaming a constant changes which filter
 * branch matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Model;
using System.Text;

namespace CrossCarrier.Utilities
{
    public static class ClaimsUtilities
    {
        public const string AllClaims = "All Claims";
        /// <summary>
        /// Bucket labels from newest to oldest; categorizeClaimsDictionary uses these exact strings
        /// as its keys.
        /// </summary>
        public static string[] timePeriod = { "Last 30 Days", "Last 60 Days", "Last 6 Months", "Over 6 Months" };

        /// <summary>
        /// Eight options: the all-claims entry, two of the three claim types and all five
        /// designations, each matching a constant filterClaimList checks.
        /// </summary>
        public static List<string> getFilterList()
        {
            return new List<string> { AllClaims,
                                        ClaimType.Medical,
                                        ClaimType.Pharmacy,
                                        ClaimDesignation.Watched,
                                        ClaimDesignation.MarkedAsPaid,
                                        ClaimDesignation.Noted,
                                        ClaimDesignation.AllManaged,
                                        ClaimDesignation.YouMayOwe };
        }

        /// <summary>
        /// Starts with "All", then adds each distinct non-null Location in first-seen order; a
        /// claim whose Location is "All" adds nothing.
        /// </summary>
        public static List<string> getLocationsFromClaimsList(List<Claim> claimsList)
        {
            var locationStringSet = new List<string>();
            locationStringSet.Add("All");

            foreach (var claim in claimsList)
            {
                if (claim.Location != null && !locationStringSet.Contains(claim.Location))
                {
                    locationStringSet.Add(claim.Location);
                }
            }
            return locationStringSet;
        }

        /// <summary>
        /// Keyed on ClaimCountry rather than Location; each option has a "name" and a "selected"
        /// flag, and every entry starts with selected set to "true".
        /// </summary>
        public static List<Dictionary<string, string>> getLocationDictionariesFromClaimsList(List<Claim> claimsList)
        {
            var locationDictionaryList = new List<Dictionary<string, string>>();
            locationDictionaryList.Add(new Dictionary<string, string> { { "name", "ALL LOCATIONS" }, { "selected", "true" } });

            foreach (var claim in claimsList)
            {
                if (claim.ClaimCountry != null && !locationDictionaryList.Any(x => x["name"] == claim.ClaimCountry))
                {
                    locationDictionaryList.Add(new Dictionary<string, string> { { "name", claim.ClaimCountry }, { "selected", "true" } });
                }
            }
            return locationDictionaryList;
        }

        /// <summary>
        /// Resolves the filter in three tiers: claim type, then designation, then member name as a
        /// key into memberClaimsDictionary.
        /// </summary>
        public static List<Claim> filterClaimList(List<Claim> unfilteredClaimList, string selectedFilter, Dictionary<string, List<Claim>> memberClaimsDictionary)
        {
            var filterdClaimList = new List<Claim>();

            var claimTypeStringSet = new List<string>(ClaimType.AsArray);
            var claimDesignationStringSet = new List<string>(ClaimDesignation.AsArray);

            // Returns the caller's own list, not a new one, so changes to the result affect the
            // input.
            if (selectedFilter.Equals(ClaimsUtilities.AllClaims)) { return unfilteredClaimList; }

            foreach (var claim in unfilteredClaimList)
            {
                // Compares against GetClaimTypeForDisplay, so the filter must equal that display
                // value, e.g. "Pharmacy".
                if (claimTypeStringSet.Contains(selectedFilter))
                {
                    if (claim.GetClaimTypeForDisplay().Equals(selectedFilter))
                    {
                        filterdClaimList.Add(claim);
                    }
                }
                else if (claimDesignationStringSet.Contains(selectedFilter))
                {
                    switch (selectedFilter)
                    {
                        case ClaimDesignation.YouMayOwe:
                            // Needs a status that is not pending and AmountBilled above zero; a
                            // claim billed 0 is left out.
                            if (claim.StatusNotPending() && claim.AmountBilled > 0)
                            {
                                filterdClaimList.Add(claim);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Any other string is taken as a member name, and that member's list is
                    // returned directly; a missing name throws KeyNotFoundException. With an empty
                    // claim list the loop never runs, so an empty list comes back instead.
                    return memberClaimsDictionary[selectedFilter];
                }
            }
            return filterdClaimList;
        }

        public static Dictionary<string, List<Claim>> categorizeClaimsDictionary(List<Claim> unsortedClaimsList)
        {
            var categoriesDictionary = new Dictionary<string, List<Claim>>();

            // Creating all four buckets first means every key exists even when empty, so callers
            // can index without checking.
            categoriesDictionary.Add(timePeriod[0], new List<Claim>());
            categoriesDictionary.Add(timePeriod[1], new List<Claim>());
            categoriesDictionary.Add(timePeriod[2], new List<Claim>());
            categoriesDictionary.Add(timePeriod[3], new List<Claim>());

            // Example: a claim served 45 days ago is older than thirtyDaysAgo and newer than
            // sixtyDaysAgo, so it lands in "Last 60 Days".
            DateTime thirtyDaysAgo = DateTime.Now.AddDays(-30);
            DateTime sixtyDaysAgo = DateTime.Now.AddDays(-60);
            DateTime sixMonthsAgo = DateTime.Now.AddMonths(-6);

            foreach (Claim claim in unsortedClaimsList)
            {
                if (claim.DateOfService > thirtyDaysAgo)
                {
                    categoriesDictionary[timePeriod[0]].Add(claim);
                }
                else if (claim.DateOfService < thirtyDaysAgo && claim.DateOfService > sixtyDaysAgo)
                {
                    categoriesDictionary[timePeriod[1]].Add(claim);
                }
                else if (claim.DateOfService < sixtyDaysAgo && claim.DateOfService > sixMonthsAgo)
                {
                    categoriesDictionary[timePeriod[2]].Add(claim);
                }
                else if (claim.DateOfService < sixMonthsAgo)
                {
                    categoriesDictionary[timePeriod[3]].Add(claim);
                }
            }
            return categoriesDictionary;
        }

        /// <summary>
        /// Returns the first key in enumeration order whose list contains the claim, or an empty
        /// string when none does.
        /// </summary>
        public static string getMemberName(Claim claim, Dictionary<string, List<Claim>> memberClaimsDictionary)
        {
            var MemberName = "";
            foreach (var pair in memberClaimsDictionary)
            {
                // Matching depends on how Claim defines equality, since Contains uses it.
                if (memberClaimsDictionary[pair.Key].Contains(claim))
                {
                    MemberName = pair.Key;
                    break;
                }
            }
            return MemberName;
        }

        /// <summary>
        /// Example: "123456789" has length 9, so indexes 0 to 4 become 'x', giving "xxxxx6789";
        /// four or fewer characters come back unchanged.
        /// </summary>
        public static string obfuscatedString(string oldString)
        {
            var plainText = new StringBuilder(oldString);

            // Obfuscate all but the last 4 characters
            if (plainText.Length > 4)
            {
                for (int i = 0; i < plainText.Length - 4; i++)
                {
                    plainText[i] = 'x';
                }
            }
            return plainText.ToString();
        }

        /// <summary>
        /// AsArray decides that filterClaimList treats a filter as a type; Behavioral is in it
        /// though getFilterList does not offer it.
        /// </summary>
        public static class ClaimType
        {
            public const string Medical = "Medical";
            public const string Pharmacy = "Pharmacy";
            public const string Behavioral = "Behavioral";
            public static readonly string[] AsArray = { Medical, Pharmacy, Behavioral };
        }

        /// <summary>
        /// AsArray decides that filterClaimList treats a filter as a designation rather than a
        /// member name.
        /// </summary>
        public static class ClaimDesignation
        {
            public const string Watched = "Watched";
            public const string MarkedAsPaid = "Marked As Paid";
            public const string Noted = "Noted";
            public const string AllManaged = "All Managed";
            public const string YouMayOwe = "You May Owe";
            public static readonly string[] AsArray = { Watched, MarkedAsPaid, Noted, AllManaged, YouMayOwe };
        }

        public static class ClaimStatus
        {
            public const string InProcess = "In Process";
            public const string Paid = "Paid";
            public const string Payable = "Payable";
            public const string Processed = "Processed";
            public const string ProcessedAbrev = "P";
        }
    }
}

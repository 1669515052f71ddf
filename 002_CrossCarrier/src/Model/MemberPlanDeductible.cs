/*
 * Models a coverage response whose medical and dental parts carry deductible and out-of-pocket
 * accumulators, per family tier and per member tier. getMemberPlans flattens one plan into a
 * display list, putting a synthetic "Family" entry first when family tiers exist; getNameList
 * builds labels for it. Tier and Family derive their CoverageType from their name through
 * GetCoverageTypeForName. GetCoverageTypes collects those types, and GetTitleOfNetwork turns them
 * into localized headings. Both the international mapping and the network headings depend on
 * whether the shared configuration reports a global user.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Xml.Serialization;
using System.Text;
using CrossCarrier.Utilities;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;

namespace CrossCarrier.Model
{
    public class CoverageResponse
    {
        public Vision vision { get; set; }

        /// <summary>
        /// Dental uses the same deductible shape as medical, not the Dental class below.
        /// </summary>
        public MemberPlanDeductible dental { get; set; }
        public MemberPlanDeductible medical { get; set; }

        public CoverageResponse()
        {

        }
    }

    public class MemberPlanDeductible
    {
        [JsonProperty(PropertyName = "message")]
        public string message { get; set; }

        [JsonProperty(PropertyName = "members")]
        public List<PlanMember> members { get; set; }

        [JsonProperty(PropertyName = "family")]
        public List<Family> family { get; set; }

        [JsonProperty(PropertyName = "planType")]
        public string planType { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so Newtonsoft matches it by its own name; nothing in this
        /// file assigns it.
        /// </summary>
        public DashBoardDisplayCoverageTypes CoverageType { get; set; }

        /// <summary>
        /// Returns an empty list when memberPlan is null or has no family tiers and no members.
        /// When family tiers exist, it first adds a PlanMember named "Family", with an empty last
        /// name and dependentSeqNbr. That entry holds one Tier per family entry, copying its
        /// accumulators and name; a null family entry yields a Tier with every field null. Members
        /// are then appended in order, except those that isFamilyOnly reports. Example: 2 family
        /// entries and 3 members, one of them family-only, give 3 entries: Family, then the other
        /// two members.
        /// </summary>
        public static List<PlanMember> getMemberPlans(MemberPlanDeductible memberPlan)
        {
            List<PlanMember> plans = new List<PlanMember>();

            if (memberPlan?.family?.Count > 0)
            {
                PlanMember planFromFamily = new PlanMember();

                Name nameObject = new Name();
                nameObject.firstName = "Family";
                nameObject.lastName = "";

                Demographics demographics = new Demographics();
                demographics.name = nameObject;

                planFromFamily.demographics = demographics;

                var tiers = new List<Tier>();

                planFromFamily.dependentSeqNbr = "";

                for (var i = 0; i < memberPlan.family.Count; i++)
                {
                    Tier tier = new Tier();

                    tier.oop = memberPlan.family[i]?.oop;
                    tier.deductible = memberPlan.family[i]?.deductible;
                    tier.oopmax2 = memberPlan.family[i]?.oopmax2;
                    tier.copaymax = memberPlan.family[i]?.copaymax;
                    tier.name = memberPlan.family[i]?.name;

                    tiers.Add(tier);
                }

                planFromFamily.tier = tiers;

                plans.Add(planFromFamily);
            }

            if (memberPlan?.members != null)
            {
                foreach (PlanMember planFromMember in memberPlan.members)
                {
                    if (!planFromMember.isFamilyOnly())
                    {
                        plans.Add(planFromMember);
                    }
                }
            }

            return plans;
        }

        /// <summary>
        /// Uses the same order as getMemberPlans, but lists every member, including the family-only
        /// ones getMemberPlans leaves out. Positions therefore line up only when no member is
        /// family-only. Each member's demographics and name must be non-null, since they are
        /// dereferenced directly. A null first or last name becomes empty, leaving a leading or
        /// trailing space.
        /// </summary>
        public static List<string> getNameList(MemberPlanDeductible memberPlan)
        {
            List<string> names = new List<string>();

            if (memberPlan?.family?.Count > 0)
            {
                names.Add("Family");
            }

            if (memberPlan?.members != null)
            {
                foreach (PlanMember planFromMember in memberPlan.members)
                {
                    names.Add(planFromMember.demographics.name.firstName + " " + planFromMember.demographics.name.lastName);
                }
            }
            
            return names;
        }

        /// <summary>
        /// Family tiers take precedence: when any exist, member tiers are not read. Unknown types
        /// are dropped, duplicates removed, and the rest ordered by enum value. The result is a
        /// deferred query, so it reads the lists and the configuration when enumerated. On the
        /// member path, every member's tier list must be non-null for SelectMany.
        /// </summary>
        public IEnumerable<CoverageType2> GetCoverageTypes()
        {
            // Will ignore unknown types

            if (this.family != null && this.family.Count > 0)
            {
                return this.family
                    .Select(f => f.CoverageType)
                    .Where(c => c != CoverageType2.Unknown)
                    .Distinct()
                    .OrderBy(c => c);
            }
            else if (this.members != null && this.members.Count > 0)
            {
                return this.members
                    .SelectMany(m => m.tier)
                    .Select(t => t.CoverageType)
                    .Where(c => c != CoverageType2.Unknown)
                    .Distinct()
                    .OrderBy(c => c);
            }
            else
            {
                return Enumerable.Empty<CoverageType2>();
            }
        }

        /// <summary>
        /// InNetwork and OutOfNetwork use a US-specific resource key for global users and a plain
        /// key otherwise. International and Tier1 share one key. Any other value, Unknown included,
        /// gets the unknown-network string.
        /// </summary>
        public static string GetTitleOfNetwork(CoverageType2 coverageType)
        {
            switch (coverageType)
            {
                case CoverageType2.InNetwork:
                    if (Configuration.Configuration.SharedConfiguration.IsGlobalUser())
                    {
                        return Localization.SharedLocalization.GetString("Dashboard_CoverageUSInNetwork");
                    }
                    else
                    {
                        return Localization.SharedLocalization.GetString("Dashboard_CoverageInNetwork");
                    }
                case CoverageType2.OutOfNetwork:
                    if (Configuration.Configuration.SharedConfiguration.IsGlobalUser())
                    {
                        return Localization.SharedLocalization.GetString("Dashboard_CoverageUSOutOfNet");
                    }
                    else
                    {
                        return Localization.SharedLocalization.GetString("Dashboard_CoverageOutOfNetwork");
                    }
                case CoverageType2.International:
                    return Localization.SharedLocalization.GetString("Dashboard_CoverageInternational");
                case CoverageType2.Tier1:
                    return Localization.SharedLocalization.GetString("Dashboard_CoverageInternational");
                default:
                    return Localization.SharedLocalization.GetString("Dashboard_CoverageUnknownNetwork");
            }
        }

        /// <summary>
        /// Matches case-insensitive substrings, checked in order, and the first match wins. "In
        /// Network" gives InNetwork and "Out of Network" gives OutOfNetwork. A name that contains
        /// "in" anywhere plus "network", such as "Out of Network Inpatient", is taken as InNetwork
        /// because that test runs first.
        /// </summary>
        public static CoverageType2 GetCoverageTypeForName(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return CoverageType2.Unknown;
            }

            if (name.Contains("IN", StringComparison.OrdinalIgnoreCase) && name.Contains("NETWORK", StringComparison.OrdinalIgnoreCase))
            {
                return CoverageType2.InNetwork;
            }

            if (name.Contains("OUT", StringComparison.OrdinalIgnoreCase) && name.Contains("NETWORK", StringComparison.OrdinalIgnoreCase))
            {
                return CoverageType2.OutOfNetwork;
            }

            // "TIER-1" must match the whole name, while "International" may appear anywhere.
            // Either one maps to International only for a global user; otherwise the name falls
            // through to Unknown.
            if (name.Contains("International", StringComparison.OrdinalIgnoreCase) || name.Equals("TIER-1", StringComparison.OrdinalIgnoreCase))
            {
                if (Configuration.Configuration.SharedConfiguration.IsGlobalUser())
                {
                    return CoverageType2.International;
                }
            }

            return CoverageType2.Unknown;
        }
    }

    public class Vision
    {
        public Vision()
        {

        }
    }

    public class Dental
    {
        public Dental()
        {

        }
    }

    public class Name
    {
        [JsonProperty(PropertyName = "firstName")]
        public string firstName { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string lastName { get; set; }

        public Name()
        {

        }
    }

    public class Demographics
    {
        [JsonProperty(PropertyName = "name")]
        public Name name { get; set; }

        public Demographics()
        {

        }
    }

    public class Deductible
    {
        /// <summary>
        /// Deductible, Oop, Oopmax2 and Copaymax share this applied/remaining/maximum shape;
        /// Newtonsoft matches these property names without attributes because its name matching
        /// ignores case.
        /// </summary>
        public decimal applied { get; set; }

        public decimal remaining { get; set; }

        public decimal maximum { get; set; }

        public Deductible()
        {

        }
    }

    public class Oop
    {
        public decimal applied { get; set; }

        public decimal remaining { get; set; }

        public decimal maximum { get; set; }

        public Oop()
        {

        }
    }

    public class Oopmax2
    {
        public decimal applied { get; set; }

        public decimal remaining { get; set; }

        public decimal maximum { get; set; }

        public Oopmax2()
        {

        }
    }

    public class Copaymax
    {
        public decimal applied { get; set; }

        public decimal remaining { get; set; }

        public decimal maximum { get; set; }

        public Copaymax()
        {

        }
    }

    public class Tier
    {
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }

        /// <summary>
        /// Recomputed from name on every read, so it follows the current name and configuration.
        /// </summary>
        public CoverageType2 CoverageType
        {
            get
            {
                return MemberPlanDeductible.GetCoverageTypeForName(name);
            }
        }

        [JsonProperty(PropertyName = "deductible")]
        public Deductible deductible { get; set; }

        [JsonProperty(PropertyName = "oop")]
        public Oop oop { get; set; }

        [JsonProperty(PropertyName = "oopmax2")]
        public Oopmax2 oopmax2 { get; set; }

        [JsonProperty(PropertyName = "copaymax")]
        public Copaymax copaymax { get; set; }

        public Tier()
        {

        }
    }

    public class Family
    {
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }

        /// <summary>
        /// Derived the same way as Tier.CoverageType; GetCoverageTypes reads this one when family
        /// tiers are present.
        /// </summary>
        public CoverageType2 CoverageType
        {
            get
            {
                return MemberPlanDeductible.GetCoverageTypeForName(name);
            }
        }

        [JsonProperty(PropertyName = "deductible")]
        public Deductible deductible { get; set; }

        [JsonProperty(PropertyName = "oop")]
        public Oop oop { get; set; }

        [JsonProperty(PropertyName = "copaymax")]
        public Copaymax copaymax { get; set; }

        [JsonProperty(PropertyName = "oopmax2")]
        public Oopmax2 oopmax2 { get; set; }

        public Family()
        {

        }
    }

    public class RelationshipTypeCode
    {
        [JsonProperty(PropertyName = "code")]
        public string code { get; set; }

        public RelationshipTypeCode()
        {

        }
    }

    /// <summary>
    /// Unlike the accumulator classes, these amounts are typed as strings.
    /// </summary>
    public class Benefit
    {
        [JsonProperty(PropertyName = "serviceTypeName")]
        public string serviceTypeName { get; set; }

        [JsonProperty(PropertyName = "initial")]
        public string initial { get; set; }

        [JsonProperty(PropertyName = "applied")]
        public string applied { get; set; }

        [JsonProperty(PropertyName = "remaining")]
        public string remaining { get; set; }

        public Benefit()
        {

        }
    }

    public class PlanMember
    {
        [JsonProperty(PropertyName = "demographics")]
        public Demographics demographics { get; set; }

        [JsonProperty(PropertyName = "dependentSeqNbr")]
        public string dependentSeqNbr { get; set; }

        [JsonProperty(PropertyName = "gender")]
        public string gender { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so a value missing from the JSON leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "dateOfBirth")]
        public DateTime dateOfBirth { get; set; }

        [JsonProperty(PropertyName = "tier")]
        public List<Tier> tier { get; set; }

        [JsonProperty(PropertyName = "relationshipTypeCode")]
        public RelationshipTypeCode relationshipTypeCode { get; set; }

        [JsonProperty(PropertyName = "benefit")]
        public List<Benefit> benefit { get; set; }

        [JsonProperty(PropertyName = "lifetimeMaxBenefits")]
        public Accumulator lifetimeMaxBenefits { get; set; }

        /// <summary>
        /// True when tier and benefit are both null or empty; getMemberPlans leaves such members
        /// out.
        /// </summary>
        public bool isFamilyOnly()
        {
            return ((tier?.Count ?? 0) == 0 && (benefit?.Count ?? 0) == 0);
        }

        public PlanMember()
        {

        }

        
    }

    public class Accumulator
    {
        [JsonProperty(PropertyName = "applied")]
        public decimal applied { get; set; }

        [JsonProperty(PropertyName = "maximum")]
        public decimal maximum { get; set; }

        [JsonProperty(PropertyName = "remaining")]
        public decimal remaining { get; set; }

        public Accumulator()
        {

        }
    }
}

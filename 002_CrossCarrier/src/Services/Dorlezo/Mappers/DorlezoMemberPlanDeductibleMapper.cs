using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    /// <summary>
    /// The Dorlezo site's benefit amounts as the medical coverage: one plan member per member id,
    /// with an in-network and an out-of-network tier (deductible and out-of-pocket).
    /// </summary>
    public class DorlezoMemberPlanDeductibleMapper : IDorlezoMemberPlanDeductibleMapper
    {
        public CoverageResponse Map(DorlezoBenefitAmountResponse response, DorlezoConfigurationUser user)
        {
            var benefits = response?.Response?.Benefits;
            var inNetwork = benefits?.InNetwork ?? new List<DorlezoBenefitAmountResponse.Benefit>();
            var outOfNetwork = benefits?.OutOfNetwork ?? new List<DorlezoBenefitAmountResponse.Benefit>();
            var members = inNetwork.Concat(outOfNetwork).Select(b => b.MemberId).Distinct().Select(memberId => new PlanMember
            {
                demographics = new Demographics { name = MemberName(memberId, user) },
                tier = new List<Tier>
                {
                    ToTier("IN NETWORK", inNetwork.FirstOrDefault(b => b.MemberId == memberId)),
                    ToTier("OUT OF NETWORK", outOfNetwork.FirstOrDefault(b => b.MemberId == memberId))
                }.Where(t => t != null).ToList()
            }).ToList();

            return new CoverageResponse { medical = new MemberPlanDeductible { members = members } };
        }

        static Name MemberName(string memberId, DorlezoConfigurationUser user)
        {
            if (user == null || memberId == user.MemberId)
            {
                return new Name { firstName = user?.FirstName, lastName = user?.LastName };
            }
            var familyMember = user.FamilyMembers?.FirstOrDefault(f => f.patientId == memberId);
            return new Name { firstName = familyMember?.firstName ?? memberId, lastName = familyMember?.lastName ?? string.Empty };
        }

        static Tier ToTier(string name, DorlezoBenefitAmountResponse.Benefit benefit)
        {
            if (benefit == null) return null;
            return new Tier
            {
                name = name,
                deductible = new Deductible { applied = ToAmount(benefit.DeductibleApplied), remaining = ToAmount(benefit.DeductibleRemaining), maximum = ToAmount(benefit.DeductibleMax) },
                oop = new Oop { applied = ToAmount(benefit.OutOfPockeApplied), remaining = ToAmount(benefit.OutOfPocketRemaining), maximum = ToAmount(benefit.OutOfPocketMax) }
            };
        }

        static decimal ToAmount(string text)
        {
            decimal amount;
            return decimal.TryParse(text?.Replace("$", string.Empty), NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out amount) ? amount : 0m;
        }
    }
}

using System;
using System.Globalization;
using System.Linq;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Mappers
{
    /// <summary>
    /// Claims of the Dorlezo site as the app's claims; amounts and dates arrive as text ("$1,234.56", "MM/dd/yyyy").
    /// </summary>
    public class DorlezoClaimMapper : IDorlezoClaimMapper
    {
        static readonly CultureInfo US = CultureInfo.GetCultureInfo("en-US");

        public ClaimResponse Map(DorlezoClaimsSummaryResponse response)
        {
            var claims = response?.Response?.Claim ?? new DorlezoClaimsSummaryResponse.Claim[0];
            return new ClaimResponse
            {
                claims = claims.Select(c => new Claim
                {
                    ID = c.ClaimId,
                    ClaimType = "Medical", // the site lists its medical claims only (no type until the detail; its filter has no claim types)
                    Provider = c.ProviderName,
                    DateOfService = ToDate(c.DateVisited),
                    AmountBilled = ToAmount(c.AmountBilled),
                    YouMayOwe = ToAmount(c.PatientResponsibility),
                    Status = ToStatus(c.Status),
                    patientFirstName = c.MemberFirstName,
                    patientLastName = c.MemberLastName
                }).ToList()
            };
        }

        public Claim AddDetails(DorlezoClaimDetailResponse response, Claim claim)
        {
            var detail = response?.Response;
            if (detail == null) return claim;
            claim.Provider = detail.Provider ?? claim.Provider;
            claim.ClaimType = detail.Type;
            claim.Status = ToStatus(detail.CurrentStatus) ?? claim.Status;
            claim.DateReceived = ToDate(detail.DateReceived);
            claim.ProcessedDate = ToDate(detail.DatePaid);
            claim.AmountBilled = ToAmount(detail.BilledAmount);
            claim.AllowedAmount = ToAmount(detail.MaxAmount);
            claim.PlanDiscountLabel = Localization.SharedLocalization.GetString("Claims_PlanDiscount");
            claim.PlanDiscount = claim.AllowedAmount > 0 ? claim.AmountBilled - claim.AllowedAmount : 0m;   // none where the site gave no allowed amount (pending, denied)
            claim.amountAppliedToDeductible = ToAmount(detail.DeductibleAmount);
            claim.AmountPaidByPlan = ToAmount(detail.PayAmount);
            claim.YouMayOwe = ToAmount(detail.Responsibility);
            return claim;
        }

        // the site's "Paid" is the app's processed claim
        static string ToStatus(string text)
        {
            return string.Equals(text, "Paid", StringComparison.OrdinalIgnoreCase) ? "Processed" : text;
        }

        static DateTime ToDate(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, US, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
        }

        static decimal ToAmount(string text)
        {
            decimal amount;
            return decimal.TryParse(text?.Replace("$", string.Empty), NumberStyles.Any, US, out amount) ? amount : 0m;
        }
    }
}

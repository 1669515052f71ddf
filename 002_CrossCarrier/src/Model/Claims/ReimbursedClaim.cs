/*
 * Maps one reimbursed claim from JSON. Amounts are doubles and the service date stays as unparsed
 * text; the constants hold the single-letter claim type codes.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model.Claims
{
	public class ReimbursedClaim
	{
		public const string MEDICAL_TYPE = "M";
		public const string DENTAL_TYPE = "D";
		public const string VISION_TYPE = "V";

		[JsonProperty("claimTypeCode")]
		public string ClaimTypeCode {get;set;}

		[JsonProperty("paidCurrency")]
		public string PaidCurrency {get;set;}

		[JsonProperty("paidAmount")]
		public double PaidAmount {get;set;}

		[JsonProperty("fromDateOfService")]
		public string FromDateOfService {get;set;}

		[JsonProperty("paidAmountUSD")]
		public double PaidAmountUSD {get;set;}

		[JsonProperty("uhcgclaimId")]
		public string ZalrozoClaimId {get;set;}

		[JsonProperty("depSeqNbr")]
		public string DepSeqNbr {get;set;}

		/// <summary>
		/// Compares case-sensitively and is true only for the codes D or V; a null, medical or
		/// unknown code gives false.
		/// </summary>
		public bool IsDentalOrVision()
		{
			return ClaimTypeCode == DENTAL_TYPE || ClaimTypeCode == VISION_TYPE;
		}
	}
}

/*
 * Deserializes a saved claim-management record: the note, the follow-up and paid flags, the claim
 * and draft numbers, the service dates as text and the provider name.
 */
using System;
using Newtonsoft.Json;
namespace CrossCarrier.Model
{
	public class ManageClaimResponse
	{
		private string _claimNote;
		[JsonProperty("claimNote")]
		public string ClaimNote{
			get{ return _claimNote;}
			// The null-conditional Trim keeps null as null and removes surrounding whitespace
			// otherwise, so "  note " is stored as "note". This also applies during
			// deserialization, because the setter runs then.
			set{ _claimNote = value?.Trim();}
		}
		[JsonProperty("claimNumber")]
		public string ClaimNumber { get; set; }

		[JsonProperty("draftNumber")]
		public string DraftNumber { get; set; }

		[JsonProperty("followUp")]
		public bool FollowUp { get; set; }

		[JsonProperty("fstSrvcDt")]
		public string FstSrvcDt { get; set; }

		[JsonProperty("lstSrvcDt")]
		public string LstSrvcDt { get; set; }

		[JsonProperty("markPaid")]
		public bool MarkPaid { get; set; }

		[JsonProperty("provNm")]
		public string ProvNm { get; set; }

	}
}

/*
 * Top-level JSON wrapper that holds the list of reimbursements.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model.Claims
{
	public class ReimbursementBase
	{
		[JsonProperty(PropertyName = "reimbursements")]
		public List<Reimbursement> Reimbursements { get; set;}
	}
}

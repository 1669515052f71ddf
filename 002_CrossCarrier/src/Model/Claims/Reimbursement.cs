/*
 * Maps one reimbursement payment and the claims it covers from JSON, and lets a list of
 * reimbursements be sorted by issue date.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model.Claims
{
	public class Reimbursement : IComparable<Reimbursement>
	{
		[JsonProperty("paymentType")]
		public string PaymentType {get;set;}

		[JsonProperty("paymentRefNum")]
		public string PaymentRefNum {get;set;}

		[JsonProperty("paidCurrency")]
		public string PaidCurrency {get;set;}

		[JsonProperty("issueDate")]
		public string IssueDate {get;set;}

		[JsonProperty("paidAmount")]
		public double PaidAmount {get;set;}

		[JsonProperty("paidAmountUSD")]
		public double PaidAmountUSD {get;set;}

		[JsonProperty("reimbursedClaims")]
		public List<ReimbursedClaim> ReimbursedClaims { get; set;}

		/// <summary>
		/// Compares the other item's date to this one's rather than the reverse, so List.Sort puts
		/// the latest issue date first. Both IssueDate strings go through DateTime.Parse, which
		/// throws on null or unparseable text.
		/// </summary>
		public int CompareTo(Reimbursement reimbursement)
		{
			var targetDate = DateTime.Parse(this.IssueDate);
			var anotherDate = DateTime.Parse(reimbursement.IssueDate);
			return anotherDate.CompareTo(targetDate);
		}
	}
}

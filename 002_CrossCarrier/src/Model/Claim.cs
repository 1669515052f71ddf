/*
 * Maps claim-lookup JSON into objects through Newtonsoft property names and chooses which claims
 * to show. ClaimResponse carries the deserialized claim list with warnings and a message.
 * GetProperClaims cuts that list to at most three claims based on the shared configuration's user:
 * an IsCandSUser user gets the first three as received, and anyone else gets only claims whose
 * patient first and last names match the user's. Claim adds string checks on ClaimType and Status
 * and an EOB filter over its document list, and the other classes mirror the nested JSON objects a
 * claim contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using CrossCarrier.Utilities;

namespace CrossCarrier.Model
{
	/// <summary>
	/// Wrapper for one claim-lookup reply; claims is the source list that GetProperClaims filters.
	/// </summary>
	public class ClaimResponse
	{
		/// <summary>
		/// Starts both lists empty, so a newly built response reports zero claims and warnings
		/// instead of null.
		/// </summary>
		public ClaimResponse ()
		{
			claims = new List<Claim> ();
			warnings = new List<string> ();
		}
		public List<Claim> claims { get; set; }
		public List<String> warnings { get; set; }
		public String message { get; set; }

		/// <summary>
		/// Returns at most three claims in their received order. It returns an empty list when the
		/// user has no first or last name, when any claim or claim name is missing, or when
		/// anything throws. For example, with a user named Ana Lee and claims for ANA LEE, Ben Lee
		/// and ana lee, the first and third are returned, because names are compared after ToLower.
		/// </summary>
		public List<Claim> GetProperClaims()
		{
			try
			{
				// This branch applies no name check; if claims is null, Take throws and the catch
				// returns an empty list.
				if (Configuration.Configuration.SharedConfiguration.IsCandSUser()) {
					return claims.Take (3).ToList ();
				} else {
					// This local list shadows the claims property, so this.claims below is the
					// received list and claims is the empty fallback.
					var claims = new List<Claim> ();
					if (this.claims != null
					    && Configuration.Configuration.SharedConfiguration.User?.FirstName != null
					    && Configuration.Configuration.SharedConfiguration.User?.LastName != null) {
						// One null claim, or one claim with a null patient name, makes the whole
						// result empty rather than just skipping that claim. This check also keeps
						// the ToLower calls in the Where below from meeting null.
						foreach (var claim in this.claims) {
							if (claim?.patientFirstName == null || claim?.patientLastName == null)
							{
								return claims;
							}
						}
						// Both first and last name must match; Take(3) stops after the third
						// match.
						return this.claims.Where (c => c.patientFirstName.ToLower () == Configuration.Configuration.SharedConfiguration.User.FirstName.ToLower () && c.patientLastName.ToLower () == Configuration.Configuration.SharedConfiguration.User.LastName.ToLower ()).Take(3).ToList ();
					}
					return claims;
				}

			}
			catch (Exception)
			{
				// Any exception, such as a null claims list in the branch above, ends as an empty
				// list, so callers get a list rather than null.
				return new List<Claim>();
			}
		}
	}
	/// <summary>
	/// One claim as the JSON gives it. When a key is absent, string fields stay null, numbers stay
	/// zero and dates stay DateTime.MinValue. The helper methods below call ToLower, so they need
	/// ClaimType, Status and each documentType to be present.
	/// </summary>
	public class Claim
	{
		public Claim ()
		{

		}

		public enum ClaimStatusType
		{
			Payable,
			Paid,
			Pending
		}

		[JsonProperty(PropertyName = "allowedAmount")]
		public decimal AllowedAmount { get; set; }

		[JsonProperty(PropertyName = "allowedAmountCurrency")]
		public string AllowedAmountCurrency { get; set; }

		[JsonProperty(PropertyName = "id")]
		public string ID { get; set; }

		[JsonProperty(PropertyName = "patientAccountId")]
		public string PatientAccountId { get; set; }

		[JsonProperty(PropertyName = "status")]
		public string Status { get; set; }

		[JsonProperty(PropertyName = "claimType")]
		public string ClaimType { get; set; }

		[JsonProperty(PropertyName = "planDiscountLabel")]
		public string PlanDiscountLabel { get; set; }

		[JsonProperty(PropertyName = "lastDateOfService")]
		public DateTime LastDateOfService { get; set; }

		[JsonProperty(PropertyName = "dateOfService")]
		public DateTime DateOfService { get; set; }

		[JsonProperty(PropertyName = "dateReceived")]
		public DateTime DateReceived { get; set; }

		[JsonProperty(PropertyName = "processedDate")]
		public DateTime ProcessedDate { get; set; }

		[JsonProperty(PropertyName = "location")]
		public string Location { get; set; }

		[JsonProperty(PropertyName = "amountBilled")]
		public decimal AmountBilled { get; set; }

		[JsonProperty(PropertyName = "amountBilledCurrency")]
		public string amountBilledCurrency { get; set; }

		[JsonProperty(PropertyName = "amountBilledInOriginalCurrency")]
		public string amountBilledInOriginalCurrency { get; set; }

		[JsonProperty(PropertyName = "provider")]
		public string Provider { get; set; }

		[JsonProperty(PropertyName = "relatedClaimInformation")]
		public List<relatedClaimInformation> relatedClaimInformation { get; set; }

		[JsonProperty(PropertyName = "planDiscount")]
		public decimal PlanDiscount { get; set; }

		/// <summary>
		/// Nullable, so a missing or null youMayOwe stays null and can be told apart from a real
		/// zero, unlike the plain decimal amounts.
		/// </summary>
		[JsonProperty(PropertyName = "youMayOwe")]
		public decimal? YouMayOwe { get; set; }

		[JsonProperty(PropertyName = "amountPaidByYou")]
		public decimal? AmountPaidByYou { get; set; }

		[JsonProperty(PropertyName = "claimCountry")]
		public string ClaimCountry { get; set; }

		[JsonProperty(PropertyName = "claimKey")]
		public string ClaimKey { get; set; }

		[JsonProperty(PropertyName = "claimPaymentTransactionType")]
		public List<string> claimPaymentTransactionType { get; set; }

		[JsonProperty(PropertyName = "claimReference")]
		public string ClaimReference { get; set; }

		[JsonProperty(PropertyName = "amountPaidByPlan")]
		public decimal AmountPaidByPlan { get; set; }

		[JsonProperty(PropertyName = "amountAppliedToDeductible")]
		public decimal amountAppliedToDeductible { get; set; }

		[JsonProperty(PropertyName = "notes")]
		public string Notes { get; set; }

		/// <summary>
		/// Read from the JSON key spelled dentailClaimDetail; a reply that uses any other key name
		/// leaves this property null.
		/// </summary>
		[JsonProperty(PropertyName = "dentailClaimDetail")]
		public DentalClaimDetail dentalClaimDetail { get; set; }

		[JsonProperty(PropertyName = "rxClaimDetail")]
		public RxClaimDetail rxClaimDetail { get; set; }

        [JsonProperty(PropertyName = "rxAcumMessage")]
        public string rxAcumMessage { get; set; }

        [JsonProperty(PropertyName = "medicalClaimDetail")]
		public MedicalClaimDetail medicalClaimDetail { get; set; }

		[JsonProperty(PropertyName = "patientFirstName")]
		public string patientFirstName { get; set; }

		[JsonProperty(PropertyName = "patientLastName")]
		public string patientLastName { get; set; }

		[JsonProperty(PropertyName = "planId")]
		public string planId { get; set; }

		[JsonProperty(PropertyName = "serviceLineItems")]
		public List<ServiceLineItem> serviceLineItems { get; set; }

		[JsonProperty(PropertyName = "documentInfo")]
		public List<ClaimDocumentInfo> documentInfoList { get; set; }

		[JsonProperty(PropertyName = "visionClaimDetail")]
		public VisionClaimDetail visionClaimDetail { get; set; }

		[JsonProperty(PropertyName = "fsaPaidToProvider")]
		public decimal fsaPaidToProvider { get; set; }

		[JsonProperty(PropertyName = "hraPaidToProvider")]
		public decimal hraPaidToProvider { get; set; }

		[JsonProperty(PropertyName = "totalAmtPaidToProvider")]
		public decimal totalAmtPaidToProvider { get; set; }

		/// <summary>
		/// Joins first and last name with one space; a null part becomes empty, so a missing last
		/// name gives "Ana " with a trailing space.
		/// </summary>
		public string PatientFullName(){
			return String.Format ("{0} {1}", this.patientFirstName, this.patientLastName);

		}

		/// <summary>
		/// Reports behavioral claims as MEDICAL and passes every other type through the ToTitleCase
		/// extension. The check is case-insensitive, so "Behavioral" also maps to MEDICAL.
		/// </summary>
		public string GetClaimTypeForDisplay() {

			if(ClaimType.ToLower() == "behavioral"){
				return "MEDICAL";
			}else{
				return ClaimType.ToTitleCase ();
			}
		}

		/// <summary>
		/// Status is already a string, so this returns it unchanged; a null Status throws.
		/// </summary>
		public string GetClaimStatusAsString()
		{
			return Status.ToString ();
		}

		public bool IsAccumRxClaim() {
			return ClaimType.ToLower() == "accumrx";
		}

		public bool IsBehavioralClaim ()
		{
			return ClaimType.ToLower () == "behavioral";
		}

		public bool IsMedicalClaim ()
		{
			return ClaimType.ToLower () == "medical";
		}

		public bool IsDentalClaim ()
		{
			return ClaimType.ToLower () == "dental";
		}

		/// <summary>
		/// Either rx or prescription, in any letter case, counts here.
		/// </summary>
		public bool IsRxClaim ()
		{
			return ClaimType.ToLower () == "rx" || ClaimType.ToLower () == "prescription";
		}

		/// <summary>
		/// Any status other than pending, in any letter case, returns true, including an empty
		/// string.
		/// </summary>
		public bool StatusNotPending ()
		{
			return Status.ToLower () != "pending";
		}

		/// <summary>
		/// Returns the documents whose type is eob in any letter case. A null or empty list gives
		/// an empty result. A null documentType anywhere throws inside the filter, and the catch
		/// also returns an empty list.
		/// </summary>
		public List<ClaimDocumentInfo> GetEOBDocumentInfo(){
			var documentInfo = new List<ClaimDocumentInfo>();
			try
			{
				// The ?. makes a null list compare as null, which is not greater than zero, so no
				// filtering is attempted.
				if (documentInfoList?.Count() > 0){
					return documentInfoList.Where(c => c.documentType.ToLower() == "eob").ToList();
				}
				return documentInfo;
			}
			catch (Exception)
			{
				return documentInfo;
			}
		}
	}

	/// <summary>
	/// Payment details from a related claim record. Amounts arrive as strings rather than decimals,
	/// and the four breakdown objects share one shape: converted amount, USD amount and converted
	/// currency.
	/// </summary>
	public class relatedClaimInformation
	{
		[JsonProperty(PropertyName="billedAmount")]
		public string billedAmount { get; set; }	

		[JsonProperty(PropertyName="coInsurance")]
		public CoInsurance coInsurance { get; set; }	

		[JsonProperty(PropertyName="coPay")]
		public CoPay coPay { get; set; }	

		[JsonProperty(PropertyName="deductable")]
		public Deductable deductable { get; set; }	

		[JsonProperty(PropertyName="draftNumber")]
		public string draftNumber { get; set; }	

		[JsonProperty(PropertyName="icn")]
		public string icn { get; set; }	

		[JsonProperty(PropertyName="notCovered")]
		public NotCovered notCovered { get; set; }	

		[JsonProperty(PropertyName="paidAmount")]
		public string paidAmount { get; set; }	

		[JsonProperty(PropertyName="paidAmountUsd")]
		public string paidAmountUsd { get; set; }	

		[JsonProperty(PropertyName="paidCurrency")]
		public string paidCurrency { get; set; }	

		[JsonProperty(PropertyName="payTo")]
		public string payTo { get; set; }	

		[JsonProperty(PropertyName="planDiscount")]
		public string planDiscount { get; set; }	

		[JsonProperty(PropertyName="claimProcessedDate")] 
		public DateTime claimProcessedDate { get; set; }

		[JsonProperty(PropertyName="paymentType")]
		public string paymentType { get; set; }
	}

	public class ClaimDocumentInfo
	{
		[JsonProperty(PropertyName="documentKey")]
		public string documentKey { get; set; }	

		[JsonProperty(PropertyName="documentType")]
		public string documentType { get; set; }	

		[JsonProperty(PropertyName="claimType")]
		public string claimType { get; set; }	

		[JsonProperty(PropertyName="documentId")]
		public string documentId { get; set; }	
	}

	/// <summary>
	/// Has the same three string fields as CoPay, Deductable and NotCovered: the amount in the
	/// converted currency, the USD amount, and the converted currency.
	/// </summary>
	public class CoInsurance
	{
		[JsonProperty(PropertyName="amountConverted")]
		public string amountConverted { get; set; }	

		[JsonProperty(PropertyName="amountUsd")]
		public string amountUsd { get; set; }	

		[JsonProperty(PropertyName="convertedCurrency")]
		public string convertedCurrency { get; set; }	
	}

	public class CoPay
	{
		[JsonProperty(PropertyName="amountConverted")]
		public string amountConverted { get; set; }	

		[JsonProperty(PropertyName="amountUsd")]
		public string amountUsd { get; set; }	

		[JsonProperty(PropertyName="convertedCurrency")]
		public string convertedCurrency { get; set; }	
	}

	public class Deductable
	{
		[JsonProperty(PropertyName="amountConverted")]
		public string amountConverted { get; set; }	

		[JsonProperty(PropertyName="amountUsd")]
		public string amountUsd { get; set; }	

		[JsonProperty(PropertyName="convertedCurrency")]
		public string convertedCurrency { get; set; }	
	}

	public class NotCovered
	{
		[JsonProperty(PropertyName="amountConverted")]
		public string amountConverted { get; set; }	

		[JsonProperty(PropertyName="amountUsd")]
		public string amountUsd { get; set; }	

		[JsonProperty(PropertyName="convertedCurrency")]
		public string convertedCurrency { get; set; }	
	}

	/// <summary>
	/// cost holds whole numbers only, while quantity accepts fractions.
	/// </summary>
	public class RxClaimDetail
	{
		[JsonProperty(PropertyName = "cost")]
		public int cost { get; set; }

		[JsonProperty(PropertyName = "filled")]
		public string filled { get; set; }

		[JsonProperty(PropertyName = "medicationName")]
		public string medicationName { get; set; }

		[JsonProperty(PropertyName = "prescribedBy")]
		public string prescribedBy { get; set; }

		[JsonProperty(PropertyName = "quantity")]
		public double quantity { get; set; }

		[JsonProperty(PropertyName = "rxNumber")]
		public string rxNumber { get; set; }
	}

	public class DentalClaimDetail
	{
		 [JsonProperty(PropertyName="numberOfTeeth")]
		public int numberOfTeeth { get; set; }
	}

	/// <summary>
	/// Medical-specific part of a claim: billing providers, payments with their check draft
	/// numbers, manage-claim flags and the physician name.
	/// </summary>
	public class MedicalClaimDetail
	{
		[JsonProperty(PropertyName = "billingProviders")]
		public List<BillingProvider> billingProviders { get; set; }

		[JsonProperty(PropertyName="claimPayments")]
		public List<ClaimPayment> claimPayments { get; set; }

		[JsonProperty(PropertyName="manageClaim")]
		public List<ClaimSummaryManageClaim> manageClaim { get; set; }

		[JsonProperty(PropertyName="physician")]
		public string physician { get; set; }
	}

	public class ClaimSummaryManageClaim
	{
		[JsonProperty(PropertyName="claimNoteIndicator")]
		public bool claimNoteIndicator { get; set; }	

		[JsonProperty(PropertyName="followUpIndicator")]
		public bool followUpIndicator { get; set; }	

		[JsonProperty(PropertyName="markPaidIndicator")]
		public bool markPaidIndicator { get; set; }	
	}

	/// <summary>
	/// One billed service on a claim. Its amounts are doubles and its dates are strings as
	/// received, unlike the decimal and DateTime fields on Claim.
	/// </summary>
	public class ServiceLineItem
	{
		[JsonProperty(PropertyName="amountAppliedToDeductible")]
		public double amountAppliedToDeductible { get; set; }	

		[JsonProperty(PropertyName="amountBilled")]
		public double amountBilled { get; set; }	

		[JsonProperty(PropertyName="benefitType")]
		public string benefitType { get; set; }	

		[JsonProperty(PropertyName="claimPaidDate")]
		public string claimPaidDate { get; set; }

		[JsonProperty(PropertyName="descriptionOfService")]
		public string descriptionOfService { get; set; }	

		[JsonProperty(PropertyName="draftNumber")]
		public string draftNumber { get; set; }	

		[JsonProperty(PropertyName="planDiscount")]
		public double planDiscount { get; set; }	

		[JsonProperty(PropertyName="procedureCode")]
		public OwlCodeDesc procedureCode { get; set; }	

		[JsonProperty(PropertyName="serviceCode")]
		public OwlCodeDesc serviceCode { get; set; }	

		[JsonProperty(PropertyName="serviceLineId")]
		public string serviceLineId { get; set; }	

		[JsonProperty(PropertyName="serviceRemarkCd")]
		public List<OwlCodeDesc> serviceRemarkCd { get; set; }	

		[JsonProperty(PropertyName="serviceType")]
		public string serviceType { get; set; }	

		[JsonProperty(PropertyName="startDate")]
		public string startDate { get; set; }	

		[JsonProperty(PropertyName="stopDate")]
		public string stopDate { get; set; }	
	}

	public class VisionClaimDetail
	{
		[JsonProperty(PropertyName="numberOfEyes")]
		public int numberOfEyes{ get; set; }	
	}

	public class BillingProvider
	{
		[JsonProperty(PropertyName="firstName")]
		public string firstName { get; set; }

		[JsonProperty(PropertyName="lastName")]
		public string lastName { get; set; }

		[JsonProperty(PropertyName="mpin")]
		public string mpin { get; set; }

		[JsonProperty(PropertyName="npi")]
		public string npi { get; set; }

		[JsonProperty(PropertyName="organizationName")]
		public string organizationName { get; set; }

		[JsonProperty(PropertyName="tin")]
		public string tin { get; set; }
	}

	public class ClaimPayment
	{
		[JsonProperty(PropertyName="checkPayment")]
		public CheckPayment checkPayment { get; set; }
	}

	public class CheckPayment
	{
		[JsonProperty(PropertyName="draftNumber")]
		public string draftNumber { get; set; }
	}

	/// <summary>
	/// Code and description pair reused for procedure, service and remark codes.
	/// </summary>
	public class OwlCodeDesc
	{
		[JsonProperty(PropertyName="code")]
		public string code { get; set; }

		[JsonProperty(PropertyName="desc")]
		public string desc { get; set; }	
	}
}

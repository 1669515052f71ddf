/*
 * Describes a plan member deserialized from JSON, with Gender and Relationship read and written by
 * enum name. The member's plans, accounts, prescriptions, claims and orders are kept in public
 * lists. The plain getters hand back those stored lists. The claim getters instead build new lists
 * typed as Claim.
 */
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Model
{
	using System.Collections.Generic;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;
	using CrossCarrier.Utilities;
	using CrossCarrier.Enums;

	public class Member
	{
		public Member()
		{
		}

		public string ID { get; set; }
		public string GroupID { get; set; }
		public string SubscriberMemberID { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Dob { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public GenderType Gender { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public RelationshipType Relationship { get; set; }
		public string PrimaryCareProviderName { get; set; }
		public string PrimaryCareProviderPhone { get; set; }

		public List<Plan> _plans { get; set; }
		public List<Prescription> _prescriptions { get; set; }
		public List<FinancialAccount> _accounts { get; set; }
		public List<ClaimRx> _claimsRx { get; set; }
		public List<ClaimMedical> _claimsMedical { get; set; }
		public List<ClaimBehavioral> _claimsBehavioral { get; set; }
		public List<ClaimAccumRx> _claimsAccumRx { get; set; }

		public List<RxOrder> _rxOrders { get; set; }

		/// <summary>
		/// True when SubscriberMemberID is null or empty, so a member without a linked subscriber
		/// ID counts as the subscriber.
		/// </summary>
		public bool IsSubscriber()
		{
			return string.IsNullOrEmpty(SubscriberMemberID);
		}

		// For display purposes only
		public string FullName()
		{
			return string.Format("{0} {1}", FirstName, LastName);
		}

		public List<RxOrder> GetRxOrder()
		{
			return _rxOrders;
		}

		public List<FinancialAccount> GetAccounts()
		{
			return this._accounts;
		}

		public List<Plan> GetPlans()
		{
			return this._plans;
		}

		public List<Prescription> GetPrescriptions()
		{
			return this._prescriptions;
		}

		/// <summary>
		/// First replaces any null claim list on the member itself with an empty one. It then joins
		/// Rx, medical, behavioral and accumulated-Rx claims, in that order, into a new list.
		/// OfType keeps only Claim instances and drops null entries.
		/// </summary>
		public List<Claim> GetClaims()
		{
			if (_claimsRx == null) {
				_claimsRx = new List<ClaimRx> ();
			}

			if (_claimsMedical == null) {
				_claimsMedical = new List<ClaimMedical> ();
			}

			if (_claimsBehavioral == null) {
				_claimsBehavioral = new List<ClaimBehavioral> ();
			}

			if (_claimsAccumRx == null) {
				_claimsAccumRx = new List<ClaimAccumRx> ();
			}

			var resultCollection = _claimsRx.OfType<Claim>().Concat(_claimsMedical.OfType<Claim>().Concat(_claimsBehavioral.OfType<Claim>()).Concat(_claimsAccumRx.OfType<Claim>()));
			return resultCollection.ToList<Claim>();
		}

		/// <summary>
		/// Unlike GetClaims, the single-kind getters leave a null field as it is and just return an
		/// empty list for it.
		/// </summary>
		public List<Claim> GetMedicalClaims()
		{
			return (_claimsMedical ?? new List<ClaimMedical>()).OfType<Claim>().ToList<Claim>();
		}

		public List<Claim> GetRxClaims()
		{
			return (_claimsRx ?? new List<ClaimRx>()).OfType<Claim>().ToList<Claim>();
		}

		public List<Claim> GetAccumRxClaims()
		{
			return (_claimsAccumRx ?? new List<ClaimAccumRx>()).OfType<Claim>().ToList<Claim>();
		}

		public List<Claim> GetBehavioralClaims()
		{
			return (_claimsBehavioral ?? new List<ClaimBehavioral>()).OfType<Claim>().ToList<Claim>();
		}
	}
}

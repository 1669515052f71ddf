/*
 * Prescription claim that extends Claim with fill date, pharmacy, cost, payment split and a
 * prescriptions list; the constructor validates and initializes none of them.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	public class ClaimRx : Claim
	{
		public ClaimRx()
		{
		}

		public DateTime LastFilled
		{
			get;
			set;
		}

		public Pharmacy Pharmacy
		{
			get;
			set;
		}

		public decimal Cost
		{
			get;
			set;
		}

		public decimal PaidAtPharmacy
		{
			get;
			set;
		}

		public decimal YourResponsibility
		{
			get;
			set;
		}

		/// <summary>
		/// Starts null because the constructor sets nothing, so callers must assign it before
		/// iterating.
		/// </summary>
		public List<Prescription> prescriptions
		{
			get;
			set;
		}
	 }
}

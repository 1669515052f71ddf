/*
 * Stores a user's claim-filter selections as string lists and uses them to narrow a per-member
 * claim dictionary. filterClaims runs four stages in order: member, date range, claim type, then
 * flagged or managed options. Each stage takes the previous stage's output, and an empty selection
 * list lets everything through. The result is sorted newest first. filterClaimsGlobal applies only
 * the member and country stages and leaves the order unsorted. The add, remove and clear methods
 * change the same lists both filter methods read, so set the selections before filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static CrossCarrier.Localizations.Localization;

namespace CrossCarrier.Model
{
	public class ClaimsFilter
	{
		// numbered as ClaimFilterItem's GROUP_ constants (0 is the "All" row)
		public enum ClaimFilterTypes
		{
			FamilyMember = 1,
			CountryOfService = 2,
			ServiceType = 3,
			FlaggedOptions = 4,
			DateRange = 5
		}

		/// <summary>
		/// Claim-type labels, exposed through TypesOfClaims1. They are matched case-insensitively
		/// against "medical"/"behavioral", "pharmacy"/"prescription" and "dental", and any other
		/// label selects nothing.
		/// </summary>
		private List<string> typesOfClaims = new List<string>();
		/// <summary>
		/// Claims grouped by member name. The entries in memberNames are looked up here as keys.
		/// </summary>
		private Dictionary<string, List<Claim>> memberClaimsDictionary = new Dictionary<string, List<Claim>>();
		private List<string> memberNames = new List<string> ();
		private List<string> flaggedOptions = new List<string> ();
		/// <summary>
		/// Holds localized labels. They are compared with SharedLocalization strings after Trim, so
		/// an entry only takes effect if it equals the current localization's text exactly.
		/// </summary>
		private List<string> dateRangeOptions = new List<string> ();
		private List<string> countryList = new List<string> ();

		public ClaimsFilter ()
		{
		}

		public List<string> TypesOfClaims1 { 
			get {
				return typesOfClaims;
			} 
			set {
				typesOfClaims = value;
			} 
		}

		public List<string> MemberNames { 
			get {
				return memberNames;
			} 
			set {
				memberNames = value;
			} 
		}

		public List<string> FlaggedOptions { 
			get {
				return flaggedOptions;
			} 
			set {
				flaggedOptions = value;
			} 
		}

		public List<string> DateRangeOptions { 
			get {
				return dateRangeOptions;
			} 
			set {
				dateRangeOptions = value;
			} 
		}

		public List<string> CountryList { 
			get {
				return countryList;
			} 
			set {
				countryList = value;
			} 
		}

		public Dictionary<string, List<Claim>> MemberClaimsDictionary { 
			get {
				return memberClaimsDictionary;
			} 
			set {
				memberClaimsDictionary = value;
			} 
		}

		/// <summary>
		/// Builds the result by copying claims into a fresh list at each stage. The lists held by
		/// MemberClaimsDictionary are never modified.
		/// </summary>
		public List<Claim> filterClaims()
		{
			List<Claim> memberClaims = new List<Claim> ();
			List<Claim> dateRangeClaims = new List<Claim> ();
			List<Claim> claimTypeClaims = new List<Claim> ();

			//first filter by member info
			if (memberNames.Count > 0) {
				foreach (string name in memberNames) {
					try{
						// A name that is not a key throws KeyNotFoundException, which is
						// swallowed, so unknown names add no claims. A name listed twice adds that
						// member's claims twice.
						memberClaims.AddRange (MemberClaimsDictionary [name]);
					} catch(Exception) {

					}
				}
			} else {
				// With no member selected, every member's claims are gathered.
				foreach (var member in memberClaimsDictionary) {
					try{
						memberClaims.AddRange (MemberClaimsDictionary [member.Key]);
					} catch(Exception) {

					}
				}
			}

			//next filter off of date
			if (dateRangeOptions.Count > 0) {
				// Each cutoff is computed from DateTime.Now, and a claim counts only if its
				// DateOfService is strictly later than the cutoff.
				DateTime thirtyDaysAgo = DateTime.Now.AddDays (-30);
				DateTime sixtyDaysAgo = DateTime.Now.AddDays (-60);
				DateTime sixMonthsAgo = DateTime.Now.AddMonths (-6);

				// The rolling windows form an if/else-if chain, and the year checks run only when
				// no window matched. Example: with "last 30 days" and "current year" selected, a
				// 45-day-old claim from this year fails the first test and falls through to the
				// year check, so it is kept. The Contains checks keep each claim at most once.
				for (int i = 0; i < memberClaims.Count; i++) {
					Claim claim = memberClaims [i];

					if (dateRangeOptions.Contains (SharedLocalization.GetString ("Claims_LastThirtyDays").Trim ()) && claim.DateOfService > thirtyDaysAgo) {
						if (!dateRangeClaims.Contains (claim))
							dateRangeClaims.Add (claim);
					} else if (dateRangeOptions.Contains (SharedLocalization.GetString ("Claims_LastSixtyDays").Trim ()) && claim.DateOfService > sixtyDaysAgo) {
						if (!dateRangeClaims.Contains (claim))
							dateRangeClaims.Add (claim);
					} else if (dateRangeOptions.Contains (SharedLocalization.GetString ("Claims_LastSixMonths").Trim ()) && claim.DateOfService > sixMonthsAgo) {
						if (!dateRangeClaims.Contains (claim))
							dateRangeClaims.Add (claim);
					} else {
						if (dateRangeOptions.Contains (SharedLocalization.GetString ("Common_CurrentYear").Trim ())) {
							// Both years are compared as strings, which gives the same result as
							// comparing the integer years.
							if (claim.DateOfService.Year.ToString () == DateTime.Now.Year.ToString ()) {
								if (!dateRangeClaims.Contains (claim))
									dateRangeClaims.Add (claim);
							}
						}
						if (dateRangeOptions.Contains (SharedLocalization.GetString ("Common_PreviousYear").Trim ())) {
							if (claim.DateOfService.Year.ToString () == DateTime.Now.AddYears (-1).Year.ToString ()) {
								if (!dateRangeClaims.Contains (claim))
									dateRangeClaims.Add (claim);
							}
						}
					}
				}
			} else {
				// With no date options, every member-stage claim passes on unchanged.
				dateRangeClaims.AddRange (memberClaims);
			}

			//then filter by claims types
			if (typesOfClaims.Count > 0) {
				// Each selected type appends its own matches, and this stage does not remove
				// duplicates. Selecting both "medical" and "behavioral" therefore adds each
				// matching claim twice.
				foreach (string claimType in typesOfClaims) {
					if (claimType.ToLower () == "medical" || claimType.ToLower () == "behavioral") {
						List<Claim> medicalTypeClaims = new List<Claim> ();
						List<Claim> behavioralClaims = new List<Claim> ();
						foreach (Claim claim in dateRangeClaims) {
							// Either label, "medical" or "behavioral", selects claims of both
							// types.
							if (claim.ClaimType.ToLower () == "medical" || claim.ClaimType.ToLower () == "behavioral") {
								medicalTypeClaims.Add (claim);
							}
						}

						medicalTypeClaims.AddRange (behavioralClaims);
						claimTypeClaims.AddRange (medicalTypeClaims);
					} else if (claimType.ToLower () == "pharmacy" || claimType.ToLower () == "prescription") {
						List<Claim> prescriptionTypeClaims = new List<Claim> ();
						foreach (Claim claim in dateRangeClaims) {
							if (claim.ClaimType.ToLower () == "pharmacy" || claim.ClaimType.ToLower () == "prescription") {
								prescriptionTypeClaims.Add (claim);
							}
						}

						claimTypeClaims.AddRange (prescriptionTypeClaims);
					} else if (claimType.ToLower () == "dental") {
						List<Claim> dentalTypeClaims = new List<Claim> ();
						foreach (Claim claim in dateRangeClaims) {
							if (claim.ClaimType.ToLower () == "dental") {
								dentalTypeClaims.Add (claim);
							}
						}
					
						claimTypeClaims.AddRange (dentalTypeClaims);
					}
				}
			} else {
				claimTypeClaims.AddRange (dateRangeClaims);
			}

			// The result is the union of the matches for every option, checked against the
			// type-stage list and de-duplicated. An option that matches none of the known strings
			// contributes nothing.
			if (flaggedOptions.Count > 0) {
				List<Claim> flaggedClaims = new List<Claim> ();
				foreach (string option in flaggedOptions) {
					if (option.ToLower () == "flagged" && option.ToLower () != "all managed") {
						foreach (Claim c in claimTypeClaims) {
							// Only the first manageClaim entry is checked. Claims without
							// medicalClaimDetail are never matched by the managed options.
							if (c.medicalClaimDetail != null && c.medicalClaimDetail.manageClaim [0] != null) {
								if (c.medicalClaimDetail.manageClaim [0].followUpIndicator) {
									if (!flaggedClaims.Contains (c))
										flaggedClaims.Add (c);
								}
							}
						}
					} else if (option.ToLower () == "marked as paid" && option.ToLower () != "all managed") {
						foreach (Claim c in claimTypeClaims) {
							if (c.medicalClaimDetail != null && c.medicalClaimDetail.manageClaim [0] != null) {
								if (c.medicalClaimDetail.manageClaim [0].markPaidIndicator) {
									if (!flaggedClaims.Contains (c))
										flaggedClaims.Add (c);
								}
							}
						}
					} else if (option.ToLower () == "noted" && option.ToLower () != "all managed") {
						foreach (Claim c in claimTypeClaims) {
							if (c.medicalClaimDetail != null && c.medicalClaimDetail.manageClaim [0] != null) {
								if (c.medicalClaimDetail.manageClaim [0].claimNoteIndicator) {
									if (!flaggedClaims.Contains (c))
										flaggedClaims.Add (c);
								}
							}
						}
					} else if (option.ToLower () == "all managed") {
						foreach (Claim c in claimTypeClaims) {
							if (c.medicalClaimDetail != null && c.medicalClaimDetail.manageClaim [0] != null) {
								// Matches a claim if any one of the three indicators is set.
								if (c.medicalClaimDetail.manageClaim [0].markPaidIndicator || c.medicalClaimDetail.manageClaim [0].claimNoteIndicator || c.medicalClaimDetail.manageClaim [0].followUpIndicator)
								if (!flaggedClaims.Contains (c))
									flaggedClaims.Add (c);
							}
						}
					} else if (option.ToLower () == "you may owe") {
						foreach (Claim c in claimTypeClaims) {
							// Counts only medical or dental claims with a YouMayOwe value above
							// zero. A null value is excluded.
							if (c.IsMedicalClaim() || c.IsDentalClaim()) {
								if (c.YouMayOwe.HasValue) {
									if (c.YouMayOwe.Value > 0)
										if (!flaggedClaims.Contains (c))
											flaggedClaims.Add (c);
								}
							}
						}
					}
				}
				// Replaces the type-stage list with the flagged union in place.
				claimTypeClaims.Clear ();
				claimTypeClaims.AddRange (flaggedClaims);
			}

			// The sort is stable, so claims with equal DateOfService keep their earlier relative
			// order.
			return claimTypeClaims.OrderByDescending (n => n.DateOfService).ToList();
		}

		/// <summary>
		/// Unlike filterClaims, there is no try/catch here, so a member name missing from the
		/// dictionary throws. Country matching is exact and case-sensitive, and the result is not
		/// sorted.
		/// </summary>
		public List<Claim> filterClaimsGlobal()
		{
			List<Claim> memberClaims = new List<Claim> ();
			List<Claim> dateRangeClaims = new List<Claim> ();

			//first filter by member info
			if (memberNames.Count > 0) {
				foreach (string name in memberNames) {
					memberClaims.AddRange (MemberClaimsDictionary [name]);
				}
			} else {
				foreach (var member in memberClaimsDictionary) {
					memberClaims.AddRange (MemberClaimsDictionary [member.Key]);
				}
			}

			//next filter off of country
			if (countryList.Count > 0) {
				foreach(Claim claim in memberClaims) {
					if (countryList.Contains (claim.ClaimCountry)) {
						dateRangeClaims.Add (claim);
					}
				}
			} else {
				dateRangeClaims.AddRange (memberClaims);
			}

			return dateRangeClaims;
		}

		public void setAllLocationsChecked() {
		}

		public void addClaim(string claim)
		{
			typesOfClaims.Add (claim);
		}

		public void removeClaim(string claim)
		{
			// List.Remove drops only the first matching entry. A label added twice needs two
			// removals.
			typesOfClaims.Remove (claim);
		}

		public void addMemberNames(string memberName)
		{
			memberNames.Add (memberName);
		}

		public void removeMemberNames(string memberName)
		{
			memberNames.Remove (memberName);
		}

		public void addFlaggedOption(string option)
		{
			flaggedOptions.Add (option);
		}

		public void removeFlaggedOption(string option)
		{
			flaggedOptions.Remove (option);
		}

		public void addDateRange(string date)
		{
			dateRangeOptions.Add (date);
		}

		public void removeDateRange(string date)
		{
			dateRangeOptions.Remove (date);
		}

		public void addCountry(string country)
		{
			countryList.Add (country);
		}

		public void removeCountry(string country)
		{
			countryList.Remove (country);
		}

		public void clearCountryList() {
			countryList.Clear ();
		}

		/// <summary>
		/// Clears all five selection lists. MemberClaimsDictionary, IsAllSelected and the section
		/// lists are left as they are.
		/// </summary>
		public void clearFilter() {
			flaggedOptions.Clear ();
			memberNames.Clear ();
			typesOfClaims.Clear ();
			countryList.Clear ();
			dateRangeOptions.Clear ();
		}

		public bool IsAllSelected { get; set; }

		public List<List<Dictionary<string,string>>> setUpSectionList { get; set;}
		public List<int> sectionsTagList { get; set;}
		public List<string> sectionHeaderNamesList { get; set;}
	}
}

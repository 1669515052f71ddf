/*
 * Deserializes a family-member list and the requested member from JSON. Each member has two checks
 * built on accessLevel, where a null value or "N" denies.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class FamilyMemberResponse
	{
		[JsonProperty("familyMembers")]
		public List<FamilyMember> familyMembers { get; set;}

		[JsonProperty("requestedMember")]
		public FamilyMember requestedMember { get; set;}
			
		public bool HasData()
		{
			// False when the list is null or empty.
			return (this.familyMembers != null && this.familyMembers.Count > 0 );
		}
	}

	public class FamilyMember
	{
		[JsonProperty("accessLevel")]
		public string accessLevel { get; set;}

		[JsonProperty("firstName")]
		public string firstName { get; set;}

		[JsonProperty("lastName")]
		public string lastName { get; set;}

		[JsonProperty("patientId")]
		public string patientId { get; set;}

		[JsonProperty("relationshipCode")]
		public int relationshipCode { get; set;}

		[JsonProperty("relationshipDescription")]
		public string relationshipDescription { get; set;}

		public int localRelationshipUniqueId { get; set;}

		public bool OkForMedicineCabinet()
		{
			// patientId is compared only with string.Empty, so a null patientId still passes.
			return (patientId != string.Empty && accessLevel != null && !accessLevel.Equals("N"));
		}

		public bool IsTheLoggedInUser ()
		{
			// True only when relationshipCode is 1 and accessLevel is set and not "N".
			if (relationshipCode == 1 && accessLevel != null && !accessLevel.Equals("N")) {
				return true;
			}
			return false;
		}
	}

}

/*
 * Holds a member's dependents as deserialized from JSON and can build a combined list that puts
 * the subscriber ahead of them.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	public class DependentResponse
	{
		[JsonProperty(PropertyName="dependents")]
		public List<Dependent> dependents { get; set; }

		/// <summary>
		/// Returns a new list rather than changing dependents: the subscriber built from the
		/// arguments comes first, then every existing dependent in order. When dependents is null,
		/// the result holds only the subscriber.
		/// </summary>
		public List<Dependent> AddSubscriberToDepedentList(
			string inFname, string inLname, System.DateTime inDob, string inDepSeqNo, string inGender, string inRelCode)
		{
			Dependent subscriber = new Dependent ();
			var tempList = new List<Dependent> ();
			subscriber.firstName = inFname;
			subscriber.lastName = inLname;
			subscriber.dateOfBirth = inDob;
			subscriber.dependentSeqNbr = inDepSeqNo;
			subscriber.relationshipTypeCode = inRelCode;
			tempList.Add(subscriber);
			if (dependents != null) {
				tempList.AddRange(dependents);
			}
			return tempList;
		}	
	}
}

/*
 * Maps one dependent from camelCase JSON and finds a dependent in a list by comparing a full-name
 * string against each entry's first and last name joined by a space.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class Dependent
    {
        [JsonProperty(PropertyName = "dateOfBirth")]
        public DateTime dateOfBirth { get; set; }

        [JsonProperty(PropertyName = "dependentSeqNbr")]
        public string dependentSeqNbr { get; set; }

        [JsonProperty(PropertyName = "firstName")]
        public string firstName { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string lastName { get; set; }

        [JsonProperty(PropertyName = "gender")]
        public string gender { get; set; }

        [JsonProperty(PropertyName = "relationshipTypeCode")]
        public string relationshipTypeCode { get; set; }

        public string age { get; set; }

        /// <summary>
        /// Returns the first entry whose "first last" exactly equals inFullName, using a
        /// case-sensitive comparison, or null if none does; for example, "Ann Lee" matches
        /// firstName "Ann" and lastName "Lee", but "ann lee" does not; a null inFullName or list
        /// throws.
        /// </summary>
        public static Dependent GetDependentByNameFromList(string inFullName, List<Dependent> inDependents)
        {
            foreach (Dependent d in inDependents)
            {
                if (inFullName.Equals(d.firstName + " " + d.lastName))
                {
                    return d;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the name in the same format the lookup compares against, so its result can be
        /// passed to GetDependentByNameFromList; a null part becomes empty, so a null firstName
        /// with lastName "Lee" gives " Lee".
        /// </summary>
        public string GetFullName()
        {
            return firstName + " " + lastName;
        }
    }
}

/*
 * Immutable holder for one member's ID card details and a download address, set once through the
 * constructor and read through get-only properties.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CrossCarrier.Enums;

namespace CrossCarrier.Model
{
    public class DorlezoIdCard
    {
        /// <summary>
        /// Stores each argument as given, with no null or range checks.
        /// </summary>
        public DorlezoIdCard(string firstName, string lastName, string memberId, DateTime birthDate, Uri downloadUri)
        {
            FirstName = firstName;
            LastName = lastName;
            MemberId = memberId;
            BirthDate = birthDate;
            DownloadUri = downloadUri;
        }

        public string FirstName { get; }
        public string LastName { get; }
        public string MemberId { get; }
        public DateTime BirthDate { get; }
        public Uri DownloadUri { get; }
    }
}

/*
 * Holds contact-us channel settings that Json.NET deserializes from a "contactUs" array, and looks
 * one up by name. ContactUsConfigurationBase is the root object; GetContactUsConfigurationFromList
 * walks its list in order and returns the first entry whose Name matches, or null when the list is
 * missing or nothing matches. Start time, end time, time zone and days of operation stay raw
 * strings with no parsing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class ContactUsConfiguration
    {
        /// <summary>
        /// Values expected in ContactType; nothing in this file checks ContactType against them.
        /// </summary>
        public const string CONTACT_TYPE_DIRECT = "direct";
        public const string CONTACT_TYPE_EASYCONNECT = "easyconnect";

        [JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "displayName")]
		public string DisplayName { get; set; }

		[JsonProperty(PropertyName="header")]
		public string HeaderTitle { get; set; }

		[JsonProperty(PropertyName="startTime")]
		public string startTime { get; set; }

		[JsonProperty(PropertyName="endTime")]
		public string endTime { get; set; }

        [JsonProperty(PropertyName = "timeZone")]
        public string timeZone { get; set; }

		[JsonProperty(PropertyName="daysOfOperation")]
		public string daysOfOperation { get; set; }

        [JsonProperty(PropertyName="chatAvailability")]
        public bool chatAvailability { get; set; }

		[JsonProperty(PropertyName="number")]
		public string PhoneNumber { get; set; }

		[JsonProperty (PropertyName = "contactType")]
		public string ContactType { get; set; }

		[JsonProperty(PropertyName="clickToChatTopicsList")]
		public List<String> ClickToChatTopicsList { get; set; }

		public ContactUsConfiguration ()
        {
        }

		/// <summary>
		/// Sets every field except chatAvailability and ClickToChatTopicsList, which keep false and
		/// null.
		/// </summary>
		public ContactUsConfiguration (string name, 
			string displayName, string header, string startTime, string endTime, 
			string timeZone, string daysOfOperation, string number, string contactType) {
			this.Name = name;
			this.DisplayName = displayName;
			this.HeaderTitle = header;
			this.startTime = startTime;
			this.endTime = endTime;
			this.timeZone = timeZone;
			this.daysOfOperation = daysOfOperation;
			this.PhoneNumber = number;
			this.ContactType = contactType;
		} 
	}

	public class ContactUsConfigurationBase
	{
		[JsonProperty(PropertyName="contactUs")]
		public List<ContactUsConfiguration> ContactUsObjects { get; set;}
	
		public ContactUsConfigurationBase ()
		{
		}

		public ContactUsConfiguration GetContactUsConfigurationFromList (string configTypeString)
		{
			if (ContactUsObjects != null) {
				foreach (ContactUsConfiguration config in ContactUsObjects) {
					// string.Equals is ordinal and case-sensitive, so duplicate names resolve to
					// the earliest entry. A null configTypeString matches nothing, and an entry
					// with a null Name throws NullReferenceException here.
					if (config.Name.Equals (configTypeString)) {
						return config;
					}
				}
			}

			return null;
		}
	}
}

/*
 * Deserializes a pharmacy search response into providers, each with locations, addresses, hours,
 * languages and services, and turns a provider's first location into display text.
 * GetOperatingHoursString groups days that share the same open and close times. It names each
 * group as a single day, a day range or a comma list, using GetStringForWeekdayCode for the day
 * names. The address and services helpers also read only locations[0], so a provider is shown by
 * its first location.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    /// <summary>
    /// Root of the response; providers stays null if the JSON lacks the key.
    /// </summary>
    public class PharmacySearch
    {
        [JsonProperty(PropertyName = "providers")]
        public List<PharmacySearchProvider> providers { get; set; }
    }

    public class PharmacySearchOtherId
    {
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }
        [JsonProperty(PropertyName = "value")]
        public string value { get; set; }
    }

    public class PharmacySearchAddress
    {
        [JsonProperty(PropertyName = "address1")]
        public string address1 { get; set; }
        [JsonProperty(PropertyName = "address2")]
        public string address2 { get; set; }
        [JsonProperty(PropertyName = "city")]
        public string city { get; set; }
        [JsonProperty(PropertyName = "state")]
        public string state { get; set; }
        [JsonProperty(PropertyName = "zip")]
        public string zip { get; set; }
        [JsonProperty(PropertyName = "addressValidated")]
        public string addressValidated { get; set; }
    }

    /// <summary>
    /// distance, latitude and longitude arrive as strings and are not parsed here.
    /// </summary>
    public class PharmacySearchLocation
    {
        [JsonProperty(PropertyName = "address")]
        public PharmacySearchAddress address { get; set; }
        [JsonProperty(PropertyName = "latitude")]
        public string latitude { get; set; }
        [JsonProperty(PropertyName = "longitude")]
        public string longitude { get; set; }
        [JsonProperty(PropertyName = "distance")]
        public string distance { get; set; }
        [JsonProperty(PropertyName = "phone")]
        public string phone { get; set; }
        [JsonProperty(PropertyName = "ivsCode")]
        public string ivsCode { get; set; }
        [JsonProperty(PropertyName = "outletType")]
        public string outletType { get; set; }
        [JsonProperty(PropertyName = "operatingHours")]
        public List<PharmacySearchOperatingHours> operatingHours { get; set; }
        [JsonProperty(PropertyName = "services")]
        public List<string> services { get; set; }
    }

    /// <summary>
    /// Same fields as PharmacyDefault; the static helpers below take a provider as an argument
    /// rather than using this instance.
    /// </summary>
    public class PharmacySearchProvider
    {
        /// <summary>
        /// A unique identifier for the pharmacy.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string id { get; set; }

        /// <summary>
        /// NPI, personal NPI, NABP, personal NABP
        /// </summary>
        [JsonProperty(PropertyName = "otherIds")]
        public List<PharmacySearchOtherId> otherIds { get; set; }

        /// <summary>
        /// Local, Mail, Specialty, RetailSpecialty, OtherSpecialty Indicates the service type of the pharmacy. Local pharmacies handle traditional prescriptions, retail-specialty being prescriptions that are requested by a manufacturer and sent on demand, mail being prescriptions sent in mail.
        /// </summary>
        [JsonProperty(PropertyName = "providerType")]
        public string providerType { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }
        [JsonProperty(PropertyName = "inNetworkInd")]
        public bool inNetworkInd { get; set; }
        [JsonProperty(PropertyName = "locations")]
        public List<PharmacySearchLocation> locations { get; set; }
        [JsonProperty(PropertyName = "languages")]
        public List<PharmacySearchLanguage> languages { get; set; }
        [JsonProperty(PropertyName = "preferredInd")]
        public bool preferredInd { get; set; }
        [JsonProperty(PropertyName = "preferredSeqno")]
        public string preferredSeqno { get; set; }

        /// <summary>
        /// Builds text such as "9AM - 6PM Mon-Fri, \n10AM - 2PM Sat" from the first location's
        /// hours, and falls back to "Please call for hours." when nothing was produced.
        /// </summary>
        public static string GetOperatingHoursString(PharmacySearchProvider pharmacy)
        {
            var operatingHoursString = string.Empty;
            var sameHoursDifferentday = new Dictionary<string, List<int>>();
            // A missing or empty locations list, or null hours on the first location, becomes an
            // empty list, so the loop runs zero times.
            foreach (var operatingHoursTime in (pharmacy.locations != null && pharmacy.locations.Count > 0 && pharmacy.locations[0].operatingHours != null) ? pharmacy.locations[0].operatingHours : new List<PharmacySearchOperatingHours>())
            {
                string openTime;
                try
                {
                    // DateTime.Parse uses the current culture. Whole hours print as "9AM" and
                    // others as "9:30AM". A parse failure leaves an empty time, so a day with an
                    // unreadable start is still grouped, under a key like " - 6PM".
                    var time = System.DateTime.Parse(operatingHoursTime.start);
					if (time.Minute == 0)
					{
						openTime = time.ToString("htt");
					}
					else
					{
						openTime = time.ToString(@"h\:mmtt");
					}
                }
                catch (System.Exception)
                {
                    openTime = string.Empty;
                }
                string closeTime;
                try
                {
					
                    var time = System.DateTime.Parse(operatingHoursTime.end);
					if (time.Minute == 0)
					{
						closeTime = time.ToString("htt");
					}
					else
					{
						closeTime = time.ToString(@"h\:mmtt");
					}

                }
                catch (System.Exception)
                {
                    closeTime = string.Empty;
                }
                // The open-close text is the grouping key, so days with identical hours collect
                // their weekday codes in one list in the order they were read.
                var keyString = openTime + " - " + closeTime;
                if (sameHoursDifferentday.ContainsKey(keyString))
                {
                    sameHoursDifferentday[keyString].Add(operatingHoursTime.weekdayCode);
                }
                else {
                    var newKeyHours = new List<int>();
                    newKeyHours.Add(operatingHoursTime.weekdayCode);
                    sameHoursDifferentday.Add(keyString, newKeyHours);
                }
            }
            foreach (var sameOprationHours in sameHoursDifferentday)
            {
                // add operation string
                operatingHoursString += sameOprationHours.Key;
                // add operationday string to hours
                var initalValue = System.Linq.Enumerable.First(sameOprationHours.Value);
                var lastValue = System.Linq.Enumerable.Last(sameOprationHours.Value);
                // One code gives a single day. Otherwise last minus first plus one is compared
                // with the count, so codes 2,3,4,5,6 give "Mon-Fri" while 1,7 give "Sun, Sat".
                if (initalValue == lastValue)
                    operatingHoursString += " " + GetStringForWeekdayCode(initalValue) + ", \n";
                else if (lastValue - initalValue + 1 == sameOprationHours.Value.Count)
                    operatingHoursString += " " + GetStringForWeekdayCode(initalValue) + "-" + GetStringForWeekdayCode(lastValue) + ", \n";
                else
                    operatingHoursString += " " + string.Join(", ", sameOprationHours.Value.ConvertAll(GetStringForWeekdayCode)) + ", \n";
            }
            // Every group ends with ", \n"; cutting from the last occurrence removes only the
            // final separator and leaves the earlier ones as line breaks between groups.
            if (operatingHoursString.LastIndexOf(", \n") > 0)
                operatingHoursString = operatingHoursString.Remove(operatingHoursString.LastIndexOf(", \n"));

            if (operatingHoursString.Length < 1)
                operatingHoursString += "Please call for hours.";
            return operatingHoursString;
        }

        /// <summary>
        /// Maps codes 1 through 7 to Sun through Sat; any other code gives an empty name.
        /// </summary>
        public static string GetStringForWeekdayCode(int weekdayCode)
        {
            switch (weekdayCode)
            {
                case 1: return "Sun";
                case 2: return "Mon";
                case 3: return "Tue";
                case 4: return "Wed";
                case 5: return "Thur";
                case 6: return "Fri";
                case 7: return "Sat";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Requires at least one location with a non-null address and state. address1 and city are
        /// recased word by word, state is upper-cased and zip is used as given, with a line break
        /// after the street.
        /// </summary>
        public static string GetAddressStringWithLineBreak(PharmacySearchProvider pharmacy)
        {
            return FirstCharToUpper(pharmacy.locations[0].address.address1) + "\n" + FirstCharToUpper(pharmacy.locations[0].address.city) + ", " + pharmacy.locations[0].address.state.ToUpper() + " " + pharmacy.locations[0].address.zip;
        }

        /// <summary>
        /// Splits on single spaces. Each word longer than one character gets its first letter
        /// raised and the rest lowered, while one-character words and empty pieces stay as they
        /// are. The result is trimmed, so "NORTH SIDE" becomes "North Side", and null or empty
        /// input gives the empty string.
        /// </summary>
        private static string FirstCharToUpper(string input)
        {
            string upperString = "";
            if (input != null && input != "")
            {
                var split = input.Split(' ');
                foreach (string word in split)
                {
                    if (word.Length > 1)
                    {
                        upperString = upperString + " " + word[0].ToString().ToUpper() + word.Substring(1).ToLower();
                    }
                    else
                    {
                        upperString = upperString + " " + word;
                    }
                }
            }
            return upperString.Trim();
        }

        /// <summary>
        /// Reads locations.Count directly, so locations must not be null. Each service of the first
        /// location is followed by a newline, including the last, and no services yields the empty
        /// string.
        /// </summary>
        public static string ServicesLabelString(PharmacySearchProvider pharmacy)
        {
            string serviceString = string.Empty;
            if (pharmacy.locations.Count > 0 && pharmacy.locations[0].services != null && pharmacy.locations[0].services.Count > 0)
            {
                foreach (var service in pharmacy.locations[0].services)
                {
                    serviceString += service + "\n";
                }
            }
            return serviceString;
        }
    }

    public class PharmacySearchLanguage
    {
        /// <summary>
        /// Two character language code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string code { get; set; }
        /// <summary>
        /// Description of the language
        /// </summary>
        [JsonProperty(PropertyName = "desc")]
        public string desc { get; set; }
    }

    /// <summary>
    /// weekdayCode runs from 1 for Sunday to 7 for Saturday, as read by GetStringForWeekdayCode;
    /// start and end are time strings parsed when hours are formatted.
    /// </summary>
    public class PharmacySearchOperatingHours
    {
        [JsonProperty(PropertyName = "weekdayCode")]
        public int weekdayCode { get; set; }
        [JsonProperty(PropertyName = "start")]
        public string start { get; set; }
        [JsonProperty(PropertyName = "end")]
        public string end { get; set; }
    }
}

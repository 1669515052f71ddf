/*
 * Models a care location with a distance, an address and a FindCareType, and carries no JSON
 * attributes. Instances sort by numeric distance through CompareTo, name three care types, and
 * format a one-line address. They can also turn a count of extra locations into a list of
 * addresses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CrossCarrier.Enums;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    /// <summary>
    /// generic find care for converting from Fam/Fac,
    /// temporary solution while things are being finalized.
    /// </summary>
    public class GenericFindCare : IComparable<GenericFindCare>
    {
        public bool inNetworkInd;

        public GenericFindCare()
        {
        }

        public string id { get; set; }
        public string name { get; set; }
        public string category { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string address1 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string phone { get; set; }
        public string country { get; set; }
        public FindCareType type { get; set; }
        public string rating { get; set; }
        public List<Address> AdditionalAddresses { get; set; }
        public string distance { get; set; }
        public string additionalLocations { get; set; }

        /// <summary>
        /// Parses both distance strings with the invariant culture, so "1.5" reads the same in
        /// every locale; "1.5" against "2" gives -1, which makes List.Sort put nearer locations
        /// first. A null or non-numeric distance on either side throws.
        /// </summary>
        public int CompareTo(GenericFindCare other)
        {
            if (double.Parse(distance, CultureInfo.InvariantCulture) < double.Parse(other.distance, CultureInfo.InvariantCulture))
            {
                return -1;
            }
            if (double.Parse(distance, CultureInfo.InvariantCulture) > double.Parse(other.distance, CultureInfo.InvariantCulture))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Care types other than the three listed fall through to the empty string.
        /// </summary>
        public string GetCareTypeName()
        {
            string name = string.Empty;
            switch (type)
            {
                case FindCareType.UrgentClinic:
                    name = "Urgent Care";
                    break;

                case FindCareType.ConvenienceClinic:
                    name = "Convienent Care";
                    break;

                case FindCareType.EmergencyRoom:
                    name = "Emergency Room";
                    break;

                default:
                    name = "";
                    break;
            }

            return name;
        }

        public string GetCompleteAddressDisplay()
        {
            return address1 + " " + city + ", " + state + " " + zip;
        }

        /// <summary>
        /// Converts the additionalLocations count string and replaces AdditionalAddresses with that
        /// many Address entries built from this location's own fields. For example, "3" yields
        /// three identical entries, a null count yields an empty list, and non-numeric text throws
        /// FormatException.
        /// </summary>
        public void AddAdditionalLocations()
        {
            Address secondAddress;
            int numberOfAdditionalLocations = Convert.ToInt32(additionalLocations);
            AdditionalAddresses = new List<Address>();

            for (int i = 0; i < numberOfAdditionalLocations; i++)
            {
                secondAddress = new Address(address1, city, state, zip, country);
                AdditionalAddresses.Add(secondAddress);
            }
        }
    }
}

namespace CrossCarrier.Droid
{
    // A postal address for display: street lines, then "City, ST 12345" on a line of its own.
    public class AddressFormatter
    {
        string address1, address2, city, state, zip;

        public AddressFormatter(string address1, string address2, string city, string state, string zip)
        {
            this.address1 = address1;
            this.address2 = address2;
            this.city = city;
            this.state = state;
            this.zip = zip;
        }

        // address2OnOwnLine: the second street line below the first instead of after it ("address1, address2").
        public string FormattedWithNewLine(bool address2OnOwnLine)
        {
            string street = address1 ?? string.Empty;
            if (!string.IsNullOrEmpty(address2))
                street += (address2OnOwnLine ? "\n" : ", ") + address2;
            return street + "\n" + city + ", " + state + " " + zip;
        }
    }
}

namespace CrossCarrier.Droid
{
    public static class UIConstants
    {
        // Choices of an address form's state spinner: none chosen yet (""), then the USPS codes of the states, DC and territories.
        public static readonly string[] StateAbbreviations =
        {
            "", "AL", "AK", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "HI", "ID", "IL", "IN", "IA", "KS", "KY",
            "LA", "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE", "NV", "NH", "NJ", "NM", "NY", "NC", "ND", "OH", "OK",
            "OR", "PA", "RI", "SC", "SD", "TN", "TX", "UT", "VT", "VA", "WA", "WV", "WI", "WY", "AS", "GU", "MP", "PR", "VI"
        };
    }
}

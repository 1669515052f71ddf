namespace CrossCarrier.Model
{
    /// <summary>
    /// The member's FSA ("accounts"."fsaAccount"): current year (CY) and prior year (PY).
    /// </summary>
    public class FlexibleSavingsAccount
    {
        public string accountSource { get; set; }
        public string accountType { get; set; }
        public string annualElectionAvailableCY { get; set; }
        public string paidToDateCY { get; set; }
        public int planYearCY { get; set; }
        public string remainingAmountCY { get; set; }
        public string yearToDateCY { get; set; }
        public int codeCY { get; set; }
        public string annualElectionAvailablePY { get; set; }
        public string paidToDatePY { get; set; }
        public int planYearPY { get; set; }
        public string remainingAmountPY { get; set; }
        public string yearToDatePY { get; set; }
        public int codePY { get; set; }
    }
}

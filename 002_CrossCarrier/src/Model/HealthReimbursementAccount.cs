namespace CrossCarrier.Model
{
    /// <summary>
    /// The member's HRA ("accounts"."hraAccount"): current year (CY) and prior year (PY).
    /// </summary>
    public class HealthReimbursementAccount
    {
        public string accountSource { get; set; }
        public string accountType { get; set; }
        public string beginningAmountCY { get; set; }
        public string paidToDateCY { get; set; }
        public int planYearCY { get; set; }
        public string remainingAmountCY { get; set; }
        public int codeCY { get; set; }
        public string beginningAmountPY { get; set; }
        public string paidToDatePY { get; set; }
        public int planYearPY { get; set; }
        public string remainingAmountPY { get; set; }
        public int codePY { get; set; }
    }
}

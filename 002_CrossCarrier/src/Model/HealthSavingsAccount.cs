namespace CrossCarrier.Model
{
    /// <summary>
    /// One HSA of the member's financial balances ("accounts"."hsaAccounts" of the gateway's answer).
    /// </summary>
    public class HealthSavingsAccount
    {
        public string accountAccessEffectiveDate { get; set; }
        public string bankLogo { get; set; }
        public string accountSource { get; set; }
        public string accountType { get; set; }
        public string availableBalance { get; set; }
        public string bankDataEffectiveDate { get; set; }
        public string bankDescription { get; set; }
        public int code { get; set; }
        public string accesType { get; set; }
        public string codeName { get; set; }
        public string bankName { get; set; }
        public int bankId { get; set; }
        public string currentBalance { get; set; }
        public string invested { get; set; }
        public string total { get; set; }
    }
}

using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public static class FinancialManager
    {
        // What the accounts card says when the gateway returned no account: its warnings, else the general error.
        public static string GetDashboardAccountsErrorMessageFromResponse(FinancialAccountsResponse response)
        {
            if (response?.warnings != null && response.warnings.Count > 0)
            {
                return string.Join("\n", response.warnings);
            }
            return Localization.SharedLocalization.GetString("Common_GeneralError");
        }
    }
}

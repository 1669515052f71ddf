/*
 * Builds fixed sample account data in memory, with no input and new objects on each call. The data
 * is one flexible savings account, one health reimbursement account, three health savings accounts
 * and an empty member plan list. Money values are preformatted strings with thousands separators
 * rather than numbers, so consumers receive them as display text.
 */
using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.Utilities
{
    public static class MockDataUtilities
    {
        /// <summary>
        /// Fills the CY and PY field groups of one account. In the CY group the figures agree:
        /// 10,000.00 elected minus 3,000.00 paid leaves 7,000.00.
        /// </summary>
        public static FlexibleSavingsAccount getMockFSAData()
        {
            var fsaAccount = new FlexibleSavingsAccount();
            fsaAccount.accountType = "FSA";
            // CY Account
            fsaAccount.planYearCY = 2016;
            fsaAccount.codeCY = 400;
            fsaAccount.annualElectionAvailableCY = "10,000.00";
            fsaAccount.paidToDateCY = "3,000.00";
            fsaAccount.remainingAmountCY = "7,000.00";
            fsaAccount.yearToDateCY = "20,000.00";
            // PY Account
            fsaAccount.planYearPY = 2015;
            fsaAccount.codeCY = 400;
            fsaAccount.annualElectionAvailablePY = "5,000.00";
            fsaAccount.paidToDatePY = "5,000.00";
            fsaAccount.remainingAmountPY = "1,000.00";
            fsaAccount.yearToDatePY = "20,000.00";

            return fsaAccount;
        }
        /// <summary>
        /// Same CY and PY layout, but without election or year-to-date values. Each year's paid and
        /// remaining amounts add up to the same total: 4,977.00 + 5,023.00 and 9,974.25 + 25.75
        /// both make 10,000.00.
        /// </summary>
        public static HealthReimbursementAccount getMockHRAData()
        {
            var hraAccount = new HealthReimbursementAccount();
            hraAccount.accountType = "HRA";
            // CY Account
            hraAccount.planYearCY = 2016;
            hraAccount.codeCY = 1;
            hraAccount.paidToDateCY = "4,977.00";
            hraAccount.remainingAmountCY = "5,023.00";
            // PY Account
            hraAccount.planYearPY = 2015;
            hraAccount.codeCY = 1;
            hraAccount.paidToDatePY = "9,974.25";
            hraAccount.remainingAmountPY = "25.75";
            return hraAccount;
        }
        /// <summary>
        /// Three accounts share code 400 and bankId 1 and leave their descriptive fields empty;
        /// they differ only in bankName and balances.
        /// </summary>
        public static List<HealthSavingsAccount> getMockHSAData()
        {
            var hsaAccounts = new List<HealthSavingsAccount>();
            var hsaAccount1 = new HealthSavingsAccount();
            var hsaAccount2 = new HealthSavingsAccount();
            var hsaAccount3 = new HealthSavingsAccount();
            // Empty strings rather than null, so consumers reading these fields get text they can
            // display or compare without null checks.
            hsaAccount1.accountAccessEffectiveDate = string.Empty;
            hsaAccount1.bankLogo = string.Empty;
            hsaAccount1.accountSource = string.Empty;
            hsaAccount1.accountType = string.Empty;
            hsaAccount1.availableBalance = "500.00";
            hsaAccount1.bankDataEffectiveDate = string.Empty;
            hsaAccount1.bankDescription = string.Empty;
            hsaAccount1.code = 400;
            hsaAccount1.accesType = string.Empty;
            hsaAccount1.codeName = string.Empty;
            hsaAccount1.bankName = "b";
            hsaAccount1.bankId = 1;
            hsaAccount1.currentBalance = "300.00";
            hsaAccount1.invested = "400.00";
            hsaAccount1.total = "500.00";

            hsaAccount2.accountAccessEffectiveDate = string.Empty;
            hsaAccount2.bankLogo = string.Empty;
            hsaAccount2.accountSource = string.Empty;
            hsaAccount2.accountType = string.Empty;
            hsaAccount2.availableBalance = "330.00";
            hsaAccount2.bankDataEffectiveDate = string.Empty;
            hsaAccount2.bankDescription = string.Empty;
            hsaAccount2.code = 400;
            hsaAccount2.accesType = string.Empty;
            hsaAccount2.codeName = string.Empty;
            hsaAccount2.bankName = "c";
            hsaAccount2.bankId = 1;
            hsaAccount2.currentBalance = "250.00";
            hsaAccount2.invested = "50.50";
            hsaAccount2.total = "100.00";

            hsaAccount3.accountAccessEffectiveDate = string.Empty;
            hsaAccount3.bankLogo = string.Empty;
            hsaAccount3.accountSource = string.Empty;
            hsaAccount3.accountType = string.Empty;
            hsaAccount3.availableBalance = "1,111.99";
            hsaAccount3.bankDataEffectiveDate = string.Empty;
            hsaAccount3.bankDescription = string.Empty;
            hsaAccount3.code = 400;
            hsaAccount3.accesType = string.Empty;
            hsaAccount3.codeName = string.Empty;
            hsaAccount3.bankName = "a";
            hsaAccount3.bankId = 1;
            hsaAccount3.currentBalance = "0.70";
            hsaAccount3.invested = "99.99";
            hsaAccount3.total = "23.98";

            // Added in bank name order b, c, a, so any view that sorts by bankName shows a
            // different order than this list.
            hsaAccounts.Add(hsaAccount1);
            hsaAccounts.Add(hsaAccount2);
            hsaAccounts.Add(hsaAccount3);
            return hsaAccounts;
        }
        /// <summary>
        /// Returns an empty list, not null, so callers see zero member plans.
        /// </summary>
        public static List<CoverageMPD> getMockMemberPlanData()
        {
            var mpdList = new List<CoverageMPD>();
            return mpdList;
        }
    }
}

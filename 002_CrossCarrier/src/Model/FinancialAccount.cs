/*
 * Models one financial account deserialized from JSON, along with the nested JSON types it is made
 * of. The balance and FSA members first pick a period from accountPeriods, using GetCurrentYear or
 * GetPreviousYear. They then convert that period's string amount to a number and fall back to zero
 * when the amount is absent. Period start dates stay strings and are parsed with
 * Convert.ToDateTime each time a period is selected. A custom enum converter maps some incoming
 * account type codes onto FSA.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Enums;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class FinancialAccount
    {
        public FinancialAccount()
        {
        }

        /// <summary>
        /// Reads accountTypeCode without a null check, so the JSON must include accountTypeCode.
        /// </summary>
        public AccountType AccountType => accountTypeCode.accountType;

        public string AccountName => accountName;

        public string ID => guid;

        public decimal YourBalance
        {
            get {
                // accountPeriods must be non-null because Count is read directly. GetCurrentYear
                // is called twice, and each call scans the periods again.
                if(accountPeriods.Count > 0 && this.GetCurrentYear().availableBalanceAmount != null)
                {
                    try
                    {
                        // The value is normalized with FormatStringToDouble before the decimal
                        // conversion, and any failure gives 0.00 instead of an exception.
                        return Convert.ToDecimal(Utilities.Format.FormatStringToDouble(this.GetCurrentYear().availableBalanceAmount.value));
                    }
                    catch(Exception ex)
                    {
                        return 0.00m;
                    }
                }
                return 0.00m;
            }
        }

        public string YourBalanceWageWorks
        {
            get
            {
                // Returns the amount string exactly as received, with no conversion. "$0.00" is
                // the fallback when there is no period or no amount.
                if (accountPeriods.Count > 0 && this.GetCurrentYear().availableBalanceAmount != null)
                {
                    return this.GetCurrentYear().availableBalanceAmount.value;
                }
                return "$0.00";
            }
        }

        public decimal TotalBalance
        {
            get {
                if (accountPeriods.Count > 0 && GetCurrentYear().totalBalanceAmount != null)
                {
                    // Convert.ToDecimal is applied to the raw string using the current culture and
                    // is not wrapped in try/catch, so text it cannot parse throws. For example,
                    // "1234.50" becomes 1234.50m. The three balances below follow the same
                    // pattern.
                    return Convert.ToDecimal(GetCurrentYear().totalBalanceAmount.value);
                }
                return 0.00m;
            }
        }

        public decimal HRATotalBalance
        {
            get {
                if (accountPeriods.Count > 0 && GetCurrentYear().yearToDateContributionAmount != null)
                {
                    // HRATotalBalance is the year-to-date contribution figure of the selected
                    // period.
                    return Convert.ToDecimal(GetCurrentYear().yearToDateContributionAmount.value);
                }
                return 0.00m;
            }
        }


        public decimal CashBalance
        {
            get {
                if (accountPeriods.Count > 0 && GetCurrentYear().investmentBalanceAmount != null)
                {
                    // CashBalance reads investmentBalanceAmount, not the period's
                    // cashBalanceAmount.
                    return Convert.ToDecimal(GetCurrentYear().investmentBalanceAmount.value);
                }
                return 0.00m;
            }
        }

        public decimal CurrentBalance
        {
            get
            {
                if (accountPeriods.Count > 0 && GetCurrentYear().currentBalanceAmount != null)
                {
                    return Convert.ToDecimal(GetCurrentYear().currentBalanceAmount.value);
                }
                return 0.00m;
            }
        }

        /// <summary>
        /// Exposes the account-level transactions list, not the per-period lists.
        /// </summary>
        public List<FinancialAccountTransactionType> Transactions => transactions;

        [JsonProperty(PropertyName = "accountEffectiveDateRange")]
        public DateRangeType accountEffectiveDateRange { get; set; }

        [JsonProperty(PropertyName = "accountFamilyTypeCode")]
        public CodeDescPairType accountFamilyTypeCode { get; set; }

        [JsonProperty(PropertyName = "accountHolderId")]
        public IdentifierType accountHolderId { get; set; }

        [JsonProperty(PropertyName = "accountHolderSSN")]
        public string AccountHolderSSN { get; set; }

        [JsonProperty(PropertyName = "accountName")]
        public string accountName { get; set; }

        [JsonProperty(PropertyName = "accountPeriods")]
        public List<FinancialAccountPeriodType> accountPeriods { get; set; }

        [JsonProperty(PropertyName = "accountStatusCode")]
        public CodeDescPairType accountStatusCode { get; set; }

        [JsonProperty(PropertyName = "accountTypeCode")]
        public AccountCodeDescPairType accountTypeCode { get; set; }

        [JsonProperty(PropertyName = "bankAccountNumberId")]
        public IdentifierType bankAccountNumberId { get; set; }

        [JsonProperty(PropertyName = "bankIdentifier")]
        public IdentifierType bankIdentifier { get; set; }

        [JsonProperty(PropertyName = "bankName")]
        public string bankName { get; set; }

        [JsonProperty(PropertyName = "employerId")]
        public IdentifierType employerId { get; set; }

        [JsonProperty(PropertyName = "employerName")]
        public string employerName { get; set; }

        [JsonProperty(PropertyName = "financialAccountId")]
        public IdentifierType financialAccountId { get; set; }

        [JsonProperty(PropertyName = "guid")]
        public string guid { get; set; }

        [JsonProperty(PropertyName = "investmentAccountStatusCode")]
        public CodeDescPairType investmentAccountStatusCode { get; set; }

        [JsonProperty(PropertyName = "investmentThresholdAmount")]
        public AmountType investmentThresholdAmount { get; set; }

        [JsonProperty(PropertyName = "sourceSystemTypeCode")]
        public CodeDescPairType sourceSystemTypeCode { get; set; }

        [JsonProperty(PropertyName = "transactions")]
        public List<FinancialAccountTransactionType> transactions { get; set; }

        public decimal GetBalanceForType(AccountType type)
        {
            throw new Exception("Not implemented");
        }

        public string GetAccountTypeDisplayName()
        {
            // Descriptive name for the account type. The default branch covers every type not
            // listed above.
            var genericNameForType = string.Empty;

            switch(accountTypeCode.accountType)
            {
                case AccountType.HSA:
                    genericNameForType = "Health Savings Account";
                    break;
                case AccountType.HRA:
                    genericNameForType = "Health Reimbursement Account";
                    break;
                case AccountType.FSA:
                    genericNameForType = "Flexible Spending Account";
                    break;
                case AccountType.HIA:
                    genericNameForType = "Health Incentive Account";
                    break;
                default:
                    genericNameForType = "Health Retirement Account";
                    break;
            }

            // Uses AccountName when it is non-empty and otherwise the enum member's name, so an
            // HSA with no name gives "HSA". The descriptive name is returned only when this result
            // is empty.
            var name = string.IsNullOrEmpty(this.AccountName) ? AccountType.ToString() : AccountName;
            
            return string.IsNullOrEmpty(name) ? genericNameForType : name;

        }

        private FinancialAccountPeriodType GetPreviousYear()
        {
            // Only the year part is compared, so any period starting in last calendar year
            // matches. The first match in list order wins.
            var previousYear = DateTime.Today.AddYears(-1);
            var previousYearAccount = new FinancialAccountPeriodType();
            foreach (var accountPeriodType in this.accountPeriods)
            {
                var startDateAsDate = Convert.ToDateTime(accountPeriodType.periodEffectiveDateRange.startDate);
                if (startDateAsDate.Year == previousYear.Year)
                {
                    previousYearAccount = accountPeriodType;
                    break;
                }
            }
            // Returns an empty period when nothing matches, so callers see null amounts rather
            // than a null period.
            return previousYearAccount;
        }

        private FinancialAccountPeriodType GetCurrentYear()
        {
            // The start date is parsed before the other conditions are checked, so a period whose
            // date cannot be parsed throws even for HSA accounts.
            foreach (var accountPeriodType in this.accountPeriods)
            {
                var startDateAsDate = Convert.ToDateTime(accountPeriodType.periodEffectiveDateRange.startDate);
                // HSA accounts, and accounts whose source system description contains "wageworks"
                // in any case, take the first period in the list whatever its date. Other accounts
                // need a period that starts in the current year. For example, with periods
                // starting last year and then this year, an FSA gets the second one and an HSA
                // gets the first.
                if(startDateAsDate.Year == DateTime.Today.Year ||
                   this.AccountType == AccountType.HSA || (sourceSystemTypeCode != null &&
                                                           sourceSystemTypeCode.desc != null &&
                                                           sourceSystemTypeCode.desc.ToLower().Contains("wageworks")))
                {
                    return accountPeriodType;
                }
            }
            // The empty fallback has a null periodEffectiveDateRange and null amounts, and the
            // callers map those to "" or zero.
            return new FinancialAccountPeriodType();
        }

        public string GetFSAYear(FSAData fsaData)
        {
            FinancialAccountPeriodType fsa = (fsaData == FSAData.Previous) ? GetPreviousYear() : GetCurrentYear();

			// Returns "" when the selected period has no start date, which includes the empty
			// fallback period.
			if (fsa.periodEffectiveDateRange != null && fsa.periodEffectiveDateRange.startDate != null) {
				return Convert.ToDateTime (fsa.periodEffectiveDateRange.startDate).Year.ToString ();
			} else
				return "";
		}

        public decimal GetFSAAmount(FSAData fsaData)
        {
            FinancialAccountPeriodType fsa = (fsaData == FSAData.Previous) ? GetPreviousYear() : GetCurrentYear();

            // Prefers the remaining election amount and uses the available balance only when the
            // remaining election amount is missing.
            if (fsa.remainingElectionAmount != null)
            {
                return Convert.ToDecimal(fsa.remainingElectionAmount.value);
            }
            else if (fsa.availableBalanceAmount != null)
            {
                return Convert.ToDecimal(fsa.availableBalanceAmount.value);
            }
            else
                return 0.0m;
        }

        public FinancialAccountPeriodType GetAccountPeriod(FSAData fsaData)

        {
            // Gives callers the same period selection that the FSA methods use, so they can read
            // any of its fields.
            return (fsaData == FSAData.Previous) ? GetPreviousYear() : GetCurrentYear();
            
        }

        public decimal GetFSARemainingAmountCurrentYear()
        {
            FinancialAccountPeriodType fsa = GetCurrentYear();
            // Reads only the available balance, unlike GetFSAAmount, which checks the remaining
            // election amount first.
            if (fsa.availableBalanceAmount == null)

                return 0.0m;

            return Convert.ToDecimal(fsa.availableBalanceAmount.value);
        }

        public double GetFSATotalAvailableBalanceForPeriod(FinancialAccountPeriodType AccountPeriodType)
        {
            double amount = 0.0;

            try
            {
                // The parsed date is thrown away. A start date that fails to parse only sends
                // control to the catch block, which still reads the balance.
                Convert.ToDateTime(AccountPeriodType?.periodEffectiveDateRange?.startDate);
                // If double.Parse fails, control also goes to the catch block.
                amount = AccountPeriodType.availableBalanceAmount != null ? double.Parse(AccountPeriodType.availableBalanceAmount.value) : 0;
            }
            catch (Exception ex)
            {
                // TryParse leaves amount at 0 when parsing fails. A null period gets past the date
                // line because Convert.ToDateTime(null) returns MinValue, then fails on the next
                // line and ends here with 0.
                double.TryParse(AccountPeriodType?.availableBalanceAmount?.value, out amount);
            }

            return amount;           
        }

        public decimal GetFSARemainingAmountPreviousYear()
        {
            FinancialAccountPeriodType fsa = GetPreviousYear();
            // Same rule as the current-year method: only availableBalanceAmount is read, and a
            // missing amount gives 0.
            if (fsa.availableBalanceAmount == null)
            {
                return 0.0m;
            }
            return Convert.ToDecimal(fsa.availableBalanceAmount.value);
        }
       

        /// <summary>
        /// Dates and times stay as strings. The period lookups parse startDate with
        /// Convert.ToDateTime, and nothing in the class reads the stop fields.
        /// </summary>
        public class DateRangeType
        {
            [JsonProperty(PropertyName = "startDate")]
            public string startDate { get; set; }

            [JsonProperty(PropertyName = "startTime")]
            public string startTime { get; set; }

            [JsonProperty(PropertyName = "stopDate")]
            public string stopDate { get; set; }

            [JsonProperty(PropertyName = "stopTime")]
            public string stopTime { get; set; }
        }

        public class CodeDescPairType
        {
            [JsonProperty(PropertyName = "code")]
            public string code { get; set; }

            [JsonProperty(PropertyName = "desc")]
            public string desc { get; set; }
        }

        public class IdentifierType
        {
            [JsonProperty(PropertyName = "id")]
            public string id { get; set; }

            [JsonProperty(PropertyName = "sourceSysCode")]
            public string sourceSysCode { get; set; }
        }

        /// <summary>
        /// A null AmountType means the amount is absent, and the balance getters treat that as
        /// zero.
        /// </summary>
        public class FinancialAccountPeriodType
        {
            [JsonProperty(PropertyName = "availableBalanceAmount")]
            public AmountType availableBalanceAmount { get; set; }

            [JsonProperty(PropertyName = "cashBalanceAmount")]
            public AmountType cashBalanceAmount { get; set; }

            [JsonProperty(PropertyName = "contributionLimitAmount")]
            public AmountType contributionLimitAmount { get; set; }

            [JsonProperty(PropertyName = "currentBalanceAmount")]
            public AmountType currentBalanceAmount { get; set; }

            [JsonProperty(PropertyName = "electionAmount")]
            public AmountType electionAmount { get; set; }

            [JsonProperty(PropertyName = "employeeContributionAmount")]
            public AmountType employeeContributionAmount { get; set; }

            [JsonProperty(PropertyName = "employerContributionAmount")]
            public AmountType employerContributionAmount { get; set; }

            [JsonProperty(PropertyName = "investmentBalanceAmount")]
            public AmountType investmentBalanceAmount { get; set; }

            [JsonProperty(PropertyName = "paidClaimsAmount")]
            public AmountType paidClaimsAmount { get; set; }

            [JsonProperty(PropertyName = "pendingClaimsAmount")]
            public AmountType pendingClaimsAmount { get; set; }

            [JsonProperty(PropertyName = "periodEffectiveDateRange")]
            public DateRangeType periodEffectiveDateRange { get; set; }

            [JsonProperty(PropertyName = "periodTypeCode")]
            public CodeDescPairType periodTypeCode { get; set; }

            [JsonProperty(PropertyName = "remainingElectionAmount")]
            public AmountType remainingElectionAmount { get; set; }

            [JsonProperty(PropertyName = "totalBalanceAmount")]
            public AmountType totalBalanceAmount { get; set; }

            [JsonProperty(PropertyName = "transactions")]
            public List<FinancialAccountTransactionType> transactions { get; set; }

            [JsonProperty(PropertyName = "yearToDateContributionAmount")]
            public AmountType yearToDateContributionAmount { get; set; }
        }

        public class FinancialAccountTransactionType
        {
            [JsonProperty(PropertyName = "transactionAmount")]
            public AmountType transactionAmount { get; set; }

            [JsonProperty(PropertyName = "transactionDate")]
            public string transactionDate { get; set; }

            [JsonProperty(PropertyName = "transactionStatusCode")]
            public CodeDescPairType transactionStatusCode { get; set; }

            [JsonProperty(PropertyName = "transactionTypeCode")]
            public CodeDescPairType transactionTypeCode { get; set; }
        }

        /// <summary>
        /// value is text, such as "1234.50". It is converted to decimal or double only when read,
        /// so the result depends on the current culture.
        /// </summary>
        public class AmountType
        {
            [JsonProperty(PropertyName = "currencyCode")]
            public string currencyCode { get; set; }

            [JsonProperty(PropertyName = "value")]
            public string value { get; set; }
        }

        public class AccountCodeDescPairType
        {
            /// <summary>
            /// Uses CustomStringEnumConverter so that codes which do not match an AccountType name
            /// can still map to one.
            /// </summary>
            [JsonProperty(PropertyName = "code")]
            [JsonConverter(typeof(CustomStringEnumConverter))]
            public AccountType accountType { get; set; }

            [JsonProperty(PropertyName = "desc")]
            public string desc { get; set; }
        }

        public class CustomStringEnumConverter : Newtonsoft.Json.Converters.StringEnumConverter
        {
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // Only string tokens are checked against the special codes. Any other token goes
                // straight to the base converter.
                var value = reader.Value;
                if (value is String)
                {
                    switch ((string)value)
                    {
                        
                        // "MedicalFlex" and "DependentCare" both become FSA. Any other string is
                        // matched against the enum names by StringEnumConverter.
                        case "MedicalFlex":
                        case "DependentCare":
                            return AccountType.FSA;
                    }
                }
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
        }
    }
}

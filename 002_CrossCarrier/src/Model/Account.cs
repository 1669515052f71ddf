/*
 * Models one spending account read from JSON. Newtonsoft attributes map the API's identifier key
 * names onto properties, and AccountType is written as its enum name. The helper methods build
 * display values from the Transactions list: the earliest and latest entries by Date, the year and
 * amount for the previous and current FSA periods, and a readable name for the account type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CrossCarrier.Enums;

namespace CrossCarrier.Model
{
    public class Account
    {
        public Account()
        {

        }

        public string ID { get; set; }

        /// <summary>
        /// JsonProperty maps the JSON key accountIdentifier to AccountID. Properties without the
        /// attribute use their own names.
        /// </summary>
        [JsonProperty(PropertyName = "accountIdentifier")]
        public string AccountID { get; set; }

        public string AccountName { get; set; }

        [JsonProperty(PropertyName = "accountHolderIdentifier")]
        public string AccountHolderID { get; set; }

        public string AccountHolderSSN { get; set; }

        [JsonProperty(PropertyName = "employerIdentifier")]
        public string EmployerID { get; set; }

        public string AccountNumber { get; set; }


        public decimal YourBalance { get; set; }
        public decimal TotalBalance { get; set; }
        public decimal CashBalance { get; set; }
        public decimal CurrentBalance { get; set; }


        public decimal IndividualMaxContribution { get; set; }

        public decimal RemainingToMax { get; set; }

        public DateTime EffectiveDate { get; set; }

        public decimal Contributions { get; set; }

        public decimal Deductions { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes the enum as its name text rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public AccountType AccountType { get; set; }

        public List<Transaction> Transactions { get; set; }

        public decimal YTDContributions { get; set; }

        public string OHFSSysId { get; set; }
        public string OHFSSysName { get; set; }

        /// <summary>
        /// Sorts by Date and takes the earliest entry. An empty list gives null, and Transactions
        /// must not be null because OrderBy throws on a null source.
        /// </summary>
        public Transaction GetFirstTransaction()
        {
            return Transactions.OrderBy(o => o.Date).FirstOrDefault();
        }

        public Transaction GetLastTransaction()
        {
            return Transactions.OrderByDescending(o => o.Date).FirstOrDefault();
        }

        public decimal GetBalanceForType(AccountType type)
        {
            throw new Exception("Not implemented");
        }

        /// <summary>
        /// FSA and HSA get their own names. HRA, and any other value including an undefined enum
        /// number, falls to the default text.
        /// </summary>
        public string GetAccountTypeDisplayName()
        {
            var typeDisplayName = string.Empty;

            switch (AccountType)
            {
                case AccountType.FSA:
                    typeDisplayName = "Flexible Spending Account";
                    break;
                case AccountType.HSA:
                    typeDisplayName = "Health Savings Account";
                    break;
                case AccountType.HRA:
                default:
                    typeDisplayName = "Health Retirement Account";
                    break;
            }

            return typeDisplayName;
        }

        #region " FSA "

        /// <summary>
        /// "Previous year" is the earliest transaction and "current year" the latest, so with a
        /// single transaction both return the same entry.
        /// </summary>
        private Transaction GetFSAPreviousYear()
        {
            return Transactions.OrderBy(o => o.Date).FirstOrDefault();
        }

        private Transaction GetFSACurrentYear()
        {
            return Transactions.OrderByDescending(o => o.Date).FirstOrDefault();
        }

        /// <summary>
        /// Any value other than FSAData.Previous selects the current year. For example, with
        /// transactions in two consecutive years, Previous gives the earlier year's four digits and
        /// Current the later one. With no transactions, the result is an empty string.
        /// </summary>
        public string GetFSAYear(FSAData fsaData)
        {
            Transaction trans;
            if (fsaData == FSAData.Previous)
            {
                trans = GetFSAPreviousYear();
            }
            else
            {
                trans = GetFSACurrentYear();
            }

            return trans == null ? string.Empty : trans.Date.ToString("yyyy");
        }

        /// <summary>
        /// Picks the transaction the same way as GetFSAYear and returns its TransactionAmount, or 0
        /// when the list is empty.
        /// </summary>
        public decimal GetFSAAmount(FSAData fsaData)
        {
            Transaction trans;
            if (fsaData == FSAData.Previous)
            {
                trans = GetFSAPreviousYear();
            }
            else
            {
                trans = GetFSACurrentYear();
            }

            return trans == null ? 0m : trans.TransactionAmount;
        }

        #endregion
    }
}

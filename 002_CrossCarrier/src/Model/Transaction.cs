/*
 * Holds an amount, a type and a date; only TransactionType has an explicit JSON name, and the
 * others bind by property name.
 */
using System;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class Transaction
    {
        public Transaction()
        {
        }

        public decimal TransactionAmount { get; set; }

        [JsonProperty(PropertyName = "trasactionType")]
        public string TransactionType { get; set; }

        public DateTime Date { get; set; }
    }
}

/*
 * Deserializes the stored payment method, shipping address and shipping method options from JSON.
 * PaymentMethodResponse wraps one PaymentMethod with a found flag. Clear and NullCheck reset that
 * state in two different ways: Clear empties the existing card fields in place and marks nothing
 * found. NullCheck swaps in a new placeholder card. ShippingMethod formats itself as name plus
 * price for display.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class PaymentMethodResponse
	{
        [JsonProperty("paymentMethod")]
        public PaymentMethod paymentMethod { get; set; }

        [JsonProperty("paymentMethodFound")]
        public bool paymentMethodFound { get; set; }

        public void Clear()
        {
            // A null paymentMethod is left null. Only paymentMethodFound is reset in that case.
            if(paymentMethod != null)
            { paymentMethod.Clear(); }

            paymentMethodFound = false;
        }

        public void NullCheck()
        {
            // Replaces paymentMethod unconditionally, discarding any existing one. Only cardType
            // and cardMaskedNumber get placeholder text. The other fields stay null, and
            // paymentMethodFound is not changed.
            paymentMethod = new PaymentMethod();
            paymentMethod.cardType = "Unable to find";
            paymentMethod.cardMaskedNumber = "Unable to find";
        }
	}

    public class PaymentMethod
    {
        [JsonProperty("cardExpirationMonth")]
        public string cardExpirationMonth { get; set; }

        [JsonProperty("cardExpirationMonthYear")]
        public string cardExpirationMonthYear { get; set; }

        [JsonProperty("cardExpirationYear")]
        public string cardExpirationYear { get; set; }

        [JsonProperty("cardMaskedNumber")]
        public string cardMaskedNumber { get; set; }

        [JsonProperty("cardType")]
        public string cardType { get; set; }

        [JsonProperty("cardholderName")]
        public string cardholderName { get; set; }

        [JsonProperty("instrumentId")]
        public string instrumentId { get; set; }

        [JsonProperty("isOnetimeInd")]
        public bool isOnetimeInd { get; set; }

        [JsonProperty("maxChargeAmount")]
        public string maxChargeAmount { get; set; }

        [JsonProperty("nickName")]
        public string nickName { get; set; }

        [JsonProperty("paymentCode")]
        public string paymentCode { get; set; }

        public void Clear()
        {
            // Sets the strings to empty rather than null, so code that displays these fields after
            // Clear shows blank text instead of hitting a null.
            cardExpirationMonth = string.Empty;
            cardExpirationMonthYear = string.Empty;
            cardExpirationYear = string.Empty;
            cardMaskedNumber = string.Empty;
            cardType = string.Empty;
            cardholderName = string.Empty;
            instrumentId = string.Empty;
            isOnetimeInd = false;
            maxChargeAmount = string.Empty;
            nickName = string.Empty;
            paymentCode = string.Empty;

        }
    }

    public class ShippingAddressResponse
    {
        [JsonProperty("address1")]
        public string address1 { get; set; }

        [JsonProperty("address2")]
        public string address2 { get; set; }

        /// <summary>
        /// Unlike the flags in PaymentMethodResponse, this field is a string, not a bool.
        /// </summary>
        [JsonProperty("addressValidated")]
        public string addressValidated { get; set; }

        [JsonProperty("city")]
        public string city { get; set; }

        [JsonProperty("state")]
        public string state { get; set; }

        [JsonProperty("zip")]
        public string zip { get; set; }
    }

    public class ShippingMethod
    {
        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("amount")]
        public string amount { get; set; }

        public override string ToString()
        {
            // The dollar sign is literal and amount is inserted unformatted. Example: name
            // "Ground" and amount "5.99" give "Ground $5.99".
            return (string.Format("{0} ${1}", this.name, this.amount));
        }
    }

    public class ShippingMethods
    {
        [JsonProperty("shippingMethods")]
        public List<ShippingMethod> shippingMethods { get; set; }
    }
}

/*
 * JSON models, mapped through Newtonsoft.Json property names, for reading a member's stored
 * payment methods and billing addresses, sending payment updates, and carrying payment gateway
 * redirect and result data. RxPaymentMethodResponse wraps the deserialized list and offers static
 * helpers that pick the default credit card and format its expiration. Each RxPaymentMethod can
 * mask its card number and produce a PaymentCodeInfo from its instrument id and payment code.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text;
using CrossCarrier.Model;

namespace CrossCarrier
{
    public class RxPaymentMethodResponse
    {
		//array<PaymentMethod>
		[JsonProperty(PropertyName = "RxPaymentMethod")]
		public List<RxPaymentMethod> paymentMethods { get; set; }

		/// <summary>
		/// Scans the whole list and keeps the last entry that is both default and has paymentCode
		/// CREDIT_CARD. With no match it returns a new, empty RxPaymentMethod rather than null, so
		/// callers must check its fields. A null list throws.
		/// </summary>
		public static RxPaymentMethod GetDefaultCC(List<RxPaymentMethod> paymentMethods)
		{
			RxPaymentMethod defaultPaymentMethod = new RxPaymentMethod ();
			foreach (RxPaymentMethod pm in paymentMethods) {
				if (pm.isDefault && pm.paymentCode=="CREDIT_CARD") {
					defaultPaymentMethod = pm;
				}
			}
			return defaultPaymentMethod;
		}

		/// <summary>
		/// Reads cardExpiration without a null check. A four-character value such as "0526" becomes
		/// "05/26". Any other length of at least two keeps only the first two characters, and a
		/// shorter value gives an empty string.
		/// </summary>
		public static string getExpiration (RxPaymentMethod paymentMethod)
		{
			StringBuilder sb = new StringBuilder ();
			if (paymentMethod.cardExpiration.Length >= 2) {
				sb.Append (paymentMethod.cardExpiration.Substring (0, 2));
			}
			if (paymentMethod.cardExpiration.Length == 4) {
				sb.Append ("/" + paymentMethod.cardExpiration.Substring (2, 2));
			}
			return sb.ToString ();
		}
    }

	/// <summary>
	/// isPrimary is a string flag, and RxShippingAddress.isDefaultShippingAddress treats only "Y"
	/// as true.
	/// </summary>
	public class RxUsage
	{
		[JsonProperty("type")]
		public string type { get; set; }

		[JsonProperty("isPrimary")]
		public string isPrimary { get; set; }
	}

	public class Addresses
	{
		[JsonProperty("id")]
		public string id { get; set; }

		[JsonProperty("line1")]
		public string line1 { get; set; }

		[JsonProperty("line2")]
		public string line2 { get; set; }

		[JsonProperty("city")]
		public string city { get; set; }

		[JsonProperty("state")]
		public string state { get; set; }

		[JsonProperty("postalCode")]
		public string postalCode { get; set; }

		[JsonProperty("claimRXPrimary")]
		public string claimRXPrimary { get; set; }

		[JsonProperty("addressType")]
		public string addressType { get; set; }

		[JsonProperty("rxUsages")]
		public IList<RxUsage> rxUsages { get; set; }
	}

	public class RxPaymentMethod
	{
		[JsonProperty("nickName")]
		public string nickName {get; set;}

		[JsonProperty("cardNumber")]
		public string cardNumber {get; set;}

		[JsonProperty("cardExpiration")]
		public string cardExpiration {get; set;}

		[JsonProperty("instrumentId")]
		public string instrumentId {get; set;}

		[JsonProperty("isDefault")]
		public bool isDefault {get; set;}

		[JsonProperty("cardHolderName")]
		public string cardHolderName {get; set;}

		[JsonProperty("cardTypeName")]
		public string cardTypeName {get; set;}

		[JsonProperty("maxChargeAmount")]
		public string maxChargeAmount {get; set;}

		[JsonProperty("paymentCode")]
		public string paymentCode {get; set;}

		[JsonProperty("isOnetimeInd")]
		public bool isOnetimeInd {get; set;}

		[JsonProperty("addresses")]
		public Addresses addresses {get; set;}

		[JsonProperty("addressId")]
		public string addressId {get; set;}

		[JsonProperty("isPaymentChanged")]
		public bool isPaymentChanged {get; set;}

		[JsonProperty("isAddressChanged")]
		public bool isAddressChanged {get; set;}


		public string GetMaskedCreditCardNumber ()
		{
			// A number that is missing or shorter than 16 characters gets a fully masked
			// placeholder. Otherwise characters 12 to 15 are shown, which are the last four only
			// when the number is exactly 16 long.
			if (string.IsNullOrEmpty (cardNumber)) {
				return "**** **** **** ****";
			}

			if (cardNumber.Length < 16) {
				return "**** **** **** ****";
			}

			return string.Format ("**** **** **** {0}", cardNumber.Substring (12, 4));
		}

		public PaymentCodeInfo AsPaymentCodeInfo ()
		{
			return new PaymentCodeInfo (instrumentId, paymentCode);
		}

		/// <summary>
		/// Passes single spaces, not null or empty strings, for both values when no card is
		/// involved.
		/// </summary>
		public PaymentCodeInfo AsPaymentCodeInfoNoCreditCard ()
		{
			return new PaymentCodeInfo (" ", " ");
		}
	}

	public class RxPaymentMethodUpdateRequest
	{
		//true or false
		[JsonProperty("isAddressChanged")]
		public bool isAddressChanged {get; set;}

		[JsonProperty("isPaymentChanged")]
		public bool isPaymentChanged {get; set;}

		[JsonProperty("addresses")]
		public Addresses addresses {get; set;}

		[JsonProperty("instrumentId")]
		public string instrumentId {get; set;}

		[JsonProperty("nickName")]
		public string nickName { get; set; }

		[JsonProperty("isDefault")]
		public bool isDefault {get; set;}

		[JsonProperty("monthYear")]
		public string monthYear { get; set; }

		[JsonProperty("addressId")]
		public string addressId { get; set; }
	}

	public class RxPaymentsSuccessResponse
	{
		[JsonProperty(PropertyName = "status")]
		public string status { get; set; } //SUCCESS -> response.success
		[JsonProperty(PropertyName = "addressStatus")]
		public string addressStatus { get; set; }
	}

	public class RXPaymentGatewayResponse
	{
		[JsonProperty(PropertyName = "hppRedirectUrl")]
		public string hppRedirectUrl { get; set; }
		[JsonProperty(PropertyName = "requestId")]
		public string requestId { get; set; }
		[JsonProperty(PropertyName = "transactionId")]
		public string transactionId { get; set; }
		[JsonProperty(PropertyName = "transactionStatus")]
		public string transactionStatus { get; set; }
	}

	public class RXPaymentPostGatewayResponse
	{
		[JsonProperty(PropertyName = "instrumentId")]
		public string instrumentId { get; set; }
		[JsonProperty(PropertyName = "memberToken")]
		public string memberToken { get; set; }
		[JsonProperty(PropertyName = "result")]
		public string result { get; set; }
	}

	/// <summary>
	/// Uses public fields rather than properties and has no JsonProperty attributes, so Newtonsoft
	/// serializes it under the field names as written.
	/// </summary>
	public class RXPaymentAddCCPost
	{
		public string transactionId;
		public string upgResponse;
	}
}

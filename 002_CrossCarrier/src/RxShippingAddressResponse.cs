/*
 * Models shipping addresses as JSON data and turns them into display strings and update payloads.
 * RxShippingAddress decides whether it is the default shipping address from its rxUsages, and
 * joins its non-blank parts into one-line or multi-line text.
 * AddRxShippingAddressRequest.UpdateDefaultAddressWithAddRequest converts a newly added address
 * into an RxShippingAddressUpdate marked as primary ship-to, the same usage data the default check
 * reads.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using CrossCarrier.Utilities;

namespace CrossCarrier
{
    public class RxShippingAddressResponse
    {
    }

	public class RxShippingAddress
	{
		[JsonProperty("id")]
		public string id {get; set;}

		[JsonProperty("line1")]
		public string line1 {get; set;}

		[JsonProperty("line2")]
		public string line2 {get; set;}

		[JsonProperty("city")]
		public string city {get; set;}

		[JsonProperty("state")]
		public string state {get; set;}

		[JsonProperty("postalCode")]
		public string postalCode {get; set;}

		[JsonProperty("claimRXPrimary")]
		public string claimRXPrimary {get; set;}

		[JsonProperty("rxUsages")]
		public IList<RxUsage> rxUsages {get; set;}

		/// <summary>
		/// The last usage whose type contains "Ship" (case-sensitive) decides the answer, so a
		/// later non-primary ship usage overrides an earlier primary one. A usage with a null type
		/// throws inside the try; the exception is logged and whatever result was set so far is
		/// returned.
		/// </summary>
		public bool isDefaultShippingAddress()
		{
			bool result = false;
			try
			{
				if (rxUsages != null)
				{
					foreach (RxUsage rxUsage in rxUsages)
					{
						if (rxUsage.type.Contains("Ship"))
						{
							result = rxUsage.isPrimary == "Y" ? true : false;
						}
					}
				}

			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message, "isDefaultShippingAddress");
			}
			return result; 
		}

		public string GetCompleteAddressDisplay()
		{
			// Blank parts are dropped before joining, so no doubled or trailing commas appear. For
			// example, line1, no line2 and a full city, state and zip give "line1, city, state
			// zip".
			IEnumerable<string> addressParts = new string[] { line1, line2, GetCityStateZipDisplayNoLastComma() }.Where(ap => !string.IsNullOrWhiteSpace(ap));
			return string.Join(", ", addressParts);
		}

		public string GetCompleteAddressWithLineBreak()
		{
			IEnumerable<string> addressParts = new string[] { line1.NullSafeTrim(), line2.NullSafeTrim(), GetCityStateZipDisplayNoLastComma().NullSafeTrim() }.Where(ap => !string.IsNullOrWhiteSpace(ap));
			return string.Join(Environment.NewLine, addressParts);
		}

		/// <summary>
		/// City and state are comma-joined only when both are present, and the postal code follows
		/// after a space. With all three blank the result is empty, which the two display methods
		/// above then drop.
		/// </summary>
		public string GetCityStateZipDisplayNoLastComma()
		{
			string[] cityStateParts = new string[] { city, state };
			string cityState = string.Join(", ", cityStateParts.Where(ap => !string.IsNullOrWhiteSpace(ap)));

			bool hasCityStateParts = !string.IsNullOrWhiteSpace(cityState);
			bool hasPostalCode = !string.IsNullOrWhiteSpace(postalCode);

			if (hasCityStateParts && hasPostalCode)
			{
				return cityState + " " + postalCode; 
			}
			if (hasCityStateParts)
			{
				return cityState;
			}
			if (hasPostalCode)
			{
				return postalCode;
			}
			return string.Empty;
		}
	}

	public class RxShippingAddressUpdate
	{
		public IList<RxUsage> rxUsages {get; set;}
		public string id {get; set;}
		public string line1 {get; set;}
		public string line2 {get; set;}
		public string city {get; set;}
		public string state {get; set;}
		public string postalCode {get; set;}
		public string claimRXPrimary {get; set;}
		public string addressType {get; set;}
	}

	public class AddRxShippingAddressRequest
	{
		public string line1 {get; set;}
		public string line2 {get; set;}
		public string city {get; set;}
		public string state {get; set;}
		public string postalCode {get; set;}
		public string addressNickName { get; set; }
		public string addressType {get; set;}

		public static RxShippingAddressUpdate UpdateDefaultAddressWithAddRequest(AddRxShippingAddressRequest addRxShippingAddressRequest, int addressId)
		{
			RxShippingAddressUpdate addressToUpdate = new RxShippingAddressUpdate();
			if(addRxShippingAddressRequest != null)
			{
				// Only non-null source fields are copied, so null inputs stay null in the update,
				// and addressNickName is not carried over. A null request returns an update with
				// every field null.
				addressToUpdate.addressType = "SHIPPING";

				if(addRxShippingAddressRequest.city != null){
					addressToUpdate.city = addRxShippingAddressRequest.city;}

				if(addRxShippingAddressRequest.line1 != null){
					addressToUpdate.line1 = addRxShippingAddressRequest.line1;}

				if(addRxShippingAddressRequest.line2 != null){
					addressToUpdate.line2 = addRxShippingAddressRequest.line2;}

				if(addRxShippingAddressRequest.state != null){
					addressToUpdate.state = addRxShippingAddressRequest.state;}

				if(addRxShippingAddressRequest.postalCode != null){
					addressToUpdate.postalCode = addRxShippingAddressRequest.postalCode;}

				// "Ship To" contains "Ship" and isPrimary is "Y", so this usage pair would make
				// isDefaultShippingAddress report the address as the default once it is read back
				// as an RxShippingAddress.
				RxUsage shipTo = new RxUsage();
				shipTo.type = "Ship To";
				shipTo.isPrimary = "Y";

				RxUsage billTo = new RxUsage();
				billTo.type = "Bill To";
				billTo.isPrimary = "N";

				addressToUpdate.id = addressId.ToString() ?? "";
				addressToUpdate.claimRXPrimary = "N";
				addressToUpdate.rxUsages = new List<RxUsage>();
				addressToUpdate.rxUsages.Add(shipTo);
				addressToUpdate.rxUsages.Add(billTo);
			}
			return addressToUpdate;
		}
	}

	public class AddRxShippingAddressResponse
	{
		public int addressId {get; set;}
		public string result {get; set;}
	}

	public class RxShippingAddressList
	{
		[JsonProperty("addresses")]
		public IList<RxShippingAddress> addresses {get; set;}
	}

}

/*
 * Holds the text, color, image, and accessibility text for three order stages: placed, in
 * progress, and approved.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class OrderStatus
	{
		public string PlaceOrderText {get;set;}
		public string PlaceOrderColor {get;set;}
		public string PlaceOrderImage {get;set;}
		public string InProgressOrderText {get;set;}
		public string InProgressOrderColor {get;set;}
		public string InProgressOrderImage {get;set;}
		public string ApprovedOrderText {get;set;}
		public string ApprovedOrderColor {get;set;}
		public string ApprovedOrderImage {get;set;}
		public string PlaceOrderTextAccessibility {get;set;}
		public string InProgressOrderTextAccessibility {get;set;}
		public string ApprovedOrderTextAccessibility {get;set;}

		/// <summary>
		/// Only PlaceOrderText is checked; the other eleven values are ignored. An object with no
		/// place-order text counts as empty even if every other value is set.
		/// </summary>
		public bool IsEmpty()
		{
			return string.IsNullOrEmpty(PlaceOrderText);
		}
	}
}

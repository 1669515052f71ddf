/*
 * Pairs a display string and a sort key with the order or request item that a list row stands for.
 */
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
	public class ReCreateRxOrderList
	{
		public string DisplayValue { get; set; }
		public string UniqueIndexValue { get; set; }
		public Orders rxOrderItem { get; set; }
		public Requests rxRequestItem { get; set; }
	}
}

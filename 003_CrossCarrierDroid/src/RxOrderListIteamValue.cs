/*
 * Wraps a ReCreateRxOrderList as a Java object that labels itself with DisplayValue and sorts by
 * UniqueIndexValue.
 */
using System;

namespace CrossCarrier.Droid
{
	public class RxOrderListIteamValue : Java.Lang.Object, IHasLabel, IComparable<RxOrderListIteamValue>
	{
		public RxOrderListIteamValue(ReCreateRxOrderList item)
		{
			OrderItem = item;
		}

		public ReCreateRxOrderList OrderItem { get; private set; }

		/// <summary>
		/// string.CompareTo compares the keys as text, so "10" sorts before "9".
		/// </summary>
		int IComparable<RxOrderListIteamValue>.CompareTo(RxOrderListIteamValue value)
		{
			return OrderItem.UniqueIndexValue.CompareTo(value.OrderItem.UniqueIndexValue);
		}

		public string Label
		{
			get { return OrderItem.DisplayValue; }
		}
	}
}

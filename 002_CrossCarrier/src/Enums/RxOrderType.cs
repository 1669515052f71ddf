/*
 * Whether an Rx action is a request or an order.
 */
namespace CrossCarrier.Enums
{
	public enum RxOrderType
	{
		Request,
		Order
	}
}

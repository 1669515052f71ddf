/*
 * Order status labels: placed, processed, shipped, in progress and approved.
 */
namespace CrossCarrier.Enums
{
	public enum OrderStatusText
	{
        Placed,
		Processed,
		Shipped,
		InProgress,
        Approved
	}
}

/*
 * Screen modes for adding or editing CC and shipping entries, coded 111 to 114.
 */
namespace CrossCarrier.Enums
{
	public enum AddEditShippingCCScreenMode
	{
		CCAddScreen = 111,
		CCEditScreen = 112,
		ShippingAddScreen = 113,
		ShippingEditScreen = 114,
	}
}

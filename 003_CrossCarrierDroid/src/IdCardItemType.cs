/*
 * Tags ID card items by source, API or memory, plus an add button.
 */
namespace CrossCarrier.Droid
{
	public enum IdCardItemType
	{
		IdCardFromApi,
		IdCardFromMemory,
		AddButton
	}
}

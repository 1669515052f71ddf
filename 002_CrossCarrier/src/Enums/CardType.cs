/*
 * Picks the front or the back side of a card.
 */
namespace CrossCarrier.Enums
{
	public enum CardType
	{
		Front,
		Back
	}
}

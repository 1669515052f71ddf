/*
 * Direction a counter moves: up or down.
 */
namespace CrossCarrier.Enums
{
	public enum CountDirection
	{
		Up,
		Down
	}
}

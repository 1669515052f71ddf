/*
 * Font weights for text: light, roman or bold.
 */
namespace CrossCarrier.Enums
{
	public enum FontStyle
	{
		Light,
		Roman,
		Bold
	}
}

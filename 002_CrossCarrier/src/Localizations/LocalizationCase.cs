/*
 * Letter case to apply to localized text: upper or lower.
 */
namespace CrossCarrier.Localizations
{
	public enum LocalizationCase
	{
		Upper,
		Lower
	}
}

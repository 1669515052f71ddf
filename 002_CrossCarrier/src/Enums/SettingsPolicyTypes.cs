/*
 * Policy documents shown in settings: EULA or privacy.
 */
namespace CrossCarrier.Enums
{
	public enum SettingsPolicyTypes
	{
		EULA,
		PRIVACY
	}
}

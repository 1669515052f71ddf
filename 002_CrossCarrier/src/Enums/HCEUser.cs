/*
 * HCE user categories. GENERIC and GENERAL are separate members.
 */
namespace CrossCarrier.Enums
{
	public enum HCEUser
	{
		GENERIC,
		DORLEZO,
		TRACKABLE,
		RIVERVALLEY,
		CNS,
		GENERAL
	}
}

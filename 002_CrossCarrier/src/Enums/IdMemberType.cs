/*
 * Which member identifier applies: alternateId or memberId.
 */
namespace CrossCarrier.Enums
{
	public enum IdMemberType
	{
		alternateId,
		memberId
	}
}

/*
 * Kinds of ID card file query: user, service or the bare idCard_ member.
 */
namespace CrossCarrier.Enums
{
	public enum IdCardFileQueryType
	{
		idCard_User,
		idCard_Service,
		idCard_
	}
}

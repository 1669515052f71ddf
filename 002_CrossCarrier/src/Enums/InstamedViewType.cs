/*
 * View types numbered 0 to 4: claims layout, history, accounts, pay claim and help.
 */
namespace CrossCarrier.Enums
{
	public enum InstamedViewType
	{
		InstamedViewTypeClaimsLayout = 0,
		InstamedViewTypeHistory = 1,
		InstamedViewTypeAccounts = 2,
		InstamedViewTypePayClaim = 3,
		InstamedViewTypeHelp = 4
	}
}

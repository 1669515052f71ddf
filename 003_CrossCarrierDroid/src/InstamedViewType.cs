/*
 * Names five screens: claims layout, history, accounts, pay claim and help.
 */
namespace CrossCarrier.Droid
{
	public enum InstamedViewType
	{
		InstamedViewTypeClaimsLayout,
		InstamedViewTypeHistory,
		InstamedViewTypeAccounts,
		InstamedViewTypePayClaim,
		InstamedViewTypeHelp
	}
}

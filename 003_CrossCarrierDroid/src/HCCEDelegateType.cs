/*
 * Lists event kinds for delegate callbacks and declares a read-only label contract.
 */
namespace CrossCarrier.Droid
{
	public enum HCCEDelegateType
	{
		RemoveStep,
		RestoreStep,
		MemberUpdated,
		LogoClick,
		LIMIT_REACH,
		NAME_EXIST,
		SAVE_SUCCESS,
		ChangeMember,
		SearchClick,
		SelectionRequired
	}

	internal interface IHasLabel
	{
		string Label { get; }
	}
}

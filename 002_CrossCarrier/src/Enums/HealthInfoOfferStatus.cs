/*
 * Responses to a health information offer. Camel-case and uppercase spellings are separate values,
 * and None is 0, the default.
 */
namespace CrossCarrier.Enums
{
	public enum HealthInfoOfferStatus
	{
		None,
        TellMeMore,
		IllFollowUp,
		AskMeLater,
        RemindMeLater,
        NotInterested,
        NoThankYou,
        WasThisHelpful,
        Accept,
		ASKME,
		WAS_THIS_HELPFUL,
		NOTINTERESTED,
		TELLMEMORE,
		NOACTION_NOT_INTERESTED,
		NOACTION_ASK_ME_LATER,
		NOACTION_I_LL_FOLLOW_UP
	}
}

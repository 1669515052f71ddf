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
        Accept
	}
}

namespace CrossCarrier.Droid
{
	/// <summary>
	/// Represents the benefit section the id card of a member.
	/// </summary>
	public enum SectionType
	{
		/// <summary>
		/// Implicit values are NBA 0, EPMP 1 and OON 2; reordering changes them.
		/// </summary>
		NBA,
		EPMP,
		OON
	}
}

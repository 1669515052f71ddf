namespace CrossCarrier.Enums
{
	//Considering a max of 4 quick-touch actions here
	public enum ShortcutIdentifierType
	{
		/// <summary>
		/// Four members cover values 0 to 3; a fifth shortcut needs a new member.
		/// </summary>
		First,
		Second,
		Third,
		Fourth
	}
}

namespace CrossCarrier.Models
{
	public class MemberUUID
	{
		/// <summary>
		/// Parameterless constructor, so encryptedUUID stays null until it is set.
		/// </summary>
		public MemberUUID()
		{
		}

		/// <summary>
		/// Gets or sets the member's encrypted UUID.
		/// </summary>
		public string encryptedUUID { get; set; }
	}
}

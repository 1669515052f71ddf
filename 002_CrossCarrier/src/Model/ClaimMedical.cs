/*
 * Claim subtype that adds a Physician string, the same shape as the behavioral claim class.
 */
namespace CrossCarrier.Model
{
	public class ClaimMedical : Claim
	{
		public ClaimMedical()
		{
		}

		public string Physician {
			get;
			set;
		}
	}
}

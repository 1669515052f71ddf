/*
 * Claim subtype that adds only a physician name string to the base Claim.
 */
namespace CrossCarrier.Model
{
	public class ClaimBehavioral : Claim
	{
		public ClaimBehavioral()
		{
		}

		public string Physician {
			get;
			set;
		}
	}
}

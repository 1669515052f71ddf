/*
 * Claim subtype holding two decimal amounts: paid at pharmacy and responsibility.
 */
namespace CrossCarrier.Model
{
	public class ClaimAccumRx : Claim
	{
		public ClaimAccumRx()
		{
		}

		public decimal PaidAtPharmacy {
			get;
			set;
		}

		public decimal YourResponsibility {
			get;
			set;
		}
	}
}

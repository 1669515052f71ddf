/*
 * Holds a member's identifying fields as plain strings; DateOfBirth is text here, not a DateTime
 * as in Dependent.
 */
namespace CrossCarrier.Model
{
	public class HealthCareCostEstimatorMember
	{
		public HealthCareCostEstimatorMember ()
		{
		}

		public string FirstName { get; set; }
		public string LastName  { get; set; }
		public string DateOfBirth  { get; set; }
		public string Gender  { get; set; }
		public string GroupNumber { get; set; }
		public string Eid { get; set; }
	}
}

/*
 * Member relationship: dependent, spouse or subscriber.
 */
namespace CrossCarrier.Enums
{
	public enum RelationshipType
	{
		Dependent,
		Spouse,
		Subscriber
	}
}

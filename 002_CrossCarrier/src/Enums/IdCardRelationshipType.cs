/*
 * Cardholder relationship on an ID card: child, spouse or subscriber.
 */
namespace CrossCarrier.Enums
{
	public enum IdCardRelationshipType
	{
		Child,
		Spouse,
		Subscriber
	}
}

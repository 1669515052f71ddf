/*
 * Service back-end selection: Gateway, Dorlezo or Fake.
 */
namespace CrossCarrier.Enums
{
	public enum ServiceType
	{
		Gateway,
		Dorlezo,
		Fake
	}
}

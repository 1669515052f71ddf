/*
 * Deployment environments: development, staging and production.
 */
namespace CrossCarrier.Enums
{
	public enum EnvironmentType
	{
		DEV,
		STAGE,
		PROD
	}
}

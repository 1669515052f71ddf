/*
 * Outcome of an ID card file operation: success or failure.
 */
namespace CrossCarrier.Enums
{
	public enum IdCardFileProcessingResponse
	{
		Success,
		Failure
	}
}

/*
 * Whether an ID card file is deleted or saved.
 */
namespace CrossCarrier.Enums
{
	public enum IdCardFileProcessingMode
	{
		Delete,
		Save   
	}
}

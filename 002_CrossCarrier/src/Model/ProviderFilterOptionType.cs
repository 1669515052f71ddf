/*
 * Input control for a provider filter option: checkbox, spinner, text input or none.
 */
namespace CrossCarrier.Model
{
	public enum ProviderFilterOptionType
	{
		Checkbox,
		Spinner,
		TextInput,
        None
	}
}

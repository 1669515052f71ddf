namespace CrossCarrier.Enums
{
	//To track Add or Update mode
	public enum AddressProcessingMode
	{
		Add,
		Edit
	}

	/// <summary>
	/// Says which address is meant, billing or shipping, apart from the Add/Edit mode.
	/// </summary>
	public enum AddressProcessingType
	{
		Billing,
		Shipping
	}
}

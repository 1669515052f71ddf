namespace CrossCarrier.Enums
{
	/// <summary>
	/// user is 0, so an unset origin reads as user.
	/// </summary>
	public enum IdCardImageOrigin
	{
		user, //local to our device (created by us/Operation = 2)
		service //server/(created by service)
	}
}

using System;
namespace CrossCarrier.Droid
{
	/// <summary>
	/// Enum that provides DORDEDEX Font Type Mapping
	/// </summary>
	public enum DordedexFontType
	{
		/// <summary>
		/// Members take implicit values from 0 in this order, so inserting one renumbers the rest.
		/// </summary>
		DORDEDEXSansRegular,
		DORDEDEXSansMedium,
		DORDEDEXSansSemibold,
		DORDEDEXSansBold,
		DORDEDEXSansItalic
	}
}

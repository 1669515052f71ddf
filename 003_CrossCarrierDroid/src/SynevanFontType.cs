using System;
namespace CrossCarrier.Droid
{
	/// <summary>
	/// Enum that provides Synevan Font Type mapping.
	/// </summary>
	public enum SynevanFontType
	{
		FrutigerLTStdLight,
		FrutigerLTStdRoman,
		/// <summary>
		/// Roman and Roman55 are separate members, with values 1 and 2.
		/// </summary>
		FrutigerLTStdRoman55,
		FrutigerLTStdBold,
		FrutigerLTStdItalic
	}
}

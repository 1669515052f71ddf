/*
 * FAQ variants, named like the matching BrandType members.
 */
using CrossCarrier.Constants;

namespace CrossCarrier.Enums
{
	public enum FaqType
	{
		Synevan,
		DORDEDEX
	}
}

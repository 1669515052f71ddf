/*
 * Enumerates coverage kinds: the default value zero is Unknown, and the rest are numbered 1 to 4.
 */
namespace CrossCarrier
{
	public enum CoverageType2
	{
		Unknown = 0, International, Tier1, InNetwork, OutOfNetwork
	}
}

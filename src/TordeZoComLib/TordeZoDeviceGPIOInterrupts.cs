/*
 * Uint keys 0 to 3; the names do not follow numeric order, and Q15 is 0.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceGPIOInterups : uint
	{
		Q10 = 3,
		Q7 = 2,
		Q3 = 1,
		Q15 = 0,
	}
}

/*
 * Uint parameter keys 0 to 4 for inter-packet delay settings.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceFlow : uint
	{
		IPDCalculated = 4,
		IPDLinkSpeed = 3,
		IPDDataRate = 2,
		IPDNanoseconds = 1,
		InterPacketDelay = 0,
	}
}

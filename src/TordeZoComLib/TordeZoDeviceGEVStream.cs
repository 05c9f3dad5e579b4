/*
 * Int keys 0 to 3, declared out of numeric order.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceGEVStream : int
	{
		PacketSize = 1,
		StreamDestination = 3,
		PacketDelay = 2,
		Port = 0,
	}
}

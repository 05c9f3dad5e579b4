/*
 * Int keys 0 to 3, declared in an order that differs from their numeric order.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceGEVMessage : int
	{
		Timeout = 2,
		RetryCount = 3,
		Destination = 1,
		Port = 0,
	}
}

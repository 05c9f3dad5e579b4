/*
 * Uint access mode codes; TordeZoDeviceFinder.DeviceEntry.Mode reads and writes them as an int.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceAccessMode : uint
	{
		GEV_EBUS = 6,
		GEV = 5,
		EBUS = 4,
		UDP = 1,
		DRV = 0,
	}
}

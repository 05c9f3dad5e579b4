/*
 * Int keys 0 to 7 for the current and persistent network interface settings.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceGEVNIC : int
	{
		PersistentGateway = 7,
		PersistentNetmask = 6,
		PersistentIP = 5,
		CurrentGateway = 4,
		CurrentNetmask = 3,
		CurrentIP = 2,
		CurrentIPConfig = 1,
		MAC = 0,
	}
}

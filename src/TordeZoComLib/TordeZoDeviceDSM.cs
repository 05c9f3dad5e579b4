/*
 * Int codes 0 to 4, numbered the same as the members of TordeZoConfigDSM.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceDSM : int
	{
		TriggerQueue = 4,
		RoundRobin = 3,
		MultiUnicast = 2,
		Multicast = 1,
		Unicast = 0,
	}
}

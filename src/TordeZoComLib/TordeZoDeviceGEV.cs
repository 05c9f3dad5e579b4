/*
 * Uint keys 0 to 3 for heartbeat and timestamp parameters.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceGEVHT : uint
	{
		ResetTimestamp = 3,
		CurrentTimestamp = 2,
		TimestampFrequency = 1,
		HeartbeatTimeout = 0,
	}
}

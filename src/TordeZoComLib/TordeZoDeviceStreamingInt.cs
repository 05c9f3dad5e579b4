/*
 * Uint interface selector with a single member, Interface0, whose value is 0.
 */
namespace TordeZoComLib
{
	public enum TordeZoDeviceStreamingInt : uint
	{
		Interface0 = 0,
	}
}

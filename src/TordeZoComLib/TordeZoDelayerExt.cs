/*
 * Uint parameter keys 0 to 2 for the delayer extension.
 */
namespace TordeZoComLib
{
	public enum TordeZoDelayerParam : uint
	{
		Input = 2,
		Reference = 1,
		Delay = 0,
	}
}

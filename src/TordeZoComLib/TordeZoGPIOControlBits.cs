/*
 * Uint keys 0 to 5, where Clear is 1 and Set is 0.
 */
namespace TordeZoComLib
{
	public enum TordeZoGPIOControlBits : uint
	{
		Clear = 1,
		InputsValue = 5,
		CurrentValue = 4,
		Write = 3,
		Broadcast = 2,
		Set = 0,
	}
}

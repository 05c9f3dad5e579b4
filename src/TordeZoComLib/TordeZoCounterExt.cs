/*
 * Uint parameter keys 0 to 5 for the counter extension's settings.
 */
namespace TordeZoComLib
{
	public enum TordeZoCounterParam : uint
	{
		CurrentValue = 5,
		CompareValue = 4,
		ClearInput = 3,
		ClearEvent = 2,
		DownEvent = 1,
		UpEvent = 0,
	}
}

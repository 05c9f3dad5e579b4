/*
 * Uint selectors 0 to 12: inputs at 0-3, outputs at 4-7, synchro at 8, and CC1-CC4 at 9-12.
 */
namespace TordeZoComLib
{
	public enum TordeZoGPIOFunction : uint
	{
		SelectCC4 = 12,
		SelectCC3 = 11,
		SelectCC2 = 10,
		SelectCC1 = 9,
		SelectSynchro = 8,
		SelectOutput3 = 7,
		SelectOutput2 = 6,
		SelectOutput1 = 5,
		SelectOutput0 = 4,
		SelectInput3 = 3,
		SelectInput2 = 2,
		SelectInput1 = 1,
		SelectInput0 = 0,
	}
}

/*
 * Uint keys that select one of four debouncing inputs, numbered 0 to 3.
 */
namespace TordeZoComLib
{
	public enum TordeZoDebouncingParam : uint
	{
		Input3 = 3,
		Input2 = 2,
		Input1 = 1,
		Input0 = 0,
	}
}

/*
 * Uint keys where InputConfigN equals N for N from 0 to 7, and GPIOLUTProgram is 8.
 */
namespace TordeZoComLib
{
	public enum TordeZoGPIOLUTParam : uint
	{
		GPIOLUTProgram = 8,
		InputConfig7 = 7,
		InputConfig6 = 6,
		InputConfig5 = 5,
		InputConfig4 = 4,
		InputConfig3 = 3,
		InputConfig2 = 2,
		InputConfig1 = 1,
		InputConfig0 = 0,
	}
}

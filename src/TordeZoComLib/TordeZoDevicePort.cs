/*
 * Uint port identifiers 0 to 8, with Bus0 (5) placed between the bulk ports.
 */
namespace TordeZoComLib
{
	public enum TordeZoDevicePort : uint
	{
		Bulk3 = 8,
		Bulk2 = 7,
		Bulk1 = 6,
		Bus0 = 5,
		Bulk0 = 4,
		I2C = 3,
		Serial1 = 2,
		Serial0 = 1,
		Internal = 0,
	}
}

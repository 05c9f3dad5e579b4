/*
 * Uint keys 0 to 13 for device information fields. The members are declared out of numeric order,
 * so rely on each value rather than its position.
 */
using System;
namespace TordeZoComLib
{
	public enum TordeZoDeviceGEVInf : uint
	{
		DeviceName = 7,
		Version = 0,
		NetworkInterface = 10,
		SupportedCommands = 13,
		StreamChannels = 12,
		MessageChannels = 11,
		SecondURL = 9,
		FirstURL = 8,
		SerialNumber = 6,
		ManufacturerInfo = 5,
		DeviceVersion = 4,
		ModelName = 3,
		Manufacturer = 2,
		DeviceMode = 1,
	}
}

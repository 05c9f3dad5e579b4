/*
 * Bit flags for a device: None is 0 and each other value sets one distinct bit. No member uses bit
 * 128.
 */
using System;
namespace TordeZoComLib
{
	[Flags]
	public enum TordeZoDeviceFlag : int
	{
		NoInterruptPortKeepAlive = 512,
		NoLoadExtensionOnConnect = 256,
		NoDataLinkCheckOnError = 64,
		MulticastNoData = 32,
		NoResendPackets = 16,
		DataOnly = 8,
		BadImagePassthrough = 4,
		SetIPOnConnect = 2,
		CommandOnly = 1,
		None = 0,
	}
}

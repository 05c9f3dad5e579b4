/*
 * Uint keys for configuration parameters, running from 2 through 18 with no gaps. No member has
 * the value 0 or 1, so default(TordeZoConfigParam) is not a named member.
 */
namespace TordeZoComLib
{
	public enum TordeZoConfigParam : uint
	{
		DataSengingMoceAddress = 18,
		DataSendingModeMaster = 17,
		DataSendingMode = 16,
		HeartbeatExpiration = 15,
		HeartbeatInterval = 14,
		DeviceType = 13,
		DeviceName = 12,
		AddressMAC = 11,
		AddressIP = 10,
		AdapterID = 9,
		AccessMode = 8,
		CommandRetryCount = 7,
		PacketSize = 6,
		RequestTimeout = 5,
		PacketTimeout = 4,
		FirstPacketTimeout = 3,
		AnswerTimeout = 2,
	}
}

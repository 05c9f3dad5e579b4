namespace TordeZoComLib
{
/// <summary>An enumeration containing all the identifiers for the different device extensions supported by the ReWrite APIs.</summary>
	public enum TordeZoDeviceExt : uint
	{
	/// <summary>The extension ID for the tap control interface</summary>
		FlowControl = 4103,
	/// <summary>The extension ID for the counter and timer control interface</summary>
		Counter = 32,
		/// <summary>
		/// GEV channel identifiers 12288, 12544 and 12800 are spaced 256 apart.
		/// </summary>
		GEVMessageChannel = 12800,
		GEVStreamChannel = 12544,
		GEVNetworkInterface = 12288,
		/// <summary>
		/// GEV information identifiers start at 8192.
		/// </summary>
		GEVHeartbeatTimestamp = 8193,
		GEVInformation = 8192,
		StreamingIntSelection = 4104,
		GPIOInterrupts = 4102,
		GPIOControlBits = 4101,
		TimestampTrigger = 4100,
		TimestampCounter = 4099,
		GPIOFunctionSelect = 4098,
	/// <summary>The extension ID for the debouncing control interface</summary>
		Debouncing = 4097,
		/// <summary>
		/// 4096 to 4104 form a contiguous block that includes Debouncing and FlowControl.
		/// </summary>
		GPIOLUT = 4096,
	/// <summary>The extension ID for the delayer control interface</summary>
		Delayer = 48,
	/// <summary>The extension ID for the rescaler control interface</summary>
		Rescaler = 16,
	/// <summary>The extension ID for the pulse generator control interface</summary>
		PulseGenerator = 0,
	}
}

namespace TordeZoComLib
{
	/// <summary>
	/// Values 0 to 5; the FIFO status entries are 0 and 1.
	/// </summary>
	public enum TordeZoTimestampTrigParam : uint
	{
		Arm = 5,
		Time = 4,
		CounterSelect = 3,
		Mask = 2,
		FIFOEmpty = 1,
		FIFOFull = 0,
	}
}

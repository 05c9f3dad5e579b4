namespace TordeZoComLib
{
	/// <summary>
	/// Value 6 is unassigned; SetValue is 8 and CurrentValue is 9.
	/// </summary>
	public enum TordeZoTimestampParam : uint
	{
		SetValue = 8,
		CurrentValue = 9,
		Broadcast = 7,
		CounterSelect = 5,
		ClearInput = 4,
		ClearMode = 3,
		SetInput = 2,
		SetMode = 1,
		Granularity = 0,
	}
}

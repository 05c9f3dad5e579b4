namespace TordeZoComLib
{
	/// <summary>
	/// Values 0 to 13; the Best entries occupy 10 to 12.
	/// </summary>
	public enum TordeZoRescalerParam : uint
	{
		RescalerSize = 13,
		BestDivider = 12,
		BestMultiplier = 11,
		BestGranularity = 10,
		TargetFrequency = 9,
		OutputFrequency = 8,
		InputFrequency = 7,
		BackupInput = 6,
		BackupWindow = 5,
		BackupEnabled = 4,
		Input = 3,
		Divider = 2,
		Multiplier = 1,
		Granularity = 0,
	}
}

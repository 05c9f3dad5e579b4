namespace TordeZoComLib
{
	/// <summary>
	/// Width is 0; Period and Frequency are separate parameters, 5 and 6.
	/// </summary>
	public enum TordeZoPulseGenParam : uint
	{
		Frequency = 6,
		Period = 5,
		TriggerMode = 4,
		Periodic = 3,
		Granularity = 2,
		Delay = 1,
		Width = 0,
	}
}

/*
 * Bit flags combined by OR; each of the three values sets its own bit.
 */
using System;
namespace TordeZoComLib
{
	[Flags]
	public enum TordeZoBufferFlag : int
	{
		NoDoubleBuffer = 4,
		NoWait = 2,
		ErrorIfEmpty = 1,
	}
}

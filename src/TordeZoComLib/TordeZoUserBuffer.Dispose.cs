/*
 * Dispose destroys the native buffer, frees its memory through CyNative.Free and clears ptr, so
 * repeats do nothing.
 */
using System;
using System.Runtime.InteropServices;
namespace TordeZoComLib
{
	public partial class TordeZoUserBuffer
	{
		protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
		{
			if( ptr != null )
			{
				ptr->Destroy();
				CyNative.Free( ptr );
				ptr = null;
			}
		}
	}
}

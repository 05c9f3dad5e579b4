/*
 * Dispose frees ptr with FreeHGlobal, so ptr must come from AllocHGlobal. It then nulls ptr, so
 * repeat calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoChannel
    {
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool aForced)
        {
            if (ptr != null)
            {
                Marshal.FreeHGlobal((IntPtr)ptr);
                ptr = null;
            }
        }
    }
}

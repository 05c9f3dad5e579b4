/*
 * Wraps a native CyChannel in an AllocHGlobal block, built in place and freed again if
 * construction throws. GetID and GetName read through the pointer, and GetName copies the native
 * characters into a managed string.
 */
using System;
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoChannel : IDisposable
    {
        public unsafe CyChannel* ptr;
        
        public unsafe TordeZoChannel()
        {
            CyChannel* memory = (CyChannel*)Marshal.AllocHGlobal(sizeof(CyChannel));
            try
            {
                *memory = new CyChannel();
            }
            catch
            {
                Marshal.FreeHGlobal((IntPtr)memory);
                throw;
            }
            ptr = memory;
        }
        
        public unsafe uint GetID()
        {
            return ptr->GetID();
        }
        
        public unsafe string GetName()
        {
            return new string(ptr->GetName());
        }
        
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization keeps the release from running a second time.
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Forwards device calls to the native object behind ptr, casting between the wrapper's enums and
 * the native ones. On dispose or finalize it destroys and frees that object.
 */
using System;
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoDevice
    {
        public unsafe TordeZoResult GetDeviceInfo(ref byte aDevId,
                                                  ref byte aModId,
                                                  ref byte aSubId,
                                                  ref byte aVendorId,
                                                  ref byte aMac1,
                                                  ref byte aMac2,
                                                  ref byte aMac3,
                                                  ref byte aMac4,
                                                  ref byte aMac5,
                                                  ref byte aMac6,
                                                  ref byte aIP1,
                                                  ref byte aIP2,
                                                  ref byte aIP3,
                                                  ref byte aIP4,
                                                  ref byte aVersionMajor,
                                                  ref byte aVersionMinor,
                                                  ref byte aReserved)
        {
            // Every argument is passed by ref, so the native call writes the seventeen bytes
            // straight into the caller's variables.
            return (TordeZoResult)ptr->GetDeviceInfo(ref aDevId, ref aModId, ref aSubId, ref aVendorId,
                                                     ref aMac1, ref aMac2, ref aMac3, ref aMac4, ref aMac5, ref aMac6,
                                                     ref aIP1, ref aIP2, ref aIP3, ref aIP4,
                                                     ref aVersionMajor, ref aVersionMinor, ref aReserved);
        }

        public unsafe TordeZoResult SendCommand(TordeZoDevicePort aPort, byte[] aSrc, ref uint aSize, uint aInfo)
        {
            // fixed pins the array and aSize so the garbage collector cannot move them during the
            // native call. A null or empty aSrc gives a null pointer.
            fixed (byte* src = aSrc)
            fixed (uint* size = &aSize)
            {
                return (TordeZoResult)ptr->SendCommand((CyDevicePort)aPort, src, size, aInfo);
            }
        }

        public unsafe TordeZoResult ReceiveAnswer(TordeZoDevicePort aPort, ref byte[] aDst, ref uint aSize, uint aInfo, uint aTimeout)
        {
            // The native side may write through size, so aSize can come back changed. aDst is only
            // pinned, never replaced, though it is passed by ref.
            fixed (byte* dst = aDst)
            fixed (uint* size = &aSize)
            {
                return (TordeZoResult)ptr->ReceiveAnswer((CyDevicePort)aPort, dst, size, aInfo, aTimeout);
            }
        }

        /// <summary>
        /// Destroy runs before FreeHGlobal so the object is torn down before its memory goes.
        /// Nulling ptr makes a second call, as from dispose and then finalize, do nothing.
        /// </summary>
        private unsafe void DisposeNative()
        {
            if (ptr != null)
            {
                ptr->Destroy();
                Marshal.FreeHGlobal((IntPtr)ptr);
                ptr = null;
            }
        }

        private void FinalizeNative()
        {
            DisposeNative();
        }
    }
}

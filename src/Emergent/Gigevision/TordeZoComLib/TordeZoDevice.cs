/*
 * Wraps a native CyDevice held in its own ptr, apart from the base repository pointer, which the
 * parameterless constructor sets to null. Most methods forward to ptr and cast enums and results
 * by numeric value between the TordeZo and Cy types. Shorter overloads fill the trailing arguments
 * (a reserved byte, zeros) and forward to fuller overloads. GetConfig and GetExtension wrap native
 * pointers from the device in new managed objects on each call. Dispose(bool) releases this
 * class's native state and then the base in a finally block.
 */
using System;
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    /// <summary>
    /// Sequential layout keeps the field order fixed when the object is marshalled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class DeviceCallbackWrapper
    {
	    public TordeZoDeviceCallback callback;
    }

    public partial class TordeZoDevice : TordeZoPersistentRepository
    {
   	    /// <summary>
   	    /// Separate from the base repository's pointer; every device call below goes through this
   	    /// one.
   	    /// </summary>
   	    internal unsafe CyDevice* ptr;
        private bool mDeletePointer;
        
        public unsafe TordeZoConfig GetConfig()
        {
            // Each call creates a new TordeZoConfig around the pointer returned by the native
            // device.
            return new TordeZoConfig(ptr->GetConfig());
        }
        
	    public TordeZoResult GetDeviceInfo( ref byte aDevId, 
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
								        ref byte aVersionMinor)
        {
            // Supplies the reserved argument of the fuller overload; whatever it writes back to
            // this local is discarded.
            byte reserved = 0;
            return GetDeviceInfo(ref aDevId, 
                                 ref aModId, 
                                 ref aSubId, 
                                 ref aVendorId,
                                 ref aMac1,
                                 ref aMac2,
                                 ref aMac3,
                                 ref aMac4, 
                                 ref aMac5,
                                 ref aMac6,
                                 ref aIP1,
                                 ref aIP2,
                                 ref aIP3,
                                 ref aIP4,
                                 ref aVersionMajor,
                                 ref aVersionMinor,
                                 ref reserved);
	    }
        
        public unsafe uint GetExtensionCountByType(TordeZoDeviceExt aTypeExtensionID)
        {
            return ptr->GetExtensionCountByType((CyDeviceExt)aTypeExtensionID);
        }
        
	    [return : MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasExtension(TordeZoDeviceExt aExtensionID)
        {
            return ptr->HasExtension((CyDeviceExt)aExtensionID);
        }
        
        /// <summary>
        /// A new wrapper each call; TordeZoDeviceExtension's own native release steps are empty, so
        /// it does not free the native extension itself.
        /// </summary>
        public unsafe TordeZoDeviceExtension GetExtension(TordeZoDeviceExt aExtensionID)
        {
            return new TordeZoDeviceExtension(ptr->GetExtension((CyDeviceExt)aExtensionID));
        }
        
        [return : MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsPortAvailable(TordeZoDevicePort aPort)
        {
            return ptr->IsPortAvailable((CyDevicePort)aPort);
        }
        
        [return : MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsPortUsingInterrupts(TordeZoDevicePort aPort)
        {
            return ptr->IsPortUsingInterrupts((CyDevicePort)aPort);
        }
        
        public TordeZoResult SendCommand(TordeZoDevicePort aPort, byte[] aSrc, ref uint aSize)
        {
            // Forwards with 0 for the trailing argument; aSize is passed by ref, so the caller
            // sees any size written back.
            return SendCommand(aPort, aSrc, ref aSize, 0);
        }
        
        public TordeZoResult ReceiveAnswer(TordeZoDevicePort aPort, ref byte[] aDst, ref uint aSize)
        {
            // Passes 0 for both trailing arguments.
            return ReceiveAnswer(aPort, ref aDst, ref aSize, 0, 0);
        }
        
        public TordeZoResult ReceiveAnswer(TordeZoDevicePort aPort, ref byte[] aDst, ref uint aSize, uint aInfo)
        {
            // Passes the given aInfo and 0 for the last argument.
            return ReceiveAnswer(aPort, ref aDst, ref aSize, aInfo, 0);
        }
        
        public unsafe TordeZoResult ResetAnswerQueue(TordeZoDevicePort aPort)
        {
            return (TordeZoResult)ptr->ResetAnswerQueue((CyDevicePort)aPort);
        }
        
        public unsafe uint GetAnswerQueueSize(TordeZoDevicePort aPort)
        {
            return ptr->GetAnswerQueueSize((CyDevicePort)aPort);
        }
        
        public unsafe TordeZoResult EnableSystemSerialPort(TordeZoDevicePort aPort, ushort aSystemPort)
        {
            // Passes a null configuration pointer to the native call.
            return (TordeZoResult)ptr->EnableSystemSerialPort((CyDevicePort)aPort, aSystemPort, null);
        }
        
	    public unsafe TordeZoResult EnableSystemSerialPort(TordeZoDevicePort aPort, ushort aSystemPort, string aConfig)
        {
            // Makes an ANSI copy in unmanaged memory, which is freed right after the native call
            // returns, so the native side must not keep the pointer.
            IntPtr config = Marshal.StringToHGlobalAnsi(aConfig);
            CyResult result = ptr->EnableSystemSerialPort((CyDevicePort)aPort, aSystemPort, (sbyte*)config.ToPointer());
            Marshal.FreeHGlobal(config);
            return (TordeZoResult)result;
        }
        
        public unsafe TordeZoResult DisableSystemSerialPort()
        {
            return (TordeZoResult)ptr->DisableSystemSerialPort();
        }
        
        [return : MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSystemSerialPortEnabled()
        {
            return ptr->IsSystemSerialPortEnabled();
        }
        
        public unsafe TordeZoResult Reset()
        {
            return (TordeZoResult)ptr->Reset();
        }
        
        [return : MarshalAs(UnmanagedType.U1)]
        public unsafe bool SupportsStaticConfiguration()
        {
            return ptr->SupportsStaticConfiguration();
        }
        
        /// <summary>
        /// The four flags choose which parts are saved: IP, name, configuration and state.
        /// </summary>
        public unsafe TordeZoResult SaveConfiguration([MarshalAs(UnmanagedType.U1)] bool aIP,
                                                  [MarshalAs(UnmanagedType.U1)] bool aName,
                                                  [MarshalAs(UnmanagedType.U1)] bool aConfig,
                                                  [MarshalAs(UnmanagedType.U1)] bool aState)
        {
            return (TordeZoResult)ptr->SaveConfiguration(aIP, aName, aConfig, aState);
        }
        
        /// <summary>
        /// The base gets a null repository pointer and this class allocates its own CyDevice. The
        /// inner catch frees the block if construction throws, and the outer catch releases the
        /// base before rethrowing.
        /// </summary>
        public unsafe TordeZoDevice() : base((CyPersistentRepository*)null)
        {
            try
            {
                CyDevice* memory = (CyDevice*)Marshal.AllocHGlobal(sizeof(CyDevice));
                try
                {
                    *memory = new CyDevice();
                }
                catch
                {
                    Marshal.FreeHGlobal((IntPtr)memory);
                    throw;
                }
                // Set only after the native constructor has succeeded.
                ptr = memory;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aForced)
        {
            if (aForced)
            {
                try
                {
                    // The finally releases the base even if DisposeNative throws.
                    DisposeNative();
                }
                finally { base.Dispose(true); }
            }
            else
            {
                try
                {
                    FinalizeNative();
                }
                finally { base.Dispose(false); }
            }
        }
    }
}

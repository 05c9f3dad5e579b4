/*
 * Wraps a native CyAdapterID stored in a block of unmanaged memory from Marshal.AllocHGlobal. Each
 * constructor allocates the block, builds the native value in it, and frees the block again if
 * that construction throws, so ptr is set only on success. The instance methods pass their calls
 * through ptr to the native object. Dispose() and the finalizer both go through Dispose(bool),
 * which calls Destroy on the native object, frees the block and sets ptr to null, so a second
 * release does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoAdapterID : IDisposable
    {
        /// <summary>
        /// Unmanaged block owned by this instance; it is set to null once it has been destroyed and
        /// freed.
        /// </summary>
        protected internal unsafe CyAdapterID* ptr;

        internal unsafe TordeZoAdapterID(CyAdapterID* aID)
        {
            // Allocating before construction lets the catch free the block and rethrow, so a
            // failing native constructor leaks nothing and ptr stays unset.
            CyAdapterID* memory = (CyAdapterID*)Marshal.AllocHGlobal(sizeof(CyAdapterID));
            try
            {
                *memory = new CyAdapterID(aID);
            }
            catch
            {
                Marshal.FreeHGlobal((IntPtr)memory);
                throw;
            }
            ptr = memory;
        }

        /// <summary>
        /// Builds the identifier from six separate bytes, passed in order to the native
        /// constructor.
        /// </summary>
        public unsafe TordeZoAdapterID(byte aID1, byte aID2, byte aID3, byte aID4, byte aID5, byte aID6)
        {
            CyAdapterID* memory = (CyAdapterID*)Marshal.AllocHGlobal(sizeof(CyAdapterID));
            try
            {
                *memory = new CyAdapterID(aID1, aID2, aID3, aID4, aID5, aID6);
            }
            catch
            {
                Marshal.FreeHGlobal((IntPtr)memory);
                throw;
            }
            ptr = memory;
        }

        /// <summary>
        /// Allocates a new block and builds it from the other instance's native object, so the two
        /// wrappers own distinct blocks and disposing one leaves the other intact.
        /// </summary>
        public unsafe TordeZoAdapterID(TordeZoAdapterID aID)
        {
            CyAdapterID* memory = (CyAdapterID*)Marshal.AllocHGlobal(sizeof(CyAdapterID));
            try
            {
                *memory = new CyAdapterID(aID.ptr);
            }
            catch
            {
                Marshal.FreeHGlobal((IntPtr)memory);
                throw;
            }
            ptr = memory;
        }

        public unsafe TordeZoAdapterID()
        {
            CyAdapterID* memory = (CyAdapterID*)Marshal.AllocHGlobal(sizeof(CyAdapterID));
            try
            {
                *memory = new CyAdapterID();
            }
            catch
            {
                Marshal.FreeHGlobal((IntPtr)memory);
                throw;
            }
            ptr = memory;
        }
        
        [return : MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            return ptr->IsValid();
        }
        
        /// <summary>
        /// Assigns into the existing native object in place and returns this; ptr itself keeps
        /// pointing at the same block.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe TordeZoAdapterID op_Assign(TordeZoAdapterID aID)
        {
            ptr->Assign(aID.ptr);
            return this;
        }
        
        /// <summary>
        /// Lets a string be used wherever a TordeZoAdapterID is expected by passing it to the
        /// string constructor, which creates a new wrapper and block.
        /// </summary>
        public static implicit operator TordeZoAdapterID(string aID)
        {
            return new TordeZoAdapterID(aID);
        }
        
        /// <summary>
        /// The result comes straight from the native Compare, so its sign convention is the native
        /// one.
        /// </summary>
        public unsafe int Compare(TordeZoAdapterID aID)
        {
            return ptr->Compare(aID.ptr);
        }
        
        /// <summary>
        /// Fills aID's native object with the identifier at aIndex for the given mode; the enum is
        /// cast by numeric value, so the two enums must share values.
        /// </summary>
        [return : MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetIdentifier(TordeZoDeviceAccessMode aMode, uint aIndex, TordeZoAdapterID aID)
        {
            return CyAdapterID.GetIdentifier((CyDeviceAccessMode)aMode, aIndex, aID.ptr);
        }

        /// <summary>
        /// Returns the single byte of the identifier at aIndex.
        /// </summary>
        public unsafe byte GetIdentifier(uint aIndex)
        {
            return ptr->GetIdentifier(aIndex);
        }
        
        /// <summary>
        /// Copies the native character data into a new managed string, so the result stays valid
        /// after this object is disposed.
        /// </summary>
        public unsafe string GetIdentifier()
        {
            return new string(ptr->GetIdentifier());
        }

        ~TordeZoAdapterID()
        {
            Dispose(false);
        }

        /// <summary>
        /// FinalizeNative, DisposeNative and Clean share one body: destroy, free, then null; the
        /// null check makes repeated calls harmless.
        /// </summary>
        private unsafe void FinalizeNative()
        {
            if (ptr != null)
            {
                ptr->Destroy();
                Marshal.FreeHGlobal((IntPtr)ptr);
                ptr = null;
            }
        }

        private unsafe void DisposeNative()
        {
            if (ptr != null)
            {
                ptr->Destroy();
                Marshal.FreeHGlobal((IntPtr)ptr);
                ptr = null;
            }
        }

        private unsafe void Clean()
        {
            if (ptr != null)
            {
                ptr->Destroy();
                Marshal.FreeHGlobal((IntPtr)ptr);
                ptr = null;
            }
        }

        /// <summary>
        /// aForced is true from Dispose() and false from the finalizer; both branches release the
        /// native object the same way.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aForced)
        {
            if (aForced)
            {
                DisposeNative();
            }
            else
            {
                FinalizeNative();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from running again once the native block is already released.
            GC.SuppressFinalize(this);
        }
    }
}

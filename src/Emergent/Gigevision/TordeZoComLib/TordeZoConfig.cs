/*
 * Treats the base repository's ptr as a CyConfig and forwards AddDevice, GoFirst and the static
 * Copy to it. Each native result is cast by numeric value to TordeZoResult. Dispose(bool) releases
 * this level's native state first and then, in a finally block, the base, even if the first step
 * throws.
 */
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoConfig : TordeZoPersistentRepository
    {
        private bool mDeletePointer;

        public unsafe TordeZoResult AddDevice()
        {
            return (TordeZoResult)((CyConfig*)ptr)->AddDevice();
        }
        
        public unsafe TordeZoResult GoFirst()
        {
            return (TordeZoResult)((CyConfig*)ptr)->GoFirst();
        }
        
        /// <summary>
        /// Native copy from aSrc's configuration into aDest's; neither reference is reassigned, so
        /// the ref modifiers do not change which objects the caller holds.
        /// </summary>
        public static unsafe TordeZoResult Copy(ref TordeZoConfig aSrc, ref TordeZoConfig aDest)
        {
            return (TordeZoResult)CyConfig.Copy((CyConfig*)aSrc.ptr, (CyConfig*)aDest.ptr);
        }
        
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aForced)
        {
            if (aForced)
            {
                // The finally makes sure the base repository is released even if DisposeNative
                // throws.
                try
                {
                    DisposeNative();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}

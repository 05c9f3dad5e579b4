/*
 * Wraps a native device extension as a persistent repository by passing its pointer to the base,
 * which keeps no extra pointer. Its native release steps are empty, so disposal only runs the base
 * Dispose with the same flag.
 */
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public class TordeZoDeviceExtension : TordeZoPersistentRepository
    {
        /// <summary>
        /// The extension pointer is cast to the repository type and stored only by the base.
        /// </summary>
        internal unsafe TordeZoDeviceExtension(CyDeviceExtension* aPtr) : base((CyPersistentRepository*)aPtr)
        {
        }

        private void DisposeNative() { }

        private void FinalizeNative() { }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aForced)
        {
            if (aForced)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

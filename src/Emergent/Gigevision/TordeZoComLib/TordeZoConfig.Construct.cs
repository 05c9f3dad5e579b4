namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoConfig
    {
        // The configuration belongs to its device: the wrapper does not own it.
        internal unsafe TordeZoConfig(CyConfig* aConfig) : base((CyPersistentRepository*)aConfig)
        {
            // Marks the native config as not owned by this wrapper.
            mDeletePointer = false;
        }

        /// <summary>
        /// A borrowed config has no native teardown of its own.
        /// </summary>
        private void DisposeNative() { }

        private void FinalizeNative() { }
    }
}

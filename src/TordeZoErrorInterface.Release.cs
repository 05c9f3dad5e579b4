public partial class TordeZoErrorInterface
{
  // Releases the native object where this wrapper owns it: a wrapper that
  // creates its native object clears doNotClean.
  private unsafe void ReleaseOnDispose()
  {
    if (!doNotClean && ptr != null)
    {
      CyBaseNativeMethods.delete(ptr);
    }
    // The pointer is cleared even when it is not owned, so it is never used after disposal.
    ptr = null;
  }

  private void ReleaseOnFinalize()
  {
    ReleaseOnDispose();
  }
} // end TordeZoErrorInterface

/*
 * Exposes a native grabber's extension queries, passing TordeZoGrabberExt values to native code as
 * uint, and runs its own cleanup before the base class's.
 */
namespace CyUSB30Core_NET
{
  using System;
  using System.Runtime.InteropServices;

  public partial class TordeZoGrabber : TordeZoPersistentRepository {

    private bool mDeletePointer;

    public unsafe uint GetExtensionCountByType(TordeZoGrabberExt aTypeExtensionID)
    {
      return CyGrabber_GetExtensionCountByType((CyGrabber*)ptr, (uint)aTypeExtensionID);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool HasExtension(TordeZoGrabberExt aExtensionID)
    {
      return CyGrabber_HasExtension((CyGrabber*)ptr, (uint)aExtensionID);
    }

    public unsafe TordeZoGrabberExtension GetExtension(TordeZoGrabberExt aExtensionID)
    {
      // Each call builds a new TordeZoGrabberExtension around the returned native pointer.
      return new TordeZoGrabberExtension(CyGrabber_GetExtension((CyGrabber*)ptr, (uint)aExtensionID));
    }

    #region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      // The finally blocks make the base class dispose even when Destroy or ReleaseOnFinalize
      // throws.
      if (disposing)
        try
        {
          Destroy();
        }
        finally
        {
          base.Dispose(true);
        }
      else
        try
        {
          ReleaseOnFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
    }
    #endregion
  }
}

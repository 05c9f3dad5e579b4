/*
 * Views a native CyGrabberExtension pointer through the persistent repository base by casting it
 * to CyPersistentRepository*, holding no state of its own and passing disposal straight to the
 * base.
 */
namespace CyUSB30Core_NET
{
  using System;

  public class TordeZoGrabberExtension : TordeZoPersistentRepository {

    protected internal unsafe TordeZoGrabberExtension(CyGrabberExtension* ptr)
    :  base((CyPersistentRepository*)ptr)
    {

    }

    private void Destroy()
    {
    }

    private void ReleaseOnFinalize()
    {
    }

    #region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        base.Dispose(true);
      else
        base.Dispose(false);
    }
    #endregion
  }
}

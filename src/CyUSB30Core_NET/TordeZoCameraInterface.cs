/*
 * Wraps a native CyPersistentRepository pointer supplied through the internal constructor and adds
 * no state or cleanup of its own, so both disposal paths pass straight to the base class.
 */
namespace CyUSB30Core_NET
{
  using System;

  public class TordeZoCameraInterface : TordeZoPersistentRepository {

    protected internal unsafe TordeZoCameraInterface(CyPersistentRepository* ptr)
    :  base(ptr)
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

/*
 * Adds image width and height queries to the buffer queue wrapper by treating the inherited ptr as
 * CyImageBuffer*, holding no state of its own and leaving disposal to the base class.
 */
namespace CyUSB30Core_NET
{
  using System;

  public partial class TordeZoImageBuffer : TordeZoBufferQueue {

    public unsafe uint GetSizeX()
    {
      return CyImageBuffer_GetSizeX((CyImageBuffer*)ptr);
    }

    public unsafe uint GetSizeY()
    {
      return CyImageBuffer_GetSizeY((CyImageBuffer*)ptr);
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

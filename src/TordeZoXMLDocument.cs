/*
 * Exposes parse and write calls on the native XML document held in the inherited pointer, casting
 * the native codes to TordeZoResult, and destructs the native document on disposal before the base
 * class releases its part.
 */
using System.Runtime.InteropServices;

public partial class TordeZoXMLDocument : TordeZoErrorInterface
{
  public unsafe TordeZoResult LoadDocument()
  {
    return (TordeZoResult)CyBaseNativeMethods.CyXMLDocumentParse((CyXMLDocument*)this.ptr);
  }

  public unsafe TordeZoResult WriteToFile()
  {
    return (TordeZoResult)CyBaseNativeMethods.CyXMLDocumentWrite((CyXMLDocument*)this.ptr);
  }

  private void ReleaseManaged()
  {
    this.ReleaseUnmanaged();
  }

  private void ReleaseUnmanaged()
  {
    unsafe
    {
      // A null pointer skips destruction.
      if (this.ptr != null)
      {
        CyBaseNativeMethods.CyXMLDocumentDestruct((CyXMLDocument*)this.ptr);
      }
    }
  }

  protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      try
      {
        // Both the explicit and finalizer paths end in ReleaseUnmanaged, so the native document is
        // destructed either way.
        this.ReleaseManaged();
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
        this.ReleaseUnmanaged();
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }
}

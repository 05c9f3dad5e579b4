using System.Runtime.InteropServices;

public partial class TordeZoXMLDocument : TordeZoErrorInterface
{
  public unsafe TordeZoResult LoadDocument()
  {
    return (TordeZoResult)Module1.et((CyXMLDocument*)this.ptr);
  }

  public unsafe TordeZoResult WriteToFile()
  {
    return (TordeZoResult)Module1.es((CyXMLDocument*)this.ptr);
  }

  private void ReleaseManaged()
  {
  }

  private void ReleaseUnmanaged()
  {
  }

  protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
  {
    if (t)
    {
      try
      {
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

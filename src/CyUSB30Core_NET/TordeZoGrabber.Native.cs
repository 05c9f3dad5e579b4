/*
 * Creates the native grabber in the constructor initializer, before the base constructor runs, and
 * hands it over as a CyPersistentRepository pointer. doNotClean is then cleared to mark it as
 * owned.
 */
namespace CyUSB30Core_NET
{
  using System.Runtime.InteropServices;

  public partial class TordeZoGrabber {

    public unsafe TordeZoGrabber()
    : base((CyPersistentRepository*)CyGrabber_Construct())
    {
      doNotClean = false;
    }

    private void Destroy()
    {
    }

    private void ReleaseOnFinalize()
    {
    }

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CyGrabber* CyGrabber_Construct();

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe uint CyGrabber_GetExtensionCountByType(CyGrabber* aGrabber, uint aTypeExtensionID);

    /// <summary>
    /// U1 reads the native bool back as one byte; without it the marshaller would expect a
    /// four-byte BOOL.
    /// </summary>
    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    private static extern unsafe bool CyGrabber_HasExtension(CyGrabber* aGrabber, uint aExtensionID);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CyGrabberExtension* CyGrabber_GetExtension(CyGrabber* aGrabber, uint aExtensionID);
  }
}

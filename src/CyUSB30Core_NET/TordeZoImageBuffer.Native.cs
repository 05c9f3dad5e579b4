/*
 * Builds a native image buffer of aSizeX by aSizeY in the constructor initializer, so it exists
 * before the base constructor receives it as a CyBufferQueue pointer. doNotClean is then cleared
 * to mark it as owned.
 */
namespace CyUSB30Core_NET
{
  using System.Runtime.InteropServices;

  public partial class TordeZoImageBuffer {

    public unsafe TordeZoImageBuffer(uint aSizeX, uint aSizeY)
    : base((CyBufferQueue*)CyImageBuffer_Construct(aSizeX, aSizeY))
    {
      doNotClean = false;
    }

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CyImageBuffer* CyImageBuffer_Construct(uint aSizeX, uint aSizeY);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe uint CyImageBuffer_GetSizeX(CyImageBuffer* aBuffer);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe uint CyImageBuffer_GetSizeY(CyImageBuffer* aBuffer);
  }
}

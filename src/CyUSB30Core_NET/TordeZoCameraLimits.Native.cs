/*
 * Private P/Invoke declarations into the native CySdk library. Each uses Cdecl with SetLastError,
 * so Marshal.GetLastWin32Error can be read after a call. Most take a CyCameraLimits pointer first,
 * and the indexed readers pair it with an unsigned entry index.
 */
namespace CyUSB30Core_NET
{
  using System.Runtime.InteropServices;

  public partial class TordeZoCameraLimits {

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void* CNetAlloc(uint aSize);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void CNetFree(void* aPtr);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CyCameraLimits* CyCameraLimits_Construct(CyCameraLimits* aLimits);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void CyCameraLimits_Destruct(CyCameraLimits* aLimits);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void CyCameraLimits_Assign(CyCameraLimits* aDest, CyCameraLimits* aSource);

    /// <summary>
    /// aColourSpace is a 64-bit C# long. Because of U1, aBayerRGB goes as one byte (0 or 1) rather
    /// than the default four-byte Win32 BOOL.
    /// </summary>
    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void CyCameraLimits_AddPixelTypeInfo(CyCameraLimits* aLimits, long aColourSpace, uint aDepth, byte aTaps, [MarshalAs(UnmanagedType.U1)] bool aBayerRGB);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe void ClearPixelTypeInfo(CyCameraLimits* aLimits);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe uint GetPixelTypeInfoTypeCount(CyCameraLimits* aLimits);

    /// <summary>
    /// The name comes back as a pointer to 8-bit characters, and new string(sbyte*) reads it up to
    /// the first zero byte.
    /// </summary>
    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe sbyte* GetPixelTypeInfoTypeName(CyCameraLimits* aLimits, uint aIndex);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe long GetPixelTypeInfoTypeID(CyCameraLimits* aLimits, uint aIndex);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe byte GetPixelTypeInfoTypeTaps(CyCameraLimits* aLimits, uint aIndex);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ToCharPtr_nowrap(sbyte* aText);
  }
}

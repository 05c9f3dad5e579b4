/*
 * Creates a native camera registry, keeps it as ptr and clears doNotClean to mark it as owned.
 * TordeZoErrorInterface's ReleaseOnDispose deletes ptr only when that flag is clear.
 */
namespace CyUSB30Core_NET
{
  using System.Runtime.InteropServices;

  public partial class TordeZoCameraRegistry {

    public unsafe TordeZoCameraRegistry()
    : base(null)
    {
      ptr = (CyErrorInterface*)CyCameraRegistry_Construct();
      doNotClean = false;
    }

    /// <summary>Selects the aCameraIndex-th camera of the registry.</summary>
    public unsafe TordeZoResult SelectCamera(nint aParent, uint aCameraIndex)
    {
      // ptr holds the registry made by CyCameraRegistry_Construct, so it can be cast back. aParent
      // passes through untouched, and the native uint status becomes TordeZoResult by a plain
      // cast.
      return (TordeZoResult)CyCameraRegistry_SelectCamera((CyCameraRegistry*)ptr, aParent, aCameraIndex);
    }

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CyCameraRegistry* CyCameraRegistry_Construct();

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint CyCameraRegistry_GetCameraID(byte aModuleID, byte aSubModuleID);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe uint CyCameraRegistry_SelectCamera(CyCameraRegistry* aRegistry, nint aParent, uint aCameraIndex);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe uint CyCameraRegistry_CountCameras(CyCameraRegistry* aRegistry);
  }
}

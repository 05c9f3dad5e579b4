/*
 * Static and instance wrappers forward camera registry calls to native CyCameraRegistry functions,
 * treating the inherited ptr as CyCameraRegistry* and converting native status codes to
 * TordeZoResult.
 */
namespace CyUSB30Core_NET
{
  using System;

  public partial class TordeZoCameraRegistry : TordeZoErrorInterface {

    /// <summary>
    /// Static, so it needs no registry instance; both byte IDs go to native code unchanged.
    /// </summary>
    public static uint GetCameraID(byte aModuleID, byte aSubModuleID)
    {
      return CyCameraRegistry_GetCameraID(aModuleID, aSubModuleID);
    }

    public unsafe TordeZoResult SelectCamera()
    {
      return (TordeZoResult)CyCameraRegistry_SelectCamera((CyCameraRegistry*)ptr, 0, 0);
    }

    public TordeZoResult SelectCamera(nint aParent)
    {
      return SelectCamera(aParent, 0);
    }

    public unsafe uint CountCameras()
    {
      return CyCameraRegistry_CountCameras((CyCameraRegistry*)ptr);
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

public partial class TordeZoResultEvent
{
  /// <summary>
  /// Deletes the event only when mDeletePointer marks it owned, but clears ptr either way, so
  /// nothing is deleted twice.
  /// </summary>
  private unsafe void ReleaseOnDispose()
  {
    if (this.mDeletePointer && this.ptr != null)
    {
      CyBaseNativeMethods.delete(this.ptr);
    }
    this.ptr = null;
  }

  private void ReleaseOnFinalize()
  {
    this.ReleaseOnDispose();
  }
} // end TordeZoResultEvent

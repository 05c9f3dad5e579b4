public partial class TordeZoResultEvent
{
  private unsafe void fc()
  {
    if (this.mDeletePointer && this.ptr != null)
    {
      CyBaseNativeMethods.delete(this.ptr);
    }
    this.ptr = null;
  }

  private void fb()
  {
    this.fc();
  }
} // end TordeZoResultEvent

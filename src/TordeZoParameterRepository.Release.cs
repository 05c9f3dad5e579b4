public partial class TordeZoParameterRepository
{
  // The repository wraps a native object that it does not own (mDeletePointer
  // is never set): its base releases what it holds.
  private void ReleaseOnDispose()
  {
  }

  /// <summary>
  /// This is empty for the same reason; base.Dispose still runs after it.
  /// </summary>
  private void ReleaseOnFinalize()
  {
  }
}

/*
 * Wraps a native error-interface pointer in a disposable managed object and defines the result
 * codes that native calls return. Dispose(true) runs ReleaseOnDispose and suppresses finalization,
 * while the finalizer path, Dispose(false), runs ReleaseOnFinalize.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native calls return a uint that callers cast straight to this enum, so each member's value must
/// match the native code; 0 means success.
/// </summary>
public enum TordeZoResult : uint
{
  NetworkLinkDown = 40,
  MissingPackets = 39,
  CorruptedImage = 38,
  ImageError = 37,
  OperationPending = 36,
  UnsupportedConversion = 35,
  UnknownError = 34,
  UnexpectedException = 33,
  UnexpectedError = 32,
  Underflow = 31,
  Timeout = 30,
  ThreadError = 29,
  StateError = 28,
  Overflow = 27,
  NotSupported = 26,
  NotFound = 25,
  NotEnoughMemory = 24,
  NotConnected = 23,
  NoSelectedItem = 22,
  NoMoreItem = 21,
  NoAvailableData = 20,
  NetworkError = 19,
  InvalidArgument = 18,
  InternalError = 17,
  FileError = 16,
  EmptySequence = 15,
  DriverError = 14,
  DeviceReset = 13,
  DeviceError = 12,
  DDError = 11,
  D3DError = 10,
  CorruptedFile = 9,
  ConstructorFailed = 8,
  CannotSetEvent = 7,
  CannotOpenFile = 6,
  CannotCreateEvent = 5,
  BufferTooSmall = 4,
  BadAddress = 3,
  ArgumentTooLong = 2,
  Aborted = 1,
  OK = 0
}

public partial class TordeZoErrorInterface : IDisposable
{
  protected internal unsafe CyErrorInterface* ptr;
  protected bool doNotClean;

  /// <summary>
  /// Subclasses override this and call it from a finally block, so the base release still runs even
  /// if their own release throws.
  /// </summary>
  protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      ReleaseOnDispose();
    }
    else
    {
      ReleaseOnFinalize();
    }
  }

  protected unsafe TordeZoErrorInterface(CyErrorInterface* ptr)
  {
    doNotClean = true;
  }

  /// <summary>
  /// Finalization is suppressed once release has run here, so the finalizer path does not run for
  /// this object afterwards.
  /// </summary>
  public void Dispose()
  {
    this.Dispose(true);
    System.GC.SuppressFinalize(this);
  }
} // end TordeZoErrorInterface

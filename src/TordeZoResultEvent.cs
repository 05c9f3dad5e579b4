/*
 * Wraps a native result event, either borrowing an existing pointer or allocating and constructing
 * a new one in native memory. mDeletePointer records which: false when the pointer was handed in,
 * true when this object allocated it. Disposal dispatches to ReleaseOnDispose or
 * ReleaseOnFinalize, like the error-interface wrapper.
 */
using System;
using System.Runtime.InteropServices;

public partial class TordeZoResultEvent : IDisposable
{
  private unsafe CyResultEvent* ptr;
  private bool mDeletePointer;

  /// <summary>
  /// Borrowed pointer: mDeletePointer stays false, so this wrapper does not own the native memory.
  /// </summary>
  public unsafe TordeZoResultEvent(CyResultEvent* src)
  {
    this.mDeletePointer = false;
    this.ptr = src;
  }

  public unsafe TordeZoResultEvent([MarshalAs(UnmanagedType.U1)] bool aManualReset)
  {
    unsafe
    {
      this.mDeletePointer = true;
      // Allocates 20 bytes of raw native memory and then constructs the event in place; this
      // overload always starts it unsignaled.
      CyResultEvent* ptr = (CyResultEvent*)CyBaseNativeMethods.@new(20u);
      bool check = false;
      CyResultEvent* result;
      try
      {
        // A null allocation leaves the wrapper with a null pointer, and check is still set so the
        // finally block frees nothing.
        if (ptr != null)
        {
          result = CyBaseNativeMethods.CyResultEventConstruct(ptr, aManualReset, false);
          check = true;
        }
        else
        {
          result = null;
          check = true;
        }
      }
      finally
      {
        // check stays false only if CyResultEventConstruct throws; the raw allocation is then
        // freed so it is not leaked.
        if (!check)
        {
          // mimic delete operator
          CyBaseNativeMethods.delete(ptr);
        }
      }
      // The pointer returned by the native constructor is stored, not the raw allocation.
      this.ptr = result;
    }
  }

  public unsafe TordeZoResultEvent([MarshalAs(UnmanagedType.U1)] bool aManualReset, [MarshalAs(UnmanagedType.U1)] bool aSignaled)
  {
    unsafe
    {
      this.mDeletePointer = true;
      CyResultEvent* ptr = (CyResultEvent*)CyBaseNativeMethods.@new(20u);
      bool check = false;
      CyResultEvent* result;
      try
      {
        if (ptr != null)
        {
          result = CyBaseNativeMethods.CyResultEventConstruct(ptr, aManualReset, aSignaled);
          check = true;
        }
        else
        {
          result = null;
          check = true;
        }
      }
      finally
      {
        if (!check)
        {
          // mimic delete operator
          CyBaseNativeMethods.delete(ptr);
        }
      }
      this.ptr = result;
    }
  }

  protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      this.ReleaseOnDispose();
    }
    else
    {
      this.ReleaseOnFinalize();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    System.GC.SuppressFinalize(this);
  }
} // end TordeZoResultEvent

/*
 * Declares the types used to describe parameters and to receive native parameter callbacks, plus
 * managed wrappers over native repository pointers that reuse the error-interface base for pointer
 * storage and disposal. The repository wrapper keeps its native pointer in the inherited field,
 * and its Dispose releases its own resources before chaining to the base with the same flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

public enum TordeZoParameter : uint
{
  Bool = 3,
  Enum = 4,
  Double = 2,
  Int = 1,
  String = 0,
  Invalid = 13
}

/// <summary>
/// Cdecl lets the delegate be handed to native code as a function pointer; IntPtr arguments are raw
/// native pointers that the callback must marshal itself.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate TordeZoResult TordeZoParameterCallback(uint aCallBackID, uint aParameterIndex, uint aParameterID, IntPtr aParameterName, IntPtr aContext, int aTest, IntPtr aValueS, long aValueI, double aValueD);

[StructLayout(LayoutKind.Sequential)]
internal class ParameterCallbackWrapper
{
  public TordeZoParameterCallback callback;
}

/// <summary>
/// Values are distinct powers of two, so attributes can be combined bitwise.
/// </summary>
public enum TordeZoParameterAttr : uint
{
  ReadOnly = 1,
  Hidden = 2,
  Volatile = 4,
  Persistent = 8,
  Vital = 16,
  Advanced = 32,
  RestartRequired = 64,
  MultiLine = 128,
  Helper = 256,
  Hexadecimal = 512
}

public enum TordeZoParameterCallbackTypes : uint
{
  Set = 0,
  Get = 1,
  Changed = 2,
  Qty = 3
}

public partial class TordeZoParameterRepository : TordeZoErrorInterface
{
  private bool mDeletePointer;

  /// <summary>
  /// Each branch's finally ensures the base Dispose still runs with the matching flag if this
  /// class's release throws.
  /// </summary>
  protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      try
      {
        this.ReleaseOnDispose();
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
    {
      try
      {
        this.ReleaseOnFinalize();
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }

  protected unsafe TordeZoParameterRepository(CyParameterRepository* ptr) : base((CyErrorInterface*)ptr)
  {
    // Stored as the base native type; derived wrappers cast it back to their own native type
    // before calling into native code.
    this.ptr = (CyErrorInterface*)ptr;
  }
}

public class TordeZoPersistentRepository : TordeZoParameterRepository
{
  protected unsafe TordeZoPersistentRepository(CyPersistentRepository* ptr) : base((CyParameterRepository*)ptr)
  {
  }
}

/*
 * Wraps native pixel-type, RGB-filter and pixel-converter pointers from the CySdk library in
 * disposable managed classes, and offers static calls that count and create pixel types from
 * format flags and switches. The factory casts the flag enums to long, passes the booleans on as
 * single bytes, and puts any returned pointer inside a new TordeZoPixelType. Each wrapper sends
 * Dispose() to DisposeManaged and its finalizer to DisposeNative.
 */
using System;
using System.Runtime.InteropServices;

internal static class NativeMethods
{
    /// <summary>
    /// Each bool is marshalled as a one-byte value rather than the default four-byte Win32 BOOL,
    /// and Cdecl makes the caller clean the stack, so these attributes must match the native
    /// signatures.
    /// </summary>
    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe CyPixelType* CreatePixelType(uint aDepth, long aColour, [MarshalAs(UnmanagedType.U1)] bool aNormalized, [MarshalAs(UnmanagedType.U1)] bool aPacked, [MarshalAs(UnmanagedType.U1)] bool aInterlaced, [MarshalAs(UnmanagedType.U1)] bool aPlanar, long aOutput, [MarshalAs(UnmanagedType.U1)] bool aBayerPattern, uint aIndex);

    [DllImport("CySdk", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern uint CountPixelTypes(uint aDepth, long aColour, [MarshalAs(UnmanagedType.U1)] bool aNormalized, [MarshalAs(UnmanagedType.U1)] bool aPacked, [MarshalAs(UnmanagedType.U1)] bool aInterlaced, [MarshalAs(UnmanagedType.U1)] bool aPlanar, long aOutput, [MarshalAs(UnmanagedType.U1)] bool aBayerPattern);
}

public partial class TordeZoRGBFilter : IDisposable
{
    protected internal unsafe CyRGBFilter* ptr;
    /// <summary>
    /// Every constructor shown sets this to false, and nothing shown sets it to true.
    /// </summary>
    private bool mDeletePointer;

    protected internal unsafe TordeZoRGBFilter(CyRGBFilter* ptr)
    {
        this.ptr = ptr;
        mDeletePointer = false;
    }

    ~TordeZoRGBFilter()
    {
        Dispose(false);
    }

    /// <summary>
    /// Only one branch runs. An explicit Dispose() reaches DisposeManaged alone, while a finalizer
    /// call (disposing false) reaches DisposeNative alone. The same pattern repeats in all three
    /// wrappers.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
        }
        else
        {
            DisposeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Without this call, the garbage collector would later run the finalizer and reach
        // DisposeNative after DisposeManaged has already run.
        GC.SuppressFinalize(this);
    }
}

public partial class TordeZoPixelType : IDisposable
{
    private bool mDeletePointer;
    private unsafe CyPixelType* ptr;

    protected internal unsafe TordeZoPixelType(CyPixelType* ptr)
    {
        mDeletePointer = false;
        this.ptr = ptr;
    }

    ~TordeZoPixelType()
    {
        Dispose(false);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
        }
        else
        {
            DisposeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public partial class TordeZoPixelConverter : IDisposable
{
    protected internal unsafe CyPixelConverter* ptr;
    private bool mDeletePointer;

    internal unsafe TordeZoPixelConverter(CyPixelConverter* aPixelConverter)
    {
        mDeletePointer = false;
        ptr = aPixelConverter;
    }

    ~TordeZoPixelConverter()
    {
        Dispose(false);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
        }
        else
        {
            DisposeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public class TordeZoPixelTypeFactory
{
    public static uint CountPixelTypes(uint aDepth, TordeZoPixelFlag aColour, bool aNormalized, bool aPacked, bool aInterlaced, bool aPlanar, TordeZoPixelFlag aOutput, bool aBayerPattern)
    {
        // The flags are widened to long to match the native parameter type; the booleans pass
        // through unchanged.
        return NativeMethods.CountPixelTypes(aDepth, (long)aColour, aNormalized, aPacked, aInterlaced, aPlanar, (long)aOutput, aBayerPattern);
    }

    public static unsafe TordeZoPixelType CreatePixelType(uint aDepth, TordeZoPixelFlag aColour, bool aNormalized, bool aPacked, bool aInterlaced, bool aPlanar, TordeZoPixelFlag aOutput, bool aBayerPattern)
    {
        // This overload passes index 0, which gives the same result as calling the overload below
        // with aIndex set to 0.
        return new TordeZoPixelType(NativeMethods.CreatePixelType(aDepth, (long)aColour, aNormalized, aPacked, aInterlaced, aPlanar, (long)aOutput, aBayerPattern, 0u));
    }

    /// <summary>
    /// Identical to the overload above except that the caller picks the index passed to native
    /// code.
    /// </summary>
    public static unsafe TordeZoPixelType CreatePixelType(uint aDepth, TordeZoPixelFlag aColour, bool aNormalized, bool aPacked, bool aInterlaced, bool aPlanar, TordeZoPixelFlag aOutput, bool aBayerPattern, uint aIndex)
    {
        return new TordeZoPixelType(NativeMethods.CreatePixelType(aDepth, (long)aColour, aNormalized, aPacked, aInterlaced, aPlanar, (long)aOutput, aBayerPattern, aIndex));
    }
}

/*
 * Wraps a natively allocated CyErrorInfo block as a .NET exception. Each constructor allocates 524
 * bytes with the native new and runs the native constructor on them; the properties then read and
 * write fields at fixed byte offsets in that block. Strings are converted to ANSI in temporary
 * global memory and copied in with strcpy_s, capped at 256 bytes. Dispose or the finalizer frees
 * the block through the native delete and sets the pointer to null.
 */
using System.Runtime.InteropServices;

public class TordeZoErrorInfo : System.Exception, System.IDisposable
{
    /// <summary>
    /// Points into native memory owned by this instance; it is null when allocation returned null
    /// and after Clean.
    /// </summary>
    internal unsafe CyErrorInfo *ptr;

    public override unsafe System.String Message
    {
        get
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((System.IntPtr)ptr);
        }
    }

    private unsafe void SetMessage(System.String value)
    {
        System.IntPtr valueP0 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value);
        CyBaseNativeMethods.strcpy_s((sbyte *)ptr, 256, (sbyte *)valueP0.ToPointer());
        System.Runtime.InteropServices.Marshal.FreeHGlobal(valueP0);
    }

    public virtual unsafe TordeZoResult Result
    {
        // The block is laid out as a 256-byte message at offset 0, this uint result at 256, a
        // 256-byte source file at 260, SourceLine at 516 and SystemCode at 520, ending at 524.
        get { return (TordeZoResult)(*(uint *)((long)ptr + 256)); }
        set { *(uint *)((long)ptr + 256) = (uint)value; }
    }

    public virtual unsafe System.String SourceFile
    {
        get
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((System.IntPtr)((long)ptr + 260));
        }
        set
        {
            System.IntPtr valueP0 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value);
            CyBaseNativeMethods.strcpy_s((sbyte *)((long)ptr + 260), 256, (sbyte *)valueP0.ToPointer());
            System.Runtime.InteropServices.Marshal.FreeHGlobal(valueP0);
        }
    }

    public virtual unsafe uint SourceLine
    {
        get { return *(uint *)((long)ptr + 516); }
        set { *(uint *)((long)ptr + 516) = value; }
    }

    public virtual unsafe uint SystemCode
    {
        get { return *(uint *)((long)ptr + 520); }
        set { *(uint *)((long)ptr + 520) = value; }
    }

    public unsafe TordeZoErrorInfo(System.String aMessage, TordeZoResult aResult, System.String aSourceFile, uint aSourceLine, uint aSystemCode)
    {
        // 524 bytes covers the last four-byte field at offset 520. A null allocation leaves ptr
        // null instead of calling the constructor.
        CyErrorInfo *mem = (CyErrorInfo *)CyBaseNativeMethods.@new(524);
        try
        {
            ptr = mem != null ? CyBaseNativeMethods.CyErrorInfoConstruct(mem) : null;
        }
        catch
        {
            // Frees the raw memory if the native constructor throws, then rethrows the original
            // exception.
            CyBaseNativeMethods.delete(mem);
            throw;
        }
        SetMessage(aMessage);
        Result = aResult;
        SourceFile = aSourceFile;
        SourceLine = aSourceLine;
        SystemCode = aSystemCode;
    }

    public unsafe TordeZoErrorInfo()
    {
        CyErrorInfo *mem = (CyErrorInfo *)CyBaseNativeMethods.@new(524);
        try
        {
            ptr = mem != null ? CyBaseNativeMethods.CyErrorInfoConstruct(mem) : null;
        }
        catch
        {
            CyBaseNativeMethods.delete(mem);
            throw;
        }
    }

    ~TordeZoErrorInfo()
    {
        Dispose(false);
    }

    void ReleaseOnDispose()
    {
        Clean();
    }

    void ReleaseOnFinalize()
    {
        Clean();
    }

    unsafe void Clean()
    {
        if (ptr != null)
        {
            CyBaseNativeMethods.delete(ptr);
            ptr = null;
        }
    }

    /// <summary>
    /// Both branches end in Clean, which sets ptr to null, so repeated calls free the block only
    /// once.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}

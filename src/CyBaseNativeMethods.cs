/*
 * Declares P/Invoke entry points into the native CySdk library for its error, string, XML
 * document, event and parameter repository objects, and for its raw memory routines. Instance
 * methods use the ThisCall convention, so the first pointer argument is passed as the native
 * object; the allocation and string-copy routines use Cdecl. Callers get raw memory from @new, run
 * a Construct entry point on it and keep the returned pointer, as TordeZoErrorInfo does with 524
 * bytes for CyErrorInfo. Each import skips the runtime's per-call unmanaged code security stack
 * walk and records the native last error for Marshal.GetLastWin32Error.
 */
using System;

class CyBaseNativeMethods
{
    /// <summary>
    /// Runs the native constructor on caller-supplied memory; callers keep the returned pointer and
    /// pass it to the later calls that take aInterface.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyErrorInterface* CyErrorInterfaceConstruct(CyErrorInterface* aInterface);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern void CyErrorInterfaceDestruct(CyErrorInterface* aInterface);

    /// <summary>
    /// Three SetError overloads share one entry point name and differ only in argument types. They
    /// copy from a CyErrorInfo block, from another error interface, or from separate message,
    /// result, source file, source line and system code values, the same fields that
    /// TordeZoErrorInfo exposes.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceSetError(CyErrorInterface* aInterface, CyErrorInfo* aInfo);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceSetError(CyErrorInterface* aInterface, CyErrorInterface* aSource);

    /// <summary>
    /// aMessage and aSourceFile are SByte pointers to null-terminated narrow strings.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceSetError(CyErrorInterface* aInterface, SByte* aMessage, UInt32 aResult, SByte* aSourceFile, UInt32 aSourceLine, UInt32 aSystemCode);

    /// <summary>
    /// Fills a caller-owned CyErrorInfo block, such as the 524-byte one held by TordeZoErrorInfo,
    /// whose fields that class reads at fixed offsets.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceGetError(CyErrorInterface* aInterface, CyErrorInfo* aInfo);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceGetStatus(CyErrorInterface* aInterface);

    /// <summary>
    /// Takes a caller-constructed CyString and returns a CyString pointer, whose characters are
    /// reached through CyStringGetBuffer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyString* CyErrorInterfaceGetText(CyErrorInterface* aInterface, CyString* aText);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern void CyStringDestruct(CyString* aString);

    /// <summary>
    /// Declared as Char*, which is two bytes per element in C#, whereas CyStringConstruct takes
    /// one-byte SByte text.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern Char* CyStringGetBuffer(CyString* aString);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void delete(void* aPtr);

    /// <summary>
    /// aSize is a UInt32 byte count, so no request can exceed UInt32.MaxValue bytes.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void* NewArray(UInt32 aSize);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void DeleteArray(void* aPtr);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void ReleaseMemory(void* aPtr);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyParameterRepository* CyParameterRepositoryConstruct(CyParameterRepository* aRepository);

    /// <summary>
    /// The @ prefix lets C# use the keyword new as the method name, so the imported entry point is
    /// named new. aSize is a byte count, for example 524 for CyErrorInfo.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void* @new(UInt32 aSize);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyString* CyStringConstruct(CyString* aString, SByte* aText);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyString* CyStringConstruct(CyString* aString);

    /// <summary>
    /// Each Boolean is marshalled as a single byte (U1) to match a one-byte native bool, rather
    /// than the default four-byte Win32 BOOL.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyResultEvent* CyResultEventConstruct(CyResultEvent* aEvent, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean aManualReset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean aSignaled);

    /// <summary>
    /// Copies at most aSize bytes, terminator included. TordeZoErrorInfo passes 256 for each of its
    /// text fields and ignores the Int32 result.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern Int32 strcpy_s(SByte* aDst, UInt32 aSize, SByte* aSrc);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyErrorInfo* CyErrorInfoConstruct(CyErrorInfo* aInfo);

    /// <summary>
    /// Takes the file name as a CyString, so callers build one with CyStringConstruct first.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyXMLDocument* CyXMLDocumentConstruct(CyXMLDocument* aDocument, CyString* aFileName);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern void CyXMLDocumentDestruct(CyXMLDocument* aDocument);

    /// <summary>
    /// Parse, Validate, Load and Write each return a UInt32 status code.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentParse(CyXMLDocument* aDocument);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentValidate(CyXMLDocument* aDocument);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentLoad(CyXMLDocument* aDocument, CyString* aFileName, Byte p2, Byte p3);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentWrite(CyXMLDocument* aDocument);
}

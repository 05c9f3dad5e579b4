using System;

class Module1
{
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyErrorInterface* CyErrorInterfaceConstruct(CyErrorInterface* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern void CyErrorInterfaceDestruct(CyErrorInterface* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceSetError(CyErrorInterface* p0, CyErrorInfo* p1);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceSetError(CyErrorInterface* p0, CyErrorInterface* p1);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceSetError(CyErrorInterface* p0, SByte* p1, UInt32 p2, SByte* p3, UInt32 p4, UInt32 p5);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceGetError(CyErrorInterface* p0, CyErrorInfo* p1);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyErrorInterfaceGetStatus(CyErrorInterface* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyString* CyErrorInterfaceGetText(CyErrorInterface* p0, CyString* p1);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern void CyStringDestruct(CyString* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern Char* CyStringGetBuffer(CyString* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void delete(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void* NewArray(UInt32 p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void DeleteArray(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void ReleaseMemory(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyParameterRepository* CyParameterRepositoryConstruct(CyParameterRepository* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern void* @new(UInt32 p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyString* CyStringConstruct(CyString* p0, SByte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyString* CyStringConstruct(CyString* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyResultEvent* CyResultEventConstruct(CyResultEvent* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean p2);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    public unsafe static extern Int32 strcpy_s(SByte* p0, UInt32 p1, SByte* p2);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyErrorInfo* CyErrorInfoConstruct(CyErrorInfo* p0);



    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern CyXMLDocument* CyXMLDocumentConstruct(CyXMLDocument* p0, CyString* p1);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern void CyXMLDocumentDestruct(CyXMLDocument* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentParse(CyXMLDocument* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentValidate(CyXMLDocument* p0);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentLoad(CyXMLDocument* p0, CyString* p1, Byte p2, Byte p3);

    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.DllImport("CySdk", CallingConvention=System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError=true)]
    public unsafe static extern UInt32 CyXMLDocumentWrite(CyXMLDocument* p0);
}

/*
 * Builds a native XML document from a file name. The name is copied to ANSI and wrapped in a
 * temporary CyString, and both are released only after the document's constructor returns.
 */
using System;
using System.Runtime.InteropServices;

public partial class TordeZoXMLDocument
{
  public unsafe TordeZoXMLDocument(string aFileName) : base(null)
  {
    IntPtr text = Marshal.StringToHGlobalAnsi(aFileName);
    CyString name;
    CyBaseNativeMethods.CyStringConstruct(&name, (sbyte*)text.ToPointer());
    this.ptr = (CyErrorInterface*)CyBaseNativeMethods.CyXMLDocumentConstruct((CyXMLDocument*)CyBaseNativeMethods.@new(16u), &name);
    CyBaseNativeMethods.CyStringDestruct(&name);
    Marshal.FreeHGlobal(text);
    this.doNotClean = false;
  }
}

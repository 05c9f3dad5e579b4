using System;
using System.Runtime.InteropServices;

public partial class TordeZoXMLDocument
{
  public unsafe TordeZoXMLDocument(string aFileName) : base(null)
  {
    IntPtr text = Marshal.StringToHGlobalAnsi(aFileName);
    CyString name;
    Module1.CyStringConstruct(&name, (sbyte*)text.ToPointer());
    this.ptr = (CyErrorInterface*)Module1.CyXMLDocumentConstruct((CyXMLDocument*)Module1.@new(16u), &name);
    Module1.CyStringDestruct(&name);
    Marshal.FreeHGlobal(text);
    this.doNotClean = false;
  }
}

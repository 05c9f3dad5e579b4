using System;
using System.Runtime.InteropServices;
namespace TordeZoComLib
{
/// <param name="aContext">The value that was passed to parameter aContext of TordeZoDevice.RegisterCallback in the call to RegisterCallback.</param>
/// <param name="aCallbackId">The event the callback handler is called for. The specific event is determined by the</param>
/// <param name="aTimeStamp">Not currently implemented. Used in the callback event handler NewTime.</param>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate TordeZoResult TordeZoDeviceCallback( IntPtr aContext, uint aCallbackId, uint aTimeStamp, uint aStatus );
}

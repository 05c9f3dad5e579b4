// A caller's use of the library: find a camera, talk to it, list this machine's
// adapters, and describe what a camera supports.
using System;
using System.Collections.Generic;
using CyUSB30Core_NET;
using Emergent.Gigevision.TordeZoComLib;
using Everywhere.TordeZo.ImgLib;
using TordeZoComLib;

// No camera can be had here: plug in a stand-in one (stubs/).
using (TordeZoDeviceFinder.DeviceEntry camera = new TordeZoDeviceFinder.DeviceEntry())
{
    camera.DeviceName = "Example camera";
    camera.Mode = TordeZoDeviceAccessMode.GEV;
    camera.AddressMAC = "00:50:c2:12:34:56";
    camera.AddressIP = "127.0.0.2";
    camera.SoftVerMaj = 1;
    camera.SoftVerMin = 4;
    // PlugIn is called inside the using block, so it receives the entry with every field set above
    // and before the entry is disposed at the closing brace.
    CyCameraStandIn.PlugIn(camera, TordeZoDeviceExt.GEVInformation);
}

using (TordeZoDeviceFinder finder = new TordeZoDeviceFinder())
{
    List<TordeZoDeviceFinder.DeviceEntry> found = new List<TordeZoDeviceFinder.DeviceEntry>();
    // Find fills the caller's list instead of returning one, and the count is printed whatever
    // result Find reports.
    TordeZoResult result = finder.Find(TordeZoDeviceAccessMode.GEV, found);
    Console.WriteLine($"Find: {result}, {found.Count} device(s)");
    foreach (TordeZoDeviceFinder.DeviceEntry entry in found)
    {
        Console.WriteLine($"  {entry.DeviceName} at {entry.AddressIP}, MAC {entry.AddressMAC}");
        // Each found entry is disposed once its line is printed.
        entry.Dispose();
    }
}

using (TordeZoDevice device = new TordeZoDevice())
{
    byte[] info = new byte[16];
    // Passing ref info[0] through ref info[15] lets GetDeviceInfo write its sixteen byte values
    // straight into the array; the print reads bytes 10 to 13 as the address and 14 to 15 as the
    // version.
    TordeZoResult result = device.GetDeviceInfo(ref info[0], ref info[1], ref info[2], ref info[3], ref info[4], ref info[5], ref info[6], ref info[7],
        ref info[8], ref info[9], ref info[10], ref info[11], ref info[12], ref info[13], ref info[14], ref info[15]);
    Console.WriteLine($"Device info: {result}, IP {info[10]}.{info[11]}.{info[12]}.{info[13]}, version {info[14]}.{info[15]}");

    byte[] command = { 0x10, 0x20, 0x30 };
    uint size = (uint)command.Length;
    result = device.SendCommand(TordeZoDevicePort.Serial0, command, ref size);
    Console.WriteLine($"Sent {size} bytes: {result}");
    byte[] answer = new byte[16];
    // Size is reset to the buffer's length, 16, because it still holds the value left by
    // SendCommand; afterwards it limits the printed bytes to the count ReceiveAnswer reports.
    size = (uint)answer.Length;
    result = device.ReceiveAnswer(TordeZoDevicePort.Serial0, ref answer, ref size);
    Console.WriteLine($"Answer: {result}, {BitConverter.ToString(answer, 0, (int)size)}");
}

using (TordeZoAdapterID adapter = new TordeZoAdapterID())
{
    // Indexes 0, 1, 2 and onward are tried until GetIdentifier returns false, reusing one adapter
    // object for every index.
    for (uint i = 0; TordeZoAdapterID.GetIdentifier(TordeZoDeviceAccessMode.GEV, i, adapter); i++)
    {
        Console.WriteLine($"Adapter {i}: {adapter.GetIdentifier()}");
    }
}

using (TordeZoCameraLimits limits = new TordeZoCameraLimits())
{
    limits.AddPixelTypeInfo(TordeZoPixelFlag.Grayscale, 12, 1, false);
    limits.AddPixelTypeInfo(TordeZoPixelFlag.RGBColour, 8, 2, true);
    // The count is re-read on each pass, and the entries are read back by index.
    for (uint i = 0; i < limits.GetPixelTypeCount(); i++)
    {
        Console.WriteLine($"Pixel type {limits.GetPixelTypeName(i)}: 0x{(long)limits.GetPixelTypeID(i):x}, {limits.GetPixelTypeTaps(i)} tap(s)");
    }
}

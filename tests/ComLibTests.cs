/*
 * These tests check the communication-library wrappers against cameras registered through
 * CyCameraStandIn. That registry is process-wide, so the class empties it in its constructor and
 * in Dispose; xUnit creates one instance per test, so this brackets every test. mCamera is one
 * fixed device entry, and the finder, the device info bytes and SetIP read its fields back. The
 * tests cover adapter IDs, image status bits, finding and addressing devices, device configuration
 * copies, command and answer queues, the system serial port and reset, channels, user buffers,
 * image info, and the performance monitor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using Emergent.Gigevision.TordeZoComLib;
using TordeZoComLib;
using Xunit;

public unsafe class ComLibTests : IDisposable
{
    private readonly TordeZoDeviceFinder.DeviceEntry mCamera = new TordeZoDeviceFinder.DeviceEntry
    {
        DeviceName = "Line camera", ModelName = "LC-2048", Mode = TordeZoDeviceAccessMode.GEV,
        DeviceID = 3, ModuleID = 4, SubID = 5, VendorID = 6, SoftVerMaj = 2, SoftVerMin = 9,
        AddressMAC = "00:11:22:aa:bb:cc", AddressIP = "127.0.0.2", SubnetMask = "255.0.0.0", Gateway = "127.0.0.1",
    };

    public ComLibTests()
    {
        CyCameraStandIn.UnplugAll();
    }

    public void Dispose()
    {
        CyCameraStandIn.UnplugAll();
        // mCamera wraps a native object and is released together with the test instance.
        mCamera.Dispose();
    }

    [Fact]
    public void AdapterID_FromBytesOrText_CopiedAssignedCompared()
    {
        using TordeZoAdapterID id = new TordeZoAdapterID(0x00, 0x11, 0x22, 0xaa, 0xbb, 0xcc);
        // The whole identifier is the six bytes as lowercase hex pairs joined by colons.
        Assert.Equal("00:11:22:aa:bb:cc", id.GetIdentifier());
        // The indexed overload returns a single byte. Index 3 is the fourth byte, 0xaa.
        Assert.Equal(0xaa, id.GetIdentifier(3));
        Assert.True(id.IsValid());

        // This is an implicit conversion from text. Parsing ignores letter case, because the
        // uppercase text compares equal to id.
        TordeZoAdapterID text = "00:11:22:AA:BB:CC";
        using TordeZoAdapterID copy = new TordeZoAdapterID(id);
        Assert.Equal(0, text.Compare(id));
        Assert.Equal(0, copy.Compare(id));

        using TordeZoAdapterID other = new TordeZoAdapterID(0x00, 0x11, 0x22, 0xaa, 0xbb, 0xcd);
        // Compare orders IDs by their bytes. These two differ only in the last byte, and 0xcc <
        // 0xcd, so id sorts first.
        Assert.True(id.Compare(other) < 0);
        Assert.True(other.Compare(id) > 0);
        // op_Assign returns the target, which then compares equal to other.
        Assert.Equal(0, copy.op_Assign(other).Compare(other));

        // Both an ID built without arguments and one of six zero bytes report invalid.
        Assert.False(new TordeZoAdapterID().IsValid());
        Assert.False(new TordeZoAdapterID(0, 0, 0, 0, 0, 0).IsValid());
        // A pair that is not hex throws FormatException instead of giving an invalid ID.
        Assert.Throws<FormatException>(() => new TordeZoAdapterID("00:11:22:aa:bb:zz"));
    }

    [Fact]
    public void AdapterID_GetIdentifier_ListsThisMachinesAdapters()
    {
        // This builds the expected list the same way the wrapper must enumerate adapters:
        // non-loopback interfaces with six-byte physical addresses, in system order, formatted as
        // GetIdentifier formats them.
        string[] adapters = NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(n => n.GetPhysicalAddress().GetAddressBytes()).Where(a => a.Length == 6)
            .Select(a => string.Join(":", a.Select(b => b.ToString("x2")))).ToArray();
        using TordeZoAdapterID id = new TordeZoAdapterID();
        for (uint i = 0; i < adapters.Length; i++)
        {
            // In GEV mode, each index below the adapter count fills id and returns true.
            Assert.True(TordeZoAdapterID.GetIdentifier(TordeZoDeviceAccessMode.GEV, i, id));
            Assert.Equal(adapters[i], id.GetIdentifier());
        }
        // One past the last adapter returns false, and DRV mode has no adapter even at index 0.
        Assert.False(TordeZoAdapterID.GetIdentifier(TordeZoDeviceAccessMode.GEV, (uint)adapters.Length, id));
        Assert.False(TordeZoAdapterID.GetIdentifier(TordeZoDeviceAccessMode.DRV, 0, id));
    }

    [Fact]
    public void ImageStatus_EachNamedBitSetsItsBitOfTheWord()
    {
        (string Name, int Bit)[] bits =
        {
            ("FrameOverrun", 0), ("GrabberFIFOOverrun", 1), ("ImageDropped", 2), ("PartialLineMissing", 3),
            ("FullLineMissing", 4), ("Interlaced", 8), ("FirstGrabbedField", 9), ("FieldFirstLine", 10),
            ("HorizontalUnlocked", 14), ("VerticalUnlocked", 15), ("EOFByLineCount", 16),
        };
        using TordeZoBufferQueue.ImageStatus status = new TordeZoBufferQueue.ImageStatus();
        Assert.Equal(0u, status.Value);
        // For each flag, setting it on a clear word must give only its bit, and clearing it on a
        // full word must leave every other bit set. For example, Interlaced (bit 8) gives 0x100
        // and then 0xFFFFFEFF.
        foreach ((string name, int bit) in bits)
        {
            var property = typeof(TordeZoBufferQueue.ImageStatus).GetProperty(name);
            status.Value = 0;
            property.SetValue(status, true);
            Assert.Equal(1u << bit, status.Value);
            status.Value = ~0u;
            Assert.True((bool)property.GetValue(status));
            property.SetValue(status, false);
            Assert.Equal(~(1u << bit), status.Value);
        }
        using TordeZoBufferQueue.ImageStatus copy = new TordeZoBufferQueue.ImageStatus(status);
        Assert.Equal(status.Value, copy.Value);
    }

    [Fact]
    public void DeviceFinder_FindsThePluggedDevicesOfAnAccessMode()
    {
        CyCameraStandIn.PlugIn(mCamera);
        using TordeZoDeviceFinder finder = new TordeZoDeviceFinder();
        List<TordeZoDeviceFinder.DeviceEntry> found = new List<TordeZoDeviceFinder.DeviceEntry>();
        // Find with a mode that no plugged device uses still returns OK, with the list left empty.
        Assert.Equal(TordeZoResult.OK, finder.Find(TordeZoDeviceAccessMode.UDP, found));
        Assert.Empty(found);
        // found was still empty after the UDP call, so Single shows that the GEV search added
        // exactly the one plugged camera.
        Assert.Equal(TordeZoResult.OK, finder.Find(TordeZoDeviceAccessMode.GEV, found));
        Assert.Single(found);
        // found[0] is a different object from mCamera, so op_Equality here compares field values.
        Assert.True(found[0].op_Equality(mCamera));
        Assert.Equal("LC-2048", found[0].ModelName);
        Assert.Equal(TordeZoDeviceAccessMode.GEV, found[0].Mode);

        using TordeZoDeviceFinder.DeviceEntry entry = new TordeZoDeviceFinder.DeviceEntry();
        // A default entry differs from mCamera. After op_Assign it compares equal, and op_Assign
        // returns the entry itself.
        Assert.False(entry.op_Equality(mCamera));
        Assert.True(entry.op_Assign(mCamera).op_Equality(mCamera));
        // Changing only the minor version breaks equality, so SoftVerMin is part of the
        // comparison.
        entry.SoftVerMin = 10;
        Assert.False(entry.op_Equality(mCamera));
        entry.op_Assign(mCamera);
        // AdapterID keeps the assigned ID and is also part of the comparison.
        entry.AdapterID = new TordeZoAdapterID(1, 2, 3, 4, 5, 6);
        Assert.Equal("01:02:03:04:05:06", entry.AdapterID.GetIdentifier());
        Assert.False(entry.op_Equality(mCamera));
    }

    [Fact]
    public void DeviceFinder_SetIP_ChangesTheDeviceWithThatMAC()
    {
        CyCameraStandIn.PlugIn(mCamera);
        using TordeZoDeviceFinder finder = new TordeZoDeviceFinder();
        TordeZoAdapterID adapter = new TordeZoAdapterID();
        // The MAC is matched regardless of case. This overload sets the IP, subnet mask and
        // gateway together.
        Assert.Equal(TordeZoResult.OK, finder.SetIP(TordeZoDeviceAccessMode.GEV, ref adapter, "00:11:22:AA:BB:CC", "127.0.0.3", "255.255.0.0", "127.0.0.4"));
        // The short overload changes only the IP. The final check shows that the mask and gateway
        // from the previous call remain.
        Assert.Equal(TordeZoResult.OK, finder.SetIP(TordeZoDeviceAccessMode.GEV, ref adapter, "00:11:22:aa:bb:cc", "127.0.0.5"));
        Assert.Equal(TordeZoResult.NotFound, finder.SetIP(TordeZoDeviceAccessMode.GEV, ref adapter, "00:11:22:aa:bb:cd", "127.0.0.6"));
        TordeZoAdapterID other = new TordeZoAdapterID(0x00, 0x11, 0x22, 0xaa, 0xbb, 0xcc);
        Assert.Equal(TordeZoResult.NotFound, finder.SetIP(TordeZoDeviceAccessMode.UDP, ref adapter, "00:11:22:aa:bb:cc", "127.0.0.6"));
        // An adapter set to the camera's MAC gives NotFound, where the default adapter ID above
        // succeeds.
        Assert.Equal(TordeZoResult.NotFound, finder.SetIP(TordeZoDeviceAccessMode.GEV, ref other, "00:11:22:aa:bb:cc", "127.0.0.6"));
        // A three-part IP or an octet of 256 gives InvalidArgument.
        Assert.Equal(TordeZoResult.InvalidArgument, finder.SetIP(TordeZoDeviceAccessMode.GEV, ref adapter, "00:11:22:aa:bb:cc", "127.0.6"));
        Assert.Equal(TordeZoResult.InvalidArgument, finder.SetIP(TordeZoDeviceAccessMode.GEV, ref adapter, "00:11:22:aa:bb:cc", "127.0.0.6", "255.255.0.256"));

        List<TordeZoDeviceFinder.DeviceEntry> found = new List<TordeZoDeviceFinder.DeviceEntry>();
        finder.Find(TordeZoDeviceAccessMode.GEV, found);
        // Expected result: IP from the second call, mask and gateway from the first. The failed
        // calls changed nothing.
        Assert.Equal(("127.0.0.5", "255.255.0.0", "127.0.0.4"), (found[0].AddressIP, found[0].SubnetMask, found[0].Gateway));
    }

    [Fact]
    public void DeviceConfig_AddsDevicesAndCopies()
    {
        using TordeZoDevice device = new TordeZoDevice();
        using TordeZoDevice other = new TordeZoDevice();
        TordeZoConfig config = device.GetConfig();
        TordeZoConfig empty = other.GetConfig();
        // A fresh configuration holds no devices, so GoFirst reports EmptySequence.
        Assert.Equal(TordeZoResult.EmptySequence, config.GoFirst());
        Assert.Equal(TordeZoResult.OK, config.AddDevice());
        Assert.Equal(TordeZoResult.OK, config.GoFirst());
        // After Copy, a fresh GetConfig on other finds the added device. The copy therefore
        // reaches the device's own configuration, not only the local variable.
        Assert.Equal(TordeZoResult.OK, TordeZoConfig.Copy(ref config, ref empty));
        Assert.Equal(TordeZoResult.OK, other.GetConfig().GoFirst());
    }

    [Fact]
    public void Device_TalksToThePluggedCamera()
    {
        // mCamera is plugged in with two PulseGenerator extensions and one Counter.
        CyCameraStandIn.PlugIn(mCamera, TordeZoDeviceExt.PulseGenerator, TordeZoDeviceExt.PulseGenerator, TordeZoDeviceExt.Counter);
        using TordeZoDevice device = new TordeZoDevice();
        byte[] info = new byte[16];
        Assert.Equal(TordeZoResult.OK, device.GetDeviceInfo(ref info[0], ref info[1], ref info[2], ref info[3], ref info[4], ref info[5], ref info[6], ref info[7],
            ref info[8], ref info[9], ref info[10], ref info[11], ref info[12], ref info[13], ref info[14], ref info[15]));
        Assert.Equal(new byte[] { 3, 4, 5, 6, 0x00, 0x11, 0x22, 0xaa, 0xbb, 0xcc, 127, 0, 0, 2, 2, 9 }, info);

        // Repeated extensions are counted separately.
        Assert.Equal(2u, device.GetExtensionCountByType(TordeZoDeviceExt.PulseGenerator));
        Assert.True(device.HasExtension(TordeZoDeviceExt.Counter));
        Assert.False(device.HasExtension(TordeZoDeviceExt.Rescaler));
        using (TordeZoDeviceExtension counter = device.GetExtension(TordeZoDeviceExt.Counter))
        using (TordeZoDeviceExtension rescaler = device.GetExtension(TordeZoDeviceExt.Rescaler))
        {
            Assert.True(counter.ptr != null);
            Assert.True(rescaler.ptr == null);
        }

        // Serial0 is available and Bulk0 is not. Serial1 uses interrupts and Internal does not.
        Assert.True(device.IsPortAvailable(TordeZoDevicePort.Serial0));
        Assert.False(device.IsPortAvailable(TordeZoDevicePort.Bulk0));
        Assert.True(device.IsPortUsingInterrupts(TordeZoDevicePort.Serial1));
        Assert.False(device.IsPortUsingInterrupts(TordeZoDevicePort.Internal));

        Assert.True(device.SupportsStaticConfiguration());
        Assert.Equal(TordeZoResult.OK, device.SaveConfiguration(true, true, false, false));
    }

    [Fact]
    public void Device_AnswersEachCommandThroughThePortsAnswerQueue()
    {
        CyCameraStandIn.PlugIn(mCamera);
        using TordeZoDevice device = new TordeZoDevice();
        // On input, size gives the length of the command.
        uint size = 3;
        Assert.Equal(TordeZoResult.OK, device.SendCommand(TordeZoDevicePort.Serial0, new byte[] { 1, 2, 3 }, ref size));
        size = 2;
        Assert.Equal(TordeZoResult.OK, device.SendCommand(TordeZoDevicePort.Serial0, new byte[] { 4, 5 }, ref size));
        // Bulk0 is not available, so the command fails with NotSupported and queues no answer,
        // leaving Serial0 with two answers.
        Assert.Equal(TordeZoResult.NotSupported, device.SendCommand(TordeZoDevicePort.Bulk0, new byte[] { 4, 5 }, ref size));
        // Each command sent on a port queues one answer on that same port.
        Assert.Equal(2u, device.GetAnswerQueueSize(TordeZoDevicePort.Serial0));
        Assert.Equal(0u, device.GetAnswerQueueSize(TordeZoDevicePort.Serial1));

        byte[] answer = new byte[8];
        size = 2;
        // Answers come out in send order, and the first is three bytes long. With a buffer size of
        // 2, the call returns BufferTooSmall and sets size to the 3 needed, leaving the answer
        // queued for the next call.
        Assert.Equal(TordeZoResult.BufferTooSmall, device.ReceiveAnswer(TordeZoDevicePort.Serial0, ref answer, ref size));
        Assert.Equal(3u, size);
        size = 8;
        Assert.Equal(TordeZoResult.OK, device.ReceiveAnswer(TordeZoDevicePort.Serial0, ref answer, ref size));
        // The answer echoes the bytes of the first command.
        Assert.Equal(new byte[] { 1, 2, 3 }, answer.Take((int)size));
        // Resetting the queue drops the remaining answer, the one from the second command.
        Assert.Equal(TordeZoResult.OK, device.ResetAnswerQueue(TordeZoDevicePort.Serial0));
        size = 8;
        // Once the queue is emptied, receiving gives NoAvailableData.
        Assert.Equal(TordeZoResult.NoAvailableData, device.ReceiveAnswer(TordeZoDevicePort.Serial0, ref answer, ref size, 0));
    }

    [Fact]
    public void Device_SystemSerialPortAndReset()
    {
        CyCameraStandIn.PlugIn(mCamera);
        using TordeZoDevice device = new TordeZoDevice();
        Assert.False(device.IsSystemSerialPortEnabled());
        // The enabled state belongs to the device as a whole, since the query takes no port.
        Assert.Equal(TordeZoResult.OK, device.EnableSystemSerialPort(TordeZoDevicePort.Serial0, 4000, "9600,8,N,1"));
        Assert.True(device.IsSystemSerialPortEnabled());
        Assert.Equal(TordeZoResult.OK, device.DisableSystemSerialPort());
        Assert.False(device.IsSystemSerialPortEnabled());

        uint size = 1;
        // These two calls queue an answer on Internal and enable the serial port, so Reset has
        // state to clear. Their return values are not checked.
        device.SendCommand(TordeZoDevicePort.Internal, new byte[] { 1 }, ref size);
        device.EnableSystemSerialPort(TordeZoDevicePort.Serial1, 4001);
        // Reset empties the answer queues and disables the system serial port.
        Assert.Equal(TordeZoResult.OK, device.Reset());
        Assert.Equal(0u, device.GetAnswerQueueSize(TordeZoDevicePort.Internal));
        Assert.False(device.IsSystemSerialPortEnabled());
    }

    [Fact]
    public void Device_WithNoCameraPluggedIn_IsNotConnected()
    {
        using TordeZoDevice device = new TordeZoDevice();
        byte b = 0;
        // With no camera plugged in, the calls return NotConnected. One byte is passed for all
        // sixteen refs because the values are never read.
        Assert.Equal(TordeZoResult.NotConnected, device.GetDeviceInfo(ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b, ref b));
        uint size = 1;
        Assert.Equal(TordeZoResult.NotConnected, device.SendCommand(TordeZoDevicePort.Internal, new byte[] { 1 }, ref size));
        Assert.Equal(TordeZoResult.NotConnected, device.Reset());
        // Queries that return a bool give false rather than an error.
        Assert.False(device.IsPortAvailable(TordeZoDevicePort.Internal));
        Assert.False(device.HasExtension(TordeZoDeviceExt.Counter));
    }

    [Fact]
    public void Channel_NewIsTheDefaultChannel()
    {
        using TordeZoChannel channel = new TordeZoChannel();
        // A new channel has ID 0 and the name "Default".
        Assert.Equal(0u, channel.GetID());
        Assert.Equal("Default", channel.GetName());
    }

    [Fact]
    public void UserBuffer_WrapsTheCallersMemoryUntilDisposed()
    {
        // The buffers only point at this memory. The test frees it itself after both buffers are
        // disposed.
        IntPtr memory = Marshal.AllocHGlobal(64);
        foreach (TordeZoUserBuffer buffer in new[] { new TordeZoUserBuffer(memory, 64), new TordeZoUserBuffer(memory, 64, 7) })
        {
            Assert.True(buffer.ptr != null);
            buffer.Dispose();
            // Dispose sets the wrapper's pointer to null.
            Assert.True(buffer.ptr == null);
        }
        Marshal.FreeHGlobal(memory);
    }

    [Fact]
    public void ImageInfo_NewTellsOfNoImage()
    {
        using TordeZoImageInfo info = new TordeZoImageInfo();
        Assert.Equal(TordeZoResult.OK, info.GetStatus());
        // Each sum checks several counters in one assertion, all expected at zero for a new
        // object.
        Assert.Equal(0u, info.GetTimestamp() + info.GetImageID() + info.GetSubChannelID() + info.GetSize());
        Assert.Equal(0u, info.GetExpectedResendCount() + info.GetIgnoredPacketCount() + info.GetLostPacketCount()
            + info.GetResendRequestCount() + info.GetStartPacketCount() + info.GetUnexpectedResendCount());
    }

    [Fact]
    public void PerfMonitor_CountsAndTimesImages()
    {
        using TordeZoPerfMonitor monitor = new TordeZoPerfMonitor();
        // Before any images arrive, both rates are zero.
        Assert.Equal(0, monitor.GetFrameRate());
        Assert.Equal(0, monitor.GetAverageFrameRate());
        monitor.StartContinuous();
        Assert.True(monitor.IsRunning());
        monitor.AddImage(true);
        Thread.Sleep(50);
        monitor.AddImage(false);
        Thread.Sleep(50);
        monitor.StopContinuous();
        Assert.False(monitor.IsRunning());

        Assert.Equal(2u, monitor.GetImageCount());
        // One of the two images counts as bad.
        Assert.Equal(1u, monitor.GetBadImageCount());
        // The range is wide to allow for scheduling delays; two images in about 0.1 s gives
        // roughly 20 per second.
        Assert.InRange(monitor.GetFrameRate(), 1, 21);
        double time = monitor.GetRunningTime();
        // The two sleeps total 100 ms, so the time is at least 0.1 s. The upper bound of 5 s
        // allows for a slow machine.
        Assert.InRange(time, 0.1, 5);
        // After the stop, the running time is frozen, so repeated reads are equal.
        Assert.Equal(time, monitor.GetRunningTime());
        // The average rate is image count divided by running time, checked to 6 decimal places.
        // For example, 2 images in 0.1 s gives 20.
        Assert.Equal(2 / time, monitor.GetAverageFrameRate(), 6);

        // Resetting the bad count leaves the image count unchanged.
        monitor.ResetBadImageCount();
        Assert.Equal((2u, 0u), (monitor.GetImageCount(), monitor.GetBadImageCount()));
        monitor.ResetImageCount();
        Assert.Equal(0u, monitor.GetImageCount());
        monitor.AddImage(false);
        // Reset sets the counts, the running time and the rate back to zero.
        monitor.Reset();
        Assert.Equal((0u, 0u, 0.0, 0.0), (monitor.GetImageCount(), monitor.GetBadImageCount(), monitor.GetRunningTime(), monitor.GetFrameRate()));
    }
}

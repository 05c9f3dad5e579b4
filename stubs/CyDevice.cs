// Stand-in for the camera hardware and for the SDK's device classes (CyDevice,
// CyConfig, CyDeviceFinder, CyAdapterID). A caller (a test or the example) plugs
// stand-in cameras in through CyCameraStandIn; the device finder finds them, SetIP
// changes them, and a new device talks to the first one plugged in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

public enum CyDeviceExt : uint { }
public enum CyDevicePort : uint { }
public enum CyDeviceAccessMode : uint { }

public enum CyResult : uint
{
    OK = 0,
    BufferTooSmall = 4,
    EmptySequence = 15,
    InvalidArgument = 18,
    NoAvailableData = 20,
    NotConnected = 23,
    NotFound = 25,
    NotSupported = 26
}

public struct CyDeviceExtension
{
    public CyDeviceExt mID;
}

/// <summary>The stand-in cameras plugged in. Each has the identity of a device entry, the given
/// extensions, a command port (Internal) and two serial ports that use interrupts, and answers each
/// command on a port with the same bytes, through that port's answer queue.</summary>
public static class CyCameraStandIn
{
    internal sealed class Camera
    {
        public TordeZoDeviceFinder.DeviceEntry Entry;
        public CyDeviceExtension[] Extensions;
        public readonly Dictionary<CyDevicePort, Queue<byte[]>> Answers = new Dictionary<CyDevicePort, Queue<byte[]>>();
        public bool SerialPortEnabled;
    }

    internal static readonly List<Camera> sCameras = new List<Camera>();

    public static void PlugIn(TordeZoDeviceFinder.DeviceEntry aEntry, params TordeZoDeviceExt[] aExtensions)
    {
        Camera camera = new Camera { Entry = new TordeZoDeviceFinder.DeviceEntry(aEntry) };
        camera.Extensions = GC.AllocateArray<CyDeviceExtension>(aExtensions.Length, true);
        for (int i = 0; i < aExtensions.Length; i++)
        {
            camera.Extensions[i].mID = (CyDeviceExt)aExtensions[i];
        }
        lock (sCameras) sCameras.Add(camera);
    }

    public static void UnplugAll()
    {
        lock (sCameras) sCameras.Clear();
    }
}

public unsafe struct CyDevice
{
    private int mCamera;   // handle of the stand-in camera talked to, 0 when none was plugged in
    private CyConfig mConfig;

    public CyDevice()
    {
        lock (CyCameraStandIn.sCameras)
        {
            mCamera = CyCameraStandIn.sCameras.Count > 0 ? CyHandles.Add(CyCameraStandIn.sCameras[0]) : 0;
        }
        mConfig = new CyConfig();
    }

    private CyCameraStandIn.Camera Camera => CyHandles.Get<CyCameraStandIn.Camera>(mCamera);

    public void Destroy()
    {
        CyHandles.Remove(mCamera);
        mCamera = 0;
    }

    public CyConfig* GetConfig()
    {
        fixed (CyConfig* config = &mConfig) return config;
    }

    public CyResult GetDeviceInfo(ref byte aDevId, ref byte aModId, ref byte aSubId, ref byte aVendorId,
        ref byte aMac1, ref byte aMac2, ref byte aMac3, ref byte aMac4, ref byte aMac5, ref byte aMac6,
        ref byte aIP1, ref byte aIP2, ref byte aIP3, ref byte aIP4, ref byte aVersionMajor, ref byte aVersionMinor, ref byte aReserved)
    {
        CyCameraStandIn.Camera camera = Camera;
        if (camera == null) return CyResult.NotConnected;
        TordeZoDeviceFinder.DeviceEntry entry = camera.Entry;
        byte[] mac = PhysicalAddress.Parse(entry.AddressMAC).GetAddressBytes();
        byte[] ip = IPAddress.Parse(entry.AddressIP).GetAddressBytes();
        aDevId = entry.DeviceID; aModId = entry.ModuleID; aSubId = entry.SubID; aVendorId = entry.VendorID;
        aMac1 = mac[0]; aMac2 = mac[1]; aMac3 = mac[2]; aMac4 = mac[3]; aMac5 = mac[4]; aMac6 = mac[5];
        aIP1 = ip[0]; aIP2 = ip[1]; aIP3 = ip[2]; aIP4 = ip[3];
        aVersionMajor = entry.SoftVerMaj; aVersionMinor = entry.SoftVerMin; aReserved = 0;
        return CyResult.OK;
    }

    public uint GetExtensionCountByType(CyDeviceExt aTypeExtensionID)
    {
        return (uint)(Camera?.Extensions.Count(e => e.mID == aTypeExtensionID) ?? 0);
    }

    public bool HasExtension(CyDeviceExt aExtensionID)
    {
        return GetExtensionCountByType(aExtensionID) > 0;
    }

    public CyDeviceExtension* GetExtension(CyDeviceExt aExtensionID)
    {
        CyDeviceExtension[] extensions = Camera?.Extensions ?? Array.Empty<CyDeviceExtension>();
        int i = Array.FindIndex(extensions, e => e.mID == aExtensionID);
        return i < 0 ? null : (CyDeviceExtension*)Marshal.UnsafeAddrOfPinnedArrayElement(extensions, i);
    }

    public bool IsPortAvailable(CyDevicePort aPort)
    {
        return Camera != null && (TordeZoDevicePort)aPort <= TordeZoDevicePort.Serial1;
    }

    public bool IsPortUsingInterrupts(CyDevicePort aPort)
    {
        return IsPortAvailable(aPort) && (TordeZoDevicePort)aPort != TordeZoDevicePort.Internal;
    }

    private CyResult PortResult(CyDevicePort aPort)
    {
        return Camera == null ? CyResult.NotConnected : IsPortAvailable(aPort) ? CyResult.OK : CyResult.NotSupported;
    }

    private Queue<byte[]> Answers(CyDevicePort aPort)
    {
        Dictionary<CyDevicePort, Queue<byte[]>> answers = Camera.Answers;
        if (!answers.TryGetValue(aPort, out Queue<byte[]> queue)) answers[aPort] = queue = new Queue<byte[]>();
        return queue;
    }

    public CyResult SendCommand(CyDevicePort aPort, byte* aSrc, uint* aSize, uint aInfo)
    {
        CyResult result = PortResult(aPort);
        if (result == CyResult.OK) Answers(aPort).Enqueue(new ReadOnlySpan<byte>(aSrc, (int)*aSize).ToArray());
        return result;
    }

    public CyResult ReceiveAnswer(CyDevicePort aPort, byte* aDst, uint* aSize, uint aInfo, uint aTimeout)
    {
        CyResult result = PortResult(aPort);
        if (result != CyResult.OK) return result;
        Queue<byte[]> answers = Answers(aPort);
        if (answers.Count == 0) return CyResult.NoAvailableData;
        byte[] answer = answers.Peek();
        bool fits = answer.Length <= *aSize;
        *aSize = (uint)answer.Length;
        if (!fits) return CyResult.BufferTooSmall;
        answers.Dequeue().CopyTo(new Span<byte>(aDst, answer.Length));
        return CyResult.OK;
    }

    public CyResult ResetAnswerQueue(CyDevicePort aPort)
    {
        CyResult result = PortResult(aPort);
        if (result == CyResult.OK) Answers(aPort).Clear();
        return result;
    }

    public uint GetAnswerQueueSize(CyDevicePort aPort)
    {
        return PortResult(aPort) == CyResult.OK ? (uint)Answers(aPort).Count : 0;
    }

    public CyResult EnableSystemSerialPort(CyDevicePort aPort, ushort aSystemPort, sbyte* aConfig)
    {
        CyResult result = PortResult(aPort);
        if (result == CyResult.OK) Camera.SerialPortEnabled = true;
        return result;
    }

    public CyResult DisableSystemSerialPort()
    {
        CyCameraStandIn.Camera camera = Camera;
        if (camera == null) return CyResult.NotConnected;
        camera.SerialPortEnabled = false;
        return CyResult.OK;
    }

    public bool IsSystemSerialPortEnabled()
    {
        return Camera?.SerialPortEnabled == true;
    }

    public CyResult Reset()
    {
        CyCameraStandIn.Camera camera = Camera;
        if (camera == null) return CyResult.NotConnected;
        camera.Answers.Clear();
        camera.SerialPortEnabled = false;
        return CyResult.OK;
    }

    public bool SupportsStaticConfiguration()
    {
        return Camera != null;
    }

    public CyResult SaveConfiguration(bool aIP, bool aName, bool aConfig, bool aState)
    {
        return Camera == null ? CyResult.NotConnected : CyResult.OK;
    }
}

/// <summary>A device's configuration: the devices added to it and the current one.</summary>
public unsafe struct CyConfig
{
    private int mDeviceCount;
    private int mCurrent;

    public CyResult AddDevice()
    {
        mCurrent = mDeviceCount++;
        return CyResult.OK;
    }

    public CyResult GoFirst()
    {
        if (mDeviceCount == 0) return CyResult.EmptySequence;
        mCurrent = 0;
        return CyResult.OK;
    }

    public static CyResult Copy(CyConfig* aSrc, CyConfig* aDest)
    {
        *aDest = *aSrc;
        return CyResult.OK;
    }
}

public unsafe struct CyDeviceFinder
{
    /// <summary>72 bytes, with its fields at the offsets that the wrapper's properties use.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 72)]
    public struct DeviceEntry
    {
        private static readonly int[] sTexts = { 0, 4, 8, 12, 16, 20, 44, 48, 52, 56, 60 };
        private static readonly (int Offset, int Size)[] sBytes = { (24, 16), (64, 8) };
        [FieldOffset(40)] internal CyAdapterID mAdapterID;

        private static CyString* Text(DeviceEntry* aEntry, int aOffset)
        {
            return (CyString*)((byte*)aEntry + aOffset);
        }

        public DeviceEntry* Construct()
        {
            fixed (DeviceEntry* self = &this)
            {
                new Span<byte>(self, 72).Clear();
                return self;
            }
        }

        public DeviceEntry* Construct(DeviceEntry* aEntry)
        {
            DeviceEntry* self = Construct();
            self->op_Assign(aEntry);
            return self;
        }

        public void Clear()
        {
            fixed (DeviceEntry* self = &this)
            {
                foreach (int text in sTexts) CyBaseNativeMethods.CyStringDestruct(Text(self, text));
                mAdapterID.Destroy();
                new Span<byte>(self, 72).Clear();
            }
        }

        public void op_Assign(DeviceEntry* aEntry)
        {
            fixed (DeviceEntry* self = &this)
            {
                if (self == aEntry) return;
                foreach (int text in sTexts) Text(self, text)->SetValue(Text(aEntry, text)->c_str());
                mAdapterID.Assign(&aEntry->mAdapterID);
                foreach ((int offset, int size) in sBytes) Buffer.MemoryCopy((byte*)aEntry + offset, (byte*)self + offset, size, size);
            }
        }

        public bool op_Equality(DeviceEntry* aEntry)
        {
            fixed (DeviceEntry* self = &this)
            {
                foreach (int text in sTexts)
                {
                    if (new string(Text(self, text)->c_str()) != new string(Text(aEntry, text)->c_str())) return false;
                }
                foreach ((int offset, int size) in sBytes)
                {
                    if (!new Span<byte>((byte*)self + offset, size).SequenceEqual(new Span<byte>((byte*)aEntry + offset, size))) return false;
                }
                return mAdapterID.Compare(&aEntry->mAdapterID) == 0;
            }
        }
    }

    /// <summary>Copies of the entries added to it.</summary>
    public struct DeviceList
    {
        private int mHandle;
        private List<IntPtr> Entries => CyHandles.Get<List<IntPtr>>(mHandle);

        public void Add(DeviceEntry* aEntry)
        {
            if (mHandle == 0) mHandle = CyHandles.Add(new List<IntPtr>());
            Entries.Add((IntPtr)((DeviceEntry*)CyNative.New(72))->Construct(aEntry));
        }

        public uint GetCount()
        {
            return (uint)(Entries?.Count ?? 0);
        }

        public DeviceEntry* At(uint aIndex)
        {
            return (DeviceEntry*)Entries[(int)aIndex];
        }

        public void Clear()
        {
            if (mHandle == 0) return;
            foreach (IntPtr entry in Entries)
            {
                ((DeviceEntry*)entry)->Clear();
                CyNative.Delete((void*)entry);
            }
            CyHandles.Remove(mHandle);
            mHandle = 0;
        }
    }

    /// <summary>Adds the stand-in cameras reachable on an access mode to the list.</summary>
    public static CyResult Find(CyDeviceAccessMode aMode, DeviceList* aList)
    {
        lock (CyCameraStandIn.sCameras)
        {
            foreach (CyCameraStandIn.Camera camera in CyCameraStandIn.sCameras)
            {
                if ((CyDeviceAccessMode)camera.Entry.Mode == aMode) aList->Add(camera.Entry.ptr);
            }
        }
        return CyResult.OK;
    }

    /// <summary>Changes the addresses of the stand-in camera with that MAC, reached on that access mode
    /// through that adapter; an empty mask or gateway stays.</summary>
    public static CyResult SetIP(CyDeviceAccessMode aMode, CyAdapterID* aAdapterID, string aMAC, string aIP, string aSubnetMask, string aGateway)
    {
        if (!IsAddress(aIP) || (aSubnetMask.Length > 0 && !IsAddress(aSubnetMask)) || (aGateway.Length > 0 && !IsAddress(aGateway)))
        {
            return CyResult.InvalidArgument;
        }
        CyCameraStandIn.Camera camera;
        lock (CyCameraStandIn.sCameras)
        {
            camera = CyCameraStandIn.sCameras.Find(c => string.Equals(c.Entry.AddressMAC, aMAC, StringComparison.OrdinalIgnoreCase)
                && (CyDeviceAccessMode)c.Entry.Mode == aMode && c.Entry.ptr->mAdapterID.Compare(aAdapterID) == 0);
        }
        if (camera == null) return CyResult.NotFound;
        camera.Entry.AddressIP = aIP;
        if (aSubnetMask.Length > 0) camera.Entry.SubnetMask = aSubnetMask;
        if (aGateway.Length > 0) camera.Entry.Gateway = aGateway;
        return CyResult.OK;
    }

    private static bool IsAddress(string aAddress)
    {
        return aAddress.Split('.').Length == 4 && IPAddress.TryParse(aAddress, out _);
    }
}

/// <summary>A network adapter's identifier: 4 bytes, a CyString of its text form xx:xx:xx:xx:xx:xx (empty for none).</summary>
public unsafe struct CyAdapterID
{
    private CyString mText;

    public CyAdapterID(CyAdapterID* aID)
    {
        mText = default;
        Assign(aID);
    }

    public CyAdapterID(byte aID1, byte aID2, byte aID3, byte aID4, byte aID5, byte aID6)
    {
        mText = default;
        IntPtr text = Marshal.StringToHGlobalAnsi(string.Format("{0:x2}:{1:x2}:{2:x2}:{3:x2}:{4:x2}:{5:x2}", aID1, aID2, aID3, aID4, aID5, aID6));
        mText.SetValue((sbyte*)text);
        Marshal.FreeHGlobal(text);
    }

    private string Text => new string(mText.c_str());

    public bool IsValid()
    {
        for (uint i = 0; i < 6; i++)
        {
            if (GetIdentifier(i) != 0) return true;
        }
        return false;
    }

    public void Assign(CyAdapterID* aID)
    {
        fixed (CyAdapterID* self = &this)
        {
            if (self != aID) mText.SetValue(aID->mText.c_str());
        }
    }

    public int Compare(CyAdapterID* aID)
    {
        return string.CompareOrdinal(Text, aID->Text);
    }

    public byte GetIdentifier(uint aIndex)
    {
        string text = Text;
        return text.Length == 0 ? (byte)0 : Convert.ToByte(text.Substring((int)aIndex * 3, 2), 16);
    }

    public sbyte* GetIdentifier()
    {
        return mText.c_str();
    }

    public void Destroy()
    {
        fixed (CyString* text = &mText) CyBaseNativeMethods.CyStringDestruct(text);
    }

    /// <summary>The aIndex-th of this machine's network adapters, for the network access modes.</summary>
    public static bool GetIdentifier(CyDeviceAccessMode aMode, uint aIndex, CyAdapterID* aID)
    {
        byte[][] adapters = (TordeZoDeviceAccessMode)aMode == TordeZoDeviceAccessMode.DRV ? Array.Empty<byte[]>()
            : NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().GetAddressBytes()).Where(a => a.Length == 6).ToArray();
        if (aIndex >= adapters.Length) return false;
        byte[] a = adapters[aIndex];
        CyAdapterID id = new CyAdapterID(a[0], a[1], a[2], a[3], a[4], a[5]);
        aID->Assign(&id);
        id.Destroy();
        return true;
    }
}

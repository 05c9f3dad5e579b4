// Stand-ins for the vendor's native SDK (the Cy*.h classes) on the managed side:
// the types that the wrapper points at, with only the members that it calls.
// Types whose work is done by the native stand-in library CySdk (stubs/native)
// are declared here without members.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

public struct CyErrorInterface { }
public struct CyErrorInfo { }
public struct CyParameterRepository { }
public struct CyPersistentRepository { }
public struct CyResultEvent { }
public struct CyXMLDocument { }
public struct CyPixelType { }
public struct CyRGBFilter { }
public struct CyPixelConverter { }
public struct CyCameraLimits { }
public struct CyCameraRegistry { }
public struct CyGrabber { }
public struct CyGrabberExtension { }
public struct CyImageBuffer { }

public struct CyBufferQueue
{
    public struct ImageStatus
    {
        public int Value;
    }
}

/// <summary>The SDK's text: 4 bytes, a handle to text held by CySdk.</summary>
public unsafe struct CyString
{
    private uint mHandle;

    public sbyte* c_str()
    {
        fixed (CyString* self = &this) return CyStringGetText(self);
    }

    public void SetValue(sbyte* aValue)
    {
        fixed (CyString* self = &this)
        {
            CyBaseNativeMethods.CyStringDestruct(self);
            CyBaseNativeMethods.CyStringConstruct(self, aValue);
        }
    }

    [DllImport("CySdk", CallingConvention = CallingConvention.Cdecl)]
    private static extern sbyte* CyStringGetText(CyString* aString);
}

/// <summary>The SDK's allocator.</summary>
public static unsafe class CyNative
{
    public static void* New(uint aSize) { return CyBaseNativeMethods.@new(aSize); }
    public static void Delete(void* aPtr) { CyBaseNativeMethods.delete(aPtr); }
    public static void* Allocate(uint aSize) { return CyBaseNativeMethods.@new(aSize); }
    public static void Free(void* aPtr) { CyBaseNativeMethods.delete(aPtr); }
}

/// <summary>Holds the state of the stand-ins whose room is too small for it; the room keeps the handle (0 is none).</summary>
internal static class CyHandles
{
    private static readonly List<object> sItems = new List<object> { null };

    public static int Add(object aItem)
    {
        lock (sItems)
        {
            int handle = sItems.IndexOf(null, 1);
            if (handle < 0) { handle = sItems.Count; sItems.Add(null); }
            sItems[handle] = aItem;
            return handle;
        }
    }

    public static T Get<T>(int aHandle) where T : class
    {
        lock (sItems) return (T)sItems[aHandle];
    }

    public static void Remove(int aHandle)
    {
        lock (sItems) sItems[aHandle] = null;
    }
}

/// <summary>A new channel is the default one.</summary>
public unsafe struct CyChannel
{
    private const uint DefaultID = 0;
    private static readonly IntPtr sDefaultName = Marshal.StringToHGlobalAnsi("Default");

    public uint GetID() { return DefaultID; }
    public sbyte* GetName() { return (sbyte*)sDefaultName; }
}

/// <summary>A caller's memory, its size and ID.</summary>
public unsafe struct CyUserBuffer
{
    private int mHandle;

    public CyUserBuffer* Construct(byte* aBuffer, uint aBufferSize, uint aID)
    {
        mHandle = CyHandles.Add(Tuple.Create((IntPtr)aBuffer, aBufferSize, aID));
        fixed (CyUserBuffer* self = &this) return self;
    }

    public void Destroy() { CyHandles.Remove(mHandle); mHandle = 0; }
}

/// <summary>What the grabber tells of an image. No grabber fills one here: a new info
/// tells of no image yet (status OK, everything else 0).</summary>
public unsafe struct CyImageInfo
{
    private uint mRoom;

    public CyImageInfo* Construct()
    {
        mRoom = 0;
        fixed (CyImageInfo* self = &this) return self;
    }

    public void Destroy() { }
    public uint GetStatus() { return 0; }
    public uint GetTimestamp() { return 0; }
    public uint GetImageID() { return 0; }
    public byte GetSubChannelID() { return 0; }
    public uint GetSize() { return 0; }
    public uint GetExpectedResendCount() { return 0; }
    public uint GetIgnoredPacketCount() { return 0; }
    public uint GetLostPacketCount() { return 0; }
    public uint GetResendRequestCount() { return 0; }
    public uint GetStartPacketCount() { return 0; }
    public uint GetUnexpectedResendCount() { return 0; }
}

/// <summary>Counts images and times them: the frame rate from the last two images, the average over the running time.</summary>
public unsafe struct CyPerfMonitor
{
    private sealed class Monitor
    {
        public readonly Stopwatch Clock = new Stopwatch();
        public uint Images, BadImages;
        public long Last, Previous;
    }

    private int mHandle;
    private Monitor State => CyHandles.Get<Monitor>(mHandle);

    public CyPerfMonitor* Construct()
    {
        mHandle = CyHandles.Add(new Monitor());
        fixed (CyPerfMonitor* self = &this) return self;
    }

    public void Destroy() { CyHandles.Remove(mHandle); mHandle = 0; }

    public void AddImage(bool aOK)
    {
        Monitor m = State;
        m.Images++;
        if (!aOK) m.BadImages++;
        m.Previous = m.Last;
        m.Last = Stopwatch.GetTimestamp();
    }

    public uint GetImageCount() { return State.Images; }
    public uint GetBadImageCount() { return State.BadImages; }
    public double GetRunningTime() { return State.Clock.Elapsed.TotalSeconds; }

    public double GetFrameRate()
    {
        Monitor m = State;
        return m.Previous != 0 && m.Last > m.Previous ? (double)Stopwatch.Frequency / (m.Last - m.Previous) : 0;
    }

    public double GetAverageFrameRate()
    {
        double time = GetRunningTime();
        return time > 0 ? State.Images / time : 0;
    }

    public void StartContinuous() { State.Clock.Start(); }
    public void StopContinuous() { State.Clock.Stop(); }
    public bool IsRunning() { return State.Clock.IsRunning; }
    public void ResetImageCount() { State.Images = 0; }
    public void ResetBadImageCount() { State.BadImages = 0; }

    public void Reset()
    {
        Monitor m = State;
        m.Images = m.BadImages = 0;
        m.Last = m.Previous = 0;
        if (m.Clock.IsRunning) m.Clock.Restart(); else m.Clock.Reset();
    }
}

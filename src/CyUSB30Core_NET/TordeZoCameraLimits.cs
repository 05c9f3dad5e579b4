/*
 * Gives managed access to a native CyCameraLimits block: fields are read and written at fixed byte
 * offsets, and pixel-type list operations go to native functions. An instance either borrows a
 * pointer handed in by other wrappers or allocates and constructs its own 152-byte block, and
 * mDeletePointer records which. Only an owned block is destructed and freed, by Dispose or by the
 * finalizer, after which ptr is null and no member may be used.
 */
namespace CyUSB30Core_NET
{
  using System;
  using System.Runtime.InteropServices;

  public partial class TordeZoCameraLimits : IDisposable {

    /// <summary>
    /// Every accessor dereferences this pointer without a null check. It is cast to byte* before
    /// offsets are added, because adding to a CyCameraLimits* would step in whole struct sizes.
    /// </summary>
    protected internal unsafe CyCameraLimits* ptr;

    /// <summary>
    /// True only from the public constructor, which owns the memory; the internal constructor
    /// leaves it false so this wrapper never frees a borrowed pointer.
    /// </summary>
    private bool mDeletePointer;

    protected internal unsafe TordeZoCameraLimits(CyCameraLimits* ptr)
    {
      this.ptr = ptr;
      this.mDeletePointer = false;
    }

    public unsafe TordeZoCameraLimits()
    {
      // Set before allocating, so if allocation yields null, disposal sees an owned but null
      // pointer and does nothing.
      mDeletePointer = true;
      // 152 bytes covers every field used below; the last one is DisplayGPIOTabs at offsets 144 to
      // 147.
      CyCameraLimits* mem = (CyCameraLimits*)CNetAlloc(152);
      try
      {
        // A null allocation leaves ptr null without throwing. If the native constructor throws,
        // the catch frees the raw memory and rethrows, so the block does not leak.
        ptr = mem != null ? CyCameraLimits_Construct(mem) : null;
      }
      catch
      {
        CNetFree(mem);
        throw;
      }
    }

    public unsafe void AddPixelTypeInfo(TordeZoPixelFlag aColourSpace, uint aDepth, byte aTaps, [MarshalAs(UnmanagedType.U1)] bool aBayerRGB)
    {
      // The colour-space flag is widened to long for the native call.
      CyCameraLimits_AddPixelTypeInfo(ptr, (long)aColourSpace, aDepth, aTaps, aBayerRGB);
    }

    public unsafe void ClearPixelTypes()
    {
      ClearPixelTypeInfo(ptr);
    }

    public unsafe uint GetPixelTypeCount()
    {
      return GetPixelTypeInfoTypeCount(ptr);
    }

    public unsafe string GetPixelTypeName(uint aIndex)
    {
      // new string copies the native characters up to the terminating null, so the returned string
      // does not depend on the native memory afterwards.
      return new string(ToCharPtr_nowrap(GetPixelTypeInfoTypeName(ptr, aIndex)));
    }

    public unsafe TordeZoPixelTypeID GetPixelTypeID(uint aIndex)
    {
      // aIndex goes to native code without any bounds check on the managed side.
      return (TordeZoPixelTypeID)GetPixelTypeInfoTypeID(ptr, aIndex);
    }

    public unsafe byte GetPixelTypeTaps(uint aIndex)
    {
      return GetPixelTypeInfoTypeTaps(ptr, aIndex);
    }

    /// <summary>
    /// SpecialName lets languages that map op_Assign to assignment treat this as the assignment
    /// operator, while C# calls it as an ordinary method. The native call copies aSource's block
    /// into this one, and returning this allows chaining. A null aSource throws when its ptr is
    /// read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe TordeZoCameraLimits op_Assign(TordeZoCameraLimits aSource)
    {
      CyCameraLimits_Assign(this.ptr, aSource.ptr);
      return this;
    }

    public virtual unsafe int SupportLineScan
    {
        // Adding 0 to the typed pointer leaves the address unchanged, so this reads byte offset 0
        // just as the byte* form would.
        get { return *(int*)(ptr + 0); }
        set { *(int*)(ptr + 0) = value; }
    }

    public virtual unsafe int SupportAreaScan
    {
        get { return *(int*)((byte*)ptr + 4); }
        set { *(int*)((byte*)ptr + 4) = value; }
    }

    /// <summary>
    /// Stored as int and exposed as uint. In the default unchecked context the casts keep the bit
    /// pattern, so 3000000000 is stored as -1294967296 and read back as 3000000000.
    /// </summary>
    public virtual unsafe uint MinSizeX
    {
        get { return (uint)*(int*)((byte*)ptr + 8); }
        set { *(int*)((byte*)ptr + 8) = (int)value; }
    }

    public virtual unsafe uint MaxSizeX
    {
        get { return (uint)*(int*)((byte*)ptr + 12); }
        set { *(int*)((byte*)ptr + 12) = (int)value; }
    }

    public virtual unsafe uint MinSizeY
    {
        get { return (uint)*(int*)((byte*)ptr + 16); }
        set { *(int*)((byte*)ptr + 16) = (int)value; }
    }

    public virtual unsafe uint MaxSizeY
    {
        get { return (uint)*(int*)((byte*)ptr + 20); }
        set { *(int*)((byte*)ptr + 20) = (int)value; }
    }

    public virtual unsafe uint MinOffsetX
    {
        get { return (uint)*(int*)((byte*)ptr + 24); }
        set { *(int*)((byte*)ptr + 24) = (int)value; }
    }

    public virtual unsafe uint MaxOffsetX
    {
        get { return (uint)*(int*)((byte*)ptr + 28); }
        set { *(int*)((byte*)ptr + 28) = (int)value; }
    }

    public virtual unsafe uint MinOffsetY
    {
        get { return (uint)*(int*)((byte*)ptr + 32); }
        set { *(int*)((byte*)ptr + 32) = (int)value; }
    }

    public virtual unsafe uint MaxOffsetY
    {
        get { return (uint)*(int*)((byte*)ptr + 36); }
        set { *(int*)((byte*)ptr + 36) = (int)value; }
    }

    /// <summary>
    /// The binning and decimation limits are 2-byte fields packed at offsets 40 to 54.
    /// </summary>
    public virtual unsafe ushort MinBinningX
    {
        get { return *(ushort*)((byte*)ptr + 40); }
        set { *(ushort*)((byte*)ptr + 40) = value; }
    }

    public virtual unsafe ushort MaxBinningX
    {
        get { return *(ushort*)((byte*)ptr + 42); }
        set { *(ushort*)((byte*)ptr + 42) = value; }
    }

    public virtual unsafe ushort MinBinningY
    {
        get { return *(ushort*)((byte*)ptr + 44); }
        set { *(ushort*)((byte*)ptr + 44) = value; }
    }

    public virtual unsafe ushort MaxBinningY
    {
        get { return *(ushort*)((byte*)ptr + 46); }
        set { *(ushort*)((byte*)ptr + 46) = value; }
    }

    public virtual unsafe ushort MinDecimationX
    {
        get { return *(ushort*)((byte*)ptr + 48); }
        set { *(ushort*)((byte*)ptr + 48) = value; }
    }

    public virtual unsafe ushort MaxDecimationX
    {
        get { return *(ushort*)((byte*)ptr + 50); }
        set { *(ushort*)((byte*)ptr + 50) = value; }
    }

    public virtual unsafe ushort MinDecimationY
    {
        get { return *(ushort*)((byte*)ptr + 52); }
        set { *(ushort*)((byte*)ptr + 52) = value; }
    }

    public virtual unsafe ushort MaxDecimationY
    {
        get { return *(ushort*)((byte*)ptr + 54); }
        set { *(ushort*)((byte*)ptr + 54) = value; }
    }

    /// <summary>
    /// MinTaps and MaxTaps are single bytes at 56 and 57, which keeps MinBlackLevel on the 2-byte
    /// boundary at 58.
    /// </summary>
    public virtual unsafe byte MinTaps
    {
        get { return *(byte*)((byte*)ptr + 56); }
        set { *(byte*)((byte*)ptr + 56) = value; }
    }

    public virtual unsafe byte MaxTaps
    {
        get { return *(byte*)((byte*)ptr + 57); }
        set { *(byte*)((byte*)ptr + 57) = value; }
    }

    public virtual unsafe ushort MinBlackLevel
    {
        get { return *(ushort*)((byte*)ptr + 58); }
        set { *(ushort*)((byte*)ptr + 58) = value; }
    }

    public virtual unsafe ushort MaxBlackLevel
    {
        get { return *(ushort*)((byte*)ptr + 60); }
        set { *(ushort*)((byte*)ptr + 60) = value; }
    }

    public virtual unsafe ushort GainQuantity
    {
        get { return *(ushort*)((byte*)ptr + 62); }
        set { *(ushort*)((byte*)ptr + 62) = value; }
    }

    public virtual unsafe int MinGain
    {
        get { return *(int*)((byte*)ptr + 64); }
        set { *(int*)((byte*)ptr + 64) = value; }
    }

    public virtual unsafe int MaxGain
    {
        get { return *(int*)((byte*)ptr + 68); }
        set { *(int*)((byte*)ptr + 68) = value; }
    }

    public virtual unsafe int MinOffset
    {
        get { return *(int*)((byte*)ptr + 72); }
        set { *(int*)((byte*)ptr + 72) = value; }
    }

    public virtual unsafe int MaxOffset
    {
        get { return *(int*)((byte*)ptr + 76); }
        set { *(int*)((byte*)ptr + 76) = value; }
    }

    public virtual unsafe ushort MinDigitalShift
    {
        get { return *(ushort*)((byte*)ptr + 80); }
        set { *(ushort*)((byte*)ptr + 80) = value; }
    }

    public virtual unsafe ushort MaxDigitalShift
    {
        get { return *(ushort*)((byte*)ptr + 82); }
        set { *(ushort*)((byte*)ptr + 82) = value; }
    }

    public virtual unsafe int SupportsFreeRunProgrammable
    {
        get { return *(int*)((byte*)ptr + 84); }
        set { *(int*)((byte*)ptr + 84) = value; }
    }

    public virtual unsafe int SupportsFreeRunEdgeControlled
    {
        get { return *(int*)((byte*)ptr + 88); }
        set { *(int*)((byte*)ptr + 88) = value; }
    }

    public virtual unsafe int SupportsExSyncLevelControlled
    {
        get { return *(int*)((byte*)ptr + 92); }
        set { *(int*)((byte*)ptr + 92) = value; }
    }

    public virtual unsafe int SupportsExSyncProgrammable
    {
        get { return *(int*)((byte*)ptr + 96); }
        set { *(int*)((byte*)ptr + 96) = value; }
    }

    public virtual unsafe int SupportsExSyncEdgeControlled
    {
        get { return *(int*)((byte*)ptr + 100); }
        set { *(int*)((byte*)ptr + 100) = value; }
    }

    public virtual unsafe uint MinExposureTime
    {
        get { return (uint)*(int*)((byte*)ptr + 104); }
        set { *(int*)((byte*)ptr + 104) = (int)value; }
    }

    public virtual unsafe uint MaxExposureTime
    {
        get { return (uint)*(int*)((byte*)ptr + 108); }
        set { *(int*)((byte*)ptr + 108) = (int)value; }
    }

    /// <summary>
    /// The frame-rate limits are 8-byte doubles at 112 and 120, so TestPatternCount follows at 128
    /// and the next int field starts at 132.
    /// </summary>
    public virtual unsafe double MinFrameRate
    {
        get { return *(double*)((byte*)ptr + 112); }
        set { *(double*)((byte*)ptr + 112) = value; }
    }

    public virtual unsafe double MaxFrameRate
    {
        get { return *(double*)((byte*)ptr + 120); }
        set { *(double*)((byte*)ptr + 120) = value; }
    }

    public virtual unsafe ushort TestPatternCount
    {
        get { return *(ushort*)((byte*)ptr + 128); }
        set { *(ushort*)((byte*)ptr + 128) = value; }
    }

    public virtual unsafe int SupportsImageFlip
    {
        get { return *(int*)((byte*)ptr + 132); }
        set { *(int*)((byte*)ptr + 132) = value; }
    }

    public virtual unsafe int DisplayGrabberTab
    {
        get { return *(int*)((byte*)ptr + 136); }
        set { *(int*)((byte*)ptr + 136) = value; }
    }

    public virtual unsafe int DisplayImageTab
    {
        get { return *(int*)((byte*)ptr + 140); }
        set { *(int*)((byte*)ptr + 140) = value; }
    }

    public virtual unsafe int DisplayGPIOTabs
    {
        get { return *(int*)((byte*)ptr + 144); }
        set { *(int*)((byte*)ptr + 144) = value; }
    }

    /// <summary>
    /// Runs only if Dispose() was not called, and releases owned memory through Dispose(false).
    /// </summary>
    ~TordeZoCameraLimits()
    {
      Dispose(false);
    }

    private unsafe void Destroy()
    {
      if (this.mDeletePointer)
        if (ptr != null)
        {
          CyCameraLimits_Destruct(ptr);
          CNetFree(ptr);
          ptr = null;
        }
    }

    /// <summary>
    /// Release used on the finalizer path: it destructs and frees only an owned block, then nulls
    /// ptr so a second call does nothing.
    /// </summary>
    private unsafe void ReleaseOnFinalize()
    {
      if (this.mDeletePointer)
      {
        if (ptr != null)
        {
          CyCameraLimits_Destruct(ptr);
          CNetFree(ptr);
          ptr = null;
        }
      }
    }

    private unsafe void Clean()
    {
      if (ptr != null)
      {
        CyCameraLimits_Destruct(ptr);
        CNetFree(ptr);
        ptr = null;
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Both branches free only an owned block, destructing it before freeing it; a borrowed pointer
    /// is left untouched and stays set. Nulling ptr makes repeated disposal harmless.
    /// </summary>
    protected virtual unsafe void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.mDeletePointer)
        {
          if (ptr != null)
          {
            CyCameraLimits_Destruct(ptr);
            CNetFree(ptr);
            ptr = null;
          }
        }
      }
      else
        ReleaseOnFinalize();
    }

    public void Dispose()
    {
      Dispose(true);
      // Suppresses the finalizer because the native block, if owned, has already been released.
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}

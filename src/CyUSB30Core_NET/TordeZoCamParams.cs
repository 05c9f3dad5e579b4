/*
 * Declares the numeric identifiers and flags that the managed wrappers pass to native capture code
 * as uint or int values. These cover grabber and camera parameter indexes, grab option bits,
 * extension type IDs and small zero-based index enums named after the extension kinds. A member
 * without an explicit value continues from the one before it, so counting restarts after each
 * explicit number.
 */
namespace CyUSB30Core_NET
{
  using System;

  #pragma warning disable 1591

  /// <summary>
  /// Values are not declared in numeric order, and counting resumes from each explicit value. For
  /// example, ImageSize = 32 gives ChannelCount 33 up to TapReconstructionSensorHeight 42, and
  /// StartingBayerFlag = 49 gives StartingBayerAdjustWithOffset 50 and ConversionFlags 51.
  /// </summary>
  public enum TordeZoGrabberParam : uint
  {
    SizeX = 0u,
    SizeY,
    UndefinedZiseX,
    UndefinedSizeY,
    OffsetX,
    OffsetY,
    DecimationX,
    DecimationY,
    DecimationBlockX,
    DecimationBlockY,
    PixelDepth,
    TapQuantity,
    RGBEnabled,
    LineScan,
    Interlaced,
    /// <summary>
    /// Implicit counting from SizeX = 0 already reaches 15 here, so the explicit value changes
    /// nothing and Packed continues at 16.
    /// </summary>
    Normalized = 15u,
    Packed,
    InterlacedFieldMode,
    InsertMetadata,
    ImageSequenceInData = 18u,
    WaterLevel,
    BadImagePassthrough,
    IgnoreMissingPacket,
    MaximumPendingPackets,
    PixelShifting,
    PixelInversion,
    PortMapping,
    ImageSize = 32u,
    ChannelCount,
    MultiChannel,
    SingleChannelID,
    TapReconstructionEnabled,
    TapReconstructionSegmented,
    TapReconstructionTimeMultiplexed,
    TapReconstrucctionTapsPerRow,
    TapReconstructionTapPerColumn,
    TapReconstructionSensorWidth,
    TapReconstructionSensorHeight,
    PixelType = 48u,
    ForceSingleShot = 64u,
    FrameSkip = 80u,
    PipeCount = 128u,
    TapReconstructionRightToLeft = 144u,
    TapReconstructionBottomToTop = 160u,
    /// <summary>
    /// GPIOTriger and PLCTrigger share 96, so either name selects the same value, and converting 96
    /// back to text yields only one of the two names.
    /// </summary>
    GPIOTriger = 96u,
    PLCTrigger = 96u,
    AutoInternalTrigger = 112u,
    StartingBayerFlag = 49u,
    StartingBayerAdjustWithOffset,
    ConversionFlags,
    InterlacedInversion = 52u
  }

  /// <summary>
  /// Numbered independently of TordeZoGrabberParam, so the same names carry different values.
  /// PixelType is 10 here but 48 there, and StartingBayerFlag is 32 here but 49 there, so the two
  /// enums cannot be cast into each other.
  /// </summary>
  public enum TordeZoCameraInterfaceParam : uint {

    SizeX = 0u,
    SizeY = 1u,
    OffsetX = 2u,
    OffsetY = 3u,
    DecimationX = 4u,
    DecimationY = 5u,
    DecimationBlockX = 6u,
    DecimationBlockY = 7u,
    BinningX = 8u,
    BinningY = 9u,
    PixelType = 10u,
    TapQuantity = 11u,
    ImageType = 12u,
    SynchroMode = 13u,
    ExposureTime = 14u,
    FrameRate = 15u,

    DigitalShift = 16u,
    TestPattern = 17u,
    ImageFlip = 18u,
    BlackLevel = 19u,
    Vendor = 20u,
    Model = 21u,
    ProductId = 22u,
    SerialNumber = 23u,
    InterlacedInversion = 24u,
    AutoParamImpl = 25u,
    FilterRedGain = 35u,
    FilterGreenGain = 36u,
    FilterBlueGain = 37u,
    FilterRedOffset = 38u,
    FilterGreenOffset = 39u,
    FilterBlueOffset = 40u,
    Gain = 64u,
    Offset = 96u,
    StartingBayerFlag = 32u,
    /// <summary>
    /// Implicitly 33, which makes the explicit ConversionFlags = 34 follow on consecutively.
    /// </summary>
    StartingBayerAdjustWithOffset,
    ConversionFlags = 34u
  }

  /// <summary>
  /// Each member is a distinct bit between 0x00010000 and 0x00200000, so options combine with |;
  /// for example, NoWait | NoFlush = 0x00030000, and None is the empty set.
  /// </summary>
  [Flags]
  public enum TordeZoGrabberFlag {

    None = 0x00000000,
    ReuseSettings = 0x00040000,
    NoFlush = 0x00020000,
    NoWait = 0x00010000,
    NoAbortOnTimeout = 0x00100000,
    GrabRecording = 0x00080000,
    NoTrigger = 0x00200000
  };

  #pragma warning restore 1591 

  /// <summary>
  /// CameraLink and CameraLVDS both equal 0, so the two are interchangeable as values; Metadata is
  /// 1, and the remaining kinds step by 0x10.
  /// </summary>
  public enum TordeZoGrabberExt {
    Metadata = 0x001, 
    CameraLink = 0x000, 
    CameraLVDS = 0x000, 
    AnalogSource = 0x010, 
    ImageSettings = 0x020, 
    AnalogGain = 0x030, 
    Filtering7115 = 0x040, 
    Filtering7113 = 0x050, 
    AnalogWindowing = 0x060, 
    AnalogStatus = 0x070
  }

  public enum CyGrabberExtAnalogFilter7115Net
  {
    LuminanceFilter           = 0,
    ChromaCombBypass          = 1, 
    LumaCombFilter            = 2, 
    ChromaCombFilter          = 3, 
    LargeBandwidth            = 4, 
    BandwidthAdjust           = 5,
    SecamColorKiller         = 6,
    PALNTSCColorKiller        = 7

  };

  public enum TordeZoCameraLink
  {
    SerialSelect              = 0,
    DValEnabled               = 1,
    DValLowPolarity           = 2,
    LValLowPolarity           = 3,
    FValLowPolarity           = 4,
    LValEdgeSensitive         = 5,
    FValEdgeSensitive         = 6,
    CameraClockPresent        = 7,
    FValFunctionSelect        = 8,
    LValFunctionSelect        = 9
  };

  /// <summary>
  /// Repeats TordeZoCameraLink's indexes 0 to 9 unchanged and adds 10 to 13.
  /// </summary>
  public enum TordeZoCameraLVDS
  {
    SerialSelect              = 0,
    DValEnabled               = 1,
    DValLowPolarity           = 2,
    LValLowPolarity           = 3,
    FValLowPolarity           = 4,
    LValEdgeSensitive         = 5,
    FValEdgeSensitive         = 6,
    CameraClockPresent        = 7,
    FValFunctionSelect        = 8,
    LValFunctionSelect        = 9,
    GPIOOutputEnabled         = 10,
    Channel1ClockPresent      = 11,
    Channel0Mode              = 12,
    Channel1Mode              = 13
  };

  public enum CygrabberExtAnalogFilter7113Net
  {
    ApertureFactor            = 0,
    ApertureBandPass          = 1,
    PrefilterActive           = 2,   
    ChromaTrapBypass          = 3,
    ChromaBandwidth           = 4,
    AutoColorKiller           = 5
  };

   public enum TordeZoGrabberMetadata
   {
     InsertionMode             = 0, 
     SourceSelection           = 1,
     MSBOverride               = 2
   }

   public enum TordeZoGrabberAnalogVS
   {
     Input                     = 0,
     Progressive               = 1,
     ProgOutputLevel           = 2,
     ProgBlackLevel            = 3,
     AutoFieldSelection        = 4,
     FieldSelection            = 5,
     HorTimeConstant           = 6,
     VerticalNoiseReduction    = 7,
     FastColorTimeConstant     = 8,
     ChromaDetectionStandard   = 9,
     AutoChromaDetection       = 10,
     AutoInputSwitchedMask     = 11,
     PixelSampling             = 12
   };

   public enum TordeZoGrabberExtAnalogGain
   {
     AutoGainControl           = 0,
     ProgrammableGain          = 1,
     GainControl1              = 2,
     GainControl2              = 3,
     AutoChromaGainControl     = 4,
     ChromaGain                = 5
   };

   public enum TordeZoGrabberExtAnalogStatus
   {
     ColorStandard             = 0,
     Frequency                 = 1,
 	   StandardFieldLength       = 2,
     ReadyForCapture           = 3, 
     StableTimebase            = 4,
     HorizFreqLocked           = 5,
     HVUnlocked                = 6,
     Interlaced                = 7,
     RecheckInterval           = 8
   };

   public enum TordeZoGrabberExtAnalogWindowing
   {
     Enabled                   = 0,
     VStart                    = 1,
     VEnd                      = 2
   };
}

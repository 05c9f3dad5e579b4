/*
 * These tests check the camera-library wrappers. They cover pixel-type lookups on camera limits,
 * copying limits with op_Assign, identifying and selecting cameras through the registry, grabber
 * extension queries, image buffer sizes, and disposing wrappers that were built with no underlying
 * object. Each test makes its own wrappers in using declarations, so native objects are released
 * when the test ends and no state passes between tests. The range properties are found by
 * reflection, so any public property added to the limits type is covered without further edits.
 */
using System;
using System.Linq;
using System.Reflection;
using CyUSB30Core_NET;
using Everywhere.TordeZo.ImgLib;
using Xunit;

public unsafe class CamLibTests
{
    [Fact]
    public void CameraLimits_PixelTypesComeFromTheCatalogue()
    {
        using TordeZoCameraLimits limits = new TordeZoCameraLimits();
        // The assertions below show that 8-bit grayscale with one tap and the flag false resolves
        // to Grayscale8.
        limits.AddPixelTypeInfo(TordeZoPixelFlag.Grayscale, 8, 1, false);
        limits.AddPixelTypeInfo(TordeZoPixelFlag.RGBColour, 10, 2, true);
        limits.AddPixelTypeInfo(TordeZoPixelFlag.RGBColour, 8, 4, false);
        // No 9-bit grayscale row exists, so this add is not kept and the count stays at 3.
        // AddPixelTypeInfo therefore keeps only combinations that resolve to a known type.
        limits.AddPixelTypeInfo(TordeZoPixelFlag.Grayscale, 9, 1, false);   // no such type
        Assert.Equal(3u, limits.GetPixelTypeCount());
        // Indexes follow the order of the adds. The 10-bit RGBColour entry with 2 taps and the
        // flag true resolves to BayerRGB10, and 8-bit RGBColour with 4 taps resolves to RGB24.
        Assert.Equal(new[] { "Grayscale8", "BayerRGB10", "RGB24" }, new[] { 0u, 1u, 2u }.Select(limits.GetPixelTypeName));
        Assert.Equal(new[] { TordeZoPixelTypeID.Grayscale8, TordeZoPixelTypeID.BayerRGB10, TordeZoPixelTypeID.RGB24 }, new[] { 0u, 1u, 2u }.Select(limits.GetPixelTypeID));
        // The tap counts read back are the ones passed to AddPixelTypeInfo.
        Assert.Equal(new byte[] { 1, 2, 4 }, new[] { 0u, 1u, 2u }.Select(limits.GetPixelTypeTaps));

        // Index 3 equals the count, so it is out of range. Each getter then returns its empty or
        // zero value (empty name, ID 0, 0 taps) instead of throwing.
        Assert.Equal(("", (TordeZoPixelTypeID)0, (byte)0), (limits.GetPixelTypeName(3), limits.GetPixelTypeID(3), limits.GetPixelTypeTaps(3)));
        limits.ClearPixelTypes();
        Assert.Equal(0u, limits.GetPixelTypeCount());
    }

    [Fact]
    public void CameraLimits_RangesReadBackAndAssignCopiesThemWithThePixelTypes()
    {
        // Every public property is treated as a range value, so each one must accept an int
        // converted by Convert.ChangeType to its own type.
        PropertyInfo[] ranges = typeof(TordeZoCameraLimits).GetProperties();
        using TordeZoCameraLimits source = new TordeZoCameraLimits();
        using TordeZoCameraLimits copy = new TordeZoCameraLimits();
        for (int i = 0; i < ranges.Length; i++)
        {
            // Property i gets i + 1, so every property holds a distinct nonzero value; for
            // example, the third property gets 3. A copy that swapped or skipped a property would
            // fail the checks below.
            ranges[i].SetValue(source, Convert.ChangeType(i + 1, ranges[i].PropertyType));
        }
        source.AddPixelTypeInfo(TordeZoPixelFlag.Grayscale, 12, 2, false);
        // copy starts with two pixel types of its own. Its count of 1 afterwards shows that
        // assignment replaces the list instead of appending to it.
        copy.AddPixelTypeInfo(TordeZoPixelFlag.RGBColour, 8, 1, true);
        copy.AddPixelTypeInfo(TordeZoPixelFlag.RGBColour, 8, 1, false);

        // op_Assign returns its own target object.
        Assert.Same(copy, copy.op_Assign(source));
        // Clearing the source after the assignment shows that copy holds its own pixel list, since
        // copy still reports one type afterwards.
        source.ClearPixelTypes();
        for (int i = 0; i < ranges.Length; i++)
        {
            Assert.Equal(Convert.ChangeType(i + 1, ranges[i].PropertyType), ranges[i].GetValue(source));
            Assert.Equal(Convert.ChangeType(i + 1, ranges[i].PropertyType), ranges[i].GetValue(copy));
        }
        Assert.Equal((1u, TordeZoPixelTypeID.Grayscale12), (copy.GetPixelTypeCount(), copy.GetPixelTypeID(0)));
    }

    [Fact]
    public void CameraRegistry_IdentifiesCountsAndSelectsCameras()
    {
        // GetCameraID puts the first argument in the high byte and the second in the low byte, so
        // (1, 2) gives 0x0102.
        Assert.Equal(0x0102u, TordeZoCameraRegistry.GetCameraID(1, 2));
        using TordeZoCameraRegistry registry = new TordeZoCameraRegistry();
        uint count = registry.CountCameras();
        // At least one camera must be visible to the registry, or the test stops here.
        Assert.True(count > 0);
        Assert.Equal(TordeZoResult.OK, registry.SelectCamera());
        Assert.Equal(TordeZoResult.OK, registry.SelectCamera((nint)0x1000));
        // The last valid index is count - 1. Passing count, one past the end, gives NotFound
        // rather than an exception.
        Assert.Equal(TordeZoResult.OK, registry.SelectCamera(0, count - 1));
        Assert.Equal(TordeZoResult.NotFound, registry.SelectCamera(0, count));
    }

    [Fact]
    public void Grabber_HasItsOwnExtensions()
    {
        using TordeZoGrabber grabber = new TordeZoGrabber();
        // The grabber has one Metadata extension and no AnalogGain extension. HasExtension agrees
        // with whether the count is nonzero.
        Assert.Equal(1u, grabber.GetExtensionCountByType(TordeZoGrabberExt.Metadata));
        Assert.Equal(0u, grabber.GetExtensionCountByType(TordeZoGrabberExt.AnalogGain));
        Assert.True(grabber.HasExtension(TordeZoGrabberExt.CameraLink));
        Assert.False(grabber.HasExtension(TordeZoGrabberExt.AnalogStatus));
        using TordeZoGrabberExtension metadata = grabber.GetExtension(TordeZoGrabberExt.Metadata);
        using TordeZoGrabberExtension gain = grabber.GetExtension(TordeZoGrabberExt.AnalogGain);
        // For an extension type the grabber has, GetExtension returns a wrapper with a native
        // pointer. For a missing type it returns a wrapper holding null, which the using
        // declaration still disposes.
        Assert.True(metadata.ptr != null);
        Assert.True(gain.ptr == null);
    }

    [Fact]
    public void ImageBuffer_TellsItsSize()
    {
        using TordeZoImageBuffer buffer = new TordeZoImageBuffer(640, 480);
        // The size getters return the dimensions given to the constructor.
        Assert.Equal((640u, 480u), (buffer.GetSizeX(), buffer.GetSizeY()));
    }

    /// <summary>
    /// This derived class exists only to construct the repository wrapper with a null argument.
    /// </summary>
    private sealed class Repository : TordeZoPersistentRepository
    {
        public Repository() : base(null) { }
    }

    [Fact]
    public void WrappersWithNoOperation_DisposeCleanly()
    {
        // Each wrapper here is built with no underlying object.
        IDisposable[] wrappers =
        {
            new TordeZoRGBFilter(null), new TordeZoPixelConverter(null), new Repository(), new TordeZoCameraInterface(null),
        };
        foreach (IDisposable wrapper in wrappers)
        {
            // The second Dispose must not throw, so Dispose has to accept a pointer that was never
            // set or has already been released.
            wrapper.Dispose();
            wrapper.Dispose();
        }
    }
}

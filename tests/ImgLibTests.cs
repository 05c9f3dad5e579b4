/*
 * These tests check the pixel-type factory. It counts the catalogue rows that meet every given
 * criterion, and it creates the match at a given index, with index 0 when none is passed. Created
 * types are checked by reading their first 8 bytes as a TordeZoPixelTypeID through Native.Pointer.
 */
using Everywhere.TordeZo.ImgLib;
using Xunit;

public unsafe class ImgLibTests
{
    [Fact]
    public void CountPixelTypes_CountsTheCatalogueTypesThatMeetEveryCriterion()
    {
        // RGB24, RGB32, BGR24, BGR32, RGB8_3, RGB8_4
        Assert.Equal(6u, TordeZoPixelTypeFactory.CountPixelTypes(8, TordeZoPixelFlag.RGBColour, false, false, false, false, TordeZoPixelFlag.None, false));
        // Setting the final boolean narrows the six 8-bit RGB types to one.
        Assert.Equal(1u, TordeZoPixelTypeFactory.CountPixelTypes(8, TordeZoPixelFlag.RGBColour, false, false, false, false, TordeZoPixelFlag.None, true));
        // 10-bit grayscale matches exactly one row with the second boolean set, and another single
        // row with the DualLines flag.
        Assert.Equal(1u, TordeZoPixelTypeFactory.CountPixelTypes(10, TordeZoPixelFlag.Grayscale, false, true, false, false, TordeZoPixelFlag.None, false));
        Assert.Equal(1u, TordeZoPixelTypeFactory.CountPixelTypes(10, TordeZoPixelFlag.Grayscale, false, false, false, false, TordeZoPixelFlag.DualLines, false));
        // Setting the first boolean rules out every 8-bit RGB type.
        Assert.Equal(0u, TordeZoPixelTypeFactory.CountPixelTypes(8, TordeZoPixelFlag.RGBColour, true, false, false, false, TordeZoPixelFlag.None, false));
        Assert.Equal(0u, TordeZoPixelTypeFactory.CountPixelTypes(9, TordeZoPixelFlag.Grayscale, false, false, false, false, TordeZoPixelFlag.None, false));
    }

    [Fact]
    public void CreatePixelType_GivesTheIndexthTypeAndNonePastTheCount()
    {
        using TordeZoPixelType first = TordeZoPixelTypeFactory.CreatePixelType(8, TordeZoPixelFlag.RGBColour, false, false, false, false, TordeZoPixelFlag.None, false);
        using TordeZoPixelType last = TordeZoPixelTypeFactory.CreatePixelType(8, TordeZoPixelFlag.RGBColour, false, false, false, false, TordeZoPixelFlag.None, false, 5);
        using TordeZoPixelType past = TordeZoPixelTypeFactory.CreatePixelType(8, TordeZoPixelFlag.RGBColour, false, false, false, false, TordeZoPixelFlag.None, false, 6);

        // a catalogue row starts with its TordeZoPixelTypeID
        Assert.Equal((long)TordeZoPixelTypeID.RGB24, *(long*)Native.Pointer(first));
        // Index 5 is the sixth and last of the six matches, and index 0 gave RGB24, so matches
        // come in the order listed in the count comment.
        Assert.Equal((long)TordeZoPixelTypeID.RGB8_4, *(long*)Native.Pointer(last));
        // Index 6 equals the count, so the factory returns a wrapper holding null instead of
        // throwing.
        Assert.True(Native.Pointer(past) == null);
    }
}

/*
 * Encodes pixel formats as 64-bit values: flag bits above the low 16 bits give colour space,
 * layout and dual-output arrangement, and each pixel type ID adds a small identifier in those low
 * 16 bits. The masks split an ID back into its parts; for example RGB24 = 0x20000 + 2 = 0x20002,
 * so ID & ColourSpaceMask gives RGBColour and ID & IdentifierMask gives 2.
 */
using System;

namespace Everywhere.TordeZo.ImgLib
{
    [Flags]
    public enum TordeZoPixelFlag : long
    {
        /// <summary>
        /// The four Dual bits and DualLines occupy bits 24 to 28, which together make up OutputMask
        /// (0x1F000000).
        /// </summary>
        DualLR = 0x0000000001000000,
        DualLRInv = 0x0000000002000000,
        DualLInvR = 0x0000000004000000,
        DualLInvRInv = 0x0000000008000000,

        Planar = 0x0000000000800000,
        Packed = 0x0000000000400000,

        Interlaced = 0x0000000000200000,
        Normalized = 0x0000000000100000,

        /// <summary>
        /// Covers only the three colour space bits, 0x10000 to 0x40000.
        /// </summary>
        ColourSpaceMask = 0x0000000000070000,
        YUVColour = 0x0000000000040000,
        RGBColour = 0x0000000000020000,
        Grayscale = 0x0000000000010000,

        OutputMask = 0x000000001F000000,
        DualLines = 0x0000000010000000,

        /// <summary>
        /// Identifiers repeat across colour spaces (RGB64 and Grayscale16 both use 5), so an
        /// identifier is distinct only together with its colour space bits.
        /// </summary>
        IdentifierMask = 0x000000000000FFFF,
        None = 0,
    }

    public enum TordeZoPixelTypeID : long
    {
        RGB64_12Bits = 0 + (long)TordeZoPixelFlag.RGBColour + 13,
        RGB64_10Bits = 0 + (long)TordeZoPixelFlag.RGBColour + 9,
        RGB64 = 0 + (long)TordeZoPixelFlag.RGBColour + 5,
        RGB48_12Bits = 0 + (long)TordeZoPixelFlag.RGBColour + 12,
        RGB48_10Bits = 0 + (long)TordeZoPixelFlag.RGBColour + 8,
        RGB48 = 0 + (long)TordeZoPixelFlag.RGBColour + 4,
        RGB8_4 = 0 + (long)TordeZoPixelFlag.RGBColour + 11,
        BGR32 = 0 + (long)TordeZoPixelFlag.RGBColour + 7,
        RGB32 = 0 + (long)TordeZoPixelFlag.RGBColour + 3,
        RGB8_3 = 0 + (long)TordeZoPixelFlag.RGBColour + 10,
        BGR24 = 0 + (long)TordeZoPixelFlag.RGBColour + 6,
        RGB24 = 0 + (long)TordeZoPixelFlag.RGBColour + 2,
        RGB16 = 0 + (long)TordeZoPixelFlag.RGBColour + 1,

        Grayscale16 = 0 + (long)TordeZoPixelFlag.Grayscale + 5,
        Grayscale14 = 0 + (long)TordeZoPixelFlag.Grayscale + 4,
        /// <summary>
        /// Packed adds 0x400000, giving 0x410009 here; masking with IdentifierMask still yields 9.
        /// </summary>
        Grayscale12_Packed_GEV = 0 + (long)TordeZoPixelFlag.Packed + (long)TordeZoPixelFlag.Grayscale + 9,
        Grayscale12 = 0 + (long)TordeZoPixelFlag.Grayscale + 3,
        Grayscale10_Packed_GEV = 0 + (long)TordeZoPixelFlag.Packed + (long)TordeZoPixelFlag.Grayscale + 8,
        Grayscale10_DualQuadMultiplexed = 0 + (long)TordeZoPixelFlag.Grayscale + 7,
        Grayscale10 = 0 + (long)TordeZoPixelFlag.Grayscale + 2,
        Grayscale8_DualQuadMultiplexed = 0 + (long)TordeZoPixelFlag.Grayscale + 6,
        Grayscale8 = 0 + (long)TordeZoPixelFlag.Grayscale + 1,
        Grayscale4 = 0 + (long)TordeZoPixelFlag.Grayscale + 0x0400,

        /// <summary>
        /// Bayer identifiers start at 0x10, above the plain RGB identifiers 1 to 13.
        /// </summary>
        BayerRGB14 = 0 + (long)TordeZoPixelFlag.RGBColour + 0x16,
        BayerRGB12 = 0 + (long)TordeZoPixelFlag.RGBColour + 0x12,
        BayerRGB10 = 0 + (long)TordeZoPixelFlag.RGBColour + 0x11,
        BayerRGB8 = 0 + (long)TordeZoPixelFlag.RGBColour + 0x10,
    }
}

// The filter, the pixel type and the converter wrap objects of the SDK that
// they do not own (a pixel type is a row of the SDK's catalogue): disposing
// only lets go of them.
public partial class TordeZoRGBFilter
{
    /// <summary>
    /// Both dispose paths end in DisposeNative.
    /// </summary>
    private void DisposeManaged()
    {
        DisposeNative();
    }

    private unsafe void DisposeNative()
    {
        // This only drops the reference; nothing is deleted, so repeat calls are harmless.
        ptr = null;
    }
}

public partial class TordeZoPixelType
{
    private void DisposeManaged()
    {
        DisposeNative();
    }

    private unsafe void DisposeNative()
    {
        ptr = null;
    }
}

public partial class TordeZoPixelConverter
{
    private void DisposeManaged()
    {
        DisposeNative();
    }

    private unsafe void DisposeNative()
    {
        ptr = null;
    }
}

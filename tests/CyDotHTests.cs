/*
 * These tests check the error info, result event and XML document wrappers. Error info is built
 * with text, a result code and numbers, then read back, including text too long for its field and
 * release by the finalizer when Dispose is never called. The XML tests load, rewrite and fail to
 * load temporary files, deleting each file at the end.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

public unsafe class CyDotHTests
{
    [Fact]
    public void ErrorInfo_ReadsBackWhatItWasBuiltWith()
    {
        using TordeZoErrorInfo info = new TordeZoErrorInfo("Camera lost", TordeZoResult.NotConnected, "Grab.cpp", 42, 7);
        Assert.Equal("Camera lost", info.Message);
        Assert.Equal(TordeZoResult.NotConnected, info.Result);
        Assert.Equal("Grab.cpp", info.SourceFile);
        Assert.Equal(42u, info.SourceLine);
        Assert.Equal(7u, info.SystemCode);

        using TordeZoErrorInfo empty = new TordeZoErrorInfo();
        // The default constructor gives empty strings, OK and zeros.
        Assert.Equal("", empty.Message);
        Assert.Equal(TordeZoResult.OK, empty.Result);
        Assert.Equal("", empty.SourceFile);
        Assert.Equal(0u, empty.SourceLine);
        Assert.Equal(0u, empty.SystemCode);
    }

    [Fact]
    public void ErrorInfo_TextLongerThanItsFieldIsNotKept()
    {
        using TordeZoErrorInfo info = new TordeZoErrorInfo(new string('m', 256), TordeZoResult.Overflow, new string('f', 255), 1, 0);
        // A 256-character message is not kept, and Message reads back empty rather than cut short.
        // A 255-character file name is kept whole, and the result is stored either way.
        Assert.Equal("", info.Message);
        Assert.Equal(new string('f', 255), info.SourceFile);
        Assert.Equal(TordeZoResult.Overflow, info.Result);
    }

    /// <summary>
    /// This subclass records how the last Dispose(bool) call went, so the finalizer path can be
    /// observed.
    /// </summary>
    private sealed class DroppedErrorInfo : TordeZoErrorInfo
    {
        public static bool sReleased;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The flag is true only for a call from the finalizer (disposing false) after the base
            // class has set ptr to null.
            sReleased = !disposing && ptr == null;
        }
    }

    /// <summary>
    /// NoInlining keeps the new object out of the test method's frame, so the collector can treat
    /// it as unreachable.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Drop() => new DroppedErrorInfo();

    [Fact]
    public void ErrorInfo_DroppedWithoutDispose_IsReleasedWhenCollected()
    {
        Drop();
        GC.Collect();
        // Waiting makes sure the finalizer has run before the flag is read.
        GC.WaitForPendingFinalizers();
        Assert.True(DroppedErrorInfo.sReleased);
    }

    [Fact]
    public void ResultEvent_IsCreatedAndDisposed()
    {
        foreach (TordeZoResultEvent e in new[] { new TordeZoResultEvent(true), new TordeZoResultEvent(false, true) })
        {
            Assert.True(Native.Pointer(e) != null);
            e.Dispose();
            // Native.Pointer reads the private ptr field, which Dispose sets to null.
            Assert.True(Native.Pointer(e) == null);
        }
    }

    [Fact]
    public void XMLDocument_LoadsWellFormedFilesAndWritesThemBack()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<camera><port id=\"1\"/></camera>");
        using (TordeZoXMLDocument document = new TordeZoXMLDocument(file))
        {
            Assert.Equal(TordeZoResult.OK, document.LoadDocument());
            // The file is emptied before writing, so the output must come from the loaded document
            // and not from the file on disk.
            File.WriteAllText(file, "");
            Assert.Equal(TordeZoResult.OK, document.WriteToFile());
        }
        // WriteToFile adds an XML declaration and a newline ahead of the markup. StartsWith allows
        // for anything written after it.
        Assert.StartsWith("<?xml version=\"1.0\"?>\n<camera><port id=\"1\"/></camera>", File.ReadAllText(file));
        File.Delete(file);
    }

    [Fact]
    public void XMLDocument_TellsMissingAndMalformedFiles()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<camera><port></camera>");
        using (TordeZoXMLDocument malformed = new TordeZoXMLDocument(file))
        {
            // The port element is never closed, so loading reports CorruptedFile.
            Assert.Equal(TordeZoResult.CorruptedFile, malformed.LoadDocument());
        }
        File.Delete(file);
        using TordeZoXMLDocument missing = new TordeZoXMLDocument(file);
        // Constructing on a deleted file succeeds, and the failure, CannotOpenFile, appears only
        // when LoadDocument is called.
        Assert.Equal(TordeZoResult.CannotOpenFile, missing.LoadDocument());
    }
}

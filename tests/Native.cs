using System;
using System.Reflection;
using Xunit;

// The stand-in cameras are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Reads the native pointer that a wrapper holds in a private field.</summary>
internal static unsafe class Native
{
    public static void* Pointer(object aWrapper)
    {
        // Null when the wrapper has no private instance field named ptr, so the next line throws.
        FieldInfo field = aWrapper.GetType().GetField("ptr", BindingFlags.NonPublic | BindingFlags.Instance);
        // Reflection returns a pointer field boxed as System.Reflection.Pointer, which must be
        // unboxed.
        return System.Reflection.Pointer.Unbox(field.GetValue(aWrapper));
    }
}

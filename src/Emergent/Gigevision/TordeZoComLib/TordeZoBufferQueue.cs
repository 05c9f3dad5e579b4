/*
 * TordeZoBufferQueue holds no native state at this level and hands disposal to its base. The
 * nested ImageStatus wraps a pointer to a native CyBufferQueue.ImageStatus whose int Value packs
 * status flags. Each bool property reads or writes one bit of Value (bits 0–4, 8–10 and 14–16) and
 * leaves the others untouched. ImageStatus disposal frees the block with FreeHGlobal and sets ptr
 * to null, without calling any native destructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoBufferQueue : TordeZoErrorInterface
    {
        /// <summary>
        /// Empty because this level has nothing native to release.
        /// </summary>
        private void DisposeNative() { }

        private void FinalizeNative() { }

        /// <summary>
        /// Both branches pass the same flag on, so this behaves like base.Dispose(aForced).
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aForced)
        {
            if (aForced)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }
        
        public partial class ImageStatus : IDisposable
        {
            /// <summary>
            /// Every property below reads or writes through this pointer; it is nulled after
            /// disposal.
            /// </summary>
            internal unsafe CyBufferQueue.ImageStatus* ptr;
            
            /// <summary>
            /// Runs the parameterless constructor first and then copies Value, which carries every
            /// flag bit at once.
            /// </summary>
            public ImageStatus(TordeZoBufferQueue.ImageStatus aSrc) : this()
            {
                Value = aSrc.Value;
            }
            
            /// <summary>
            /// Exposes the native signed int as uint through an unchecked cast, e.g. a native value
            /// of -1 reads as 4294967295 and writes back as -1.
            /// </summary>
            public virtual unsafe uint Value
            {
                get
                {
                    return (uint)ptr->Value;
                }
                set
                {
                    ptr->Value = (int)value;
                }
            }
            
            /// <summary>
            /// Bit 0 (mask 1).
            /// </summary>
            public virtual unsafe bool FrameOverrun
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    // XORs the wanted bit with the current value, masks it to that bit, and XORs
                    // the result back, so the bit flips only if it differs. For example, Value 6
                    // set true gives (1^6)&1 = 1 and Value 7, and Value 7 set false gives 6 again.
                    ptr->Value ^= (((value ? 1 : 0) ^ ptr->Value) & 1);
                }
            }
            
            /// <summary>
            /// Bit 1 (mask 2); e.g. Value 0 set true gives (2^0)&amp;2 = 2, so Value becomes 2.
            /// </summary>
            public virtual unsafe bool GrabberFIFOOverrun
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 1 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 1 ^ ptr->Value) & 2);
                }
            }
            
            /// <summary>
            /// Bit 2 (mask 4).
            /// </summary>
            public virtual unsafe bool ImageDropped
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 2 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 2 ^ ptr->Value) & 4);
                }
            }
            
            /// <summary>
            /// Bit 3 (mask 8).
            /// </summary>
            public virtual unsafe bool PartialLineMissing
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 3 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 3 ^ ptr->Value) & 8);
                }
            }
            
            /// <summary>
            /// Bit 4 (mask 16).
            /// </summary>
            public virtual unsafe bool FullLineMissing
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 4 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 4 ^ ptr->Value) & 16);
                }
            }
            
            /// <summary>
            /// Bit 8 (mask 256); no property here reads or writes bits 5–7.
            /// </summary>
            public virtual unsafe bool Interlaced
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 8 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 8 ^ ptr->Value) & 256);
                }
            }
            
            /// <summary>
            /// Bit 9 (mask 512).
            /// </summary>
            public virtual unsafe bool FirstGrabbedField
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 9 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 9 ^ ptr->Value) & 512);
                }
            }
            
            /// <summary>
            /// Bit 10 (mask 1024).
            /// </summary>
            public virtual unsafe bool FieldFirstLine
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 10 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 10 ^ ptr->Value) & 1024);
                }
            }
            
            /// <summary>
            /// Bit 14 (mask 16384); no property here touches bits 11–13.
            /// </summary>
            public virtual unsafe bool HorizontalUnlocked
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 14 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 14 ^ ptr->Value) & 16384);
                }
            }
            
            /// <summary>
            /// Bit 15 (mask 32768).
            /// </summary>
            public virtual unsafe bool VerticalUnlocked
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 15 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 15 ^ ptr->Value) & 32768);
                }
            }
            
            /// <summary>
            /// Bit 16 (mask 65536), the highest bit any property here uses.
            /// </summary>
            public virtual unsafe bool EOFByLineCount
            {
                [return : MarshalAs(UnmanagedType.U1)]
                get
                {
                    return (ptr->Value >> 16 & 1) != 0;
                }
                [param : MarshalAs(UnmanagedType.U1)]
                set
                {
                    ptr->Value ^= (((value ? 1 : 0) << 16 ^ ptr->Value) & 65536);
                }
            }
            
            /// <summary>
            /// Builds a temporary holding aValue, then replaces aDest with a new copy of it; other
            /// references to the old aDest object see no change.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal static void op_Implicit(ref TordeZoBufferQueue.ImageStatus aDest, uint aValue)
            {
                TordeZoBufferQueue.ImageStatus source = new TordeZoBufferQueue.ImageStatus();
                source.Value = aValue;
                aDest = new TordeZoBufferQueue.ImageStatus(source);
            }

            ~ImageStatus()
            {
                Dispose(false);
            }

            /// <summary>
            /// Unlike the adapter ID wrapper, this only frees the block and does not call any
            /// native destructor first.
            /// </summary>
            private unsafe void DisposeNative()
            {
                if (ptr != null)
                {
                    Marshal.FreeHGlobal((IntPtr)ptr);
                    ptr = null;
                }
            }

            private unsafe void FinalizeNative()
            {
                if (ptr != null)
                {
                    Marshal.FreeHGlobal((IntPtr)ptr);
                    ptr = null;
                }
            }

            private unsafe void Clean()
            {
                if (ptr != null)
                {
                    Marshal.FreeHGlobal((IntPtr)ptr);
                    ptr = null;
                }
            }

            /// <summary>
            /// Both branches free the block the same way; the flag only records whether the call
            /// came from Dispose() or the finalizer.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aForced)
            {
                if (aForced)
                {
                    DisposeNative();
                }
                else
                {
                    FinalizeNative();
                }
            }
        
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}

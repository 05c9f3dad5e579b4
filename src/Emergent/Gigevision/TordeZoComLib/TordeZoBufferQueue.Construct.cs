/*
 * The queue constructor hands its native pointer to the base and also stores it in ptr. A new
 * ImageStatus allocates native room for one status and zeroes it, since AllocHGlobal leaves memory
 * uninitialised.
 */
using System;
using System.Runtime.InteropServices;

namespace Emergent.Gigevision.TordeZoComLib
{
    public partial class TordeZoBufferQueue
    {
        protected internal unsafe TordeZoBufferQueue(CyBufferQueue* aQueue) : base((CyErrorInterface*)aQueue)
        {
            ptr = (CyErrorInterface*)aQueue;
        }

        public partial class ImageStatus
        {
            public unsafe ImageStatus()
            {
                ptr = (CyBufferQueue.ImageStatus*)Marshal.AllocHGlobal(sizeof(CyBufferQueue.ImageStatus));
                ptr->Value = 0;
            }
        }
    }
}

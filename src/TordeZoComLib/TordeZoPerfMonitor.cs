/*
 * Wraps a native CyPerfMonitor and forwards each frame-rate, image-count and control call to it.
 * The pointer constructor wraps an existing native object and leaves mDeletePointer false, so this
 * wrapper does not own that object. The parameterless constructor allocates an 8-byte block,
 * constructs the monitor in place and marks it as owned. Dispose(true) routes to DestroyMonitor,
 * and the finalizer path routes to FinalizeMonitor.
 */
using System;
using System.Runtime.InteropServices;
namespace TordeZoComLib
{
	public partial class TordeZoPerfMonitor : IDisposable
	{
		// Should not delete native class, because it is not the owner of it. It
		// only wraps native class
		private bool mDeletePointer = false;
		private unsafe CyPerfMonitor* ptr = null;
		public unsafe TordeZoPerfMonitor( CyPerfMonitor* ptr )
		{
			// The pointer is borrowed, so ownership stays with the caller.
			mDeletePointer = false;
			this.ptr = ptr;
		}

		public unsafe TordeZoPerfMonitor()
		{
			mDeletePointer = true;
			// If construction throws, the raw block is freed before the exception is rethrown. If
			// the allocation returns null, ptr stays null.
			CyPerfMonitor* t = ( CyPerfMonitor* ) CyNative.Allocate( 8 );
			try
			{
				ptr = ( t != null ) ? t->Construct() : null;
			}
			catch
			{
				CyNative.Free( t );
				throw;
			}
		}

		public unsafe double GetAverageFrameRate()
		{
			return ( ptr->GetAverageFrameRate() );
		}

		public unsafe uint GetBadImageCount()
		{
			return ( ptr->GetBadImageCount() );
		}

		public unsafe double GetFrameRate()
		{
			return ( ptr->GetFrameRate() );
		}

		public unsafe uint GetImageCount()
		{
			return ( ptr->GetImageCount() );
		}

		public unsafe double GetRunningTime()
		{
			return ( ptr->GetRunningTime() );
		}

		public unsafe void Reset()
		{
			ptr->Reset();
		}

		public unsafe void ResetBadImageCount()
		{
			ptr->ResetBadImageCount();
		}

		public unsafe void ResetImageCount()
		{
			ptr->ResetImageCount();
		}

		public unsafe void StartContinuous()
		{
			ptr->StartContinuous();
		}

		public unsafe void StopContinuous()
		{
			ptr->StopContinuous();
		}

		[return: MarshalAs( UnmanagedType.U1 )]
		public unsafe bool IsRunning()
		{
			return ( ptr->IsRunning() );
		}

		public unsafe void AddImage( [MarshalAs( UnmanagedType.U1 )] bool aOK )
		{
			ptr->AddImage( aOK );
		}

		protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				this.DestroyMonitor();
			}
			else
			{
				FinalizeMonitor();
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}

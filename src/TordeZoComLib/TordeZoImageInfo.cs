using System;
using System.Runtime.InteropServices;
namespace TordeZoComLib
{
	/// <summary>
	/// Wraps a native image info that it either owns (parameterless constructor) or borrows
	/// (internal constructor); only an owned one is destroyed and freed.
	/// </summary>
	public class TordeZoImageInfo : IDisposable
	{
		private unsafe CyImageInfo* ptr = null;
		// Should not delete native class, because it is not the owner of it. It
		// only wraps native class
		private bool mDeletePointer = false;
		/// <summary>
		/// A borrowed pointer: this wrapper never destroys or frees it.
		/// </summary>
		internal unsafe TordeZoImageInfo( CyImageInfo* ptr )
		{
			this.ptr = ptr;
			this.mDeletePointer = false;
		}

		public unsafe TordeZoImageInfo()
		{
			mDeletePointer = true;
			// A null allocation leaves ptr null; if Construct throws, the block is freed before
			// rethrowing.
			CyImageInfo* t = ( CyImageInfo* ) CyNative.Allocate( 4 );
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
		/// <summary>Gets the status of the image</summary>
		public unsafe TordeZoResult GetStatus()
		{
			return ( ( TordeZoResult ) ptr->GetStatus() );
		}
		/// <summary>Gets the timestamp value of the image</summary>
		public unsafe uint GetTimestamp()
		{
			return ( ptr->GetTimestamp() );
		}
		/// <summary>Gets the ID value of the image</summary>
		public unsafe uint GetImageID()
		{
			return ( ptr->GetImageID() );
		}
		/// <summary>Gets the sub-channel ID of the image</summary>
		public unsafe byte GetSubChannelID()
		{
			return ( ptr->GetSubChannelID() );
		}
		/// <summary>Gets the size of the image</summary>
		public unsafe uint GetSize()
		{
			return ( ptr->GetSize() );
		}
		/// <summary>Only available on channels supporting packet resends</summary>
		public unsafe uint GetExpectedResendCount()
		{
			return ( ptr->GetExpectedResendCount() );
		}

		public unsafe uint GetIgnoredPacketCount()
		{
			return ( ptr->GetIgnoredPacketCount() );
		}

		public unsafe uint GetLostPacketCount()
		{
			return ( ptr->GetLostPacketCount() );
		}

		public unsafe uint GetResendRequestCount()
		{
			return ( ptr->GetResendRequestCount() );
		}

		public unsafe uint GetStartPacketCount()
		{
			return ( ptr->GetStartPacketCount() );
		}

		public unsafe uint GetUnexpectedResendCount()
		{
			return ( ptr->GetUnexpectedResendCount() );
		}

		private unsafe void FinalizeInfo()
		{
			if( ptr != null && mDeletePointer )
			{
				ptr->Destroy();
				CyNative.Free( ptr );
				ptr = null;
			}
		}

		private unsafe void Clean()
		{
			if( ptr != null && mDeletePointer )
			{
				ptr->Destroy();
				CyNative.Free( ptr );
				ptr = null;
			}
		}

		/// <summary>
		/// Both paths require ownership and a live pointer; Destroy comes before Free, and nulling
		/// ptr makes repeated calls do nothing.
		/// </summary>
		protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				if( ptr != null && mDeletePointer )
				{
					ptr->Destroy();
					CyNative.Free( ptr );
					ptr = null;
				}
			}
			else
			{
				FinalizeInfo();
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}

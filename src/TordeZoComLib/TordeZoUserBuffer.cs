/*
 * Wraps caller-supplied memory and its size in a native CyUserBuffer, which is allocated as an
 * 8-byte block and constructed in place.
 */
using System;
namespace TordeZoComLib
{
	public partial class TordeZoUserBuffer : IDisposable
	{
		public unsafe CyUserBuffer* ptr = null;
		public unsafe TordeZoUserBuffer( IntPtr aBuffer, uint aBufferSize )
		{
			CyUserBuffer* t = ( CyUserBuffer* ) CyNative.Allocate( 8 );
			try
			{
				// When the caller gives no ID, uint.MaxValue is passed as the ID.
				ptr = ( t != null ) ? t->Construct( (byte*) aBuffer.ToPointer(), aBufferSize, uint.MaxValue ) : null;
			}
			catch
			{
				// Frees the raw block if construction throws, then rethrows, so the allocation is
				// not kept.
				CyNative.Free( t );
				throw;
			}
		}
		public unsafe TordeZoUserBuffer( IntPtr aBuffer, uint aBufferSize, uint aID )
		{
			CyUserBuffer* t = ( CyUserBuffer* ) CyNative.Allocate( 8 );
			try
			{
				ptr = ( t != null ) ? t->Construct( (byte*) aBuffer.ToPointer(), aBufferSize, aID ) : null;
			}
			catch
			{
				CyNative.Free( t );
				throw;
			}
		}
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
namespace TordeZoComLib
{
	/// <summary>A class that finds devices that are available to connect to.</summary>
	public partial class TordeZoDeviceFinder : TordeZoErrorInterface
	{
		/// <summary>A managed version of the native CyDeviceEntry class.</summary>
		public class DeviceEntry : IDisposable
		{
			/// <summary>
			/// Null until a constructor succeeds; properties and operators dereference it directly,
			/// so they must not be used after Dispose or when allocation returned null.
			/// </summary>
			internal unsafe CyDeviceFinder.DeviceEntry* ptr = null;
			/// <summary>Constructor: Creates a managed version</summary>
			public unsafe DeviceEntry( TordeZoDeviceFinder.DeviceEntry aEntry )
			{
				// Allocates native storage and builds an entry from aEntry in it; a null
				// allocation leaves ptr null, and a throwing construction frees the block before
				// rethrowing.
				CyDeviceFinder.DeviceEntry* t = ( CyDeviceFinder.DeviceEntry* ) CyNative.New( 72 );
				try
				{
					ptr = ( t != null ) ? t->Construct( aEntry.ptr ) : null;
				}
				catch
				{
					CyNative.Delete( t );
					throw;
				}
			}
			/// <summary>Constructor: creates a managed version</summary>
			public unsafe DeviceEntry()
			{
				// Same pattern with default construction.
				CyDeviceFinder.DeviceEntry* t = ( CyDeviceFinder.DeviceEntry* ) CyNative.New( 72 );
				try
				{
					ptr = ( t != null ) ? t->Construct() : null;
				}
				catch
				{
					CyNative.Delete( t );
					throw;
				}
			}
			/// <summary>
			/// Builds a new native entry from aEntry in fresh storage, so this wrapper owns it
			/// independently of the list it came from.
			/// </summary>
			internal unsafe DeviceEntry( void* aEntry )
			{
				CyDeviceFinder.DeviceEntry* t = ( CyDeviceFinder.DeviceEntry* ) CyNative.New( 72 );
				try
				{
					ptr = ( t != null ) ? t->Construct( (CyDeviceFinder.DeviceEntry*) aEntry ) : null;
				}
				catch
				{
					CyNative.Delete( t );
					throw;
				}
			}
			/// <summary>Destructor: Destroys a managed version</summary>
			private unsafe void Clean()
			{
				// Clear runs before Delete; nulling ptr makes repeated calls do nothing.
				if( ptr != null )
				{
					ptr->Clear();
					CyNative.Delete( ptr );
					ptr = null;
				}
			}
			private unsafe void FinalizeEntry()
			{
				if( ptr != null )
				{
					ptr->Clear();
					CyNative.Delete( ptr );
					ptr = null;
				}
			}
			/// <summary>Allows the user to assign one device entry to another.</summary>
			/// <param name="aEntry">The device entry to assign from.</param>
			/// <returns>A reference to the new device.</returns>
			[SpecialName]
			public unsafe DeviceEntry op_Assign( TordeZoDeviceFinder.DeviceEntry aEntry )
			{
				// Assigns into this entry's existing native object, keeping the wrapper, and
				// returns this for chaining.
				ptr->op_Assign( aEntry.ptr );
				return this;
			}
			/// <summary>Determines if two device entries are equal</summary>
			/// <param name="aEntry">The device entry to compare to the current device entry.</param>
			/// <returns>True if the two device entries are equal.</returns>
			[SpecialName]
			[return: MarshalAs( UnmanagedType.U1 )]
			public unsafe bool op_Equality( TordeZoDeviceFinder.DeviceEntry aEntry )
			{
				// Compares the native entries, not the wrapper references.
				return ptr->op_Equality( aEntry.ptr );
			}
			/// <summary>The device name or an empty string if not available.</summary>
			public virtual unsafe string DeviceName { get { return ( new string( ( ( CyString* ) ptr )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ptr )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>The model name or an empty string if not available.</summary>
			public virtual unsafe string ModelName { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 4 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 4 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>An empty string for now.</summary>
			public virtual unsafe string ManufacturerName { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 8 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 8 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>An empty string for now.</summary>
			public virtual unsafe string SerialNumber { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 12 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 12 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>An empty string for now.</summary>
			public virtual unsafe string DeviceInformation { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 16 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 16 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>The device version number 'as is' or an empty string if not available.</summary>
			public virtual unsafe string DeviceVersion { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 20 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 20 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>The ReWrite device ID.</summary>
			public virtual unsafe byte DeviceID { get { return *( byte* ) ( ( IntPtr ) ptr + 24 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 24 ) ) = value; } }
			/// <summary>The ReWrite module ID.</summary>
			public virtual unsafe byte ModuleID { get { return *( byte* ) ( ( IntPtr ) ptr + 25 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 25 ) ) = value; } }
			/// <summary>The ReWrite sub ID.</summary>
			public virtual unsafe byte SubID { get { return *( byte* ) ( ( IntPtr ) ptr + 26 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 26 ) ) = value; } }
			/// <summary>The vendor ID.</summary>
			public virtual unsafe byte VendorID { get { return *( byte* ) ( ( IntPtr ) ptr + 27 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 27 ) ) = value; } }
			/// <summary>The ReWrite software version, major number.</summary>
			public virtual unsafe byte SoftVerMaj { get { return *( byte* ) ( ( IntPtr ) ptr + 28 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 28 ) ) = value; } }
			/// <summary>The ReWrite software version, minor number.</summary>
			public virtual unsafe byte SoftVerMin { get { return *( byte* ) ( ( IntPtr ) ptr + 29 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 29 ) ) = value; } }
			/// <summary>The device access mode.</summary>
			public unsafe TordeZoDeviceAccessMode Mode { get { return ( TordeZoDeviceAccessMode ) ( *( int* ) ( ( IntPtr ) ptr + 32 ) ); } set { ( *( int* ) ( ( IntPtr ) ptr + 32 ) ) = ( int ) value; } }
			/// <summary>The protocol major version number (or 0 if not available/applicable).</summary>
			public virtual unsafe byte ProtocolVerMaj { get { return *( byte* ) ( ( IntPtr ) ptr + 36 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 36 ) ) = value; } }
			/// <summary>The protocol minor version number (or 0 if not available/applicable).</summary>
			public virtual unsafe byte ProtocolVerMin { get { return *( byte* ) ( ( IntPtr ) ptr + 37 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 37 ) ) = value; } }
			/// <summary>The device adapter ID (zeroed if not available/applicable).</summary>
			public unsafe TordeZoAdapterID AdapterID { get { return ( new TordeZoAdapterID( ( CyAdapterID* ) ( ( IntPtr ) ptr + 40 ) ) ); } set { ( ( CyAdapterID* ) ( ( IntPtr ) ptr + 40 ) )->Assign( value.ptr ); } }
			/// <summary>The device IP address or an empty string if not available/applicable.</summary>
			public virtual unsafe string AddressIP { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 44 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 44 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>The device IP subnet mask or an empty string if not available/applicable.</summary>
			public virtual unsafe string SubnetMask { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 48 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 48 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>The device IP gateway or an empty string if not available/applicable.</summary>
			public virtual unsafe string Gateway { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 52 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 52 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>The device MAC address or an empty string if not available/applicable.</summary>
			public virtual unsafe string AddressMAC { get { return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 56 ) )->c_str() ) ); } set { IntPtr v = Marshal.StringToHGlobalAnsi( value ); ( ( CyString* ) ( ( IntPtr ) ptr + 56 ) )->SetValue( ( sbyte* ) v.ToPointer() ); Marshal.FreeHGlobal( v ); } }
			/// <summary>The multicast address of the device or an empty string if not available/applicable.</summary>
			public virtual unsafe string MulticastAddress
			{
				// Copies the native text into a new managed string, so later changes to the entry
				// do not affect it.
				get
				{
					return ( new string( ( ( CyString* ) ( ( IntPtr ) ptr + 60 ) )->c_str() ) );
				}

				set
				{
					// The ANSI buffer is freed right after SetValue, so SetValue must copy the
					// text rather than keep the pointer.
					IntPtr v = Marshal.StringToHGlobalAnsi( value );
					( ( CyString* ) ( ( IntPtr ) ptr + 60 ) )->SetValue( ( sbyte* ) v.ToPointer() );
					Marshal.FreeHGlobal( v );
				}
			}
			/// <summary>
			/// Every accessor reads a fixed byte offset into the native entry: strings at 0 to 20
			/// and 44 to 60 in steps of 4, single bytes at 24 to 29, 36, 37 and 64, ints at 32 and
			/// 68, the adapter ID at 40. Any change to the native layout must be mirrored here.
			/// </summary>
			public virtual unsafe byte ChannelCount { get { return *( byte* ) ( ( IntPtr ) ptr + 64 ); } set { ( *( byte* ) ( ( IntPtr ) ptr + 64 ) ) = value; } }
			/// <summary>
			/// Stored as a signed int; the unchecked casts keep the bit pattern, so 0x80000000 is
			/// stored as -2147483648 and read back as 0x80000000.
			/// </summary>
			public virtual unsafe uint SendingMode { get { return ( uint ) ( *( int* ) ( ( IntPtr ) ptr + 68 ) ); } set { ( *( int* ) ( ( IntPtr ) ptr + 68 ) ) = ( int ) value; } }
			/// <summary>
			/// Both paths release the same way; disposing only decides which helper runs.
			/// </summary>
			protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
			{
				if( disposing )
				{
					if( ptr != null )
					{
						ptr->Clear();
						CyNative.Delete( ptr );
						ptr = null;
					}
				}
				else
				{
					FinalizeEntry();
				}
			}
			public void Dispose()
			{
				Dispose( true );
				// Finalization is suppressed because the native entry is already released.
				GC.SuppressFinalize( this );
			}
		}
		/// <summary>Changes the IP address, subnet mask and gateway address of the camera.</summary>
		/// <param name="aAccessMode">The mode used to acces the slot that owns the device whose address will be changed. Default access mode is always allowed.</param>
		/// <param name="aAdapterID">The slot that owns the device whose IP addres will be changed. The slot network adapter must be in the same subnet as the target device.</param>
		/// <param name="aMAC">The device's MAC address in the form xx:xx:xx:xx:xx:xx, where x is a hexadecimal number.</param>
		/// <param name="aIP">The device's new IP address in the form xxx.xxx.xxx.xxx, where x is a decimal number.</param>
		public virtual TordeZoResult SetIP( TordeZoDeviceAccessMode aAccessMode, ref TordeZoAdapterID aAdapterID, string aMAC, string aIP )
		{
			// Empty strings for mask and gateway, which the fuller overload documents as keeping
			// the current values.
			return SetIP( aAccessMode, ref aAdapterID, aMAC, aIP, String.Empty, string.Empty );
		}
		/// <summary>Changes the IP address, subnet mask and gateway address of the camera.</summary>
		/// <param name="aAccessMode">The mode used to acces the slot that owns the device whose address will be changed. Default access mode is always allowed.</param>
		/// <param name="aAdapterID">The slot that owns the device whose IP addres will be changed. The slot network adapter must be in the same subnet as the target device.</param>
		/// <param name="aMAC">The device's MAC address in the form xx:xx:xx:xx:xx:xx, where x is a hexadecimal number.</param>
		/// <param name="aIP">The device's new IP address in the form xxx.xxx.xxx.xxx, where x is a decimal number.</param>
		/// <param name="aSubnetMask">The subnet mask in the form xxx.xxx.xxx.xxx, where x is a decimal number.</param>
		public virtual TordeZoResult SetIP( TordeZoDeviceAccessMode aAccessMode, ref TordeZoAdapterID aAdapterID, string aMAC, string aIP, string aSubnetMask )
		{
			return SetIP( aAccessMode, ref aAdapterID, aMAC, aIP, aSubnetMask, string.Empty );
		}
		/// <summary>
		/// Replaces the native list's contents with the entries' native pointers, in list order.
		/// </summary>
		private static unsafe void MarshalDeviceList( CyDeviceFinder.DeviceList* dst, List<TordeZoDeviceFinder.DeviceEntry> src )
		{
			int i;
			int count = src.Count;
			dst->Clear();
			for( i = 0; i < count; ++i )
			{
				dst->Add( src [ i ].ptr );
			}
		}

		/// <summary>
		/// Clears dst and refills it with one new wrapper per native entry, in native order, each
		/// built from its own copy.
		/// </summary>
		private static unsafe void MarshalDeviceList( List<TordeZoDeviceFinder.DeviceEntry> dst, CyDeviceFinder.DeviceList* src )
		{
			uint i;
			uint count = src->GetCount();
			dst.Clear();
			for( i = 0; i < count; ++i )
			{
				dst.Add( new TordeZoDeviceFinder.DeviceEntry( src->At( i ) ) );
			}
		}
		/// <summary>
		/// There is no state of its own to release; both paths go straight to the base.
		/// </summary>
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				base.Dispose( true );
				return;
			}
			base.Dispose( false );
		}
	}
}

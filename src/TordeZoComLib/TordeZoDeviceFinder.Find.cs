using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace TordeZoComLib
{
	public partial class TordeZoDeviceFinder
	{
		public unsafe TordeZoDeviceFinder() : base( null )
		{
		}
		/// <summary>Adds the devices that are reachable on an access mode to a list.</summary>
		/// <param name="aAccessMode">The mode used to reach the devices.</param>
		/// <param name="aDeviceList">The list that the devices found are added to.</param>
		public unsafe TordeZoResult Find( TordeZoDeviceAccessMode aAccessMode, List<TordeZoDeviceFinder.DeviceEntry> aDeviceList )
		{
			// The caller's entries go into a native list before the search and the list is read
			// back after, so aDeviceList ends up holding new wrappers for whatever the native
			// search left, not the original objects.
			CyDeviceFinder.DeviceList list = new CyDeviceFinder.DeviceList();
			MarshalDeviceList( &list, aDeviceList );
			CyResult result = CyDeviceFinder.Find( ( CyDeviceAccessMode ) aAccessMode, &list );
			MarshalDeviceList( aDeviceList, &list );
			// Cleared only after the managed copies were made.
			list.Clear();
			return ( TordeZoResult ) result;
		}
		/// <summary>Changes the IP address, subnet mask and gateway address of the camera.</summary>
		/// <param name="aAccessMode">The mode used to acces the slot that owns the device whose address will be changed. Default access mode is always allowed.</param>
		/// <param name="aAdapterID">The slot that owns the device whose IP addres will be changed. The slot network adapter must be in the same subnet as the target device.</param>
		/// <param name="aMAC">The device's MAC address in the form xx:xx:xx:xx:xx:xx, where x is a hexadecimal number.</param>
		/// <param name="aIP">The device's new IP address in the form xxx.xxx.xxx.xxx, where x is a decimal number.</param>
		/// <param name="aSubnetMask">The subnet mask in the form xxx.xxx.xxx.xxx, or empty to keep it.</param>
		/// <param name="aGateway">The gateway address in the form xxx.xxx.xxx.xxx, or empty to keep it.</param>
		public virtual unsafe TordeZoResult SetIP( TordeZoDeviceAccessMode aAccessMode, ref TordeZoAdapterID aAdapterID, string aMAC, string aIP, string aSubnetMask, string aGateway )
		{
			return ( TordeZoResult ) CyDeviceFinder.SetIP( ( CyDeviceAccessMode ) aAccessMode, aAdapterID.ptr, aMAC, aIP, aSubnetMask, aGateway );
		}
	}
}

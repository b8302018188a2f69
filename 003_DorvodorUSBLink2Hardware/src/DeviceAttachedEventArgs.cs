using System;
using System.Management;

namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// Event data carrying the USB device that was attached.
	/// </summary>
	public class DeviceAttachedEventArgs : EventArgs
	{
		private UsbDevice device;
		
		/// <summary>
		/// Stores the device reference as given, with no null check, and exposes it read-only
		/// through Wvl.
		/// </summary>
		public DeviceAttachedEventArgs(UsbDevice device)
		{
			this.device = device;
		}

		public UsbDevice Wvl
		{
			get{return device;}
		}
	}
}

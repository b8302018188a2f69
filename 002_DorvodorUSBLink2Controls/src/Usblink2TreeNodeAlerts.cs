using System;

namespace Dorvodor.USBLink2.Controls
{
	/// <summary>
	/// Warnings shown on a USBLink2 tree node. The flags can be combined.
	/// </summary>
	[Flags]
	public enum Usblink2TreeNodeAlerts
	{
		None = 0,
		FirmwareOutOfDate = 1,
		DuplicateIpAddress = 2
	}
}

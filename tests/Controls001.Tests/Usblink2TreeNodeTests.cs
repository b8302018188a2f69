/*
 * Checks Usblink2TreeNode for the older device types XB45, V2PlusUsb and V2PlusXBXT. The tests
 * cover which detail rows the constructor adds, how a new info refreshes them, and how alerts
 * choose the node and row icons. Each info comes from Adapters.Make, so each row's value shows
 * which field it was read from.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dorvodor.USBLink2.Controls;
using Dorvodor.USBLink2.Hardware;
using Xunit;

namespace Dorvodor.USBLink2.Tests
{
	public class Usblink2TreeNodeTests
	{
		[Fact]
		public void ConstructorAddsTheRowsOfEachDeviceType()
		{
			// XB45 gets six rows, and its MAC row carries the BTMacAddress value ending in B1
			// rather than MacAddress.
			Assert.Equal(new[] { "Serial Number: SN1", "Firmware Version: 1.1", "MAC Address: 00:00:5E:00:53:B1", "Discovery: Enabled",
				"Cable ID: Cable1", "Warranty Start: 2026-01-01" },
				Adapters.Rows(new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.XB45, OperatingMode.Infrastructure, 1))));
			// With a USB connection, V2PlusUsb shows five rows and no MAC or network rows.
			USBLink2Info usb = Adapters.Make(Usblink2DeviceType.V2PlusUsb, OperatingMode.Infrastructure, 2);
			usb.ConnectionType = Usblink2ConnectionType.USB;
			Assert.Equal(new[] { "Serial Number: SN2", "Firmware Version: 1.2", "Connection Type: USB", "Cable ID: Cable2", "Warranty Start: 2026-02-01" },
				Adapters.Rows(new Usblink2TreeNode(usb)));
			// V2PlusXBXT in Infrastructure mode gives thirteen rows, with the IP and SSID taken
			// from the plain fields, so tag 3 gives SSID Net3.
			Assert.Equal(new[] { "Serial Number: SN3", "Firmware Version: 1.3", "Connection Type: Wireless", "MAC Address: 00:00:5E:00:53:03",
				"IP Address: 192.0.2.13", "Subnet Mask: 255.255.255.3", "Default Gateway: 192.0.2.253", "SSID: Net3", "Operating Mode: Infrastructure",
				"Frequency: Automatic", "Network Authentication: WEP", "Cable ID: Cable3", "Warranty Start: 2026-03-01" },
				Adapters.Rows(new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.V2PlusXBXT, OperatingMode.Infrastructure, 3))));
		}

		[Fact]
		public void NewInfoRefreshesTheMicroAPRows()
		{
			Usblink2TreeNode node = new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.V2PlusXBXT, OperatingMode.Infrastructure, 1));
			node.UsbLink2Info = Adapters.Make(Usblink2DeviceType.V2PlusXBXT, OperatingMode.MicroAP, 4);
			Assert.Equal("Adapter 4", node.Text);
			// This is a subset check, so only these rows are compared. After a refresh into
			// MicroAP mode, the SSID comes from NameMicroAP (AP4) and the IP from
			// IPAddressMicroAP, and authentication reads Disabled even though the info says WEP.
			Assert.Subset(new HashSet<string>(Adapters.Rows(node)), new HashSet<string> { "Serial Number: SN4", "Firmware Version: 1.4",
				"Connection Type: Wireless", "MAC Address: 00:00:5E:00:53:04", "IP Address: 192.0.2.24", "Subnet Mask: 255.255.255.4", "SSID: AP4",
				"Operating Mode: Micro AP", "Frequency: 2.4 GHz", "Network Authentication: Disabled", "Cable ID: Cable4", "Warranty Start: 2026-04-01" });
		}

		[Fact]
		public void Xb45MacRowKeepsTheBluetoothAddressOnRefresh()
		{
			// The info's MacAddress is 00:00:5E:00:53:01, its BTMacAddress 00:00:5E:00:53:B1.
			Usblink2TreeNode node = new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.XB45, OperatingMode.Infrastructure, 1));
			Assert.Equal("MAC Address: 00:00:5E:00:53:B1", node.Nodes[2].Text);
			// The row text must survive setting alerts.
			node.Alerts = Usblink2TreeNodeAlerts.FirmwareOutOfDate;
			Assert.Equal("MAC Address: 00:00:5E:00:53:B1", node.Nodes[2].Text);
		}

		[Fact]
		public void AlertsChooseTheIcons()
		{
			Usblink2TreeNode node = new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.V2PlusXBXT, OperatingMode.Infrastructure, 1));
			node.Alerts = Usblink2TreeNodeAlerts.FirmwareOutOfDate | Usblink2TreeNodeAlerts.DuplicateIpAddress;
			Assert.Equal(8, node.ImageIndex);
			// With both alerts set, rows 1 and 4 (firmware version and IP address) get image 7 and
			// every other row keeps image 6.
			Assert.Equal(new[] { 6, 7, 6, 6, 7, 6, 6, 6, 6, 6, 6, 6, 6 }, node.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
			node.Alerts = Usblink2TreeNodeAlerts.None;
			Assert.Equal(1, node.ImageIndex);
			Assert.All(node.Nodes.Cast<TreeNode>(), n => Assert.Equal(6, n.ImageIndex));
		}
	}
}

/*
 * Checks Usblink2TreeNode for the Bluetooth and Wi-Fi device types. The tests cover the rows the
 * constructor builds and how assigning UsbLink2Info refreshes the node's text and rows. They also
 * check how alerts, connection type and the default flag pick icons, and that a null info is
 * refused. Rows are compared by their text, which comes from Adapters.Make values keyed by a tag
 * number.
 */
using System;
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
			// BluetoothOnly gives seven rows with no connection type, IP or Wi-Fi rows, and its
			// MAC row is labelled BT and uses BTMacAddress.
			Assert.Equal(new[] { "Serial Number: SN1", "Firmware Version: 1.1", "Bluetooth Name: BT1", "Discovery: Enabled", "BT MAC Address: 00:00:5E:00:53:B1",
				"Cable ID: Cable1", "Warranty Start: 2026-01-01" },
				Adapters.Rows(new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.BluetoothOnly, OperatingMode.Infrastructure, 1))));
			// WifiOnly has the same thirteen rows as V2PlusXBXT but labels its MAC row WiFi.
			Assert.Equal(new[] { "Serial Number: SN2", "Firmware Version: 1.2", "Connection Type: Wireless", "WiFi MAC Address: 00:00:5E:00:53:02",
				"IP Address: 192.0.2.12", "Subnet Mask: 255.255.255.2", "Default Gateway: 192.0.2.252", "SSID: Net2", "Operating Mode: Infrastructure",
				"Frequency: Automatic", "Network Authentication: WEP", "Cable ID: Cable2", "Warranty Start: 2026-02-01" },
				Adapters.Rows(new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.WifiOnly, OperatingMode.Infrastructure, 2))));
			// In MicroAP mode the address, gateway, SSID and authentication rows take the MicroAP choices.
			Assert.Equal(new[] { "Serial Number: SN3", "Firmware Version: 1.3", "Connection Type: Wireless", "Bluetooth Name: BT3", "Discovery: Enabled",
				"BT MAC Address: 00:00:5E:00:53:B3", "WiFi MAC Address: 00:00:5E:00:53:03", "IP Address: 192.0.2.23", "Subnet Mask: 255.255.255.3",
				"Default Gateway: 0.0.0.0", "SSID: AP3", "Operating Mode: MicroAP", "Frequency: Automatic", "Network Authentication: Disabled",
				"Cable ID: Cable3", "Warranty Start: 2026-03-01" },
				Adapters.Rows(new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.WifiAndBluetooth, OperatingMode.MicroAP, 3))));
		}

		[Fact]
		public void NewInfoRefreshesTheWifiRows()
		{
			Usblink2TreeNode node = new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.WifiAndBluetooth, OperatingMode.Infrastructure, 1));

			USBLink2Info microAP = Adapters.Make(Usblink2DeviceType.WifiAndBluetooth, OperatingMode.MicroAP, 4);
			// Turning discovery off checks that the Discovery row is rewritten along with the
			// network rows.
			microAP.DiscoveryEnabled = false;
			node.UsbLink2Info = microAP;
			Assert.Equal("Adapter 4", node.Text);
			// After a refresh, the mode row reads Micro AP and the frequency row reads 2.4 GHz,
			// unlike the constructor's MicroAP and Automatic.
			Assert.Subset(new HashSet<string>(Adapters.Rows(node)), new HashSet<string> { "Serial Number: SN4", "Firmware Version: 1.4",
				"Connection Type: Wireless", "Bluetooth Name: BT4", "Discovery: Disabled", "BT MAC Address: 00:00:5E:00:53:B4", "WiFi MAC Address: 00:00:5E:00:53:04",
				"IP Address: 192.0.2.24", "Subnet Mask: 255.255.255.4", "SSID: AP4", "Operating Mode: Micro AP", "Frequency: 2.4 GHz",
				"Network Authentication: Disabled", "Cable ID: Cable4", "Warranty Start: 2026-04-01" });

			// Switching back to Infrastructure brings back the plain IP and SSID fields, and
			// WPAPSK is shown as WPA-PSK.
			USBLink2Info infrastructure = Adapters.Make(Usblink2DeviceType.WifiAndBluetooth, OperatingMode.Infrastructure, 5);
			infrastructure.NetworkAuthentication = Security.WPAPSK;
			node.UsbLink2Info = infrastructure;
			Assert.Subset(new HashSet<string>(Adapters.Rows(node)), new HashSet<string> { "IP Address: 192.0.2.15", "SSID: Net5",
				"Operating Mode: Infrastructure", "Frequency: Automatic", "Network Authentication: WPA-PSK" });
		}

		[Fact]
		public void NewInfoRefreshesTheBluetoothRows()
		{
			Usblink2TreeNode node = new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.BluetoothOnly, OperatingMode.Infrastructure, 1));
			USBLink2Info info = Adapters.Make(Usblink2DeviceType.BluetoothOnly, OperatingMode.Infrastructure, 6);
			info.DiscoveryEnabled = false;
			node.UsbLink2Info = info;
			// This is an equality check, not a subset check, so refreshing a Bluetooth-only node
			// must leave exactly seven rows with no extra or stale ones.
			Assert.Equal(new[] { "Serial Number: SN6", "Firmware Version: 1.6", "Bluetooth Name: BT6", "Discovery: Disabled", "BT MAC Address: 00:00:5E:00:53:B6",
				"Cable ID: Cable6", "Warranty Start: 2026-06-01" }, Adapters.Rows(node));
		}

		[Fact]
		public void AlertsAndDefaultChooseTheIcons()
		{
			Usblink2TreeNode wireless = new Usblink2TreeNode(Adapters.Make(Usblink2DeviceType.WifiOnly, OperatingMode.Infrastructure, 1));
			Assert.Equal(1, wireless.ImageIndex);
			// Rows 1 and 4 are firmware version and IP address, and each alert marks only its own
			// row with image 7.
			wireless.Alerts = Usblink2TreeNodeAlerts.FirmwareOutOfDate | Usblink2TreeNodeAlerts.DuplicateIpAddress;
			Assert.Equal(8, wireless.ImageIndex);
			Assert.Equal(new[] { 6, 7, 6, 6, 7, 6, 6, 6, 6, 6, 6, 6, 6 }, wireless.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
			wireless.Alerts = Usblink2TreeNodeAlerts.DuplicateIpAddress;
			// With only the duplicate IP alert set, the firmware row drops back to image 6.
			Assert.Equal(new[] { 6, 6, 6, 6, 7 }, wireless.Nodes.Cast<TreeNode>().Take(5).Select(n => n.ImageIndex));

			USBLink2Info usb = Adapters.Make(Usblink2DeviceType.WifiOnly, OperatingMode.Infrastructure, 2);
			usb.ConnectionType = Usblink2ConnectionType.USB;
			usb.IsDefault = true;
			Usblink2TreeNode usbNode = new Usblink2TreeNode(usb);
			usbNode.Alerts = Usblink2TreeNodeAlerts.FirmwareOutOfDate;
			// A USB connection gives image 2 even with an alert set and the default flag on, so
			// here connection type outranks both.
			Assert.Equal(2, usbNode.ImageIndex);

			USBLink2Info info = Adapters.Make(Usblink2DeviceType.WifiOnly, OperatingMode.Infrastructure, 3);
			info.IsDefault = true;
			Usblink2TreeNode defaultNode = new Usblink2TreeNode(info);
			// A default wireless adapter with no alert gets image 9.
			Assert.Equal(9, defaultNode.ImageIndex);
			using (TreeView tree = new TreeView())
			{
				tree.Nodes.Add(defaultNode);
				// The bold font is checked only after the node sits in a tree and Update has run.
				defaultNode.Update();
				Assert.True(defaultNode.NodeFont.Bold);
			}
		}

		[Fact]
		public void NullInfoIsRefused()
		{
			Assert.Throws<ArgumentNullException>(() => new Usblink2TreeNode(null));
		}
	}
}

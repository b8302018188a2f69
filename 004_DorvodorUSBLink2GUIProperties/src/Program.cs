/*
 * Shows a window listing three sample adapters as Usblink2TreeNode entries in a TreeView. Main
 * fills an image list in the index order the nodes expect, then describes a Wi-Fi adapter, a
 * Bluetooth adapter and a combined adapter. It adds a node for each adapter and flags the combined
 * one as having old firmware before running the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorvodor.USBLink2.Controls;
using Dorvodor.USBLink2.GUI.Properties;
using Dorvodor.USBLink2.Hardware;

namespace Dorvodor.USBLink2.GUI
{
	/// <summary>
	/// The library's example: a window with a tree of three adapters.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// Usblink2TreeNode uses 1 wireless adapter, 2 USB adapter, 6 detail row, 7 detail
			// alert, 8 adapter alert and 9 default adapter.
			ImageList images = new ImageList();
			// Blank icons fill positions 0, 3, 4 and 5 so that each later icon keeps the index the
			// nodes use, and reordering this array shifts every icon after the change.
			foreach (Icon icon in new Icon[] { Resources.blank, Resources.USB_Link2Selected, Resources.USB_Link2Selected_2, Resources.blank, Resources.blank, Resources.blank,
				Resources.user32_104, Resources.user32_101, Resources.USB_Link2Alert, Resources.USB_Link2Default })
			{
				images.Images.Add(icon);
			}

			USBLink2Info wifi = new USBLink2Info("192.0.2.10", "SN0001", "Wi-Fi adapter", "", WvlServerMode.None, false);
			wifi.DeviceType = Usblink2DeviceType.WifiOnly;
			wifi.IsDefault = true;
			wifi.SubnetMask = "255.255.255.0";
			wifi.DefaultGateway = "192.0.2.1";
			wifi.Ssid = "Workshop";
			USBLink2Info bluetooth = new USBLink2Info("", "SN0002", "Bluetooth adapter", "", WvlServerMode.None, false);
			bluetooth.DeviceType = Usblink2DeviceType.BluetoothOnly;
			bluetooth.BluetoothName = "Adapter-0002";
			// The combined adapter has an empty plain IP address because in MicroAP mode its
			// address row is read from IPAddressMicroAP.
			USBLink2Info both = new USBLink2Info("", "SN0003", "Wi-Fi and Bluetooth adapter", "", WvlServerMode.None, false);
			both.DeviceType = Usblink2DeviceType.WifiAndBluetooth;
			both.OperatingMode = OperatingMode.MicroAP;
			both.IPAddressMicroAP = "192.0.2.20";
			both.NameMicroAP = "Adapter-0003";

			TreeView tree = new TreeView();
			tree.Dock = DockStyle.Fill;
			tree.ImageList = images;
			Usblink2TreeNode bothNode = new Usblink2TreeNode(both);
			tree.Nodes.AddRange(new TreeNode[] { new Usblink2TreeNode(wifi), new Usblink2TreeNode(bluetooth), bothNode });
			// Setting an alert swaps the node's adapter icon for the alert image at index 8.
			bothNode.Alerts = Usblink2TreeNodeAlerts.FirmwareOutOfDate;

			Form form = new Form();
			form.Text = "Adapters";
			form.Controls.Add(tree);
			Application.Run(form);
		}
	}
}

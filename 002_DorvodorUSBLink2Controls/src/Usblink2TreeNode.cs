/*
 * Shows one USBLink2 device as a WinForms tree node. The node's own text, icon and font follow the
 * device name, connection type, default flag and alerts, and its children list serial number,
 * firmware, network, Bluetooth, cable and warranty details. The constructor decides once, from the
 * device type and operating mode, which child rows exist, and keeps them in fields. Later changes
 * to the info or the alert flags go through Update, which restyles the parent and then rewrites
 * the text and icons of those stored children. In MicroAP mode several rows take MicroAP-specific
 * fields or fixed text instead of the regular network values.
 */
using System;
using Dorvodor.USBLink2.Hardware;
using System.Windows.Forms;
using System.Drawing;

namespace Dorvodor.USBLink2.Controls
{
	/// <summary>
	/// Tree node showing the information of a USBLink2 device.
	/// </summary>
	public class Usblink2TreeNode : TreeNode
	{
		//--------------------------------------------------------------------------------
		// Attributes

		USBLink2Info usblink2Info;
		/// <summary>
		/// Child rows created by the constructor. Rows that don't match the device type stay null:
		/// nodeBtName, nodeDiscovery and nodeBtMacAddress exist only for Bluetooth-capable types,
		/// and the WiFi rows only for WiFi-capable types.
		/// </summary>
		TreeNode nodeSerialNumber;
		TreeNode nodeBtName;
		TreeNode nodeFirmwareVersion;
		TreeNode nodeConnectionType;
		TreeNode nodeMacAddress;
		TreeNode nodeBtMacAddress;
		TreeNode nodeIpAddress;
		TreeNode nodeSubnetMask;
		TreeNode nodeDefaultGateway;
		TreeNode nodeSSID;
		TreeNode nodeOperatingMode;
		TreeNode nodeFrequency;
		TreeNode nodeNetworkAuthentication;
		TreeNode nodeDiscovery;
		/// <summary>
		/// A flag set tested with bitwise AND, so several alerts can be active at once. It starts
		/// as None, so a new node shows no warnings.
		/// </summary>
		Usblink2TreeNodeAlerts alerts = Usblink2TreeNodeAlerts.None;
        TreeNode nodeCableID;
        TreeNode nodeWarrantyStart;

        //--------------------------------------------------------------------------------
        // Properties

        /// <summary>
        /// Get or set the alerts for this node. Alerts appear as warning icons.
        /// </summary>
        public Usblink2TreeNodeAlerts Alerts
		{
			get { return alerts; }
			// Only a changed value triggers a refresh, so assigning the same flags again leaves
			// the node as it is.
			set { if (alerts != value) { alerts = value; Update(); } }
		}

		/// <summary>
		/// Update the device information for this node.
		/// </summary>
		public USBLink2Info UsbLink2Info
		{
			get { return usblink2Info; }
			// Always refreshes, even when the same object is assigned again, so callers can
			// reassign an updated info to redraw. Unlike the constructor there is no null check; a
			// null value makes UpdateNode throw when it reads Name. UpdateChildNodes writes to the
			// child rows that were made for the original device type.
			set { usblink2Info = value; Update(); }
		}

		//--------------------------------------------------------------------------------
		// Methods

		/// <summary>
		/// Update our node.
		/// </summary>
		public void Update()
		{
			// Parent first, then children; both read the current usblink2Info and alerts.
			UpdateNode();
			UpdateChildNodes();
		}

		//--------------------------------------------------------------------------------
		// Events

		/// <summary>
		/// Create a new node.
		/// </summary>
		/// <param name="info">The USBLink2 device information for this node.</param> 
		public Usblink2TreeNode(USBLink2Info info)
		{
			// Rejects null before UpdateNode dereferences the info.
			if (info == null) { throw new ArgumentNullException("usblink2Info"); }
			usblink2Info = info;
			// At this point the node is not in a TreeView and has no NodeFont, so UpdateNode sets
			// the text and icon but leaves the font unchanged. The bold style for a default device
			// appears only on a later Update, after the node is attached.
			UpdateNode();

			// Index 6 of the tree's image list is used for every plain child row; UpdateChildNodes
			// uses the same value.
			const int nodeImageIndex = 6;
			nodeSerialNumber = Nodes.Add(Strings.SerialNumber, Strings.SerialNumber + ": " + usblink2Info.SerialNumber.Trim(), nodeImageIndex, nodeImageIndex);
			nodeFirmwareVersion = Nodes.Add(Strings.FirmwareVersion, Strings.FirmwareVersion + ": " + usblink2Info.FirmwareVersion, nodeImageIndex, nodeImageIndex);
			// Bluetooth-only devices get no connection-type row.
			if (info.DeviceType != Usblink2DeviceType.BluetoothOnly)
			{
				nodeConnectionType = Nodes.Add(Strings.ConnectionType, Strings.ConnectionType + ": " + usblink2Info.ConnectionType.ToString(), nodeImageIndex, nodeImageIndex);
			}
			if ((info.DeviceType == Usblink2DeviceType.BluetoothOnly) || (info.DeviceType == Usblink2DeviceType.WifiAndBluetooth))
			{
				string nodeDiscoveryText = (usblink2Info.DiscoveryEnabled ? Strings.DiscoveryEnabled : Strings.DiscoveryDisabled);
				nodeBtName = Nodes.Add(Strings.BluetoothName,  Strings.BluetoothName + ": " + usblink2Info.BluetoothName, nodeImageIndex, nodeImageIndex);
				nodeDiscovery = Nodes.Add(Strings.Discovery, Strings.Discovery + ": " + nodeDiscoveryText, nodeImageIndex, nodeImageIndex);
				// Both MAC rows are added with the key Strings.MacAddress, so only the "BT " and
				// "WiFi " prefixes in their text tell them apart. A lookup by that key returns the
				// first one added.
				nodeBtMacAddress = Nodes.Add(Strings.MacAddress, "BT " + Strings.MacAddress + ": " + usblink2Info.BTMacAddress, nodeImageIndex, nodeImageIndex);
			}
			if ((info.DeviceType == Usblink2DeviceType.WifiOnly) || (info.DeviceType == Usblink2DeviceType.WifiAndBluetooth))
			{
				if ((int)info.DeviceType != 1024)
				{
					nodeMacAddress = Nodes.Add(Strings.MacAddress, "WiFi " + Strings.MacAddress + ": " + usblink2Info.MacAddress, nodeImageIndex, nodeImageIndex);

					// Microsoft WiFi stack doesn't return IPAddress in microAPmode MAC Context Register, so use form variable instead
					if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
					{
						nodeIpAddress = Nodes.Add(Strings.IPAddress, Strings.IPAddress + ": " + usblink2Info.IPAddressMicroAP, nodeImageIndex, nodeImageIndex);
					}
					else
					{
						nodeIpAddress = Nodes.Add(Strings.IPAddress, Strings.IPAddress + ": " + usblink2Info.IPAddress, nodeImageIndex, nodeImageIndex);
					}

					nodeSubnetMask = Nodes.Add(Strings.SubnetMask, Strings.SubnetMask + ": " + usblink2Info.SubnetMask, nodeImageIndex, nodeImageIndex);
					if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
					{
						// In MicroAp mode a fixed gateway text is shown here, as UpdateChildNodes
						// does on every refresh.
						nodeDefaultGateway = Nodes.Add(Strings.DefaultGateway, Strings.DefaultGateway + ": 0.0.0.0", nodeImageIndex, nodeImageIndex);
					}
					else
					{
						nodeDefaultGateway = Nodes.Add(Strings.DefaultGateway, Strings.DefaultGateway + ": " + usblink2Info.DefaultGateway, nodeImageIndex, nodeImageIndex);
					}

					// Don't read SSID for microAP because Microsoft doesn't store the MicroAP SSID in the MAC Context Registers
					if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
					{
						nodeSSID = Nodes.Add(Strings.SSID, Strings.SSID + ": " + usblink2Info.NameMicroAP, nodeImageIndex, nodeImageIndex);
					}
					else
					{
						nodeSSID = Nodes.Add(Strings.SSID, Strings.SSID + ": " + usblink2Info.Ssid, nodeImageIndex, nodeImageIndex);
					}

					// The constructor shows the enum names for connection type and operating mode,
					// while UpdateChildNodes replaces them with localized Strings texts on the
					// first refresh.
					nodeOperatingMode = Nodes.Add(Strings.OperatingMode, Strings.OperatingMode + ": " + usblink2Info.OperatingMode.ToString(), nodeImageIndex, nodeImageIndex);
					nodeFrequency = Nodes.Add(Strings.Frequency, Strings.Frequency + ": " + usblink2Info.Frequency.ToString(), nodeImageIndex, nodeImageIndex);

					// There is no network authentication mode when the device is in MicroAP mode, so use form variable
					// instead of reading from the hardware register.
					if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
					{
						// Here the enum name is shown, but UpdateChildNodes later shows
						// Strings.DataEncryptionDisabled for MicroAP, so the wording of this row
						// can change after the first Update.
						nodeNetworkAuthentication = Nodes.Add(Strings.NetworkAuthentication, Strings.NetworkAuthentication + ": " + Security.Disabled.ToString(), nodeImageIndex, nodeImageIndex);
					}
					else
					{
						nodeNetworkAuthentication = Nodes.Add(Strings.NetworkAuthentication, Strings.NetworkAuthentication + ": " + usblink2Info.NetworkAuthentication.ToString(), nodeImageIndex, nodeImageIndex);
					}
				}
			}

            // Cable id
            nodeCableID = Nodes.Add(Strings.CableID, Strings.CableID + ": " + usblink2Info.CableID, nodeImageIndex, nodeImageIndex);
            // Cable ID and warranty rows are added for every device type, so UpdateChildNodes can
            // update them unconditionally.
            nodeWarrantyStart = Nodes.Add(Strings.WarrantyStart, Strings.WarrantyStart + ": " + usblink2Info.NodeWarrantyStart, nodeImageIndex, nodeImageIndex);
		}

		/// <summary>
		/// Get the icon and title values for our node.
		/// </summary>
		void UpdateNode()
		{
			Text = usblink2Info.Name;
			// Connection types other than Wireless and USB leave the icon as it was. For example,
			// a wireless default device with alerts = FirmwareOutOfDate gets 8, because alerts
			// outrank the default flag; with no alerts it gets 9. Alerts never change a USB
			// device's icon.
			switch (usblink2Info.ConnectionType)
			{
				case Usblink2ConnectionType.Wireless:
					if (alerts != Usblink2TreeNodeAlerts.None)
					{
						ImageIndex = 8;
						SelectedImageIndex = 8;
					}
					else if (usblink2Info.IsDefault)
					{
						ImageIndex = 9;
						SelectedImageIndex = 9;
					}
					else
					{
						ImageIndex = 1;
						SelectedImageIndex = 1;
					}
					break;
				case Usblink2ConnectionType.USB:
					ImageIndex = 2;
					SelectedImageIndex = 2;
					break;
			}
			// The new font is derived from the node's own font if one is set, otherwise from the
			// tree's font. With neither, as before the node joins a tree, the font is left
			// unchanged.
			if (usblink2Info.IsDefault)
			{
				if (NodeFont != null)
				{
					NodeFont = new Font(NodeFont, FontStyle.Bold);
				}
				else if (TreeView != null)
				{
					NodeFont = new Font(TreeView.Font, FontStyle.Bold);
				}
			}
			else
			{
				if (NodeFont != null)
				{
					NodeFont = new Font(NodeFont, FontStyle.Regular);
				}
				else if (TreeView != null)
				{
					NodeFont = new Font(TreeView.Font, FontStyle.Regular);
				}
			}
		}

		/// <summary>
		/// Update our child nodes.
		/// </summary>
		void UpdateChildNodes()
		{
			// This starting value is what MicroAP mode shows, because the security switch below is
			// skipped in that mode.
			string nodeNetworkAuthenticationText = Strings.DataEncryptionDisabled;
			// Regular network values. Further down they are replaced with the MicroAP fields when
			// the device runs as MicroAP.
			string ssidText = usblink2Info.Ssid;
			string ipAddressText = usblink2Info.IPAddress;
			string defaultGatewayText = usblink2Info.DefaultGateway;
			const int nodeImageIndex = 6;
			const int warningImageIndex = 7;

			// Update serial number.
			nodeSerialNumber.Text = Strings.SerialNumber + ": " + usblink2Info.SerialNumber.Trim();
			nodeSerialNumber.ImageIndex = nodeImageIndex;
			nodeSerialNumber.SelectedImageIndex = nodeImageIndex;

			// Update firmware version
			nodeFirmwareVersion.Text = Strings.FirmwareVersion + ": " + usblink2Info.FirmwareVersion;
			// True whenever FirmwareOutOfDate is among the set flags, including combinations such
			// as FirmwareOutOfDate | DuplicateIpAddress.
			if ((alerts & Usblink2TreeNodeAlerts.FirmwareOutOfDate) == Usblink2TreeNodeAlerts.FirmwareOutOfDate)
			{
				nodeFirmwareVersion.ImageIndex = warningImageIndex;
				nodeFirmwareVersion.SelectedImageIndex = warningImageIndex;
			}
			else
			{
				nodeFirmwareVersion.ImageIndex = nodeImageIndex;
				nodeFirmwareVersion.SelectedImageIndex = nodeImageIndex;
			}

			// Update BT and WiFi values
			if ((usblink2Info.DeviceType == Usblink2DeviceType.WifiOnly) || (usblink2Info.DeviceType == Usblink2DeviceType.WifiAndBluetooth))
			{
				string connectionTypeText;
				switch (usblink2Info.ConnectionType)
				{
					case Usblink2ConnectionType.Wireless:
						connectionTypeText = Strings.ConnectionTypeWireless;
						break;
					case Usblink2ConnectionType.USB:
						connectionTypeText = Strings.ConnectionTypeUSB;
						break;
					default:
						// Any other connection type shows an empty value after the label.
						connectionTypeText = string.Empty;
						break;
				}
				nodeConnectionType.Text = Strings.ConnectionType + ": " + connectionTypeText;
				nodeConnectionType.ImageIndex = nodeImageIndex;
				nodeConnectionType.SelectedImageIndex = nodeImageIndex;
				string nodeOperatingModeText;
				if (usblink2Info.DeviceType == Usblink2DeviceType.WifiAndBluetooth)
				{
					string nodeDiscoveryText = (usblink2Info.DiscoveryEnabled ? Strings.DiscoveryEnabled : Strings.DiscoveryDisabled);
					// Creates the row if it is missing, otherwise refreshes its text. The
					// Bluetooth block below does the same again for this device type.
					if (nodeDiscovery == null) { nodeDiscovery = Nodes.Add(Strings.Discovery, Strings.Discovery + ": " + nodeDiscoveryText, nodeImageIndex, nodeImageIndex); }
					else { nodeDiscovery.Text = Strings.Discovery + ": " + nodeDiscoveryText; }
				}
				nodeMacAddress.Text = "WiFi " + Strings.MacAddress + ": " + usblink2Info.MacAddress;
				if (usblink2Info.DeviceType == Usblink2DeviceType.WifiAndBluetooth)
				{
					nodeBtMacAddress.Text = "BT " + Strings.MacAddress + ": " + usblink2Info.BTMacAddress;
				}

				// Only the icon depends on the alert here; the IP text is set after the MicroAP
				// substitution below.
				if ((alerts & Usblink2TreeNodeAlerts.DuplicateIpAddress) == Usblink2TreeNodeAlerts.DuplicateIpAddress)
				{
					nodeIpAddress.ImageIndex = warningImageIndex;
					nodeIpAddress.SelectedImageIndex = warningImageIndex;
				}
				else
				{
					nodeIpAddress.ImageIndex = nodeImageIndex;
					nodeIpAddress.SelectedImageIndex = nodeImageIndex;
				}
				nodeSubnetMask.Text = Strings.SubnetMask + ": " + usblink2Info.SubnetMask;
				nodeSubnetMask.ImageIndex = nodeImageIndex;
				nodeSubnetMask.SelectedImageIndex = nodeImageIndex;
				nodeDefaultGateway.Text = Strings.DefaultGateway + ": " + (usblink2Info.OperatingMode == OperatingMode.MicroAP ? "0.0.0.0" : defaultGatewayText);
				nodeDefaultGateway.ImageIndex = nodeImageIndex;
				nodeDefaultGateway.SelectedImageIndex = nodeImageIndex;

				// Microsoft WiFi stack doesn't return IP and SSID values in microAPmode MAC Context Register, so use form SSID variable
				if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
				{
					ipAddressText = usblink2Info.IPAddressMicroAP;
					ssidText = usblink2Info.NameMicroAP;
				}

				// Update IP address, as above
				nodeIpAddress.Text = Strings.IPAddress + ": " + ipAddressText;

				// Update SSID
				nodeSSID.Text = Strings.SSID + ": " + ssidText;
				nodeSSID.ImageIndex = nodeImageIndex;
				nodeSSID.SelectedImageIndex = nodeImageIndex;

				// Hardcoded 2.4 GHZ in micro AP mode
				nodeFrequency.Text = Strings.Frequency + ": " + usblink2Info.Frequency.ToString();
				// Frequency was set from the device above; the MicroAP case overwrites it with the
				// fixed 2.4 GHz text.
				switch (usblink2Info.OperatingMode)
				{
					case OperatingMode.AdHoc:
						nodeOperatingModeText = Strings.OperatingModeAdHoc;
						break;
					case OperatingMode.Infrastructure:
						nodeOperatingModeText = Strings.OperatingModeInfrastructure;
						break;
					case OperatingMode.MicroAP:
						nodeOperatingModeText = Strings.OperatingModeMicroAP;
						nodeFrequency.Text = Strings.Frequency + ": " + Strings.Frequency2_4;
						break;
					case OperatingMode.WiFiDirect:
						nodeOperatingModeText = Strings.OperatingModeWiFiDirect;
						break;
					default:
						nodeOperatingModeText = string.Empty;
						break;
				}
				nodeOperatingMode.Text = Strings.OperatingMode + ": " + nodeOperatingModeText;
				nodeOperatingMode.ImageIndex = nodeImageIndex;
				nodeOperatingMode.SelectedImageIndex = nodeImageIndex;

				// MicroAPs don't have a network authentication value, so don't show MicroAP in the nodeNetworkAuthenticationText
				if (usblink2Info.OperatingMode != OperatingMode.MicroAP)
				{
					// For MicroAP this switch is skipped and the disabled text set at the top
					// remains. Security values not listed here show an empty value.
					switch (usblink2Info.NetworkAuthentication)
					{
						case Security.Disabled:
							nodeNetworkAuthenticationText = Strings.DataEncryptionDisabled;
							break;
						case Security.WEP:
							nodeNetworkAuthenticationText = Strings.DataEncryptionWEP;
							break;
						case Security.WPAPSK:
							nodeNetworkAuthenticationText = Strings.NetworkAuthenticationWPAPSK;
							break;
						default:
							nodeNetworkAuthenticationText = string.Empty;
							break;
					}
				}
				// Set network authentication node
				nodeNetworkAuthentication.Text = Strings.NetworkAuthentication + ": " + nodeNetworkAuthenticationText;
				nodeNetworkAuthentication.ImageIndex = nodeImageIndex;
				nodeNetworkAuthentication.SelectedImageIndex = nodeImageIndex;
			}
			// WifiAndBluetooth devices pass through both blocks, so their discovery and BT MAC
			// rows are written twice per Update.
			if ((usblink2Info.DeviceType == Usblink2DeviceType.BluetoothOnly) || (usblink2Info.DeviceType == Usblink2DeviceType.WifiAndBluetooth))
			{
				// Set bluetooth name node
				nodeBtName.Text = Strings.BluetoothName + ": " + usblink2Info.BluetoothName;


				string nodeDiscoveryText = (usblink2Info.DiscoveryEnabled ? Strings.DiscoveryEnabled : Strings.DiscoveryDisabled);
				if (nodeDiscovery == null) { nodeDiscovery = Nodes.Add(Strings.Discovery, Strings.Discovery + ": " + nodeDiscoveryText, nodeImageIndex, nodeImageIndex); }
				else { nodeDiscovery.Text = Strings.Discovery + ": " + nodeDiscoveryText; }
				// A missing BT MAC row is added here; otherwise only its text changes.
				if (nodeBtMacAddress == null) { nodeBtMacAddress = Nodes.Add(Strings.MacAddress, "BT " + Strings.MacAddress + ": " + usblink2Info.BTMacAddress, nodeImageIndex, nodeImageIndex); }
				else { nodeBtMacAddress.Text = "BT " + Strings.MacAddress + ": " + usblink2Info.BTMacAddress; }

				// Bluetooth discovery
				nodeDiscovery.Text = Strings.Discovery + ": " + nodeDiscoveryText;
				nodeDiscovery.ImageIndex = nodeImageIndex;
				nodeDiscovery.SelectedImageIndex = nodeImageIndex;
			}

            // Cable ID
            nodeCableID.Text = Strings.CableID + ": " + usblink2Info.CableID;
            // Icons for these rows are reset to the plain index on each refresh, since no alert
            // applies to them.
            nodeCableID.ImageIndex = nodeImageIndex;
            nodeCableID.SelectedImageIndex = nodeImageIndex;

            // Warranty Start
            nodeWarrantyStart.Text = Strings.WarrantyStart + ": " + usblink2Info.NodeWarrantyStart;
            nodeWarrantyStart.ImageIndex = nodeImageIndex;
            nodeWarrantyStart.SelectedImageIndex = nodeImageIndex;
        }
	}
}

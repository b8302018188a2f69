/*
 * Shows one adapter's details as a node in a Windows Forms tree: the node's own text, icon and
 * font come from the adapter's name, connection type, default flag and alert flags, and its
 * children each show one labelled field. The constructor builds the child set once, choosing
 * fields by device type, and Update later rewrites their text and icons in place from the current
 * info and alerts. Setting Alerts to a different value, or setting UsbLink2Info, triggers Update.
 * A small event-args class carries one such node to handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorvodor.USBLink2.Hardware;


namespace Dorvodor.USBLink2.Controls
{
        /// <summary>
        /// The child nodes are kept in fields so Update can edit each one in place instead of
        /// rebuilding Nodes. A field stays null when the device type at construction did not call
        /// for that child.
        /// </summary>
        public class Usblink2TreeNode : TreeNode
	{
            private USBLink2Info usblink2Info;
            private TreeNode nodeSerialNumber;
            private TreeNode nodeFirmwareVersion;
            private TreeNode nodeConnectionType;
            private TreeNode nodeMacAddress;
            private TreeNode nodeIpAddress;
            private TreeNode nodeSubnetMask;
            private TreeNode nodeDefaultGateway;
            private TreeNode nodeSSID;
            private TreeNode nodeOperatingMode;
            private TreeNode nodeFrequency;
            private TreeNode nodeNetworkAuthentication;
            /// <summary>
            /// Created only for XB45, either in the constructor or on demand in UpdateChildNodes.
            /// </summary>
            private TreeNode nodeDiscovery;
            /// <summary>
            /// Flags tested bitwise; the default value None selects the plain icons in UpdateNode.
            /// </summary>
            private Usblink2TreeNodeAlerts alerts;
            private TreeNode nodeCableID;
            private TreeNode nodeWarrantyStart;

            /// <summary>
            /// Info must be non-null. Children are added in a fixed order: serial number and
            /// firmware first, then the device-type specific fields, then cable ID and warranty
            /// start.
            /// </summary>
            public Usblink2TreeNode(USBLink2Info info)
		{
                    if (info == null)
                    {
                        throw new ArgumentNullException("usblink2Info");
                    }
                    usblink2Info = info;

                    // Runs before this node belongs to a tree, so TreeView and NodeFont are both
                    // null here and the bold or regular font is not applied until a later Update.
                    UpdateNode();

                    // Every child starts with the normal icon 6; alert icons appear only once
                    // Update runs with alerts set.
                    int imageIndex = 6;
                    // The label string doubles as the node key. The serial number is trimmed of
                    // surrounding whitespace, the same as in UpdateChildNodes.
                    nodeSerialNumber = this.Nodes.Add(Strings.SerialNumber, Strings.SerialNumber + ": " + usblink2Info.SerialNumber.Trim(), imageIndex, imageIndex);
                    nodeFirmwareVersion = this.Nodes.Add(Strings.FirmwareVersion, Strings.FirmwareVersion + ": " + usblink2Info.FirmwareVersion, imageIndex, imageIndex);
                    if (info.DeviceType == Usblink2DeviceType.XB45)
                    {
                        string discoveryText = usblink2Info.DiscoveryEnabled ? Strings.DiscoveryEnabled : Strings.DiscoveryDisabled;
                        // XB45 adapters have no Wi-Fi, so this line shows BTMacAddress, here and in
                        // UpdateChildNodes.
                        nodeMacAddress = this.Nodes.Add(Strings.MacAddress, Strings.MacAddress + ": " + usblink2Info.BTMacAddress, imageIndex, imageIndex);
                        nodeDiscovery = this.Nodes.Add(Strings.Discovery, Strings.Discovery + ": " + discoveryText, imageIndex, imageIndex);
                    }
                    else
                    {
                        // Shows the enum name here; for V2PlusXBXT, UpdateChildNodes later
                        // replaces it with the localized connection-type text.
                        nodeConnectionType = this.Nodes.Add(Strings.ConnectionType, Strings.ConnectionType + ": " + usblink2Info.ConnectionType.ToString(), imageIndex, imageIndex);
                        // V2PlusUsb and V2PlusUsbAnnonymous get only the connection-type child, so
                        // all network child fields stay null for them.
                        if ((info.DeviceType != Usblink2DeviceType.V2PlusUsb) && (info.DeviceType != Usblink2DeviceType.V2PlusUsbAnnonymous))
                        {
                            nodeMacAddress = this.Nodes.Add(Strings.MacAddress, Strings.MacAddress + ": " + usblink2Info.MacAddress, imageIndex, imageIndex);
                            if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
                            {
                                nodeIpAddress = this.Nodes.Add(Strings.IPAddress, Strings.IPAddress + ": " + usblink2Info.IPAddressMicroAP, imageIndex, imageIndex);
                            }
                            else
                            {
                                nodeIpAddress = this.Nodes.Add(Strings.IPAddress, Strings.IPAddress + ": " + usblink2Info.IPAddress, imageIndex, imageIndex);
                            }
                            nodeSubnetMask = this.Nodes.Add(Strings.SubnetMask, Strings.SubnetMask + ": " + usblink2Info.SubnetMask, imageIndex, imageIndex);
                            if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
                            {
                                nodeDefaultGateway = this.Nodes.Add(Strings.DefaultGateway, Strings.DefaultGateway + ": 0.0.0.0", imageIndex, imageIndex);
                            }
                            else
                            {
                                nodeDefaultGateway = this.Nodes.Add(Strings.DefaultGateway, Strings.DefaultGateway + ": " + usblink2Info.DefaultGateway, imageIndex, imageIndex);
                            }
                            if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
                            {
                                nodeSSID = this.Nodes.Add(Strings.SSID, Strings.SSID + ": " + usblink2Info.NameMicroAP, imageIndex, imageIndex);
                            }
                            else
                            {
                                nodeSSID = this.Nodes.Add(Strings.SSID, Strings.SSID + ": " + usblink2Info.Ssid, imageIndex, imageIndex);
                            }
                            nodeOperatingMode = this.Nodes.Add(Strings.OperatingMode, Strings.OperatingMode + ": " + usblink2Info.OperatingMode.ToString(), imageIndex, imageIndex);
                            nodeFrequency = this.Nodes.Add(Strings.Frequency, Strings.Frequency + ": " + usblink2Info.Frequency.ToString(), imageIndex, imageIndex);
                            if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
                            {
                                // MicroAP shows Disabled whatever NetworkAuthentication holds;
                                // UpdateChildNodes later shows the localized
                                // DataEncryptionDisabled text instead.
                                nodeNetworkAuthentication = this.Nodes.Add(Strings.NetworkAuthentication, Strings.NetworkAuthentication + ": " + Security.Disabled.ToString(), imageIndex, imageIndex);
                            }
                            else
                            {
                                nodeNetworkAuthentication = this.Nodes.Add(Strings.NetworkAuthentication, Strings.NetworkAuthentication + ": " + usblink2Info.NetworkAuthentication.ToString(), imageIndex, imageIndex);
                            }
                        }
                    }

			        // Added for every device type, so UpdateChildNodes can refresh these two
			        // without null checks.
			        nodeCableID = this.Nodes.Add(Strings.CableID, Strings.CableID + ": " + usblink2Info.CableID, imageIndex, imageIndex);
                    nodeWarrantyStart = this.Nodes.Add(Strings.WarrantyStart, Strings.WarrantyStart + ": " + usblink2Info.NodeWarrantyStart, imageIndex, imageIndex);
		}

            /// <summary>
            /// Alert flags can combine, for example FirmwareOutOfDate together with
            /// DuplicateIpAddress, which gives both the firmware and IP children icon 7 on a
            /// V2PlusXBXT.
            /// </summary>
            public Usblink2TreeNodeAlerts Alerts
            {
                get
                {
                    return alerts;
                }
                set
                {
                    // Assigning the flags already held does nothing, so repeated assignment causes
                    // no redundant refresh.
                    if (alerts != value)
                    {
                        alerts = value;
                        this.Update();
                    }
                }
            }

            /// <summary>
            /// Value must be non-null, because UpdateNode reads Name at once.
            /// </summary>
            public USBLink2Info UsbLink2Info
            {
                get
                {
                    return usblink2Info;
                }
                set
                {
                    // No equality check, so reassigning the same instance after its values change
                    // still refreshes the display.
                    usblink2Info = value;
                    this.Update();
                }
            }

            /// <summary>
            /// Parent first, then children. Calling this after the node is attached to a tree is
            /// what first applies the font chosen in UpdateNode.
            /// </summary>
            public void Update()
            {
                this.UpdateNode();
                this.UpdateChildNodes();
            }

            private void UpdateChildNodes()
            {

                // Keeps this default in MicroAP mode, where the authentication switch below is
                // skipped.
                String networkAuthenticationType = Strings.DataEncryptionDisabled;

                // Local copies let the MicroAP branch substitute its own IP address and SSID
                // without changing the info object.
                string ssid = this.usblink2Info.Ssid;
                string ipAddress = this.usblink2Info.IPAddress;
                string defaultGateway = this.usblink2Info.DefaultGateway;


                // Same normal index the constructor used; 7 marks a child flagged by an alert.
                int normalImageIndex = 6;
                int errorImageIndex = 7;

                // Serial number and firmware are refreshed for every device type.
                nodeSerialNumber.Text = Strings.SerialNumber + ": " + usblink2Info.SerialNumber.Trim();
                nodeSerialNumber.ImageIndex = normalImageIndex;
                nodeSerialNumber.SelectedImageIndex = normalImageIndex;

                nodeFirmwareVersion.Text = Strings.FirmwareVersion + ": " + usblink2Info.FirmwareVersion;
                // Bitwise test, so other flags set alongside FirmwareOutOfDate don't affect this
                // child.
                if ((this.alerts & Usblink2TreeNodeAlerts.FirmwareOutOfDate) == Usblink2TreeNodeAlerts.FirmwareOutOfDate)
                {
                    nodeFirmwareVersion.ImageIndex = errorImageIndex;
                    nodeFirmwareVersion.SelectedImageIndex = errorImageIndex;
                }
                else
                {
                    nodeFirmwareVersion.ImageIndex = normalImageIndex;
                    nodeFirmwareVersion.SelectedImageIndex = normalImageIndex;
                }

                // Only V2PlusXBXT refreshes the network children; other non-XB45 types keep their
                // constructor text for those fields. This branch needs those children to exist,
                // which holds only if this instance was built for a type other than XB45,
                // V2PlusUsb and V2PlusUsbAnnonymous.
                if (usblink2Info.DeviceType == Usblink2DeviceType.V2PlusXBXT)
                {
                    string connectionType;
                    switch (usblink2Info.ConnectionType)
                    {
                        case Usblink2ConnectionType.Wireless:
                            connectionType = Strings.ConnectionTypeWireless;
                            break;

                        case Usblink2ConnectionType.USB:
                            connectionType = Strings.ConnectionTypeUSB;
                            break;

                        // Any other connection type leaves only the label and separator, for
                        // example "label: " with nothing after it.
                        default:
                            connectionType = string.Empty;
                            break;
                    }
                    nodeConnectionType.Text = Strings.ConnectionType + ": " + connectionType;
                    nodeConnectionType.ImageIndex = normalImageIndex;
                    nodeConnectionType.SelectedImageIndex = normalImageIndex;

                    // Only the text changes here; no alert maps to the MAC child, so its icon
                    // stays as set at creation.
                    nodeMacAddress.Text = Strings.MacAddress + ": " + usblink2Info.MacAddress;

                    // The IP child is the only network child that can show the error icon.
                    if ((this.alerts & Usblink2TreeNodeAlerts.DuplicateIpAddress) == Usblink2TreeNodeAlerts.DuplicateIpAddress)
                    {
                        nodeIpAddress.ImageIndex = errorImageIndex;
                        nodeIpAddress.SelectedImageIndex = errorImageIndex;
                    }
                    else
                    {
                        nodeIpAddress.ImageIndex = normalImageIndex;
                        nodeIpAddress.SelectedImageIndex = normalImageIndex;
                    }

                
                    nodeSubnetMask.Text = Strings.SubnetMask + ": " + usblink2Info.SubnetMask;
                    nodeSubnetMask.ImageIndex = normalImageIndex;
                    nodeSubnetMask.SelectedImageIndex = normalImageIndex;

                    // As in the constructor, MicroAP mode shows a fixed 0.0.0.0.
                    nodeDefaultGateway.Text = Strings.DefaultGateway + ": " + (usblink2Info.OperatingMode == OperatingMode.MicroAP ? "0.0.0.0" : defaultGateway);
                    nodeDefaultGateway.ImageIndex = normalImageIndex;
                    nodeDefaultGateway.SelectedImageIndex = normalImageIndex;

                    // The MicroAP values override the ordinary IP address and SSID read at the
                    // top; the gateway was already handled above.
                    if (usblink2Info.OperatingMode == OperatingMode.MicroAP)
                    {
                        ipAddress = usblink2Info.IPAddressMicroAP;
                        ssid = usblink2Info.NameMicroAP;
                    }

                    nodeIpAddress.Text = Strings.IPAddress + ": " + ipAddress;

                    nodeSSID.Text = Strings.SSID + ": " + ssid;
                    nodeSSID.ImageIndex = normalImageIndex;
                    nodeSSID.SelectedImageIndex = normalImageIndex;

                

                    // Set here for every mode, then overwritten in the MicroAP case below.
                    nodeFrequency.Text = Strings.Frequency + ": " + usblink2Info.Frequency.ToString();

                    string operatingMode;
                    switch (usblink2Info.OperatingMode)
                    {
                        case OperatingMode.AdHoc:
                            operatingMode = Strings.OperatingModeAdHoc;
                            break;

                        case OperatingMode.Infrastructure:
                            operatingMode = Strings.OperatingModeInfrastructure;
                            break;
                        case OperatingMode.MicroAP:
                            operatingMode = Strings.OperatingModeMicroAP;
                            // MicroAP always shows the fixed 2.4 frequency text, whatever
                            // Frequency holds.
                            nodeFrequency.Text = Strings.Frequency + ": " + Strings.Frequency2_4;
                            break;

                        case OperatingMode.WiFiDirect:
                            operatingMode = Strings.OperatingModeWiFiDirect;
                            break;

                        default:
                            operatingMode = string.Empty;
                            break;
                    }

                    nodeOperatingMode.Text = Strings.OperatingMode + ": " + operatingMode;
                    nodeOperatingMode.ImageIndex = normalImageIndex;
                    nodeOperatingMode.SelectedImageIndex = normalImageIndex;

                    // In MicroAP mode this switch is skipped and the text keeps the
                    // DataEncryptionDisabled default.
                    if (usblink2Info.OperatingMode != OperatingMode.MicroAP)
                    {
                        switch (usblink2Info.NetworkAuthentication)
                        {
                            case Security.Disabled:
                                networkAuthenticationType = Strings.DataEncryptionDisabled;
                                break;

                            case Security.WEP:
                                networkAuthenticationType = Strings.DataEncryptionWEP;
                                break;

                            case Security.WPAPSK:
                                networkAuthenticationType = Strings.NetworkAuthenticationWPAPSK;
                                break;

                            // Any other security value shows an empty value after the label.
                            default:
                                networkAuthenticationType = string.Empty;
                                break;
                        }
                    }

                    nodeNetworkAuthentication.Text = Strings.NetworkAuthentication + ": " + networkAuthenticationType;
                    nodeNetworkAuthentication.ImageIndex = normalImageIndex;
                    nodeNetworkAuthentication.SelectedImageIndex = normalImageIndex;
                }
                else if (usblink2Info.DeviceType == Usblink2DeviceType.XB45)
                {
                    string discoveryText = usblink2Info.DiscoveryEnabled ? Strings.DiscoveryEnabled : Strings.DiscoveryDisabled;
                    // Creates the discovery child if it is missing, for example when this instance
                    // was constructed for another device type and its info was replaced later. The
                    // child is appended last, after warranty start.
                    if (nodeDiscovery == null)
                    {
                        nodeDiscovery = this.Nodes.Add(Strings.Discovery, Strings.Discovery + ": " + discoveryText, normalImageIndex, normalImageIndex);
                    }
                    // Shows BTMacAddress, as at creation.
                    nodeMacAddress.Text = Strings.MacAddress + ": " + usblink2Info.BTMacAddress;
                    nodeDiscovery.Text = Strings.Discovery + ": " + discoveryText;
                    nodeDiscovery.ImageIndex = normalImageIndex;
                    nodeDiscovery.SelectedImageIndex = normalImageIndex;
                }

                // Cable ID and warranty start are refreshed for every device type, like the serial
                // number.
                nodeCableID.Text = Strings.CableID + ": " + usblink2Info.CableID;
                nodeCableID.ImageIndex = normalImageIndex;
                nodeCableID.SelectedImageIndex = normalImageIndex;

                nodeWarrantyStart.Text = Strings.WarrantyStart + ": " + usblink2Info.NodeWarrantyStart;
                nodeWarrantyStart.ImageIndex = normalImageIndex;
                nodeWarrantyStart.SelectedImageIndex = normalImageIndex;
            }

            /// <summary>
            /// Sets the parent node's text, icon and font. Worked cases for the icon: Wireless with
            /// any alert flag gives 8, even if the adapter is default. Wireless with no alerts
            /// gives 9 when default and 1 when not. USB gives 2 regardless of alerts or the default
            /// flag. Any other connection type leaves the current icon unchanged.
            /// </summary>
            private void UpdateNode()
            {
                this.Text = usblink2Info.Name;

                switch (usblink2Info.ConnectionType)
                {
                    case Usblink2ConnectionType.Wireless:
                            if (this.alerts != Usblink2TreeNodeAlerts.None)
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

                

                // Bold marks the default adapter. The font is derived from the node's own NodeFont
                // if set, otherwise from the tree's Font. With neither, for example before the
                // node is in a tree, the font is left as it is. Each call creates a new Font
                // object.
                if (usblink2Info.IsDefault)
                {
                    if (this.NodeFont != null)
                    {
                        this.NodeFont = new Font(this.NodeFont, FontStyle.Bold);
                    }
                    else if (this.TreeView != null)
                    {
                        this.NodeFont = new Font(this.TreeView.Font, FontStyle.Bold);
                    }
                }
                else
                {
                    if (this.NodeFont != null)
                    {
                        this.NodeFont = new Font(this.NodeFont, FontStyle.Regular);
                    }
                    else if (this.TreeView != null)
                    {
                        this.NodeFont = new Font(this.TreeView.Font, FontStyle.Regular);
                    }
                }
            }
	}

        /// <summary>
        /// Carries one tree node to event handlers; the constructor stores whatever it is given,
        /// including null.
        /// </summary>
        public class Usblink2TreeNodeEventArgs : EventArgs
        {
            private Usblink2TreeNode node;
            public Usblink2TreeNodeEventArgs(Usblink2TreeNode node)
            {
                this.node = node;
            }

            public Usblink2TreeNode Node
            {
                get
                {
                    return node;
                }
            }
        }
}

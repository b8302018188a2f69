/*
 * Holds one adapter's identity, connection mode, wireless settings and IP settings as plain
 * mutable state. Every property reads or writes its backing field directly, with no validation and
 * no updates to other fields. The default constructor sets the starting values. The parameterized
 * constructor runs that constructor first, then overwrites the address, serial number, name,
 * tattle tale, server mode and USBLink3 flag. ToString reports only the connection type, serial
 * number and name.
 */
using System;

namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	///	Describes an adapter's identity, connection and network settings.
	///	</summary>
	public class USBLink2Info
	{
		#region Attributes
		private string				name;
		private string				serialNumber;
		private string				firmwareVersion;
		private string				ipAddress;
		private string				ipAddressMicroAP;
		private string				btName;
		private string				macAddress;
		private string				btMacAddress;
		private string				ssid;
		private string				nameMicroAP;
		private string				networkKey;
		/// <summary>
		/// Neither constructor sets this, so the key index starts at 0.
		/// </summary>
		private short				networkKeyIndex;
		private string				subnetMask;
		private string				defaultGateway;
		/// <summary>
		/// Unlike most string fields here, neither constructor sets this, so CableID returns null
		/// until it is assigned.
		/// </summary>
		private string				cableID;
		private string				tattleTale;
		private string              nodeWarrantyStart;
		/// <summary>
		/// Neither constructor sets this, so DHCP starts as false while discovery starts as true.
		/// </summary>
		private bool				dhcpEnabled;
		private bool				discoveryEnabled;

		/// <summary>
		/// Starts as false because neither constructor assigns it.
		/// </summary>
		private bool				isDefault;
		private Usblink2DeviceType	deviceType;
		private Usblink2ConnectionType  connectionType;	
		private WvlServerMode			serverMode;
		private OperatingMode		operatingMode;
		private Security			networkAuthentication;
		private DateTime            lastSeen;
		/// <summary>
		/// Both device references stay null until assigned. Nothing in this class ties which one is
		/// filled to is_usblink3.
		/// </summary>
		private UsbDevice			usbDevice;				// used when this is a USBL2 CT
		private UsbDevice			usbl3Device;			// used when this is a USBL3 CT
		private bool				connectionTypeChanged;
		private WirelessMode		wirelessMode;
		private Frequency			frequency;

		private bool				is_usblink3;
		#endregion

		#region Constructors
		/// <summary>
		/// Sets the starting state: empty strings for most text fields, USB-only device type,
		/// wireless connection, infrastructure mode, security disabled, automatic frequency and
		/// unknown wireless mode.
		/// </summary>
		public USBLink2Info()
		{
			name = String.Empty;
			serialNumber = String.Empty;
			ipAddress = String.Empty;
			tattleTale = String.Empty;
			serverMode = WvlServerMode.None;
			firmwareVersion = String.Empty;
            deviceType = Usblink2DeviceType.USB_Only;
			connectionType  = Usblink2ConnectionType.Wireless;
			// Uses local clock time, so a new instance counts as seen at the moment it was
			// created.
			lastSeen = DateTime.Now;
			btName = String.Empty;
			macAddress = String.Empty;
			btMacAddress = String.Empty;
			connectionTypeChanged = false;
			nodeWarrantyStart = String.Empty;

			ssid = String.Empty;
			operatingMode = OperatingMode.Infrastructure;
			networkAuthentication = Security.Disabled;
			networkKey = String.Empty;
			nameMicroAP = String.Empty;
			ipAddressMicroAP = String.Empty;
			wirelessMode = WirelessMode.WirelessModeUnknown;
			frequency = Frequency.Automatic;
			subnetMask = String.Empty;
			defaultGateway = String.Empty;
			discoveryEnabled = true;

			is_usblink3 = false;
		}

		/// <summary>
		/// The this() call runs first, so every field not passed here keeps its default. The passed
		/// values are stored exactly as given, null included.
		/// </summary>
		public USBLink2Info(string ipAddress, string serialNumber, string name, string tattleTale, WvlServerMode serverMode, bool usbl3)
			:this()
		{
			this.ipAddress    = ipAddress;
			this.serialNumber = serialNumber;
			this.name         = name;
			this.tattleTale   = tattleTale;
			this.serverMode   = serverMode;
			is_usblink3		  = usbl3;
		}
		#endregion

		#region Properties
		public string FirmwareVersion
		{
			get{return firmwareVersion;}
			set{firmwareVersion=value;}
		}
		
		public Usblink2DeviceType DeviceType
		{
			get{return deviceType;}
			set{deviceType=value;}
		}

		public Usblink2ConnectionType ConnectionType
		{
			get{return connectionType;}
			set{connectionType=value;}
		}
		
		/// <summary>
		/// Only a stored flag. Setting ConnectionType does not change it, so the code that changes
		/// the connection type must set this itself.
		/// </summary>
		public bool ConnectionTypeChanged
		{
			get{return connectionTypeChanged;}
			set{connectionTypeChanged=value;}
		}

		public WirelessMode WirelessMode
		{
			get{return wirelessMode;}
			set{wirelessMode=value;}
		}

		public WvlServerMode ServerMode
		{
			get{return serverMode;}
			set{serverMode=value;}
		}
		
		public string Name
		{
			get{return name;}
			set{name=value;}
		}
		
		public string BluetoothName
		{
			get{return btName;}
			set{btName=value;}
		}

		public bool IsDefault
		{
			get{return isDefault;}
			set{isDefault=value;}
		}
		
		public string SerialNumber
		{
			get{return serialNumber;}
			set{serialNumber=value;}
		}
		
		public DateTime LastSeen
		{
			get{return lastSeen;}
			set{lastSeen=value;}
		}
		
		public string Ssid
		{
			get{return ssid;}
			set{ssid=value;}
		}
		
		public string NameMicroAP
		{
			get{return nameMicroAP;}
			set{nameMicroAP=value;}
		}

		public OperatingMode OperatingMode
		{
			get{return operatingMode;}
			set{operatingMode=value;}
		}

		public Frequency Frequency
		{
			get{return frequency;}
			set{frequency=value;}
		}
		
		public Security NetworkAuthentication
		{
			get{return networkAuthentication;}
			set{networkAuthentication=value;}
		}
		
		public string NetworkKey
		{
			get{return networkKey;}
			set{networkKey=value;}
		}
		
		public short NetworkKeyIndex
		{
			get{return networkKeyIndex;}
			set{networkKeyIndex=value;}
		}

		public string IPAddress
		{
			get{return ipAddress;}
			set{ipAddress=value;}
		}

		public string IPAddressMicroAP
		{
			get{return ipAddressMicroAP;}
			set{ipAddressMicroAP=value;}
		}

		public string MacAddress
		{
			get{return macAddress;}
			set{macAddress=value;}
		}

		public string BTMacAddress
		{
			get{return btMacAddress;}
			set{btMacAddress=value;}
		}
		
		public string SubnetMask
		{
			get{return subnetMask;}
			set{subnetMask=value;}
		}
		
		public string DefaultGateway
		{
			get{return defaultGateway;}
			set{defaultGateway=value;}
		}
		
		public bool DhcpEnabled
		{
			get{return dhcpEnabled;}
			set{dhcpEnabled=value;}
		}
		
		public bool DiscoveryEnabled
		{
			get{return discoveryEnabled;}
			set{discoveryEnabled=value;}
		}
		
		public string CableID
		{
			get{return cableID;}
			set{cableID=value;}
		}

		public string NodeWarrantyStart
		{
			get{return nodeWarrantyStart;}
			set{nodeWarrantyStart=value;}
		}

		public string TattleTale
		{
			get{return tattleTale;}
			set{tattleTale=value;}
		}
		
		public UsbDevice UsbDevice
		{
			get{return usbDevice;}
			set{usbDevice=value;}
		}

		public UsbDevice Usbl3Device
		{
			get{return usbl3Device;}
			set{usbl3Device=value;}
		}

		/// <summary>
		/// Plain stored flag. Setting it does not fill or clear UsbDevice or Usbl3Device.
		/// </summary>
		public bool IsUsblink3
		{
			get{return is_usblink3;}
			set{is_usblink3=value;}
		}

		#endregion

		/// <summary>
		/// With the default constructor this yields "USBLink2Info: {ConnectionType: Wireless,
		/// SerialNumber: , Name: }". A null serial number or name is concatenated as empty text
		/// rather than throwing.
		/// </summary>
		public override string ToString()
		{
			return "USBLink2Info: {ConnectionType: " + connectionType.ToString() + ", SerialNumber: " + serialNumber + ", Name: " + name + "}";
		}

	}
}

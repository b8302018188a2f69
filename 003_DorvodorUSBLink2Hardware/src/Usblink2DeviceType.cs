namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// The kind of adapter.
	/// </summary>
	public enum Usblink2DeviceType
	{
		USB_Only,
		V2PlusUsb,
		V2PlusUsbAnnonymous,
		V2PlusXBXT,
		XB45,
		WifiOnly,
		BluetoothOnly,
		WifiAndBluetooth
	}
}

namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// The Wi-Fi operating mode of the adapter.
	/// </summary>
	public enum OperatingMode
	{
		Infrastructure,
		AdHoc,
		MicroAP,
		WiFiDirect
	}
}

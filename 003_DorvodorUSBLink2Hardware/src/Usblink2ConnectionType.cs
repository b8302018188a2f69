namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// How the adapter is connected to the computer.
	/// </summary>
	public enum Usblink2ConnectionType
	{
		Wireless,
		USB
	}
}

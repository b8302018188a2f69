namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// The Wi-Fi network authentication of the adapter.
	/// </summary>
	public enum Security
	{
		Disabled,
		WEP,
		WPAPSK
	}
}

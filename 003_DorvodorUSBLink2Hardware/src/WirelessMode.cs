namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// The wireless standard of the adapter.
	/// </summary>
	public enum WirelessMode
	{
		WirelessModeUnknown
	}
}

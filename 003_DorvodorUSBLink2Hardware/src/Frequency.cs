namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// The Wi-Fi frequency band of the adapter.
	/// </summary>
	public enum Frequency
	{
		Automatic
	}
}

namespace Dorvodor.USBLink2.Hardware
{
	/// <summary>
	/// The server mode of the adapter.
	/// </summary>
	public enum WvlServerMode
	{
		None
	}
}

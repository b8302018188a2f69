/*
 * Checks three small hardware behaviours: the text of USBLink2Info.ToString, when a transfer
 * counts as complete, and whether a UsbDevice's listener flag sets and resets the wait handle it
 * was given.
 */
using System.Threading;
using Dorvodor.USBLink2.Hardware;
using Xunit;

namespace Dorvodor.USBLink2.Tests
{
	public class HardwareTests
	{
		[Fact]
		public void InfoToStringShowsConnectionTypeSerialAndName()
		{
			// A default info formats its serial number and name as empty and reports the Wireless
			// connection type.
			Assert.Equal("USBLink2Info: {ConnectionType: Wireless, SerialNumber: , Name: }", new USBLink2Info().ToString());
			Assert.Equal("USBLink2Info: {ConnectionType: Wireless, SerialNumber: SN1, Name: Adapter 1}",
				new USBLink2Info("192.0.2.10", "SN1", "Adapter 1", "", WvlServerMode.None, true).ToString());
		}

		[Fact]
		public void TransferIsCompleteOnlyAtEqualCounts()
		{
			Assert.True(new FileTransferredEventArgs(10, 10).TransferComplete);
			Assert.False(new FileTransferredEventArgs(10, 9).TransferComplete);
			Assert.False(new FileTransferredEventArgs(10, 11).TransferComplete);
		}

		[Fact]
		public void SettingsBroadcastListenerSignalsTheGivenHandle()
		{
			EventWaitHandle handle = new ManualResetEvent(false);
			UsbDevice device = new UsbDevice(148, true, ref handle);
			device.SetSettingsBroadcastListener = true;
			// WaitOne(0) polls without blocking, so it reads the handle's current state.
			Assert.True(handle.WaitOne(0));
			device.SetSettingsBroadcastListener = false;
			Assert.False(handle.WaitOne(0));
		}
	}
}

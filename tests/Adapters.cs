using System.Linq;
using System.Windows.Forms;
using Dorvodor.USBLink2.Hardware;
using Xunit;

// Windows Forms objects are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dorvodor.USBLink2.Tests
{
	/// <summary>
	/// Adapter descriptions for the node tests. Each text field holds its own value, so a row
	/// shows which field it was read from.
	/// </summary>
	static class Adapters
	{
		public static USBLink2Info Make(Usblink2DeviceType type, OperatingMode mode, int tag)
		{
			return new USBLink2Info("192.0.2.1" + tag, " SN" + tag + " ", "Adapter " + tag, "", WvlServerMode.None, false)
			{
				DeviceType = type,
				OperatingMode = mode,
				FirmwareVersion = "1." + tag,
				BluetoothName = "BT" + tag,
				MacAddress = "00:00:5E:00:53:0" + tag,
				BTMacAddress = "00:00:5E:00:53:B" + tag,
				IPAddressMicroAP = "192.0.2.2" + tag,
				SubnetMask = "255.255.255." + tag,
				DefaultGateway = "192.0.2.25" + tag,
				Ssid = "Net" + tag,
				NameMicroAP = "AP" + tag,
				NetworkAuthentication = Security.WEP,
				CableID = "Cable" + tag,
				NodeWarrantyStart = "2026-0" + tag + "-01"
			};
		}

		public static string[] Rows(TreeNode node)
		{
			return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}
	}
}

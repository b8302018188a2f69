using System;

namespace Dorvodor.USBLink2.Controls
{
	/// <summary>
	/// Event data carrying a USBLink2 tree node.
	/// </summary>
	public class Usblink2TreeNodeEventArgs : EventArgs
	{
		/// <summary>
		/// This is the node the event is about. The constructor does not check it for null.
		/// </summary>
		Usblink2TreeNode node;
		public Usblink2TreeNodeEventArgs(Usblink2TreeNode node)
		{
			this.node = node;
		}

		public Usblink2TreeNode Node
		{
			get { return node; }
		}
	}
}

/*
 * Holds one USB device's client ID, connection status and link-type flag, and signals a shared
 * wait handle.
 */
using System.Threading;

namespace Dorvodor.USBLink2.Hardware
{
  public class UsbDevice
  {
    private bool connected = false;
    private bool is_usblink3 = false;
    private EventWaitHandle usbbroadcastevent;
    private short rp1210ClientID = 148;

    /// <summary>
    /// The handle is copied from the ref argument once, so later reassigning the caller's variable
    /// does not affect this device.
    /// </summary>
    internal UsbDevice(short clientid, bool status, ref EventWaitHandle broadcast_event)
    {
      this.rp1210ClientID = clientid;
      this.connected = status;
      this.usbbroadcastevent = broadcast_event;
    }

    public short RP1210ID
    {
      get
      {
        return this.rp1210ClientID;
      }
    }

    public bool ConnectedStatus
    {
      get
      {
        return this.connected;
      }
    }

    public bool IsUsblink3
    {
      get
      {
        return this.is_usblink3;
      }
      set
      {
        this.is_usblink3 = value;
      }
    }

    /// <summary>
    /// Write-only: true signals the handle, releasing threads waiting on it; false resets it so
    /// later waits block.
    /// </summary>
    public bool SetSettingsBroadcastListener
    {
      set
      {
        if (value)
          this.usbbroadcastevent.Set();
        else
          this.usbbroadcastevent.Reset();
      }
    }
  }
}

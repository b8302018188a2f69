/*
 * Event data for file transfer progress: the total length and the bytes sent so far, both fixed
 * when the object is built.
 */
using System;

namespace Dorvodor.USBLink2.Hardware
{
  public class FileTransferredEventArgs : EventArgs
  {
    private long fileLength;
    private long bytesTransferred;

    public FileTransferredEventArgs(long fileLength, long bytesTransferred)
    {
      this.fileLength = fileLength;
      this.bytesTransferred = bytesTransferred;
    }

    public long FileLength => this.fileLength;

    public long BytesTransferred => this.bytesTransferred;

    /// <summary>
    /// Only exact equality counts as complete, so 11 bytes of a 10-byte file is not complete.
    /// </summary>
    public bool TransferComplete => this.bytesTransferred == this.fileLength;
  }
}

// Stand-in for the WinUSBNet library (namespace MadWizard.WinUSBNet), which drives WinUSB devices on
// Windows; only what CommsLibrary.VcomPort calls. WinUSB does not exist here, so no device is ever found:
// GetSingleDevice answers null and VcomPort stays disconnected. Also CommsLibrary.AsyncState, the
// IAsyncResult that a pipe read hands to VcomPort's read callback.
using System;
using System.ComponentModel;
using System.Threading;

namespace MadWizard.WinUSBNet
{
    public class USBDevice : IDisposable
    {
        private USBDevice()
        {
        }

        public USBInterface[] Interfaces { get; } = new USBInterface[0];

        /// <summary>Finds the one device whose path holds deviceId ("VID_xxxx&amp;PID_xxxx"); none here.</summary>
        public static USBDevice GetSingleDevice(string deviceId)
        {
            return null;
        }

        public void Dispose()
        {
        }
    }

    public class USBInterface
    {
        public USBPipe InPipe { get; } = new USBPipe();
        public USBPipe OutPipe { get; } = new USBPipe();
    }

    public class USBPipePolicy
    {
        public int PipeTransferTimeout { get; set; }
    }

    /// <summary>A pipe of a device that is not here: every transfer fails with "not connected".</summary>
    public class USBPipe
    {
        public USBPipePolicy Policy { get; } = new USBPipePolicy();

        public IAsyncResult BeginRead(byte[] buffer, int offset, int length, AsyncCallback callback, object state)
        {
            throw USBException.NotConnected("Failed to read from pipe.");
        }

        public int EndRead(IAsyncResult asyncResult)
        {
            throw USBException.NotConnected("Failed to read from pipe.");
        }

        public void Write(byte[] buffer)
        {
            throw USBException.NotConnected("Failed to write to pipe.");
        }
    }

    /// <summary>
    /// A USB failure. As in WinUSBNet, the system error sits two levels down (InnerException.InnerException),
    /// where VcomPort reads its message.
    /// </summary>
    public class USBException : Exception
    {
        public USBException(string message, Exception innerException) : base(message, innerException)
        {
        }

        internal static USBException NotConnected(string message)
        {
            Win32Exception error = new Win32Exception(1167, "The specified device is not connected.");
            return new USBException(message, new Exception("WinUSB call failed.", error));
        }
    }
}

namespace CommsLibrary
{
    /// <summary>A finished pipe read, as handed to the read callback; the caller's state object is IAsyncResult.AsyncState.</summary>
    public class AsyncState : IAsyncResult
    {
        private readonly object state;
        private readonly ManualResetEvent done = new ManualResetEvent(true);

        public AsyncState(object state)
        {
            this.state = state;
        }

        object IAsyncResult.AsyncState { get { return state; } }
        WaitHandle IAsyncResult.AsyncWaitHandle { get { return done; } }
        bool IAsyncResult.CompletedSynchronously { get { return false; } }
        bool IAsyncResult.IsCompleted { get { return true; } }
    }
}

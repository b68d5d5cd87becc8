/*
 * Presents a WinUSB device as a line-based serial port that exchanges text commands and replies. A
 * read loop started in Open and re-armed from the completion callback moves received bytes into a
 * locked queue, and ReadByte, Read and ReadLine poll that queue until data arrives or a timeout
 * passes. Transaction takes a reentrant mutex and, depending on the checksum mode, either sends
 * the plain command and checks its echo, or appends a sequence character and checksum and lets
 * ReadReply parse framed packets. ReadReply acknowledges device notifications and queues them, and
 * the queue is handed to subscribers only once no mutex acquisitions are outstanding. Open must
 * succeed before any transaction, and Close returns the device to plain mode before disconnecting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using MadWizard.WinUSBNet;

namespace CommsLibrary
{
    /// <summary>
    /// 
    ///   VcomPort Class
    /// 
    ///   Provides an interface to a VCOM device connected over USB
    /// 
    /// </summary>
    public class VcomPort : ISerial
    {
        /// <summary>
        /// Creates an unconnected port; the device lookup and handshake happen only in Open.
        /// </summary>
        public VcomPort()
        {
        }

        // VcomPort private members

        private bool _connected = false;
        /// <summary>
        /// Filled in Open with the trimmed prompt line that the device returns after the handshake.
        /// </summary>
        private string _promptText = "";
        private DateTime lastRxActionTimestamp = DateTime.Now;
        /// <summary>
        /// A Mutex may be reacquired by the thread that owns it, so nested calls such as GetParam
        /// inside Open or readRemaining inside a transaction do not block themselves.
        /// </summary>
        private Mutex portMutex = new Mutex();
        /// <summary>
        /// Milliseconds that GetMutex waits; when Transaction cannot get the mutex in this time it
        /// treats the device as lost and disconnects.
        /// </summary>
        private int _mutexTimeout = 5000;
        private int defaultMutexTimeout = 5000;
        /// <summary>
        /// Counts successful GetMutex calls not yet matched by ReleaseMutex; notification delivery
        /// waits until this reaches zero.
        /// </summary>
        private int mutexCount = 0;
        /// <summary>
        /// Milliseconds used both by the byte-polling reads and, when Open runs, as the transfer
        /// timeout of both USB pipes.
        /// </summary>
        private int _readTimeout = 5000;
        /// <summary>
        /// Collects the first bytes the device sends right after Open wakes it with an empty line.
        /// </summary>
        private string insideData = "";
        /// <summary>
        /// Updated on every WriteLine, while _lastReply is updated when a reply line or echo is
        /// received.
        /// </summary>
        private DateTime _lastQuery = DateTime.Now;
        private DateTime _lastReply = DateTime.Now;

        private USBDevice device;
        private USBInterface usbInterface;
        /// <summary>
        /// Device identifiers tried in this order by Open and by CheckActiveSyncService.
        /// </summary>
        private static string PID = "VID_04D8&PID_0055";
        private static string PID2 = "VID_04D8&PID_0058";
        /// <summary>
        /// The callback is static, so the instance is passed as the async state to BeginRead and
        /// recovered in pipeReadCallback.
        /// </summary>
        private AsyncCallback readCallback = new AsyncCallback(pipeReadCallback);
        /// <summary>
        /// True while a pipe read is outstanding; Close polls it to wait for the read loop to stop.
        /// </summary>
        private bool pipeActive;
        /// <summary>
        /// Received bytes stored as ints; pipeRead enqueues on the callback thread and readers
        /// dequeue, both while locking this queue.
        /// </summary>
        private Queue<int> data = new Queue<int>();
        /// <summary>
        /// One receive buffer is reused for every BeginRead, so pipeRead copies the received bytes
        /// into the queue before starting the next read.
        /// </summary>
        private byte[] buffer = new byte[1024];
        /// <summary>
        /// When true, the plain transaction path accepts a reply only if it starts with the echoed
        /// command.
        /// </summary>
        public bool expectEcho = true;
        /// <summary>
        /// Set when a notification sequence number skips ahead; the next successful framed
        /// transaction or CheckNotifications then resends the protocol command.
        /// </summary>
        private bool previousTransactionFailed = false;
        /// <summary>
        /// The mode currently in effect on the device; it selects the transaction path and is
        /// changed only through the UseChecksums setter.
        /// </summary>
        private CheckSum checksumMode;
        /// <summary>
        /// Created in the UseChecksums setter before any framed mode can be recorded, so the framed
        /// path can rely on it.
        /// </summary>
        private CRC8 crc;
        /// <summary>
        /// Held above zero for the length of a framed transaction so that CheckNotifications does
        /// not read the port in the middle of one.
        /// </summary>
        private int protocolNestingLevel = 0;
        /// <summary>
        /// The next mtickseq value expected in a notification; reset to 1 by Open and by every mode
        /// change.
        /// </summary>
        public uint expectedNewDataSequence = 1;
        /// <summary>
        /// Last sequence character used; it is incremented before each send, so the first framed
        /// command carries '1'.
        /// </summary>
        private char sequenceNumber = '0';
        private NotificationDelegate notifications;
        /// <summary>
        /// Notifications parsed by ReadReply wait here until they can be delivered; delivery copies
        /// and clears the list under its lock.
        /// </summary>
        private List<NotificationDetails> unnotifiedNotifications = new List<NotificationDetails>();
        /// <summary>
        /// Non-zero while a delivery is running, so a handler that starts another transaction does
        /// not cause a second, nested delivery.
        /// </summary>
        private int notificationNesting = 0;

        public int ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; }
        }
        public string promptText
        {
            get { return _promptText; }
        }
        public bool connected
        {
            get { return _connected; }
        }
        /// <summary>
        /// Reports false once disconnected even if bytes are still queued, which makes every
        /// polling reader stop when the link drops.
        /// </summary>
        private bool newDataAvailable
        {
            get
            {
                lock (data)
                {
                    return (connected && (data.Count > 0));
                }
            }
        }
        public CheckSum UseChecksums
        {
            get { return checksumMode; }
            // The while loop is used as a breakable block and runs at most once; assigning the
            // current mode does nothing. For a checksum mode, the sPROTOCOL command goes out using
            // the old mode, because checksumMode changes only after a reply without "Error" comes
            // back, and sSAVE then goes out framed in the new mode. Any other value sends
            // sPROTOCOL=0 still framed in the old mode, then records None whether or not that
            // succeeded, and sends sNOTIFYTERMINAL=1 as a plain command.
            set
            {
                CheckSum oldValue = checksumMode;

                while (value != oldValue)
                {
                    expectedNewDataSequence = 1;
                    if (crc == null) crc = new CRC8();
                    if (value == CheckSum.DigitSequence)
                    {
                        string reply;
                        // Example: switching from None, "sPROTOCOL=2" travels through the plain
                        // path with its echo check, and the mode stays None if the reply contains
                        // "Error" or the transaction fails.
                        if (Transaction("sPROTOCOL=2", out reply) && reply.IndexOf("Error") < 0)
                        {
                            checksumMode = value;
                            SendCommand("sSAVE");
                        }
                        break;
                    }
                    else if (value == CheckSum.DigitOrLetterSequence)
                    {
                        string reply;
                        if (Transaction("sPROTOCOL=3", out reply) && reply.IndexOf("Error") < 0)
                        {
                            checksumMode = value;
                            SendCommand("sSAVE");
                        }
                        break;
                    }
                    else if (value == CheckSum.Binary)
                    {
                        string reply;
                        if (Transaction("sPROTOCOL=4", out reply) && reply.IndexOf("Error") < 0)
                        {
                            checksumMode = value;
                            SendCommand("sSAVE");
                        }
                        break;
                    }
                    else if (value == CheckSum.Compressed)
                    {
                        string reply;
                        if (Transaction("sPROTOCOL=5", out reply) && reply.IndexOf("Error") < 0)
                        {
                            checksumMode = value;
                            SendCommand("sSAVE");
                        }
                        break;
                    }
                    else
                    {
                        // This goes out before checksumMode is cleared, so it is framed with the
                        // old sequence and checksum.
                        SendCommand("sPROTOCOL=0");
                    }
                    checksumMode = CheckSum.None;
                    previousTransactionFailed = false;
                    SendCommand("sNOTIFYTERMINAL=1");
                    break;
                }
            }
        }
        /// <summary>
        /// Subscriptions are combined with a compare-and-swap loop so that concurrent add and
        /// remove calls do not overwrite each other.
        /// </summary>
        public event NotificationDelegate notificationEvent
        {
            add
            {
                NotificationDelegate old = notifications;
                while (true)
                {
                    NotificationDelegate expectedOld = old;
                    NotificationDelegate newValue = (NotificationDelegate)System.Delegate.Combine(old,value);
                    // CompareExchange returns the field's value before the swap; if that equals
                    // the value the new delegate was built from, the store happened, otherwise the
                    // loop rebuilds from the current value and tries again.
                    old = System.Threading.Interlocked.CompareExchange(ref notifications, newValue, old);
                    if (System.Object.ReferenceEquals(old,expectedOld))
                    {
                        break;
                    }
                }
            }
            remove
            {
                NotificationDelegate old = notifications;
                while (true)
                {
                    NotificationDelegate expectedOld = old;
                    NotificationDelegate newValue = (NotificationDelegate)System.Delegate.Remove(old, value);
                    old = System.Threading.Interlocked.CompareExchange(ref notifications, newValue, old);
                    if (System.Object.ReferenceEquals(old, expectedOld))
                    {
                        break;
                    }
                }
            }
        }
        public int MutexTimeout
        {
            get { return _mutexTimeout; }
            set { _mutexTimeout = value; }
        }
        public int DefaultMutexTimeout
        {
            get { return defaultMutexTimeout; }
        }
        /// <summary>
        /// Waits up to _mutexTimeout; a second wait happens only if another thread raised
        /// MutexTimeout while the first wait was running. Every true result increments mutexCount
        /// and must be matched by exactly one ReleaseMutex. If the wait reports an abandoned mutex,
        /// the port is closed and false is returned.
        /// </summary>
        public bool GetMutex()
        {
            bool gotMutex = false;
            try
            {
                int originalMutexTimeout = _mutexTimeout;
                gotMutex = portMutex.WaitOne(_mutexTimeout);
                if ((!gotMutex) && (_mutexTimeout > originalMutexTimeout))
                {
                    gotMutex = portMutex.WaitOne(_mutexTimeout);
                }
                if (gotMutex)
                {
                    this.mutexCount++;
                }
            }
            catch (AbandonedMutexException)
            {
                this.Close();
            }
            return gotMutex;
        }
        /// <summary>
        /// Mutex.ReleaseMutex throws when the calling thread does not own the mutex, so this must
        /// run on the thread that got it.
        /// </summary>
        public void ReleaseMutex()
        {
            mutexCount--;
            portMutex.ReleaseMutex();
        }
        /// <summary>
        /// The while loop runs at most once and does nothing if already connected or the mutex
        /// cannot be had. It drops any earlier device, looks up the first identifier and then the
        /// second, starts the read loop and performs a text handshake. Any exception, including a
        /// read timeout during the handshake, leaves the port disconnected, and the mutex is
        /// released in both cases.
        /// </summary>
        public virtual void Open()
        {
            while (connected == false)
            {
                if (GetMutex() == false) { break; }
                try
                {
                    expectedNewDataSequence = 1;
                    insideData = "";
                    if (device != null)
                        device.Dispose();
                    device = USBDevice.GetSingleDevice(PID);
                    if (device == null)
                    {
                        device = USBDevice.GetSingleDevice(PID2);
                    }
                    if (device != null)
                    {
                        // Only the first interface is used; the pipe timeouts come from
                        // ReadTimeout, so it has to be set before Open to affect them.
                        usbInterface = device.Interfaces[0];
                        usbInterface.InPipe.Policy.PipeTransferTimeout = this.ReadTimeout;
                        usbInterface.OutPipe.Policy.PipeTransferTimeout = this.ReadTimeout;
                        // _connected must be true before BeginRead, because pipeRead only re-arms
                        // the read while connected and ReadByte returns 0 at once when
                        // disconnected.
                        _connected = true;
                        pipeActive = true;
                        usbInterface.InPipe.BeginRead(buffer, 0, buffer.Length, readCallback, this);
                        // An empty line prompts the device to answer; ReadByte waits up to
                        // ReadTimeout for the first byte and readRemaining then drains whatever
                        // else has already arrived.
                        WriteLine("");
                        insideData += ((char)ReadByte()).ToString();
                        insideData += readRemaining();
                        WriteLine("iSERIAL");
                        string response = ReadLine();
                        // A password challenge is answered by echoing back the 8 seed characters that
                        // follow "seed ". If there is no usable seed, "00000000" is sent. A
                        // Ctrl-C is then sent to stop the streamed date output.
                        if (UseChecksums == CheckSum.None && response.Contains("Error:Invalid password"))
                        {
                            int startOfSeed = response.IndexOf("seed ");
                            // The seed must follow at least one character and be complete; for
                            // example, with "seed " at index 23 the reply needs a length of at
                            // least 36, and characters 28 to 35 are sent.
                            if (startOfSeed > 0 && response.Length >= startOfSeed + 5 + 8)
                            {
                                WriteLine(response.Substring(startOfSeed + 5, 8));
                            }
                            else
                            {
                                WriteLine("00000000");
                            }
                            response = ReadLine();    // Read the ack from above
                            response = readRemaining();// Read the line feed from above
                            WriteLine("iSERIAL");
                            response = ReadLine();    // Read the echo from above
                            WriteLine("iDATE");
                            response = ReadLine();    // Read the ack from above
                            WriteLine("iPROTOCOL");
                            response = ReadLine();    // Read the echo from above
                            WriteByte((char)3);     // Send ctrl-C to stop the +DATE data
                        }
                        // The first empty line's reply is discarded as its echo and the second is
                        // taken as the prompt; a prompt starting with "BSL" gets one more empty
                        // line and the following reply is used.
                        WriteLine("");
                        response = ReadLine();        // Discard the echo
                        WriteLine("");
                        response = ReadLine();        // Read the prompt
                        if (response.StartsWith("BSL"))
                        {
                            WriteLine("");
                            response = ReadLine();    // Read the prompt
                        }
                        _promptText = response.Trim();
                        // These three queries are sent without reading their replies; the plain
                        // transaction started by GetParam below first drains them with
                        // readRemaining.
                        WriteLine("iNETWORK");
                        WriteLine("iPROTOCOL");
                        WriteLine("iCHECKSUM");
                        int protocol;
                        GetParam("iPROTOCOL", out protocol);
                    }
                }
                catch (Exception)
                {
                    // The device object is not disposed here; the read loop stops at its next
                    // callback, and the next Open or Close disposes the device.
                    _connected = false;
                }
                ReleaseMutex();
                break;
            }   // while (connected == false)
        }
        /// <summary>
        /// Returns true only when a running service with this display-name prefix is found and one
        /// of the two device identifiers can be located. The device is opened just for the check
        /// and disposed again.
        /// </summary>
        public static bool CheckActiveSyncService()
        {
            bool serviceRunning = false;
            // A USB port can be listed by Windows even when it is not physically present, if it ever was.
            // Since the ActiveSync service needs to shut down before a USB port can be used, the service
            // is only reported as running when a device is actually present as well.
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController service in services)
            {
                if (service.DisplayName.StartsWith("Windows Mobile-based device communication") && service.Status == ServiceControllerStatus.Running) { serviceRunning = true; break; }
            }
            bool isDevicePresent = false;

            if (serviceRunning == true)
            {
                USBDevice device = null;
                try
                {
                    device = USBDevice.GetSingleDevice(PID);
                    if (device == null)
                        device = USBDevice.GetSingleDevice(PID2);
                    isDevicePresent = (device != null);
                }
                catch (USBException x)
                {
                    // A USBException counts the device as present only when its nested inner
                    // exception carries exactly this message.
                    isDevicePresent = (x.InnerException.InnerException.Message == "The specified device is not connected.");
                }
                if (device != null)
                    device.Dispose();
            }

            return serviceRunning && isDevicePresent;
        }


        /// <summary>
        /// Each UTF-16 char is truncated to its low byte, so only characters up to 255 survive; for
        /// example char 3 becomes byte 0x03. Nothing is sent while disconnected, and a USB failure
        /// closes the port.
        /// </summary>
        private void Write(string s)
        {
            if (connected)
            {
                try
                {
                    byte[] bytes = new byte[s.Length];
                    for (int i = 0; i < s.Length; i++)
                    {
                        bytes[i] = (byte)s[i];
                    }
                    usbInterface.OutPipe.Write(bytes);
                }
                catch (USBException)
                {
                    Close();
                }
            }
        }   // private void Write(string s)
        /// <summary>
        /// Environment.NewLine is CR LF on Windows, which is the pair ReadLine recognises as the
        /// end of a line.
        /// </summary>
        public void WriteLine(string text)
        {
            _lastQuery = DateTime.Now;
            Write(text + Environment.NewLine);
        }   // WriteLine(string text)
        public void WriteByte(char ch)
        {
            Write(ch.ToString() ?? "");
        }   // WriteByte(char ch)
        /// <summary>
        /// Returns at once with whatever is already queued and never waits for more; if the mutex
        /// cannot be had it returns an empty string. The outer while only provides a breakable
        /// block around the mutex.
        /// </summary>
        private string readRemaining()
        {
            StringBuilder buf = new StringBuilder();
            while (GetMutex())
            {
                while (IsOpen)
                {
                    if (newDataAvailable == false)
                    {
                        break;
                    }
                    else
                    {
                        buf.Append((char)ReadByte());
                    }
                }
                ReleaseMutex();
                break;
            }

            return buf.ToString();
        }
        public string ReadLine()
        {
            bool isEol;
            return ReadLine(out isEol);
        }
        /// <summary>
        /// In plain mode a line ends at CR LF, at a semicolon not directly after 'p', or at a NUL,
        /// which ReadByte also returns once disconnected; for example, the bytes "ap;b;" give
        /// "ap;b". In framed mode only CR LF, NUL or a disconnect ends the line, so semicolons stay
        /// in the text. CR and LF are left out, except stray ones in framed mode. A ReadByte
        /// timeout propagates to the caller.
        /// </summary>
        private string ReadLine(out bool isEol)
        {
            StringBuilder line = new StringBuilder();
            char c = (char)0, last;

            isEol = false;
            if (UseChecksums == CheckSum.None)
            {
                while (connected)
                {
                    last = c;
                    c = (char)ReadByte();
                    if ((last == 'p') || (c != ';'))   // is this the start of a semi-colon or one that's part of the text?
                    {
                        if ((c != '\r') && (c != '\n'))    // don't include bare end of line chars in data
                        {
                            line.Append(c);
                        }
                    }
                    // isEol is true only for a CR directly followed by LF, and ReadReply uses this
                    // to decide whether to insert a newline when it joins lines.
                    isEol = ((last == '\r') && (c == '\n'));
                    if (isEol || ((last != 'p') && (c == ';')) || (c == 0)) { break; }
                }
            }
            else
            {
                while (connected)
                {
                    last = c;
                    c = (char)ReadByte();
                    if ((last == '\r') && (c != '\n'))
                    {
                        // Partial line - no character was echo'd following the last return.
                        // It'll be checked later and fail, but treat it like more text for now.
                        line.Append(last);
                    }
                    if (last == '\n')
                    {
                        // Partial line - this was a subsequent line feed with no return.
                        // It'll be checked later and fail, but treat it like more text for now.
                        line.Append(last);
                    }
                    if ((c != '\r') && (c != '\n'))    // don't include bare end of line chars in data
                    {
                        line.Append(c);
                    }
                    isEol = ((last == '\r') && (c == '\n'));
                    if (isEol || c == 0 || !connected)
                    {
                        break;
                    }
                }
            }
            // A line ended by NUL, including one cut short by a disconnect, does not count as a
            // reply.
            if (c != '\0')
                _lastReply = DateTime.Now;
            return line.ToString();
        }   // string ReadLine()
        /// <summary>
        /// Polls the queue every 10 ms until a byte arrives, the connection drops or _readTimeout
        /// ms pass; with 5000 ms that is about 500 polls. It throws TimeoutException on timeout and
        /// returns 0 when disconnected. The outer while runs at most once.
        /// </summary>
        public int ReadByte()
        {
            int ByteRead = 0;
            DateTime abortTime = DateTime.Now;

            while (connected)
            {
                TimeSpan elasped = DateTime.Now - abortTime;
                while (connected && (!newDataAvailable && elasped.TotalMilliseconds < _readTimeout))
                {
                    Thread.Sleep(10);
                    elasped = DateTime.Now - abortTime;
                }
                if (!connected)
                {
                    break;
                }
                if (newDataAvailable)
                {
                    lock (data)
                    {
                        ByteRead = data.Dequeue();
                    }
                }
                else
                {
                    throw new System.TimeoutException("Reading comm port timed out");
                }
                break;
            }
            return ByteRead;
        }
        /// <summary>
        /// The buffer parameter hides the receive-buffer field. It waits until size bytes are
        /// queued or the timeout passes, then copies what is there up to size: with size 8 and 3
        /// bytes queued at the timeout it returns 3, and with none it throws TimeoutException. It
        /// returns 0 when disconnected.
        /// </summary>
        public int Read(byte[] buffer, int offset, int size)
        {
            DateTime abortTime = DateTime.Now;
            int i = 0;

            while (connected)
            {
                TimeSpan elasped = DateTime.Now - abortTime;
                while (connected && (data.Count < size && elasped.TotalMilliseconds < _readTimeout))
                {
                    Thread.Sleep(10);
                    elasped = DateTime.Now - abortTime;
                }
                if (!connected)
                {
                    break;
                }
                if (!newDataAvailable)
                {
                    throw new System.TimeoutException("Reading comm port timed out");
                }
                while (newDataAvailable && i < size)
                {
                    lock (data)
                    {
                        buffer[i++] = (byte)data.Dequeue();
                    }
                }
                break;
            }
            return i;
        }
        /// <summary>
        /// The IAsyncResult is cast to the library's AsyncState type that EndRead expects, and its
        /// AsyncState carries the VcomPort passed to BeginRead.
        /// </summary>
        private static void pipeReadCallback(IAsyncResult e)
        {
            AsyncState state = (AsyncState)e;
            VcomPort vcom = ((VcomPort)e.AsyncState);
            vcom.pipeRead(state);
        }
        /// <summary>
        /// Runs on the callback thread and keeps exactly one read outstanding while connected. It
        /// copies the n received bytes into the queue, then starts the next read. A USB error other
        /// than an aborted operation disconnects and disposes the device, and once disconnected
        /// pipeActive is cleared so that Close can stop waiting.
        /// </summary>
        private void pipeRead(AsyncState e)
        {
            if (connected)
            {
                try
                {
                    int n = usbInterface.InPipe.EndRead(e);
                    lock (data)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            int value = buffer[i];
                            data.Enqueue(value);
                        }
                    }
                }
                catch (USBException x)
                {
                    // An aborted operation does not disconnect; if the port is still marked
                    // connected, a new read is started below.
                    if (x.InnerException.InnerException.Message != "The I/O operation has been aborted because of either a thread exit or an application request.")
                    {
                        _connected = false;
                        if (device != null)
                        {
                            device.Dispose();
                            device = null;
                            usbInterface = null;
                        }
                    }
                }
            }
            if (connected)
            {
                pipeActive = true;
                usbInterface.InPipe.BeginRead(buffer, 0, buffer.Length, readCallback, this);
            }
            else
            {
                pipeActive = false;
            }
        }

        // ISerial Members

        public int BaudRate
        {
            // These ISerial members have no meaning over USB; they return fixed values and their
            // setters discard what is assigned.
            get { return 0; }
            set { }
        }
        public string IPAddress
        {
            get { return "0.0.0.0"; }
            set { }
        }
        public bool IsOpen
        {
            // Same flag as connected, so it also drops when pipeRead or Transaction detects a lost
            // device.
            get { return _connected; }
        }
        public string PortName
        {
            get { return "USB"; }
            set { }
        }
        /// <summary>
        /// Skips everything if the mutex cannot be had. It returns the device to plain mode first,
        /// because the UseChecksums setter sends commands and Transaction needs IsOpen. It then
        /// clears the connected flag and waits up to 100 polls of 10 ms, about one second, for the
        /// read loop to clear pipeActive before disposing the device. The while loop runs at most
        /// once.
        /// </summary>
        public virtual void Close()
        {
            bool ok = GetMutex();
            while (ok)
            {
                UseChecksums = CheckSum.None;
                bool wasConnected = this.connected;
                if (wasConnected)
                {
                    this._connected = false;
                    int totalTime = 0;
                    while (pipeActive && totalTime++ < 100)
                    {
                        Thread.Sleep(10);
                    }
                }
                if (device != null)
                {
                    device.Dispose();
                    device = null;
                    usbInterface = null;
                }
                ReleaseMutex();
                break;
            }
        }
        public DateTime lastQuery
        {
            get { return _lastQuery; }
            set { _lastQuery = value; }
        }
        public DateTime lastReply
        {
            get { return _lastReply; }
            set { _lastReply = value; }
        }

        /// <summary>
        /// True means only that the transaction completed; an error text in the reply is not
        /// checked here.
        /// </summary>
        public bool SendCommand(string command)
        {
            string reply;
            return Transaction(command, out reply);
        }
        /// <summary>
        /// Fails when the transaction fails or the reply is empty; otherwise parsing is left to
        /// MyFloat.TryParse. The while loop acts as an if that runs at most once.
        /// </summary>
        public bool GetParam(string query, out float param)
        {
            param = 0;
            string reply;
            bool retVal = Transaction(query, out reply);
            while (retVal)
            {
                try
                {
                    if (reply != "")
                    {
                        retVal = MyFloat.TryParse(reply, out param);
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (OverflowException) { retVal = false; }
                catch (ArgumentNullException) { retVal = false; }
                break;
            }   // if (Transaction(query, out reply) == true)
            return retVal;
        }   // GetParam(string query, out float param)
        public bool SetParam(string cmd, float param, string format)
        {
            string reply;
            return SetParam(cmd, param, format, out reply);
        }   // SetParam(string cmd, float param, string format)
        /// <summary>
        /// Sends "cmd=value". A whole number with format "##0" is sent as decimal text. Otherwise,
        /// in modes at or above Binary, the float's BitConverter bytes are sent as hex after an
        /// 'x', leaving out leading zero bytes from index 0: on a little-endian machine, 1.5f gives
        /// bytes 00 00 C0 3F and the text "xC03F". In lower modes the format is applied with the
        /// invariant culture, so 2.5f with "0.0" gives "2.5".
        /// </summary>
        public bool SetParam(string cmd, float param, string format, out string reply)
        {
            StringBuilder sendString = new StringBuilder();
            sendString.Append(cmd);
            sendString.Append('=');
            if (format != "##0" || System.Math.Round(param, 0) != param)
            {
                if ((int)UseChecksums >= (int)CheckSum.Binary)
                {
                    byte[] binData = System.BitConverter.GetBytes(param);
                    sendString.Append('x');
                    if (binData[0] != 0)
                        sendString.Append(binData[0].ToString("X2"));
                    if (binData[1] != 0 || binData[0] != 0)
                        sendString.Append(binData[1].ToString("X2"));
                    if (binData[2] != 0 || binData[1] != 0 || binData[0] != 0)
                        sendString.Append(binData[2].ToString("X2"));
                    sendString.Append(binData[3].ToString("X2"));
                }
                else
                {
                    sendString.Append(param.ToString(format, System.Globalization.NumberFormatInfo.InvariantInfo));
                }
            }
            else
            {
                sendString.Append(param.ToString(format, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            if (Transaction(sendString.ToString(), out reply))
            {
                // Any other reply text, such as an error message, gives false, with the text left
                // in reply for the caller.
                if ((reply == "") || (reply == "ack"))  // "ack" means it's in BSL mode
                {
                    return true;
                }
            }
            else
            {
                return false;
            }

            return false;
        }   // SetParam(string cmd, float param, string format, out string reply)
        /// <summary>
        /// The reply must hold at least two comma-separated fields, and only the first two are
        /// parsed with the invariant culture: "1.5,2,9" gives 1.5 and 2. If the second field fails
        /// to parse, param1 keeps its value while false is returned.
        /// </summary>
        public bool GetParam(string query, out float param1, out float param2)
        {
            float result1 = 0.0F, result2 = 0.0F;
            param1 = result1;
            param2 = result2;
            string reply;
            bool retVal = Transaction(query, out reply);
            while (retVal)
            {
                try
                {
                    if (reply != "")
                    {
                        string[] parms = reply.Split(',');
                        if (parms.GetUpperBound(0) >= 1)
                        {
                            param1 = float.Parse(parms[0], System.Globalization.NumberFormatInfo.InvariantInfo);
                            param2 = float.Parse(parms[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (FormatException) { retVal = false; }
                catch (OverflowException) { retVal = false; }
                catch (ArgumentNullException) { retVal = false; }
                break;
            }   // if (Transaction(query, out reply) == true)

            return retVal;
        }   // GetParam(string query, out float param1, out float param2)
        /// <summary>
        /// "Infinity" is reported as 0 with success. Any fractional part is cut off, not rounded:
        /// "12.7" gives 12 and "-3.9" gives -3.
        /// </summary>
        public bool GetParam(string query, out int param)
        {
            param = 0;
            string reply;
            bool retVal = Transaction(query, out reply);
            while (retVal)
            {
                try
                {
                    if (reply == "Infinity")
                    {
                        param = 0;
                        retVal = true;
                    }
                    else if (reply != "")
                    {
                        // Not great parsing, but this is a compromise. Getting all Int32
                        // back as exponential loses a few digits of precision - which is 
                        // bad for serial numbers and calibration intervals, but these are
                        // kind of unlikely values to ask for.
                        int periodPos = reply.IndexOf('.');
                        if (periodPos >= 0)
                        {
                            reply = reply.Substring(0, periodPos);
                        }
                        retVal = Int32.TryParse(reply, out param);
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (FormatException) { retVal = false; }
                catch (OverflowException) { retVal = false; }
                catch (ArgumentNullException) { retVal = false; }
                break;
            }   // if (Transaction(query, out reply) == true)
            return retVal;
        }   // GetParam(string query, out int param)
        public bool GetParam(string query, out string param)
        {
            if (Transaction(query, out param))
            {
                return true;
            }
            return false;
        }
        public bool Transaction(string command, Stream stream, out string reply)
        {
            return Transaction(command, out reply);
        }
        /// <summary>
        /// Returns false with an empty reply when the port is not open. The while loop runs at most
        /// once. The worker method releases the mutex taken here. A mutex timeout is treated as a
        /// lost device: the port disconnects, the device is disposed and reply holds the timeout
        /// text.
        /// </summary>
        public virtual bool Transaction(string command, out string reply)
        {
            bool retVal = false;

            reply = "";
            while (IsOpen)
            {
                if (GetMutex())
                {
                    if (checksumMode == CheckSum.None)
                        retVal = TransactionChecksumZero(command, out reply);
                    else
                        retVal = TransactionChecksumNonZero(command, out reply);
                    break;
                }
                else
                {
                    reply = "Port transaction timeout.";
                    _connected = false;
                    if (device != null)
                    {
                        device.Dispose();
                        device = null;
                        usbInterface = null;
                    }
                    break;
                }
            }   // while (IsOpen)
            return retVal;
        }   // Transaction(string command, out string reply)
        /// <summary>
        /// Retries until success, disconnection, three timeouts, ten echo mismatches or the first
        /// port error. Each try drains stale input, sends the command and reads one line. With echo
        /// checking, the reply must begin with the command; the echo is removed, spaces are
        /// trimmed, and any further queued data is appended after a newline.
        /// </summary>
        private bool TransactionChecksumZero(string cmd, out string reply)
        {
            int timeouts = 0;
            int mismatches = 0;
            int portErrors = 0;
            bool success = false;

            reply = "";

            while (!success && IsOpen && timeouts < 3 && mismatches < 10 && portErrors == 0)
            {
                try
                {
                    // Read any lingering data from the input stream
                    this.readRemaining();
                    WriteLine(cmd);
                    reply = ReadLine();
                    if (this.expectEcho)
                    {
                        // Extract data packet from the answer, if present.
                        string checkString;
                        // For a NOTIFY command longer than seven characters whose reply has a '*'
                        // at index 7 or later, the echo is expected with '*' for every character
                        // after the seventh; for example, "NOTIFYA12" is matched against
                        // "NOTIFYA**".
                        if (cmd.Length > 7 && reply.IndexOf('*') >= 7 && cmd.ToUpper().StartsWith("NOTIFY"))
                        {
                            checkString = cmd.Substring(0, 7);
                            for (int i = 7; i < cmd.Length; i++)
                            {
                                checkString += "*";  //match all binary data
                            }
                        }
                        else
                        {
                            checkString = cmd;
                        }

                        if (reply.StartsWith(checkString))
                        {
                            reply = reply.Remove(0, checkString.Length);
                            reply = reply.Trim(' ');        // Remove leading and trailing spaces
                            _lastReply = DateTime.Now;
                            success = true;
                            string response = "";
                            bool allowLengthCheck = true;
                            // The first drain happens at once and ends the loop if nothing is
                            // queued; after data has been found, each further drain waits 100 ms,
                            // so the loop ends at the first 100 ms pause that brings nothing new.
                            do
                            {
                                if (!allowLengthCheck) System.Threading.Thread.Sleep(100);
                                response = this.readRemaining();
                                if (response != "")
                                {
                                    if (allowLengthCheck)
                                    {
                                        reply += Environment.NewLine;
                                        allowLengthCheck = false;
                                    }
                                    reply += response;
                                }
                            } while (response != "");
                        }
                        else
                        {
                            ++mismatches;  // Try again
                        }
                    }
                    else
                    {
                        // Doesn't work (won't detect out-of-sequence results) but better than nothing
                        success = true;
                        _lastReply = DateTime.Now;
                    }
                }
                catch (System.TimeoutException)
                {
                    ++timeouts;
                }
                catch (OverflowException)
                {
                    ++timeouts;
                }
                catch (ArgumentOutOfRangeException)
                {
                    ++timeouts;
                }
                catch (UnauthorizedAccessException)
                {
                    ++portErrors;
                }
                catch (System.IO.IOException)
                {
                    ++portErrors;
                }
            }
            // Pairs with the GetMutex in Transaction, so callers of this method must not release
            // it again.
            ReleaseMutex();
            return success;
        }   // private bool TransactionChecksumZero(string cmd, out string reply)
        /// <summary>
        /// Up to three attempts, each with a new sequence character, send the command with ":" plus
        /// that character and a checksum, then let ReadReply wait for the matching packet. Timeout
        /// and parse exceptions just move on to the next attempt, while access or I/O errors end
        /// the attempts. After a failure a resynchronisation burst is sent. Pending notifications
        /// are then delivered if no mutex acquisitions remain, and a detected sequence gap triggers
        /// a resend of the protocol command.
        /// </summary>
        private bool TransactionChecksumNonZero(string command, out string reply)
        {
            bool success = false;
            int retries = 0;
            string inputString;

            reply = "";
            protocolNestingLevel++;
            for (; !success && retries < 3; retries++)
            {
                // A fresh character per attempt means a late reply to an earlier attempt no longer
                // matches messageNumber and is dropped by ReadReply.
                this.incrementSequenceNumber(ref sequenceNumber);
                inputString = command + ":" + sequenceNumber.ToString();
                inputString = crc.AddChecksum(inputString);
                if (IsOpen)
                {
                    try
                    {
                        WriteLine(inputString);
                        success = ReadReply(inputString, out reply, sequenceNumber, ref unnotifiedNotifications);
                    }
                    catch (System.TimeoutException)
                    { }
                    catch (OverflowException)
                    { }
                    catch (ArgumentOutOfRangeException)
                    { }
                    catch (InvalidOperationException)
                    { }
                    catch (UnauthorizedAccessException)
                    {
                        retries = 3;
                    }
                    catch (System.IO.IOException)
                    {
                        retries = 3;
                    }
                }
            }
            if (!success)
            {
                // The communication may be out of sequence - attempt to fix it
                System.Threading.Thread.Sleep(100);
                // Sends a bare line, a plain "ialive", then an empty and an "ialive" command
                // framed with the last sequence character, and finally the plain sPROTOCOL command
                // for the current mode, 100 ms apart. Their replies are not read here and stay
                // queued for later reads; any mode not listed, including DigitSequence, gets
                // protocol 2.
                this.WriteLine("");
                System.Threading.Thread.Sleep(100);
                this.WriteLine("ialive");
                System.Threading.Thread.Sleep(100);
                inputString = "";
                inputString += String.Format(":{0}", sequenceNumber);
                inputString = crc.AddChecksum(inputString);
                WriteLine(inputString);
                System.Threading.Thread.Sleep(100);
                inputString = "ialive";
                inputString += String.Format(":{0}", sequenceNumber);
                inputString = crc.AddChecksum(inputString);
                WriteLine(inputString);
                System.Threading.Thread.Sleep(100);
                if (checksumMode == CheckSum.DigitOrLetterSequence)
                    WriteLine("sPROTOCOL=3");
                else if (checksumMode == CheckSum.Binary)
                    WriteLine("sPROTOCOL=4");
                else if (checksumMode == CheckSum.Compressed)
                    WriteLine("sPROTOCOL=5");
                else
                    WriteLine("sPROTOCOL=2");
            }
            // Released before delivery; because delivery also requires mutexCount to be zero, a
            // framed transaction nested inside Open or another holder of the mutex leaves its
            // notifications queued.
            ReleaseMutex();

            if (mutexCount == 0 && unnotifiedNotifications.Count > 0 && notifications != null)
            {
                List<NotificationDetails> toClient = null;
                lock (unnotifiedNotifications)
                {
                    // A handler that runs another transaction re-enters here with
                    // notificationNesting at 1, so its notifications stay queued instead of being
                    // delivered in a nested call.
                    if (notificationNesting == 0)
                    {
                        notificationNesting++;
                        toClient = new List<NotificationDetails>();
                        foreach (NotificationDetails nd in unnotifiedNotifications)
                        {
                            toClient.Add(nd);
                        }
                        unnotifiedNotifications.Clear();
                    }
                }
                if (toClient != null)
                {
                    // Subscribers run outside the list lock, so ReadReply can keep adding to the
                    // list while they run.
                    notifications(toClient);
                    notificationNesting--;
                }
            }
            // After a gap was seen, a successful framed transaction in Binary or Compressed mode
            // resends the mode's protocol command. The flag is cleared first because SendCommand
            // comes back into this method. The resend is skipped when the current command is
            // sPROTOCOL=3.
            if (success && previousTransactionFailed && this.checksumMode >= CheckSum.Binary)
            {
                previousTransactionFailed = false;
                if (command != "sPROTOCOL=3")
                {
                    if (checksumMode == CheckSum.Compressed)
                        SendCommand("sPROTOCOL=5");
                    else
                        SendCommand("sPROTOCOL=4");
                }
            }
            protocolNestingLevel--;
            return success;
        }   // private bool TransactionChecksumNonZero(string command, out string reply)
        /// <summary>
        /// Cycles '1' to '9' and then '0' in DigitSequence mode. In modes at or above
        /// DigitOrLetterSequence, '9' is followed by 'A' to 'Z', then 'a' to 'z', then '0', since
        /// ':', '[' and '{' are the characters that follow '9', 'Z' and 'z'.
        /// </summary>
        private void incrementSequenceNumber(ref char value)
        {
            value = (char)(value + 1);
            if (value == ':')
            {
                if (checksumMode >= CheckSum.DigitOrLetterSequence)
                {
                    value = 'A';
                    return;
                }
                value = '0';
            }
            else if (value == '[')
            {
                value = 'a';
            }
            else if (value == '{')
            {
                value = '0';
            }
        }
        /// <summary>
        /// Reads lines until one forms a valid packet, strips the echo and any leading colon, then
        /// checks the checksum. Notification packets are acknowledged, queued and skipped. A packet
        /// carrying messageNumber is accepted if it ends in "enotify" or "notsup", and ":resend"
        /// makes it resend the command. Invalid packets and checksum failures are answered with a
        /// nack. The loop stops on acceptance, disconnection, 1000 packets, or, when polling with
        /// an empty command, an empty queue.
        /// </summary>
        private bool ReadReply(string command, out string reply, char messageNumber, ref List<NotificationDetails> pending)
        {
            bool isAcceptable = false;
            int attempts = 0;
            while (true)
            {
                StringBuilder linebuf = new StringBuilder();
                int lineCount = 0;
                bool previousEol = false;
                bool last;
                do
                {
                    reply = ReadLine(out last);
                    // A newline is put between two lines only when the earlier one ended with CR
                    // LF, so lines split at a NUL are joined directly.
                    if (previousEol)
                        linebuf.Append(Environment.NewLine);
                    previousEol = last;
                    linebuf.Append(reply);
                    lineCount++;
                }
                while (!ValidPacket(reply) && lineCount < 10000 && connected);
                if (lineCount > 1)
                {
                    reply = linebuf.ToString();
                }
                lastReply = System.DateTime.Now;
                // command here is the full framed text, so the echo of the sequence character and
                // checksum is removed along with the command.
                if (reply.StartsWith(command))
                {
                    // Trim answer packet to eliminate the response echo
                    reply = reply.Remove(0, command.Length);
                    reply = reply.Trim(' ');   // Remove leading and trailing spaces
                }
                if (reply.StartsWith(":"))
                {
                    // Trim answer packet to eliminate bogus colon (sometimes happens after a checkcode syncing operation)
                    reply = reply.Substring(1);
                }
                if (ValidPacket(reply))
                {
                    // Read before the suffix is removed: the third-from-last character is the
                    // sequence character that ValidPacket checked.
                    char replyNumber = reply[reply.Length - 3];
                    if (crc.VerifyChecksum(reply))
                    {
                        // Removes the last four characters, which ValidPacket checks as a colon,
                        // the sequence character and two hex digits.
                        reply = reply.Substring(0, reply.Length - 4);
                        if (reply.EndsWith("extnotify") || (reply.EndsWith("notify") && !reply.EndsWith("enotify")) || (reply.EndsWith("notifytext") && !reply.EndsWith("extnotifytext")))
                        {
                            // The acknowledgement echoes the packet's own sequence character, not
                            // messageNumber, so the device knows which notification arrived.
                            string ack = "enotifyack:";
                            ack += replyNumber.ToString();
                            ack = crc.AddChecksum(ack);
                            WriteLine(ack);
                            // The last remaining character is kept as the notification kind, and
                            // the last three characters are then dropped from the text.
                            char ch = reply[reply.Length - 1];
                            reply = reply.Substring(0, reply.Length - 3);
                            if (checksumMode == CheckSum.Compressed)
                            {
                                reply = LZO.Decompress(reply);
                            }
                            if (this.notifications != null)
                            {
                                NotificationDetails details = new NotificationDetails(ch, reply, this.checksumMode);
                                if (checksumMode >= CheckSum.Binary)
                                {
                                    string[] sep = new string[] { Environment.NewLine };
                                    string[] parts = details.text.Split(sep, StringSplitOptions.None);
                                    long ticks;
                                    // Trim the timestamp, which always starts the text
                                    if (parts.GetUpperBound(0) > 0 && Int64.TryParse(parts[0], System.Globalization.NumberStyles.HexNumber, null, out ticks))
                                    {
                                        if (this.UseChecksums >= CheckSum.Binary)
                                        {
                                            details.sent = new DateTime(ticks * 10000L, DateTimeKind.Utc);
                                        }
                                        else
                                        {
                                            details.sent = new DateTime(ticks * 10000000L, DateTimeKind.Utc);
                                        }
                                        details.text = details.text.Substring(parts[0].Length + 2);
                                    }
                                    // Track the notification sequence number to detect lost notifications
                                    int start = reply.IndexOf("mtickseq=");
                                    if (start != -1)
                                    {
                                        int end = reply.IndexOf(Environment.NewLine, start);
                                        uint value;
                                        // start + 9 skips "mtickseq=", so the parsed text begins at
                                        // the number whenever that tag is present.
                                        if (end != -1 && uint.TryParse(reply.Substring(start + 9, end - start - 9), out value))
                                        {
                                            // A match advances the expected value, and a 1
                                            // restarts counting at 2. Any other value marks a gap
                                            // without changing the expectation: with 5 expected,
                                            // receiving 7 sets previousTransactionFailed and 5 is
                                            // still expected.
                                            if (value == expectedNewDataSequence)
                                            {
                                                expectedNewDataSequence++;
                                            }
                                            else if (value == 1)
                                            {
                                                expectedNewDataSequence = value + 1;
                                            }
                                            else if (value != expectedNewDataSequence)
                                            {
                                               previousTransactionFailed = true;
                                            }
                                        }
                                    }
                                }
                                // pending is the same list as unnotifiedNotifications, and
                                // delivery copies and clears it under this lock.
                                lock (pending)
                                {
                                    pending.Add(details);
                                }
                            }
                        }
                        else if (reply.EndsWith("extnotifytext"))
                        {
                            string ack = "enotifyack:";
                            ack += replyNumber.ToString();
                            ack = crc.AddChecksum(ack);
                            WriteLine(ack);
                            reply = reply.Substring(0, reply.Length - 3);
                            if (checksumMode == CheckSum.Compressed)
                            {
                                reply = LZO.Decompress(reply);
                            }
                            if (this.notifications != null)
                            {
                                string[] sep = new string[] { Environment.NewLine };
                                string[] lines = reply.Split(sep, StringSplitOptions.None);
                                foreach (string line in lines)
                                {
                                    NotificationDetails info = new NotificationDetails('T', line, this.checksumMode);
                                    string[] timeAndLevel = info.text.Split(',');
                                    long ticks;
                                    int level;
                                    if (timeAndLevel.GetUpperBound(0) > 1 && Int64.TryParse(timeAndLevel[0], System.Globalization.NumberStyles.HexNumber, null, out ticks) && Int32.TryParse(timeAndLevel[1], out level))
                                    {
                                        if (this.UseChecksums >= CheckSum.Binary)
                                        {
                                            info.sent = new DateTime(ticks * 10000L, DateTimeKind.Utc);
                                        }
                                        else if (this.UseChecksums > CheckSum.DigitOrLetterSequence)
                                        {
                                            info.sent = new DateTime(ticks * 10000000L, DateTimeKind.Utc);
                                        }
                                        info.level = (NotificationDetails.Level)level;
                                        info.text = info.text.Substring(timeAndLevel[0].Length + timeAndLevel[1].Length + 2);
                                    }
                                    lock (pending)
                                    {
                                        pending.Add(info);
                                    }
                                }
                            }
                        }
                        else if (replyNumber == messageNumber)
                        {
                            // The framed command is written again and reading continues without
                            // counting this as an accepted reply.
                            if (reply == ":resend")
                            {
                                WriteLine(command);
                            }
                            else if (reply.EndsWith("enotify"))
                            {
                                reply = reply.Substring(0, reply.Length - 3);
                                if (checksumMode == CheckSum.Compressed)
                                {
                                    reply = LZO.Decompress(reply);
                                }
                                isAcceptable = true;
                            }
                            else if (reply.EndsWith("notsup"))
                            {
                                reply = reply.Substring(0, reply.Length - 2);
                                isAcceptable = true;
                            }
                        }
                        else
                            isAcceptable = false;
                    }
                    else
                    {
                        // The nack carries the expected message number, so the device can repeat
                        // the reply that failed the checksum check.
                        string nack = String.Format("enotifynack:{0}", messageNumber);
                        nack = crc.AddChecksum(nack);
                        WriteLine(nack);
                    }
                }
                else
                {
                    string nack = String.Format("enotifynack:{0}", messageNumber);
                    nack = crc.AddChecksum(nack);
                    WriteLine(nack);
                }
                attempts++;
                if (isAcceptable || !this.connected) { break; }
                if (attempts >= 1000) { break; }
                // When polling for notifications with an empty command, reading stops as soon as
                // no more bytes are queued; an empty command also matches the echo check above and
                // removes nothing.
                if (command == "" && newDataAvailable == false) { break; }
            }
            return isAcceptable;
        }
        /// <summary>
        /// Checks only the shape of the tail: '!' six from the end, ':' four from the end, then a
        /// letter or digit and two uppercase hex digits. For example, "x!ab:5C3" passes, while
        /// anything of five characters or fewer fails.
        /// </summary>
        private bool ValidPacket(string packet)
        {
            int i = packet.Length;
            if (i <= 5 || packet[i - 6] != '!')
            {
                return false;
            }
            if (packet[i - 4] != ':' || !Char.IsLetterOrDigit(packet[i - 3]))
            {
                return false;
            }
            bool highDigit = Char.IsDigit(packet[i - 2]) || (packet[i - 2] >= 'A' && packet[i - 2] <= 'F');
            bool lowDigit = Char.IsDigit(packet[i - 1]) || (packet[i - 1] >= 'A' && packet[i - 1] <= 'F');
            return highDigit && lowDigit;
        }
        /// <summary>
        /// Polls for notifications outside transactions, only in checksum modes and only while no
        /// framed transaction is running. Queued packets are read with an empty command and a NUL
        /// message number, which ValidPacket never allows as a sequence character, so no reply is
        /// accepted and only notifications are collected. The collected notifications are then
        /// delivered, and a detected gap is resynchronised. The while loop runs at most once.
        /// </summary>
        public void CheckNotifications()
        {
            while (this.checksumMode != CheckSum.None && protocolNestingLevel == 0)
            {
                if (GetMutex())
                {
                    if (newDataAvailable)
                    {
                        try
                        {
                            string reply;
                            ReadReply("", out reply, '\0', ref unnotifiedNotifications);
                        }
                        catch (System.TimeoutException)
                        {
                            // Just means there was no notification data available
                        }
                    }
                    ReleaseMutex();
                }
                if (mutexCount == 0 && unnotifiedNotifications.Count > 0 && notifications != null)
                {
                    List<NotificationDetails> toClient = null;
                    lock (unnotifiedNotifications)
                    {
                        if (notificationNesting == 0)
                        {
                            notificationNesting++;
                            toClient = new List<NotificationDetails>();
                            foreach (NotificationDetails nd in unnotifiedNotifications)
                            {
                                toClient.Add(nd);
                            }
                            unnotifiedNotifications.Clear();
                        }
                    }
                    if (toClient != null)
                    {
                        notifications(toClient);
                        notificationNesting--;
                    }
                }
                // Resends the protocol command outside a transaction, so the next notification
                // with an mtickseq value is compared against the same expected value.
                if (previousTransactionFailed && checksumMode >= CheckSum.Binary)
                {
                    previousTransactionFailed = false;
                    if (checksumMode == CheckSum.Compressed)
                        SendCommand("sPROTOCOL=5");
                    else
                        SendCommand("sPROTOCOL=4");
                }
                break;
            }
        }
    }
}

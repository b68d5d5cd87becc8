/*
 * Wraps a serial port to run command-and-reply exchanges with a device, either in a plain mode
 * that checks the echoed command or in a framed mode that appends a sequence character and
 * checksum to every line. Command exchanges funnel through Transaction, which takes a reentrant
 * mutex and hands off to the plain or framed path, and each path releases that mutex in its own
 * finally block. The framed path also acknowledges unsolicited notification and trace lines and
 * collects them into a shared list. Subscribers receive that list once no thread holds the mutex.
 * Checksum mode, pacing, echo and length settings are shared fields read by every exchange.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;

namespace CommsLibrary
{
    /// <summary>
    /// Open, Close, BaudRate, ReadBufferSize and ReadExisting hide the SerialPort members rather
    /// than override them, so calls made through a SerialPort reference reach the base versions and
    /// skip the mutex, counter resets and checksum shutdown done here.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SerialCom : SerialPort
    {
        /// <summary>
        /// Receives a human-readable error message; it is raised only when a subscriber is
        /// attached, after the failure has been recorded and before the method retries or returns
        /// false.
        /// </summary>
        public delegate void OnErrorDelegate(string error);

        /// <summary>
        /// Framed lines end in a four-character trailer made of this separator, a sequence
        /// character and two uppercase hex digits; HasChecksum checks for that shape and
        /// TransCheckReceive strips it before looking at the suffixes below.
        /// </summary>
        const string SEQUENCE_NUMBER_SEPARATOR = ":";
        const string LINE_SEPARATOR = "\r\n";
        const string LEADING_NEWLINE = "\n";
        const string DATA_SEQUENCE_TAG = "SEQ=";
        /// <summary>
        /// Suffixes that mark unsolicited notifications; the letter after '!' becomes the
        /// notification type and the whole three-character suffix is removed before the text is
        /// stored.
        /// </summary>
        const string NOTIFICATION_SUFFIX_NOTE = ",!N";
        const string NOTIFICATION_SUFFIX_WARNING = ",!W";
        const string NOTIFICATION_SUFFIX_ERROR = ",!E";
        const string TRACE_SUFFIX = ",!T";
        const string COMPRESSED_REPLY_SUFFIX = ",!Z";
        /// <summary>
        /// Marks an ordinary reply to the current command; unlike the suffixes above it has no
        /// leading comma, so only two characters are removed.
        /// </summary>
        const string REPLY_SUFFIX = "!R";
        /// <summary>
        /// ACK and NAK are sent as the prefix plus one sequence character and then passed through
        /// AddChecksum; the ACK carries the received line's sequence, the NAK the sequence this
        /// side is waiting for.
        /// </summary>
        const string ACK_PREFIX = "!A";
        const string NAK_PREFIX = "!N";
        /// <summary>
        /// A reply whose whole body equals this, with the expected sequence, makes
        /// TransCheckReceive write the same framed command again and keep reading.
        /// </summary>
        const string RESEND_REQUEST = "!?";

        private DateTime _lastQuery = DateTime.Now;    // set in Transaction when a command is sent
        /// <summary>
        /// Both transaction paths subtract this from the current time to enforce
        /// minTimeBetweenQueries before the next write; WriteCom stamps it.
        /// </summary>
        public DateTime lastQuery
        {
            get
            {
                return _lastQuery;
            }
            set
            {
                _lastQuery = value;
            }
        }

        private DateTime _lastReply = DateTime.Now;    // set in Transaction when a reply is received
        /// <summary>
        /// Refreshed when an echo matches, when a framed line is read, and whenever ReadReplyLine
        /// ends on a byte other than NUL.
        /// </summary>
        public DateTime lastReply
        {
            get
            {
                return _lastReply;
            }
            set
            {
                _lastReply = value;
            }
        }
       
        private int _mutexTimeout = 5000;
        /// <summary>
        /// Milliseconds GetMutex waits per attempt; Open raises it to DefaultMutexTimeout when that
        /// is larger but never lowers it.
        /// </summary>
        public int MutexTimeout
        {
            get
            {
                return _mutexTimeout;
            }
            set
            {
                _mutexTimeout = value;
            }
        }

        private int _defaultMutexTimeout = 5000;
        /// <summary>
        /// Read-only; starts at 5000 ms and Open only raises it to 96,000,000 / BaudRate, so it
        /// keeps the largest value reached across opens.
        /// </summary>
        public int DefaultMutexTimeout
        {
            get
            {
                return _defaultMutexTimeout;
            }
        }

        /// <summary>
        /// A System.Threading.Mutex is owned per thread and can be acquired again by its owner.
        /// Nested calls depend on this, for example Close holding it while UseChecksums runs
        /// Transactions that acquire it again. Each acquisition needs one matching ReleaseMutex.
        /// </summary>
        private Mutex gMutex = new Mutex();


        // Settings that may be modified after this object is constructed, but before Open is called
        public int minTimeBetweenQueries;
        /// <summary>
        /// When true, the plain path requires the reply to start with the sent command and strips
        /// it, and ReadBinaryLine looks for the echo first; the framed path strips a leading echo
        /// whenever one is present.
        /// </summary>
        public bool expectEcho = true;
        /// <summary>
        /// Milliseconds slept after each character in WriteSlowly; zero sends the whole command in
        /// one write.
        /// </summary>
        public int delayBetweenBytes;
        /// <summary>
        /// Pause before the first drain of trailing data after a matched echo in plain mode; later
        /// drains wait a fixed 100 ms.
        /// </summary>
        public int delayBeforeRead;
        /// <summary>
        /// Upper limit on plain-mode reply length; zero means no limit.
        /// </summary>
        public int maxReplyLength;
        /// <summary>
        /// Next value expected after SEQ= in a notification; Open and every change of UseChecksums
        /// reset it to 1.
        /// </summary>
        public uint expectedNewDataSequence = 1;
        /// <summary>
        /// Number of mutex acquisitions currently held, counting nested ones; notifications are
        /// delivered only when it is back to zero.
        /// </summary>
        int numThreads = 0;
        /// <summary>
        /// When set, a plain-mode EKEEP whose first reply line is neither "none" nor an err:EKEEP
        /// error has a second line read and discarded.
        /// </summary>
        public bool expectHandshake;
        /// <summary>
        /// In plain mode after a matched echo, sendTwoNewlines writes an extra empty line and uses
        /// its echo as the reply, and readTwoNewlines reads one more line and uses that as the
        /// reply.
        /// </summary>
        public bool sendTwoNewlines = false;
        public bool readTwoNewlines = false;
        /// <summary>
        /// Only the framed path applies this, upper-casing the command before the sequence and
        /// checksum are added; Close resets it to false.
        /// </summary>
        public bool sendUppercase = false;

        public event OnErrorDelegate onError;

        /// <summary>
        /// Created on the first change of UseChecksums and reused afterwards; framed sends, ACKs
        /// and NAKs all call it, and nUseChecksums can only leave None through that setter.
        /// </summary>
        private CRC8 nChksum;
        /// <summary>
        /// Counts framed transactions in progress, changed with Interlocked, so CheckNotifications
        /// stays out while any thread is waiting for a framed reply.
        /// </summary>
        int transMsgCount = 0;
        /// <summary>
        /// Set to 1 while a copied batch of notifications is being delivered, so a second thread
        /// reaching the dispatch code at the same time skips it and leaves new items queued.
        /// </summary>
        int notificationDispatchCount = 0;

        /// <summary>
        /// Statistics reported by ErrorRate and zeroed by Open: received counts each plain-mode
        /// send attempt, responded counts timeouts, dropped counts echo mismatches and cardError
        /// counts overflow, range, access and I/O failures.
        /// </summary>
        uint receivedElementCount;
        uint respondedElementCount;
        uint droppedElementCount;
        uint cardErrorCount;

        /// <summary>
        /// Current framing mode; the code compares it with &gt;= against DigitOrLetterSequence and
        /// Binary, so behaviour depends on the declaration order of the CheckSum values.
        /// </summary>
        CheckSum nUseChecksums = CheckSum.None;
        public CheckSum UseChecksums
        {
            get
            {
                return nUseChecksums;
            }
            set
            {
                // Assigning the current value does nothing and sends no commands.
                if (value != nUseChecksums)
                {
                    // Each change restarts the expected SEQ= count at 1, even when the device then
                    // rejects the new mode.
                    const int checkSumExpectedSequenceNumber = 1;
                    expectedNewDataSequence = checkSumExpectedSequenceNumber;
                    if (nChksum == null)
                    {
                        nChksum = new CRC8();
                    }
                    bool useCheckSum = false;
                    string returnValue;
                    if (value == CheckSum.DigitSequence)
                    {
                        // The ECHECK request goes out with the framing of the mode in force before
                        // the change. The switch counts only if the exchange succeeded and the
                        // reply contains no lowercase "echeck". Only then is nUseChecksums
                        // changed, so EECHO 0 is already framed in the new mode.
                        useCheckSum = Transaction("ECHECK 0,1,1", out returnValue);
                        if (useCheckSum && returnValue.IndexOf("echeck") < 0)
                        {
                            nUseChecksums = value;
                            SendCommand("EECHO 0");
                        }
                        // On rejection the previous mode stays in effect rather than dropping to
                        // None.
                        return;    // return without set to CheckSum.None
                    }
                    else if (value == CheckSum.DigitOrLetterSequence)
                    {
                        // Same handshake as above with different ECHECK arguments; in this mode
                        // and any mode ordered after it, the sequence character runs through
                        // letters as well as digits.
                        useCheckSum = Transaction("ECHECK 1,1,1", out returnValue);
                        if (useCheckSum && returnValue.IndexOf("echeck") < 0)
                        {
                            nUseChecksums = value;
                            SendCommand("EECHO 0");
                        }
                        return;    // return without set to CheckSum.None
                    }
                    else if (value == CheckSum.Binary)
                    {
                        // Binary, and any mode ordered after it, also switches SetParam to hex
                        // float encoding and TransCheckReceive to timestamped notification
                        // parsing.
                        useCheckSum = Transaction("ECHECK 2", out returnValue);
                        if (useCheckSum && returnValue.IndexOf("echeck") < 0)
                        {
                            nUseChecksums = value;
                            SendCommand("EECHO 0");
                        }
                        return;    // return without set to CheckSum.None
                    }
                    else if (value == CheckSum.Compressed)
                    {
                        useCheckSum = Transaction("ECHECK 3", out returnValue);
                        if (useCheckSum && returnValue.IndexOf("echeck") < 0)
                        {
                            nUseChecksums = value;
                            SendCommand("EECHO 0");
                        }
                        return;    // return without set to CheckSum.None
                    }
                    else
                    {
                        string reply;
                        // Turning checksums off sends ECHECK 0 while the old framed mode is still
                        // set and ignores the result, so this side ends up in None even if the
                        // device does not answer.
                        bool result = Transaction("ECHECK 0", out reply);
                    }
                    nUseChecksums = CheckSum.None;
                    // Clearing the gap flag stops a later EKEEP request; EECHO 1 and EKEEP are
                    // then sent unframed because the mode is already None.
                    receivedNotification = false;
                    SendCommand("EECHO 1");
                    SendCommand("EKEEP");
                }
            }
        }   // UseChecksums property

        /// <summary>
        /// Backing field for notificationEvent; the dispatch code invokes it directly, and
        /// TransCheckReceive builds notification objects only while it is non-null.
        /// </summary>
        NotificationDelegate notificationNotificationDelegate = null;
        public event NotificationDelegate notificationEvent
        {
            add
            {
                // Facilitate Multi threading subscription handling in thread safe way
                NotificationDelegate handler = notificationNotificationDelegate;
                // CompareExchange stores newHandler only if the field still holds assumedValue; if
                // another thread changed it in between, the returned value differs and the loop
                // retries with the fresh delegate.
                NotificationDelegate assumedValue;
                do
                {
                    assumedValue = handler;
                    NotificationDelegate newHandler = (NotificationDelegate)Delegate.Combine(assumedValue, value);
                    handler = Interlocked.CompareExchange(ref notificationNotificationDelegate, newHandler, assumedValue);
                } while (handler != assumedValue);
            }

            remove
            {
                // Multi threading remove handling in thread safe way
                NotificationDelegate handler = notificationNotificationDelegate;
                NotificationDelegate assumedValue;
                do
                {
                    assumedValue = handler;
                    // When the last handler is removed the field becomes null, which stops
                    // TransCheckReceive from building and queueing notifications.
                    NotificationDelegate newHandler = (NotificationDelegate)Delegate.Remove(assumedValue, value);
                    handler = Interlocked.CompareExchange(ref notificationNotificationDelegate, newHandler, assumedValue);
                } while (handler != assumedValue);
            }
        }


        /// <summary>
        /// Last sequence character sent; the framed path advances it before every attempt, so the
        /// first framed command after construction carries '1'.
        /// </summary>
        char sequence = '0';
        /// <summary>
        /// Shared queue of parsed notifications and traces. TransCheckReceive fills it under a lock
        /// on the list itself, and the dispatch blocks empty it and hand subscribers a copy.
        /// </summary>
        private List<NotificationDetails> newNotifications = new List<NotificationDetails>();


        // Mono's ReadExisting waits ReadTimeout and throws on an empty buffer; .NET returns "".
        public new string ReadExisting() { return BytesToRead > 0 ? base.ReadExisting() : ""; }


        /// <summary>
        /// NewLine is a bare carriage return, so WriteLine ends commands with CR and ReadLine
        /// splits on CR, leaving any following LF at the start of the next read; reads and writes
        /// time out after two seconds.
        /// </summary>
        public SerialCom(string portName)
            : base(portName)
        {
            NewLine = "\r";
            ReadTimeout = 2000;
            WriteTimeout = 2000;
        }


        /// <summary>
        /// The base constructor has already run, so BaudRate is set while the port is closed and no
        /// reopen happens.
        /// </summary>
        public SerialCom(string portName, int baudRate)
            : this(portName)
        {
            BaudRate = baudRate;
        }


        /// <summary>
        /// Returns true when the mutex is held and the nesting count was raised; the caller then
        /// owes exactly one ReleaseMutex.
        /// </summary>
        public bool GetMutex()
        {
            bool success = false;
            try
            {
                int initialTimeout = _mutexTimeout;
                success = gMutex.WaitOne(_mutexTimeout);
                // initialTimeout is read just before the first wait, so a second wait happens only
                // when another thread raised _mutexTimeout during that wait, and it then uses the
                // new value.
                if (success == false && _mutexTimeout > initialTimeout)
                {
                    success = gMutex.WaitOne(_mutexTimeout);
                }
                if (success == true)
                {
                    numThreads++;
                }
            }
            catch (System.Threading.AbandonedMutexException)
            {
                // AbandonedMutexException means the previous owner thread ended while holding the
                // mutex and this thread now owns it; this branch closes the port, releases the
                // mutex and reports failure.
                Close();
                gMutex.ReleaseMutex();
            }
            return success;
        }


        /// <summary>
        /// Lowers the nesting count before releasing; Mutex.ReleaseMutex throws
        /// ApplicationException when the calling thread does not own the mutex.
        /// </summary>
        public void ReleaseMutex()
        {
            numThreads--;
            gMutex.ReleaseMutex();
        }


        /// <summary>
        /// Opening is skipped when the mutex cannot be obtained, and open failures from the base
        /// class are swallowed, so IsOpen is the only sign of whether it worked.
        /// </summary>
        public void Open()
        {
            bool mutex = GetMutex();
            if (mutex)
            {
                // Make _mutexTimeout longer for slower baudrates:
                int baudRateTimeout = 96000000 / BaudRate;
                // Worked values: at 9600 baud the scaled timeout is 10,000 ms, which replaces the
                // 5000 ms default; at 115,200 baud it is 833 ms and both timeouts stay as they
                // were.
                if (baudRateTimeout > _defaultMutexTimeout)
                {
                    _defaultMutexTimeout = baudRateTimeout;
                }
                if ( _defaultMutexTimeout > _mutexTimeout)
                {
                    _mutexTimeout = _defaultMutexTimeout;
                }
                try
                {
                    // Counters and the expected SEQ= value are reset before base.Open, so they
                    // restart even when opening then fails.
                    expectedNewDataSequence = 1;
                    receivedElementCount = 0;
                    respondedElementCount = 0;
                    droppedElementCount = 0;
                    cardErrorCount = 0;
                    base.Open();
                }
                catch (System.IO.IOException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                ReleaseMutex();
            }   // if(mutex) ... else, don't have mutex, so just return without opening the port
        }


        /// <summary>
        /// Like Open, this does nothing without the mutex. The checksum mode is turned off before
        /// the base port closes because that step sends commands and needs the open port. The
        /// reentrant mutex lets those nested Transactions run.
        /// </summary>
        public void Close()
        {
            bool mutex = GetMutex();
            if (mutex)
            {
                // Make sure if we turned ON encryption/checksums that we now turn it off
                UseChecksums = CheckSum.None;
                sendUppercase = false;
                try
                {
                    // Only I/O and access errors are swallowed here.
                    base.Close();
                }
                catch (System.IO.IOException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
                ReleaseMutex();
            }   // if(mutex) ... else, don't have mutex, so just return without closing the port
        }   // Close()


        /// <summary>
        /// Changing the rate on an open port closes and reopens it through the base class, so the
        /// mutex is not taken and the counters and checksum mode stay as they are.
        /// </summary>
        public new int BaudRate
        {
            get
            {
                return base.BaudRate;
            }

            set
            {
                if (IsOpen == false)
                {
                    base.BaudRate = value;
                }
                else
                {
                    base.Close();
                    base.BaudRate = value;
                    Thread.Sleep(200);	// Wait a little before calling Open
                    base.Open();
                }
            }
        }   // BaudRate


        /// <summary>
        /// SerialPort rejects changes to ReadBufferSize while open, so an open port is closed
        /// through the base class, resized and reopened, with no pause and without the mutex.
        /// </summary>
        public new int ReadBufferSize
        {
            get
            {
                return base.ReadBufferSize;
            }
            set
            {
                if (IsOpen == false)
                {
                    base.ReadBufferSize = value;
                }
                else
                {
                    base.Close();
                    base.ReadBufferSize = value;
                    base.Open();
                }
            }
        }   // ReadBufferSize


        /// <summary>
        /// Sends one character per Write with delayBetweenBytes ms after each; for example "AB"
        /// plus CR with a 5 ms delay makes three writes and about 15 ms of sleeping.
        /// </summary>
        private void WriteSlowly(string str)
        {
            if (delayBetweenBytes != 0)
            {
                foreach (char nextCharacter in str)
                {
                    Write(nextCharacter.ToString());
                    System.Threading.Thread.Sleep(delayBetweenBytes);
                }
            }
            else
            {
                // Just send the whole string if there is no delay:
                Write(str);
            }
        }   // WriteSlowly


        // Calling WriteCom does not guarantee that no other writes
        // happen while we are writing to the port. To do that it is up to the caller to
        // acquire the lock first.
        //
        private void WriteCom(string str)
        {
            if (IsOpen == true)
            {
                // lastQuery is stamped before the write, so pacing measures from the start of the
                // previous send; a closed port gets no write and no new stamp.
                lastQuery = DateTime.Now;
                if (delayBetweenBytes != 0)
                {
                    // NewLine is appended by hand because WriteSlowly uses Write, which adds no
                    // terminator.
                    WriteSlowly(str + NewLine);	// Send a slow command
                }
                else
                {
                    WriteLine(str);	// Send a non-slow command
                }
            }   // if(IsOpen == true)
        }   // WriteCom


        /// <summary>
        /// The reply text is discarded; the result only says whether the exchange, including the
        /// echo or sequence checks, succeeded.
        /// </summary>
        public bool SendCommand(string command)
        {
            string returnval;
            return Transaction(command, out returnval);
        }   // SendCommand


        /// <summary>
        /// GetParam sends the specified query to the reader and parses the reply as a float.
        /// The return value is true if the query and the parsing were successful.
        /// </summary>
        public bool GetParam(string query, out float param)
        {
            // param stays 0 whenever false is returned before parsing.
            param = 0;
            bool result;
            string reply;
            result = Transaction(query, out reply);
            if (result == true)
            {
                try
                {
                    // An empty reply counts as a failure and is reported; otherwise
                    // MyFloat.TryParse decides the result.
                    if (reply != "")
                    {
                        result = MyFloat.TryParse(reply, out param);
                    }
                    else
                    {
                        if (onError != null)
                        {
                            string errorMessage = "Command '" + query + "' received reply '" + reply + "'";
                            onError(errorMessage);
                        }
                        result = false;
                    }
                }
                catch (System.OverflowException)
                {
                    if (onError != null)
                    {
                        string errorMessage = "Float overflow for command '" + query + "' received reply '" + reply + "'";
                        onError(errorMessage);
                    }
                    result = false;
                }
                catch (System.ArgumentNullException)
                {
                    if (onError != null)
                    {
                        string errorMessage = "Unexpected response for command '" + query + "' received reply '" + reply + "'";
                        onError(errorMessage);
                    }
                    result = false;
                }
            }   // if(result == true)
            else
            {
                if (onError != null)
                {
                    // A failed exchange is reported with whatever reply text the transaction left,
                    // which may be empty or the mutex timeout text.
                    string errorMessage = "Configuration command '" + query + "' received reply '" + reply + "'";
                    onError(errorMessage);
                }
            }
            return (result);
        }   // GetParam


        /// <summary>
        /// SetParam sends a command to the reader in the standard format of
        ///                command=param
        /// and returns the result as a boolean.
        /// </summary>
        public bool SetParam(string cmd, float param, string format)
        {
            string reply;
            return SetParam(cmd, param, format, out reply);
        }   // SetParam


        /// <summary>
        /// SetParam sends a command to the reader in the standard format of
        ///                command=param
        /// and returns the result as a boolean.
        /// </summary>
        public bool SetParam(string cmd, float param, string format, out string reply)
        {
            StringBuilder sb = new StringBuilder();   // The actual command we'll send to the reader
            sb.Append(cmd);
            sb.Append('=');
            // Binary modes send non-integer values, or any value whose format is not "0", as "x"
            // followed by the float's raw bytes in hex, low byte first. Leading zero bytes are
            // omitted, and each byte is written as two digits. For example 1.5f (bytes 00 00 C0
            // 3F) is sent as "xC03F".
            if ((nUseChecksums >= CheckSum.Binary) && ((format != "0") || (Math.Round(param, 0) != param)))
            {
                byte[] bytes = BitConverter.GetBytes(param);
                sb.Append('x');
                if (bytes[0] != 0)
                {
                    sb.Append(bytes[0].ToString("X2"));
                }
                if (bytes[1] != 0 || bytes[0] != 0)
                {
                    sb.Append(bytes[1].ToString("X2"));
                }
                if (bytes[2] != 0 || bytes[1] != 0 || bytes[0] != 0)
                {
                    sb.Append(bytes[2].ToString("X2"));
                }
                // The high byte is always written, so -2.0f (bytes 00 00 00 C0) becomes "xC0" and
                // zero becomes "x00" when its format is not "0".
                sb.Append(bytes[3].ToString("X2"));
            }
            else
            {
                // Invariant culture keeps the decimal point as '.', for example 2.5 with format
                // "0.0" gives "2.5".
                sb.Append(param.ToString(format, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            bool success = Transaction(sb.ToString(), out reply);
            // An empty reply or "ok" counts as success. Any other reply must parse and format the
            // same as the requested value. With format "0.0" and param 2.5, a reply "2.50" gives
            // "2.5" and succeeds, while "2.4" fails.
            if (success == true && reply != "")
            {
                if (reply != "ok")
                {
                    double negotiatedValue;
                    if (MyDouble.TryParse(reply, out negotiatedValue))
                    {
                        success = negotiatedValue.ToString(format).CompareTo(param.ToString(format)) == 0;
                    }
                    else
                    {
                        success = false;
                    }
                }   // if(reply != "ok")
            }   // if(success == true)
            return success;
        }   // SetParam


        /// <summary>
        /// GetParam sends the specified command to the reader and expects a reply of the form 
        ///                float1,float2
        /// The return value is true if the query was successful. In this case, the
        /// outgoing parameters are assigned the floating point values of the returned parameters.
        /// </summary>
        public bool GetParam(string query, out float param1, out float param2)
        {
            // Both outputs stay 0 unless the whole reply parses; a failure on the first field
            // leaves param2 at 0 as well.
            param1 = 0;
            param2 = 0;
            bool result;
            string reply;
            result = Transaction(query, out reply);
            if (result == true)
            {
                try
                {
                    result = (reply != "");
                    if (result)
                    {
                        // At least two comma-separated fields are required and fields past the
                        // second are ignored: "1.5,2.25,9" yields 1.5 and 2.25, while "1.5" fails.
                        string[] list = reply.Split(',');
                        result = (list.GetUpperBound(0) >= 1);
                        if (result)
                        {
                            // float.Parse throws on bad text; the catches below turn
                            // FormatException and OverflowException into false without raising
                            // onError.
                            param1 = float.Parse(list[0], System.Globalization.NumberFormatInfo.InvariantInfo);
                            param2 = float.Parse(list[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                    }
                }
                catch (System.FormatException)
                {
                    result = false;
                }
                catch (System.OverflowException)
                {
                    result = false;
                }
                catch (System.ArgumentNullException)
                {
                    result = false;
                }
            }
            return result;
        }   // GetParam


        /// <summary>
        /// GetParam sends the specified command to the reader and expects a reply of the form 
        ///            Type=value
        /// The return value is true if the query was successful. In this case, the
        /// outgoing parameter is set to the integer value.
        /// </summary>
        public bool GetParam(string query, out int param)
        {
            param = 0;
            bool result;
            string reply;
            result = Transaction(query, out reply);
            if (result)
            {
                try
                {
                    // The all-ones hex reply maps to 0 and counts as success instead of being
                    // converted.
                    if (reply == "0xFFFFFFFF")
                    {
                        param = 0;
                        result = true;
                    }
                    else if (reply.StartsWith("0x"))
                    {
                        try
                        {
                            // Hex after the 0x prefix is read as a 32-bit value, so "0x1A" gives
                            // 26 and "0x80000000" gives int.MinValue.
                            param = Convert.ToInt32(reply.Substring(2).Trim(), 16);
                            result = true;
                        }
                        catch (Exception)
                        {
                            if (onError != null)
                            {
                                string errorMessage = "Hex conversion failed for command '" + query + "' received reply '" + reply + "'";
                                onError(errorMessage);
                            }
                            result = false;
                        }
                    }
                    else
                    {
                        if (reply != "")
                        {
                            // Decimals are cut, not rounded: "12.7" becomes "12" and parses to 12,
                            // and "-0.5" becomes "-0" and parses to 0.
                            int ptPos = reply.IndexOf('.');
                            if (ptPos >= 0)	// If the value had a decimal point...
                            {
                                reply = reply.Substring(0, ptPos);	// ...strip off the decimal point and the decimals
                            }
                            result = int.TryParse(reply, out param);
                        }
                        else
                        {
                            if (onError != null)
                            {
                                string errorMessage = "Unexpected response for command '" + query + "' received reply '" + reply + "'";
                                onError(errorMessage);
                            }
                            result = false;
                        }
                    }
                } catch (System.FormatException)
                    {
                    if (onError != null)
                    {
                        string errorMessage = "Integer parse failed for command '" + query + "' received reply '" + reply + "'";
                        onError(errorMessage);
                    }
                    result = false;
                } catch (System.OverflowException)
                {
                    if (onError != null)
                    {
                        string errorMessage = "Integer overflow for command '" + query + "' received reply '" + reply + "'";
                        onError(errorMessage);
                    }
                    result = false;
                } catch (System.ArgumentNullException)
                {
                    if (onError != null)
                    {
                        string errorMessage = "Null reply for command '" + query + "' received reply '" + reply + "'";
                        onError(errorMessage);
                    }
                    result = false;
                }
            }   // if(result == true)
            else
            {
                if (onError != null)
                {
                    string errorMessage = "General parameters query '" + query + "' received reply '" + reply + "'";
                    onError(errorMessage);
                }
            }
            return (result);
        }   // GetParam


        /// <summary>
        /// The raw reply is returned unchanged; only a failed exchange is reported.
        /// </summary>
        public bool GetParam(string query, out string param)
        {
            bool result = Transaction(query, out param);
            if (result == false)
            {
                if (onError != null)
                {
                    string errorMessage = "Configuration command '" + query + "' received response '" + param + "' that could not be parsed correctly";
                    onError(errorMessage);
                }
            }   // if(result == false)
            return result;
        }   // GetParam


        /// <summary>
        /// Virtual, so a subclass can replace it; SendCommand, every GetParam and SetParam, and the
        /// UseChecksums setter all call this overload.
        /// </summary>
        public virtual bool Transaction(string command, out string reply)
        {
            return (Transaction(command, null, out reply));
        }   // Transaction


        /// <summary>
        /// The mutex taken here is released inside Transaction_NonChecksum or Transaction_Checksum,
        /// not in this method, so any new branch after a successful GetMutex must release it too. A
        /// closed port returns false with an empty reply and no error event.
        /// </summary>
        public virtual bool Transaction(string command, Stream stream, out string reply)
        {
            bool returnVal = false;
            reply = "";
            bool open = IsOpen;
            if (open)
            {
                if (GetMutex())
                {
                    // The stream argument is used only in plain mode; framed mode ignores it and
                    // returns text.
                    if (UseChecksums == CheckSum.None)
                    {
                        returnVal = Transaction_NonChecksum(command, stream, out reply);
                    }
                    else
                    {
                        returnVal = Transaction_Checksum(command, out reply);
                    }
                }   // if (GetMutex())
                else
                {
                    // On mutex timeout the reply holds a fixed message and false is returned; the
                    // mutex is not held, so nothing is released.
                    reply = "Program Crash!  Serial Port Mutex Timed Out.";
                    if (onError != null)
                    {
                        string errorMessage = "Serial port mutex attempt for command '" + command + "' timed out";
                        onError(errorMessage);
                    }
                }   // else (GetMutex())
            }   // if(open == true)
            return (returnVal);
        }   // Transaction


        /// <summary>
        /// Tolerates up to 3 timeouts or 10 echo mismatches before giving up. Any access or I/O
        /// error ends the loop after the current pass. The loop also stops as soon as the port is
        /// closed.
        /// </summary>
        private bool Transaction_NonChecksum(string command, Stream returnData, out string reply)
        {
            int timeoutTries = 0;
            int mismatchTries = 0;
            int disconnects = 0;
            bool retVal = false;
            reply = "";
            try
            {
            while (retVal == false && IsOpen == true && timeoutTries < 3 && mismatchTries < 10 && disconnects == 0)	// Try up to 3 times to get the desired reply...
            {
                // Pacing example: with minTimeBetweenQueries 50 and the last send 20 ms ago the
                // thread sleeps 30 ms; a negative interval, such as after a clock change, skips
                // the sleep.
                TimeSpan commandInterval = DateTime.Now - lastQuery;
                int commandIntervalMsec = (int)commandInterval.TotalMilliseconds;
                if (commandIntervalMsec < minTimeBetweenQueries && commandIntervalMsec >= 0)
                {
                    System.Threading.Thread.Sleep(minTimeBetweenQueries - commandIntervalMsec);
                }
                try
                {
                    // Anything already waiting in the input buffer is read and thrown away so it
                    // cannot be taken as this command's echo.
                    int bytesIgnored = ReadExisting().Length;
                    WriteCom(command);
                    // Counts every send attempt, retries included, as the denominator of
                    // ErrorRate.
                    receivedElementCount++;
                    if (returnData == null)
                    {
                        // ReadLine returns the text up to the CR NewLine; with expectEcho set it
                        // is expected to start with the echoed command.
                        reply = ReadLine();
                        if (expectHandshake && command.Contains("EKEEP") && reply != "none" && reply.StartsWith("err:EKEEP") == false)
                        {
                            ReadLine();	// Ignore 2nd line of notification response
                        }
                    }
                    else			// Expect a binary reply
                    {
                        reply = ReadBinaryLine(command, returnData);
                    }
                    // A reply over maxReplyLength leaves retVal false without raising any retry
                    // counter, so the command is sent again on the next pass.
                    if ((maxReplyLength > 0) && (reply.Length > maxReplyLength))
                    {
                        if (onError != null)
                        {
                            onError("Reply too long");
                        }
                        retVal = false;
                    }
                    else if (expectEcho == true)
                    {
                        string compare;
                        // Worked example: for AMBIENT=abc (11 characters) and a reply with '*' at
                        // index 7 or later, compare becomes AMBIENT followed by four '*', one per
                        // character after the seventh. Each Insert lands at the current end of the
                        // string.
                        if ((command.Length > 7) && (reply.IndexOf('*') >= 7) && (command.ToUpper().StartsWith("AMBIENT")))
                        {
                            // The echo of this command masks the characters after the 7th with '*'
                            compare = command.Substring(0, 7);
                            for (int i = 7; i < command.Length; i++)
                            {
                                compare = compare.Insert(i, "*");
                            }
                        }
                        else
                        {
                            compare = command;
                        }
                        // A reply that does not start with the expected echo counts as a mismatch
                        // and the command is sent again.
                        if (reply.StartsWith(compare) == true)
                        {
                            reply = reply.Remove(0, compare.Length);
                            reply = reply.Trim(' ');
                            reply = reply.Trim('\r');
                            _lastReply = DateTime.Now;
                            if (sendTwoNewlines == true)
                            {
                                // An empty write sends only the CR terminator, and the line read
                                // back replaces the reply text.
                                WriteCom("");
                                reply = ReadLine();	// Skip 2nd echo
                            }
                            if (readTwoNewlines == true)
                            {
                                reply = ReadLine();	// Read 2nd echo
                            }
                            retVal = true;
                            // With a binary stream the data has already been written to it by
                            // ReadBinaryLine, so the text reply is emptied and only trailing bytes
                            // from the drain below remain.
                            if (returnData != null)
                            {
                                reply = "";
                            }
                            {
                                // After the first line, this drain keeps collecting whatever bytes
                                // arrive. It sleeps delayBeforeRead before the first read and 100
                                // ms before each later one. It stops at the first empty read or
                                // once the reply passes maxReplyLength.
                                bool firstTimeOut = true;
                                string temp = "";
                                do
                                {
                                    if (firstTimeOut == true)
                                    {
                                        if (delayBeforeRead > 0)
                                        {
                                            System.Threading.Thread.Sleep(delayBeforeRead);
                                        }

                                    }
                                    else
                                    {
                                        System.Threading.Thread.Sleep(100);
                                    }
                                    temp = ReadExisting();
                                    if (temp != "")
                                    {
                                        if (firstTimeOut == true)
                                        {
                                            // ReadLine consumed the CR that ended the first line,
                                            // so one is put back before the first extra chunk to
                                            // keep the line boundary in the reply.
                                            reply = reply + '\r';                            // Add the \r that was removed earlier
                                            firstTimeOut = false;
                                        }
                                        reply = reply + temp;
                                    }   // if (temp != "")
                                } while (temp != "" && (maxReplyLength == 0 || reply.Length <= maxReplyLength));
                            }
                            // A reply that grew too long while draining fails this attempt even
                            // though the echo matched.
                            if ((maxReplyLength > 0) && (reply.Length > maxReplyLength))
                            {
                                if (onError != null)
                                {
                                    onError("Reply too long");
                                }
                                retVal = false;
                            }
                        }   // if(reply.StartsWith(compare) == true)
                        else
                        {
                            mismatchTries++;
                            droppedElementCount++;
                            if (onError != null)
                            {
                                string errorMessage = "Reply did not match for '" + command + "' to get '" + reply + "'";
                                onError(errorMessage + "; mismatch errors: " + mismatchTries.ToString() + "; timeout errors: " + timeoutTries.ToString());
                            }
                        }   // else (reply.StartsWith(compare) == true)
                    }   // if(expectEcho == true)
                    else	// Command echoing is off
                    {
                        // Without echo checking, whatever line was read is accepted as the reply.
                        if (readTwoNewlines == true)
                        {
                            reply = ReadLine();   // Read 2nd newline
                        }
                        retVal = true;
                        _lastReply = DateTime.Now;
                        if (returnData != null)
                        {
                            reply = "";
                        }
                    }   // else expectEcho==true
                }   // try
                catch (System.TimeoutException)
                {
                    // A read or write timeout uses one of the 3 timeout tries and is tallied as
                    // responded in ErrorRate.
                    timeoutTries++;
                    respondedElementCount++;
                    if (onError != null)
                    {
                        string errorMessage = "Timeout while sending '" + command + "' to get '" + reply + "'";
                        onError(errorMessage + "; mismatch errors: " + mismatchTries.ToString() + "; timeout errors: " + timeoutTries.ToString());
                    }
                }   // catch (TimeoutException)
                catch (System.OverflowException)
                {
                    // Overflow and range errors use timeout tries like a timeout but are tallied
                    // as errors.
                    timeoutTries++;
                    cardErrorCount++;
                    if (onError != null)
                    {
                        string errorMessage = "Overflow while sending '" + command + "' to get '" + reply + "'";
                        onError(errorMessage + "; mismatch errors: " + mismatchTries.ToString() + "; timeout errors: " + timeoutTries.ToString());
                    }
                }   // catch (OverflowException)
                catch (System.ArgumentOutOfRangeException)
                {
                    timeoutTries++;
                    cardErrorCount++;
                    if (onError != null)
                    {
                        string errorMessage = "Timeout waiting on Serial Port while sending '" + command + "' to get '" + reply + "'";
                        onError(errorMessage + "; mismatch errors: " + mismatchTries.ToString() + "; timeout errors: " + timeoutTries.ToString());
                    }
                }   // catch (ArgumentOutOfRangeException)
                catch (System.UnauthorizedAccessException)
                {
                    // Access and I/O errors set disconnects, which ends the loop after this pass
                    // without closing the port.
                    cardErrorCount++;
                    disconnects++;
                    if (onError != null)
                    {
                        string errorMessage = "USB/Serial Port disconnected while sending '" + command + "' to get '" + reply + "'";
                        onError(errorMessage + "; mismatch errors: " + mismatchTries.ToString() + "; timeout errors: " + timeoutTries.ToString());
                    }
                }   // catch (UnauthorizedAccessException)
                catch (System.IO.IOException)
                {
                    cardErrorCount++;
                    disconnects++;
                    if (onError != null)
                    {
                        string errorMessage = "IO error while sending '" + command + "' to get '" + reply + "'";
                        onError(errorMessage + "; mismatch errors: " + mismatchTries.ToString() + "; timeout errors: " + timeoutTries.ToString());
                    }
                }   // catch (IOException)
            }   // while(retVal == false && IsOpen == true && timeoutTries < 3 ...)
            }
            finally
            {
            // Releases the acquisition taken in Transaction, including when an exception not
            // caught above escapes.
            ReleaseMutex();
            }
            return (retVal);
        }   // Transaction_NonChecksum


        /// <summary>
        /// Framed exchange: up to 3 attempts, each with a new sequence character and checksum. If
        /// all fail on a still-open port, commands are written to turn framing and keep-alive off
        /// on the device, though nUseChecksums on this side is left unchanged. After releasing the
        /// mutex it may deliver queued notifications and answer a SEQ= gap.
        /// </summary>
        private bool Transaction_Checksum(string command, out string reply)
        {
            bool retVal = false;
            reply = "";
            try
            {
                if (sendUppercase)
                {
                    command = command.ToUpper();
                }
                // Raised once before the first attempt and lowered just before returning, so
                // CheckNotifications stays out for the whole exchange, retries and dispatch
                // included.
                Interlocked.Increment(ref transMsgCount);    // even if retrying, count as one new message
                int retryCount;
                for (retryCount = 0; retVal == false && retryCount < 3; retryCount++)
                {
                    // Worked wrap: after '9' comes ':', which becomes 'A' in DigitOrLetterSequence
                    // or later modes and '0' otherwise; after 'Z' comes '[', mapped to 'a', and
                    // after 'z' comes '{', mapped back to '0'.
                    sequence++;
                    if (sequence == ':')
                    {
                        if (nUseChecksums >= CheckSum.DigitOrLetterSequence)
                        {
                            sequence = 'A';
                        }
                        else
                        {
                            sequence = '0';
                        }
                    }
                    else if (sequence == '[')
                    {
                        sequence = 'a';
                    }
                    else if (sequence == '{')
                    {
                        sequence = '0';
                    }
                    // The framed line is the command, ':' and the sequence character, with
                    // AddChecksum adding the checksum; for sequence '4' the command is followed by
                    // ":4" and its checksum.
                    string commandWithSeq = command + SEQUENCE_NUMBER_SEPARATOR;
                    commandWithSeq += sequence.ToString();
                    commandWithSeq = nChksum.AddChecksum(commandWithSeq);
                    TimeSpan intervalBetweenCommands = DateTime.Now - lastQuery;
                    int intervalBetweenCommandsInMsec = (int)intervalBetweenCommands.TotalMilliseconds;
                    if (intervalBetweenCommandsInMsec < minTimeBetweenQueries && intervalBetweenCommandsInMsec >= 0)
                    {
                        System.Threading.Thread.Sleep(minTimeBetweenQueries - intervalBetweenCommandsInMsec);
                    }
                    // A closed port still uses up an attempt and a sequence character but writes
                    // nothing.
                    if (IsOpen == true)
                    {
                        try
                        {
                            WriteCom(commandWithSeq);
                            // TransCheckReceive also ACKs and queues any notifications that arrive
                            // before the reply; timeouts and overflow or range errors simply move
                            // on to the next attempt.
                            retVal = TransCheckReceive(commandWithSeq, out reply, sequence, ref newNotifications);
                        }
                        catch (System.TimeoutException)
                        {
                        }
                        catch (System.OverflowException)
                        {
                        }
                        catch (System.ArgumentOutOfRangeException)
                        {
                        }
                        catch (System.UnauthorizedAccessException)
                        {
                            // Disconnect errors end the retry loop by forcing retryCount to its
                            // limit. They close the base port directly, which skips the mutex and
                            // the checksum shutdown in this class's Close.
                            retryCount = 3;
                            try
                            {
                                base.Close();
                            }
                            catch (System.IO.IOException)
                            {
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            retryCount = 3;
                            try
                            {
                                base.Close();
                            }
                            catch (System.IO.IOException)
                            {
                            }
                        }
                    }   // if(IsOpen == true)
                }   // for(retryCount = 0 ; retVal == false && retryCount < 3 ; retryCount++)
                // Recovery runs only when the port is still open, so it is skipped after a
                // disconnect closed it above.
                if (retVal == false && IsOpen == true)
                {
                    System.Threading.Thread.Sleep(100);
                    const string END_DISABLE_CHECKSUMS = "ECHECK 0;1;1";
                    const string DISABLE_KEEPALIVE = "EKEEP 0";
                    // Each of the two commands is sent bare first and then framed with the last
                    // sequence character and a checksum, 100 ms apart; no replies are read here.
                    WriteCom(END_DISABLE_CHECKSUMS);
                    System.Threading.Thread.Sleep(100);
                    WriteCom(DISABLE_KEEPALIVE);
                    System.Threading.Thread.Sleep(100);
                    string disableChecksums = END_DISABLE_CHECKSUMS;
                    disableChecksums += SEQUENCE_NUMBER_SEPARATOR;
                    disableChecksums += sequence.ToString();
                    disableChecksums = nChksum.AddChecksum(disableChecksums);
                    WriteCom(disableChecksums);
                    System.Threading.Thread.Sleep(100);
                    disableChecksums = DISABLE_KEEPALIVE;
                    disableChecksums += SEQUENCE_NUMBER_SEPARATOR;
                    disableChecksums += sequence.ToString();
                    disableChecksums = nChksum.AddChecksum(disableChecksums);
                    WriteCom(disableChecksums);
                    System.Threading.Thread.Sleep(100);
                    // The final bare command depends on the mode this side still holds.
                    if (nUseChecksums == CheckSum.DigitOrLetterSequence)
                    {
                        WriteCom("ECHECK 1;1");
                    }
                    else if (nUseChecksums == CheckSum.Binary)
                    {
                        WriteCom("EKEEP 2");
                    }
                    else if (nUseChecksums == CheckSum.Compressed)
                    {
                        WriteCom("EKEEP 3");
                    }
                    else
                    {
                        WriteCom("ECHECK 0");
                    }
                }   // if (retVal == false && IsOpen == true)
            }
            finally
            {
            ReleaseMutex();
            }
            // Delivery happens only when no thread holds the mutex, so a nested call, such as
            // CheckNotifications calling Transaction, leaves it to the outermost caller.
            if (numThreads == 0 && newNotifications.Count > 0 && notificationNotificationDelegate != null)
            {
                List<NotificationDetails> notificationsCopy = null;
                lock (newNotifications)
                {
                    // Under the list lock, only the first thread to arrive copies and clears the
                    // queue; the handlers then run outside that lock, so a handler that sends
                    // commands does not hold it.
                    if (notificationDispatchCount == 0)
                    {
                        notificationDispatchCount++;
                        // make a copy of the list
                        notificationsCopy = new List<NotificationDetails>();
                        foreach (NotificationDetails notification in newNotifications)
                        {
                            notificationsCopy.Add(notification);
                        }
                        newNotifications.Clear();
                    }
                }
                if (notificationsCopy != null)
                {
                    notificationNotificationDelegate(notificationsCopy);
                    notificationDispatchCount--;
                }
            }
            // A SEQ= gap seen in Binary or later modes is answered after a successful exchange
            // with EKEEP 3 in Compressed mode or EKEEP 2 otherwise, unless the command was a bare
            // EKEEP. The flag is cleared first so the nested SendCommand does not repeat the
            // request.
            if (retVal == true && receivedNotification == true && nUseChecksums >= CheckSum.Binary)
            {
                receivedNotification = false;
                if (command != "EKEEP")
                {
                    if (nUseChecksums == CheckSum.Compressed)
                    {
                        SendCommand("EKEEP 3");
                    }
                    else
                    {
                        SendCommand("EKEEP 2");
                    }
                }

            }
            Interlocked.Decrement(ref transMsgCount);
            return (retVal);
        }   // Transaction_Checksum


        /// <summary>
        /// Reads framed lines until one is the reply to command with expectedSequence.
        /// Notifications and traces met on the way are ACKed and queued, and lines with a bad or
        /// missing trailer are NAKed. Valid lines with another sequence are ignored. It gives up
        /// after 1000 lines, and with an empty command it stops once the input buffer is empty.
        /// </summary>
        private bool TransCheckReceive(string command, out string reply, char expectedSequence, ref List<NotificationDetails> notifications)
        {
            bool gotReply = false;
            int linesProcessed = 0;
            while (true)
            {
                StringBuilder fullReply = new StringBuilder();
                int lineCount = 0;
                bool previousEndedWithNewline = false;
                // One reply can span several physical lines: reading continues until a line ends
                // with a trailer of the right shape, up to 10000 lines, and CRLF is put back only
                // where the previous piece really ended with CRLF.
                do
                {
                    bool endedWithNewline;
                    reply = ReadReplyLine(out endedWithNewline);
                    if (previousEndedWithNewline)
                    {
                        fullReply.Append(LINE_SEPARATOR);
                    }
                    previousEndedWithNewline = endedWithNewline;
                    fullReply.Append(reply);
                    lineCount++;
                } while (!HasChecksum(reply) && lineCount < 10000 && IsOpen);
                // With a single line the joined text equals reply, so fullReply is used only when
                // there were several.
                if (lineCount > 1)
                {
                    reply = fullReply.ToString();
                }
                _lastReply = DateTime.Now;
                // If the reply starts with the framed command as sent, that echo is cut off.
                if (reply.StartsWith(command))
                {
                    reply = reply.Remove(0, command.Length);
                    reply = reply.Trim(' ');
                }
                // A single leading LF is removed before the trailer is examined.
                if (reply.StartsWith(LEADING_NEWLINE))
                {
                    reply = reply.Substring(1);
                }
                if (HasChecksum(reply))
                {
                    // The sequence character is third from the end, between ':' and the two
                    // checksum digits, and is read before the trailer is removed.
                    char replySequence = reply[reply.Length - 3];
                    if (nChksum.VerifyChecksum(reply))
                    {
                        // Removing four characters drops ':', the sequence and the checksum and
                        // leaves the '!' suffix at the end; "OK!R:3A7" becomes "OK!R".
                        reply = reply.Substring(0, reply.Length - 4);
                        if (reply.EndsWith(NOTIFICATION_SUFFIX_NOTE) || reply.EndsWith(NOTIFICATION_SUFFIX_WARNING) || reply.EndsWith(NOTIFICATION_SUFFIX_ERROR))
                        {
                            // Notifications are ACKed with their own sequence whether or not
                            // anyone is subscribed.
                            string ack = ACK_PREFIX;
                            ack += replySequence.ToString();
                            ack = nChksum.AddChecksum(ack);
                            WriteCom(ack);
                            // The type is the letter after '!', here N, W or E; the comma and
                            // suffix are then removed.
                            char notificationType = reply[reply.Length - 1];
                            reply = reply.Substring(0, reply.Length - 3);
                            if (nUseChecksums == CheckSum.Compressed)
                            {
                                // Decompression happens after the suffix is stripped and only in
                                // Compressed mode.
                                reply = LZO.Decompress(reply);
                            }
                            if (notificationNotificationDelegate != null)
                            {
                                NotificationDetails notification = new NotificationDetails(notificationType, reply, nUseChecksums);
                                // In Binary or later modes the first line is a hex millisecond
                                // timestamp. "3E8" is 1000 ms, stored as 10,000,000 ticks, which
                                // is one second after the start of the DateTime range in UTC. The
                                // timestamp and its CRLF are cut from the text.
                                if (UseChecksums >= CheckSum.Binary)
                                {
                                    int separatorIndex = notification.text.IndexOf(LINE_SEPARATOR);
                                    string timeText;
                                    if (separatorIndex >= 0)
                                    {
                                        timeText = notification.text.Substring(0, separatorIndex);
                                    }
                                    else
                                    {
                                        timeText = notification.text;
                                    }
                                    long sentTime;
                                    if (long.TryParse(timeText, System.Globalization.NumberStyles.HexNumber, null, out sentTime))
                                    {
                                        notification.sent = new DateTime(sentTime * 10000L, DateTimeKind.Utc);
                                        notification.text = notification.text.Substring(timeText.Length + 2);
                                    }
                                }
                                // SEQ= tracking reads the decompressed reply rather than
                                // notification.text and needs a CRLF after the number; without one
                                // the value is not checked.
                                int sequenceIndex = reply.IndexOf(DATA_SEQUENCE_TAG);
                                if (sequenceIndex != -1)
                                {
                                    int sequenceEnd = reply.IndexOf(LINE_SEPARATOR, sequenceIndex);
                                    uint dataSequence;
                                    if (sequenceEnd != -1 && uint.TryParse(reply.Substring(sequenceIndex + 4, sequenceEnd - sequenceIndex - 4), out dataSequence))
                                    {
                                        // With expectedNewDataSequence 5, SEQ=5 advances it to 6
                                        // and SEQ=1 restarts it at 2. SEQ=7 or SEQ=3 leaves it at
                                        // 5 and sets receivedNotification, which later triggers an
                                        // EKEEP request.
                                        if (dataSequence == expectedNewDataSequence)
                                        {
                                            expectedNewDataSequence++;
                                        }
                                        else if (dataSequence == 1)
                                        {
                                            expectedNewDataSequence = dataSequence + 1;
                                        }
                                        else
                                        {
                                            receivedNotification = true;
                                        }
                                    }
                                }
                                // Queued under the list lock because the dispatch blocks copy and
                                // clear the same list on other threads.
                                lock (notifications)
                                {
                                    notifications.Add(notification);
                                }
                            }
                        }
                        else if (reply.EndsWith(TRACE_SUFFIX))
                        {
                            // Traces are ACKed the same way as notifications.
                            string ack = ACK_PREFIX;
                            ack += replySequence.ToString();
                            ack = nChksum.AddChecksum(ack);
                            WriteCom(ack);
                            reply = reply.Substring(0, reply.Length - 3);
                            if (nUseChecksums == CheckSum.Compressed)
                            {
                                reply = LZO.Decompress(reply);
                            }
                            if (notificationNotificationDelegate != null)
                            {
                                string[] separators = new string[] { LINE_SEPARATOR };
                                // Each CRLF-separated line, empty ones included, becomes its own
                                // queued trace with type 'T'.
                                foreach (string line in reply.Split(separators, StringSplitOptions.None))
                                {
                                    NotificationDetails trace = new NotificationDetails('T', line, nUseChecksums);
                                    string[] fields = trace.text.Split(',');
                                    long sentTime;
                                    int level;
                                    // A line with at least three comma fields, a hex time and an
                                    // integer level is split up: "3E8,2,abc" gives level 2, text
                                    // "abc" and, in Binary or later modes, a sent time of 1000 ms.
                                    // Other lines are queued with their text as it is.
                                    if (fields.GetUpperBound(0) > 1 && long.TryParse(fields[0], System.Globalization.NumberStyles.HexNumber, null, out sentTime) && int.TryParse(fields[1], out level))
                                    {
                                        if (UseChecksums >= CheckSum.Binary)
                                        {
                                            trace.sent = new DateTime(sentTime * 10000L, DateTimeKind.Utc);
                                        }
                                        trace.level = (NotificationDetails.Level)level;
                                        trace.text = trace.text.Substring(fields[0].Length + fields[1].Length + 2);
                                    }
                                    lock (notifications)
                                    {
                                        notifications.Add(trace);
                                    }
                                }
                            }
                        }
                        else if (replySequence == expectedSequence)
                        {
                            // A resend request rewrites the same framed command with the same
                            // sequence, and the loop keeps reading.
                            if (reply == RESEND_REQUEST)
                            {
                                WriteCom(command);
                            }
                            else if (reply.EndsWith(COMPRESSED_REPLY_SUFFIX))
                            {
                                // The compressed-reply suffix is tested before the plain one;
                                // three characters are removed, and the body is decompressed only
                                // in Compressed mode.
                                reply = reply.Substring(0, reply.Length - 3);
                                if (nUseChecksums == CheckSum.Compressed)
                                {
                                    reply = LZO.Decompress(reply);
                                }
                                gotReply = true;
                            }
                            else if (reply.EndsWith(REPLY_SUFFIX))
                            {
                                reply = reply.Substring(0, reply.Length - 2);
                                gotReply = true;
                            }
                        }
                        else
                        {
                            // A valid line carrying a different sequence is ignored without a NAK;
                            // a matching line with no known suffix also leaves gotReply false.
                            gotReply = false;
                        }
                    }
                    else
                    {
                        // A failed checksum is NAKed with the sequence this side is waiting for,
                        // not the one in the line.
                        string nak = NAK_PREFIX;
                        nak += expectedSequence.ToString();
                        nak = nChksum.AddChecksum(nak);
                        WriteCom(nak);
                    }
                }
                else
                {
                    // Lines with no trailer of the right shape are NAKed the same way.
                    string nak = NAK_PREFIX;
                    nak += expectedSequence.ToString();
                    nak = nChksum.AddChecksum(nak);
                    WriteCom(nak);
                }
                linesProcessed++;
                if (gotReply || linesProcessed >= 1000)
                {
                    break;
                }
                // With an empty command, as in the poll from CheckNotifications, the loop ends
                // once nothing more is buffered; otherwise the next ReadByte waits up to
                // ReadTimeout.
                if (command == "" && BytesToRead <= 0)
                {
                    break;
                }
            }
            return gotReply;
        }   // TransCheckReceive


        /// <summary>
        /// Reads one line byte by byte with ReadByte, which throws TimeoutException after
        /// ReadTimeout with nothing to read; a NUL byte also ends the line.
        /// </summary>
        private string ReadReplyLine(out bool endedWithNewline)
        {
            StringBuilder line = new StringBuilder();
            char current = '\0';
            char previous = '\0';
            endedWithNewline = false;
            if (IsOpen)
            {
                if (UseChecksums == CheckSum.None)
                {
                    do
                    {
                        previous = current;
                        current = (char)ReadByte();
                        // Plain mode never keeps CR or LF. A ';' ends the line and is dropped
                        // unless the previous byte was 'p', in which case it is kept as ordinary
                        // text. For example "a;b" yields "a" and leaves "b" for the next call.
                        if (previous == 'p' || current != ';')
                        {
                            if (current != '\r' && current != '\n')
                            {
                                line.Append(current);
                            }
                        }
                        endedWithNewline = previous == '\r' && current == '\n';
                        if (endedWithNewline || (previous != 'p' && current == ';') || current == '\0')
                        {
                            break;
                        }
                    } while (IsOpen);
                }
                else
                {
                    // Framed mode keeps lone CR and LF inside the line, and only CRLF ends it. A
                    // CR is added one byte late, once the next byte shows it is not followed by
                    // LF, and a LF is added when the byte after it arrives. The bytes a, CR, b,
                    // CR, LF give a, CR, b.
                    while (true)
                    {
                        previous = current;
                        current = (char)ReadByte();
                        if (previous == '\r' && current != '\n')
                        {
                            line.Append(previous);
                        }
                        if (previous == '\n')
                        {
                            line.Append(previous);
                        }
                        if (current != '\r' && current != '\n')
                        {
                            line.Append(current);
                        }
                        endedWithNewline = previous == '\r' && current == '\n';
                        if (endedWithNewline || current == '\0' || !IsOpen)
                        {
                            break;
                        }
                    }
                }
            }
            // lastReply is refreshed only when the line ended on a byte other than NUL.
            if (current != '\0')
            {
                _lastReply = DateTime.Now;
            }
            return line.ToString();
        }   // ReadReplyLine


        /// <summary>
        /// Tests only the shape of the trailer, not the checksum value. It needs a length above 5,
        /// '!' six from the end, ':' four from the end, a letter or digit as sequence and two
        /// uppercase hex digits. "OK!R:3A7" passes and "OK!R:3a7" fails.
        /// </summary>
        private bool HasChecksum(string line)
        {
            int length = line.Length;
            if (length <= 5)
            {
                return false;
            }
            if (line[length - 6] != '!')
            {
                return false;
            }
            if (line[length - 4] != ':' || !char.IsLetterOrDigit(line[length - 3]))
            {
                return false;
            }
            char high = line[length - 2];
            if (!char.IsDigit(high) && (high < 'A' || high > 'F'))
            {
                return false;
            }
            char low = line[length - 1];
            return char.IsDigit(low) || (low >= 'A' && low <= 'F');
        }   // HasChecksum


        /// <summary>
        /// Set when a SEQ= value arrives out of order; cleared when the EKEEP request is sent or
        /// checksums are turned off.
        /// </summary>
        bool receivedNotification = false;

        /// <summary>
        /// Polls for unsolicited framed traffic. It does nothing in plain mode, while a framed
        /// transaction is in progress, when the mutex cannot be taken, or when no bytes are
        /// waiting. Afterwards it dispatches queued notifications and answers a SEQ= gap as
        /// Transaction_Checksum does.
        /// </summary>
        public void CheckNotifications()
        {
            if (UseChecksums != CheckSum.None)
            {
                if (transMsgCount != 0)
                {
                    // Don't interfere while a transaction is waiting for its reply
                    return;
                }
                if (GetMutex())
                {
                    try
                    {
                        // Below Binary the poll runs Transaction with an empty command, which
                        // sends an empty framed line with a new sequence; the nested mutex
                        // acquisition keeps numThreads above zero, so delivery is left to the
                        // block below.
                        if (BytesToRead > 0)
                        {
                            if (nUseChecksums < CheckSum.Binary)
                            {
                                string reply;
                                Transaction("", out reply);
                            }
                            else
                            {
                                string reply;
                                // Binary and later modes read without sending anything, passing
                                // NUL as the expected sequence; HasChecksum only accepts a letter
                                // or digit there, so no line counts as the reply and reading stops
                                // once the buffer is empty.
                                TransCheckReceive("", out reply, '\0', ref newNotifications);
                            }
                        }
                    }
                    catch (System.TimeoutException)
                    {
                        // Do nothing
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        // Disconnect errors close the base port directly, skipping the checksum
                        // shutdown.
                        try
                        {
                            base.Close();
                        }
                        catch (System.IO.IOException)
                        {
                        }
                    }
                    catch (System.IO.IOException)
                    {
                        try
                        {
                            base.Close();
                        }
                        catch (System.IO.IOException)
                        {
                        }
                    }
                    finally
                    {
                    ReleaseMutex();
                    }
                    if (numThreads == 0 && newNotifications.Count > 0 && notificationNotificationDelegate != null)
                    {
                        List<NotificationDetails> notificationsCopy = null;
                        lock (newNotifications)
                        {
                            if (notificationDispatchCount == 0)
                            {
                                notificationDispatchCount++;
                                // make a copy of the list
                                notificationsCopy = new List<NotificationDetails>();
                                foreach (NotificationDetails notification in newNotifications)
                                {
                                    notificationsCopy.Add(notification);
                                }
                                newNotifications.Clear();
                            }
                        }
                        if (notificationsCopy != null)
                        {
                            notificationNotificationDelegate(notificationsCopy);
                            notificationDispatchCount--;
                        }
                    }   // if (numThreads == 0 && newNotifications.Count > 0)
                    // Unlike Transaction_Checksum, this EKEEP request does not depend on a
                    // successful exchange or on the command sent.
                    if (receivedNotification == true && nUseChecksums >= CheckSum.Binary)
                    {
                        receivedNotification = false;
                        if (nUseChecksums == CheckSum.Compressed)
                        {
                            SendCommand("EKEEP 3");
                        }
                        else
                        {
                            SendCommand("EKEEP 2");
                        }
                    }
                }   // if(GetMutex())
            }   // if(UseChecksums != CheckSum.None)
        }   // CheckNotifications


        /// <summary>
        /// Reads one plain-mode reply into the stream, stopping at NewLine or once ReadTimeout ms
        /// have passed since the call; ReadChar can also throw TimeoutException, which the plain
        /// path counts as a timeout. The returned text includes the matched echo so the caller's
        /// echo check can run on it.
        /// </summary>
        private string ReadBinaryLine(string command, Stream returnData)
        {
            StringBuilder reply = new StringBuilder();
            DateTime now = DateTime.Now;
            DateTime end = now;
            TimeSpan elapsedTime;
            bool done = false;
            // While expectEcho is set, the leading characters are compared one by one with
            // command, and a full match ends the echo phase.
            bool echoAccumulated = expectEcho;
            bool nonEcho = false;
            int commandEchoIndex = 0;
            char lastChar = (char)0;
            do
            {
                char readChar = (char)ReadChar();
                if (echoAccumulated == true)
                {
                    if (readChar == command[commandEchoIndex])
                    {
                        commandEchoIndex++;
                        reply.Append(readChar);
                        if (commandEchoIndex == command.Length)
                        {
                            echoAccumulated = false;
                        }
                    }
                    else
                    {
                        // The first mismatching character ends the echo phase, is itself dropped
                        // and sets nonEcho; after that, characters still go into the returned text
                        // but no longer into the stream.
                        echoAccumulated = false;
                        nonEcho = true;
                    }
                }
                else     // Not an echo, received data we expect to save in stream
                {
                    // With the single-character NewLine set in the constructor, the first CR after
                    // the echo ends the read and is not stored.
                    if (readChar == NewLine[0])
                    {
                        if (NewLine.Length == 1)  // If newline is 1 character, just got the newline we expect
                        {
                            done = true;	// Got the readChar we wanted to see ... so stop reading!
                        }
                        else   // If newline is 2 characters, check if we just got the first part of the newline
                        {
                            // For a two-character NewLine, the first terminator character is held;
                            // if another first character arrives, the held one is flushed to both
                            // the text and the stream.
                            if (lastChar != (char)0)	// If lastChar was set, add it to the reply ..
                            {
                                reply.Append(lastChar);
                                returnData.WriteByte((byte)lastChar);		// ..and update the actual stream
                            }
                        }
                        lastChar = readChar;	// Wait to see if the next char is the 2nd part of the 2-character newline
                    }   // if (readChar == NewLine[0])
                    else if (NewLine.Length > 1 && readChar == NewLine[1])	// If newline is 2 chars and we just received char 2 of newline
                    {
                        if (lastChar == NewLine[0])	// If lastChar matches char 1 of the 2 char newline ...
                        {
                            done = true;	// ... we are done w/processing the response
                        }
                    }
                    else if (!(readChar == ' ' && (reply.Length == 0 || (expectEcho && reply.Length == command.Length))))
                    {
                        // Spaces are dropped at the very start and right after a full-length echo;
                        // other characters are kept and, unless nonEcho is set, written to the
                        // stream as their low byte.
                        reply.Append(readChar);
                        if (nonEcho == false)
                        {
                            returnData.WriteByte((byte)readChar);
                        }
                    }
                }   // else ... not an echo, received data we expect to save in stream
                // Elapsed time is measured from the start of the call, so a steady trickle of
                // characters still stops after ReadTimeout ms.
                end = DateTime.Now;
                elapsedTime = end - now;
            } while ((done == false) && (elapsedTime.TotalMilliseconds < ReadTimeout));
            return reply.ToString();
        }   // ReadBinaryLine


        /// <summary>
        /// Summarises the counters as text followed by an error percentage with three decimals.
        /// </summary>
        public string ErrorRate()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Rcv ");
            builder.Append(receivedElementCount);
            builder.Append("; Rsp ");
            builder.Append(respondedElementCount);
            builder.Append("; Drp ");
            builder.Append(droppedElementCount);
            builder.Append("; Err ");
            builder.Append(cardErrorCount);
            // The percentage is (responded + dropped + error) / received × 100: 2 timeouts, 1
            // mismatch and 1 error over 200 sends give 2.000%; before any send, the float division
            // by zero yields NaN or infinity instead of throwing.
            float errorPercent = (float)(respondedElementCount + droppedElementCount + cardErrorCount);
            errorPercent /= (float)receivedElementCount;
            errorPercent *= 100;
            builder.Append("; Err% ");
            builder.Append(errorPercent.ToString("F3"));	// Always three decimal places
            builder.Append('%');
            return (builder.ToString());
        }   // ErrorRate
    }
}

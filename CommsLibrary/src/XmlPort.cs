using System;
using System.Text;
using System.Threading;
using System.ServiceProcess;
using System.Management;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;

namespace CommsLibrary
{
    /// <summary>
    /// class the implements an Ethernet connection to a text Connection
    /// </summary>
    public class XmlPort : ISerial
    {
        // Public data members

        /// <summary>
        /// This is the internet hostname.
        /// if this data member is present it will be used in preference to the IPAddress
        /// for a connection, otherwise the IPAddress variable is used.
        /// </summary>
        public string hostname = "";
        /// <summary>
        /// This returns the prompt string sent down the line in response
        /// to a connection.  It is empty for host response
        /// </summary>
        public string promptText { get { return prompt; } }
        /// <summary>
        /// This returns a memory of the connection status of the port.
        /// </summary>
        public bool connected { get { return isConnected; } }
        /// <summary>
        /// This is the internet IP address used for the connection.
        /// see hostname for details on connection preference
        /// </summary>
        public string IPAddress 
        {   get { return ipAddress; }
            set { ipAddress = value; }
        }
        /// <summary>
        /// Returns true if data is available to be read
        /// </summary>
        public bool DataAvailable { get { return connected && stream.DataAvailable; } }

        /// <summary>
        /// The network stream of the open connection
        /// </summary>
        public NetworkStream stream;

        // some mutex methods ... prevent access to this stream by 2 different threads at the same time

        #region Concurrency protection methods

        /// <summary>
        /// get the guard mutex for access to the port .. to prevent 2 objects accessing stream at same time
        /// </summary>
        public bool GetMutex()
        {
            // Returns false when another thread still holds the port after
            // concurrencyProtectionTimeout ms (5000 by default). Every true result must be matched
            // by one ReleaseMutex on the same thread, because a Mutex is owned by the thread that
            // acquired it.
            return sync.WaitOne(concurrencyProtectionTimeout);
        }
        public void ReleaseMutex()
        {
            // Throws if the calling thread does not own the mutex, so call this only after
            // GetMutex returned true.
            sync.ReleaseMutex();
        }
        public int MutexTimeout
        {
            get { return concurrencyProtectionTimeout; }
            set { concurrencyProtectionTimeout = value; }
        }
        public int DefaultMutexTimeout { get { return defaultConcurrencyProtectionTimeout; } }

        #endregion

        #region Connection methods Open,Close

        /// <summary>
        /// This method attempts to setup an internet connection (TCP) to the given ip address and port.
        /// After a connection is established a handshake is exchanged with the device and the
        /// prompt it returns is saved.  If the prompt is recognised the protocol is selected and
        /// the connection is confirmed with a query, otherwise the port is closed again.
        /// </summary>
        public virtual void Open()
        {
            // avoid multiple opens on a port
            // and prevent 2 threads being tangled in amongst methods called in this instance of the
            // Port class at the same time
            if (connected) return; // this is assumed set by Open(), and reset by close()
            // GetMutex gives up after MutexTimeout ms; when it fails, Open returns without
            // connecting and never calls ReleaseMutex, since this thread does not own the mutex.
            if (!GetMutex()) return;
            try
            {
                if (hostname != "")
                    tcpClient = new TcpClient(hostname, port);
                else
                    tcpClient = new TcpClient(IPAddress, port);
                stream = tcpClient.GetStream();
                stream.WriteTimeout = ReadTimeout;
                // isConnected must be true before the handshake, because send and ReadLine do
                // nothing while connected is false.
                isConnected = true;

                // The handshake reply is read twice: once after "#isre" and once after the empty
                // line. A line starting with "isre?" needs one more empty line before the prompt
                // arrives.
                WriteLine("#isre");
                string line = ReadLine();
                WriteLine("");
                line = ReadLine();
                if (line.StartsWith("isre?"))
                {
                    WriteLine("");
                    line = ReadLine();
                }
                prompt = line.Trim();
                // Only the "SSPA" and "EXPA" prompts are accepted. Any other prompt closes the
                // port, so promptText still holds the rejected text afterwards.
                if (prompt == "SSPA" || prompt == "EXPA")
                {
                    WriteLine("#ISPE");
                    WriteLine("IsPaRs");
                    string lf;
                    // The connection counts as open only if a "#ISVe" query completes a full XML
                    // transaction. A failure leaves isConnected false without closing the socket.
                    isConnected = GetParam("#ISVe", out lf);
                }
                else
                {
                    isConnected = false;
                    Close();
                }
            }
            catch
            {
                // some problems with TCP/IP 
            }
            // This runs after the catch as well, so a TCP failure inside the try still releases
            // the mutex.
            ReleaseMutex();
        }

        /// <summary>
        /// If the incoming xml string has the standard xml SF6 idn header find the 
        /// sequence number and save it for use on next transaction.
        /// </summary>
        /// <param name="xml"></param>
        public virtual void ProcessXml(string xml)
        {
            // Leading whitespace or line-end characters left over from ReadLine would otherwise
            // stop the "<?xml " check from matching.
            xml = xml.TrimStart();
            if (xml.StartsWith("<?xml "))
            {
                try
                {
                    StringReader strReader = new StringReader(xml);
                    XmlReader xmlReader = XmlReader.Create(strReader);
                    // Accepts only a declaration, then an isSF6 element whose first child is
                    // SeqNo. Any other reply, such as a bare prompt, leaves lastIdnResponse and
                    // lastSeqNoReceived unchanged.
                    if (xmlReader.Read()
                        && xmlReader.NodeType == XmlNodeType.XmlDeclaration
                        && xmlReader.Name == "xml"
                        && xmlReader.Read()
                        && xmlReader.NodeType == XmlNodeType.Element
                        && xmlReader.Name == "isSF6"
                        && xmlReader.Read()
                        && xmlReader.NodeType == XmlNodeType.Element
                        && xmlReader.Name == "SeqNo")
                    {
                        lastIdnResponse = xml;
                        // A SeqNo that is not an integer throws here. That exception is not an
                        // XmlException, so the catch below does not stop it.
                        lastSeqNoReceived = xmlReader.ReadElementContentAsInt();
                    }
                    xmlReader.Close();
                    strReader.Close();
                    strReader.Dispose();
                }
                catch (XmlException)
                {
                }
            }
        }

        /// <summary>
        /// The actual send method across the TCP socket
        /// </summary>
        /// <param name="str"></param>
        void send(string str)
        {
            if (connected)
            {
                try
                {
                    // Each char is narrowed to one byte by keeping its low 8 bits, so only 8-bit
                    // characters are sent unchanged. For example, 'A' (65) becomes byte 65.
                    byte[] outBytes = new byte[str.Length];
                    for (int i = 0; i < str.Length; i++)
                        outBytes[i] = (byte)str[i];
                    stream.Write(outBytes, 0, str.Length);
                }
                catch (IOException)
                {
                    // A write failure closes the port, and every later send and ReadLine then does
                    // nothing.
                    Close();  // did not attempt to deal with this
                }
            }
        }


        /// <summary>
        /// This method writes a line to the open Connection
        /// followed by a carriage return.
        /// </summary>
        /// <param name="text"></param>
        public void WriteLine(string text)
        {
            send(text + "\r");
        }

        /// <summary>
        /// This method writes a single character to the port
        /// </summary>
        public void WriteByte(char ch)
        {
            send(ch.ToString() ?? "");
        }

        /// <summary>
        /// This method reads returned characters until a line end, a terminating ';',
        /// a null character or a timeout occurs. This method is
        /// thus designed primarily to see what the instrument returns to a specific query.
        /// 
        /// Unsolicited 
        /// An unsolicited prompt signals the end of line with no CR/LF: 'p' followed by
        /// one byte of unsolicited status code.
        /// A ';' following a 'p' is kept in the line and does not end it.
        /// </summary>
        /// <returns>the characters read</returns>
        public string ReadLine()
        {
            StringBuilder str = new StringBuilder();
            char ch = (char)0;
            char previousCh = (char)0;
            try
            {
                if (connected)
                {
                    while (true)
                    {
                        previousCh = ch;
                        ch = (char)ReadByte();
                        // The previous character is kept in previousCh so that the character after a 'p'
                        // is always appended, even when it is ';'. A ';' that comes after any
                        // other character ends the line and is dropped.
                        if (previousCh == 'p' || ch != ';')
                            str.Append(ch);
                        // The line ends on CR followed by LF, on an unescaped ';', or on a 0 byte.
                        // A 0 byte is also what ReadByte returns when the port is not connected.
                        // Both the CR and the LF stay in the returned text.
                        if (previousCh == '\r' && ch == '\n' || (previousCh != 'p' && ch ==';') || ch == 0x00)
                            break;
                    }
                }
                // lastReply is updated only if the last character read was non-zero, so a 0
                // terminator or a closed port leaves it unchanged.
                if (ch != 0)
                    lastReply = DateTime.Now;   // seen something ... record observed reply time
            }
            catch (System.TimeoutException)
            {
                // A timeout closes the port and returns whatever was read before it. Callers then
                // see connected as false.
                Close();
            }
            catch (IOException)
            {
                Close();
            }
            catch (InvalidOperationException)
            {
                Close();
            }
            return str.ToString();
        }

        /// <summary>
        /// Reads a single byte from the port.
        /// If the incoming port has no data available within the specified ReadTimeout 
        /// time, we throw a TimeoutException.  Returns 0 if the port is not connected.
        /// </summary>
        public int ReadByte()
        {
            DateTime start = DateTime.Now;
            TimeSpan delay = DateTime.Now - start;
            if (!connected)
                return 0;
            // This polls DataAvailable every 10 ms instead of blocking in stream.ReadByte. With
            // ReadTimeout at 5000, it gives up after roughly 500 polls.
            while (!stream.DataAvailable && delay.TotalMilliseconds < ReadTimeout)
            {
                const int t = 10;
                System.Threading.Thread.Sleep(t);
                delay = DateTime.Now - start;
            }
            // Only the presence of data is checked again here, so a byte that arrives just after
            // the wait ends is still read and no timeout is raised.
            if (stream.DataAvailable)
                return stream.ReadByte();
            else
                throw new System.TimeoutException("TIMEOUT: ReadByte()!");
        }
        /// <summary>
        /// Returns a stream of characters from the port
        /// Reads up to size bytes and returns, or blocks for a char 
        /// </summary>
        /// <param name="buffer">the data to recieve from the port</param>
        /// <returns>Number of bytes read from the port</returns>
        public int Read(byte[] buffer, int offset, int size)
        {
            // Blocks with no timeout of its own and throws if the stream is null or closed.
            return (stream.Read(buffer, offset, size));
        }

        public int BaudRate
        {
            get { return 0; } // meaningless for an Ethernet connection
            set { } // do nothing with this command
        }
        public bool IsOpen
        {
            get
            {
                return isConnected;
            }
        }
        public string PortName { get { return (tcpClient != null ? tcpClient.ToString() : ""); } set { } }
        /// <summary>
        /// Closes the port, releases system resources.
        /// </summary>
        public virtual void Close()
        {
            // Close takes the mutex as well. When it is called from a read or write failure inside
            // a transaction, the same thread already owns the mutex, so this acquire nests instead
            // of blocking.
            if (!GetMutex()) return;
            // send a final no-op while the socket is still connected
            if (connected && tcpClient.Connected)
                WriteLine("NOP");
            isConnected = false;
            if (tcpClient != null)
            {
                // stream is set right after tcpClient is created. If GetStream failed in Open,
                // stream can still be null here.
                stream.Close();
                stream.Dispose();
                tcpClient.Close();
            }
            ReleaseMutex();
        }

        #endregion

        #region high-level write read data access methods

        /// <summary>
        /// A Mutex is re-entrant for its owning thread. That is why Open can call GetParam, which
        /// reaches XmlTransaction and takes the mutex again, and why Close can run inside Open
        /// without deadlocking. Each nested acquire adds a count that its own release removes.
        /// </summary>
        Mutex sync = new Mutex();

        /// <summary>
        /// The last time a query was sent to this port, for follower software to know
        /// how long to wait when building its timeouts.
        /// </summary>
        public DateTime lastQuery { get { return lastQuerySent; } set { lastQuerySent = value; } }
        /// <summary>
        /// timestamp of last ReadLine response.
        /// can be used by follower software to know how long to wait when building its timeouts.
        /// </summary>
        public DateTime lastReply { get { return lastResponseReceived; } set { lastResponseReceived = value; } }


        #region sending commands

        /// <summary>
        /// An interface for sending a single communication with no attempt to decode the result.
        /// </summary>
        /// <param name="command"></param>
        /// <returns>true if transaction responded typically</returns>
        public bool SendCommand(string command)
        {
            string reply;
            return Transaction(command, out reply);
        }

        #endregion

        #region query reading methods for different param types

        /// <summary>
        /// Send a query, return a response that is assumed formatted as a simple result
        /// </summary>
        /// <param name="query"></param>
        /// <param name="param"></param>
        /// <returns>False if comms or parse fails</returns>
        public bool GetParam(string query, out float param)
        {
            param = 0.0f;
            string reply;
            bool ok = Transaction(query, out reply);
            if (ok)
            {
                try
                {
                    if (reply != "")
                        ok = float.TryParse(reply, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out param);
                    else
                        ok = false;
                }
                catch (OverflowException) { ok = false; }
                catch (ArgumentNullException) { ok = false; }
            }
            return ok;
        }
        public bool SetParam(string cmd, float param, string format)
        {
            string reply;
            return SetParam(cmd, param, format, out reply);
        }
        public bool SetParam(string cmd, float param, string format, out string reply)
        {
            // The value is formatted with the invariant culture, so 1.5 under format "0.0" is
            // always sent as "1.5".
            return Transaction(cmd + " " + param.ToString(format, System.Globalization.CultureInfo.InvariantCulture), out reply);
        }

        /// <summary>
        /// Send a query, attempt to return a comma seperated float pair
        /// convert to floats, watch overflows, and copy to params.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns>True upon comunication success, false if the pair is missing or parse fails</returns>
        public bool GetParam(string query, out float param1, out float param2)
        {
            param1 = 0.0f;
            param2 = 0.0f;
            string reply;
            bool ok = Transaction(query, out reply);
            if (ok)
            {
                try
                {

                    if (reply != "")
                    {
                        string[] resultparts = reply.Split(new char[] { ',' });
                        if (resultparts.GetUpperBound(0) < 1)
                            ok = false;
                        else
                        {
                            // Like the single-value overload, these parses use the invariant
                            // culture. Any parts after the second comma are ignored.
                            param1 = float.Parse(resultparts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture); 
                            param2 = float.Parse(resultparts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    else
                        ok = false;
                }
                catch (FormatException) { ok = false; }
                catch (OverflowException) { ok = false; }
                catch (ArgumentNullException) { ok = false; }
            }
            return ok;
        }

        /// <summary>
        /// Send a query, if it returns ok and not empty, read it as an int and 
        /// return. Watches for ints too big for 32 bits, and trailing .000 style responses
        /// Answers OFF with 0
        /// </summary>
        /// <param name="query"></param>
        /// <param name="param"></param>
        /// <returns>False if parse fails</returns>
        public bool GetParam(string query, out int param)
        {
            param = 0;
            string reply;
            bool ok = Transaction(query, out reply);
            if (ok)
            {
                try
                {
                    // OFF is treated as 0 and reported as success.
                    if (reply == "OFF")      // interface bug because query may include *XX and require different body
                    {
                        param = 0;
                        ok = true;
                    }
                    else if (reply != "")
                    {
                        // Everything from the first '.' onward is dropped, with no rounding. For
                        // example, "12.000" gives 12 and "7.9" gives 7.
                        int j = reply.IndexOf('.');  // allow .000 decimals on an int return
                        if (j >= 0)
                            reply = reply.Substring(0, j);
                        ok = int.TryParse(reply, out param);
                    }
                    else
                        ok = false;
                }
                catch (FormatException) { ok = false; }
                catch (OverflowException) { ok = false; }
                catch (ArgumentNullException) { ok = false; }
            }
            return ok;
        }

        /// <summary>
        /// Just send the query, if it works, copy the results string to param and return true.
        /// Leaving GetParam(string... so int, string, float etc forms work
        /// </summary>
        /// <param name="query"></param>
        /// <param name="param"></param>
        /// <returns>False if comms failed</returns>
        public bool GetParam(string query, out string param)
        {
            if (Transaction(query, out param))
                return true;
            else
                return false;
        }

        #endregion

        #region main transaction methods

        /// <summary>
        /// A wrapper around XML transaction method to call it for a single query
        /// </summary>
        /// <param name="command">the query/command</param>
        /// <param name="reply">a place to store the xml body of the reply</param>
        /// <returns>false if rejected or timed out</returns>
        public virtual bool Transaction(string command, out string reply)
        {
            string[] queries = new string[1] {command};
            bool result = XmlTransaction(queries, out queries);
            // If the transaction fails before any reply is parsed, the slot stays null and the
            // caller gets an empty string instead.
            if (queries[0] != null) // something messed up in executing the transaction.  
                reply = queries[0];
            else
                reply = "";
            return result;
        }

        /// <summary>
        /// Overload that ignores the stream and performs a single query transaction.
        /// </summary>
        /// <param name="command">the query/command</param>
        /// <param name="stream">not used</param>
        /// <param name="reply">a place to store the xml body of the reply</param>
        /// <returns>false if rejected or timed out</returns>
        public bool Transaction(string command, Stream stream, out string reply)
        {
            return Transaction( command, out reply);
        }

        /// <summary>
        /// Sends a numbered XML batch of queries and reads the reply with the same
        /// sequence number, extracting one reply per query.
        /// </summary>
        /// <param name="queries">the query strings</param>
        /// <param name="replies">Returns the query results</param>
        /// <returns>true if every query got a reply</returns>
        public  bool XmlTransaction(string[] queries, out string[] replies)
        {
            bool result = false;
            // GetUpperBound(0)+1 equals the length of the array. An empty array gives 0 queries,
            // which still sends a batch holding only a sequence number.
            int qs = queries.GetUpperBound(0) + 1;
            int r = 0;
            replies = new string[qs];
            // If the port is not connected or the mutex is busy, every reply stays null and the
            // method returns false.
            if (!connected || !GetMutex())
                return result;

            StringBuilder resultsBuilder = new StringBuilder();
            // The declaration is written by hand while OmitXmlDeclaration is set. This keeps the
            // writer's encoding attribute out of the header, so it matches the "<?xml " prefix
            // that ProcessXml looks for.
            resultsBuilder.Append("<?xml version=\"1.0\"?>");

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            System.Xml.XmlWriter xmlWriter = XmlWriter.Create(resultsBuilder, settings);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("isSF6");           // <isSF6>
            // Each batch uses the next number, and the reply with this number is the only one
            // accepted. lastSeqNo starts at 0, so the first batch is numbered 1.
            lastSeqNo++;
            xmlWriter.WriteElementString("SeqNo", lastSeqNo.ToString());  // <SeqNo>

            for (int n = 0; n < qs; n++)
            {
                xmlWriter.WriteStartElement("nQuery");   // <nQuery>
                xmlWriter.WriteElementString("Call", queries[n]);               // <Call>
                xmlWriter.WriteEndElement();        // </nQuery>
            }

            xmlWriter.WriteEndElement();        // </isSF6>
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();

            lastQuerySent = DateTime.Now;
            // The whole batch goes out as one line ending in CR. The isSF6 element is written
            // without indentation, so it contains no line breaks.
            WriteLine(resultsBuilder.ToString());
            try
            {
                // read until the sequence number matches, an empty response or Timeout
                do
                {
                    // Replies carrying older sequence numbers, and prompts, are read and
                    // discarded. The loop ends on a match or on an empty read. An empty read is
                    // also what a timeout produces, because ReadLine closes the port and returns
                    // the partial text.
                    sstateResponse = ReadXml();
                    lastResponseReceived = DateTime.Now;
                    ProcessXml(sstateResponse);
                } while (lastSeqNoReceived != lastSeqNo && (sstateResponse != null && sstateResponse != ""));
            }
            catch (System.TimeoutException)
            {
                // This catch is only reached if a TimeoutException escapes ProcessXml or ReadXml
                // directly.
                lastSeqNoReceived = -1;
            }
            if (lastSeqNoReceived == lastSeqNo)
            {
                StringReader strReader = new StringReader(lastIdnResponse);
                XmlReader xmlReader = XmlReader.Create(strReader);
                try
                {
                    if (xmlReader.Read()
                        && xmlReader.NodeType == XmlNodeType.XmlDeclaration
                        && xmlReader.Name == "xml"
                        && xmlReader.Read()
                        && xmlReader.NodeType == XmlNodeType.Element
                        && xmlReader.Name == "isSF6"
                        && xmlReader.Read()
                        )
                    {
                        // Nodes are walked in document order, and each nQuery/Call pair is paired
                        // with queries[r] by position. Reading stops once all qs replies have been
                        // filled.
                        while (xmlReader.Read() && r < qs)
                        {
                            if (xmlReader.NodeType == XmlNodeType.Element
                                && xmlReader.Name == "nQuery"
                                && xmlReader.Read()
                                && xmlReader.NodeType == XmlNodeType.Element
                                && xmlReader.Name == "Call"
                                && xmlReader.Read()
                                )
                            {
                                // If the echoed Call text matches but no nReply element follows,
                                // the slot is left unfilled and r does not advance. A Call that
                                // does not match gives an empty reply for that position.
                                if (xmlReader.NodeType == XmlNodeType.Text
                                    && xmlReader.ReadContentAsString() == queries[r]
                                    && xmlReader.Read()
                                    )
                                {
                                    if (xmlReader.NodeType == XmlNodeType.Element
                                        && xmlReader.Name == "nReply")
                                    {
                                        // ReadElementContentAsString moves the reader past the
                                        // element. The next Read in the loop can therefore skip
                                        // one node, which the pattern checks tolerate.
                                        replies[r] = xmlReader.ReadElementContentAsString();
                                        r++;
                                    }
                                }
                                else
                                {
                                    replies[r] = "";
                                    r++;
                                }
                            }
                        }
                    }
                }
                catch (XmlException)
                {
                    result = false;
                    // r can equal qs when the error comes after the last reply, so the message is
                    // stored only while r is in range.
                    if (r < qs)
                        replies[r] = "SF6 XML error";
                }
                catch (InvalidOperationException)
                {
                    result = false;
                    if (r < qs)
                        replies[r] = "Unexpected SF6 XML Response";
                }
                xmlReader.Close();
                strReader.Close();
                strReader.Dispose();
                // Success requires a reply slot filled for every query. A result set false by an
                // XML error can still become true here if r reached qs.
                if (r == qs)
                    result = true;
            }
            ReleaseMutex();
            return result;
        }

        /// <summary>
        /// Reads the xml in a comms daemon response handling the prompt
        /// to prevent TCPIP fragmentation from chopping up xml message lines.
        /// This problem may not have existed till the machine was loaded,
        /// but it was observed on test instruments 25-Sep-2015
        /// 
        /// Note the problem does not happen on serial for some reason.
        /// </summary>
        /// <returns>xml string as read, including any comms prompt</returns>
        public string ReadXml()
        {
            string xml = ReadLine();  // may be prompt
            string line = xml;
            // Only replies that begin with the EXPA prompt are joined from several lines. Every
            // other reply is returned exactly as a single ReadLine gave it.
            if (xml.StartsWith("EXPA"))
            {
                // inelligant way to fix since xml should auto-fix discontinuous fragments
                // would be a better fix but break more compatibility.
                int j = xml.IndexOf('<', 1);
                // j indexes the first '<' after position 0, and the character after it is used as
                // the tag's first letter. For example, in "EXPA<?xml ...", j+1 points at '?'.
                if (j > 0 && j < (xml.Length -1))
                {
                    j++;
                    while (line != "</isAlliance>")
                    {
                        if (line == "")
                            break;
                        // The loop stops once the text holds a second '<' followed by that same
                        // character. It also stops at the closing tag line or at an empty read,
                        // which is what a timeout or a closed port produces.
                        if (xml.Contains('<' + xml[j].ToString()))
                            break;
                        line = ReadLine();
                        xml += line;
                    }
                }
            }
            return xml;
        }
        #endregion
        #endregion

        #region protected methods and data

        bool isConnected;
        TcpClient tcpClient;
        int lastSeqNo;

        /// <summary>
        /// timestamp of last query sent to port.  Available to follower code so it can adapt how long it waits for a response
        /// after the Query command returns
        /// </summary>
        DateTime lastQuerySent = DateTime.Now;
        /// <summary>
        /// timestamp of last ReadLine response.
        /// can be used by follower software to know how long to wait when building its timeouts.
        /// </summary>
        DateTime lastResponseReceived = DateTime.Now;

        string prompt = ""; // saved prompt from device when the Open() succeeded
        string ipAddress = "";    // ip address to open a connection over - hostname takes precedence!
        DateTime switchedOn = DateTime.Now;
        /// <summary>
        /// -1 never equals a sequence number that has been sent, so a failed or missing reply
        /// cannot count as a match.
        /// </summary>
        int lastSeqNoReceived = -1;
        string lastIdnResponse = "";
        string sstateResponse = "";
        /// <summary>
        /// The value is in milliseconds. It bounds each ReadByte wait and is copied to the stream's
        /// WriteTimeout only when Open runs, so later changes do not affect writes until the port
        /// is reopened.
        /// </summary>
        int readTimeout = 5000;
        /// <summary>
        /// If the host is running a server on a non-standard IP port, can adjust this before Open() to open a connection
        /// </summary>
        public int port = 23;
        int concurrencyProtectionTimeout = 5000; // this is the ms wait for a running query to finish if multi-thread access attempted
        int defaultConcurrencyProtectionTimeout = 5000;
        #endregion
        
        #region public Properties ReadTimeout

        public int ReadTimeout
        {
            get
            {
                return readTimeout;
            }
            set
            {
                readTimeout = value;
            }
        }

        #endregion

    }  // end of class XmlPort

}

/*
 * Opens a TCP connection and exchanges text with a telnet server, handling just enough option
 * negotiation to keep the server talking. The constructor connects, first binding to a local RNDIS
 * Ethernet address when the special data logger host is given. Login drives the username and
 * password prompts through Read and WriteLine. Read polls the socket, letting ParseTelnet strip
 * telnet commands from the incoming bytes and answer option requests on the same stream. It
 * returns once no new data has arrived for TimeOutMs milliseconds.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Net.NetworkInformation;
using System.Linq;

namespace MinimalisticTelnet
{
    /// <summary>
    /// Telnet command bytes: IAC (255) introduces every command, and a doubled IAC stands for one
    /// literal 255 data byte.
    /// </summary>
    enum Verbs
    {
        WILL = 251,
        WONT = 252,
        DO = 253,
        DONT = 254,
        IAC = 255
    }

    enum Options
    {
        /// <summary>
        /// Suppress Go Ahead, the only option this client agrees to.
        /// </summary>
        SGA = 3
    }

    public class TelnetConnection
    {
        TcpClient tcpSocket;

        /// <summary>
        /// Quiet period Read waits after each drain before deciding the server has finished
        /// sending; Login raises it while waiting for prompts.
        /// </summary>
        int TimeOutMs = 100;

        public TelnetConnection(string Hostname, int Port)
        {
            tcpSocket = null;

            // The host used in the DataLogger on the Coherent USB Interface (192.168.1.73) is difficult to
            // find on the network because the interface pretends to be a USB-Ethernet adaptor. You can enter
            // the IP address on the Network Interface fields, but it ignores anything you enter and assigns
            // its own IP address each time. To resolve, it ignores any attempt to explicitly connect to
            // 192.168.1.73 from any other interface and finds its own occurance of 192.168.1.73, and connects
            // to that instead. A port must be specified so make sure the Mate Terminal Communication Settings
            // port number is not 0, but matches what it would be if connecting to the DataLogger wireless.
            if (Hostname == CommsLibrary.CoherentUsb.DataLoggerRNDIS)
            {               
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

                foreach( NetworkInterface ni in interfaces )
                {
                    // Only the first IPv4 address of an up Ethernet interface whose description
                    // contains RNDIS is used. Binding the client to it makes the connection leave
                    // through that interface, and the null check stops later addresses from
                    // opening a second socket.
                    if (ni.OperationalStatus == OperationalStatus.Up &&
                        ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                        ni.Description.Contains("RNDIS"))
                    {
                        foreach (UnicastIPAddressInformation addr in ni.GetIPProperties().UnicastAddresses)
                        {
                            if (addr.Address.AddressFamily == AddressFamily.InterNetwork && tcpSocket == null)
                            {
                                IPEndPoint local_ip_end_point = new IPEndPoint(addr.Address, 0);

                                tcpSocket = new TcpClient(local_ip_end_point);
                                tcpSocket.Connect(Hostname, Port);
                            }
                        }
                    }
                }
            }

            // For any other host, or when no matching interface was found, the TcpClient
            // constructor resolves and connects directly; connection failures surface as
            // exceptions from here.
            if( tcpSocket == null )
                 tcpSocket = new TcpClient(Hostname, Port);
        }

        /// <summary>
        /// Returns everything read across all three steps, prompts included. Each prompt is
        /// recognised only by its last non-blank character being a colon.
        /// </summary>
        public string Login(string Username, string Password, int LoginTimeOutMs)
        {
            int oldTimeOutMs = TimeOutMs;
            TimeOutMs = LoginTimeOutMs;
            string s = Read();
            if (!s.TrimEnd().EndsWith(":"))
                throw new Exception("Failed to connect : no login prompt");
            WriteLine(Username);

            s += Read();
            if (!s.TrimEnd().EndsWith(":"))
                throw new Exception("Failed to connect : no password prompt");
            WriteLine(Password);

            s += Read();
            TimeOutMs = oldTimeOutMs;
            return s;
        }

        public void WriteLine(string cmd)
        {
            Write(cmd + "\n");
        }
        public void Write(string cmd)
        {
            // Writes to a closed connection are dropped silently. Text is sent as ASCII, so
            // characters outside that range do not reach the server as typed.
            if (!tcpSocket.Connected)
                return;
            byte[] buf = System.Text.ASCIIEncoding.ASCII.GetBytes(cmd.Replace("\0xFF", "\0xFF\0xFF"));
            tcpSocket.GetStream().Write(buf, 0, buf.Length);
        }

        public string Read()
        {
            // Returns null rather than an empty string when the socket is not connected.
            if (!tcpSocket.Connected)
                return null;
            StringBuilder sb = new StringBuilder();
            // Drains what is available, then sleeps, and loops only if more bytes arrived during
            // the sleep. Every call therefore takes at least one TimeOutMs, and the result ends at
            // the first quiet gap rather than at any message boundary.
            do
            {
                ParseTelnet(sb);
                Thread.Sleep(TimeOutMs);
            } while (tcpSocket.Available > 0);
            return sb.ToString();
        }

        public bool IsConnected
        {
            get { return tcpSocket.Connected; }
        }

        /// <summary>
        /// Consumes only bytes already available, so it never blocks waiting for data. Data bytes
        /// are appended as chars with the same code, while command sequences are removed from the
        /// text.
        /// </summary>
        void ParseTelnet(StringBuilder sb)
        {
            while (tcpSocket.Available > 0)
            {
                int input = tcpSocket.GetStream().ReadByte();
                switch (input)
                {
                    case -1:
                        break;
                    case (int)Verbs.IAC:
                        // interpret as command
                        int inputverb = tcpSocket.GetStream().ReadByte();
                        if (inputverb == -1) break;
                        // IAC followed by any other command byte drops both bytes and reads
                        // nothing further.
                        switch (inputverb)
                        {
                            case (int)Verbs.IAC:
                                //literal IAC = 255 escaped, so append char 255 to string
                                sb.Append((char)inputverb);
                                break;
                            case (int)Verbs.DO:
                            case (int)Verbs.DONT:
                            case (int)Verbs.WILL:
                            case (int)Verbs.WONT:
                                // reply to all options with "WONT", unless it is SGA (suppres go ahead)
                                int inputoption = tcpSocket.GetStream().ReadByte();
                                if (inputoption == -1) break;
                                tcpSocket.GetStream().WriteByte((byte)Verbs.IAC);
                                // Replies are IAC, verb, option. Example: IAC DO 24 gets IAC WONT
                                // 24, and IAC WILL 24 gets IAC DONT 24. For SGA, IAC DO 3 gets IAC
                                // WILL 3, and IAC WILL 3 gets IAC DO 3.
                                if (inputoption == (int)Options.SGA)
                                    tcpSocket.GetStream().WriteByte(inputverb == (int)Verbs.DO ? (byte)Verbs.WILL : (byte)Verbs.DO);
                                else
                                    tcpSocket.GetStream().WriteByte(inputverb == (int)Verbs.DO ? (byte)Verbs.WONT : (byte)Verbs.DONT);
                                tcpSocket.GetStream().WriteByte((byte)inputoption);
                                break;
                        }
                        break;
                    default:
                        sb.Append((char)input);
                        break;
                }
            }
        }
    }
}

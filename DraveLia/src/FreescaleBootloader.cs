/*
 * Downloads a Motorola S-record file to a target over a serial link, where the target accepts each
 * line by sending an XON byte. CountSrecords first validates every line, counting records and
 * summing S3 data as 16-bit words into checksumTotal. DownloadFile then sends the records one at a
 * time through Transfer. If the second record is not acknowledged, DownloadFile runs a
 * text-command handshake that sets legacyBoot, which changes how Transfer waits and how the
 * download is finished, and then restarts from the first record. Progress and status go out
 * through two events, and the shared port can be held through its mutex for the whole download.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using CommsLibrary;

namespace DraveLia
{
    public class FreescaleBootloader
    {
        /// <summary>
        /// Number of lines that passed ValidateSrecord in the last CountSrecords run; it is the
        /// total passed with every progressEvent.
        /// </summary>
        public int totalSrecords;

        /// <summary>
        /// Path of the S-record file; a download opens it once to count and again to send, and
        /// reopens it on each retry.
        /// </summary>
        public string filename = "";

        /// <summary>
        /// When set, Transfer sleeps 10 ms after each byte read while waiting for XON outside
        /// legacy mode.
        /// </summary>
        public bool xOnDelay = false;

        /// <summary>
        /// Seconds DownloadFile keeps polling for the running-software reply after a successful
        /// download.
        /// </summary>
        public int softwareStartTimeout = 30;

        /// <summary>
        /// When true, DownloadFile holds the serial port's mutex for the whole download, waiting
        /// with no time limit to get it.
        /// </summary>
        public bool useMutex = true;

        /// <summary>
        /// The form is only used as the owner of the error message boxes.
        /// </summary>
        public FreescaleBootloader(Form _parent, ISerial _iSerial)
        {
            parent = _parent;
            iSerial = _iSerial;
        }


        /// <summary>
        /// Returns false at the first line that fails validation or cannot be read, after showing a
        /// message box; totalSrecords then holds the number of valid lines before it.
        /// </summary>
        public bool CountSrecords()
        {
            bool ret = true;
            totalSrecords = 0;
            try
            {
                StreamReader sr = new StreamReader(filename);
                string str = sr.ReadLine();
                // Reset here because ValidateSrecord adds to checksumTotal as a side effect, so
                // this pass also produces the checksum later compared with the target in legacy
                // mode.
                checksumTotal = 0;
                while(str != null && ret)
                {
                    if (ValidateSrecord(str))
                        totalSrecords++;
                    else if (str[0] != -1)
                    {
                        ret = false;
                        // Counting stops at this line, so totalSrecords + 1 is its line number in
                        // the file.
                        string str1 = "Invalid s-record in line " + (totalSrecords + 1).ToString() + " of " + filename;
                        MessageBox.Show(parent, str1, "Error", 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    str = sr.ReadLine();
                }
                sr.Close();
                sr.Dispose();
            }
            catch (FileNotFoundException)
            {
                MessageBox.Show(parent, "Unable to read file " + filename, "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show(parent, "Directory not found for file " + filename, "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            catch (IOException)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException,
                // which is why those catches come first; this one takes the remaining IO errors.
                MessageBox.Show(parent, "IO error reading file", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            catch (IndexOutOfRangeException)
            {
                // An empty line makes ValidateSrecord index past its end, and a line shorter than
                // its byte count makes Substring throw; both are reported as an invalid record.
                MessageBox.Show(parent, "Invalid s-record in line " + (totalSrecords + 1).ToString() + " of " + filename, "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show(parent, "Invalid s-record in line " + (totalSrecords + 1).ToString() + " of " + filename, "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Accepts only S0, S3 and S7 lines and checks their trailing checksum; for S3 lines it
        /// also adds the data to checksumTotal.
        /// </summary>
        private bool ValidateSrecord(string record)
        {
            bool ret = true;
            uint j = 0;
            byte[] data = new byte[80];

            if (record[0] != 'S' || (record[1] != '0' && record[1] != '3' && record[1] != '7'))
                return false;

            byte csCalc = 0;
            // byte count
            ret &= GetNBytes(record.Substring(2), data, ref csCalc, 1, false);

            // The byte count covers 4 address bytes, the data and 1 checksum byte, so j is the
            // data length: a count of 0x15 (21) gives 16 data bytes. A count below 5 goes
            // negative, wraps to a large uint and fails the test below.
            j = (uint)(data[0] - 5);
            if (j > 80)
                return false;

            // address
            ret &= GetNBytes(record.Substring(4), data, ref csCalc, 4, true);

            // data
            ret &= GetNBytes(record.Substring(12), data, ref csCalc, j, false);
            // Taken before the checksum byte is parsed, because GetNBytes adds that byte into
            // csCalc as well. The count, four address bytes and j data bytes are all the bytes
            // before the checksum, so the sum covers each of them whatever the record type.
            uint tempSum = csCalc;

            // calculate checksum
            if (ret && record[1] == '3')
            {
                // Data is summed as little-endian 16-bit words, skipping 0xFFFF words: bytes 0x34
                // then 0x12 add 0x1234.
                for (uint i = 0; i < j; i += 2)
                {
                    uint val = (uint)(data[i]) + (uint)(data[i + 1] << 8);
                    if (val != 0xffff)
                        checksumTotal += val;
                }
            }

            // read checksum
            ret &= GetNBytes(record.Substring(12 + (int)(j) * 2), data, ref csCalc, 1, false);

            byte csData = data[0];
            // The expected checksum is the ones' complement of the sum's low byte: a sum ending in
            // 0x3A needs a checksum byte of 0xC5.
            tempSum = 0xff - (tempSum & 0xff);
            if (csData != tempSum)
                ret = false;
            return ret;
        }

        /// <summary>
        /// Parses the given number of hex pairs from the start of str, adds each byte to the
        /// running checksum (wrapping at 256) and stores them from data[0] upward, or from
        /// data[bytes-1] downward when reverseOrder is set. It stops at the first pair that is not
        /// hex.
        /// </summary>
        private bool GetNBytes(string str, byte[] data, ref byte checksum, uint bytes, bool reverseOrder)
        {
            bool ret = true;
            int i = 0; 
            uint j;
            if (reverseOrder)
                j = (bytes - 1);
            else
                j = 0;
            while (ret && (bytes > 0))
            {
                byte byteData;

                ret &= ConvertType(str.Substring(i, 2), out byteData);
                checksum += byteData;
                data[j] = byteData;

                if (reverseOrder)
                    j--;
                else
                    j++;
                i += 2;

                bytes--;
            }
            return ret;
        }

        /// <summary>
        /// Converts a two-character hex string; any conversion exception gives false and a result
        /// of 0.
        /// </summary>
        private bool ConvertType(string str, out byte result)
        {
            bool ret = true;
            try
            {
                result = System.Convert.ToByte(str, 16);
            }
            catch (Exception)
            {
                result = 0;
                ret = false;
            }
            return ret;
        }
        #region DownloadFiles

        /// <summary>
        /// Defaults to waiting for software start, with no delay between records.
        /// </summary>
        public bool DownloadFile()
        {
            return DownloadFile(true, 0);
        }
        public bool DownloadFile(bool waitForStart)
        {
            return DownloadFile(waitForStart, 0);
        }

        /// <summary>
        /// Returns true only if every record was acknowledged, the finishing step succeeded and,
        /// when waitForStart is set, the target reported its software running. statusEvent and
        /// progressEvent are raised without a null check, so handlers must be attached before
        /// calling.
        /// </summary>
        public bool DownloadFile(bool waitForStart, int sRecordDelay)
        {
            // The legacy handshake may switch the port to 115200; this value is put back before
            // returning.
            int orig = iSerial.BaudRate;
            int count = 0;
            DateTime start = DateTime.Now;
            string lineOut;
            string lineIn = "";
            StreamReader sr = null;
            legacyBoot = false;

            // Also recomputes checksumTotal, which the legacy finish compares against.
            bool ret = CountSrecords();
       
            bool mutex = false;
            int origMutexTimeout = iSerial.MutexTimeout;
            if (useMutex)
            {
                // The original timeout is restored when the mutex is released at the end.
                iSerial.MutexTimeout = Timeout.Infinite;
                mutex = iSerial.GetMutex();
                if (!mutex)
                {
                    ret = false;
                    statusEvent("Unable to get Mutex");
                }
            }

            if (ret)
            {
                sr = new StreamReader(filename);

                // The first record goes out without waiting for an acknowledgement and is followed
                // by a one-second pause; the second record is the first that must be answered with
                // XON.
                lineOut = sr.ReadLine();
                Transfer(lineOut, false);
                count++;
                progressEvent(count, totalSrecords);
                Thread.Sleep(1000);

                lineOut = sr.ReadLine();
                count++;
                progressEvent(count, totalSrecords);
                ret = Transfer(lineOut, true);

                int retries = 0;
                // The post-increment test allows three retries, with retries at 0, 1 and 2.
                while (!ret && retries++ <= 2)
                {
                    ret = true;

                    if (iSerial.BaudRate != orig)
                        iSerial.BaudRate = orig;

                    try
                    {
                        // Pending input is discarded until ReadByte times out.
                        while (true) // eat leftover stuff
                            iSerial.ReadByte();
                    }
                    catch (TimeoutException)
                    {
                    }
                    try
                    {
                        // Text handshake: a blank line, then 'soft', then 'baud', after which the
                        // port moves to 115200 and reply lines, with leading NUL characters
                        // stripped, are read until '>baud' arrives. A timeout anywhere leaves
                        // legacyBoot false.
                        statusEvent("Legacy Boot");
                        iSerial.WriteLine("");
                        lineIn = iSerial.ReadLine();
                        iSerial.WriteLine("soft");
                        lineIn = iSerial.ReadLine();
                        Thread.Sleep(100);
                        iSerial.WriteLine("baud");
                        if (orig != 115200) // switch to 115200 if not already there
                            iSerial.BaudRate = 115200;
                        while (lineIn != ">baud")
                        {
                            lineIn = iSerial.ReadLine();
                            lineIn = lineIn.TrimStart(new char[] { (char)0 }); // there's a leading 0 character
                        }
                        if (lineIn == ">baud")
                            legacyBoot = true;
                    }
                    catch (TimeoutException)
                    {
                    }
                    if (legacyBoot)
                    {
                        Thread.Sleep(500);
                        iSerial.WriteLine("program");
                        try
                        {
                            // A timeout ends the wait, and the comparison below then reports
                            // failure.
                            while (lineIn != ">programing")
                                lineIn = iSerial.ReadLine();
                        }
                        catch (TimeoutException)
                        {
                        }
                        if (lineIn == ">programing")
                            statusEvent("Success");
                        else
                        {
                            statusEvent("Failure");
                            ret = false;
                        }
                    }
                    // Whether or not the handshake succeeded, the file is reopened and the first
                    // two records are resent as at the start, now in the Transfer mode that
                    // legacyBoot selects.
                    if (ret)
                    {
                        sr.Close();
                        sr.Dispose();
                        sr = new StreamReader(filename);
                        count = 0;

                        lineOut = sr.ReadLine();
                        Transfer(lineOut, false);
                        count++;
                        progressEvent(count, totalSrecords);
                        Thread.Sleep(1000);

                        lineOut = sr.ReadLine();
                        count++;
                        progressEvent(count, totalSrecords);
                        ret = Transfer(lineOut, true);
                    }
                }
            }

            if (ret)
            {
                // Sends the remaining records, reporting progress on every tenth; the optional
                // per-record delay applies only outside legacy mode, and the first unacknowledged
                // record ends the loop.
                lineOut = sr.ReadLine();
                while (ret && lineOut != null)
                {
                    count++;
                    if ((count % 10) ==0)
                        progressEvent(count, totalSrecords);
                    ret = Transfer(lineOut, true);
                    lineOut = sr.ReadLine();
                    if (sRecordDelay != 0)
                        if(!legacyBoot)
                            Thread.Sleep(sRecordDelay);
                }
                sr.Close();
                sr.Dispose();
            }

            if (ret)
            {
                // Outside legacy mode the target is just sent 'Q'; in legacy mode 'Q' is sent only
                // after the target's checksum matches checksumTotal.
                if(!legacyBoot)
                    iSerial.WriteLine("Q");
                else
                {
                    statusEvent("Verifying Checksums");
                    Thread.Sleep(100);
                    iSerial.WriteLine("checksum");
                    lineIn = "";
                    try
                    {
                        // Lines are read until one contains '0x' or a read times out.
                        while (lineIn.Length < 2 || !lineIn.Contains("0x"))
                            lineIn = iSerial.ReadLine();
                    }
                    catch (TimeoutException)
                    {
                    }
                    if (lineIn.Contains("0x"))
                    {
                        uint val = 0;
                        lineIn = lineIn.Substring(lineIn.IndexOf("0x"));
                        try
                        {
                            // Parsing starts at the '0x'; Convert.ToUInt32 with base 16 accepts
                            // that prefix, so a reply ending in '0x1A2B' gives 0x1A2B.
                            val = System.Convert.ToUInt32(lineIn, 16);
                        }
                        catch (Exception)
                        {
                            statusEvent("Incorrect response from target (");
                            ret = false;
                        }
                        if (val == (uint)checksumTotal)
                            iSerial.WriteLine("Q");
                        else
                        {
                            statusEvent("Checksum Mismatch");
                            ret = false;
                        }
                    }
                    else
                    {
                        statusEvent("Did not receive valid response to checksum query");
                        ret = false;
                    }
                }
                // empty anything leftover
                Thread.Sleep(2000);
                // After a two-second pause, the remaining input is read and discarded until
                // ReadByte times out.
                try
                {
                    while (true) // eat leftover stuff
                    {
                        int ch = iSerial.ReadByte();
                        if (ch == '\n' || ch == '\r' || ch == XOn || ch == XOff)
                        {
                        }
                    };
                }
                catch (TimeoutException)
                {
                }
            }

            // restore original baudrate
            if (iSerial.BaudRate != orig)
                iSerial.BaudRate = orig;

            // Polls once a second with 'ver' and then 'version' until the last line read contains
            // 'software is running' or softwareStartTimeout seconds pass; timeouts inside a poll
            // are ignored.
            if (ret && waitForStart)
            {
                statusEvent("Waiting for software start");
                DateTime now = DateTime.Now;
                string ver = "";
                TimeSpan diff;
                do 
                {
                    try
                    {
                        Thread.Sleep(1000);
                        iSerial.WriteLine("ver");
                        ver = iSerial.ReadLine();
                        iSerial.WriteLine("version");
                        ver = iSerial.ReadLine();
                    }
                    catch (TimeoutException)
                    {
                    }
                    diff = DateTime.Now - now;
                }while (!ver.Contains("software is running") && diff.TotalSeconds < this.softwareStartTimeout);
                if (ver.Contains("software is running"))
                    statusEvent("Software Started");
                else
                {
                    statusEvent("Software did not start");
                    ret = false;
                }
            }

            // Only a mutex actually acquired is released, and the port's earlier mutex timeout is
            // put back first.
            if (mutex)
            {
                iSerial.MutexTimeout = origMutexTimeout;
                iSerial.ReleaseMutex();
            }

            return ret;
        }

        /// <summary>
        /// Sends one record and reports whether an XON byte was seen in the reply; the outer loop
        /// always exits on its first pass.
        /// </summary>
        private bool Transfer(string str, bool waitForAck)
        {
            bool ret = false;

            while (true)
            {
                // Part 1. Send record
                bool gotX = false;
                bool gotChar = false;
                bool gotPeriod =false;

                int charcount = 0;
                char ch = '\0';
                string chars = "";
                // Records sent without an acknowledgement, and S7 records, get a one-second pause
                // and count as success.
                if (!waitForAck || str[1] == '7')
                {
                    iSerial.WriteLine(str);
                    System.Threading.Thread.Sleep(1000);
                    ret = true;
                    break;
                }
                else if (!legacyBoot)
                {
                    // Outside legacy mode the record is sent once, and bytes are read until XON
                    // arrives or a read fails.
                    iSerial.WriteLine(str);
                    while (true)
                    {
                        bool gotByte = false;
                        try
                        {
                            // Any exception from ReadByte, not only a timeout, is taken as the end
                            // of the reply.
                            ch = (char)iSerial.ReadByte();
                            gotByte = true;
                            if (xOnDelay)
                                System.Threading.Thread.Sleep(10);
                        }
                        catch (System.Exception)
                        {
                        }
                        if (gotByte && (ch == XOn))
                            gotX = true;
                        chars += ch.ToString();
                        charcount++;
                        if (!gotByte)
                            break;
                        if (gotX)
                            break;
                    }
                }
                else
                {
                    // Legacy mode sends the record up to five times. Each pass reads until XON
                    // arrives together with a '.' or an 'x', or until a read fails; a '.' stops
                    // the resending, and anything else leads to another send.
                    int timeoutCount = 0;
                    while (true)
                    {
                        iSerial.WriteLine(str);
                        gotX = false;
                        gotPeriod = false;
                        gotChar = false;
                        while (true)
                        {
                            bool gotByte = false;
                            try
                            {
                                ch = (char)iSerial.ReadByte();
                                gotByte = true;
                            }
                            catch (System.Exception)
                            {
                            }
                            if (gotByte)
                            {
                                if (ch == '.')
                                    gotPeriod = true;
                                if (ch == 'x')
                                    gotChar = true;
                                if (ch == XOn)
                                    gotX = true;
                                chars += ch.ToString();
                                charcount++;
                            }
                            if (!gotByte)
                                break;
                            if (gotX && gotPeriod)
                                break;
                            if (gotX && gotChar)
                                break;
                        }
                        if (++timeoutCount >= 5)
                            break;
                        if (gotPeriod)
                            break;
                    }
                }

                // Part 2.  Receive acknowledgement
                if (gotX)
                    ret = true;
                break;
            }
            return ret;
        }
#endregion

        public delegate void StatusDelegate(string status);
        /// <summary>
        /// Raised with status text such as the switch to legacy boot, the checksum result and
        /// whether the software started.
        /// </summary>
        public event StatusDelegate statusEvent;

        public delegate void ProgressDelegate(int progress, int total);
        /// <summary>
        /// Raised with the running record count and totalSrecords: for each of the first two
        /// records and then on every tenth one.
        /// </summary>
        public event ProgressDelegate progressEvent;

        private Form parent;

        private ISerial iSerial;

        /// <summary>
        /// ASCII XON (DC1), the byte the target sends to accept a record.
        /// </summary>
        private const int XOn = 17;

        /// <summary>
        /// ASCII XOFF (DC3).
        /// </summary>
        private const int XOff = 19;

        /// <summary>
        /// Sum of S3 data words built by ValidateSrecord during CountSrecords and compared with the
        /// target's reply in legacy mode.
        /// </summary>
        private uint checksumTotal = 0;

        /// <summary>
        /// Set by the handshake in DownloadFile; it switches Transfer to the resend-until-period
        /// mode and the finish to the checksum query.
        /// </summary>
        private bool legacyBoot = false;
    }
}

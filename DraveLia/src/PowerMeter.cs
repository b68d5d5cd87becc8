/*
 * Drives a serial-connected laser power meter through one API whose command strings and reply
 * parsing are chosen by the model in `type`. Open must run first: it loads the per-model command
 * fields and baud rate, queries id and head, and sets `connected`. FieldMaxII goes through a
 * separate FieldMaxIIMeter object, and Simulated uses no port at all. The read and set methods
 * check `connected`, branch on `type`, and for most models fall back to the base
 * GetParam/SetParam. `powerOffset`, set by Zero, is subtracted from every successful ReadPower
 * result, and PowerMax position is cached from power replies.
 */
using System;
using CommsLibrary;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace DraveLia
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PowerMeter : SerialCom
    {
        /// <summary>
        /// Whether this meter is connected to the computer
        /// </summary>
        public Boolean connected = false;

        /// <summary>
        /// Power meter model number
        /// </summary>
        public string id = "";
        /// <summary>
        /// What is connected to this meter (e.g. a type of sensor head)
        /// </summary>
        public string head = "";

        /// <summary>
        /// Whether log-amp is enabled
        /// </summary>
        bool logampEnabled = false;
       
        /// <summary>
        /// Power meter model
        /// </summary>
        public types type = types.FieldMaster;

        /// <summary>
        /// Set `type` before calling Open, because Open picks the command strings, baud rate and
        /// connection path from it.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public enum types { LabMaster, FieldMaster, ThorLabs, LabMax, PowerMax, LabMaxPro, FieldMaxII, GenTecPlink, Simulated };
        
        /// <summary>
        /// Used only for LabMasters. 
        /// </summary>
        public string channel = "A";

        /// <summary>
        /// Time that the serial port was opened. 
        /// </summary>
        public DateTime openTime = new DateTime(0);

        /// <summary>
        /// Offset that is subtracted from the output of ReadPower.
        /// To zero the power meter, set powerOffset equal to the power meter reading!
        /// </summary>
        public float powerOffset = 0;

        /// <summary>
        /// These are default command strings. Open rewrites cPower and cPosition for every model,
        /// but cWavelength and cSetWavelength only for some, so the other models keep whatever
        /// value was last stored here.
        /// </summary>
        string cPower = "CPW?";
        string cPosition = "CPN?";
        string cWavelength = "CVL?";
        string cSetWavelength = "TWL=";
        /// <summary>
        /// An empty cZero makes Zero use a software offset; a non-empty value is sent to the meter
        /// instead. Open clears it before choosing the model.
        /// </summary>
        string cZero = "";

        /// <summary>
        /// Holds the X/Y position parsed from a five-field PowerMax power reply. ReadPosition
        /// returns these values if powerMaxLastPoll is less than 5 seconds old.
        /// </summary>
        float powerMaxX, powerMaxY;
        /// <summary>
        /// Stores the wavelength for the Simulated model only.
        /// </summary>
        float wavelength = 355;

        /// <summary>
        /// Stores the gain factor for the Simulated model only.
        /// </summary>
        float slope = 1;

        /// <summary>
        /// Starts at DateTime(0), so the first PowerMax ReadPosition finds the cache stale and
        /// queries the meter.
        /// </summary>
        DateTime powerMaxLastPoll = new DateTime(0);

        /// <summary>
        /// Created on demand by Open for FieldMaxII and reused on later opens.
        /// </summary>
        FieldMaxIIMeter fm2;

        /// <summary>
        /// The base is opened at 9600 baud, and echo handling is turned off for every model.
        /// </summary>
        public PowerMeter(string portName) : base(portName, 9600) {
            this.NewLine = "\r\n"; // Terminator for Thorlabs and for setting baud rates
            this.expectEcho = false;
        }
            
        public void Open()
        {
            openTime = DateTime.Now;
            // The zero command, offset and baud rate are reset on every open so a setting from a
            // previous meter type does not carry over.
            cZero = "";
            powerOffset = 0;
            this.BaudRate = 9600;

            string idQuery, headQuery;

            // Each branch sets the id and head queries plus the power and position commands for
            // one model.
            if (type == types.FieldMaster)
            {
                idQuery = "CPWA";
                headQuery = "CPNA";
                cPower = "CWLA=";
                cPosition = "CWL? A";
                cWavelength = "CWL?";
            }

            else if (type == types.LabMaster)
            {
                idQuery = "CPW";
                headQuery = "CPN";
                cPower = "CWL=";
                cPosition = "CWL?";
                // Only a single-character channel is appended to the head query. For example,
                // channel "B" gives "CPNB", while "AB" falls back to "CPNA".
                if (channel.Length == 1)
                    headQuery += channel;
                else
                    headQuery += "A";
            }

            else if (type == types.LabMax)
            {
                idQuery = "CPW";
                headQuery = "";
                cPower = "PW=";
                cPosition = "PW?";
            }

            else if (type == types.LabMaxPro)
            {
                idQuery = "CPW";
                headQuery = "";
                cPower = "PW=";
                cPosition = "";
                cWavelength = "CVL?";
                cSetWavelength = "PWC";
                cZero = "SZ";               
            }

            else if (type == types.PowerMax)
            {
                idQuery = "*CVU";
                headQuery = "CPN?";
                cPower = "PW=";
                cPosition = "CVL?";
                cWavelength = "CWL?";
                cZero = "SZ";               
            }

            else if (type == types.GenTecPlink)
            {
                idQuery = "99\r2";
                headQuery = "";
                cPower = "0\r";
                cPosition = "";
                cZero = "00\r29";
                cSetWavelength = "0\r";
                cWavelength = "99\r3";

                this.BaudRate = 57600;
            }

            else
            {
                // This branch covers ThorLabs, FieldMaxII and Simulated. RtsEnable is not cleared
                // at the top of Open, so it stays on if the type changes later.
                idQuery = "CPW";
                headQuery = "CPN";
                cPower = "CWL?";
                cPosition = "";
                this.RtsEnable = true;
            }

            // FieldMaxII skips the serial port entirely, and the connection state comes from
            // fm2.Connect.
            if (type == types.FieldMaxII)
            {
                if (fm2 == null)
                    fm2 = new FieldMaxIIMeter();

                connected = fm2.Connect();
                id = fm2.Id;
                head = "";
                return;
            }

            if (type == types.Simulated)
            {
                connected = true;
                head = "(Simulated)";
                id = "";                
                return;
            }

            // Cleared before opening the port, so any failure below leaves the meter marked as not
            // connected.
            connected = false;
            base.Open();
            if (base.IsOpen)
            {
                // Both queries must succeed. The && means the head query is not sent if the id
                // query fails.
                if (base.GetParam(idQuery, out id) && base.GetParam(headQuery, out head))
                {
                    // Modes to determine the power when using a log-amp                     
                    if (type == PowerMeter.types.LabMax)
                    {
                        base.SendCommand("PM = 1\r\n");        // (1) turns log-amp settings "ON"                        
                        base.SendCommand("PG = 1\r\n");        // (1) turns log-amp settings "ON"                        
                    }
                    else if (type == PowerMeter.types.GenTecPlink)
                    {
                        if (head == "Ephir") head = "";
                            
                        // Strips trailing tab characters from the id reply.
                        id = id.TrimEnd(new Char[] { '\t' });

                        // Obtain old serial number and put device in normal operating mode
                        Write("OSSB");
                        // This setup sequence blocks the calling thread for about 8 seconds in
                        // total.
                        Thread.Sleep(5000);
                        Write("M5\r");                        
                        Thread.Sleep(1000);
                        Write("G19\r");
                        Thread.Sleep(1000);
                        Write("G23\r");
                        Thread.Sleep(1000);
                    }

                    connected = true;
                }

                // Closes the port again when the id/head queries failed, so it is not left open
                // while `connected` is false.
                if (!connected) Close();
            }
        }

        /// <summary>
        /// Clears `connected` first. base.Close runs for every model, including FieldMaxII and
        /// Simulated, which never opened the port.
        /// </summary>
        public void Close()
        {
            connected = false;
            if (type == types.FieldMaxII)
            {
                if (fm2 != null)
                    fm2.Disconnect();
            }
            base.Close();
        }

        /// <summary>
        /// Uses the `channel` field; only the LabMaster branch actually reads it.
        /// </summary>
        public bool ReadPower(out float power)
        {
            return ReadPower(channel, out power);
        }

        /// <summary>
        /// Returns false with power -1 when not connected or when the exchange or parse fails. On
        /// success, powerOffset is subtracted at `done`.
        /// </summary>
        public bool ReadPower(string channel, out float power)
        {
            bool result = false;
            power = -1;

            if (!connected) goto done;

            if (type == PowerMeter.types.PowerMax)
            {

                string values;
                if (!base.GetParam(cPower, out values)) goto done;
                string[] val = values.Split(',');
                // An upper bound of 2 means three comma fields, and 4 means five. For example,
                // "1.2,3.4,5.6,a,b" gives power 1.2 and caches X 3.4 and Y 5.6. Any other field
                // count leaves result false.
                if (val.GetUpperBound(0) == 2) // "*CVU" command
                {
                    result = MyFloat.TryParse(val[0], out power);
                }
                else if (val.GetUpperBound(0) == 4) // Newer PowerMax Command "CPW?" instead of "*CVU"
                {
                    result = MyFloat.TryParse(val[0], out power);
                    // If X or Y fails to parse, the jump keeps result from the power parse and
                    // leaves powerMaxLastPoll unchanged.
                    if (!MyFloat.TryParse(val[1], out powerMaxX) || !MyFloat.TryParse(val[2], out powerMaxY)) goto done;
                    powerMaxLastPoll = DateTime.Now;
                }
            }

            else if (type == PowerMeter.types.LabMax)
            {
                // ThorLabs responds with string of format "CPW|Pmax [W]|Count Data" e.g. CPW|0.000352|8

                string values;
                if (!base.GetParam(cPower, out values)) goto done;
                string[] val = values.Split(',');
                // Requires exactly three comma-separated fields.
                if (val.GetUpperBound(0) != 2) goto done;
                result = MyFloat.TryParse(val[0], out power);
            }

            // Newport responds with string of format "CPW|Pmax [W]|Count Data|Frequency [Hz]" e.g. CPW|0.0000014|54|35.901
            else if (type == PowerMeter.types.LabMaxPro)
            {
                string values;
                if (!base.GetParam(cPower, out values)) goto done;
                string[] val = values.Split(',');
                // Accepts two or three fields. Parsing uses the invariant culture, so "1.5E-3"
                // reads the same under any locale.
                if (val.GetUpperBound(0) != 2 && val.GetUpperBound(0) != 1) goto done;
                result = float.TryParse(val[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out power);
            }

            else if (type == types.LabMaster)
            {
                // The channel letter is appended to the command, for example "CWL=" + "B" gives
                // "CWL=B".
                if (channel.Length == 1)
                {
                    string c = cPower + channel;
                    result = base.GetParam(c, out power);
                }
                else
                    result = false;
            }

            else if (type == types.FieldMaxII)
            {
                result = fm2.ReadPower(out power);
            }
 
            // Example response: "99   135.723   9.32456E-9\r\n"
            // Which translates to: GenTec-EO Power Meter LaserStar v1.25, 135.723(C), 9.32456E-9(W)
            // Temperature value may be meaninful: 
            //   "-400" indicates that the enclosure is disconnected from the power meter
            //   "-500" indicates there is an Over Temperature Condition
            //    Otherwise, value is Celcius of the PCB temperature within the enclosure
            //  Meter may also respond with "1.XX" which indicates that you should check set wavelength & add
            //   or subtract the entire reading

            else if (type == types.GenTecPlink)
            {
                // The base mutex serialises port access. If it is not acquired, the method returns
                // false with power -1.
                if (!base.GetMutex()) { power = -1; goto done; }

                try
                {
                    // Stale input is discarded first. Three lines are then read and only the third
                    // is kept; the first two are overwritten.
                    base.ReadExisting();
                    Thread.Sleep(5);
                    base.Write(cPower);
                    string line = base.ReadLine();
                    Thread.Sleep(5);
                    line = base.ReadLine();
                    Thread.Sleep(5);
                    line = base.ReadLine();

                    // Removes CR and then LF from both ends before parsing as an invariant-culture
                    // float.
                    line = line.Trim(new char[] { '\r' });
                    line = line.Trim(new char[] { '\n' });
                    result = float.TryParse(line, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out power);
                }
                catch (InvalidOperationException)
                {
                    // Each of the four caught exception types marks the meter as disconnected, so
                    // later calls return false until Open succeeds again.
                    connected = false;
                }
                catch (TimeoutException)
                {
                    connected = false;
                }
                catch (ArgumentOutOfRangeException)
                {
                    connected = false;
                }
                catch (System.IO.IOException)
                {
                    connected = false;
                }

                // Runs after any of the caught exceptions, so the mutex is released on those
                // paths.
                base.ReleaseMutex();
            }

            else if (type == types.Simulated)
            {
                // Simulated power is the hour of day as a fraction, so 14:30:00 gives 14.5.
                power = DateTime.Now.Hour + DateTime.Now.Minute / 60f + DateTime.Now.Second / 3600f;
                result = true;
            }

            else
                result = base.GetParam(cPower, out power);

            // The offset is applied only on success, so a failure still returns -1. For example, a
            // reading of 0.012 with an offset of 0.002 returns 0.010.
            done:
            if (result)
                power = power - powerOffset;


            return result;
        }

        /// <summary>
        /// Uses the `channel` field, which matters only for LabMaster.
        /// </summary>
        public bool ReadPosition( out float x, out float y)
        {
            return ReadPosition(channel, out x, out y);
        }

        /// <summary>
        /// Both outputs start at -1 and keep that value on any failure path that reaches `done`.
        /// </summary>
        public bool ReadPosition(string channel, out float x, out float y)
        {
            bool result = false;
            x = -1;
            y = -1;
            if (!connected) goto done;

            if (type == PowerMeter.types.PowerMax)
            {
                // Newest PowerMaxes do an on-demand caliibration during ReadPosition
                // which slow each ping to about 25ms each (instead of the desired 2.5ms)
                // A workaround is to only ReadPosition less than once per 5 seconds
                    
                TimeSpan span = DateTime.Now - powerMaxLastPoll;
                // A ReadPower within the last 5 seconds makes this return cached values without a
                // port exchange. For example, a ReadPower at t and a ReadPosition at t+2s uses the
                // cache, but one at t+6s queries the meter. That query does not refresh
                // powerMaxLastPoll.
                if (span.TotalSeconds < 5)
                {
                    x = powerMaxX;
                    y = powerMaxY;
                    return true;
                }
                else
                    return base.GetParam(cPosition, out x, out y);
            }

            else if (type == PowerMeter.types.LabMax)
            {
                // ThorLabs responds with x and y coordinates with format "CPW|Pmax [W]|Xavg [mm]|Yavg [mm]|Xsig|Ysig"
                //    e.g. "CPW|0.0000015114|0.924|-0.416|1.157|0.671\r\n"

                string xy;
                if (!base.GetParam(cPosition, out xy)) goto done;
                string[] pos = xy.Split(new Char[] { ',' });

                // Needs exactly three fields, with X taken from index 1 and Y from index 2.
                if (pos.GetUpperBound(0) != 2 || !MyFloat.TryParse(pos[1], out x)) goto done;
                result = MyFloat.TryParse(pos[2], out y);
            }

            else if (type == PowerMeter.types.LabMaxPro)
            {
                // ThorLabs responds with x and y coordinates with format "CPN|Xavg [mm]|Yavg [mm]|Sensor Area [mm2]|CountClipped|"
                //    e.g. "CPN|15.40|-1.86|3.14086|FALSE|FALSE|\r\n"

                string location;
                if (!base.GetParam(cPosition, out location)) goto done;
                string[] loc = location.Split(',');

                // Needs exactly four fields, with X at index 1 and Y at index 2.
                if (loc.GetUpperBound(0) != 3 || !MyFloat.TryParse(loc[1], out x)) goto done;
                result = MyFloat.TryParse(loc[2], out y);
            }

            else if (type == types.LabMaster)
            {
                if (channel.Length == 1)
                {
                    string c = cPosition + channel;
                    result = base.GetParam(c, out x, out y);                 
                }                    
                else
                    result = false;
            }

            else if (type == types.FieldMaxII)
            {
                // This model reports no position, so it returns 0,0 and false.
                x = y = 0;
                result = false;
            }

            else if (type == types.Simulated)
            {
                // Simulated X is half the fractional hour and Y is its negative, so 12:00 gives X
                // 6 and Y -6.
                x = 0.5f*(DateTime.Now.Hour + DateTime.Now.Minute / 60f + DateTime.Now.Second / 3600f);
                y = -x;
                result = true;
            }

            else if (cPosition == "")
            {
                x = y = 0;
                result = false;
            }
            else
                result = base.GetParam(cPosition, out x, out y);

            done:
            return result;
        }

        public bool ReadWavelength(out float Nm)
        {
            Nm = -1;

            if (connected)
            {
                // Every model except GenTecPlink and Simulated reads the wavelength with a single
                // GetParam.
                if (type != PowerMeter.types.GenTecPlink && type != PowerMeter.types.Simulated)
                    return base.GetParam(cWavelength, out Nm);
                if (type == PowerMeter.types.GenTecPlink)
                {
                    // Unlike ReadPower, this exchange has no exception handling, so a read timeout
                    // propagates; the port mutex is still released.
                    if (!base.GetMutex()) return false;

                    try
                    {
                        base.ReadExisting();
                        bool result = false;

                        // Waits 200 ms before the query. As in ReadPower, only the third reply
                        // line is kept.
                        Thread.Sleep(200);
                        base.Write(cWavelength);                   
                        string line = base.ReadLine();
                        Thread.Sleep(50);
                        line = base.ReadLine();
                        Thread.Sleep(50);
                        line = base.ReadLine();
                        // The kept line is split on tabs. It must have exactly 22 fields, and the
                        // wavelength is parsed from index 5.
                        string[] val = line.Split('\t');
                        if (val.Length == 22)
                            result = MyFloat.TryParse(val[5], out Nm);
                        return result;
                    }
                    finally
                    {
                        base.ReleaseMutex();
                    }
                }
                if (type == PowerMeter.types.Simulated)
                {
                    Nm = wavelength;
                    return true;
                }
            }

            // Reached only when the meter is not connected.
            Nm = -1;
            return false;
        }

        /// <summary>
        /// Returns false when not connected. Otherwise the result depends on the model branch
        /// below.
        /// </summary>
        public bool SetWavelength(float Nm)
        {
            if (connected)
            {
                if (type == PowerMeter.types.Simulated)
                {
                    wavelength = Nm;
                    return true;
                }

                if (type == PowerMeter.types.LabMaxPro)
                {
                    string reply;
                    // Sends only the integer part, so 532.7 becomes "PWC 532". The reply text is
                    // discarded, and the Transaction result is returned.
                    return Transaction(cSetWavelength + " " + ((int)Nm).ToString(), out reply);
                }

                if (type == PowerMeter.types.GenTecPlink)
                {
                    // This path drains input but does not take the mutex that ReadPower and
                    // ReadWavelength use.
                    base.ReadExisting();

                    int iNm = (int)Nm;
                    string st = iNm.ToString();
                    // Left-pads the integer wavelength to five digits, so 1064 becomes "01064" and
                    // is appended to cSetWavelength.
                    while (st.Length < 5) 

                        st = "0" + st;
                    string command = cSetWavelength + st;
                    
                    // Wavelength setting needs time to update before change gets reported
                    Thread.Sleep(200);
                    base.Write(command);

                    // Waits 5 seconds and then reports success without reading any reply.
                    Thread.Sleep(5000);
                    return true;
                }

                // All other models write through the base SetParam, passing "0" as the last
                // argument.
                return base.SetParam(cSetWavelength, Nm, "0");
            }

            return false;
        }

        /// <summary>
        /// Only PowerMax and Simulated support this. Other models, or a disconnected meter, return
        /// false with enabled false.
        /// </summary>
        public bool ReadGainCompensation(out bool enabled)
        {
            bool result = false;
            enabled = false;
            if (!connected) goto done;

            if (type == PowerMeter.types.PowerMax)
            {
                string response;
                if (!base.GetParam("NDR?", out response)) goto done;
                // Only the exact reply "GAIN" counts as enabled. Any other reply gives false but
                // still returns success.
                enabled = (response == "GAIN");
                result = true;
                goto done;
            }

            if (type == PowerMeter.types.Simulated)
            {
                enabled = logampEnabled;
                result = true;
                goto done;
            }

        done:
            return result;
        }

        /// <summary>
        /// Only PowerMax and Simulated accept a change; all other models return false.
        /// </summary>
        public bool SetGainCompensation(bool enabled)
        {
            if (!connected) return false;

            if (type == PowerMeter.types.PowerMax)
            {
                string cmd = "CNDR=";
                if (enabled)
                    cmd += "GAIN";
                else
                    cmd += "NONE";
                // Sends "CNDR=GAIN" or "CNDR=NONE" and returns the send result.
                return SendCommand(cmd);
            }

            if (type == PowerMeter.types.Simulated)
            {
                logampEnabled = enabled;
                return true;
            }

            return false;
        }

        public bool ReadGainFactor(out float factor)
        {
            // Unsupported models and a disconnected meter fall through to `done`, which reports
            // factor 1 and false.
            if (!connected) goto done;
            
            if (type == PowerMeter.types.PowerMax)
            {
                return base.GetParam("GAINFACT?", out factor);
            }

            if (type == PowerMeter.types.Simulated)
            {
                factor = slope;
                return true;
            }

        done:
            factor = 1;
            return false;
        }

        public bool SetGainFactor(float factor)
        {
            if (!connected) return false;

            if (type == PowerMeter.types.PowerMax)
            {
                // Writes the factor with three decimals and reads it back. Success needs both
                // values to match at three decimals, so 1.23456 is sent as "1.235" and a read-back
                // of 1.235 passes.
                WriteLine("GAINFACT=" + factor.ToString("0.000"));
                float actual;
                if (!ReadGainFactor(out actual))
                    return false;
                return (Math.Round(factor, 3) == Math.Round(actual, 3));
            }

            if (type == PowerMeter.types.Simulated)
            {
                slope = factor;
                return true;
            }

            return false;
        }

        /// <summary>
        /// When cZero is set (LabMaxPro, PowerMax, GenTecPlink), the command is sent to the meter
        /// and true is returned without reading a reply. Otherwise the current reading becomes the
        /// software offset. In both paths `reply` stays empty.
        /// </summary>
        public Boolean Zero(out string reply)
        {
            Boolean result = false;
            reply = "";

            if (cZero != "")
            {
                base.WriteLine(cZero);
                powerOffset = 0; // Prevents the result of ReadPower() from being changed by the powerOffset
                return true;
            }

            else
            {
                // The old offset must be cleared before reading, or it would be subtracted twice.
                // For example, with an old offset of 0.002 and a raw reading of 0.005, the stored
                // offset would wrongly become 0.003.
                powerOffset = 0; // Prevents the result of ReadPower() from being changed by the powerOffset

                float power;
                result = ReadPower(out power);
                if (!result) goto done;
                // Later reads subtract this value, so after zeroing at 0.003 a raw 0.010 reads as
                // 0.007. If the read fails, the offset stays 0.
                powerOffset = power;
            }

            done:
            return result;
        }
    }
}

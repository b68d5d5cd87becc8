using System;
using System.Runtime.InteropServices;
using System.Text;

class FieldMax2LibWrapper
{
    // Imported methods from fm2lib.h begin here.

    [DllImport("FieldMax2Lib.dll")]
    private static extern UInt16 fm2LibGetStatusChangeList([In, Out] LibEvent[] sequence);

    [DllImport("FieldMax2Lib.dll")]
    private static extern int fm2LibOpenDriver(Int16 Handle);

    [DllImport("FieldMax2Lib.dll")]
    private static extern UInt16 fm2LibGetSerialNumber(int Handle, StringBuilder SerialNumber, ref Int16 SerialNumberBufferLength);

    [DllImport("FieldMax2Lib.dll")]
    private static extern int fm2LibInit();

    [DllImport("FieldMax2Lib.dll")]
    private static extern int fm2LibDeInit();

    [DllImport("FieldMax2Lib.dll")]
    private static extern UInt16 fm2LibCloseDriver(int Handle);

    [DllImport("FieldMax2Lib.dll")]
    private static extern UInt16 fm2LibSync(int Handle);

    [DllImport("FieldMax2Lib.dll")]
    private static extern Int16 fm2LibSendCommand(int Handle, [MarshalAs(UnmanagedType.LPStr)] string Command);

    [DllImport("FieldMax2Lib.dll")]
    private static extern UInt16 fm2LibPackagedSendReply(int handle, [MarshalAs(UnmanagedType.LPStr)] string Command, StringBuilder sb, ref Int16 length);

    [DllImport("FieldMax2Lib.dll")]
    private static extern UInt16 fm2LibGetData(int Handle, [In, Out] fieldmax_data[] storage, ref Int16 sequenceLength);

    // Variables used to implement wrapper methods.

    private const int InvalidHandle = -1;
    private const int MaxDataEntries = 8;

    string serialNumber = "";
    bool connected;
    int driverHandle;
    object locker = new object();

    // Constructor.

    public FieldMax2LibWrapper()
    {
    }

    // Properties and methods provided by the wrapper to the application.

    public bool IsConnected
    {
        get
        {
            return this.connected;
        }
    }

    public string SerialNumber
    {
        get
        {
            return this.serialNumber;
        }
    }

    public bool Connect()
    {
        lock (locker)
        {
            if (!this.connected)
            {
                try
                {
                    fm2LibInit();
                    driverHandle = fm2LibOpenDriver(0);
                    if (driverHandle != InvalidHandle)
                    {
                        if (property_serialNumber(out this.serialNumber))
                        {
                            fm2LibSync(driverHandle);
                            this.command("O.EXT");    // Enable sending data off of the FieldMax to intermediate device
                            this.connected = true;
                        }
                    }
                }
                catch (DllNotFoundException)
                {
                }
            }
            return this.connected;
        }
    }

    public void Disconnect()
    {
        lock (locker)
        {
            if (this.connected)
            {
                this.command("O.BLU");
                fm2LibCloseDriver(driverHandle);
                this.connected = false;
            }
            try
            {
                fm2LibDeInit();
            }
            catch (DllNotFoundException)
            {
            }
        }
    }

    public bool TryGetPressure(out float current_pressure)
    {
        lock (locker)
        {
            if (this.connected)
            {
                var sequence = new fieldmax_data[MaxDataEntries]; // Maximum of 8 entries might be returned.
                Int16 sequenceLength = MaxDataEntries;

                // This command tells the FieldMax2 to send the latest data and clear the buffer:
                if (fm2LibGetData(this.driverHandle, sequence, ref sequenceLength) > 0 && sequenceLength > 0)
                {
                    current_pressure = sequence[sequenceLength - 1].scientific.epics_float;
                    return true; // There is data in the buffer: return the last value.
                }
                else
                {
                    current_pressure = 0; // There is no data in the buffer: return invalid data.
                    return false;
                }
            }
            else
            {
                current_pressure = 0; // There is no data in the buffer: return invalid data.
                return false;
            }
        }
    }

    // There is currently just a method for querying the serial number to demonstrate how to obtain a string from the FieldMax2.

    private bool property_serialNumber(out string serialNumber)
    {
        lock (locker)
        {
            StringBuilder sb = new StringBuilder(100);
            Int16 length = (Int16)sb.Capacity;
            if (fm2LibGetSerialNumber(driverHandle, sb, ref length) > 0)
            {
                serialNumber = sb.ToString(); // The string returned from the FieldMax2 should be NULL terminated.
                return true;
            }
            else
            {
                serialNumber = ""; // Return an empty string to indicate error.
            }
            return false;
        }
    }

    // Wrappers around several commonly used FieldMax2Lib.dll functions to call FieldMax2.dll functions.

    private bool command(string theCommand)
    {
        lock (locker)
        {
            return fm2LibSendCommand(driverHandle, theCommand) > 0;
        }
    }

    private bool commandReply(string anyCommand, out string aReply)
    {
        lock (locker)
        {
            StringBuilder sb = new StringBuilder(100);
            Int16 length = (Int16)sb.Capacity;
            if (fm2LibPackagedSendReply(driverHandle, anyCommand, sb, ref length) > 0)
            {
                aReply = sb.ToString(); // The string returned from the FieldMax2 should be NULL terminated.
                return true;
            }
            else
            {
                aReply = ""; // Return an empty string to indicate error.
            }
            return false;
        }
    }

    // Definitions from C++ header.

    struct LibEvent // the .h file calls this fm2lib_LibEvent_t
    {
        public short driverHandle;
        public short type;
        public UInt16 deviceTypeMask;
    }

    // The fieldmax_data struct is made up of two nested structures:
    // one of which is an array of floats encoded in one or more bytes
    // and the other which is an a float
    // and the device outputs using C memory structures which are the bytes and the float
    [StructLayout(LayoutKind.Explicit)]
    struct epics_byte_array
    {
        [FieldOffset(0)]
        public float epics_float;
        [FieldOffset(0)]
        public int epics_int;
    }

    struct fieldmax_data
    {
        public epics_byte_array scientific;
        public int bits;
    }
}

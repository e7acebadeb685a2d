// Stand-in for the device library's serial-line types (namespace Advantech.Common), which can't
// be had here. A COM port exists when SimHardware.xml lists it (<Com Port="n">).
using System.Data;
using System.Xml;
using Stubs;

namespace Advantech.Common
{
    // The code writes the same value under several names; each is an alias of one value, the
    // rate in bit/s, the bit count, or the stop bit and parity codes.
    public enum Baudrate
    {
        Baud9600 = 9600,
        baudrate9600 = Baud9600,
        Baud_9600 = Baud9600,
        bps9600 = Baud9600,
    }

    public enum Databits
    {
        Eight = 8,
        bit8 = Eight,
        Bits8 = Eight,
        eight = Eight,
    }

    public enum Parity
    {
        None = 0,
        none = None,
        Odd = 1,
    }

    public enum Stopbits
    {
        One = 0,
        onestopbit = One,
        Bit1 = One,
        one = One,
    }

    /// <summary>
    /// One COM port's settings, as the settings page edits them.
    /// </summary>
    public class ComSetting
    {
        public Baudrate Baudrate = Baudrate.Baud9600;
        public Databits Databits = Databits.Eight;
        public Parity Parity = Parity.None;
        public Stopbits Stopbits = Stopbits.One;
        public int Timeout = 500;
        public int ScanInterval = 500;
    }

    /// <summary>
    /// A serial port of this machine's simulated hardware.
    /// </summary>
    public class ComPort
    {
        private int port;
        private bool open;

        public ComPort(int port)
        {
            this.port = port;
        }

        /// <summary>
        /// True when the simulated hardware has this port.
        /// </summary>
        public bool OpenComPort()
        {
            open = SimHardware.Select("Com[@Port='" + port + "']").Count > 0;
            return open;
        }

        public void CloseComPort()
        {
            open = false;
        }
    }

    public class ClassBasicFcn
    {
        public static bool GetXmlDataset(string title, string path, out DataSet ds)
        {
            ds = null;
            return false;
        }
    }
}

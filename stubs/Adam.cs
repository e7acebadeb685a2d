// Stand-in for the device library's communication classes and type enums (namespace
// Advantech.Adam), which can't be had here. GetLocalNetwork lists this machine's real network
// adapters.
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Advantech.Common;

namespace Advantech.Adam
{
    // ToString() of these names is stored and compared with "Adam4000", "Adam5000Tcp" and so on.
    // A 5000/TCP device is written Adam5000TCP, Adam5000Tcp and Adam6KWin (the name a group's
    // device dialog, newAdamDevice and Diagnose give it); in this order the shared value prints as
    // "Adam5000Tcp", the name the selection handlers look up.
    public enum AdamType
    {
        Adam4000,
        Adam5000,
        Adam5000TCP,
        Adam5000Tcp = Adam5000TCP,
        Adam6KWin = Adam5000TCP,
        Adam6000,
        Apax,
        PackageDIO,
    }

    // "Adam" + the model a module reports equals the member's name.
    public enum Adam4000Type
    {
        None, Adam4011, Adam4011D, Adam4012, Adam4013, Adam4015, Adam4015T, Adam4016, Adam4017, Adam4017P,
        Adam4018, Adam4018P, Adam4018M, Adam4019, Adam4019P, Adam4021, Adam4022T, Adam4024, Adam4050, Adam4051,
        Adam4052, Adam4053, Adam4055, Adam4056S, Adam4056SO, Adam4060, Adam4068, Adam4069, Adam4080, Adam4080D,
        Adam4117, Adam4118, Adam4150, Adam4168, Adam4521,
    }

    public enum Adam5000Type
    {
        None, Adam5000, Adam5000E, Adam5013, Adam5017, Adam5017H, Adam5017UH, Adam5017P, Adam5018, Adam5018P,
        Adam5024, Adam5050, Adam5051, Adam5052, Adam5053, Adam5055, Adam5056, Adam5057, Adam5060, Adam5068,
        Adam5069, Adam5080, Adam5081, Adam5091, Adam5202, Adam5240,
    }

    // The W models are written three ways; each spelling is an alias of one value.
    public enum Adam6000Type
    {
        None, Adam6015, Adam6017, Adam6018, Adam6022, Adam6024, Adam6050, Adam6051, Adam6052, Adam6055,
        Adam6060, Adam6066, Adam6050W, Adam6051W, Adam6060W,
        ADAM_6050W = Adam6050W, ADAM_6051W = Adam6051W, ADAM_6060W = Adam6060W,
        Adam26050 = Adam6050W, Adam26051 = Adam6051W, Adam26060 = Adam6060W,
    }

    public class Modbus
    {
        public bool ReadInputRegs(int start, int count, out byte[] data) { data = null; return false; }
        public bool ReadHoldingRegs(int start, int count, out byte[] data) { data = null; return false; }
        public bool ReadAdvantechRegs(int start, int count, out byte[] data) { data = null; return false; }
    }

    public class AnalogInput
    {
        public static int GetChannelTotal(Adam5000Type type) { return 0; }
        public static int GetChannelTotal(Adam6000Type type) { return 0; }
        public bool GetUnknownModuleName(int slot, out string name) { name = null; return false; }
    }

    public class Counter
    {
        public static int GetChannelTotal(Adam4000Type type) { return 0; }
        public static int GetChannelTotal(Adam6000Type type) { return 0; }
    }

    public class DigitalInput
    {
        public static int GetChannelTotal(Adam4000Type type) { return 0; }
        public static int GetChannelTotal(Adam6000Type type) { return 0; }
    }

    public class DigitalOutput
    {
        public static int GetChannelTotal(Adam4000Type type) { return 0; }
        public static int GetChannelTotal(Adam6000Type type) { return 0; }
    }

    public class AdamCom
    {
        private int port;

        public AdamCom(int port) { this.port = port; }
        public bool Checksum { get; set; }
        public bool OpenComPort() { return false; }
        public void CloseComPort() { }
        public int GetPortNum() { return port; }
        public bool SetComPortState(Baudrate baudrate, Databits databits, Parity parity, Stopbits stopbits) { return false; }
        public bool SetComPortTimeout(int t1, int t2, int t3, int t4, int t5) { return false; }
        public Configuration Configuration(int address) { return new Configuration(null); }
        public AnalogInput AnalogInput(int address) { return new AnalogInput(); }
        public Modbus Modbus(int address) { return new Modbus(); }
    }

    public class AdamInformation
    {
        public byte[] IP = new byte[4];
        public byte[] DeviceID = new byte[2];
        public void SetIP(byte[] data, int offset) { }
        public void SetDeviceID(byte[] data, int offset) { }
        public void SetMac(byte[] data, int offset) { }
        public void SetSubnet(byte[] data, int offset) { }
        public void SetGateway(byte[] data, int offset) { }
        public void SetDeviceName(byte[] data, int offset, int count) { }
        public void SetDescription(byte[] data, int offset, int count) { }
    }

    public class AdamSocket
    {
        /// <summary>
        /// The IPv4 addresses of this machine's network adapters that are up, loopback left out.
        /// </summary>
        public static bool GetLocalNetwork(out string[] hosts)
        {
            List<string> found = new List<string>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.OperationalStatus != OperationalStatus.Up || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        found.Add(address.Address.ToString());
            }
            hosts = found.ToArray();
            return hosts.Length > 0;
        }

        public void SetTimeout(int timeout0, int timeout1, int timeout2) { }
        public bool Connect(AdamType type, string ip, ProtocolType protocol) { return false; }
        public void Disconnect() { }
        public bool AdamTransaction(string command, out string reply) { reply = null; return false; }
        public Configuration Configuration() { return new Configuration(null); }
        public AnalogInput AnalogInput() { return new AnalogInput(); }
    }
}

namespace Advantech.IOUserCtl
{
    // Imported by the program; nothing in it is used.
    internal static class Placeholder { }
}

namespace Advantech.Redundancy.ADAM62U
{
    internal static class Placeholder { }
}

namespace Advantech.Redundancy.ADAM3k5k
{
    internal static class Placeholder { }
}

namespace Advantech.Adam5550.IntegrateForm
{
    internal static class Placeholder { }
}

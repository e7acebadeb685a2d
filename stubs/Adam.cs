// Stand-in for the device library's communication classes and type enums (namespace
// Advantech.Adam), which can't be had here. The modules answer from SimHardware.xml; the network
// classes are in Network.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Advantech.Common;
using Stubs;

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

    /// <summary>
    /// Modbus reads and writes of the module a link reached (null: none answers): input registers
    /// 211-212 hold the model, e.g. 0x40 0x17 'P' 0 for "4017P"; holding registers 0x2711-0x2712
    /// the controller id (ControllerId="5485"), 0x2715 on one slot code a byte (Code="04" of each
    /// Slot); the Advantech registers 0x2711 + 4 x slot the slot's own name, ended by "\r". The
    /// I/O of a module, or of slot s of a 5000: input register 1 + 8 x s + n analog input n in
    /// thousandths, signed (+01.250 is 1250); coil 1 + 32 x s + n output n, 17 + 32 x s + n
    /// input n.
    /// </summary>
    public class Modbus
    {
        private readonly XmlNode module;

        public Modbus(XmlNode module)
        {
            this.module = module;
        }

        public bool ReadInputRegs(int start, int count, out byte[] data)
        {
            data = null;
            if (module == null)
                return false;
            if (start != 211)
            {
                string[] values = List((start - 1) / 8, "Values");
                if ((start - 1) % 8 + count > values.Length)
                    return false;
                data = new byte[count * 2];
                for (int i = 0; i < count; i++)
                {
                    short value = (short)Math.Round(double.Parse(values[(start - 1) % 8 + i], CultureInfo.InvariantCulture) * 1000);
                    data[2 * i] = (byte)(value >> 8);
                    data[2 * i + 1] = (byte)value;
                }
                return true;
            }
            string model = SimHardware.Attr(module, "Model", "");
            data = new byte[count * 2];
            data[0] = byte.Parse(model.Substring(0, 2), NumberStyles.HexNumber);
            data[1] = byte.Parse(model.Substring(2, 2), NumberStyles.HexNumber);
            Encoding.ASCII.GetBytes(model, 4, Math.Min(model.Length - 4, data.Length - 2), data, 2);
            return true;
        }

        public bool ReadCoilStatus(int start, int count, out bool[] data)
        {
            data = null;
            int first = (start - 1) % 32;
            string[] states = module == null ? new string[0] : List((start - 1) / 32, first < 16 ? "DO" : "DI");
            if (first % 16 + count > states.Length)
                return false;
            data = new bool[count];
            for (int i = 0; i < count; i++)
                data[i] = states[first % 16 + i] == "1";
            return true;
        }

        public bool ForceSingleCoil(int coil, bool on)
        {
            XmlNode element = module == null ? null : Element((coil - 1) / 32);
            return element != null && (coil - 1) % 32 < 16 && SimHardware.SetItem(element, "DO", (coil - 1) % 32, on ? "1" : "0");
        }

        /// <summary>
        /// The module, or slot s of a module with slots.
        /// </summary>
        private XmlNode Element(int s)
        {
            if (module.SelectNodes("Slot").Count == 0)
                return s == 0 ? module : null;
            return module.SelectSingleNode("Slot[@Index='" + s + "']");
        }

        private string[] List(int s, string kind)
        {
            XmlNode element = Element(s);
            return element == null ? new string[0] : SimHardware.List(element, kind);
        }

        public bool ReadHoldingRegs(int start, int count, out byte[] data)
        {
            data = null;
            if (module == null || (start != 0x2711 && start != 0x2715))
                return false;
            data = new byte[count * 2];
            if (start == 0x2711)
            {
                string id = SimHardware.Attr(module, "ControllerId", "0000");
                data[0] = byte.Parse(id.Substring(0, 2), NumberStyles.HexNumber);
                data[1] = byte.Parse(id.Substring(2, 2), NumberStyles.HexNumber);
            }
            else
                foreach (XmlNode slot in module.SelectNodes("Slot"))
                    data[int.Parse(SimHardware.Attr(slot, "Index", "0"))] = byte.Parse(SimHardware.Attr(slot, "Code", "0"), NumberStyles.HexNumber);
            return true;
        }

        public bool ReadAdvantechRegs(int start, int count, out byte[] data)
        {
            data = null;
            XmlNode slot = module == null ? null : module.SelectSingleNode("Slot[@Index='" + (start - 0x2711) / 4 + "']");
            if (slot == null)
                return false;
            data = new byte[count * 2];
            Encoding.ASCII.GetBytes((SimHardware.Attr(slot, "Name", "") + "\r").PadRight(data.Length, '\0'), 0, data.Length, data, 0);
            return true;
        }
    }

    /// <summary>
    /// Channel counts come from the model's entry in SimHardware.xml (Models/Model, AI, DI, DO,
    /// Counter); a module reached over a link names the module in a generic slot.
    /// </summary>
    public class AnalogInput
    {
        private readonly XmlNode module;

        public AnalogInput(XmlNode module)
        {
            this.module = module;
        }

        public static int GetChannelTotal(Adam5000Type type) { return Channels(type, "AI"); }
        public static int GetChannelTotal(Adam6000Type type) { return Channels(type, "AI"); }

        /// <summary>
        /// The Name of the module in a slot that reports only its kind, e.g. "5000AI".
        /// </summary>
        public bool GetUnknownModuleName(int slot, out string name)
        {
            XmlNode node = module == null ? null : module.SelectSingleNode("Slot[@Index='" + slot + "']");
            name = node == null ? null : SimHardware.Attr(node, "Name", "");
            return node != null;
        }

        internal static int Channels(object type, string kind)
        {
            XmlNodeList model = SimHardware.Select("Models/Model[@Name='" + type.ToString().Substring(4) + "']");
            return model.Count == 0 ? 0 : int.Parse(SimHardware.Attr(model[0], kind, "0"));
        }
    }

    public class Counter
    {
        public static int GetChannelTotal(Adam4000Type type) { return AnalogInput.Channels(type, "Counter"); }
        public static int GetChannelTotal(Adam6000Type type) { return AnalogInput.Channels(type, "Counter"); }
    }

    public class DigitalInput
    {
        public static int GetChannelTotal(Adam4000Type type) { return AnalogInput.Channels(type, "DI"); }
        public static int GetChannelTotal(Adam6000Type type) { return AnalogInput.Channels(type, "DI"); }
    }

    public class DigitalOutput
    {
        public static int GetChannelTotal(Adam4000Type type) { return AnalogInput.Channels(type, "DO"); }
        public static int GetChannelTotal(Adam6000Type type) { return AnalogInput.Channels(type, "DO"); }
    }

    /// <summary>
    /// The serial line to the modules on one COM port. A module answers only when it sits at the
    /// address asked, speaks the protocol asked (for ASCII, with the same checksum setting) and
    /// the line runs at its Baudrate, Databits, Parity and Stopbits.
    /// </summary>
    public class AdamCom
    {
        private int port;
        private bool open;
        private Baudrate baudrate = Baudrate.Baud9600;
        private Databits databits = Databits.Eight;
        private Parity parity = Parity.None;
        private Stopbits stopbits = Stopbits.One;

        public AdamCom(int port) { this.port = port; }
        public bool Checksum { get; set; }
        public int GetPortNum() { return port; }

        public bool OpenComPort()
        {
            open = SimHardware.Select("Com[@Port='" + port + "']").Count > 0;
            return open;
        }

        public void CloseComPort() { open = false; }

        public bool SetComPortState(Baudrate baudrate, Databits databits, Parity parity, Stopbits stopbits)
        {
            this.baudrate = baudrate;
            this.databits = databits;
            this.parity = parity;
            this.stopbits = stopbits;
            return open;
        }

        public bool SetComPortTimeout(int t1, int t2, int t3, int t4, int t5) { return open; }
        public Configuration Configuration(int address) { return new Configuration(Reach(address, "ASCII")); }
        public AnalogInput AnalogInput(int address) { return new AnalogInput(Reach(address, "ASCII")); }
        public Modbus Modbus(int address) { return new Modbus(Reach(address, "Modbus")); }

        /// <summary>
        /// One ASCII command to the module at the address it names, answered as AsciiModule
        /// answers it. No reply from no module.
        /// </summary>
        public bool AdamTransaction(string command, out string reply)
        {
            reply = null;
            command = command.TrimEnd('\r');
            int address;
            if (command.Length < 3 || !int.TryParse(command.Substring(1, 2), NumberStyles.HexNumber, null, out address))
                return false;
            XmlNode module = Reach(address, "ASCII");
            if (module == null)
                return false;
            reply = AsciiModule.Reply(module, command);
            return true;
        }

        private XmlNode Reach(int address, string protocol)
        {
            XmlNodeList found = SimHardware.Select("Com[@Port='" + port + "']/Module[@Address='" + address + "']");
            if (!open || found.Count == 0)
                return null;
            XmlNode module = found[0];
            if (SimHardware.Attr(module, "Protocol", "ASCII") != protocol
                || (protocol == "ASCII" && bool.Parse(SimHardware.Attr(module, "Checksum", "false")) != Checksum)
                || int.Parse(SimHardware.Attr(module, "Baudrate", "9600")) != (int)baudrate
                || int.Parse(SimHardware.Attr(module, "Databits", "8")) != (int)databits
                || (Parity)Enum.Parse(typeof(Parity), SimHardware.Attr(module, "Parity", "None")) != parity
                || (Stopbits)Enum.Parse(typeof(Stopbits), SimHardware.Attr(module, "Stopbits", "One")) != stopbits)
                return null;
            return module;
        }
    }
    /// <summary>
    /// The ASCII command set a simulated module answers, over a serial line or the network.
    /// </summary>
    internal static class AsciiModule
    {
        /// <summary>
        /// A simulated module's reply to one ASCII command (without its "\r"), from its entry in
        /// SimHardware.xml, or null for a command too short to carry an address; AA is echoed.
        /// $AAM the model, $AAF the firmware, #AA the analog inputs (">+01.250+02.500"), $AA6 the
        /// digital outputs and inputs ("!AA" + 4 hex digits each, bit n channel n), #AA1cDD sets
        /// output c (hex) to DD ("00" or "01"); #AASi, $AASi6 and #AASi1cDD do the same for
        /// slot i. @AAMAC, @AAMASK, @AAGW the MAC, mask and gateway in hex, @AADEVNAME and
        /// @AADEVDESC the name and description ended by "\r". Anything else "?AA".
        /// </summary>
        internal static string Reply(XmlNode module, string command)
        {
            if (command.Length < 3)
                return null;
            string reply;
            string aa = command.Substring(1, 2);
            string rest = command[0] + command.Substring(3);
            Match slot = Regex.Match(rest, @"^([#$])S(\d)(.*)$");
            if (slot.Success)
            {
                module = module.SelectSingleNode("Slot[@Index='" + slot.Groups[2].Value + "']");
                rest = slot.Groups[1].Value + slot.Groups[3].Value;
                if (module == null)
                    return "?" + aa;
            }
            if (rest == "$M")
                reply = "!" + aa + SimHardware.Attr(module, "Model", "");
            else if (rest == "$F")
                reply = "!" + aa + SimHardware.Attr(module, "Firmware", "");
            else if (rest == "#")
                reply = ">" + SimHardware.Attr(module, "Values", "").Replace(",", "");
            else if (rest == "$6")
                reply = "!" + aa + Bits(module, "DO") + Bits(module, "DI");
            else if (rest.Length == 5 && rest.StartsWith("#1") && SetOutput(module, rest.Substring(2, 1), rest.Substring(3)))
                reply = ">";
            else if (rest == "@MAC")
                reply = "!" + aa + SimHardware.Attr(module, "MAC", "");
            else if (rest == "@MASK" || rest == "@GW")
                reply = "!" + aa + BitConverter.ToString(IPAddress.Parse(SimHardware.Attr(module, rest == "@GW" ? "Gateway" : "Mask", "0.0.0.0")).GetAddressBytes()).Replace("-", "");
            else if (rest == "@DEVNAME" || rest == "@DEVDESC")
                reply = "!" + aa + SimHardware.Attr(module, rest == "@DEVNAME" ? "Name" : "Description", "") + "\r";
            else
                reply = "?" + aa;
            return reply;
        }

        private static string Bits(XmlNode module, string kind)
        {
            string[] states = SimHardware.List(module, kind);
            int bits = 0;
            for (int i = 0; i < states.Length; i++)
                if (states[i] == "1")
                    bits |= 1 << i;
            return bits.ToString("X4");
        }

        /// <summary>
        /// Writes output channel c (one hex digit) of the module's DO list; state "00" or "01".
        /// </summary>
        private static bool SetOutput(XmlNode module, string c, string state)
        {
            int channel;
            return int.TryParse(c, NumberStyles.HexNumber, null, out channel) && (state == "00" || state == "01")
                && SimHardware.SetItem(module, "DO", channel, state.Substring(1));
        }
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

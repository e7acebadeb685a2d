// Stand-in for the device library's network classes (namespace Advantech.Adam: AdamSocket and
// AdamInformation), which can't be had here. A socket reaches the simulated network module listed
// at its IP in SimHardware.xml (<Network>); the module answers from its entry and from what the
// program wrote to it. GetLocalNetwork lists this machine's real network adapters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using Stubs;

namespace Advantech.Adam
{
    /// <summary>
    /// What a network module tells about itself: its IP, module ID (0x60 0x17 for an ADAM-6017,
    /// 0x50 0x00 for a 5000/TCP), MAC, subnet mask, gateway, name and description.
    /// </summary>
    public class AdamInformation
    {
        public byte[] IP = new byte[4];
        public byte[] DeviceID = new byte[2];
        public byte[] Mac = new byte[6];
        public byte[] Subnet = new byte[4];
        public byte[] Gateway = new byte[4];
        public string DeviceName = "";
        public string Description = "";

        public void SetIP(byte[] data, int offset) { Array.Copy(data, offset, IP, 0, 4); }
        public void SetDeviceID(byte[] data, int offset) { Array.Copy(data, offset, DeviceID, 0, 2); }
        public void SetSubnet(byte[] data, int offset) { Array.Copy(data, offset, Subnet, 0, 4); }
        public void SetGateway(byte[] data, int offset) { Array.Copy(data, offset, Gateway, 0, 4); }
        public void SetDeviceName(byte[] data, int offset, int count) { DeviceName = Encoding.ASCII.GetString(data, offset, count); }
        public void SetDescription(byte[] data, int offset, int count) { Description = Encoding.ASCII.GetString(data, offset, count); }

        /// <summary>
        /// Eight bytes: 0, the first three bytes of the MAC, 0, its last three.
        /// </summary>
        public void SetMac(byte[] data, int offset)
        {
            Array.Copy(data, offset + 1, Mac, 0, 3);
            Array.Copy(data, offset + 5, Mac, 3, 3);
        }

        /// <summary>
        /// "127.0.0.11" for IP, Subnet or Gateway.
        /// </summary>
        public static string Dotted(byte[] address)
        {
            return new IPAddress(address).ToString();
        }
    }

    /// <summary>
    /// A link to one network module. It reaches the module listed at the IP it connects to when
    /// the module answers (Reply, in ms) within the connect timeout, and then gets its answers
    /// within the receive timeout.
    /// </summary>
    public class AdamSocket
    {
        private XmlNode module;
        private int connectTimeout = 2000;
        private int receiveTimeout = 2000;

        /// <summary>
        /// The IP last connected to.
        /// </summary>
        internal string Host { get; private set; }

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

        public void SetTimeout(int timeout0, int timeout1, int timeout2)
        {
            connectTimeout = timeout0;
            receiveTimeout = timeout1;
        }

        public bool Connect(AdamType type, string ip, ProtocolType protocol)
        {
            Host = ip;
            module = null;
            foreach (XmlNode listed in SimHardware.Select("Network/Module"))
                if (SimHardware.Attr(listed, "IP", "") == ip && Reply(listed) <= connectTimeout)
                    module = listed;
            return module != null;
        }

        public void Disconnect()
        {
            module = null;
        }

        public Configuration Configuration() { return new Configuration(Answering); }
        public AnalogInput AnalogInput() { return new AnalogInput(Answering); }

        /// <summary>
        /// One ASCII command and the reply of the module reached, as AsciiModule answers it.
        /// </summary>
        public bool AdamTransaction(string command, out string reply)
        {
            XmlNode answering = Answering;
            reply = answering == null ? null : AsciiModule.Reply(answering, command.TrimEnd('\r'));
            return reply != null;
        }

        /// <summary>
        /// What a listed module says in its answer to a search.
        /// </summary>
        internal static AdamInformation Describe(XmlNode module)
        {
            AdamInformation info = new AdamInformation();
            string model = SimHardware.Attr(module, "Model", "0000");
            info.IP = IPAddress.Parse(SimHardware.Attr(module, "IP", "0.0.0.0")).GetAddressBytes();
            info.DeviceID = new[] { byte.Parse(model.Substring(0, 2), NumberStyles.HexNumber), byte.Parse(model.Substring(2, 2), NumberStyles.HexNumber) };
            string mac = SimHardware.Attr(module, "MAC", "000000000000");
            for (int i = 0; i < 6; i++)
                info.Mac[i] = byte.Parse(mac.Substring(2 * i, 2), NumberStyles.HexNumber);
            info.Subnet = IPAddress.Parse(SimHardware.Attr(module, "Mask", "0.0.0.0")).GetAddressBytes();
            info.Gateway = IPAddress.Parse(SimHardware.Attr(module, "Gateway", "0.0.0.0")).GetAddressBytes();
            info.DeviceName = SimHardware.Attr(module, "Name", "");
            info.Description = SimHardware.Attr(module, "Description", "");
            return info;
        }

        /// <summary>
        /// The time in ms a module takes to answer.
        /// </summary>
        internal static int Reply(XmlNode module)
        {
            return int.Parse(SimHardware.Attr(module, "Reply", "0"));
        }

        /// <summary>
        /// The module reached, while it answers within the receive timeout.
        /// </summary>
        private XmlNode Answering
        {
            get { return module != null && Reply(module) <= receiveTimeout ? module : null; }
        }
    }
}

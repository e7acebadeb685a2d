// Stand-in for the device library's Modbus RTU link to an ADAM-4586 (Advantech.Common.Adam4586ModbusCom),
// which can't be had here. It builds the RTU request frames (CRC-16 included) and checks the
// replies; the module at the other end of the line is the <Module Model="4586" Protocol="Modbus">
// at its port in SimHardware.xml (Sim4586 below), which answers from its state.
using System;
using System.Collections.Generic;
using System.Xml;
using Stubs;

namespace Advantech.Common
{
    public class Adam4586ModbusCom
    {
        // The line as the plug-in sets it: parity 0 none, 1 odd, 2 even; stop bits 1 or 2;
        // timeout and scan interval in ms.
        public int m_Port, m_Address, m_Baudrate = 9600, m_Parity, m_Databits = 8, m_Stopbits = 1;
        public int m_Timeout = 500, m_Scaninterval = 500;

        // Filled by AnalyseModbus from the replies: DO 0-1 (functions 01 and 05), DI 0-1 (02), and
        // the six error bits of the exception status (07).
        public int[] DOStatus = new int[2];
        public int[] DIStatus = new int[2];
        public int[] Report = new int[6];

        // A port is held by one link at a time, as a serial port is.
        private static readonly HashSet<int> heldPorts = new HashSet<int>();
        private bool open;

        public int baudrate
        {
            get { return m_Baudrate; }
            set { m_Baudrate = value; }
        }

        /// <summary>
        /// Opens COM port: only one the simulated hardware has, and not held by another link.
        /// </summary>
        public bool OpenCom(int port)
        {
            lock (heldPorts)
            {
                if (!open && SimHardware.Select("Com[@Port='" + port + "']").Count > 0 && heldPorts.Add(port))
                {
                    m_Port = port;
                    open = true;
                }
                return open;
            }
        }

        public void CloseCom()
        {
            lock (heldPorts)
            {
                if (open)
                    heldPorts.Remove(m_Port);
                open = false;
            }
        }

        /// <summary>
        /// Function 03/04: count registers from start. Returns the reply length, 0 for no reply.
        /// </summary>
        public int ReadVersion(byte address, byte function, int start, int count, ref byte[] recvbuffer)
        {
            return Transact(new byte[] { address, function, (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count }, ref recvbuffer);
        }

        /// <summary>
        /// Function 01/02: count coils or discrete inputs from start.
        /// </summary>
        public int ReadModbus(byte address, byte function, int start, int count, ref byte[] recvbuffer)
        {
            return ReadVersion(address, function, start, count, ref recvbuffer);
        }

        /// <summary>
        /// Function 05: value 0xFF00 turns the coil on, 0x0000 off.
        /// </summary>
        public int WriteSingleCoil(byte address, byte function, int coil, ushort value, ref byte[] recvbuffer)
        {
            return ReadVersion(address, function, coil, value, ref recvbuffer);
        }

        /// <summary>
        /// Function 06: writes code to the one register at register (count is always 1).
        /// </summary>
        public int TriggerSMS(byte address, byte function, int register, int count, byte code, ref byte[] recvbuffer)
        {
            return ReadVersion(address, function, register, code, ref recvbuffer);
        }

        /// <summary>
        /// Function 07, read exception status: one byte, bits 0-5 the module's error reports.
        /// </summary>
        public int Detection(byte address, byte function, ref byte[] recvbuffer)
        {
            return Transact(new byte[] { address, function }, ref recvbuffer);
        }

        /// <summary>
        /// True for a whole reply from this module with no exception; it then takes the values in.
        /// </summary>
        public bool AnalyseModbus(int length, byte[] buffer)
        {
            if (length < 4 || buffer[0] != m_Address || (buffer[1] & 0x80) != 0
                || Crc(buffer, length - 2) != (buffer[length - 2] | buffer[length - 1] << 8))
                return false;
            int[] bits = buffer[1] == 1 ? DOStatus : buffer[1] == 2 ? DIStatus : null;
            for (int i = 0; bits != null && i < bits.Length && i < buffer[2] * 8; i++)
                bits[i] = buffer[3 + i / 8] >> (i % 8) & 1;
            if (buffer[1] == 5 && buffer[3] < DOStatus.Length)
                DOStatus[buffer[3]] = buffer[4] == 0xFF ? 1 : 0;
            for (int i = 0; buffer[1] == 7 && i < Report.Length; i++)
                Report[i] = buffer[2] >> i & 1;
            return true;
        }

        /// <summary>
        /// The value a toggle of DO channel writes: true (on) when the coil was last read off.
        /// </summary>
        public bool GetDOValue(int channel)
        {
            return DOStatus[channel] == 0;
        }

        internal static ushort Crc(byte[] frame, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= frame[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? crc >> 1 ^ 0xA001 : crc >> 1;
            }
            return (ushort)crc;
        }

        internal static byte[] WithCrc(byte[] frame)
        {
            ushort crc = Crc(frame, frame.Length);
            byte[] whole = new byte[frame.Length + 2];
            frame.CopyTo(whole, 0);
            whole[frame.Length] = (byte)crc;
            whole[frame.Length + 1] = (byte)(crc >> 8);
            return whole;
        }

        // The line: the request goes out on the port and the reply, if one comes, is read back.
        private int Transact(byte[] request, ref byte[] recvbuffer)
        {
            byte[] reply = null;
            lock (heldPorts)
            {
                if (open)
                    reply = Sim4586.Answer(m_Port, new[] { m_Baudrate, m_Parity, m_Databits, m_Stopbits }, WithCrc(request));
            }
            if (reply == null)
                return 0;
            Array.Copy(reply, recvbuffer, Math.Min(reply.Length, recvbuffer.Length));
            return reply.Length;
        }
    }

    /// <summary>
    /// A simulated ADAM-4586 on a COM line. Attributes of its <Module>: Address, Baudrate, Parity
    /// (None, Odd or Even; default None), Databits (8), Stopbits (1), Firmware ("A1.05": the two
    /// bytes of input register 212 in hex), Coils and Inputs (DO 0-1 and DI 0-1, e.g. "0,1"),
    /// Report (the six error bits, e.g. "0,0,1,0,0,0"). Written coils and the last SMS channel
    /// (holding register 0) stay for the life of the process.
    /// </summary>
    internal class Sim4586
    {
        private static readonly Dictionary<XmlNode, Sim4586> modules = new Dictionary<XmlNode, Sim4586>();
        private readonly int[] line;
        private readonly int address, firmware;
        private readonly int[] coils, inputs, report;
        private int smsChannel;

        private Sim4586(XmlNode m)
        {
            line = new[] { int.Parse(SimHardware.Attr(m, "Baudrate", "9600")),
                Array.IndexOf(new[] { "None", "Odd", "Even" }, SimHardware.Attr(m, "Parity", "None")),
                int.Parse(SimHardware.Attr(m, "Databits", "8")), int.Parse(SimHardware.Attr(m, "Stopbits", "1")) };
            address = int.Parse(SimHardware.Attr(m, "Address", "1"));
            firmware = Convert.ToInt32(SimHardware.Attr(m, "Firmware", "00.00").Replace(".", ""), 16);
            coils = Bits(SimHardware.Attr(m, "Coils", "0,0"));
            inputs = Bits(SimHardware.Attr(m, "Inputs", "0,0"));
            report = Bits(SimHardware.Attr(m, "Report", "0,0,0,0,0,0"));
        }

        private static int[] Bits(string list)
        {
            return Array.ConvertAll(list.Split(','), int.Parse);
        }

        /// <summary>
        /// The reply of the module that hears the frame on this port and line, or null.
        /// </summary>
        internal static byte[] Answer(int port, int[] line, byte[] frame)
        {
            foreach (XmlNode m in SimHardware.Select("Com[@Port='" + port + "']/Module[@Model='4586'][@Protocol='Modbus']"))
            {
                Sim4586 module;
                if (!modules.TryGetValue(m, out module))
                    modules[m] = module = new Sim4586(m);
                if (string.Join(",", line) == string.Join(",", module.line) && frame[0] == module.address
                    && Adam4586ModbusCom.Crc(frame, frame.Length - 2) == (frame[frame.Length - 2] | frame[frame.Length - 1] << 8))
                {
                    Array.Resize(ref frame, frame.Length - 2);
                    return Adam4586ModbusCom.WithCrc(module.Reply(frame));
                }
            }
            return null;
        }

        private byte[] Reply(byte[] f)
        {
            int function = f[1], start = f.Length < 6 ? 0 : f[2] << 8 | f[3], value = f.Length < 6 ? 0 : f[4] << 8 | f[5];
            switch (function)
            {
                case 1:
                case 2:
                    int[] bits = function == 1 ? coils : inputs;
                    if (value < 1 || start + value > bits.Length)
                        return Exception(f, 2);
                    byte[] r = new byte[3 + (value + 7) / 8];
                    r[2] = (byte)(r.Length - 3);
                    for (int i = 0; i < value; i++)
                        r[3 + i / 8] |= (byte)(bits[start + i] << (i % 8));
                    return Head(f, r);
                case 4:
                    if (start != 212 || value != 1)
                        return Exception(f, 2);
                    return Head(f, new byte[] { 0, 0, 2, (byte)(firmware >> 8), (byte)firmware });
                case 5:
                    if (start >= coils.Length || (value != 0xFF00 && value != 0))
                        return Exception(f, start >= coils.Length ? 2 : 3);
                    coils[start] = value == 0 ? 0 : 1;
                    return Head(f, new byte[] { 0, 0, f[2], f[3], (byte)(coils[start] == 1 ? 0xFF : 0), 0 });
                case 6:
                    if (start != 0)
                        return Exception(f, 2);
                    smsChannel = value;
                    return Head(f, new byte[] { 0, 0, f[2], f[3], (byte)(smsChannel >> 8), (byte)smsChannel });
                case 7:
                    byte status = 0;
                    for (int i = 0; i < report.Length; i++)
                        status |= (byte)(report[i] << i);
                    return Head(f, new byte[] { 0, 0, status });
                default:
                    return Exception(f, 1);
            }
        }

        // Address and function of the request, then the reply's data.
        private static byte[] Head(byte[] request, byte[] reply)
        {
            reply[0] = request[0];
            reply[1] = request[1];
            return reply;
        }

        private static byte[] Exception(byte[] request, int code)
        {
            return new byte[] { request[0], (byte)(request[1] | 0x80), (byte)code };
        }
    }
}

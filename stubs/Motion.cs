// Stand-in for the motion card's driver library (namespace Advantech.Motion), which can't be had
// here. It keeps the state a card would: only the devices listed under <Motion> in
// SimHardware.xml open; handles; properties read back what was written; servo; moves that carry
// the command and actual positions along at VelHigh; state, motion status and motion I/O words.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Stubs;

namespace AdvMotNet.Types
{
    // The namespace is imported by the plug-ins; nothing in it is used.
    internal static class Placeholder
    {
    }
}

namespace Advantech.Motion
{
    /// <summary>
    /// The codes every call returns; 0 is success.
    /// </summary>
    public enum ErrorCode : uint
    {
        SUCCESS = 0,
        InvalidDevNumber = 0x80000001,
        InvalidHandle = 0x80000002,
        InvalidAxisNumber = 0x80000003,
        PropertyIdNotSupport = 0x80000004,
        InvalidChannel = 0x80000005,
        AxisNotReady = 0x80000006,
        SoftLimitReached = 0x80000007,
        InvalidRing = 0x80000008,
    }

    /// <summary>
    /// The values mAcm_AxGetState returns.
    /// </summary>
    public enum AxisState : ushort
    {
        STA_AX_DISABLE,
        STA_AX_READY,
        STA_AX_STOPPING,
        STA_AX_ERROR_STOP,
        STA_AX_HOMING,
        STA_AX_SSTA,
        STA_AX_CSTA,
        STA_AX_SYNC,
    }

    /// <summary>
    /// Axis names by physical axis number.
    /// </summary>
    public enum AxID
    {
        X_Axis,
        Y_Axis,
        Z_Axis,
        U_Axis,
    }

    public static class Motion
    {
        // Axis property IDs the simulation itself reads.
        private const uint VEL_HIGH = 402, SW_MEL_ENABLE = 577, SW_PEL_ENABLE = 578, SW_MEL_VALUE = 581, SW_PEL_VALUE = 582;
        // Motion I/O bits that follow the axis.
        private const int MIO_INP = 13, MIO_SVON = 14, MIO_SLMTP = 16, MIO_SLMTN = 17;

        private class Device
        {
            public uint Number;
            public int OpenCount;
            public uint Handle;
            public Dictionary<uint, double> Properties = new Dictionary<uint, double>();
            public byte[] Di;
            public byte[] Do;
            public bool[] RingStarted;
            public Axis[] Axes;
        }

        private class Axis
        {
            public Device Owner;
            public Dictionary<uint, double> Properties = new Dictionary<uint, double>();
            public bool ServoOn, ErcOn, AlmReset;
            public AxisState State = AxisState.STA_AX_READY;
            public uint LastError;
            public double Cmd, Act;
            // A move in progress: from Start towards Target (infinite for a velocity move).
            public DateTime Since;
            public double Start, Target, Velocity;
        }

        private static readonly Dictionary<uint, Device> devices = new Dictionary<uint, Device>();
        private static readonly Dictionary<uint, object> handles = new Dictionary<uint, object>();
        private static uint nextHandle = 1;

        private static uint Code(ErrorCode code)
        {
            return (uint)code;
        }

        private static uint NewHandle(object target)
        {
            handles[nextHandle] = target;
            return nextHandle++;
        }

        private static Device Dev(uint handle)
        {
            object o;
            return handles.TryGetValue(handle, out o) ? o as Device : null;
        }

        private static Axis Ax(uint handle)
        {
            object o;
            Axis ax = handles.TryGetValue(handle, out o) ? o as Axis : null;
            if (ax != null)
                Advance(ax);
            return ax;
        }

        private static Device Listed(uint devNum)
        {
            Device dev;
            if (devices.TryGetValue(devNum, out dev))
                return dev;
            foreach (XmlNode node in SimHardware.Select("Motion/Device"))
            {
                if (uint.Parse(SimHardware.Attr(node, "Number", ""), NumberStyles.HexNumber) != devNum)
                    continue;
                dev = new Device();
                dev.Number = devNum;
                int axes = int.Parse(SimHardware.Attr(node, "Axes", "0"));
                int di = int.Parse(SimHardware.Attr(node, "DiChannels", "0"));
                int dout = int.Parse(SimHardware.Attr(node, "DoChannels", "0"));
                int rings = int.Parse(SimHardware.Attr(node, "Rings", "0"));
                dev.Properties[1] = axes;
                dev.Properties[2] = uint.Parse(SimHardware.Attr(node, "FunctionMap", "0"), NumberStyles.HexNumber);
                dev.Properties[50] = di;
                dev.Properties[51] = dout;
                dev.Properties[201] = uint.Parse(SimHardware.Attr(node, "BoardId", "0"), NumberStyles.HexNumber);
                for (uint r = 0; r < rings; r++)
                    dev.Properties[232 + r] = uint.Parse(SimHardware.Attr(node, "RingBaudRate", "0"));
                dev.RingStarted = new bool[rings];
                dev.Di = new byte[(di + 7) / 8];
                string[] diValues = SimHardware.Attr(node, "Di", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < diValues.Length && i < dev.Di.Length; i++)
                    dev.Di[i] = byte.Parse(diValues[i].Trim(), NumberStyles.HexNumber);
                dev.Do = new byte[(dout + 7) / 8];
                dev.Axes = new Axis[axes];
                devices[devNum] = dev;
                return dev;
            }
            return null;
        }

        #region Device
        public static uint mAcm_DevOpen(uint DevNum, ref uint DeviceHandle)
        {
            lock (handles)
            {
                Device dev = Listed(DevNum);
                if (dev == null)
                    return Code(ErrorCode.InvalidDevNumber);
                // Opening an open device hands out the same handle; it stays valid until the
                // last close.
                if (dev.OpenCount++ == 0)
                    dev.Handle = NewHandle(dev);
                DeviceHandle = dev.Handle;
                return 0;
            }
        }

        public static uint mAcm_DevClose(ref uint DeviceHandle)
        {
            lock (handles)
            {
                Device dev = Dev(DeviceHandle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (--dev.OpenCount == 0)
                    handles.Remove(DeviceHandle);
                DeviceHandle = 0;
                return 0;
            }
        }

        public static uint mAcm_MasStartRing(uint DeviceHandle, ushort RingNo)
        {
            return SetRing(DeviceHandle, RingNo, true);
        }

        public static uint mAcm_MasStopRing(uint DeviceHandle, ushort RingNo)
        {
            return SetRing(DeviceHandle, RingNo, false);
        }

        private static uint SetRing(uint handle, ushort ring, bool started)
        {
            lock (handles)
            {
                Device dev = Dev(handle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (ring >= dev.RingStarted.Length)
                    return Code(ErrorCode.InvalidRing);
                dev.RingStarted[ring] = started;
                return 0;
            }
        }

        /// <summary>
        /// Status 1 while the ring runs, 0 while it is stopped.
        /// </summary>
        public static uint mAcm_MasGetComStatus(uint DeviceHandle, ushort RingNo, ref ushort Status)
        {
            lock (handles)
            {
                Device dev = Dev(DeviceHandle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (RingNo >= dev.RingStarted.Length)
                    return Code(ErrorCode.InvalidRing);
                Status = (ushort)(dev.RingStarted[RingNo] ? 1 : 0);
                return 0;
            }
        }

        public static uint mAcm_DaqDoSetBit(uint DeviceHandle, ushort DoChannel, byte BitData)
        {
            lock (handles)
            {
                Device dev = Dev(DeviceHandle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (DoChannel >= dev.Properties[51])
                    return Code(ErrorCode.InvalidChannel);
                int mask = 1 << (DoChannel % 8);
                dev.Do[DoChannel / 8] = (byte)(BitData != 0 ? dev.Do[DoChannel / 8] | mask : dev.Do[DoChannel / 8] & ~mask);
                return 0;
            }
        }

        public static uint mAcm_DaqDoSetByte(uint DeviceHandle, ushort DoPort, byte ByteData)
        {
            lock (handles)
            {
                Device dev = Dev(DeviceHandle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (DoPort >= dev.Do.Length)
                    return Code(ErrorCode.InvalidChannel);
                dev.Do[DoPort] = ByteData;
                return 0;
            }
        }

        public static uint mAcm_DaqDiGetBit(uint DeviceHandle, ushort DiChannel, ref byte BitData)
        {
            lock (handles)
            {
                Device dev = Dev(DeviceHandle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (DiChannel >= dev.Properties[50])
                    return Code(ErrorCode.InvalidChannel);
                BitData = (byte)((dev.Di[DiChannel / 8] >> (DiChannel % 8)) & 1);
                return 0;
            }
        }

        public static uint mAcm_DaqDiGetByte(uint DeviceHandle, ushort DiPort, ref byte ByteData)
        {
            lock (handles)
            {
                Device dev = Dev(DeviceHandle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (DiPort >= dev.Di.Length)
                    return Code(ErrorCode.InvalidChannel);
                ByteData = dev.Di[DiPort];
                return 0;
            }
        }
        #endregion

        #region Properties
        // A device knows only its own properties; an axis keeps whatever is written to it.
        private static uint GetProperty(uint handle, uint id, out double value)
        {
            lock (handles)
            {
                value = 0;
                object o;
                if (!handles.TryGetValue(handle, out o))
                    return Code(ErrorCode.InvalidHandle);
                Device dev = o as Device;
                if (dev != null && !dev.Properties.TryGetValue(id, out value))
                    return Code(ErrorCode.PropertyIdNotSupport);
                if (dev == null)
                    ((Axis)o).Properties.TryGetValue(id, out value);
                return 0;
            }
        }

        private static uint SetProperty(uint handle, uint id, double value)
        {
            lock (handles)
            {
                object o;
                if (!handles.TryGetValue(handle, out o))
                    return Code(ErrorCode.InvalidHandle);
                Device dev = o as Device;
                if (dev != null && !dev.Properties.ContainsKey(id))
                    return Code(ErrorCode.PropertyIdNotSupport);
                if (dev != null)
                    dev.Properties[id] = value;
                else
                    ((Axis)o).Properties[id] = value;
                return 0;
            }
        }

        public static uint mAcm_GetProperty(uint Handle, uint ProperID, ref uint Buffer, ref uint BufferLength)
        {
            double value;
            uint ret = GetProperty(Handle, ProperID, out value);
            if (ret == 0)
            {
                Buffer = (uint)value;
                BufferLength = 4;
            }
            return ret;
        }

        public static uint mAcm_GetProperty(uint Handle, uint ProperID, ref int Buffer, ref uint BufferLength)
        {
            double value;
            uint ret = GetProperty(Handle, ProperID, out value);
            if (ret == 0)
            {
                Buffer = (int)value;
                BufferLength = 4;
            }
            return ret;
        }

        public static uint mAcm_GetProperty(uint Handle, uint ProperID, ref double Buffer, ref uint BufferLength)
        {
            double value;
            uint ret = GetProperty(Handle, ProperID, out value);
            if (ret == 0)
            {
                Buffer = value;
                BufferLength = 8;
            }
            return ret;
        }

        public static uint mAcm_SetProperty(uint Handle, uint ProperID, ref uint Buffer, uint BufferLength)
        {
            return SetProperty(Handle, ProperID, Buffer);
        }

        public static uint mAcm_SetProperty(uint Handle, uint ProperID, ref int Buffer, uint BufferLength)
        {
            return SetProperty(Handle, ProperID, Buffer);
        }

        public static uint mAcm_SetProperty(uint Handle, uint ProperID, ref double Buffer, uint BufferLength)
        {
            return SetProperty(Handle, ProperID, Buffer);
        }
        #endregion

        #region Axis
        public static uint mAcm_AxOpen(uint DeviceHandle, ushort PhyAxis, ref uint AxisHandle)
        {
            lock (handles)
            {
                Device dev = Dev(DeviceHandle);
                if (dev == null)
                    return Code(ErrorCode.InvalidHandle);
                if (PhyAxis >= dev.Axes.Length)
                    return Code(ErrorCode.InvalidAxisNumber);
                if (dev.Axes[PhyAxis] == null)
                    dev.Axes[PhyAxis] = new Axis { Owner = dev };
                AxisHandle = NewHandle(dev.Axes[PhyAxis]);
                return 0;
            }
        }

        public static uint mAcm_AxClose(ref uint AxisHandle)
        {
            lock (handles)
            {
                if (Ax(AxisHandle) == null)
                    return Code(ErrorCode.InvalidHandle);
                handles.Remove(AxisHandle);
                AxisHandle = 0;
                return 0;
            }
        }

        public static uint mAcm_AxSetSvOn(uint AxisHandle, uint OnOff)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                ax.ServoOn = OnOff != 0;
                return 0;
            }
        }

        public static uint mAcm_AxSetErcOn(uint AxisHandle, uint OnOff)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                ax.ErcOn = OnOff != 0;
                return 0;
            }
        }

        public static uint mAcm_AxResetAlm(uint AxisHandle, uint OnOff)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                ax.AlmReset = OnOff != 0;
                return 0;
            }
        }

        public static uint mAcm_AxMoveRel(uint AxisHandle, ref double Distance)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                return ax == null ? Code(ErrorCode.InvalidHandle) : Start(ax, ax.Cmd + Distance, AxisState.STA_AX_SSTA);
            }
        }

        public static uint mAcm_AxMoveAbs(uint AxisHandle, ref double Position)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                return ax == null ? Code(ErrorCode.InvalidHandle) : Start(ax, Position, AxisState.STA_AX_SSTA);
            }
        }

        /// <summary>
        /// Direction 0 is positive, 1 negative; the axis runs until stopped or a limit.
        /// </summary>
        public static uint mAcm_AxMoveVel(uint AxisHandle, ushort Direction)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                return ax == null ? Code(ErrorCode.InvalidHandle) : Start(ax, Direction == 0 ? double.PositiveInfinity : double.NegativeInfinity, AxisState.STA_AX_CSTA);
            }
        }

        /// <summary>
        /// Runs to the home position, where both counters become 0.
        /// </summary>
        public static uint mAcm_AxHome(uint AxisHandle, uint HomeMode, uint Direction)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                return ax == null ? Code(ErrorCode.InvalidHandle) : Start(ax, 0, AxisState.STA_AX_HOMING);
            }
        }

        public static uint mAcm_AxStopDec(uint AxisHandle)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                if (Moving(ax))
                    Arrive(ax, AxisState.STA_AX_READY);
                return 0;
            }
        }

        public static uint mAcm_AxResetError(uint AxisHandle)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                if (ax.State == AxisState.STA_AX_ERROR_STOP)
                    ax.State = AxisState.STA_AX_READY;
                ax.LastError = 0;
                return 0;
            }
        }

        public static uint mAcm_AxGetState(uint AxisHandle, ref ushort State)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                State = (ushort)ax.State;
                return 0;
            }
        }

        public static uint mAcm_GetLastError(uint Handle, ref uint LastError)
        {
            lock (handles)
            {
                if (!handles.ContainsKey(Handle))
                    return Code(ErrorCode.InvalidHandle);
                Axis ax = Ax(Handle);
                LastError = ax == null ? 0 : ax.LastError;
                return 0;
            }
        }

        /// <summary>
        /// Bits: 13 in position, 14 servo on, 16 and 17 the positive and negative software limits.
        /// </summary>
        public static uint mAcm_AxGetMotionIO(uint AxisHandle, ref uint Status)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                uint io = 0;
                if (!Moving(ax))
                    io |= 1u << MIO_INP;
                if (ax.ServoOn)
                    io |= 1u << MIO_SVON;
                if (Prop(ax, SW_PEL_ENABLE) != 0 && ax.Cmd >= Prop(ax, SW_PEL_VALUE))
                    io |= 1u << MIO_SLMTP;
                if (Prop(ax, SW_MEL_ENABLE) != 0 && ax.Cmd <= Prop(ax, SW_MEL_VALUE))
                    io |= 1u << MIO_SLMTN;
                Status = io;
                return 0;
            }
        }

        /// <summary>
        /// Bit 0 while stopped, bit 9 (running at VelHigh) while moving.
        /// </summary>
        public static uint mAcm_AxGetMotionStatus(uint AxisHandle, ref uint Status)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                Status = Moving(ax) ? 1u << 9 : 1u;
                return 0;
            }
        }

        public static uint mAcm_AxGetCmdPosition(uint AxisHandle, ref double Position)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                Position = ax.Cmd;
                return 0;
            }
        }

        public static uint mAcm_AxSetCmdPosition(uint AxisHandle, ref double Position)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                ax.Cmd = Position;
                return 0;
            }
        }

        public static uint mAcm_AxGetActualPosition(uint AxisHandle, ref double Position)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                Position = ax.Act;
                return 0;
            }
        }

        public static uint mAcm_AxSetActualPosition(uint AxisHandle, ref double Position)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                ax.Act = Position;
                return 0;
            }
        }

        public static uint mAcm_AxGetCmdVelocity(uint AxisHandle, ref double Velocity)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                Velocity = Moving(ax) ? Math.Sign(ax.Target - ax.Start) * ax.Velocity : 0;
                return 0;
            }
        }
        #endregion

        #region Simulated motion
        private static double Prop(Axis ax, uint id)
        {
            double value;
            ax.Properties.TryGetValue(id, out value);
            return value;
        }

        private static bool Moving(Axis ax)
        {
            return ax.State == AxisState.STA_AX_HOMING || ax.State == AxisState.STA_AX_SSTA || ax.State == AxisState.STA_AX_CSTA;
        }

        // A new move needs a ready axis. An enabled software limit on the way shortens it.
        private static uint Start(Axis ax, double target, AxisState state)
        {
            if (ax.State != AxisState.STA_AX_READY)
                return Code(ErrorCode.AxisNotReady);
            ax.Start = ax.Cmd;
            ax.Target = target;
            ax.Velocity = Prop(ax, VEL_HIGH);
            ax.Since = DateTime.Now;
            ax.State = state;
            Advance(ax);
            return 0;
        }

        // Brings a moving axis up to now: it has gone Velocity x elapsed towards its target.
        private static void Advance(Axis ax)
        {
            if (!Moving(ax))
                return;
            double span = ax.Target - ax.Start;
            // Without a velocity a point move arrives at once and a velocity move stands still.
            double gone = ax.Velocity > 0 ? ax.Velocity * (DateTime.Now - ax.Since).TotalSeconds
                : ax.State == AxisState.STA_AX_CSTA ? 0 : double.PositiveInfinity;
            double pel = Prop(ax, SW_PEL_ENABLE) != 0 ? Prop(ax, SW_PEL_VALUE) : double.PositiveInfinity;
            double mel = Prop(ax, SW_MEL_ENABLE) != 0 ? Prop(ax, SW_MEL_VALUE) : double.NegativeInfinity;
            double limit = span > 0 ? pel : mel;
            bool limited = ax.State != AxisState.STA_AX_HOMING && (span > 0 ? ax.Target > limit : ax.Target < limit);
            double end = limited ? limit : ax.Target;
            if (gone >= Math.Abs(end - ax.Start))
            {
                Move(ax, end);
                Arrive(ax, limited ? AxisState.STA_AX_ERROR_STOP : AxisState.STA_AX_READY);
                if (limited)
                    ax.LastError = Code(ErrorCode.SoftLimitReached);
                return;
            }
            Move(ax, ax.Start + Math.Sign(span) * gone);
        }

        private static void Move(Axis ax, double position)
        {
            ax.Act += position - ax.Cmd;
            ax.Cmd = position;
        }

        private static void Arrive(Axis ax, AxisState state)
        {
            if (ax.State == AxisState.STA_AX_HOMING && state == AxisState.STA_AX_READY && ax.Cmd == 0)
                ax.Act = 0;
            ax.State = state;
        }
        #endregion
    }
}

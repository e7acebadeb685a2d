// Stand-in for the motion card's driver library (namespace Advantech.Motion), which can't be had
// here. It keeps the state a card would: only the devices listed under <Motion> in
// SimHardware.xml open; handles; properties read back what was written; servo; moves that carry
// the command and actual positions along at VelHigh; groups of axes that run lines, arcs and
// paths of them at the group's VelHigh; state, motion status and motion I/O words.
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
        InvalidPath = 0x80000009,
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
        private const int MIO_ERC = 8, MIO_INP = 13, MIO_SVON = 14, MIO_RALM = 15, MIO_SLMTP = 16, MIO_SLMTN = 17;
        // Group states: those of an axis, then a group move running, then a member moving alone.
        private const ushort GP_DISABLE = 0, GP_READY = 1, GP_STOPPING = 2, GP_ERROR_STOP = 3, GP_MOTION = 4, GP_AXIS_MOTION = 5;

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
            public Group Group;
        }

        // Axes that move together; while a path runs its members are STA_AX_SYNC.
        private class Group
        {
            public List<Axis> Members = new List<Axis>();
            public Dictionary<uint, double> Properties = new Dictionary<uint, double>();
            // Segments added and not yet started; the rest of the running path after Current.
            public List<Segment> Added = new List<Segment>();
            public Queue<Segment> Path = new Queue<Segment>();
            public Segment Current;
            public DateTime Since;
        }

        // A line over every member or an arc over the first two. From, To and Centre are absolute
        // positions, fixed when the segment starts.
        private class Segment
        {
            public uint Cmd, Relative;
            public double[] End, Centre, From, To;
            public double Length, Angle, Sweep, Radius;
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

        private static Group Gp(uint handle)
        {
            object o;
            Group g = handles.TryGetValue(handle, out o) ? o as Group : null;
            if (g != null)
                AdvanceGroup(g);
            return g;
        }

        private static Dictionary<uint, double> Props(object o)
        {
            Axis ax = o as Axis;
            return ax != null ? ax.Properties : ((Group)o).Properties;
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
                // The input bits keep the values given under Di in SimHardware.xml when the device
                // was first listed; no call in this stub changes them, whereas on a card they
                // follow the wired inputs.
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
        // A device knows only its own properties; an axis or a group keeps whatever is written to it.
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
                    Props(o).TryGetValue(id, out value);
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
                    Props(o)[id] = value;
                return 0;
            }
        }

        /// <summary>
        /// The incoming BufferLength is ignored and set to 4 on success; the driver library uses it
        /// as the size of the caller's buffer.
        /// </summary>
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

        /// <summary>
        /// BufferLength is ignored and the value is stored as a double whatever its type; the
        /// driver library reads BufferLength bytes from the buffer.
        /// </summary>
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
                // HomeMode and Direction are ignored: the axis just runs to command position 0 at
                // VelHigh, and its actual position is set to 0 only if it arrives at command
                // position 0 as a homing move. In the driver library these arguments choose the
                // homing mode and the search direction.
                Axis ax = Ax(AxisHandle);
                return ax == null ? Code(ErrorCode.InvalidHandle) : Start(ax, 0, AxisState.STA_AX_HOMING);
            }
        }

        public static uint mAcm_AxStopDec(uint AxisHandle)
        {
            lock (handles)
            {
                // Unlike the driver library, which decelerates the axis through STA_AX_STOPPING,
                // this stub halts the axis where it stands and makes it ready at once.
                Axis ax = Ax(AxisHandle);
                if (ax == null)
                    return Code(ErrorCode.InvalidHandle);
                // A member of a running group stops the whole group.
                if (ax.State == AxisState.STA_AX_SYNC)
                    StopPath(ax.Group);
                else if (Moving(ax))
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
        /// Bits: 8 ERC, 13 in position, 14 servo on, 15 alarm reset, 16 and 17 the positive and
        /// negative software limits.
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
                if (ax.ErcOn)
                    io |= 1u << MIO_ERC;
                if (ax.AlmReset)
                    io |= 1u << MIO_RALM;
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

        #region Group
        /// <summary>
        /// Adds an axis to a group; a GroupHandle of 0 makes a new group and returns its handle. An
        /// axis is in one group at a time.
        /// </summary>
        public static uint mAcm_GpAddAxis(ref uint GroupHandle, uint AxisHandle)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                Group g = GroupHandle == 0 ? new Group() : Gp(GroupHandle);
                if (ax == null || g == null)
                    return Code(ErrorCode.InvalidHandle);
                if (g.Current != null || Moving(ax))
                    return Code(ErrorCode.AxisNotReady);
                if (GroupHandle == 0)
                    GroupHandle = NewHandle(g);
                if (ax.Group != null)
                    ax.Group.Members.Remove(ax);
                ax.Group = g;
                g.Members.Add(ax);
                return 0;
            }
        }

        public static uint mAcm_GpRemoveAxis(uint GroupHandle, uint AxisHandle)
        {
            lock (handles)
            {
                Axis ax = Ax(AxisHandle);
                Group g = Gp(GroupHandle);
                if (ax == null || g == null || ax.Group != g)
                    return Code(ErrorCode.InvalidHandle);
                if (g.Current != null)
                    return Code(ErrorCode.AxisNotReady);
                g.Members.Remove(ax);
                ax.Group = null;
                return 0;
            }
        }

        /// <summary>
        /// Stops the group and lets its axes go.
        /// </summary>
        public static uint mAcm_GpClose(ref uint GroupHandle)
        {
            lock (handles)
            {
                Group g = Gp(GroupHandle);
                if (g == null)
                    return Code(ErrorCode.InvalidHandle);
                StopPath(g);
                foreach (Axis ax in g.Members)
                    ax.Group = null;
                handles.Remove(GroupHandle);
                GroupHandle = 0;
                return 0;
            }
        }

        /// <summary>
        /// 0 disable (no axes, or one disabled), 1 ready, 2 stopping, 3 error stop (a member is),
        /// 4 a group move running, 5 a member moving on its own.
        /// </summary>
        public static uint mAcm_GpGetState(uint GroupHandle, ref ushort State)
        {
            lock (handles)
            {
                Group g = Gp(GroupHandle);
                if (g == null)
                    return Code(ErrorCode.InvalidHandle);
                State = g.Members.Count == 0 ? GP_DISABLE : g.Current != null ? GP_MOTION : GP_READY;
                foreach (Axis ax in g.Members)
                {
                    Advance(ax);
                    if (ax.State == AxisState.STA_AX_ERROR_STOP)
                        State = GP_ERROR_STOP;
                    else if (State == GP_READY && Moving(ax))
                        State = GP_AXIS_MOTION;
                    else if (State == GP_READY && ax.State == AxisState.STA_AX_STOPPING)
                        State = GP_STOPPING;
                    else if (State == GP_READY && ax.State == AxisState.STA_AX_DISABLE)
                        State = GP_DISABLE;
                }
                return 0;
            }
        }

        public static uint mAcm_GpResetError(uint GroupHandle)
        {
            lock (handles)
            {
                Group g = Gp(GroupHandle);
                if (g == null)
                    return Code(ErrorCode.InvalidHandle);
                foreach (Axis ax in g.Members)
                {
                    if (ax.State == AxisState.STA_AX_ERROR_STOP)
                        ax.State = AxisState.STA_AX_READY;
                    ax.LastError = 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Stops a running group move where it is; members moving on their own go on.
        /// </summary>
        public static uint mAcm_GpStopDec(uint GroupHandle)
        {
            lock (handles)
            {
                Group g = Gp(GroupHandle);
                if (g == null)
                    return Code(ErrorCode.InvalidHandle);
                StopPath(g);
                return 0;
            }
        }

        /// <summary>
        /// Adds a segment to the group's path buffer. MoveCmd 0 is a line to End (one value per
        /// member, in the order they were added), 1 a clockwise and 2 a counter-clockwise arc of
        /// the first two members about Centre to End. Relative 1: both are taken from where the
        /// segment starts. A segment the group can't run empties the buffer.
        /// </summary>
        public static uint mAcm_GpAddPath(uint GroupHandle, uint MoveCmd, uint Relative, double[] End, double[] Centre)
        {
            lock (handles)
            {
                Group g = Gp(GroupHandle);
                if (g == null)
                    return Code(ErrorCode.InvalidHandle);
                int axes = MoveCmd == 0 ? g.Members.Count : 2;
                if (MoveCmd > 2 || g.Members.Count < axes || axes == 0 || End == null || End.Length < axes || (MoveCmd != 0 && (Centre == null || Centre.Length < 2)))
                {
                    g.Added.Clear();
                    return Code(ErrorCode.InvalidPath);
                }
                g.Added.Add(new Segment { Cmd = MoveCmd, Relative = Relative, End = (double[])End.Clone(), Centre = MoveCmd == 0 ? null : (double[])Centre.Clone() });
                return 0;
            }
        }

        /// <summary>
        /// Runs the segments added since the last start, one after the other, at the group's
        /// VelHigh along the path.
        /// </summary>
        public static uint mAcm_GpMovePath(uint GroupHandle)
        {
            lock (handles)
            {
                Group g = Gp(GroupHandle);
                if (g == null)
                    return Code(ErrorCode.InvalidHandle);
                if (g.Added.Count == 0)
                    return Code(ErrorCode.InvalidPath);
                foreach (Axis ax in g.Members)
                {
                    if (ax.State != AxisState.STA_AX_READY || g.Current != null)
                        return Code(ErrorCode.AxisNotReady);
                }
                g.Path = new Queue<Segment>(g.Added);
                g.Added.Clear();
                foreach (Axis ax in g.Members)
                    ax.State = AxisState.STA_AX_SYNC;
                g.Since = DateTime.Now;
                g.Current = Begin(g, g.Path.Dequeue());
                AdvanceGroup(g);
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
            return ax.State == AxisState.STA_AX_HOMING || ax.State == AxisState.STA_AX_SSTA || ax.State == AxisState.STA_AX_CSTA || ax.State == AxisState.STA_AX_SYNC;
        }

        // A new move needs a ready axis. An enabled software limit on the way shortens it.
        private static uint Start(Axis ax, double target, AxisState state)
        {
            if (ax.State != AxisState.STA_AX_READY)
                return Code(ErrorCode.AxisNotReady);
            ax.Start = ax.Cmd;
            ax.Target = target;
            // Only VelHigh is read, so every move runs at one speed from its first instant to its
            // end; the driver library ramps the speed up and down with the axis acceleration and
            // deceleration settings.
            ax.Velocity = Prop(ax, VEL_HIGH);
            ax.Since = DateTime.Now;
            ax.State = state;
            Advance(ax);
            return 0;
        }

        // Brings a moving axis up to now: it has gone Velocity x elapsed towards its target.
        private static void Advance(Axis ax)
        {
            if (ax.State == AxisState.STA_AX_SYNC)
                AdvanceGroup(ax.Group);
            if (!Moving(ax) || ax.State == AxisState.STA_AX_SYNC)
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
            // The actual position changes by exactly the command change, so an offset set with
            // mAcm_AxSetActualPosition is kept and there is never a following error, unlike a real
            // axis.
            ax.Act += position - ax.Cmd;
            ax.Cmd = position;
        }

        private static void Arrive(Axis ax, AxisState state)
        {
            if (ax.State == AxisState.STA_AX_HOMING && state == AxisState.STA_AX_READY && ax.Cmd == 0)
                ax.Act = 0;
            ax.State = state;
        }

        // Fixes a segment to where the group stands now: its absolute end, and for an arc its
        // centre, radius, start angle and sweep (a whole turn when it ends where it starts).
        private static Segment Begin(Group g, Segment seg)
        {
            int n = g.Members.Count;
            seg.From = new double[n];
            for (int i = 0; i < n; i++)
                seg.From[i] = g.Members[i].Cmd;
            seg.To = (double[])seg.From.Clone();
            for (int i = 0; i < (seg.Cmd == 0 ? n : 2); i++)
                seg.To[i] = seg.End[i] + (seg.Relative != 0 ? seg.From[i] : 0);
            if (seg.Cmd == 0)
            {
                double sum = 0;
                for (int i = 0; i < n; i++)
                    sum += (seg.To[i] - seg.From[i]) * (seg.To[i] - seg.From[i]);
                seg.Length = Math.Sqrt(sum);
                return seg;
            }
            double cx = seg.Centre[0] + (seg.Relative != 0 ? seg.From[0] : 0);
            double cy = seg.Centre[1] + (seg.Relative != 0 ? seg.From[1] : 0);
            seg.Centre = new double[] { cx, cy };
            seg.Radius = Math.Sqrt((seg.From[0] - cx) * (seg.From[0] - cx) + (seg.From[1] - cy) * (seg.From[1] - cy));
            seg.Angle = Math.Atan2(seg.From[1] - cy, seg.From[0] - cx);
            seg.Sweep = Math.Atan2(seg.To[1] - cy, seg.To[0] - cx) - seg.Angle;
            while (seg.Cmd == 2 && seg.Sweep <= 0)
                seg.Sweep += 2 * Math.PI;
            while (seg.Cmd == 1 && seg.Sweep >= 0)
                seg.Sweep -= 2 * Math.PI;
            seg.Length = seg.Radius * Math.Abs(seg.Sweep);
            return seg;
        }

        // Brings a running group up to now: the path has gone VelHigh x elapsed, segment after
        // segment; at its end the members are ready again.
        private static void AdvanceGroup(Group g)
        {
            double v;
            g.Properties.TryGetValue(VEL_HIGH, out v);
            while (g.Current != null)
            {
                Segment seg = g.Current;
                // The path speed is the group's VelHigh throughout, with no ramp at the start,
                // between segments or at the end, unlike the driver library's blended and ramped
                // paths.
                double gone = v > 0 ? v * (DateTime.Now - g.Since).TotalSeconds : double.PositiveInfinity;
                if (gone < seg.Length)
                {
                    Place(g, seg, gone, v);
                    return;
                }
                Place(g, seg, seg.Length, 0);
                for (int i = 0; i < seg.To.Length; i++)
                    Move(g.Members[i], seg.To[i]);
                if (v > 0)
                    g.Since = g.Since.AddSeconds(seg.Length / v);
                g.Current = g.Path.Count > 0 ? Begin(g, g.Path.Dequeue()) : null;
            }
            StopPath(g);
        }

        // Puts the members at distance s along the segment. Start, Target and Velocity then give
        // each member's share of the path velocity v, which mAcm_AxGetCmdVelocity reads.
        private static void Place(Group g, Segment seg, double s, double v)
        {
            for (int i = 0; i < seg.From.Length; i++)
            {
                double position = seg.From[i], direction = 0;
                if (seg.Cmd == 0 && seg.Length > 0)
                {
                    direction = (seg.To[i] - seg.From[i]) / seg.Length;
                    position += direction * s;
                }
                else if (seg.Cmd != 0 && i < 2 && seg.Length > 0)
                {
                    double a = seg.Angle + seg.Sweep * s / seg.Length;
                    position = seg.Centre[i] + seg.Radius * (i == 0 ? Math.Cos(a) : Math.Sin(a));
                    direction = Math.Sign(seg.Sweep) * (i == 0 ? -Math.Sin(a) : Math.Cos(a));
                }
                Axis ax = g.Members[i];
                Move(ax, position);
                ax.Start = 0;
                ax.Target = direction;
                ax.Velocity = Math.Abs(direction) * v;
            }
        }

        // Ends the group's move where it is; its members are ready again.
        private static void StopPath(Group g)
        {
            // The group stops at once and its members are ready immediately; there is no
            // deceleration and no stopping state as with the driver library.
            g.Current = null;
            g.Path.Clear();
            foreach (Axis ax in g.Members)
            {
                if (ax.State == AxisState.STA_AX_SYNC)
                    ax.State = AxisState.STA_AX_READY;
            }
        }
        #endregion
    }
}

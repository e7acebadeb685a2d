/*
 * Wraps one axis of a motion card opened through the Advantech.Motion API. The constructor copies
 * the parent device's handle and init flag and fills a set of cached defaults. AxisOpen then opens
 * the axis handle and replays those cached settings to the card through the property setters,
 * after which the command methods act on that handle: servo, ERC, alarm reset, stop, homing,
 * continuous, relative and absolute moves. Property getters read the live value from the card,
 * while most setters store into the matching m_ field first and then write it, so values set
 * before AxisOpen are kept for the replay. Commands do nothing until m_bAxisInit is true, card
 * failures that pass through ADM_SUCCESS are shown in a message box rather than thrown, and status
 * methods return a fixed value or text while the axis is not open.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Advantech.Motion;

namespace AdvRefFunc
{
    /// <summary>
    /// One instance per physical axis. The public m_ fields (handle, init flag, servo/ERC/alarm
    /// flags, move settings) can be read and written directly from outside, while the private ones
    /// cache the configuration that AxisOpen sends to the card. Create it with the two-argument
    /// constructor once the parent device is open, then call AxisOpen, then the commands, then
    /// AxisClose.
    /// </summary>
    public class CAxisObject
    {
        //硬体轴号
        ushort m_PhyAxis;
        //轴句柄
        public uint m_AxisHandle;
        //device handle
        uint m_DeviceHandle;
        //parent device state
        bool m_bParentsDeviceInit;
        //轴状态
        public bool m_bAxisInit;   
        //属性长度
        uint m_ParaLengthUint;
        //系统允许最大速度
        double m_MaxVel;
        //系统允许最大加速度
        double m_MaxAcc;
        //系统允许最大减速度
        double m_MaxDec;
        //速度
        double m_VelLow;
        /// <summary>
        /// Like m_VelLow, these hold the last values given to VelHigh, Acc, Dec and Jerk, and
        /// AxisOpen writes them back to the card through those setters.
        /// </summary>
        double m_VelHigh;
        double m_Acc;
        double m_Dec;
        double m_Jerk;
        //脉冲当量
        uint m_Ppu;
        //脉冲输入模式
        uint m_PlsInMd;
        //脉冲输出模式
        uint m_PlsOutMd;
        //ALM报警信号开关
        uint m_AlmEn;
        //ALM报警信号电平极性
        uint m_AlmLogic;
        //In_position电平极性
        uint m_InpLogic;
        //In_position信号使能
        uint m_InpEn;
        //Original信号极性
        uint m_OrgLogic;
        //EZ 信号极性
        uint m_EzLogic; 
        //Elnt使能模式
        uint m_ElLogic;
        //Elnt电平状态
        uint m_ElReact;
        //软件负限位使能
        uint m_SwMelEn;
        //软件正限位使能
        uint m_SwPelEn;
        //软件正限位允许值
        int m_SwPelValue;
        //软件负限位允许值
        int m_SwMelValue;
        //指令位置
        double m_cmdPosition;
        //反馈位置
        double m_feedbackPosition;
        //指令速度
        double m_CmdVelocity;
        //伺服ON
        public bool m_bSevoStatus;
        //复位报
        public bool m_bRALMStatus;
        //偏差计数器清零
        public bool m_bERCStatus;
        //相对移动量
        public double m_Ptpdistance;
        //移动模式
        public short m_moveMode;
        //回零模式
        public uint m_homeMode;
        //Home swith选择
        public short m_HomeSwitchMode;   
        //ERC输出使能状态
        uint m_ErcEnableMode;
        //ERC输出信号极性
        uint m_ErcLogic;
        //ERC输出脉冲宽度
        uint m_ErcOnTime;
        //ERC间隔时间
        uint m_ErcOffTime;
        //减速停止输入信号使能
        uint m_SdEnable;
        //减速停止输入信号电平极性      
        uint m_SdLogic;
        //减速停止减速度选择
        uint m_SdReact;
        //减速锁定位置使能
        uint m_SdLatch;
        //轴脉冲输入方向逻辑
        uint m_AxPulseInLogic;
        //轴脉冲输入来源
        uint m_AxPulseInSource;   
        /// <summary>
        /// The states GetAxisState returns, in the card's order: HOMING to STA_AX_CONTI_V are the
        /// moving states.
        /// </summary>
        public enum AxisState { DISABLE, STA_AX_READY, STOPPING, ERROR_STOP, HOMING, STA_AX_PTP, STA_AX_CONTI_V, SYNC_MOVING }
        /// <summary>
        /// The values of m_moveMode; the default 1 is CONTINUE.
        /// </summary>
        public enum MovingMode { PTP, CONTINUE, HOMING }
        /// <summary>
        /// The direction ContinueMove and HomeStart pass to the card.
        /// </summary>
        public enum MovingDirection { POS, NEG }

         /// <summary>
        /// Axis initial function
        /// </summary>
        /// <param name="ParentsDevice">父运动设备</param>
        /// <param name="AxisNumber">本轴在设备上的编号，从0开始编号</param>
        public CAxisObject(CDeviceObject ParentsDevice, ushort AxisNumber)
        {
            //保存轴编号
            m_PhyAxis = AxisNumber;
            //保存父设备
            m_DeviceHandle = ParentsDevice.m_DeviceHandle;
            // 保存父设备状态
            m_bParentsDeviceInit  = ParentsDevice.m_bDeviceInit;
            
            //系统允许最大速度
            m_MaxVel = 800000;
            //系统允许最大加速度
            m_MaxAcc = 100000;
            //系统允许最大减速度
            m_MaxDec = 100000;
            // The defaults keep VelLow below VelHigh (2000 < 8000), and both far under m_MaxVel
            // (800000); Acc and Dec at 50000 stay under the 100000 limits set just above.
            m_VelLow = 2000;
            m_VelHigh = 8000;
            m_Acc = 50000;
            m_Dec = 50000;
            // A jerk of 0 is the value AxisOpen sends through the Jerk setter unless Jerk is
            // assigned first.
            m_Jerk = 0;
            //脉冲当量
            m_Ppu = 1;
            //脉冲输入模式
            m_PlsInMd = 1;
            //脉冲输出模式
            m_PlsOutMd = 16;
            // Every signal and limit option starts at 0, and AxisOpen pushes these zeros to the
            // card unless a setter has changed the field beforehand.
            m_AlmEn = 0;
            m_AlmLogic = 0;
            m_InpLogic = 0;
            m_InpEn = 0;
            m_OrgLogic = 0;
            m_EzLogic = 0;
            m_ElLogic = 0;
            m_ElReact = 0;
            m_SwMelEn = 0;
            m_SwPelEn = 0;
            // The software limit window starts as -20000 to 20000 and is written to the card by
            // AxisOpen, together with enable fields that start at 0.
            m_SwPelValue = 20000;
            m_SwMelValue = -20000;
            m_cmdPosition = 0;
            m_feedbackPosition = 0;
            m_CmdVelocity = 0;
            // m_homeMode is what HomeStart passes as the homing mode; 0 is used until HomeMode is
            // assigned.
            m_homeMode = 0;
            m_HomeSwitchMode = 0;
            //伺服ON
            m_bSevoStatus = false;
            //复位报
            m_bRALMStatus = false;
            //偏差计数器清零
            m_bERCStatus = false;
            //相对移动量
            m_Ptpdistance = 1000;
            //移动模式
            m_moveMode = (short)MovingMode.CONTINUE;
            // The ERC, decel-stop and pulse-input fields also start at 0 and are replayed by
            // AxisOpen in the same way.
            m_ErcEnableMode = 0;
            m_ErcLogic = 0;
            m_ErcOnTime = 0;
            m_ErcOffTime = 0;
            m_SdEnable = 0;
            m_SdLogic = 0;
            m_SdReact = 0;
            m_SdLatch = 0;
            m_AxPulseInLogic = 0;
            m_AxPulseInSource = 0;  
        }
        /// <summary>
        /// 构造函数，默认设置初始化
        /// </summary>
        public CAxisObject()
        {

        }
        /// <summary>
        /// 关闭轴
        /// </summary>
        public void AxisClose()
        {
            //关闭轴 
            if (0 == Motion.mAcm_AxClose(ref m_AxisHandle))
            {
                // The open flag is cleared only when the card returns 0. On any other code it
                // stays true, so the command methods keep accepting calls on this handle.
                m_bAxisInit = false;
            }   
        }
        /// <summary>
        /// 初始化轴
        /// </summary>
        public bool AxisOpen()
        {
            //父设备必须已初始化
            if (!m_bParentsDeviceInit)
            {
                // m_bParentsDeviceInit is a copy taken in the constructor, so opening the device
                // after creating this object still fails here. The parameterless constructor
                // leaves it false, so an object built that way can never open.
                return false;
            }
            //open Axis
            uint dRet = Motion.mAcm_AxOpen(m_DeviceHandle, m_PhyAxis, ref m_AxisHandle);
            // On a nonzero code ADM_SUCCESS shows the error box, no setting is replayed and
            // m_bAxisInit keeps its previous value.
            if (!ADM_SUCCESS(dRet))
            {
                return false;
            }
            #region Axis parameters setting
            // Most assignments below run a setter that stores the value back into its own field
            // and writes it to the card under the new handle; HomeMode only stores. Limits go
            // first, then speeds, pulse modes, signal options, home mode, software limits, ERC,
            // decel stop and pulse input.
            MaxVel = m_MaxVel;
            MaxDec = m_MaxDec;
            MaxAcc = m_MaxAcc;
            //速度
            VelLow = m_VelLow;
            // These speed setters, like VelLow before them, pass the card's result to ADM_SUCCESS,
            // so a rejected value shows the error box while the rest of the sequence still runs.
            VelHigh = m_VelHigh;
            Acc = m_Acc;
            Dec = m_Dec;
            Jerk = m_Jerk;
            //脉冲当量
            PulsePerUnit = m_Ppu;
            //脉冲输出模式
            PulseOutMode = m_PlsOutMd;
            //脉冲输入模式
            PulseInMode = m_PlsInMd;
            //ALM报警信号开关
            AlmEnable = m_AlmEn;
            //ALM报警信号方向
            AlmLogic = m_AlmLogic;
            //In-Position信号开关
            InpEnable = m_InpEn;
            //In-Position信号方向
            InpLogic = m_InpLogic;
            //原始回零信号方向
            OrgLogic = m_OrgLogic;
            //Ez信号方向
            EzLogic = m_EzLogic;
            //ELmt信号方向
            ElLogic = m_ElLogic;
            //ELmt开关状态
            ElReact = m_ElReact;
            //回零方式
            HomeMode = m_homeMode;
            //软件正限位使能
            SwPelEnable = m_SwPelEn;
            //软件负限位使能
            SwMelEnable = m_SwMelEn;
            //软件负限位允许值
            SwMelValue = m_SwMelValue;
            //软件正限位允许值
            SwPelValue = m_SwPelValue;
            // The ERC and decel-stop options follow the same store-then-write path as the signal
            // options above.
            ErcEnableMode = m_ErcEnableMode;
            ErcLogic = m_ErcLogic;
            ErcOnTime = m_ErcOnTime;
            ErcOffTime = m_ErcOffTime;
            SdEnable = m_SdEnable;
            SdLogic = m_SdLogic;
            SdReact = m_SdReact;
            SdLatch = m_SdLatch;
            //轴脉冲输入方向逻辑
            PulseInLogic = m_AxPulseInLogic;
            //轴脉冲输入来源
            PulseInSource = m_AxPulseInSource;
            #endregion
            // The flag is set only after the replay. The property setters do not check it, which
            // is what lets them write during the steps above.
            m_bAxisInit = true;
            return true;
        }
        /// <summary>
        /// Common error detection
        /// </summary>
        private bool ADM_SUCCESS(uint ret)
        {
            // Zero is the card's success code; any other value is shown to the user and reported
            // as failure.
            if (ret == 0)
            {
                return true;
            }
            // The box shows the code in lowercase hex, followed by the name from the library's
            // ErrorCode enum. For example, 255 becomes "Error Code[0xff]:" followed by the member
            // name, or by 255 itself when ErrorCode defines no member with that value.
            MessageBox.Show("Error Code[0x" + Convert.ToString((long)ret, 16) + "]:" + (ErrorCode)ret, "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            return false;
        }
        /// <summary>
        /// 伺服ON
        /// </summary>
        /// <param name="bServoOn">ON/OFF</param>
        public void ServoON(bool bServoOn)
        {
            // Every command method starts with this guard: it shows a message and does nothing
            // until AxisOpen has succeeded.
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint dRet;
            if (bServoOn)
            {
                // Passes 1 to switch the servo on; the else branch passes 0 to switch it off.
                dRet = Motion.mAcm_AxSetSvOn(m_AxisHandle, 1);
                if (!ADM_SUCCESS(dRet))
                {
                    return;
                }
                // m_bSevoStatus tracks the last command the card accepted. After a failure it
                // keeps its previous value, and it is never read back from the card.
                m_bSevoStatus = true;
            }
            else
            {
                dRet = Motion.mAcm_AxSetSvOn(m_AxisHandle, 0);
                if (!ADM_SUCCESS(dRet))
                {
                    return;
                }
                m_bSevoStatus = false;
            }
        }

        /// <summary>
        /// 偏差计数器清零
        /// </summary>
        /// <param name="bERCOut">ERC输出状态</param>
        public void ERCOutput(bool bERCOut)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint dRet;
            if (bERCOut)
            {
                // Same pattern as ServoON: 1 turns the ERC output on and 0 turns it off, and
                // m_bERCStatus changes only after success.
                dRet = Motion.mAcm_AxSetErcOn(m_AxisHandle, 1);
                if (!ADM_SUCCESS(dRet))
                {
                    return;
                }
                m_bERCStatus = true;
            }
            else
            {
                dRet = Motion.mAcm_AxSetErcOn(m_AxisHandle, 0);
                if (!ADM_SUCCESS(dRet))
                {
                    return;
                }
                m_bERCStatus = false;
            }
        }
        /// <summary>
        /// 伺服驱动器报警位复位
        /// </summary>
        /// <param name="bRALMOut">复位报警</param>
        public void ResetAlmOutput(bool bRALMOut)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            uint dRet;
            if (bRALMOut)
            {
                // 1 asserts the alarm-reset output and 0 releases it, so pulsing the reset takes
                // one call with true and then one with false. m_bRALMStatus follows only accepted
                // calls.
                dRet = Motion.mAcm_AxResetAlm(m_AxisHandle, 1);
                if (!ADM_SUCCESS(dRet))
                {
                    return;
                }
                m_bRALMStatus = true;
            }
            else
            {
                dRet = Motion.mAcm_AxResetAlm(m_AxisHandle, 0);
                if (!ADM_SUCCESS(dRet))
                {
                    return;
                }
                m_bRALMStatus = false;
            }
        }
        /// <summary>
        /// 运动减速停止
        /// </summary>
        public void Stop()
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // This only issues the decelerating stop; poll GetAxisState to see when the axis
            // leaves the moving states.
            uint dRet = Motion.mAcm_AxStopDec(m_AxisHandle);
            if (!ADM_SUCCESS(dRet))
            {
                return;
            }
        }
        /// <summary>
        /// 自动回零
        /// </summary>
        /// <param name="direction">回零方向</param>
        public void HomeStart(ushort direction)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            //采用自动搜寻方式
            uint dRet;
            // The value lives in a local because mAcm_SetProperty takes it by reference.
            uint GlobalHomeMode = 1;
            // Property 602 is written with 1 on every call, before the home command, so the mode
            // is in place whatever it held before.
            dRet = Motion.mAcm_SetProperty(m_AxisHandle, 602, ref GlobalHomeMode, (uint)Marshal.SizeOf(typeof(uint)));
            // m_homeMode comes from the HomeMode property, which only stores it locally. direction
            // is widened to uint, and MovingDirection gives POS as 0 and NEG as 1.
            dRet = Motion.mAcm_AxHome(m_AxisHandle, m_homeMode, (uint)direction);
            if (!ADM_SUCCESS(dRet))
            {
                return;
            }
        }
        /// <summary>
        /// 连续运动
        /// </summary>
        /// <param name="direction">运动方向</param>
        public void ContinueMove(ushort direction)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // direction goes to the card unchanged, so callers pass (ushort)MovingDirection.POS
            // (0) or (ushort)MovingDirection.NEG (1).
            uint dRet = Motion.mAcm_AxMoveVel(m_AxisHandle, direction);
            if (!ADM_SUCCESS(dRet))
            {
                return;
            }
        }
        /// <summary>
        /// 相对点位运动
        /// </summary>
        /// <param name="distance">相对运动量</param>
        public void RelativeMove(double distance)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // distance is passed by reference, so the card reads this method's copy and the
            // caller's variable is untouched.
            uint dRet = Motion.mAcm_AxMoveRel(m_AxisHandle, ref distance);
            if (!ADM_SUCCESS(dRet))
            {
                return;
            }
        }
        /// <summary>
        /// 绝对点位运动
        /// </summary>
        /// <param name="position">绝对运动量</param>
        public void AbsolutionMove(double position)
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // As in RelativeMove, the target goes by reference from this method's own copy of
            // position.
            uint dRet = Motion.mAcm_AxMoveAbs(m_AxisHandle, ref position);
            if (!ADM_SUCCESS(dRet))
            {
                return;
            }
        }
        /// <summary>
        /// 计数器复位
        /// </summary>
        public void ResetCounter()
        {
            // Zeroing goes through the CommandCounter and FeedbackCounter setters, which also
            // leave m_cmdPosition and m_feedbackPosition at 0.
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            //立即设定指令计数器,返回值无意义
            CommandCounter = 0;
            //立即设定反映计数器,返回值无意义
            FeedbackCounter = 0;
        }
        /// <summary>
        /// 复位轴错误
        /// </summary>
        public void ResetError()
        {
            if (!m_bAxisInit)
            {
                MessageBox.Show("Axis doesn't be initialed", "Advantech Motion", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            } 
            // The result goes only to ADM_SUCCESS, which shows the error box on failure; the
            // method has no return value either way.
            uint dRet = Motion.mAcm_AxResetError(m_AxisHandle);
            ADM_SUCCESS(dRet);
        }
        /// <summary>
        /// 获取Axis的状态信息
        /// </summary>
        public ushort GetAxisState()
        {
            // Returning 0 before open matches AxisState.DISABLE, the first enum member. Once the
            // axis is open, the card's value is returned as-is and can be cast to AxisState.
            if (!m_bAxisInit)
            {
                return 0;
            }
            ushort stateRet = 0;
            Motion.mAcm_AxGetState(m_AxisHandle, ref stateRet);
            return stateRet;
        }
        /// <summary>
        /// 获取轴错误信息
        /// </summary>
        /// <returns></returns>
        public uint  GetAxLastErrorCode()
        {
            if (!m_bAxisInit)
            {
                // Before open, this returns the fixed value 9999 instead of querying the card.
                return 9999;
            }
            uint ret = 0;
            Motion.mAcm_GetLastError(m_AxisHandle, ref ret);
            return ret;
        }
        /// <summary>
        /// 运动的I/O状态
        /// </summary>
        /// <returns></returns>
        public uint MotionIOStatus()
        {
            if (!m_bAxisInit)
            {
                return 0;
            }
            uint ret = 0;
            // The result is the raw I/O bit word from the card. 0 is also what an unopened axis
            // returns, so callers cannot tell the two apart by value.
            Motion.mAcm_AxGetMotionIO(m_AxisHandle, ref ret);
            return ret;
        }
        /// <summary>
        /// 获取运动的状态
        /// </summary>
        /// <returns></returns>
        public string MotionStatus()
        {
            if (!m_bAxisInit)
            {
                // An unopened axis gives the same text as a zero status word or a bit that has no
                // case.
                return "Motion is stopped";
            }
            //运动I/O状态操作
            uint ret = 0;
            Motion.mAcm_AxGetMotionStatus(m_AxisHandle, ref ret);
            // A zero status word skips the bit search and falls through to the last return, so it
            // reads "Motion is stopped" rather than "Stop".
            if (ret > 0)
            {
                // This takes the index of the highest bit set in the status word. For example, 256
                // gives 8, which is "Accelerating"; 3 gives 1.
                uint bit = 0;
                while ((ret >>= 1) != 0) bit++;
                // Only the highest set bit decides the text; lower bits set at the same time are
                // dropped, as in the 3 → 1 case.
                ret = bit;
                switch (ret)
                {
                    // Case 0 can only be reached with a status word of exactly 1.
                    case 0:
                        return "Stop";

                    case 1:
                        return "Reserved";

                    case 2:
                        return "Wait ERC finished";

                    case 3:
                        return "Reserved";

                    case 4:
                        return "Correcting Backlash";

                    case 5:
                        return "Reserve";

                    case 6:
                        return "Feeding in return velocity(FA)";

                    case 7:
                        return "Feeding in StrVel speed(FL)";

                    case 8:
                        return "Accelerating";

                    case 9:
                        return "Feeding in MaxVel speed(FH)";

                    case 10:
                        return "Decelerating";

                    case 11:
                        return "Waiting for INP input";

                    // Bits 12 to 31 have no text of their own here and read as stopped.
                    default: return "Motion is stopped";
                }
            }
            return "Motion is stopped";
        }

        /// <summary>
        /// 轴上Axis脉冲当量
        /// </summary>
        public uint PulsePerUnit
        {
            // Getters read the live value from the card under property 551, not the cached m_Ppu.
            // Before AxisOpen, they query with the handle still at its default of 0.
            get
            {
                uint iTemp = 0;
                // m_ParaLengthUint is shared scratch for every GetProperty/SetProperty accessor.
                // It is the buffer size, passed by reference to GetProperty, so each accessor
                // first resets it to the size of its own value type.
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis脉冲当量
                Motion.mAcm_GetProperty(m_AxisHandle, 551, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            // Setters store into the cached field before writing, so a value set even before
            // AxisOpen survives and is replayed there.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                // The card call takes the field itself by reference, which is why the value goes
                // into m_Ppu first.
                m_Ppu = value;
                //设定Axis脉冲当量
                Motion.mAcm_SetProperty(m_AxisHandle, 551, ref m_Ppu, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 轴上Axis脉冲输出方式
        /// </summary>
        public uint PulseOutMode
        {
            // Pulse output mode, property 560; the constructor default of 16 is what AxisOpen
            // sends.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis脉冲输出模式
                Motion.mAcm_GetProperty(m_AxisHandle, 560, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            // Caches the value into m_PlsOutMd, then writes property 560 from that field.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_PlsOutMd = value;
                //设定Axis脉冲输出模式
                Motion.mAcm_SetProperty(m_AxisHandle, 560, ref m_PlsOutMd, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 轴上Axis脉冲输入方式
        /// </summary>
        public uint PulseInMode
        {
            // Pulse input mode, property 557; it defaults to 1 in the constructor.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis脉冲输入模式
                Motion.mAcm_GetProperty(m_AxisHandle, 557, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            // AxisOpen calls this right after PulseOutMode, replaying m_PlsInMd.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_PlsInMd = value;
                //设定Axis脉冲输入模式
                Motion.mAcm_SetProperty(m_AxisHandle, 557, ref m_PlsInMd, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 报警信号使能
        /// </summary>
        public uint AlmEnable
        {
            // Alarm input enable, property 561, read live from the card; AxisOpen sends 0 by
            // default.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis报警输入信号使能
                Motion.mAcm_GetProperty(m_AxisHandle, 561, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            // Stores the value into m_AlmEn and writes property 561; AxisOpen sets this before
            // AlmLogic.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_AlmEn = value;
                //设定Axis报警输入信号使能
                Motion.mAcm_SetProperty(m_AxisHandle, 561, ref m_AlmEn, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 报警信号设置极性
        /// </summary>
        public uint AlmLogic
        {
            // Alarm input polarity, property 562.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis报警输入信号极性
                Motion.mAcm_GetProperty(m_AxisHandle, 562, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            // Stores the value into m_AlmLogic and writes property 562.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_AlmLogic = value;
                //设定Axis报警输入信号极性
                Motion.mAcm_SetProperty(m_AxisHandle, 562, ref m_AlmLogic, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 到位信号极性
        /// </summary>
        public uint InpLogic
        {
            // In-position polarity, property 565; the matching enable below uses 564.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis到位信号极性
                Motion.mAcm_GetProperty(m_AxisHandle, 565, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_InpLogic = value;
                //设定Axis到位信号极性
                Motion.mAcm_SetProperty(m_AxisHandle, 565, ref m_InpLogic, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// 设置到位信号开关
        /// </summary>
        public uint InpEnable
        {
            // In-position enable, property 564; AxisOpen writes it before InpLogic.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis到位信号使能
                Motion.mAcm_GetProperty(m_AxisHandle, 564, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_InpEn = value;
                //设定Axis到位信号使能
                Motion.mAcm_SetProperty(m_AxisHandle, 564, ref m_InpEn, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 原始信号方向
        /// </summary>
        public uint OrgLogic
        {
            // Origin signal polarity, property 589.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis原点信号极性
                Motion.mAcm_GetProperty(m_AxisHandle, 589, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_OrgLogic = value;
                //设定Axis原点信号极性
                Motion.mAcm_SetProperty(m_AxisHandle, 589, ref m_OrgLogic, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// EZ信号方向
        /// </summary>
        public uint EzLogic
        {
            // EZ pulse polarity, property 591.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis马达Ez脉冲极性
                Motion.mAcm_GetProperty(m_AxisHandle, 591, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_EzLogic = value;
                //设定Axis马达Ez脉冲极性
                Motion.mAcm_SetProperty(m_AxisHandle, 591, ref m_EzLogic, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// ELmt信号方向
        /// </summary>
        public uint ElLogic
        {
            // End-limit input polarity, property 575.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis Elnt输入信号极性
                Motion.mAcm_GetProperty(m_AxisHandle, 575, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_ElLogic = value;
                //设定Axis Elnt输入信号极性
                Motion.mAcm_SetProperty(m_AxisHandle, 575, ref m_ElLogic, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// ELmt开关操作
        /// </summary>
        public uint ElReact
        {
            // End-limit mode, property 576; AxisOpen writes it right after ElLogic.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis Elnt模式
                Motion.mAcm_GetProperty(m_AxisHandle, 576, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_ElReact = value;
                //设定Axis Elnt模式
                Motion.mAcm_SetProperty(m_AxisHandle, 576, ref m_ElReact, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 软件正限位使能
        /// </summary>
        public uint SwPelEnable
        {
            // Positive software limit enable, property 578, paired with the position held in
            // SwPelValue (582).
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis EndLmt+ 使能
                Motion.mAcm_GetProperty(m_AxisHandle, 578, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_SwPelEn = value;
                //设定Axis EndLmt+ 使能
                Motion.mAcm_SetProperty(m_AxisHandle, 578, ref m_SwPelEn, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 软件负限位使能
        /// </summary>
        public uint SwMelEnable
        {
            // Negative software limit enable, property 577, paired with SwMelValue (581).
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis EndLmt- 使能
                Motion.mAcm_GetProperty(m_AxisHandle, 577, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_SwMelEn = value;
                //设定Axis EndLmt- 使能
                Motion.mAcm_SetProperty(m_AxisHandle, 577, ref m_SwMelEn, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 负限位位置
        /// </summary>
        public int SwMelValue
        {
            // The limit is signed, so both the temporary and the size use int; the default -20000
            // reads back as -20000.
            get
            {
                int iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(int));
                //获取Axis EndLmt-位置
                Motion.mAcm_GetProperty(m_AxisHandle, 581, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(int));
                m_SwMelValue = value;
                //设定Axis EndLmt-位置
                Motion.mAcm_SetProperty(m_AxisHandle, 581, ref m_SwMelValue, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 正限位位置 
        /// </summary>
        public int SwPelValue
        {
            // Positive limit position, property 582, signed like SwMelValue.
            get
            {
                int iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(int));
                //获取Axis EndLmt+位置
                Motion.mAcm_GetProperty(m_AxisHandle, 582, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(int));
                m_SwPelValue = value;
                //设定Axis EndLmt+位置
                Motion.mAcm_SetProperty(m_AxisHandle, 582, ref m_SwPelValue, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// Unlike the other settings, the home mode never goes to the card here: it is only stored,
        /// and HomeStart passes it to mAcm_AxHome. AxisOpen's assignment of m_homeMode to itself
        /// therefore changes nothing.
        /// </summary>
        public uint HomeMode
        {
            get
            {
                return m_homeMode;
            }
            set
            {
                m_homeMode = value;
            }
        }
        /// <summary>
        /// 指令计数器
        /// </summary>
        public double CommandCounter
        {
            // Reads the command position into m_cmdPosition and returns that field, so the field
            // holds the last value read or written.
            get
            {
                //获取轴指令位置
                Motion.mAcm_AxGetCmdPosition(m_AxisHandle, ref m_cmdPosition);
                return m_cmdPosition;
            }
            // Setting 0 here is how ResetCounter clears the command counter.
            set
            {
                m_cmdPosition = value;
                //设定轴指令位置
                Motion.mAcm_AxSetCmdPosition(m_AxisHandle, ref m_cmdPosition);
            }
        }
        /// <summary>
        /// 反馈计数器
        /// </summary>
        public double FeedbackCounter
        {
            // Reads the actual (feedback) position through m_feedbackPosition, in the same way as
            // CommandCounter.
            get
            {
                //获取轴反馈位置
                Motion.mAcm_AxGetActualPosition(m_AxisHandle, ref m_feedbackPosition);
                return m_feedbackPosition;
            }
            // ResetCounter writes 0 through this setter after clearing the command counter.
            set
            {
                m_feedbackPosition = value;
                //设定轴反馈位置
                Motion.mAcm_AxSetActualPosition(m_AxisHandle, ref m_feedbackPosition);
            }
        }
        /// <summary>
        /// 指令速度
        /// </summary>
        public double CmdVelocity
        {
            // Read-only: the commanded velocity is fetched from the card on each read and also
            // left in m_CmdVelocity.
            get
            {
                Motion.mAcm_AxGetCmdVelocity(m_AxisHandle, ref m_CmdVelocity);
                return m_CmdVelocity;
            }
        }
        /// <summary>
        /// 最大速度
        /// </summary>
        public double MaxVel
        {
            // Live maximum velocity, property 553, read into an 8-byte double.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint) Marshal.SizeOf(typeof(double));
                //获取Axis最大速度
                Motion.mAcm_GetProperty(m_AxisHandle, 553, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            // AxisOpen writes this first, before the speeds, using the default of 800000.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_MaxVel = value;
                //设定该Axis最大速度
                Motion.mAcm_SetProperty(m_AxisHandle, 553, ref m_MaxVel, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 最大加速度
        /// </summary>
        public double MaxAcc
        {
            // Maximum acceleration, property 554.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                //获取Axis最大加速度
                Motion.mAcm_GetProperty(m_AxisHandle, 554, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            // The default of 100000 is replayed by AxisOpen right after MaxDec.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_MaxAcc = value;
                //设定Axis最大加速度
                Motion.mAcm_SetProperty(m_AxisHandle, 554, ref m_MaxAcc, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 最大减速度
        /// </summary>
        public double MaxDec
        {
            // Maximum deceleration, property 555, also defaulting to 100000.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                //获取Axis最大减速度
                Motion.mAcm_GetProperty(m_AxisHandle, 555, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_MaxDec = value;
                //设定Axis最大减速度
                Motion.mAcm_SetProperty(m_AxisHandle, 555, ref m_MaxDec, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 轴低速
        /// </summary>
        public double VelLow
        {
            // Start (low) velocity, property 401. The speed properties use ids 401 to 405; the
            // other axis settings use ids from 551 up.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                //获取Axis启动速度
                Motion.mAcm_GetProperty(m_AxisHandle, 401, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            // The velocity setters differ from the others in passing the card's result to
            // ADM_SUCCESS, so a rejected value shows the error box; the field keeps the new value
            // either way.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_VelLow = value;
                //设定Axis启动速度
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, 401, ref m_VelLow, m_ParaLengthUint));
            }
        }
        /// <summary>
        /// 轴高速
        /// </summary>
        public double VelHigh
        {
            // Running (high) velocity, property 402.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                //获取Axis运转速度
                Motion.mAcm_GetProperty(m_AxisHandle, 402, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            // Default 8000; the new value is stored in m_VelHigh even when the card rejects it.
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_VelHigh = value;
                //设定Axis运转速度
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, 402, ref m_VelHigh, m_ParaLengthUint));
            }
        }
        /// <summary>
        /// 轴加速度
        /// </summary>
        public double Acc
        {
            // Acceleration, property 403; default 50000.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                //获取Axis加速度
                Motion.mAcm_GetProperty(m_AxisHandle, 403, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_Acc = value;
                //设定Axis加速度
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, 403, ref m_Acc, m_ParaLengthUint));
            }
        }
        /// <summary>
        /// 轴减速度
        /// </summary>
        public double Dec
        {
            // Deceleration, property 404; default 50000.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                //获取Axis减速度
                Motion.mAcm_GetProperty(m_AxisHandle, 404, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_Dec = value;
                //设定Axis减速度
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, 404, ref m_Dec, m_ParaLengthUint));
            }
        }
        /// <summary>
        /// 轴Jerk运转
        /// </summary>
        public double Jerk
        {
            // Jerk, property 405; default 0.
            get
            {
                double dbTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                //获取Axis Jerk运转值
                Motion.mAcm_GetProperty(m_AxisHandle, 405, ref dbTemp, ref m_ParaLengthUint);
                return dbTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(double));
                m_Jerk = value;
                //设定Axis Jerk运转值
                ADM_SUCCESS(Motion.mAcm_SetProperty(m_AxisHandle, 405, ref m_Jerk, m_ParaLengthUint));
            }
        }
        /// <summary>
        /// ERC输出使能状态
        /// </summary>
        public uint ErcEnableMode
        {
            // ERC output enable, property 569.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis ERC输出信号状态
                Motion.mAcm_GetProperty(m_AxisHandle, 569, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_ErcEnableMode = value;
                //设定Axis ERC输出信号状态
                Motion.mAcm_SetProperty(m_AxisHandle, 569, ref m_ErcEnableMode, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// ERC输出信号极性
        /// </summary>
        public uint ErcLogic
        {
            // ERC output polarity, property 566.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis ERC输出信号极性
                Motion.mAcm_GetProperty(m_AxisHandle, 566, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_ErcLogic = value;
                //设定Axis ERC输出信号极性
                Motion.mAcm_SetProperty(m_AxisHandle, 566, ref m_ErcLogic, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// ERC输出脉冲宽度
        /// </summary>
        public uint ErcOnTime
        {
            // ERC pulse width, property 567.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis ERC输出脉冲宽度
                Motion.mAcm_GetProperty(m_AxisHandle, 567, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_ErcOnTime = value;
                //设定Axis ERC输出脉冲宽度
                Motion.mAcm_SetProperty(m_AxisHandle, 567, ref m_ErcOnTime, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// ERC间隔时间
        /// </summary>
        public uint ErcOffTime
        {
            // ERC interval, property 568.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis ERC间隔时间
                Motion.mAcm_GetProperty(m_AxisHandle, 568, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_ErcOffTime = value;
                //设定Axis ERC间隔时间
                Motion.mAcm_SetProperty(m_AxisHandle, 568, ref m_ErcOffTime, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 减速停止输入信号使能
        /// </summary>
        public uint SdEnable
        {
            // Decel-stop input enable, property 570; the other decel-stop settings follow at 571
            // to 573.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis减速停止输入信号状态
                Motion.mAcm_GetProperty(m_AxisHandle, 570, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_SdEnable = value;
                //设定Axis减速停止输入信号状态
                Motion.mAcm_SetProperty(m_AxisHandle, 570, ref m_SdEnable, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 减速停止输入信号电平极性
        /// </summary>
        public uint SdLogic
        {
            // Decel-stop input polarity, property 571.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis减速停止输入信号电平极性
                Motion.mAcm_GetProperty(m_AxisHandle, 571, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_SdLogic = value;
                //设定Axis减速停止输入信号电平极性
                Motion.mAcm_SetProperty(m_AxisHandle, 571, ref m_SdLogic, m_ParaLengthUint);
            }
        }

        /// <summary>
        /// 减速停止减速度选择
        /// </summary>
        public uint SdReact
        {
            // Decel-stop deceleration choice, property 572.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis减速停止减速度选择
                Motion.mAcm_GetProperty(m_AxisHandle, 572, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_SdReact = value;
                //设定Axis减速停止减速度选择
                Motion.mAcm_SetProperty(m_AxisHandle, 572, ref m_SdReact, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 减速停止停止位置锁存
        /// </summary>
        public uint SdLatch
        {
            // Decel-stop position latch, property 573.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis减速锁定位置使能
                Motion.mAcm_GetProperty(m_AxisHandle, 573, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_SdLatch = value;
                //设定Axis减速锁定位置使能
                Motion.mAcm_SetProperty(m_AxisHandle, 573, ref m_SdLatch, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 轴脉冲输入方向逻辑
        /// </summary>
        public uint PulseInLogic
        {
            // Pulse input direction logic, property 558, written by AxisOpen near the end of its
            // replay.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis脉冲输入方向逻辑
                Motion.mAcm_GetProperty(m_AxisHandle, 558, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_AxPulseInLogic = value;
                //设定Axis脉冲输入方向逻辑
                Motion.mAcm_SetProperty(m_AxisHandle, 558, ref m_AxPulseInLogic, m_ParaLengthUint);
            }
        }
        /// <summary>
        /// 轴脉冲输入来源
        /// </summary>
        public uint PulseInSource
        {
            // Pulse input source, property 559; it is the last value AxisOpen replays before
            // setting m_bAxisInit.
            get
            {
                uint iTemp = 0;
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                //获取Axis脉冲输入方向来源
                Motion.mAcm_GetProperty(m_AxisHandle, 559, ref iTemp, ref m_ParaLengthUint);
                return iTemp;
            }
            set
            {
                m_ParaLengthUint = (uint)Marshal.SizeOf(typeof(uint));
                m_AxPulseInSource = value;
                //设定Axis脉冲输入方向来源
                Motion.mAcm_SetProperty(m_AxisHandle, 559, ref m_AxPulseInSource, m_ParaLengthUint);
            }
        }

    }
}

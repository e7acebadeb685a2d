using System;
using System.Windows.Forms;

namespace AdvRefFunc
{
    public class CDeviceObject
    {
        #region Variables Declaration

        public uint m_DeviceNumber;
        public uint m_DeviceHandle;
        public Boolean m_bDeviceInit;

        /// <summary>
        /// Shared scratch storage for the property getters; because each getter writes it,
        /// concurrent reads on one instance can return each other's values.
        /// </summary>
        private uint m_TempValue;
        private uint m_ParaLengthUint;

        private const uint PROP_DEV_AXES_COUNT = 1;
        private const uint PROP_DEV_FUNCTION_MAP = 2;
        private const uint PROP_DEV_BOARD_ID = 201;
        private const uint PROP_DEV_DI_MAX_CHAN = 50;
        private const uint PROP_DEV_DO_MAX_CHAN = 51;
        private const uint PROP_RING1_BAUD_RATE = 232;
        private const uint ERROR_SUCCESS = 0;
        /// <summary>
        /// MasOpera_GetComStatus reads SYNC_STA while the ring is running.
        /// </summary>
        public enum ComStatus { SYNC_STA = 1 }
        #endregion 

        #region Constructor
        //Construction
        public CDeviceObject(uint DeviceNumber)
        {
            m_DeviceNumber = DeviceNumber;
            m_bDeviceInit = false;
            m_DeviceHandle = 0;
            m_TempValue = 0;
            m_ParaLengthUint = 0;
        }
        /// <summary>
        /// This constructor leaves all fields at their defaults, so m_DeviceNumber is 0 unless set
        /// before DeviceOpen.
        /// </summary>
        public CDeviceObject()
        {
        }
        #endregion 

        #region Device Operation
        /********************************************
        Method CDeviceObject::DeviceClose
        Input : void
        Output: void
        Purpose: Close the device
        *********************************************/
        public void DeviceClose()
        {
            // The handle is passed by ref and the close call may change it; m_bDeviceInit is
            // cleared only when the close succeeds, so after a failed close the object still
            // reports itself as initialised.
            if (ADM_SUCCESS(Advantech.Motion.Motion.mAcm_DevClose(ref m_DeviceHandle)))
            {
                m_bDeviceInit = false;
            }
        }
        /********************************************
        Method CDeviceObject::DeviceOpen
        Input : void
        Output: Boolean
        Purpose: open the device
        *********************************************/
        public Boolean DeviceOpen()
        {
            // m_bDeviceInit is set only on success; a failed open leaves it as it was and shows
            // the error dialog.
            if (ADM_SUCCESS(Advantech.Motion.Motion.mAcm_DevOpen(m_DeviceNumber, ref m_DeviceHandle)))
            {
                m_bDeviceInit = true;
                return true;
            }
            return false;
        }
        #endregion 

        #region Device Property 
        /********************************************
        Method CDeviceObject::get_DevAxesCount
        Input : void
        Output: uint
        Purpose: Return the axes count
        *********************************************/
        public uint DevAxesCount
        {
            get
            {
                // The length is an in/out argument and is reset to 4 (the size of a uint) before
                // each call, because the previous call may have changed it.
                m_ParaLengthUint = 4;
                // m_TempValue is cleared first, so a failed read returns 0, not the value of the
                // last property read; the other property getters share this field and do the same.
                m_TempValue = 0;
                Advantech.Motion.Motion.mAcm_GetProperty(m_DeviceHandle, PROP_DEV_AXES_COUNT, ref m_TempValue, ref m_ParaLengthUint);
                return m_TempValue;
            }
        }
        /********************************************
        Method CDeviceObject::get_DevFuncMap
        Input : void
        Output: uint
        Purpose: Return the function map
        *********************************************/
        public uint DevFunctionMap
        {
            get
            {
                m_ParaLengthUint = 4;
                m_TempValue = 0;
                Advantech.Motion.Motion.mAcm_GetProperty(m_DeviceHandle, PROP_DEV_FUNCTION_MAP, ref m_TempValue, ref m_ParaLengthUint);
                return m_TempValue;
            }
        }
        /********************************************
        Method CDeviceObject::get_DevBoardID
        Input : void
        Output: uint
        Purpose: Return board ID
        *********************************************/
        public uint DevBoardID
        {
            get
            {
                m_ParaLengthUint = 4;
                m_TempValue = 0;
                Advantech.Motion.Motion.mAcm_GetProperty(m_DeviceHandle, PROP_DEV_BOARD_ID, ref m_TempValue, ref m_ParaLengthUint);
                return m_TempValue;
            }
        }
        /********************************************
        Method CDeviceObject::get_DevDiMaxChan
        Input : void
        Output: uint
        Purpose: Return the DI channel Number
        *********************************************/
        public uint DevDiMaxChan
        {
            get
            {
                m_ParaLengthUint = 4;
                m_TempValue = 0;
                Advantech.Motion.Motion.mAcm_GetProperty(m_DeviceHandle, PROP_DEV_DI_MAX_CHAN, ref m_TempValue, ref m_ParaLengthUint);
                return m_TempValue;
            }
        }
        /********************************************
        Method CDeviceObject::get_DevDoMaxChan
        Input : void
        Output: uint
        Purpose: Return the DO channel Number
        *********************************************/
        public uint DevDoMaxChan
        {
            get
            {
                m_ParaLengthUint = 4;
                m_TempValue = 0;
                Advantech.Motion.Motion.mAcm_GetProperty(m_DeviceHandle, PROP_DEV_DO_MAX_CHAN, ref m_TempValue, ref m_ParaLengthUint);
                return m_TempValue;
            }
        }
        #endregion

        #region DO DI Operation

        /********************************************
        Method CDeviceObject::DoSetBit
        Input : Chan, Value
        Output: Boolean
        Purpose: Set One Bit Dio
        *********************************************/
        public Boolean DoSetBit(ushort Chan, byte Value)
        {
            // Failure has already shown a dialog by the time false is returned, so callers need
            // not report it again.
            if(ADM_SUCCESS(Advantech.Motion.Motion.mAcm_DaqDoSetBit(m_DeviceHandle, Chan, Value)))
            {
                return true;
            }
            return false;
        }
        /********************************************
        Method CDeviceObject::DoSetByte
        Input : Port, Value
        Output: Boolean
        Purpose: Set One Byte Dio
        *********************************************/
        public Boolean DoSetByte(ushort Port, byte Value)
        {
            if(ADM_SUCCESS(Advantech.Motion.Motion.mAcm_DaqDoSetByte(m_DeviceHandle, Port, Value)))
            {
                return true;
            }
            return false;
        }
        /********************************************
        Method CDeviceObject::DiGetBit
        Input : Chan
        Output: Boolean, Value
        Purpose: Get One Bit Di
        *********************************************/
        public Boolean DiGetBit(ushort Chan, ref byte Value)
        {
            // On failure Value is whatever the call left in it, so check the return before using
            // it.
            if(ADM_SUCCESS(Advantech.Motion.Motion.mAcm_DaqDiGetBit(m_DeviceHandle, Chan, ref Value)))
            {
                return true;
            }
            return false;
        }
        /********************************************
        Method CDeviceObject::DiGetByte
        Input : Port
        Output: Boolean, Value
        Purpose: Get One Byte Di
        *********************************************/
        public Boolean DiGetByte(ushort Port, ref byte Value)
        {
            if (ADM_SUCCESS(Advantech.Motion.Motion.mAcm_DaqDiGetByte(m_DeviceHandle, Port, ref Value)))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Master Operation 

        /********************************************
        Method CDeviceObject::MasOpera_StartRing
        Input : RingNum
        Output: Boolean
        Purpose: Start the Ring
        *********************************************/
        public Boolean MasOpera_StartRing(ushort RingNum)
        {
            // A failed start shows the error dialog and returns false.
            return ADM_SUCCESS(Advantech.Motion.Motion.mAcm_MasStartRing(m_DeviceHandle, RingNum));
        }
        /********************************************
        Method CDeviceObject::MasOpera_StopRing
        Input : RingNum
        Output: Boolean
        Purpose: Stop the Ring
        *********************************************/
        public Boolean MasOpera_StopRing(ushort RingNum)
        {
            // As with starting, a failure shows the error dialog and returns false.
            return ADM_SUCCESS(Advantech.Motion.Motion.mAcm_MasStopRing(m_DeviceHandle, RingNum));
        }
        /********************************************
        Method CDeviceObject::MasOpera_SetBaudRate
        Input : RingNum, BaudRate
        Output: Boolean
        Purpose: Set the Ring Baud rate
        *********************************************/
        public Boolean MasOpera_SetBaudRate(ushort RingNum, uint BaudRate)
        {
            m_ParaLengthUint = 4;
            // The ring number is added to the ring-1 property ID, so ring 0 uses 232 and ring 1
            // uses 233; a ring number that lands past the ring properties addresses a different
            // property.
            return ADM_SUCCESS(Advantech.Motion.Motion.mAcm_SetProperty(m_DeviceHandle, PROP_RING1_BAUD_RATE + RingNum, ref BaudRate, m_ParaLengthUint));
        }
        /********************************************
        Method CDeviceObject::MasOpera_GetBaudRate
        Input : RingNum
        Output: uint
        Purpose: Get the Ring Baud rate
        *********************************************/
        public uint MasOpera_GetBaudRate(ushort RingNum)
        {
            uint baudRate = 0;
            
            m_ParaLengthUint = 4;
            // The result is only used to raise the error dialog; on failure the method still
            // returns baudRate, which stays 0 unless the call wrote to it.
            ADM_SUCCESS(Advantech.Motion.Motion.mAcm_GetProperty(m_DeviceHandle, PROP_RING1_BAUD_RATE + RingNum, ref baudRate, ref m_ParaLengthUint));
            return baudRate ;
        }
        /********************************************
        Method CDeviceObject::MasOpera_GetComStatus
        Input : RingNum
        Output: ushort
        Purpose: Get the communication status
        *********************************************/
        public ushort MasOpera_GetComStatus(ushort RingNum)
        {
             ushort busStatus = 0;
            // The return code is ignored; on failure the status reads as 0 unless the call wrote
            // to it.
            Advantech.Motion.Motion.mAcm_MasGetComStatus(m_DeviceHandle, RingNum, ref busStatus);
            return busStatus;
        }
        #endregion

        #region support function
        /// <summary>
        /// Every call that goes through this check shows a modal dialog on failure, so it blocks
        /// the calling thread until the user closes it; do not route calls from a non-UI or
        /// timing-critical loop through it without considering that.
        /// </summary>
        private Boolean ADM_SUCCESS(uint ret)
        {
            if (ret != ERROR_SUCCESS)
            {
                // The code is shown in hex and also cast to the library's ErrorCode enum for a
                // readable name; a code with no enum member prints as its plain number.
                MessageBox.Show("Error Code[0x" + Convert.ToString(ret, 16) + "]:" + (Advantech.Motion.ErrorCode)ret, "Advantech Motion", MessageBoxButtons.OK,
                                   MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

#endregion 

    }

}

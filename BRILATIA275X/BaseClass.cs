/*
 * Turns a backslash-separated device path into three shared static numbers: a ring number and two
 * hex device numbers. Each device number joins a board code, a three-digit hub number, and either
 * ring plus port or a fixed "f00" suffix. Each call to GetTreeNodes overwrites the static fields
 * for every instance, then returns the nodes of a new, empty TreeView.
 */
using System;
using System.Windows.Forms;


namespace BRILATIA275X
{
    public class BaseClass
    {
        public static UInt32 m_SlvDeviceNumber;
        public static UInt32 m_MasDeviceNumber;
        public static UInt16 m_RingNumber;

        public BaseClass()
        {
        }


        /// <summary>
        /// Reads segments 1 to 3 of the split path, so the path needs at least four segments.
        /// Segment 0 is ignored.
        /// </summary>
        public TreeNodeCollection GetTreeNodes(string DeviceFullPath)
        {
            string[] DevicePath = null;	

            string sepStr = "\\";
            char[] seps = sepStr.ToCharArray();  
            DevicePath = DeviceFullPath.Split( seps ); 


            string MasterPath = DevicePath[1];
            string RingPath = DevicePath[2];
            string PortPatth = DevicePath[3];

            string[] Masterdevice = null;
            string[] Mydevice = null;

            string MasterBoardNumber = "";
            string HubNumber = "";

            #region ParseMasterBoardNumber
            int location = MasterPath.IndexOf("(");
            // The four characters before the first "(" pick the board code. A type not in the
            // switch leaves both the board code and the hub number empty.
            string sMasterType = MasterPath.Substring(location-4,4);
            Masterdevice = null;

            switch(sMasterType)
            {
                case "2050":
                    MasterBoardNumber = "23";
                    HubNumber = "000";
                    break;
                case "3202":
                    MasterBoardNumber = "24";
                    sepStr = "B)";
                    seps = sepStr.ToCharArray(); 
        
                    // Each character of sepStr is its own separator, so element 1 is the text
                    // after the first 'B' or ')'.
                    Masterdevice = MasterPath.Split( seps ); 
                    HubNumber =  Masterdevice[1].PadLeft(3 ,'0' );
                    break;
                case "5202":
                    MasterBoardNumber = "00";
                    sepStr = "S)";
                    seps = sepStr.ToCharArray(); 
                    Masterdevice = MasterPath.Split( seps ); 
                    HubNumber =  Masterdevice[1].PadLeft(3 ,'0' );
                    break;
            }
            #endregion
            

            #region ParseSlvDeviceNumber
            sepStr = "()";
            seps = sepStr.ToCharArray();
            Mydevice = RingPath.Split( seps ); 
            string RingNumber = Mydevice[1];
            
            sepStr = "()";
            seps = sepStr.ToCharArray();  
            Mydevice = PortPatth.Split( seps ); 
            string str_PortNumber = Mydevice[1];
            UInt32 i_PortNumber = Convert.ToUInt32(str_PortNumber);
            // The decimal port becomes two hex digits, so 10 becomes "0A".
            str_PortNumber = string.Format("{0:X}",i_PortNumber);
            str_PortNumber = str_PortNumber.PadLeft(2 ,'0');

            #endregion


            m_RingNumber            = Convert.ToUInt16(RingNumber);
            m_MasDeviceNumber       = UInt32.Parse( MasterBoardNumber + HubNumber + "f00",System.Globalization.NumberStyles.HexNumber);
            // Board "24", hub "003", ring "1" and port "0A" give "2400310A" in hex. A ring with
            // two digits makes nine digits, which overflows UInt32.
            m_SlvDeviceNumber       = UInt32.Parse(MasterBoardNumber + HubNumber + RingNumber + str_PortNumber,System.Globalization.NumberStyles.HexNumber);
            
            return new TreeView().Nodes;
            
        }
    }
}

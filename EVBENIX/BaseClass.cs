/*
 * Parses a backslash-separated device path into the shared static ring, master and slave device
 * numbers, then returns the node collection of a new, empty TreeView. The second, third and fourth
 * path segments hold the device name, ring and device number. The four characters before the first
 * "(" in the name choose the model, which sets the master prefix and slave digits. Other code
 * reads the static fields after GetTreeNodes has run.
 */
using System;
using System.Windows.Forms;


namespace EVBENIX
{
   public class BaseClass
   {
      /// <summary>
      /// Store the device number of selected device
      /// </summary>
      public static UInt32 m_SlvDeviceNumber;
      /// <summary>
      /// Record the master device number on selected ring
      /// </summary>
      public static UInt32 m_MasDeviceNumber;
      /// <summary> 
      /// Store the ring number of selected device
      /// </summary>
      public static UInt16 m_RingNumber;
      /// <summary> 
      /// Store the address slot of selected card
      /// </summary>
      public static string m_AddrSlot;
   

      #region	BaseClass
      /// <summary> 
      /// Construction method
      /// </summary>
      public BaseClass()
      {
         
      }
      #endregion

      #region Initial tree view list
      /// <summary>
      /// Initial device name to tree view list
      /// </summary>
      /// <param name="DeviceFullPath">Device Full Path</param>
      /// <returns>TreeNode collection</returns>
      public TreeNodeCollection GetTreeNodes(string DeviceFullPath)
      {
         string[] STokens = null ;
         string SBreak = @"\";
         char[] CBreak = SBreak.ToCharArray();
         string DeviceName;
         string RingNumber;
         string DeviceNumber;
         string MasterDevNum = "";
         string SlaveDevNum = "";
         // Token 0 is ignored; a path with fewer than four segments throws
         // IndexOutOfRangeException.
         STokens = DeviceFullPath.Split(CBreak);
            
         DeviceName = STokens[1];
         RingNumber = STokens[2];
         DeviceNumber = STokens[3];

         int ParenIndex = DeviceName.IndexOf("(");
         // Throws if "(" is missing or fewer than four characters come before it.
         string ModelNumber = DeviceName.Substring(ParenIndex-4,4);
         STokens = null;

         // Any other model leaves both prefixes empty.
         switch(ModelNumber)
         {
            case "2050":		//PCI2050
               MasterDevNum = "23";
               SlaveDevNum = "000";
               break;
            case "3202":		//PCI3202B
               MasterDevNum = "24";	
               SBreak = "B)";
               CBreak = SBreak.ToCharArray();
               // Splits on either character, not on the two-character string, so token 1 is the
               // text between the first 'B' or ')' and the next one.
               STokens = DeviceName.Split(CBreak);
               SlaveDevNum = STokens[1].PadLeft(3,'0');
               break;
            case "5202":		//R3_5202S 
               MasterDevNum = "00";
               SBreak = "S)";
               CBreak = SBreak.ToCharArray();
               STokens = DeviceName.Split(CBreak);
               SlaveDevNum = STokens[1].PadLeft(3,'0');
               break;
               
         }

         SBreak = "()";
         CBreak = SBreak.ToCharArray();
         // Token 1 is the text inside the first parentheses, so "Ring(1)" gives "1".
         STokens = RingNumber.Split(CBreak);
         string RingNum = STokens[1];

         SBreak = "()";
         CBreak = SBreak.ToCharArray();
         STokens = DeviceNumber.Split(CBreak);
         string Number = STokens[1];
         UInt32 r_Number = System.Convert.ToUInt32(Number);
         // The decimal number becomes two hex digits, so 10 gives "0A".
         Number = string.Format("{0:X}",r_Number);
         
         Number = Number.PadLeft(2,'0');
        
          
         m_RingNumber = System.Convert.ToUInt16(RingNum);
         // With model 2050, ring "1" and number "0A", the master is 0x23000F00 and the slave is
         // 0x2300010A.
         m_MasDeviceNumber = UInt32.Parse((MasterDevNum+SlaveDevNum+"f00"),System.Globalization.NumberStyles.HexNumber);
         m_SlvDeviceNumber = UInt32.Parse((MasterDevNum+SlaveDevNum+RingNum+Number),System.Globalization.NumberStyles.HexNumber);
         // The returned collection is always empty.
         TreeView DeviceTree = new TreeView();
         
         return DeviceTree.Nodes;
         
      }
      #endregion


   }
}

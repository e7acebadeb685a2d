/*
 * Turns a backslash-separated device path into hex device numbers stored in shared static fields.
 * GetTreeNodes reads the board model and device number from segment 1, and the ring and axis
 * numbers from segments 2 and 3. Callers read m_DeviceNumber, m_MasDeviceNumber and m_RingNumber
 * after the call. The returned collection comes from a new, empty TreeView.
 */
using System;
using System.Windows.Forms;
namespace BRILATIA221X
{
	public class BaseClass	{
		public static UInt32 m_DeviceNumber;				// device name
		public static UInt32 m_MasDeviceNumber;				// master device name
		public static UInt16 m_RingNumber;					// ring number (for brilatia2020 only)
		public BaseClass()
		  {
		   
		  }
	   	public TreeNodeCollection GetTreeNodes(string DeviceFullPath)
		  {
			   
			  string[] parts=null;
			  string[] axisParts=null;
			  string delStr="\\";
			  char[] delCh=delStr.ToCharArray();
			  // Index 0 is the text before the first backslash, so the path needs at least four
			  // segments.
			  string[] pathParts=DeviceFullPath.Split(delCh);
			  string Device= pathParts[1],RingNo=pathParts[2],Axis=pathParts[3];
              string bBoardStr = "";
              string mDeviceNumber = "";				// master device name
			  string mRingNo="";
			  string mAxisNo="";
			  
			  int iRight = Device.IndexOf("(");
			  // The four characters just before the first "(" give the board model, and Substring
			  // throws if "(" sits at an index below 4.
			  string mBoardModel = Device.Substring(iRight - 4, 4);
			  parts = null;
			  switch (mBoardModel)
				  {
				// when mBoardModel="2050" mean device is bBoard.   
				case "2050":				   
					bBoardStr ="23";
					mDeviceNumber = "000";
					break;
				// when mBoardModel="3202" mean device is B-Board.
				case "3202":				   
					bBoardStr ="24";
					delStr="B)";
					delCh=delStr.ToCharArray();
					parts=Device.Split(delCh);
					mDeviceNumber=parts[1].PadLeft(3, '0');
					break;
				// when mBoardModel="5202" mean device is S-Board.
				case "5202":				   
					bBoardStr ="00";
					delStr="S)";
					delCh=delStr.ToCharArray();
					parts=Device.Split(delCh);																   
					mDeviceNumber=parts[1].PadLeft(3, '0');
					break;
				}

			  delStr="()";
			  delCh=delStr.ToCharArray();
			  parts=RingNo.Split(delCh);
			  mRingNo=parts[1];	// for ring number(as 0, 1, 2, ...)

			  delStr="()";
			  delCh=delStr.ToCharArray();
			  axisParts=Axis.Split(delCh);
			  mAxisNo=axisParts[1];					// for axis number(as 0, 1, 2, ...)

			  UInt32 axisNumber=Convert.ToUInt32(mAxisNo);
			  // The axis is rewritten as two hex digits, so "10" becomes "0A".
			  mAxisNo=String.Format("{0:X}", axisNumber);
			  mAxisNo = mAxisNo.PadLeft(2, '0');
			  m_RingNumber=Convert.ToUInt16(mRingNo);
			  m_MasDeviceNumber = UInt32.Parse(bBoardStr + mDeviceNumber + "f00", System.Globalization.NumberStyles.HexNumber);
			  // For example, prefix "24", device "003", ring "1" and axis "0A" give "2400310A",
			  // which is parsed as hexadecimal. Models with no matching case leave the prefix and
			  // device empty.
			  m_DeviceNumber = UInt32.Parse(bBoardStr + mDeviceNumber + mRingNo + mAxisNo, System.Globalization.NumberStyles.HexNumber);             			  			  		
			  
			  return new TreeView().Nodes;	 
		   
		  }
	}
}

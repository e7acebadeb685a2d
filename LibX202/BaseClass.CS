using System;
using System.Windows.Forms;
using AdvRefFunc;
//-----------------------------------------------------
namespace LibX202
{
	/// <summary>
	/// BaseClass 的摘要描述。
	/// </summary>
	public class BaseClass
	{
		//DeviceObject for Master Device
		public static CDeviceObject MasDevObject = null;
		public static uint MasDevHandle=0;
		/// <summary>
		/// 取得組件名稱
		/// </summary>
		public string GetTargetAssemble(string DeviceFullPath)
		{		
			string[] DevicePath=null;	
			string Param="\\";
			char[] Separator;

			Separator=Param.ToCharArray();						
			DevicePath=DeviceFullPath.Split(Separator);//Segment tags
			switch(DevicePath.Length)
			{
				case 2://MDevice
					return("LibX202");
				case 3://Ring				
					return("");
				case 4://Slave
					int SlavePosition=DevicePath[3].IndexOf("(");
					string SlaveTypeName=DevicePath[3].Substring(0,SlavePosition);
					if(SlaveTypeName=="BRILATIA2752" || SlaveTypeName=="BRILATIA2754" || SlaveTypeName=="BRILATIA2756" || SlaveTypeName=="BRILATIA2730")
						SlaveTypeName="BRILATIA275X";//BRILATIA27 club
					if(SlaveTypeName.StartsWith("BRILATIA221"))	SlaveTypeName="BRILATIA221X";//BRILATIA221 club
					return(SlaveTypeName);
				default:
					return("");
			}
		}//End GetTargetAssemble()

	//-----------------Get the Device Node of TreeView of all Master supported by Core Function Library
		public TreeNodeCollection GetTreeNodes(string DeviceFullPath)
		{	
			TreeView tmpTrvDevice=new TreeView();
			string[] DevicePath = null;
			string Param="\\";
			char[] Separator=Param.ToCharArray();
			string BoardTypeID, SlaveList;
			string[] cSlaveList=new string[64];
			ushort SlaveCount = 0;
			uint DeviceNumber=0;
			string strAddrSlot="";			
			int _Position;
			string strBoardNumber, strDeviceName;

			try
			{			
				DevicePath=DeviceFullPath.Split(Separator);//Segment tags

				switch(DevicePath.Length)
				{
					case 2://只包含Board Name
						BoardTypeID = "0"; 
						cSlaveList=new string[64];//最多可連接64軸
						SlaveCount=0; 
						DeviceNumber=0;
						strAddrSlot="";						
						DevicePath=null;
						Param="\\";
						Separator=Param.ToCharArray();
						DevicePath=DeviceFullPath.Split(Separator);//Segment tags
						_Position=DevicePath[1].IndexOf("(");
						strBoardNumber=DevicePath[1].Substring(_Position-4,4);
						strDeviceName=DevicePath[1];						  
						DevicePath=null;
						switch(strBoardNumber)
						{
							case "3202"://X202-LT:								
								BoardTypeID="24";
								Param="B)";
								Separator=Param.ToCharArray();
								DevicePath=strDeviceName.Split(Separator);//Segment tags
								strAddrSlot=DevicePath[1].PadLeft(3,'0');
								DeviceNumber=uint.Parse("24"+strAddrSlot+"F00",System.Globalization.NumberStyles.HexNumber);									
								break;
							case "5202"://X202-PC:								
								BoardTypeID="00";
								Param="S)";
								Separator=Param.ToCharArray();
								DevicePath=strDeviceName.Split(Separator);//Segment tags
								strAddrSlot=DevicePath[1].PadLeft(3,'0');
								DeviceNumber=uint.Parse("00"+strAddrSlot+"F00",System.Globalization.NumberStyles.HexNumber);									
								break;
						}

						MasDevObject= new CDeviceObject(DeviceNumber);
						if(!MasDevObject.DeviceOpen())//Open the Device
						{
							goto default;
						}

						for (ushort i=0;i<2;i++)
						{								
							MasDevObject.MasOpera_StopRing(i);//Stop pulse signal	
							if(!MasDevObject.MasOpera_StartRing(i))//Start pulse signal
							{									
								break;
							}
							else
							{									
								MasDevObject.MasOpera_StopRing(i);
							}

							cSlaveList=GetSlaveList(BoardTypeID,strAddrSlot,i.ToString(),ref SlaveCount);							
							TreeNode RingNode=new TreeNode("Ring(" +i.ToString() + ")");
							RingNode.ImageIndex=11;
							RingNode.SelectedImageIndex=12;
							for( int j=0; j < SlaveCount; j++ )
							{
								TreeNode SlaveNode=new TreeNode(cSlaveList[j].ToString());
								SlaveNode.ImageIndex=13;
								SlaveNode.SelectedImageIndex=14;
								RingNode.Nodes.Add(SlaveNode);
							}
							tmpTrvDevice.Nodes.Add(RingNode);

						}					
						return(tmpTrvDevice.Nodes);
					case 3:
					case 4:
					default:
						break;
				}//End switch(DevicePath.Length)
			}//End Try
			catch (Exception Ex)
			{
			   System.Windows.Forms.MessageBox.Show(Ex.Message);
			}				
	    	return tmpTrvDevice.Nodes;
		}//End GetTreeNodes()

	//-----------------Get the Device Node of TreeView of all Master supported by Core Function Library
		public TreeNodeCollection GetTreeNodes_ImgIdx(string DeviceFullPath,int[] ImageIndex)
		{	
			TreeView tmpTrvDevice=new TreeView();
			string[] DevicePath = null;
			string Param="\\";
			char[] Separator=Param.ToCharArray();
			string BoardTypeID, SlaveList;
			string[] cSlaveList=new string[64];
			ushort SlaveCount = 0;
			uint DeviceNumber=0;
			string strAddrSlot="";			
			int _Position;
			string strBoardNumber, strDeviceName;

			try
			{			
				DevicePath=DeviceFullPath.Split(Separator);//Segment tags

				switch(DevicePath.Length)
				{
					case 2://只包含Board Name
						BoardTypeID = "0"; 
						cSlaveList=new string[64];//最多可連接64軸
						SlaveCount=0; 
						DeviceNumber=0;
						strAddrSlot="";						
						DevicePath=null;
						Param="\\";
						Separator=Param.ToCharArray();
						DevicePath=DeviceFullPath.Split(Separator);//Segment tags
						_Position=DevicePath[1].IndexOf("(");
						strBoardNumber=DevicePath[1].Substring(_Position-4,4);
						strDeviceName=DevicePath[1];						  
						DevicePath=null;
						switch(strBoardNumber)
						{
							case "3202"://X202-LT:								
								BoardTypeID="24";
								Param="B)";
								Separator=Param.ToCharArray();
								DevicePath=strDeviceName.Split(Separator);//Segment tags
								strAddrSlot=DevicePath[1].PadLeft(3,'0');
								DeviceNumber=uint.Parse("24"+strAddrSlot+"F00",System.Globalization.NumberStyles.HexNumber);									
								break;
							case "5202"://X202-PC:								
								BoardTypeID="00";
								Param="S)";
								Separator=Param.ToCharArray();
								DevicePath=strDeviceName.Split(Separator);//Segment tags
								strAddrSlot=DevicePath[1].PadLeft(3,'0');
								DeviceNumber=uint.Parse("00"+strAddrSlot+"F00",System.Globalization.NumberStyles.HexNumber);									
								break;
						}

						MasDevObject= new CDeviceObject(DeviceNumber);
						if(!MasDevObject.DeviceOpen())//Open the Device
						{
							goto default;
						}

						for (ushort i=0;i<2;i++)
						{								
							MasDevObject.MasOpera_StopRing(i);//Stop pulse signal	
							if(!MasDevObject.MasOpera_StartRing(i))//Start pulse signal
							{									
								break;
							}
							else
							{									
								MasDevObject.MasOpera_StopRing(i);
							}

							cSlaveList=GetSlaveList(BoardTypeID,strAddrSlot,i.ToString(),ref SlaveCount);							
							TreeNode RingNode=new TreeNode("Ring(" +i.ToString() + ")");							
							RingNode.ImageIndex=ImageIndex[0];//11
							RingNode.SelectedImageIndex=ImageIndex[1];//12
							for( int j=0; j < SlaveCount; j++ )
							{
								TreeNode SlaveNode=new TreeNode(cSlaveList[j].ToString());							
								SlaveNode.ImageIndex=ImageIndex[2];//13
								SlaveNode.SelectedImageIndex=ImageIndex[3];//14
								RingNode.Nodes.Add(SlaveNode);
							}
							tmpTrvDevice.Nodes.Add(RingNode);

						}					
						return(tmpTrvDevice.Nodes);
					case 3:
					case 4:
					default:
					break;
				}//End switch(DevicePath.Length)
			}//End Try
			catch (Exception Ex)
			{
			   System.Windows.Forms.MessageBox.Show(Ex.Message);
			}				
			return tmpTrvDevice.Nodes;		

		}//End GetTreeNodes_ImgIdx()
		//-----------------Get the slave nodes(device name) list connected with the Master 
		/// <summary>
		/// 找到符合此Master所建之Slave，並將之加入List中
		/// </summary>
		public string[] GetSlaveList(string MasterTypeID,string AddrSlot,string RingNum,ref ushort SlaveCount)
		{
			string MotionRootKey="System\\CurrentControlSet\\Services\\AdvMotion\\";
			string[] MotionDeviceList=new string[255];
			string[] SlaveList=new string[64];	
			uint HKEYLocalMachine=0x80000002;

			MotionDeviceList = Registry.GetSubKeyList(HKEYLocalMachine,MotionRootKey);
			SlaveCount=0;
			//開始搜尋制定的板卡(Ring0 or Ring1)，支援最多64軸
			string TrimFactor,CurrentDevName,SlaveNumber,SlaveAddress;
			foreach(string DevKeyName in MotionDeviceList)
			{
				if(DevKeyName==null)//table結尾
					break;				

				TrimFactor= "Dev#";
				CurrentDevName="";
				SlaveNumber="";
				SlaveAddress="";				
				SlaveAddress=DevKeyName.Trim(TrimFactor.ToCharArray());
				SlaveAddress=SlaveAddress.Substring(0,8);//取出匯流排位址
				
				if((SlaveAddress.Substring(0,2)==MasterTypeID)&&(SlaveAddress.Substring(2,3)==AddrSlot)&&(SlaveAddress.Substring(5,1)==RingNum))
				{
					CurrentDevName=Registry.GetString(HKEYLocalMachine,MotionRootKey+DevKeyName,"DevName");				
					SlaveNumber=SlaveAddress.Substring(SlaveAddress.Length-2,2);

					uint iSlave=uint.Parse(SlaveNumber,System.Globalization.NumberStyles.HexNumber);
					SlaveList[SlaveCount]=CurrentDevName.Substring(0,CurrentDevName.Length-1)+"("+iSlave+")";
					SlaveCount=(ushort)(SlaveCount+1);
				}				
			}//Search one by one

			return SlaveList;		
		}//End GetSlaveList
	}//End BaseClass
}//End Namespace

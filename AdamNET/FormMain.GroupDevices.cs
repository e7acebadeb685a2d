/*
 * Handles the devices listed under a user-defined group in the tree: adding, editing, reordering
 * and diagnosing them. Each group node's text names a table in dsUserDfd, and each device node's
 * Index within that group is used as its row index, so the tree and the table must change
 * together. Dialogs supply the values; the code then writes a DataRow and sets the node's text and
 * icon pair. Every method works from m_SelectNode_RMouse, which must already hold the
 * right-clicked node, and edits set m_bDataSetChanged.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using Advantech.Common;
using Advantech.Adam;
using Advantech.AdamForm;
using Advantech.ApaxForm;

namespace AdamNET
{
	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{		
		#region "Processes"
		#region "Add Device"
		/// <summary>
		/// Opens FormNewDeviceAdam centred over the main form and, only if the dialog reports
		/// bAddDevice, appends a device node under the right-clicked group node and a matching row
		/// to that group's table.
		/// </summary>
		private void newAdamDevice()
		{
			string tableName="";
			// The right-clicked node here is the group itself, so its text must equal a table name
			// in dsUserDfd.
			tableName=this.m_SelectNode_RMouse.Text;

            FormNewDeviceAdam frmNewDevice = new FormNewDeviceAdam();
			// Centres the dialog: with the form at Top 100 and Height 600 and a 400-high dialog,
			// Top becomes 100 + (600 - 400) / 2 = 200.
			frmNewDevice.Top=this.Top+(this.Height-frmNewDevice.Height)/2;
			frmNewDevice.Left=this.Left+(this.Width-frmNewDevice.Width)/2;

            //Dialog
			frmNewDevice.ShowDialog();

			if(frmNewDevice.bAddDevice)
			{
				TreeNode deviceNode=null;
				DataRow newRow;

				// Copies every dialog result into locals before the tree and the table are
				// touched.
				AdamType t_AdamType=frmNewDevice.m_AdamType;
				string t_Title=frmNewDevice.m_Title;
				string t_ModuleType=frmNewDevice.m_ModuleType;
				string t_IP=frmNewDevice.m_IP;
				Int32 t_Timeout0=frmNewDevice.m_Timeout0;
				Int32 t_Timeout1=frmNewDevice.m_Timeout1;
				Int32 t_Timeout2=frmNewDevice.m_Timeout2;
				Int32 t_Timeout3=frmNewDevice.m_Timeout3;
				string t_Password=frmNewDevice.m_Password;
				Int32 t_ComPort=frmNewDevice.m_ComPort;
				Int32 t_Address=frmNewDevice.m_Address;
				Advantech.Common.Baudrate t_Baudrate=frmNewDevice.m_Baudrate;
				Advantech.Common.Parity t_Parity=frmNewDevice.m_Parity;
				Advantech.Common.Databits t_Databits=frmNewDevice.m_Databits;
				Advantech.Common.Stopbits t_Stopbits=frmNewDevice.m_Stopbits;
				string t_Protocol=frmNewDevice.m_Protocol;

				deviceNode=this.m_SelectNode_RMouse;


				// BeginUpdate holds back redrawing until the EndUpdate after the node is added.
				treeView1.BeginUpdate();

				// Serial types (Adam4000, Adam5000) are labelled by COM port and title, network
				// types by IP and title; for example, COM port 1 and title Adam-4050 give
				// "COM1-[Adam-4050]". MODBUS serial devices get their own icon pair, and
				// DiagnoseTheDevice later reuses these same pairs to show status.
				switch(t_AdamType)
				{
					case AdamType.Adam4000:
						deviceNode= new TreeNode("COM"+t_ComPort+"-["+t_Title+"]");///////////// "COM1-[Adam-4050]"
						if(t_Protocol=="MODBUS")
						{
							deviceNode.ImageIndex=16;
							deviceNode.SelectedImageIndex=17;
						}
						else
						{
							deviceNode.ImageIndex=8;
							deviceNode.SelectedImageIndex=9;
						}
						break;
					case AdamType.Adam5000:
						deviceNode= new TreeNode("COM"+t_ComPort+"-["+t_Title+"]");///////////// "COM1-[Adam-5080]"
						if(t_Protocol=="MODBUS")
						{
							deviceNode.ImageIndex=36;
							deviceNode.SelectedImageIndex=37;
						}
						else
						{
							deviceNode.ImageIndex=10;
							deviceNode.SelectedImageIndex=11;
						}
						break;
					case AdamType.Adam6000:
						deviceNode= new TreeNode(t_IP+"-["+t_Title+"]");
						deviceNode.ImageIndex=8;
						deviceNode.SelectedImageIndex=9;
						break;
					case AdamType.Adam6KWin:
						deviceNode= new TreeNode(t_IP+"-["+t_Title+"]");
						deviceNode.ImageIndex=20;
						deviceNode.SelectedImageIndex=21;
						break;
				}
				
				// The node is appended last and the row is appended last too, which keeps the
				// node's Index equal to its row index.
				this.m_SelectNode_RMouse.Nodes.Add(deviceNode);
				this.m_SelectNode_RMouse.Expand();
				treeView1.EndUpdate();

				// Columns are filled by position 0 to 16; ModifyTheDevice_Adam and
				// SortDeviceUpDown address the same values by name (AdamType through Protocol,
				// then Buffer), so the table's column order must match this sequence.
				newRow = dsUserDfd.Tables[tableName].NewRow();

				newRow[dsUserDfd.Tables[tableName].Columns[0]]=t_AdamType.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[1]]=t_Title.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[2]]=t_ModuleType.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[3]]=t_IP.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[4]]=t_Timeout0.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[5]]=t_Timeout1.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[6]]=t_Timeout2.ToString();			
				newRow[dsUserDfd.Tables[tableName].Columns[7]]=t_Timeout3.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[8]]=t_Password.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[9]]=t_ComPort.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[10]]=t_Address.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[11]]=t_Baudrate.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[12]]=t_Parity.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[13]]=t_Databits.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[14]]=t_Stopbits.ToString();
				newRow[dsUserDfd.Tables[tableName].Columns[15]]=t_Protocol.ToString();

				// The Buffer column starts as the "BUFFnull" marker; editing a device resets it to
				// the same marker.
				newRow[dsUserDfd.Tables[tableName].Columns[16]]="BUFFnull";

				dsUserDfd.Tables[tableName].Rows.Add(newRow);

				// Refreshes the display for the group node, then marks the data set as changed.
				this.treeViewAfterSelect(this.m_SelectNode_RMouse);

				this.m_bDataSetChanged=true;	
			}
			// The dialog is disposed whether or not a device was added.
			frmNewDevice.Dispose();
			frmNewDevice=null;
		}

		#endregion

		#region "Add Devices To the Group"
		/// <summary>
		/// With DoType 0 the right-clicked node first becomes the selection; any other value uses
		/// whatever node is already selected. The add dialog opens only when that node has children
		/// and its icon matches one of the checked cases.
		/// </summary>
		private void AddDevicesToGroup(Int32 DoType)
		{
			if(DoType==0)
			{
				treeView1.SelectedNode = this.m_SelectNode_RMouse;
			}
			// A node with no children gets only the information message, asking the user to search
			// for devices first.
			if(treeView1.SelectedNode.Nodes.Count>0)
			{
				//For Apax
				if(treeView1.SelectedNode.ImageIndex==2)
				{
					// COM# 
					Int32 selectedComIndex = (Int32)treeView1.SelectedNode.Tag;
                    //Dialog
					FormAddDevicesToGroup frmAddDevicesToGroup = new FormAddDevicesToGroup(ref this.treeView1, ref this.dsUserDfd, ref this.comSet[selectedComIndex]);
					// Centres the dialog over the main form the same way newAdamDevice does.
					frmAddDevicesToGroup.Top=this.Top+(this.Height-frmAddDevicesToGroup.Height)/2;
					frmAddDevicesToGroup.Left=this.Left+(this.Width-frmAddDevicesToGroup.Width)/2;

                    //Show Dialog
					frmAddDevicesToGroup.ShowDialog();
					frmAddDevicesToGroup.Dispose();
					frmAddDevicesToGroup=null;
				}
				//For Adam
				else if((treeView1.SelectedNode.ImageIndex==4)|(treeView1.SelectedNode.ImageIndex==6))
				{
					// The Adam branch needs the selected node's parent to have image index 1;
					// otherwise no dialog opens.
					if(treeView1.SelectedNode.Parent.ImageIndex==1)
					{
						//Dialog
						FormAddDevicesToGroup frmAddDevicesToGroup = new FormAddDevicesToGroup(ref this.treeView1, ref this.dsUserDfd, ref this.m_iTimeout, ref adamList);
						frmAddDevicesToGroup.Top=this.Top+(this.Height-frmAddDevicesToGroup.Height)/2;
						frmAddDevicesToGroup.Left=this.Left+(this.Width-frmAddDevicesToGroup.Width)/2;

						//Show Dialog
						frmAddDevicesToGroup.ShowDialog();
						frmAddDevicesToGroup.Dispose();
						frmAddDevicesToGroup=null;
					}
				}

				// Set whenever the selected node had children, even if neither branch opened a
				// dialog.
				this.m_bDataSetChanged=true;
			}
			else
			{
				MessageBox.Show("Please search devices first or make sure the device connection.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}
		#endregion

		#region "Modify the Device(Adam)"
		/// <summary>
		/// Fetches the device's row through the parent group's text and the node's Index, hands it
		/// by reference to FormNewDeviceAdam to pre-fill the fields and, on confirmation, writes
		/// every field back by column name and relabels the node.
		/// </summary>
		private void ModifyTheDevice_Adam()
		{
			string tableName=this.m_SelectNode_RMouse.Parent.Text;
			Int32 rowIndex=this.m_SelectNode_RMouse.Index;
			DataRow newRow = dsUserDfd.Tables[tableName].Rows[rowIndex];

            //Dialog
            FormNewDeviceAdam frmNewDevice = new FormNewDeviceAdam(ref newRow);
			frmNewDevice.Top=this.Top+(this.Height-frmNewDevice.Height)/2;
			frmNewDevice.Left=this.Left+(this.Width-frmNewDevice.Width)/2;
			
			frmNewDevice.ShowDialog();
			Boolean m_bModify = frmNewDevice.bAddDevice;
			// Read again from the same node after the dialog closes and used for every write
			// below.
			string t_tableName=this.m_SelectNode_RMouse.Parent.Text;
			Int32 t_rowIndex=this.m_SelectNode_RMouse.Index;

			if(m_bModify)
			{
				AdamType t_AdamType=frmNewDevice.m_AdamType;
				string t_Title=frmNewDevice.m_Title;
				string t_ModuleType=frmNewDevice.m_ModuleType;
				string t_IP=frmNewDevice.m_IP;
				Int32 t_Timeout0=frmNewDevice.m_Timeout0;
				Int32 t_Timeout1=frmNewDevice.m_Timeout1;
				Int32 t_Timeout2=frmNewDevice.m_Timeout2;
				Int32 t_Timeout3=frmNewDevice.m_Timeout3;
				string t_Password=frmNewDevice.m_Password;
				Int32 t_ComPort=frmNewDevice.m_ComPort;
				Int32 t_Address=frmNewDevice.m_Address;
				Advantech.Common.Baudrate t_Baudrate=frmNewDevice.m_Baudrate;
				Advantech.Common.Parity t_Parity=frmNewDevice.m_Parity;
				Advantech.Common.Databits t_Databits=frmNewDevice.m_Databits;
				Advantech.Common.Stopbits t_Stopbits=frmNewDevice.m_Stopbits;
				string t_Protocol=frmNewDevice.m_Protocol;

				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["AdamType"]=t_AdamType.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Title"]=t_Title.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["ModuleType"]=t_ModuleType.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["IP"]=t_IP.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Timeout0"]=t_Timeout0.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Timeout1"]=t_Timeout1.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Timeout2"]=t_Timeout2.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Timeout3"]=t_Timeout3.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Password"]=t_Password.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["ComPort"]=t_ComPort.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Address"]=t_Address.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Baudrate"]=t_Baudrate.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Parity"]=t_Parity.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Databits"]=t_Databits.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Stopbits"]=t_Stopbits.ToString();	
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Protocol"]=t_Protocol.ToString();	

				// The Buffer value is replaced by the same marker a new device row gets.
				dsUserDfd.Tables[t_tableName].Rows[t_rowIndex]["Buffer"]="BUFFnull";

				// Text and icon pairs follow the same rules as newAdamDevice, so an edited node
				// looks just like a newly added one.
				switch(t_AdamType)
				{
					case AdamType.Adam4000:
						this.m_SelectNode_RMouse.Text="COM"+t_ComPort+"-["+t_Title+"]";
						if(t_Protocol=="MODBUS")
						{
							this.m_SelectNode_RMouse.ImageIndex=16;
							this.m_SelectNode_RMouse.SelectedImageIndex=17;
						}
						else
						{
							this.m_SelectNode_RMouse.ImageIndex=8;
							this.m_SelectNode_RMouse.SelectedImageIndex=9;
						}
						break;
					case AdamType.Adam5000:
						this.m_SelectNode_RMouse.Text="COM"+t_ComPort+"-["+t_Title+"]";
						if(t_Protocol=="MODBUS")
						{
							this.m_SelectNode_RMouse.ImageIndex=36;
							this.m_SelectNode_RMouse.SelectedImageIndex=37;
						}
						else
						{
							this.m_SelectNode_RMouse.ImageIndex=10;
							this.m_SelectNode_RMouse.SelectedImageIndex=11;
						}
						break;
					case AdamType.Adam6000:
						this.m_SelectNode_RMouse.Text=t_IP+"-["+t_Title+"]";
						this.m_SelectNode_RMouse.ImageIndex=8;
						this.m_SelectNode_RMouse.SelectedImageIndex=9;
						break;
					case AdamType.Adam6KWin:
						this.m_SelectNode_RMouse.Text=t_IP+"-["+t_Title+"]";
						this.m_SelectNode_RMouse.ImageIndex=20;
						this.m_SelectNode_RMouse.SelectedImageIndex=21;
						break;
				}
				frmNewDevice.Dispose();
				frmNewDevice=null;

				// Forces a repaint, then refreshes the view for treeView1.SelectedNode, which need
				// not be the edited node.
				this.Update();
				this.treeViewAfterSelect(treeView1.SelectedNode);

				this.m_bDataSetChanged=true;
			}
			else
				frmNewDevice.Dispose();
		}
		#endregion

		#region "Sort Devices"
		/// <summary>
		/// Swaps i_Node with its previous sibling when bTupFdown is true, or with its next sibling
		/// when false, in both the table rows and the node text and icons. A neighbour must exist
		/// in that direction, or the Nodes indexer throws ArgumentOutOfRangeException.
		/// </summary>
		private void SortDeviceUpDown(TreeNode i_Node,bool bTupFdown)
		{
			// Selecting the right-clicked node's parent makes SelectedNode.Nodes the sibling list
			// that nextNode is taken from, so i_Node should share that parent.
			treeView1.SelectedNode=this.m_SelectNode_RMouse.Parent;

			Int32 j;

			string t_tableName=i_Node.Parent.Text;
			string AdamType,Title,ModuleType,IP,Timeout0,Timeout1,Timeout2,Timeout3,Password,ComPort,Address,Baudrate,Parity,Databits,Stopbits,Protocol;
			string TUPFDOWN_Buffer;

			TreeNode swapNode= new TreeNode();
			TreeNode nextNode;

			if(bTupFdown)//bTup=1
			{
				nextNode=treeView1.SelectedNode.Nodes[i_Node.Index-1];
			}
			else
			{
				nextNode=treeView1.SelectedNode.Nodes[i_Node.Index+1];
			}

			// Child nodes of both devices are removed, since only the rows and labels are swapped
			// and any subtree would otherwise stay under the other device.
			i_Node.Nodes.Clear();
			nextNode.Nodes.Clear();

			// For nodes with icon 26, only Title, IP, Password and Buffer are saved. The
			// neighbour's whole row is then copied into i_Node's row, and just those four values
			// are written back to the neighbour; every other column ends up equal in both rows.
			// Only the node text is swapped, and the icons stay in place.
			if(i_Node.ImageIndex==26)
			{
				Title=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Title"].ToString();
				IP=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["IP"].ToString();
				Password=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Password"].ToString();

				TUPFDOWN_Buffer=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Buffer"].ToString();

				// Copies the neighbour's row column by column, by position, over i_Node's row.
				for(j=0; j<dsUserDfd.Tables[t_tableName].Columns.Count;j++)
				{
					dsUserDfd.Tables[t_tableName].Rows[i_Node.Index][j]=dsUserDfd.Tables[t_tableName].Rows[nextNode.Index][j];
				}
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Title"]=Title;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["IP"]=IP;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Password"]=Password;

				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Buffer"]=TUPFDOWN_Buffer;

				//switch Node
				treeView1.BeginUpdate();

				swapNode.Text=i_Node.Text;

				i_Node.Text=nextNode.Text;
				nextNode.Text=swapNode.Text;

				treeView1.EndUpdate();
			}
			else
			{
				// Every named column plus Buffer is saved first, so that after the neighbour's row
				// is copied over this row, the saved values can be written back to the neighbour,
				// completing a full swap. Any column outside these seventeen would be copied but
				// not swapped.
				AdamType=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["AdamType"].ToString();
				Title=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Title"].ToString();
				ModuleType=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["ModuleType"].ToString();
				IP=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["IP"].ToString();
				Timeout0=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Timeout0"].ToString();
				Timeout1=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Timeout1"].ToString();
				Timeout2=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Timeout2"].ToString();
				Timeout3=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Timeout3"].ToString();
				Password=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Password"].ToString();
				ComPort=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["ComPort"].ToString();
				Address=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Address"].ToString();
				Baudrate=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Baudrate"].ToString();
				Parity=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Parity"].ToString();
				Databits=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Databits"].ToString();
				Stopbits=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Stopbits"].ToString();
				Protocol=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Protocol"].ToString();

				TUPFDOWN_Buffer=dsUserDfd.Tables[t_tableName].Rows[i_Node.Index]["Buffer"].ToString();

				for( j=0; j<dsUserDfd.Tables[t_tableName].Columns.Count;j++)
				{
					dsUserDfd.Tables[t_tableName].Rows[i_Node.Index][j]=dsUserDfd.Tables[t_tableName].Rows[nextNode.Index][j];
				}

				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["AdamType"]=AdamType;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Title"]=Title;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["ModuleType"]=ModuleType;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["IP"]=IP;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Timeout0"]=Timeout0;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Timeout1"]=Timeout1;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Timeout2"]=Timeout2;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Timeout3"]=Timeout3;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Password"]=Password;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["ComPort"]=ComPort;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Address"]=Address;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Baudrate"]=Baudrate;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Parity"]=Parity;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Databits"]=Databits;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Stopbits"]=Stopbits;
				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Protocol"]=Protocol;

				dsUserDfd.Tables[t_tableName].Rows[nextNode.Index]["Buffer"]=TUPFDOWN_Buffer;

				//switch Node
				treeView1.BeginUpdate();

				// swapNode is only a holder for text and both image indices during the three-way
				// exchange.
				swapNode.Text=i_Node.Text;
				swapNode.ImageIndex=i_Node.ImageIndex;
				swapNode.SelectedImageIndex=i_Node.SelectedImageIndex;

				i_Node.Text=nextNode.Text;
				i_Node.ImageIndex=nextNode.ImageIndex;
				i_Node.SelectedImageIndex=nextNode.SelectedImageIndex;

				nextNode.Text=swapNode.Text;
				nextNode.ImageIndex=swapNode.ImageIndex;
				nextNode.SelectedImageIndex=swapNode.SelectedImageIndex;

				treeView1.EndUpdate();
	            // If the group information window is open, its list is rebuilt so it shows the new
	            // order.
	            if (frmGroupInformation != null)
	            {
	                frmGroupInformation.InitialViewList();
	            }
			}
			this.m_bDataSetChanged=true;
		}

		#endregion
		#region "Diagnose and Check Connection"
		/// <summary>
		/// Checks that the right-clicked device answers and is the stored module type, shows a
		/// message and recolours its icon: a status pair on success, 30/31 on any failure, in which
		/// case its child nodes are cleared. Serial devices are probed over a COM port, either by
		/// MODBUS register reads or by an ASCII module-name query; all other types are probed over
		/// TCP. The port or socket is closed afterwards and the view refreshed.
		/// </summary>
		private void DiagnoseTheDevice()
		{
			treeView1.SelectedNode = this.m_SelectNode_RMouse;

			Int32 t_ComPort,t_Address;
			string szAdamType,t_Protocol;
			string result="", m_Name="";
			// Starting values passed by reference to GetCOMsetting along with the device row.
			Int32 wTimeout=500, rTimeout=500;
			Baudrate Parameter_Baudrate = Baudrate.bps9600;
			Databits Parameter_Databits = Databits.eight;
			Parity Parameter_Parity = Parity.none;
			Stopbits Parameter_Stopbits = Stopbits.one;

			// adamCom and adamUDP are shared form fields, so any open connection is closed before
			// this method reuses them.
			if(adamCom!=null)
			{
				adamCom.CloseComPort();
				adamCom=null;
			}
			if(adamUDP!=null)
			{
				adamUDP.Disconnect();
				adamUDP=null;
			}

			Adam4000Type m_4000Type;
			AdamType m_ModuleType;
			Int32 cT,wT,rT;
			string ip;
            
            DataRow deviceRow = dsUserDfd.Tables[treeView1.SelectedNode.Parent.Text].Rows[treeView1.SelectedNode.Index];
			szAdamType = deviceRow["AdamType"].ToString();
			t_Protocol=deviceRow["Protocol"].ToString();

			// Only Adam4000 and Adam5000 take the serial path; every other stored type is treated
			// as a network device.
			if(((szAdamType=="Adam4000")||(szAdamType=="Adam5000")))
			{
				// Convert.ToInt32 throws FormatException if the stored ComPort or Address text is
				// not numeric.
				t_ComPort=System.Convert.ToInt32(deviceRow["ComPort"].ToString());
				t_Address=System.Convert.ToInt32(deviceRow["Address"].ToString());

				adamCom = new AdamCom(t_ComPort);

				if(adamCom.OpenComPort())
				{
                    GetCOMsetting(ref wTimeout, ref rTimeout, ref Parameter_Baudrate, ref Parameter_Databits, ref Parameter_Parity, ref Parameter_Stopbits, deviceRow);

					adamCom.SetComPortState(Parameter_Baudrate,Parameter_Databits,Parameter_Parity,Parameter_Stopbits);
					adamCom.SetComPortTimeout(wTimeout,wTimeout,0,wTimeout,0);

					if(t_Protocol=="MODBUS")
					{
						byte[] resultBytes;
						Boolean m_ReadComm=false;
						// The MODBUS probe always turns checksum on and reads two registers (four
						// bytes): holding registers for Adam5000, input registers for Adam4000.
						adamCom.Checksum=true;
						if(szAdamType=="Adam5000")
							m_ReadComm=adamCom.Modbus(t_Address).ReadHoldingRegs(10001,2,out resultBytes);
						else
							m_ReadComm=adamCom.Modbus(t_Address).ReadInputRegs(211,2,out resultBytes);

						if(m_ReadComm)
						{
							// The first two bytes become four hex digits, e.g. 0x40 and 0x17 give
							// "4017".
							result=resultBytes[0].ToString("X02")+resultBytes[1].ToString("X02");
							if(szAdamType=="Adam4000")
							{
								// A nonzero third byte adds an ASCII suffix: one character if the
								// fourth byte is 0, otherwise two. For example, 0x50 then 0 turns
								// "4017" into "4017P".
								if(resultBytes[2]!=0x0)
								{
									if(resultBytes[3]==0)
										result+=Encoding.ASCII.GetString(resultBytes,2,1);
									else
										result+=Encoding.ASCII.GetString(resultBytes,2,2);
								}

								// After adding "Adam", the result must equal the enum name that
								// Get4000ModuleType_Group returns for the stored ModuleType, e.g.
								// "Adam4017P".
								m_4000Type=Get4000ModuleType_Group(deviceRow["ModuleType"].ToString());
								result="Adam"+result;
								if(result==m_4000Type.ToString())
								{
									MessageBox.Show("The connection of "+result+" is GOOD!","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									treeView1.SelectedNode.ImageIndex =16;
									treeView1.SelectedNode.SelectedImageIndex=17;
								}
								else
								{
									MessageBox.Show("Fail to connect correct module.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									treeView1.SelectedNode.ImageIndex =30;
									treeView1.SelectedNode.SelectedImageIndex=31;
									treeView1.SelectedNode.Nodes.Clear();
								}
							}
							else
							{
								// Only the codes "5485" and "500E" count as a good Adam5000 reply,
								// shown as ADAM-5000/485 and ADAM-5000E.
								if((result=="5485")||(result=="500E"))
								{
									if(result=="5485")
										result="ADAM-5000/485";
									else
										result="ADAM-5000E";
									MessageBox.Show("The connection of "+result+" is GOOD!","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									treeView1.SelectedNode.ImageIndex =36;
									treeView1.SelectedNode.SelectedImageIndex=37;
								}
								else
								{
									MessageBox.Show("Fail to connect correct module.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									treeView1.SelectedNode.ImageIndex =30;
									treeView1.SelectedNode.SelectedImageIndex=31;
									treeView1.SelectedNode.Nodes.Clear();
								}
							}
						}
						else
						{
							MessageBox.Show("Fail to connect "+szAdamType+" according to the address.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
							treeView1.SelectedNode.ImageIndex =30;
							treeView1.SelectedNode.SelectedImageIndex=31;
							treeView1.SelectedNode.Nodes.Clear();
						}
					}
					else
					{
						// The ASCII query is tried first without checksum and then with it.
						// adamCom.Checksum keeps whichever setting answered, and that choice
						// selects the success icon below.
						Boolean t_checksumDecide = false;

						adamCom.Checksum=false;
						if(adamCom.Configuration(t_Address).GetModuleName(out m_Name))
						{
							t_checksumDecide = true;
						}

						if(!t_checksumDecide)
						{
							adamCom.Checksum=true;
							if(adamCom.Configuration(t_Address).GetModuleName(out m_Name))
							{
								t_checksumDecide = true;
							}
						}

						if(t_checksumDecide)
						{
							if(szAdamType=="Adam4000")
							{
								m_4000Type=Get4000ModuleType_Group(deviceRow["ModuleType"].ToString());

								// "Adam" is added so the module name can be compared with the
								// Adam4000Type enum name.
								m_Name="Adam"+m_Name;
								if(m_Name==m_4000Type.ToString())
								{
									MessageBox.Show("The connection of "+m_Name+" is GOOD!","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									// On success a checksum-enabled Adam4000 gets icons 18/19, one
									// without checksum 8/9.
									if(adamCom.Checksum)
									{
										treeView1.SelectedNode.ImageIndex=18;
										treeView1.SelectedNode.SelectedImageIndex=19;
									}
									else
									{
										treeView1.SelectedNode.ImageIndex=8;
										treeView1.SelectedNode.SelectedImageIndex=9;
									}
								}
								else
								{
									MessageBox.Show("Fail to connect correct module.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									treeView1.SelectedNode.ImageIndex =30;
									treeView1.SelectedNode.SelectedImageIndex=31;
									treeView1.SelectedNode.Nodes.Clear();
								}
							}
							else
							{
								// An Adam5000 counts as good only if the returned name is "5000E"
								// or "5000"; it then gets 20/21 with checksum or 10/11 without.
								if((m_Name=="5000E")||(m_Name=="5000"))
								{
									MessageBox.Show("The connection of "+m_Name+" is GOOD!","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									if(adamCom.Checksum)
									{
										treeView1.SelectedNode.ImageIndex =20;
										treeView1.SelectedNode.SelectedImageIndex=21;
									}
									else
									{
										treeView1.SelectedNode.ImageIndex =10;
										treeView1.SelectedNode.SelectedImageIndex=11;
									}
								}
								else
								{
									MessageBox.Show("Fail to connect correct module.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
									treeView1.SelectedNode.ImageIndex =30;
									treeView1.SelectedNode.SelectedImageIndex=31;
									treeView1.SelectedNode.Nodes.Clear();
								}

							}
						}
						else
						{
							MessageBox.Show("Fail to connect "+szAdamType+" according to the address.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
							treeView1.SelectedNode.ImageIndex =30;
							treeView1.SelectedNode.SelectedImageIndex=31;
							treeView1.SelectedNode.Nodes.Clear();
						}
					}
				}
				else
				{
					// A port that will not open is shown as a failure like any wrong reply.
					MessageBox.Show("Fail to open COM port.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
					treeView1.SelectedNode.ImageIndex =30;
					treeView1.SelectedNode.SelectedImageIndex=31;
					treeView1.SelectedNode.Nodes.Clear();
				}
				// Reached after every serial outcome, so the COM port is released before
				// returning.
				adamCom.CloseComPort();
				adamCom=null;
			}
			else//for TCP/UDP
			{
				//ip setting
				ip=deviceRow["IP"].ToString();

				// Despite the field name, the connection below is opened with ProtocolType.Tcp.
				adamUDP = new AdamSocket();

				if(szAdamType=="Adam6000")
					m_ModuleType=AdamType.Adam6000;
				else
					m_ModuleType=AdamType.Adam6KWin;

				// Timeout0, Timeout1 and Timeout2 go to SetTimeout in that order; Timeout3 is not
				// used here.
				cT=System.Convert.ToInt32(deviceRow["Timeout0"].ToString());
				rT=System.Convert.ToInt32(deviceRow["Timeout1"].ToString());
				wT=System.Convert.ToInt32(deviceRow["Timeout2"].ToString());

				adamUDP.SetTimeout(cT,rT,wT);

				if(adamUDP.Connect(m_ModuleType,ip,ProtocolType.Tcp))
				{
					if(adamUDP.Configuration().GetModuleName(out m_Name))
					{
						// The stored ModuleType must equal "ADAM-" plus the reported name, e.g.
						// "6050" must match "ADAM-6050".
						if(deviceRow["ModuleType"].ToString()=="ADAM-"+m_Name)
						{
							MessageBox.Show("The connection of "+m_Name+" is GOOD!","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
							if(szAdamType=="Adam6000")
							{
								// Adam6000 gets 8/9 and other network types 20/21, the same pairs
								// newAdamDevice assigns.
								treeView1.SelectedNode.ImageIndex =8;
								treeView1.SelectedNode.SelectedImageIndex=9;
							}
							else
							{
								treeView1.SelectedNode.ImageIndex =20;
								treeView1.SelectedNode.SelectedImageIndex=21;
							}
						}
						else
						{
							MessageBox.Show("Fail to get correct module.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
							treeView1.SelectedNode.ImageIndex =30;
							treeView1.SelectedNode.SelectedImageIndex=31;
							treeView1.SelectedNode.Nodes.Clear();
						}
					}
					else
					{
						MessageBox.Show("Fail to get module name.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
						treeView1.SelectedNode.ImageIndex =30;
						treeView1.SelectedNode.SelectedImageIndex=31;
						treeView1.SelectedNode.Nodes.Clear();
					}
				}
				else
				{
					MessageBox.Show("Fail to connect the module.","Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
					treeView1.SelectedNode.ImageIndex =30;
					treeView1.SelectedNode.SelectedImageIndex=31;
					treeView1.SelectedNode.Nodes.Clear();
				}
				// The socket is disconnected on every TCP outcome and the field cleared.
				adamUDP.Disconnect();
				adamUDP=null;
				
			}			
			// Refreshes the view so the new status icon and any cleared children are shown.
			this.treeViewAfterSelect(treeView1.SelectedNode);

			
		}

		#endregion
		#endregion
	}
}

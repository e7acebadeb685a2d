/*
 * Handles the main form's menu and tool commands over a tree whose first two root nodes hold
 * serial ports and network adapters. The Select popup turns its items on or off from the selected
 * node's ImageIndex and its parent's. Refresh rebuilds the children of both root nodes and
 * replaces the 256-slot comSet table, which the terminal command then reads by port number. The
 * terminal and Data Stream commands branch on the selected node's position and ImageIndex: serial
 * nodes use the shared adamCom connection, and network nodes open a dialog or a panel-hosted form
 * fed from adamList or dsUserDfd. Closing the form releases open forms and clears the local system
 * data set.
 */
using System;
using AdvRefFunc;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Security;
using System.IO;
using System.Net.Sockets;
using Advantech.Common;
using Advantech.Adam;
using Advantech.Adam5550;
using Advantech.AdamForm;

namespace AdamNET
{
	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		//**********************************************************************
		//* menu[main] [Select]
		//* Edit the node property.
		//**********************************************************************
		private void menuItem3_Popup(object sender, System.EventArgs e)
		{
         // With nothing selected, only menuItem12 is disabled; every other item keeps the state
         // the previous popup left it in.
         if(treeView1.SelectedNode == null)
         {
            menuItem12.Enabled = false;
            return;
         }

         // These eleven ImageIndex values decide whether any item logic runs at all; any other
         // value disables menuItem12 and leaves the remaining items unchanged.
         if( treeView1.SelectedNode.ImageIndex == 8  ||
             treeView1.SelectedNode.ImageIndex == 10 ||

             treeView1.SelectedNode.ImageIndex == 16 ||
             treeView1.SelectedNode.ImageIndex == 18 ||

             treeView1.SelectedNode.ImageIndex == 20 ||
             treeView1.SelectedNode.ImageIndex == 25 ||

             treeView1.SelectedNode.ImageIndex == 30 ||
             treeView1.SelectedNode.ImageIndex == 23 ||

             treeView1.SelectedNode.ImageIndex == 26 ||
             treeView1.SelectedNode.ImageIndex == 28 ||

             treeView1.SelectedNode.ImageIndex == 36 )
         {
            // Parent values 2, 4 and 6 are the ones Refresh gives COM-port, adapter and "Others"
            // nodes, so a node directly under one of them disables menuItem12 and returns before
            // the other items are updated.
            if( treeView1.SelectedNode.Parent.ImageIndex == 2 ||
                  treeView1.SelectedNode.Parent.ImageIndex == 4 ||
                  treeView1.SelectedNode.Parent.ImageIndex == 6 )
            {
               menuItem12.Enabled = false;
               return;
            }
            else
            {
               menuItem12.Enabled = true;
            }

            //* Menu[Node Setting]
            if( treeView1.SelectedNode.ImageIndex == 25 ||
                treeView1.SelectedNode.ImageIndex == 23 ||
                treeView1.SelectedNode.ImageIndex == 28 )
            {
               // Only 25, 23 and 28 enable menuItem13; for example, index 8 passes the outer test
               // but disables this item.
               menuItem13.Enabled = true;
            }
            else
            {
               menuItem13.Enabled = false;
            }

            //* Menu[I/O name setting]
            if( treeView1.SelectedNode.ImageIndex == 8  ||
                treeView1.SelectedNode.ImageIndex == 10 ||

                treeView1.SelectedNode.ImageIndex == 16 ||
                treeView1.SelectedNode.ImageIndex == 18 ||

                treeView1.SelectedNode.ImageIndex == 20 ||
                treeView1.SelectedNode.ImageIndex == 25 ||

                treeView1.SelectedNode.ImageIndex == 30 ||
                treeView1.SelectedNode.ImageIndex == 26 ||

                treeView1.SelectedNode.ImageIndex == 36 )
            {
               // This is the outer set without 23 and 28, so those two indices enable menuItem13
               // but disable menuItem14.
               menuItem14.Enabled = true;
            }
            else
            {
               menuItem14.Enabled = false;
            }

            //* Menu[Initial Setting]
            menuItem15.Enabled = true;

            //* Menu[ADIOReadRef. V.S Short Code]
            if( treeView1.SelectedNode.ImageIndex == 8  ||
                treeView1.SelectedNode.ImageIndex == 10 ||

                 treeView1.SelectedNode.ImageIndex == 16 ||
                 treeView1.SelectedNode.ImageIndex == 18 ||

                 treeView1.SelectedNode.ImageIndex == 20 ||
                 treeView1.SelectedNode.ImageIndex == 30 ||

                 treeView1.SelectedNode.ImageIndex == 26 ||
                 treeView1.SelectedNode.ImageIndex == 36 )
            {
               // menuItem17 and menuItem18 share one set: the outer set without 23, 25 and 28.
               menuItem17.Enabled = true;
               menuItem18.Enabled = true;
            }
            else
            {
               menuItem17.Enabled = false;
               menuItem18.Enabled = false;
            }

            //* Menu[Rule]
            if( treeView1.SelectedNode.ImageIndex == 8  ||
                treeView1.SelectedNode.ImageIndex == 10 ||

                treeView1.SelectedNode.ImageIndex == 16 ||
                treeView1.SelectedNode.ImageIndex == 18 ||

                treeView1.SelectedNode.ImageIndex == 20 ||
                treeView1.SelectedNode.ImageIndex == 30 ||

                treeView1.SelectedNode.ImageIndex == 25 ||
                treeView1.SelectedNode.ImageIndex == 36 )
            {
               // Index 25 enables menuItem20 only when its parent has index 23; for example, a 25
               // node under a 20 node gets it disabled. Every other listed index enables it
               // unconditionally.
               if( treeView1.SelectedNode.ImageIndex == 25 )
               {
                  if( treeView1.SelectedNode.Parent.ImageIndex == 23 )
                  {
                     menuItem20.Enabled = true;
                  }
                  else
                  {
                     menuItem20.Enabled = false;
                  }
               }
               else
               {
                  menuItem20.Enabled = true;
               }
            }
            else
            {
               menuItem20.Enabled = false;
            }
         }
         else
         {
            menuItem12.Enabled = false;
         }
		}

		/// <summary>
		/// The body is empty, so this click has no effect.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
		}

      //**********************************************************************
      //* menu[main] [Refresh]
      //* Rescan the COM ports and the local network adapters.
      //**********************************************************************
      private void menuItem21_Click(object sender, System.EventArgs e)
      {
         // The selection moves to the first root node before that node's children and the second
         // root's children are cleared, so it never points at a removed node.
         treeView1.SelectedNode = treeView1.Nodes[0];
         int i, iLen;
         ComPort comPort = null;
         // The adapter summary is rebuilt from an empty string; the adapter loop below appends to
         // it.
         m_szAdapters = "";
         if( comSet != null )
         {
            comSet = null;
         }

         //* Scan COM ports
         treeView1.Nodes[0].Nodes.Clear();
         // The table is indexed directly by port number, and the scan starts at 1, so slot 0 is
         // never matched to a tree node. Each slot gets a fresh ComSetting, which discards any
         // settings made before the refresh.
         comSet = new ComSetting[256];
         for(i=0;i<256;i++)
         {
            comSet[i] = new ComSetting();
         }

         TreeNode node;
         for(i=1;i<256;i++)
         {
            comPort = new ComPort(i);
            // A port is listed if it opens or if SearchCOM accepts it. Because of short-circuit
            // evaluation, SearchCOM runs only when opening fails, and CloseComPort is called in
            // both cases.
            if( comPort.OpenComPort() || SearchCOM(i) )
            {
               comPort.CloseComPort();
               comPort = null;

               node = new TreeNode("COM" + i.ToString());
               // Tag holds the port number. ImageIndex 2 is the value that menuItem26 and
               // Fcn_Commander check to recognise a COM-port node.
               node.Tag = i;
               node.ImageIndex = 2;
               node.SelectedImageIndex = 3;
               treeView1.Nodes[0].Nodes.Add(node);
            }
         }

         //* Scan LAN
         treeView1.Nodes[1].Nodes.Clear();
         string[] szLocalAdapters;
         // If GetLocalNetwork returns false, the second root stays empty and no "Others" node is
         // added, yet the success message below is still shown.
         if( AdamSocket.GetLocalNetwork(out szLocalAdapters) )
         {
            iLen = szLocalAdapters.Length;
            for(i=0;i<iLen;i++)
            {
               // The separator goes before every entry except the first; for example, adapters "A"
               // and "B" give "A;  B".
               if( i > 0 )
               {
                  m_szAdapters += ";  ";
               }
               m_szAdapters += szLocalAdapters[i];

               node = new TreeNode(szLocalAdapters[i]);
               node.ImageIndex = 4;
               node.SelectedImageIndex = 5;
               treeView1.Nodes[1].Nodes.Add(node);
            }

            // "Others" is appended after all the adapters. Its index 6 is treated like an adapter
            // parent by menuItem3_Popup.
            node = new TreeNode("Others");
            node.ImageIndex = 6;
            node.SelectedImageIndex = 7;
            treeView1.Nodes[1].Nodes.Add(node);
         }

         // The message appears no matter how many ports or adapters were found.
         MessageBox.Show("Refresh successfully!","Information",
            MessageBoxButtons.OK,MessageBoxIcon.Information);
      }

      /// <summary>
      /// Toggles the tree's visibility; menuItem23.Checked tracks whether the tree is shown, and
      /// panelMain is resized to fill the freed or remaining width.
      /// </summary>
      private void menuItem23_Click(object sender, System.EventArgs e)
      {
         //* Show
         if( menuItem23.Checked )
         {
            //* Hide
            treeView1.Visible = false;
            // Hiding: panelMain takes the whole form width starting at x = 0, and keeps the tree's
            // top and height.
            menuItem23.Checked = false;

            //* Extend display region
            panelMain.Width = this.Width;

            //* Move to left
            panelMain.Height = treeView1.Height;
            System.Drawing.Point pLocation = new System.Drawing.Point(0, treeView1.Location.Y); 
            panelMain.Location = pLocation;
            // The scroll bar refresh is called only after the new size and location have been set.
            panelMain.ScrollBarRefresh();

            //* Show
            panelMain.Show();
            return;
         }

         //* Show
         treeView1.Visible = true;
         // Showing: the panel starts at the tree's right edge. For example, a tree at x 0 and
         // width 200 on a form 800 wide puts the panel at x 200 with width 600.
         menuItem23.Checked = true;

         //* Shrink display region
         panelMain.Width = this.Width - treeView1.Width;

         //* Move to the right of the tree
         panelMain.Height = treeView1.Height;
         System.Drawing.Point pLocation2 = new System.Drawing.Point(treeView1.Location.X + treeView1.Width, treeView1.Location.Y); 
         panelMain.Location = pLocation2;
         panelMain.ScrollBarRefresh();

         //* Show
         panelMain.Show();
      }

      //**********************************************************************
      //* menu[module item] [System Close]
      //* Exit the program.
      //**********************************************************************
		private void menuItem22_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

      //**********************************************************************
      //* PopupMenu
      //* Insert a ComPort
      //**********************************************************************
		private void menuItem25_Click(object sender, System.EventArgs e)
		{
			// Insertion is allowed only under a node with ImageIndex 0. The dialog gets the tree
			// by ref together with the node's position among its siblings.
			if( treeView1.SelectedNode != null &&
            treeView1.SelectedNode.ImageIndex == 0 )
			{
            FormNewComNode frm = new FormNewComNode(ref treeView1, treeView1.SelectedNode.Index);
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            frm.Dispose();
            frm = null;
			}
			else
			{
            //[MessageBox.Show]
            MessageBox.Show("Please select ADAM4000_5000(Serial) node.","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
      }

      //**********************************************************************
      //* Popup Menu
      //* Delete a ComPort
      //**********************************************************************
      private void menuItem26_Click(object sender, System.EventArgs e)
      {
         if( treeView1.SelectedNode != null &&
            treeView1.SelectedNode.ImageIndex == 2 )
         {
            // Removes only the tree node and its children; the port's comSet entry is left
            // unchanged.
            treeView1.SelectedNode.Remove();
         }
         else
         {
            //[MessageBox.Show]
            MessageBox.Show("Please select the COM port node.","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
         }
      }

      //**********************************************************************
      //* Menu[tools] [Command Converter]
      //* the go button of Command Convert
      //**********************************************************************
      private void menuItem27_Click(object sender, System.EventArgs e)
      {
         Fcn_Commander();
      }

      /// <summary>
      /// Opens a modal terminal dialog for the selection. The serial path needs a COM-port node
      /// plus existing adamCom and frmCom objects; the network path picks a device index from the
      /// node's depth.
      /// </summary>
      private void Fcn_Commander()
      {
         if(treeView1.SelectedNode == null)
         {
            MessageBox.Show("Please select a COM port node or the node under "+
               "ADAM5000TCP_6000(Ethernet) node before press 'Terminal' button!","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
            return;
         }

         //**********************************************************************
         //* Serial
         //**********************************************************************
         if( treeView1.SelectedNode.ImageIndex == 2 && adamCom != null && frmCom != null )
         {
            // Port parameters come from comSet at adamCom's port number, so Refresh must have
            // filled comSet and the number must be below 256.
            int iPort = adamCom.GetPortNum();
            adamCom.SetComPortState(comSet[adamCom.GetPortNum()].Baudrate,
               comSet[adamCom.GetPortNum()].Databits, comSet[adamCom.GetPortNum()].Parity,
               comSet[adamCom.GetPortNum()].Stopbits);

            // One Timeout value fills three of the five timeout arguments, and 0 fills the other
            // two.
            adamCom.SetComPortTimeout(comSet[iPort].Timeout,comSet[iPort].Timeout,
               0,comSet[iPort].Timeout,0);

            // The dialog is sized from the main form's current Width and Height.
            frmCOMCommander = new FormCOMCommander(ref adamCom, 
               comSet[iPort].ScanInterval, this.Width, this.Height);
            frmCOMCommander.ShowDialog();
            frmCOMCommander.Dispose(); 
            frmCOMCommander = null;

            treeView1.Focus();
         }
         //**********************************************************************
         //* Ethernet
         //* Go to an existing dialog
         //**********************************************************************
         else if( treeView1.SelectedNode.FullPath.IndexOf("ADAM5000TCP_6000") == 0   ||
                  treeView1.SelectedNode.FullPath.IndexOf("Ethernet") == 0)
         {
            // Tree depth decides which node's Tag holds the device index: a node at depth 3 uses
            // its own Tag, depth 4 its parent's, and depth 5 its grandparent's. Shallower or
            // deeper nodes use 0. For example, a depth-4 node whose parent's Tag is 2 opens the
            // dialog for index 2.
            int iAdamIndex = 0;
            if( treeView1.SelectedNode.Parent == null )
            {
               iAdamIndex = 0;
            }
            else if( treeView1.SelectedNode.Parent.Parent == null )
            {
               iAdamIndex = 0;
            }
            else if( treeView1.SelectedNode.Parent.Parent.Parent == null )
            {
               iAdamIndex = Convert.ToInt32(treeView1.SelectedNode.Tag);
            }
            else if( treeView1.SelectedNode.Parent.Parent.Parent.Parent == null )
            {
               iAdamIndex = Convert.ToInt32(treeView1.SelectedNode.Parent.Tag);
            }
            else if( treeView1.SelectedNode.Parent.Parent.Parent.Parent.Parent == null )
            {
               iAdamIndex = Convert.ToInt32(treeView1.SelectedNode.Parent.Parent.Tag);
            }
            else
            {
               iAdamIndex = 0;
            }
            // adamList is passed by ref along with the shared timeout array and the form size.
            frmTCPCommander = new FormTCPCommander(ref adamList,iAdamIndex,m_iTimeout,this.Width, this.Height);
            frmTCPCommander.ShowDialog();
            frmTCPCommander.Dispose();
            frmTCPCommander = null;

            treeView1.Focus();
         }
         else
         {
            //[MessageBox.Show]
            MessageBox.Show("Please select a COM port node or the node under "+
               "ADAM5000TCP_6000(Ethernet) node before press 'Terminal' button!","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
         }
      }
      

      //**********************************************************************
      //* menu[tools] [DataStream Setting]
      //* the go button of DataStream setting
      //**********************************************************************
      private void menuItem28_Click(object sender, System.EventArgs e)
      {
         Fcn_DataStream();
      }

      /// <summary>
      /// Opens a non-modal Data Stream form inside panelMain. A device is accepted if its ID bytes,
      /// or for Personalize nodes its ModuleType text, are in a fixed list. ADAM-5000/TCP devices
      /// first get a firmware check over a fresh adamUDP socket.
      /// </summary>
      private void Fcn_DataStream()
      {
         //[假如沒有選擇則提示使用者選擇一個節點].
         if(treeView1.SelectedNode == null)
         {
            //[MessageBox.Show]
            MessageBox.Show("Please select the module node under ADAM5000TCP_6000(Ethernet) or Personalize group!","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
            return;
         }

         //[假如選擇的節點是[DCON-I/O(6024, 6060)], 則啟用Data Stream視窗].
         if(treeView1.SelectedNode.ImageIndex == 8 ||
            treeView1.SelectedNode.ImageIndex == 20)
         {
            //[Anal. ADAM-4000 基本模組定義, ADAM-5000 模組定義]
            if(treeView1.SelectedNode.Parent.Parent.ImageIndex == 1)
            {
               // When adamList is empty, nothing happens and no message is shown.
               if(adamList.Count > 0)
               {
                  // The node's Tag must hold a boxed int that is a valid index into adamList.
                  AdamInformation adamInf = (AdamInformation)adamList[(int)treeView1.SelectedNode.Tag];
      
                  // The first two DeviceID bytes must match one of the listed pairs. Since &&
                  // binds tighter than ||, the unparenthesised first pair is grouped the same way
                  // as the rest.
                  if( adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x15 ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x17) ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x18) ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x24) ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x50) ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x51) ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x52) ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x60) ||
                     (adamInf.DeviceID[0] == 0x60 && adamInf.DeviceID[1] == 0x66) ||
                     (adamInf.DeviceID[0] == 0x50 && adamInf.DeviceID[1] == 0x00)  )
                  {
                     //[注意, 當使用此功能時會跟其他的功能相衝.]
                     ReleaseAllFormResource();

                     //[Gen. basic module DataStream]
                     bool bGCL = false;

                     //* ADAM-5000/TCP
                     if( adamInf.DeviceID[0] == 0x50 &&
                        adamInf.DeviceID[1] == 0x00  )
                     {
                        //* Troubleshooting
                        byte[] IP = adamInf.IP;
                        string szHost = String.Format("{0}.{1}.{2}.{3}",IP[0],IP[1],IP[2],IP[3]);
                        adamUDP = new AdamSocket();
                        // This path connects over UDP without a SetTimeout call. The firmware
                        // check with 1.41f runs only if Connect succeeds, and a failed connect
                        // still goes on to open the form.
                        if(adamUDP.Connect(AdamType.PackageDIO, szHost, 
                           ProtocolType.Udp))
                        {
                           UtClass.ChkFwSup_5kTCP(ref adamUDP,1.41f);
                        }
                     }

                     // bGCL is always false on this path.
                     frmDataStream = new FormDataStream(ref treeView1, ref adamList, bGCL);

                     // ScrollBarEnable takes a Form by ref, so the derived form is passed through
                     // a Form-typed local.
                     Form form = frmDataStream;
                     panelMain.ScrollBarEnable(ref form);
                     // Show rather than ShowDialog, so the form stays open alongside the main
                     // window.
                     frmDataStream.Show();
                  }
                  else
                  {
                     MessageBox.Show("This module does not support Data Stream!","Information",
                        MessageBoxButtons.OK,MessageBoxIcon.Information);
                     return;
                  }
               }
            }
            //[Anal. Personalize 模組定義]
            else if(treeView1.SelectedNode.Parent.Parent.ImageIndex == 23)
            {
               // The table is chosen by the parent node's Text and the row by the node's Index, so
               // the rows must follow the tree's child order.
               string szModuleType =((dsUserDfd.Tables[treeView1.SelectedNode.Parent.Text].Rows[treeView1.SelectedNode.Index]["ModuleType"]).ToString());
               
               // There is no else branch here, so an unlisted module type returns without any
               // message.
               if(szModuleType == "ADAM-6015" ||
                  szModuleType == "ADAM-6017" ||
                  szModuleType == "ADAM-6018" ||
                  szModuleType == "ADAM-6024" ||
                  szModuleType == "ADAM-6050" ||
                  szModuleType == "ADAM-6051" ||
                  szModuleType == "ADAM-6052" ||
                  szModuleType == "ADAM-6060" ||
                  szModuleType == "ADAM-6066" ||
                  szModuleType == "ADAM-5000/TCP")

               {
                  //[注意, 當使用此功能時會跟其他的功能相衝.]
                  ReleaseAllFormResource();

                  //[Gen. basic module DataStream]
                  bool bGCL = false;
                  
                  //* ADAM-5000/TCP
                  if(szModuleType == "ADAM-5000/TCP")         
                  {
                     //* Troubleshooting
                     string szHost = ((dsUserDfd.Tables[treeView1.SelectedNode.Parent.Text].Rows[treeView1.SelectedNode.Index]["IP"]).ToString());
                     
                     adamUDP = new AdamSocket();
                     // The first three entries of m_iTimeout are applied before a TCP connect,
                     // unlike the adamList path.
                     adamUDP.SetTimeout(m_iTimeout[0],m_iTimeout[1],m_iTimeout[2]);
                     if(adamUDP.Connect(AdamType.PackageDIO, szHost, 
                        ProtocolType.Tcp))
                     {
                        UtClass.ChkFwSup_5kTCP(ref adamUDP,1.41f);
                     }
                  }

                  // This overload receives the user data set instead of adamList.
                  frmDataStream = new FormDataStream(ref treeView1, ref dsUserDfd, bGCL);

                  Form form = frmDataStream;
                  panelMain.ScrollBarEnable(ref form);
                  frmDataStream.Show();
               }
            }
            else
            {
               //[MessageBox.Show]
               MessageBox.Show("Please select the module node under ADAM5000TCP_6000(Ethernet) or Personalize group!","Information",
                  MessageBoxButtons.OK,MessageBoxIcon.Information);
               return;
            }
         }
         else if(treeView1.SelectedNode.ImageIndex == 10 ||
                 treeView1.SelectedNode.ImageIndex == 16)
         {
            MessageBox.Show("This module does not support Data Stream!","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
            return;
         }
         else
         {
            //[MessageBox.Show]
            MessageBox.Show("Please select the module node under ADAM5000TCP_6000(Ethernet) or Personalize group!","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
         }
      }

      //**********************************************************************
      //* menu[item] [Search Web site]
      //* link to the support web site
      //**********************************************************************
      private void menuItem29_Click(object sender, System.EventArgs e)
      {
         try
         {
            string szWeb = "http://support.vendor.example/Support/DownloadSRDetail.aspx?SR_ID=1-2GZBQB";

			ProcessInfo process_info = new ProcessInfo();
            // The link is passed as the command line. The return value of CreateProcess is not
            // checked, so only an exception leads to the message below.
            CoreDll.CreateProcess("iesample.exe", szWeb, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, process_info);
         }
         catch
         {
            MessageBox.Show("Unable to open link that was clicked.","Information",
               MessageBoxButtons.OK,MessageBoxIcon.Information);
         }
      }

      private void FormMain_Closed(object sender, System.EventArgs e)
      {
			try
			{
				// Exceptions from releasing forms are swallowed so that the data set cleanup below
				// still runs.
				ReleaseAllFormResource();
			}
			catch
			{
			}

         if(m_dsInfoLocalSys != null)
         {
            // The data set is cleared before its reference is dropped, and the null check makes a
            // repeated close harmless.
            m_dsInfoLocalSys.Clear();
            m_dsInfoLocalSys = null;
         }
      }

      private void mItemTest_Click(object sender, System.EventArgs e)
      {
         // Opens the dialog modally and disposes it once it closes.
         FormAdam5095_A5550 frm = new FormAdam5095_A5550();
         frm.ShowDialog();
         frm.Dispose();
         frm = null;
      }

	}

}

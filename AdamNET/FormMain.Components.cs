/*
 * Tears down device connections and child windows, builds the WinCE main window's menu, toolbar,
 * status bar and device tree, starts the program, and routes toolbar clicks.
 * ReleaseAllFormResource closes the serial port, the Modbus and UDP links, the device control and
 * every child form it names, setting each field to null so other code can test for null to see
 * that nothing is open. InitializeComponent hooks the menu items, toolbar, tree selection and form
 * lifecycle events to handlers kept elsewhere in the class. The toolbar handler picks an action by
 * button position and uses the selected tree node's ImageIndex to decide which search or group
 * action applies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Resources;
using System.Media;

using Advantech.Common;
using Advantech.Adam;
using Advantech.AdamForm;
using Advantech.Adam5550;

using Advantech.IOUserCtl;

namespace AdamNET
{
	/// <summary>
	/// Main Form for showing the node information and Adam module I/O status
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Closes resources in a fixed order: the COM port, then the COM and TCP setting forms,
		/// then the Modbus and UDP connections, then the module, setting, commander and stream
		/// forms. Every object is set to null once it is closed, so a second call skips what is
		/// already released. Everything sits in one try block, so an exception in one Close stops
		/// the remaining steps.
		/// </summary>
		private void ReleaseAllFormResource()
		{
			try
			{
				if(adamCom!=null)
				{
					adamCom.CloseComPort();
					adamCom = null;
				}

				if(frmCom!=null)
				{
					frmCom.Close();
					frmCom = null;
				}

				if(frmTCP!=null)
				{
					frmTCP.Close();
					frmTCP = null;
				}

				// These two TCP forms are only hidden, not closed or set to null, and they are
				// read without a null check, so both must already exist whenever this method runs.
				if(frmAdamTCPLocal.Visible)
				{
					frmAdamTCPLocal.Visible = false;
				}

				if(frmAdamTCPOther.Visible)
				{
					frmAdamTCPOther.Visible = false;
				}
			
				if(adamModbus!= null)
				{
					adamModbus.Disconnect();
					adamModbus = null;
				}
			
				if(adamUDP!= null)
				{
					adamUDP.Disconnect();
					adamUDP = null;
				}

				if(frmAdam4011_12_13!= null)
				{
					frmAdam4011_12_13.Close();
                    frmAdam4011_12_13 = null;
				}

                if (frmAdam4015_15T != null)
                {
                    frmAdam4015_15T.Close();
                    frmAdam4015_15T = null;
                }

                if (frmAdam4016 != null)
                {
                    frmAdam4016.Close();
                    frmAdam4016 = null;
                }

                if (frmAdam4017_18 != null)
                {
                    frmAdam4017_18.Close();
                    frmAdam4017_18 = null;
                }

                if (frmAdam4017P_18P != null)
                {
                    frmAdam4017P_18P.Close();
                    frmAdam4017P_18P = null;
                }

                if (frmAdam4018M != null)
                {
                    frmAdam4018M.Close();
                    frmAdam4018M = null;
                }

                if (frmAdam4019 != null)
                {
                    frmAdam4019.Close();
                    frmAdam4019 = null;
                }
			
				if(frmAdam4019P!= null)
				{
					frmAdam4019P.Close();
					frmAdam4019P = null;
				}

				if(frmAdam4021!= null)
				{
					frmAdam4021.Close();
					frmAdam4021 = null;
				}

				if(frmAdam4022T!= null)
				{
					frmAdam4022T.Close();
                    frmAdam4022T = null;
				}

				if(frmAdam4024!= null)
				{
					frmAdam4024.Close();
					frmAdam4024 = null;
				}

				if(frmAdam40XXDIO!= null)
				{
					frmAdam40XXDIO.Close();
					frmAdam40XXDIO = null;
				}

				if(frmAdam4080!= null)
				{
					frmAdam4080.Close();
					frmAdam4080 = null;
				}

				if(frmAdam4080D!= null)
				{
					frmAdam4080D.Close();
					frmAdam4080D = null;
				}

				if(frmAdam4015_15TMod!= null)
				{
					frmAdam4015_15TMod.Close();
					frmAdam4015_15TMod = null;
				}

				if(frmAdam4017P_18P_19PMod!= null)
				{
					frmAdam4017P_18P_19PMod.Close();
					frmAdam4017P_18P_19PMod = null;
				}

				if(frmAdam4022TMod!= null)
				{
					frmAdam4022TMod.Close();
					frmAdam4022TMod = null;
				}

				if(frmAdam4024Mod!= null)
				{
					frmAdam4024Mod.Close();
					frmAdam4024Mod = null;
				}

				if(frmAdam40XXDIOMod!= null)
				{
					frmAdam40XXDIOMod.Close();
					frmAdam40XXDIOMod = null;
				}

				if(frmAdam4521!= null)
				{
					frmAdam4521.Close();
					frmAdam4521 = null;
				}

				if(frmAdam5000!= null)
				{
					frmAdam5000.Close();
					frmAdam5000 = null;
				}

				if(frmAdam5013_17_18!= null)
				{
					frmAdam5013_17_18.Close();
					frmAdam5013_17_18 = null;
				}
			
				if(frmAdam5017H_17UH_18P!=null)
				{
					frmAdam5017H_17UH_18P.Close();
					frmAdam5017H_17UH_18P = null;
				}

				if(frmAdam5024!= null)
				{
					frmAdam5024.Close();
					frmAdam5024 = null;
				}

				if(frmAdam50XXDIO!= null)
				{
					frmAdam50XXDIO.Close();
					frmAdam50XXDIO = null;
				}

				if(frmAdam5080!= null)
				{
					frmAdam5080.Close();
					frmAdam5080 = null;
				}

				if(frmAdam5081!= null)
				{
					frmAdam5081.Close();
					frmAdam5081 = null;
				}

				if(frmDOAlarmSetting!= null)
				{
					frmDOAlarmSetting.Close();
					frmDOAlarmSetting = null;
				}

				if(frmAlarmSetting!= null)
				{
					frmAlarmSetting.Close();
					frmAlarmSetting = null;
				}

				if(frmAdam6015_17_18!= null)
				{
					frmAdam6015_17_18.Close();
					frmAdam6015_17_18 = null;
				}

				if(frmAdam6022!= null)
				{
					frmAdam6022.Close();
					frmAdam6022 = null;
				}

				if(frmAdam6024!= null)
				{
					frmAdam6024.Close();
					frmAdam6024 = null;
				}

				if(frmAdam60XXDIO!= null)
				{
					frmAdam60XXDIO.Close();
					frmAdam60XXDIO = null;
				}

				if(frmDICounterSetting!= null)
				{
					frmDICounterSetting.Close();
					frmDICounterSetting = null;
				}

				if(frmDOSetting!= null)
				{
					frmDOSetting.Close();
					frmDOSetting = null;
				}
			
				if(frmCOMCommander!= null)
				{
					frmCOMCommander.Close();
					frmCOMCommander = null;
				}

				if(frmTCPCommander!=null)
				{
					frmTCPCommander.Close();
					frmTCPCommander = null;
				}
			
				if(ProgForm!= null)
				{
					ProgForm.Close();
					ProgForm = null;
				}

				if(frmGroupInformation!=null)
				{
					frmGroupInformation.Close();
					frmGroupInformation = null;
				}

				if(frmDataStream!=null)
				{
					frmDataStream.Close();
					frmDataStream = null;
				}

				// Only the panel's reference is dropped here; the form it pointed to is not closed
				// at this step.
				if(panelMain.m_frm!=null)
				{
					panelMain.m_frm = null;
				}

				// The device control is released with CloseDevice rather than Close, then its
				// field is cleared like the others.
				if(adamCtl!=null)
				{
					adamCtl.CloseDevice();
					adamCtl = null;
				}

				if(frmApax5000!=null)
				{
					frmApax5000.Close();
					frmApax5000 = null;
				}

				if(frmApaxIOModule!=null)
				{
					frmApaxIOModule.Close();
					frmApaxIOModule = null;
				}

				if(frmAdam5550!=null)
				{
					frmAdam5550.Close();
					frmAdam5550 = null;
				}

				if(frmAdam5013_17_18_A5550 != null)
				{
                    frmAdam5013_17_18_A5550.Close();
                    frmAdam5013_17_18_A5550 = null;
				}

				if(frmAdam5024_A5550 != null)
				{
					frmAdam5024_A5550.Close();
					frmAdam5024_A5550 = null;
				}

				if(frmAdam50XXDIO_A5550 != null)
				{
					frmAdam50XXDIO_A5550.Close();
					frmAdam50XXDIO_A5550 = null;
				}

				if(frmAdam50XXDIO_M_A5550 != null)
				{
                    frmAdam50XXDIO_M_A5550.Close();
                    frmAdam50XXDIO_M_A5550 = null;
				}


				if(frmAdam5081_A5550 != null)
				{
					frmAdam5081_A5550.Close();
					frmAdam5081_A5550 = null;
				}

				if(frmAdam5091_A5550 != null)
				{
					frmAdam5091_A5550.Close();
					frmAdam5091_A5550 = null;
				}

				if(frmAdam5017H_17UH_18P_A5550 != null)
				{
					frmAdam5017H_17UH_18P_A5550.Close();
					frmAdam5017H_17UH_18P_A5550 = null;
				}

				if(frm4k5k != null)
				{
					frm4k5k.Close();
					frm4k5k = null;
				}

				if(frmAdam41XX_DL != null)
				{
					frmAdam41XX_DL.Close();
					frmAdam41XX_DL = null;
				}

				if(frmAdam5000AI!=null)
				{
					frmAdam5000AI.Close();
					frmAdam5000AI = null;
				}

				if(frmUnKnownModule != null)
				{
					frmUnKnownModule.Close();
					frmUnKnownModule = null;
				}
			}
			catch (Exception re)
			{
				// Entries released before the failure stay null, while those after it keep their
				// references; the user only sees the exception message.
				MessageBox.Show("ReleaseAllFormResource() failed!\n" + re.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}

        /// <summary>
        /// The tree nodes' ImageIndex values point into imageList3, which holds 46 images
        /// (resource6 through resource51) at indexes 0 to 45. The handlers later read these indexes
        /// to identify nodes: the ADAM5000TCP_6000 root uses 1. The order in which toolbar buttons
        /// are added must match toolBarMain_ButtonClick, and their ImageIndex values 0 to 5 match
        /// the order of the six images in imageList4.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager r = new System.Resources.ResourceManager(typeof(FormMain));
            System.Windows.Forms.TreeNode tn1 = new System.Windows.Forms.TreeNode();
            System.Windows.Forms.TreeNode tn2 = new System.Windows.Forms.TreeNode();
            System.Windows.Forms.TreeNode tn3 = new System.Windows.Forms.TreeNode();
            System.Windows.Forms.TreeNode tn4 = new System.Windows.Forms.TreeNode();
            System.Windows.Forms.TreeNode tn5 = new System.Windows.Forms.TreeNode();
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.menuItem26 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSearch = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonAddDvzToGroup = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonTerminal = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonDataStream = new System.Windows.Forms.ToolBarButton();
            this.imageList4 = new System.Windows.Forms.ImageList();
            this.statusBarMain = new System.Windows.Forms.StatusBar();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList3 = new System.Windows.Forms.ImageList();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.menuItem1);
            this.menuMain.MenuItems.Add(this.menuItem2);
            this.menuMain.MenuItems.Add(this.menuItem3);
            this.menuMain.MenuItems.Add(this.menuItem4);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.MenuItems.Add(this.menuItem7);
            this.menuItem1.MenuItems.Add(this.menuItem9);
            this.menuItem1.MenuItems.Add(this.menuItem8);
            this.menuItem1.MenuItems.Add(this.menuItem24);
            this.menuItem1.MenuItems.Add(this.menuItem22);
            this.menuItem1.Text = "File";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Open Favorite Group";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Save Favorite Group";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "-";
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "Auto-Initial Group";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // menuItem24
            // 
            this.menuItem24.Text = "-";
            // 
            // menuItem22
            // 
            this.menuItem22.Text = "Exit";
            this.menuItem22.Click += new System.EventHandler(this.menuItem22_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItem10);
            this.menuItem2.MenuItems.Add(this.menuItem11);
            this.menuItem2.MenuItems.Add(this.menuItem27);
            this.menuItem2.MenuItems.Add(this.menuItem28);
            this.menuItem2.Text = "Tools";
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "Search";
            this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "Add Devices to Group";
            this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
            // 
            // menuItem27
            // 
            this.menuItem27.Text = "Terminal for Command Testing";
            this.menuItem27.Click += new System.EventHandler(this.menuItem27_Click);
            // 
            // menuItem28
            // 
            this.menuItem28.Text = "Monitor Stream/Even Data";
            this.menuItem28.Click += new System.EventHandler(this.menuItem28_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.MenuItems.Add(this.menuItem12);
            this.menuItem3.MenuItems.Add(this.menuItem21);
            this.menuItem3.MenuItems.Add(this.menuItem23);
            this.menuItem3.MenuItems.Add(this.menuItem25);
            this.menuItem3.MenuItems.Add(this.menuItem26);
            this.menuItem3.Text = "Setup";
            this.menuItem3.Popup += new System.EventHandler(this.menuItem3_Popup);
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.MenuItems.Add(this.menuItem13);
            this.menuItem12.MenuItems.Add(this.menuItem14);
            this.menuItem12.MenuItems.Add(this.menuItem15);
            this.menuItem12.MenuItems.Add(this.menuItem16);
            this.menuItem12.MenuItems.Add(this.menuItem17);
            this.menuItem12.MenuItems.Add(this.menuItem18);
            this.menuItem12.MenuItems.Add(this.menuItem19);
            this.menuItem12.MenuItems.Add(this.menuItem20);
            this.menuItem12.Text = "Favorites Group";
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "New";
            this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Text = "Modify";
            this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Text = "Delete";
            this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Text = "-";
            // 
            // menuItem17
            // 
            this.menuItem17.Text = "Device Sort Up";
            this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "Device Sort Down";
            this.menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Text = "-";
            // 
            // menuItem20
            // 
            this.menuItem20.Text = "Diagnose";
            this.menuItem20.Click += new System.EventHandler(this.menuItem20_Click);
            // 
            // menuItem21
            // 
            this.menuItem21.Text = "Refresh COM and LAN Node";
            this.menuItem21.Click += new System.EventHandler(this.menuItem21_Click);
            // 
            // menuItem23
            // 
            this.menuItem23.Checked = true;
            this.menuItem23.Text = "ShowTreeView";
            this.menuItem23.Click += new System.EventHandler(this.menuItem23_Click);
            // 
            // menuItem25
            // 
            this.menuItem25.Text = "Add COM Port Tree Nodes";
            this.menuItem25.Click += new System.EventHandler(this.menuItem25_Click);
            // 
            // menuItem26
            // 
            this.menuItem26.Text = "Delete the COM Port";
            this.menuItem26.Click += new System.EventHandler(this.menuItem26_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.MenuItems.Add(this.menuItem29);
            this.menuItem4.MenuItems.Add(this.menuItem5);
            this.menuItem4.Text = "Help";
            // 
            // menuItem29
            // 
            this.menuItem29.Text = "Check Up-To-Date on the Web";
            this.menuItem29.Click += new System.EventHandler(this.menuItem29_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "About Adam.NET Utility";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.toolBarButtonOpen);
            this.toolBarMain.Buttons.Add(this.toolBarButtonSave);
            this.toolBarMain.Buttons.Add(this.toolBarButtonSearch);
            this.toolBarMain.Buttons.Add(this.toolBarButtonAddDvzToGroup);
            this.toolBarMain.Buttons.Add(this.toolBarButtonTerminal);
            this.toolBarMain.Buttons.Add(this.toolBarButtonDataStream);
            this.toolBarMain.ImageList = this.imageList4;
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolBarButtonOpen
            // 
            this.toolBarButtonOpen.ImageIndex = 0;
            // 
            // toolBarButtonSave
            // 
            this.toolBarButtonSave.ImageIndex = 1;
            // 
            // toolBarButtonSearch
            // 
            this.toolBarButtonSearch.ImageIndex = 2;
            // 
            // toolBarButtonAddDvzToGroup
            // 
            this.toolBarButtonAddDvzToGroup.ImageIndex = 3;
            // 
            // toolBarButtonTerminal
            // 
            this.toolBarButtonTerminal.ImageIndex = 4;
            // 
            // toolBarButtonDataStream
            // 
            this.toolBarButtonDataStream.ImageIndex = 5;
            // 
            // imageList4
            // 
            this.imageList4.Images.Add(((System.Drawing.Image)(r.GetObject("resource"))));
            this.imageList4.Images.Add(((System.Drawing.Image)(r.GetObject("resource1"))));
            this.imageList4.Images.Add(((System.Drawing.Image)(r.GetObject("resource2"))));
            this.imageList4.Images.Add(((System.Drawing.Image)(r.GetObject("resource3"))));
            this.imageList4.Images.Add(((System.Drawing.Image)(r.GetObject("resource4"))));
            this.imageList4.Images.Add(((System.Drawing.Image)(r.GetObject("resource5"))));
            this.imageList4.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // statusBarMain
            // 
            this.statusBarMain.Location = new System.Drawing.Point(0, 736);
            this.statusBarMain.Size = new System.Drawing.Size(642, 22);
            this.statusBarMain.Text = "It is ready!";
            // 
            // treeView1
            // 
            this.treeView1.ImageList = this.imageList3;
            this.treeView1.Location = new System.Drawing.Point(0, 32);
            tn1.ImageIndex = 0;
            tn1.SelectedImageIndex = 0;
            tn1.Text = "ADAM4000_5000";
            tn2.ImageIndex = 1;
            tn2.SelectedImageIndex = 1;
            tn2.Text = "ADAM5000TCP_6000";
            tn3.ImageIndex = 32;
            tn3.SelectedImageIndex = 33;
            tn3.Text = "Local system";
            tn4.ImageIndex = 24;
            tn5.ImageIndex = 23;
            tn5.SelectedImageIndex = 23;
            tn5.Text = "Adam device";
            tn4.Nodes.Add(tn5);
            tn4.SelectedImageIndex = 24;
            tn4.Text = "Favorites group";
            this.treeView1.Nodes.Add(tn1);
            this.treeView1.Nodes.Add(tn2);
            this.treeView1.Nodes.Add(tn3);
            this.treeView1.Nodes.Add(tn4);
            this.treeView1.Size = new System.Drawing.Size(160, 408);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList3
            // 
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource6"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource7"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource8"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource9"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource10"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource11"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource12"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource13"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource14"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource15"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource16"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource17"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource18"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource19"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource20"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource21"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource22"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource23"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource24"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource25"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource26"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource27"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource28"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource29"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource30"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource31"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource32"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource33"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource34"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource35"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource36"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource37"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource38"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource39"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource40"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource41"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource42"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource43"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource44"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource45"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource46"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource47"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource48"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource49"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource50"))));
            this.imageList3.Images.Add(((System.Drawing.Image)(r.GetObject("resource51"))));
            this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // FormMain
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ClientSize = new System.Drawing.Size(642, 758);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.statusBarMain);
            this.Controls.Add(this.toolBarMain);
            this.Icon = ((System.Drawing.Icon)(r.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.menuMain;
            this.Text = "Advantech Adam.NET Utility (WinCE) Version 1.00.00";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Closed += new System.EventHandler(this.FormMain_Closed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormMain_Paint);
        }

		/// <summary>
		/// Application.Run blocks until the main form closes, so the program ends when FormMain
		/// does.
		/// </summary>
		private static void Main() 
		{
			//Adam.NET main program startup entry
            Application.Run(new FormMain());
		}

        /// <summary>
        /// The case is chosen by the clicked button's position in toolBarMain.Buttons, not by the
        /// button object. Reordering the Buttons.Add calls in InitializeComponent changes which
        /// action each button runs.
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            switch (toolBarMain.Buttons.IndexOf(e.Button))
            {
                case 0://---Open Favorite Group current instead of load xml button
                    OpenDsXmlFile();
                    break;

                case 1://---Save Favorite Group current instead of save button

                    SaveDsXmlFile();

                    break;

                case 2://---Search or Re-Scan 
                    // Search needs a target node. With no selection the handler warns the user and
                    // returns before reading SelectedNode.
                    if (treeView1.SelectedNode == null)
                    {
                        MessageBox.Show("Please select a COM port node or the ADAM5000TCP_6000(Ethernet) node before press 'Search' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    // A node with ImageIndex 2 is treated as a COM port. Searching also needs an
                    // open adamCom and its settings form. ApplySetting runs first so comSet holds
                    // the values now shown in the form. Then the port's line settings and timeouts
                    // are read from comSet at the port's own number; for port 3 that is comSet[3].
                    // The stored Timeout fills the first, second and fourth timeout arguments, and
                    // the third and fifth are 0.
                    if (treeView1.SelectedNode.ImageIndex == 2 && adamCom != null && frmCom != null)
                    {
                        frmCom.ApplySetting();
                        adamCom.SetComPortState(comSet[adamCom.GetPortNum()].Baudrate,
                            comSet[adamCom.GetPortNum()].Databits,
                            comSet[adamCom.GetPortNum()].Parity,
                            comSet[adamCom.GetPortNum()].Stopbits);
                        adamCom.SetComPortTimeout(comSet[adamCom.GetPortNum()].Timeout,
                                comSet[adamCom.GetPortNum()].Timeout, 0, comSet[adamCom.GetPortNum()].Timeout, 0);

                        //Searching the node through the COMPort to prepare get the information of the Adam-4000/Adam5000(all rs-485)
                        
                        FormCOMSearch frmCOMSearch = new FormCOMSearch(ref treeView1, ref adamCom, base.Width, base.Height);
                        // ShowDialog blocks until the search dialog closes. The dialog gets
                        // treeView1 and adamCom by reference, so it adds the found nodes to the
                        // tree itself.
                        frmCOMSearch.ShowDialog();
                        frmCOMSearch.Dispose();
                        frmCOMSearch = null;
                        
                        treeView1.Focus();
                        return;
                    }
                    // ImageIndex 1 is the ADAM5000TCP_6000 root node. adamList is cleared first,
                    // so a new Ethernet search replaces the earlier results. Entry 2 of m_iTimeout
                    // is passed as the search timeout.
                    if (treeView1.SelectedNode.ImageIndex == 1)
                    {
                        adamList.Clear();
                        //Searching the node through the Ethernet to prepare get the information of the Adam5000tcp/6000 
                        
                        FormUDPSearch frmUDPSearch = new FormUDPSearch(ref treeView1, ref adamList, m_iTimeout[2], SearchType.Adam5000TCP, base.Width, base.Height);
                        frmUDPSearch.ShowDialog();
                        frmUDPSearch.Dispose();
                        frmUDPSearch = null;

                        if (m_sPwdBuf != null)
                            m_sPwdBuf = null;
                        
                        // The password buffer is replaced with one empty slot per device found, so
                        // passwords entered before this search are dropped. With 4 devices, for
                        // example, the new array has 4 null entries.
                        m_sPwdBuf = new string[adamList.Count];
                        
                        return;
                    }

                    // The warning is reached when the selected node is neither the Ethernet root
                    // nor a COM node with an open port and its settings form.
                    MessageBox.Show("Please select a COM port node or the ADAM5000TCP_6000(Ethernet) node before press 'Search' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    break;

                case 3://---Add Devices to Group
                    if (treeView1.SelectedNode == null)
                    {
                        MessageBox.Show("Please select a COM port node or LAN node before press 'AddDevicesToGroup' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    // Only nodes whose image index is 2, 4 or 6 can have their devices added to a
                    // group; any other selection gets the warning below.
                    if (treeView1.SelectedNode.ImageIndex == 2 ||
                        treeView1.SelectedNode.ImageIndex == 4 ||
                        treeView1.SelectedNode.ImageIndex == 6)
                    {
                        AddDevicesToGroup(1);
                        break;
                    }

                    MessageBox.Show("Please select a COM port node or LAN node before press 'AddDevicesToGroup' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    break;

                case 4://---Terminal 
                    // The terminal and data-stream buttons work without any tree selection.
                    Fcn_Commander();
                    break;

                case 5://---DataStream
                    Fcn_DataStream();
                    break;

                default:
                    break;
            }
        }


	}
}

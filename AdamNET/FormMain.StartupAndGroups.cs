/*
 * Builds the main window's device tree and keeps the user's device groups in step with a DataSet.
 * InitialProcess runs the startup sequence behind a progress prompt. It fills root node 0 with
 * serial ports, root node 1 with network adapters and an "Others" entry, and places panelMain
 * beside the tree. It creates an empty dsUserDfd and can auto-open a saved file. In dsUserDfd each
 * group is a DataTable named after its tree node under root node 3, where child 0 holds local
 * groups and child 1 remote ones. Each device is a row whose index matches its child node's index.
 * The group, delete, save and open handlers edit both sides together, and m_bDataSetChanged
 * records unsaved edits that OpenDsXmlFile offers to save.
 */
using System;
using AdvRefFunc;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Advantech.AdamForm;
using Advantech.Adam;
using Advantech.Adam5550;
using Advantech.Common;
using Advantech.ApaxForm;
using Advantech.IOUserCtl;
namespace AdamNET
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Image index 42 marks the controller node and 44 a slot module node. Every selection
        /// creates and opens a new AdamControl and stores it in adamCtl, replacing the previous
        /// one.
        /// </summary>
        private void treeViewAfterSelect_Apax5000(TreeNode e)
        {
            int i = 0;
            if (e.ImageIndex == 42)
            {
                adamCtl = new AdamControl(AdamType.Apax);
                // Nothing is added to the tree and no form is shown unless OpenDevice returns
                // true. Failure only raises a message box.
                if (adamCtl.OpenDevice())
                {
                    // set dsp ch view
                    if (!adamCtl.Configuration().SYS_SetDspChannelFlag(false))
                    {
                        // This failure is only appended to the status bar, and slot enumeration
                        // still goes ahead.
                        statusBarMain.Text += "SYS_SetDspChannelFlag(fasle) Failed! ";
                    }
                    // get all modules in the slots
                    string[] sModuleInfo;
                    // GetSlotInfo yields one string per slot, and empty strings are skipped at the
                    // check below, so node labels keep the array position as slot number. For
                    // example, {"A", "", "B"} gives nodes "A(S0)" and "B(S2)".
                    if (adamCtl.Configuration().GetSlotInfo(out sModuleInfo))
                    {
                        treeView1.BeginUpdate();
                        // The old children are cleared before refilling, so selecting the
                        // controller again does not duplicate slot nodes.
                        e.Nodes.Clear();
                        // add each module
                        for (i = 0; i < sModuleInfo.Length; i++)
                        {
                            if (sModuleInfo[i].Length > 0)
                            {
                                TreeNode node = new TreeNode(sModuleInfo[i] + "(S" + i.ToString() + ")");
                                // The slot is stored boxed as a byte because the slot branch below
                                // unboxes it with (byte)e.Tag. Storing an int here would make that
                                // cast throw.
                                node.Tag = (byte)i;
                                node.ImageIndex = 44;
                                node.SelectedImageIndex = 45;
                                e.Nodes.Add(node);
                            }
                        }
                        e.ExpandAll();
                        treeView1.EndUpdate();
                        // Status bar, scan-time array, control and info DataSet are passed by ref,
                        // so the new form works on the same objects FormMain holds.
                        frmApax5000 = new FormApax5000(ref statusBarMain, ref m_ScanTime_LocalSys, ref adamCtl, ref m_dsInfoLocalSys, this.Width, this.Height);
                        Form f = frmApax5000;
                        // The form is copied into a local of type Form because ScrollBarEnable
                        // takes its argument by ref.
                        panelMain.ScrollBarEnable(ref f);
                        frmApax5000.Show();
                    }
                    else
                    {
                        // Unlike the flag failure above, this assignment replaces any earlier
                        // status text.
                        statusBarMain.Text = "Failed to get slot information!";
                    }
                }
                else
                    MessageBox.Show("Failed to open ADAM-5550 device driver!", "Error");
            }
            else if (e.ImageIndex == 44)
            {
                adamCtl = new AdamControl(AdamType.Apax);
                if (adamCtl.OpenDevice())
                {
                    // Only element 0 of m_ScanTime_LocalSys is passed, by value, so this form gets
                    // a copy of the scan time rather than the shared array.
                    frmApaxIOModule = new FormApaxIOModule(ref statusBarMain, m_ScanTime_LocalSys[0], ref adamCtl, (byte)e.Tag, ref m_dsInfoLocalSys, this.Width, this.Height);
                    Form f = frmApaxIOModule;
                    panelMain.ScrollBarEnable(ref f);
                    frmApaxIOModule.Show();
                }
                else
                    MessageBox.Show("Failed to open ADAM-5550 device driver!", "Error");
            }
        }
        private void FormMain_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Returns true when a registry entry Drivers\Active\NN has a Name of at least five
        /// characters containing "COM" and ":". The text from index 3 up to the colon must also
        /// equal the port number. For example, "COM3:" gives "3", which matches iPort 3. Ports
        /// above 16 are rejected at once. InitialProcess uses this when a port cannot be opened
        /// directly.
        /// </summary>
        private bool SearchCOM(int iPort)
        {
            if (iPort > 16)
            {
                return false;
            }

            //search 0~100
            int iMax = 100;

            // Keys are tried as "01" through "99", formatted with two digits by ToString("00").
            for (int i = 1; i < iMax; i++)
            {
                string szCheckCom = Registry.GetString(0x80000002, @"Drivers\Active\" + i.ToString("00"), "Name");

                //driver check
                if (szCheckCom != null && szCheckCom.Length >= 5)
                {
                    if (szCheckCom.IndexOf("COM") != -1 && szCheckCom.IndexOf(@":") != -1)
                    {
                        // Takes the characters between index 3 and the colon, so "COM12:" yields
                        // "12".
                        string strCheckPort = szCheckCom.Substring(3, szCheckCom.IndexOf(@":") - 3);
                        if (strCheckPort == iPort.ToString())
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Startup runs in a fixed order: timeouts, serial port nodes, panel, network nodes, child
        /// forms, an empty user DataSet, optional Apax info, optional auto-open, then scan time.
        /// Each stage advances the prompt bar, from 10 at the start to 100 at the end.
        /// </summary>
        private void InitialProcess()
        {
            m_szAdapters = "";

            int i;
            string[] szHost;
            ComPort port = null;

            #region Prompt

            // Display Prompt
            FormPrompt pompt = new FormPrompt(m_UTC.Company + " " + m_strUtName,
                Screen.PrimaryScreen.Bounds.Width,
                Screen.PrimaryScreen.Bounds.Height);
            pompt.Show();
            pompt.IncreaseBar(10);
            pompt.Update();	// display it at once

            #endregion

            #region treeView

            // Four default values, indexes 0 to 3, kept in m_iTimeout; the last is smaller than
            // the other three.
            m_iTimeout = new int[4];
            m_iTimeout[0] = 2000;
            m_iTimeout[1] = 2000;
            m_iTimeout[2] = 2000;
            m_iTimeout[3] = 1000;

            #region "COM check"

            treeView1.BeginUpdate();

            //initial comSet
            comSet = new ComSetting[256];
            for (i = 0; i < 256; i++)
            {
                comSet[i] = new ComSetting();
            }
            //start search
            for (i = 1; i < 5; i++)
            {
                port = new ComPort(i);
                if (port.OpenComPort() || SearchCOM(i)) //first search
                {
                    // The port was opened only to test for presence, so it is closed again before
                    // its node is added.
                    port.CloseComPort();

                    port = null;
                    TreeNode node = new TreeNode("COM" + i.ToString());
                    // The node tag holds the port number as a boxed int.
                    node.Tag = i;//COM port
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 3;
                    treeView1.Nodes[0].Nodes.Add(node);
                }
            }

            pompt.IncreaseBar(20);
            pompt.Update();	// display it at once
            #endregion

            #region Panel setting

            // The tree stretches down to the status bar. panelMain then takes the same height and
            // all the width to the tree's right.
            treeView1.Height = statusBarMain.Location.Y - treeView1.Location.Y;

            // panelMain
            panelMain = new FormPanelMain();
            panelMain.Parent = this;
            panelMain.Width = this.Width - treeView1.Width;
            panelMain.Height = treeView1.Height;
            Point pPoint = new Point(treeView1.Location.X + treeView1.Width, treeView1.Location.Y);
            panelMain.Location = pPoint;
            panelMain.Show();
            #endregion

            //Ethernet
            if (AdamSocket.GetLocalNetwork(out szHost))
            {
                int size = szHost.Length;
                for (i = 0; i < size; i++)
                {
                    if (i > 0)
                    {
                        m_szAdapters += ";  ";
                    }
                    m_szAdapters += szHost[i];
                    TreeNode node = new TreeNode(szHost[i]);
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 5;
                    treeView1.Nodes[1].Nodes.Add(node);
                }
                TreeNode node_Other = new TreeNode("Others");
                node_Other.ImageIndex = 6;
                node_Other.SelectedImageIndex = 7;
                treeView1.Nodes[1].Nodes.Add(node_Other);
            }
            adamList = new System.Collections.ArrayList();

            pompt.IncreaseBar(30);
            pompt.Update();	// display it at once
            treeView1.EndUpdate();
            #endregion

            #region UI class initial
            // The device-specific form fields are left null here. Only the two TCP forms are built
            // now, hidden and parented to panelMain.
            adamCom = null;
            frmCom = null;
            frmTCP = null;
            adamModbus = null;

            adamUDP = null;
            pompt.IncreaseBar(40);
            pompt.Update();	// display it at once
            frmAdamTCPLocal = new FormAdamTCPLocal();
            frmAdamTCPLocal.Parent = panelMain;
            frmAdamTCPLocal.Visible = false;
            pompt.IncreaseBar(50);
            pompt.Update();	// display it at once
            frmAdamTCPOther = new FormAdamTCPOther();
            frmAdamTCPOther.Parent = panelMain;
            frmAdamTCPOther.Visible = false;
            frmAdam4011_12_13 = null;
            frmAdam4015_15T = null;
            frmAdam4016 = null;
            frmAdam4017_18 = null;
            frmAdam4017P_18P = null;
            frmAdam4018M = null;
            frmAdam4019 = null;
            frmAdam4019P = null;
            frmAdam4021 = null;
            frmAdam4022T = null;
            frmAdam4024 = null;
            frmAdam40XXDIO = null;
            frmAdam4080 = null;
            frmAdam4080D = null;
            frmAdam4015_15TMod = null;
            frmAdam4017P_18P_19PMod = null;
            frmAdam4022TMod = null;
            frmAdam4024Mod = null;
            frmAdam40XXDIOMod = null;
            frmAdam5000 = null;
            frmAdam5013_17_18 = null;
            frmAdam5017H_17UH_18P = null;
            frmAdam5024 = null;
            frmAdam50XXDIO = null;
            frmAdam5080 = null;
            frmAlarmSetting = null;
            frmAdam6015_17_18 = null;
            frmAdam6022 = null;
            frmAdam6024 = null;
            frmAdam60XXDIO = null;
            frmDICounterSetting = null;
            frmDOSetting = null;
            frmCOMCommander = null;
            frmTCPCommander = null;
            frmGroupInformation = null;
            frmAdam5000AI = null;

            #endregion

            #region Panel setting

            // Same sizing as in the earlier panel block, applied again after the child forms have
            // been attached to panelMain.
            treeView1.Height = statusBarMain.Location.Y - treeView1.Location.Y;

            // panelMain
            panelMain.Height = treeView1.Height;
            panelMain.Width = this.Width - treeView1.Width;
            #endregion

            pompt.IncreaseBar(60);
            pompt.Update();	// display it at once
            // user defined
            dsUserDfd = new DataSet(m_DataSetTitle);
            m_bDataSetChanged = false;

            pompt.IncreaseBar(80);
            pompt.Update();	// display it at once
            adamList_Group = new System.Collections.ArrayList();

            m_sPwdBuf = null;
            m_SelectNode_RMouse = null;
            // m_dsInfoLocalSys is loaded from the Apax info file only when m_bIsApax is set.
            // Otherwise it keeps its current value.
            if (m_bIsApax)
            {
                ClassBasicFcn.GetXmlDataset(FormApax5000.APAX_INFO_TITLE, FormApax5000.APAX_XML_PATH + FormApax5000.APAX_INFO_FILE, out m_dsInfoLocalSys);
            }

            pompt.IncreaseBar(90);
            pompt.Update();	// display it at once
            // find out file name
            bool bAutoOpenFile = false;
            // A file is opened automatically only when reading the setting succeeds and the
            // setting is true.
            if (GetAutoOpenFileState(ref bAutoOpenFile))
            {
                if (bAutoOpenFile)
                {
                    OpenFileInitial();
                }
            }

            // A one-element array holding 500. It is created at the end of startup and is later
            // shared by ref with FormApax5000.
            m_ScanTime_LocalSys = new int[1];
            m_ScanTime_LocalSys[0] = 500;

            // Dispose Prompt
            pompt.IncreaseBar(100);
            pompt.Update();
            pompt.Close();
            pompt = null;
        }
        /// <summary>
        /// Repeats the tree and panel sizing. It uses panelMain, so panelMain must already exist
        /// when the form loads.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            treeView1.Height = statusBarMain.Location.Y - treeView1.Location.Y;
            // panelMain
            panelMain.Height = treeView1.Height;
            panelMain.Width = this.Width - treeView1.Width;
        }
        /// <summary>
        /// Reads the Name value under the image key and keeps the text before the first NUL
        /// character. For example, "X\0..." gives "X".
        /// </summary>
        private string GetLocalSystemID()
        {
            string szLocalSystemID = Registry.GetString(0x80000002, @"Advantech\Versions\Operating System\Image", "Name");
            szLocalSystemID = szLocalSystemID.Substring(0, szLocalSystemID.IndexOf("\0"));
            return szLocalSystemID;
        }
        /// <summary>
        /// Resets m_bIsApax to false on every call. It returns true, and gives root node 2 images
        /// 34 and 35, only for the two IDs listed; any other ID gets images 32 and 33.
        /// </summary>
        private bool CheckLocalSystem(string i_ID)
        {
            m_bIsApax = false;
            if (i_ID == "UNO-2050" || i_ID == "ADAM-5550")
            {
                treeView1.Nodes[2].ImageIndex = 34;
                treeView1.Nodes[2].SelectedImageIndex = 35;
                return true;
            }
            treeView1.Nodes[2].ImageIndex = 32;
            treeView1.Nodes[2].SelectedImageIndex = 33;
            return false;
        }
        /// <summary>
        /// Runs only when m_bLocalIO is set. It loads a plug-in assembly named after the local
        /// system ID, creates the type "&lt;ID&gt;.Form&lt;ID&gt;" from it and stores it in
        /// ProgForm. Any failure, whether a missing file, a missing type or a failed cast, is
        /// swallowed and leaves ProgForm as it was.
        /// </summary>
        private void SetLocalSystemForm()
        {
            if (m_bLocalIO)
            {
                //初始化視窗
                string strModuleName = "";
                string strDllPath = "";
                string strFormName = "";

                string strSysID = m_LocalSystemID;
                // Only the first dash is removed (GetLocalSystemID already cut the ID at its NUL).
                // For example, "ADAM-5550" becomes "ADAM5550". That loads plug\ADAM5550.dll and
                // creates type ADAM5550.FormADAM5550.
                string strID = strSysID.Substring(0, strSysID.IndexOf("-"));
                strID += strSysID.Substring(strSysID.IndexOf("-") + 1, strSysID.Length - strSysID.IndexOf("-") - 1);

                // The plug-in path is absolute and fixed, so the DLL must sit in that folder.
                strDllPath = "\\HardDisk\\Adam.NET Utility\\program\\plug\\" + strID + ".dll";
                strModuleName = strID;
                strFormName = "Form" + strID;
                try
                {
                    //载入程序集
                    System.Reflection.Assembly plugInAssembly = System.Reflection.Assembly.LoadFrom(strDllPath);
                    //此处为一个重要的语法，即怎样输出类型
                    string strTypeName = strModuleName + "." + strFormName;
                    Type t = plugInAssembly.GetType(strTypeName);
                    object plugInForm = Activator.CreateInstance(t);
                    ProgForm = (Form)plugInForm;
                }
                catch
                {
                }
            }
        }
        #region Event Handler

        /// <summary>
        /// Adds a group under root node 3, child i_index. An index of 1 builds the five-column
        /// remote table; any other index builds the seventeen-column local table. The dialog
        /// repeats until it is cancelled or returns a name that is free with bAddGroup set. Only
        /// then are the tree node and the table added.
        /// </summary>
        private void newGroup(int i_index)
        {
            string title = "NewGroup";
            bool bAdd = false;
            int iNo = 0;
            bool bReTry = false;


            //new group check
            while (dsUserDfd.Tables[title] != null)
            {
                iNo++;
                title = "NewGroup" + iNo.ToString();
            }

            //get title
            FormNewGroup frmTemp = new FormNewGroup(title);
            while (true)
            {
                // The dialog is centred over the main form each time it is shown again.
                frmTemp.Top = this.Top + (this.Height - frmTemp.Height) / 2;
                frmTemp.Left = this.Left + (this.Width - frmTemp.Width) / 2;
                frmTemp.ShowDialog();
                // Cancelling leaves both the tree and the DataSet untouched.
                if (frmTemp.bDialogResult)
                {
                    bAdd = frmTemp.bAddGroup;
                    title = frmTemp.szTitle;
                }
                else
                {
                    break;
                }

                //same title check
                if (dsUserDfd.Tables[title] != null)
                {
                    bAdd = false;
                    bReTry = true;
                }

                // If the dialog was accepted without bAddGroup and the name is free, the loop
                // simply shows the dialog again.
                if (bAdd)	//new group
                {
                    #region New _Group
                    TreeNode selnode;
                    TreeNode newnode;

                    selnode = treeView1.Nodes[3].Nodes[i_index];
                    // add treeGroup
                    treeView1.BeginUpdate();
                    // The node text equals the table name, and the delete and open handlers rely
                    // on that to find a group's table.
                    newnode = new TreeNode(title);

                    newnode.ImageIndex = 25;
                    newnode.SelectedImageIndex = 29;
                    selnode.Nodes.Add(newnode);
                    selnode.Expand();
                    treeView1.EndUpdate();

                    //dataset add
                    DataTable dt = new DataTable(title);
                    // Both layouts include a Buffer column because SaveDsXmlFile and OpenDsXmlFile
                    // write "BUFFnull" into every row's Buffer.
                    if (i_index == 1)
                    {
                        //Data for the remote device
                        DataColumn dcAdamType = new DataColumn("AdamType");
                        DataColumn dcTitle = new DataColumn("Title");
                        DataColumn dcIP = new DataColumn("IP");
                        DataColumn dcPassword = new DataColumn("Password");
                        DataColumn dcBuffer = new DataColumn("Buffer");
                        dt.Columns.Add(dcAdamType);
                        dt.Columns.Add(dcTitle);
                        dt.Columns.Add(dcIP);
                        dt.Columns.Add(dcPassword);
                        dt.Columns.Add(dcBuffer);
                    }
                    else
                    {
                        //Data for the local device
                        DataColumn dcAdamType = new DataColumn("AdamType");
                        DataColumn dcTitle = new DataColumn("Title");
                        DataColumn dcModuleType = new DataColumn("ModuleType");
                        DataColumn dcIP = new DataColumn("IP");
                        DataColumn dcTimeout0 = new DataColumn("Timeout0");
                        DataColumn dcTimeout1 = new DataColumn("Timeout1");
                        DataColumn dcTimeout2 = new DataColumn("Timeout2");
                        DataColumn dcTimeout3 = new DataColumn("Timeout3");
                        DataColumn dcPassword = new DataColumn("Password");
                        DataColumn dcComPort = new DataColumn("ComPort");
                        DataColumn dcAddress = new DataColumn("Address");
                        DataColumn dcBaudrate = new DataColumn("Baudrate");
                        DataColumn dcParity = new DataColumn("Parity");
                        DataColumn dcDatabits = new DataColumn("Databits");
                        DataColumn dcStopbits = new DataColumn("Stopbits");
                        DataColumn dcProtocol = new DataColumn("Protocol");
                        DataColumn dcBuffer = new DataColumn("Buffer");
                        dt.Columns.Add(dcAdamType);
                        dt.Columns.Add(dcTitle);
                        dt.Columns.Add(dcModuleType);
                        dt.Columns.Add(dcIP);
                        dt.Columns.Add(dcTimeout0);
                        dt.Columns.Add(dcTimeout1);
                        dt.Columns.Add(dcTimeout2);
                        dt.Columns.Add(dcTimeout3);
                        dt.Columns.Add(dcPassword);
                        dt.Columns.Add(dcComPort);
                        dt.Columns.Add(dcAddress);
                        dt.Columns.Add(dcBaudrate);
                        dt.Columns.Add(dcParity);
                        dt.Columns.Add(dcDatabits);
                        dt.Columns.Add(dcStopbits);
                        dt.Columns.Add(dcProtocol);
                        dt.Columns.Add(dcBuffer);
                    }
                    // Adding the table marks the set as changed, so OpenDsXmlFile will later offer
                    // to save it.
                    dsUserDfd.Tables.Add(dt);
                    m_bDataSetChanged = true;

                    #endregion

                    //中止
                    break;
                }
                else
                {
                    if (bReTry)
                    {
                        MessageBox.Show("The same group name has been used", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            frmTemp.Dispose();
            frmTemp = null;
        }
        /// <summary>
        /// Does nothing unless the user answers Yes. An index of -1 replaces the DataSet with an
        /// empty one of the same title and clears both group branches. Any other index removes, by
        /// name, the table of each group under that branch and then clears the branch's nodes.
        /// </summary>
        private void deleteAllGroup(int i_index)
        {
            String msg = "Delete all group?";
            String caption = "Delete message";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;
            result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                if (i_index == -1)//for all
                {
                    if (dsUserDfd != null)
                    {
                        dsUserDfd = null;
                        dsUserDfd = new DataSet(m_DataSetTitle);
                    }
                    treeView1.Nodes[3].Nodes[0].Nodes.Clear();
                    treeView1.Nodes[3].Nodes[1].Nodes.Clear();
                }
                else
                {
                    for (int i = 0; i < treeView1.Nodes[3].Nodes[i_index].Nodes.Count; i++)
                    {
                        // Each table is removed by the text of its group node, which newGroup and
                        // OpenDsXmlFile set equal to the table name.
                        dsUserDfd.Tables.Remove(treeView1.Nodes[3].Nodes[i_index].Nodes[i].Text);
                    }
                    treeView1.Nodes[3].Nodes[i_index].Nodes.Clear();
                }
                // After a confirmed delete, the set is marked changed, as every other edit marks it.
                m_bDataSetChanged = true;
            }
        }
        /// <summary>
        /// Works on m_SelectNode_RMouse, so a group node must have been stored there first.
        /// Selection moves to its parent before the prompt, and on Yes the table named by the
        /// node's text is removed along with the node.
        /// </summary>
        private void deleteTheGroup()
        {
            treeView1.SelectedNode = m_SelectNode_RMouse.Parent;

            String msg = "Delete the group?";
            String caption = "Delete message";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                dsUserDfd.Tables.Remove(dsUserDfd.Tables[m_SelectNode_RMouse.Text]);
                treeView1.BeginUpdate();
                treeView1.Nodes[3].Nodes[0].Nodes.Remove(m_SelectNode_RMouse);
                treeView1.EndUpdate();
                m_bDataSetChanged = true;
            }
        }
        /// <summary>
        /// Deletes the device under m_SelectNode_RMouse: the row at the node's index in the table
        /// named by its parent's text. The row goes first because Parent and Index are read from
        /// the node, and removing the node from the tree detaches it.
        /// </summary>
        private void deleteTheDevice()
        {
            treeView1.SelectedNode = m_SelectNode_RMouse.Parent;

            String msg = "Delete the device?";
            String caption = "Delete message";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                dsUserDfd.Tables[m_SelectNode_RMouse.Parent.Text].Rows.Remove(dsUserDfd.Tables[m_SelectNode_RMouse.Parent.Text].Rows[m_SelectNode_RMouse.Index]);
                treeView1.BeginUpdate();
                m_SelectNode_RMouse.Parent.Nodes.Remove(m_SelectNode_RMouse);
                treeView1.EndUpdate();
                // The selected node is now the group. If that group's parent shows image 28, the
                // selection handler is run again for it; otherwise an open group information form
                // reloads its list.
                if (treeView1.SelectedNode.Parent.ImageIndex == 28)
                {
                    treeViewAfterSelect(treeView1.SelectedNode);
                }
                else if (frmGroupInformation != null)
                {
                    frmGroupInformation.InitialViewList();
                }
                m_bDataSetChanged = true;
            }
        }

        /// <summary>
        /// Asks for a target file and writes dsUserDfd as Unicode XML without schema. Every row's
        /// Buffer is first reset to "BUFFnull", so buffer contents are never saved. The folder is
        /// remembered, and the unsaved flag is cleared only after a confirmed write.
        /// </summary>
        private void SaveDsXmlFile()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            string szxmlFileInitialPath = @"\HardDisk";
            GetxmlFileInitialPath(out szxmlFileInitialPath);
            dlg.InitialDirectory = szxmlFileInitialPath;
            dlg.Filter = "xml files (*.xml)|*.xml";
            dlg.FilterIndex = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < dsUserDfd.Tables.Count; i++)
                {
                    for (int j = 0; j < dsUserDfd.Tables[i].Rows.Count; j++)
                    {
                        // Every table must have a Buffer column; both layouts made by newGroup
                        // have one.
                        dsUserDfd.Tables[i].Rows[j]["Buffer"] = "BUFFnull";
                    }
                }

                string szFileName = dlg.FileName;
                // FileMode.Create overwrites an existing file of the same name.
                FileStream fileStreamWrite = new FileStream(szFileName, FileMode.Create);
                System.Xml.XmlTextWriter xmltextWrite = new System.Xml.XmlTextWriter(fileStreamWrite, System.Text.Encoding.Unicode);
                dsUserDfd.WriteXml(xmltextWrite, XmlWriteMode.IgnoreSchema);
                fileStreamWrite.Close();

                // save the final dir
                FileInfo fileInfo = new FileInfo(dlg.FileName);
                // The chosen folder is stored so the next open or save dialog starts there.
                SetxmlFileInitialPath(fileInfo.DirectoryName);
                m_bDataSetChanged = false;
            }
        }
        /// <summary>
        /// Offers to save unsaved edits first; answering No discards them. If the file dialog is
        /// then cancelled, the current groups stay as they are.
        /// </summary>
        private void OpenDsXmlFile()
        {
            if (m_bDataSetChanged)
            {
                String msg = "DataSet is changed, do you want to save it?";
                String caption = "Confirm dialog";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;


                result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    SaveDsXmlFile();
                }
            }
            OpenFileDialog dlg = new OpenFileDialog();
            string szxmlFileInitialPath = "c:\\";
            GetxmlFileInitialPath(out szxmlFileInitialPath);
            dlg.InitialDirectory = szxmlFileInitialPath;
            dlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The DataSet is replaced and the local group branch is cleared before reading, so
                // groups from the file are not mixed with old ones.
                if (dsUserDfd != null)
                {
                    dsUserDfd = null;
                    dsUserDfd = new DataSet(m_DataSetTitle);
                    treeView1.BeginUpdate();
                    treeView1.Nodes[3].Nodes[0].Nodes.Clear();
                    treeView1.EndUpdate();
                }
                string szFileName = dlg.FileName;
                FileStream fileStreamRead = new FileStream(szFileName, FileMode.Open);
                System.Xml.XmlTextReader xmltextRead = new System.Xml.XmlTextReader(fileStreamRead);
                // With no resolver, the reader does not fetch external resources the XML refers
                // to.
                xmltextRead.XmlResolver = null;
                try
                {
                    dsUserDfd.ReadXml(xmltextRead);
                }
                finally
                {
                    xmltextRead.Close();
                }
                // The file is accepted only if the DataSet name read from it equals
                // m_DataSetTitle. Otherwise the set is emptied and a message is shown.
                if (dsUserDfd.DataSetName == m_DataSetTitle)
                {
                    treeView1.BeginUpdate();
                    string tableTitle;
                    string szIP;
                    string szTitle;
                    string szComPort;
                    TreeNode tableNode;
                    TreeNode selNode;
                    TreeNode deviceNode;
                    int index1, index2;
                    // First pass: one node per table, placed under the remote branch when its
                    // first row's AdamType is "RemoteDevice" and under the local branch otherwise.
                    for (index1 = 0; index1 < dsUserDfd.Tables.Count; index1++)
                    {
                        tableTitle = dsUserDfd.Tables[index1].TableName;
                        tableNode = new TreeNode(tableTitle);
                        tableNode.ImageIndex = 25;
                        tableNode.SelectedImageIndex = 29;
                        //0 = local 1=remote
                        if (dsUserDfd.Tables[tableTitle].Rows[0]["AdamType"].ToString() == "RemoteDevice")
                        {
                            selNode = treeView1.Nodes[3].Nodes[1];
                        }
                        else
                        {
                            selNode = treeView1.Nodes[3].Nodes[0];
                        }
                        selNode.Nodes.Add(tableNode);
                    }
                    //show
                    int index0Local = 0, index0Remote = 0;
                    for (index1 = 0; index1 < dsUserDfd.Tables.Count; index1++)
                    {
                        tableTitle = dsUserDfd.Tables[index1].TableName;

                        if (dsUserDfd.Tables[tableTitle].Rows[0]["AdamType"].ToString() == "RemoteDevice")
                        {
                            selNode = treeView1.Nodes[3].Nodes[1];
                            tableNode = selNode.Nodes[index0Remote];
                            index0Remote++;
                        }
                        else
                        {
                            selNode = treeView1.Nodes[3].Nodes[0];
                            tableNode = selNode.Nodes[index0Local];
                            index0Local++;
                        }
                        for (index2 = 0; index2 < dsUserDfd.Tables[index1].Rows.Count; index2++)
                        {
                            // Whether a group is remote is decided by its first row only. Within a
                            // local group, each row's own AdamType picks the label and icon.
                            if (dsUserDfd.Tables[tableTitle].Rows[0]["AdamType"].ToString() == "RemoteDevice")
                            {
                                szIP = dsUserDfd.Tables[index1].Rows[index2]["IP"].ToString();
                                szTitle = dsUserDfd.Tables[index1].Rows[index2]["Title"].ToString();
                                deviceNode = new TreeNode(szIP + "-[" + szTitle + "]");
                                deviceNode.ImageIndex = 26;
                                deviceNode.SelectedImageIndex = 27;
                                tableNode.Nodes.Add(deviceNode);
                            }
                            else //local
                            {
                                // Serial device types are labelled "COM<port>-[title]", and their
                                // icon depends on whether Protocol is "MODBUS". The other local
                                // types are labelled "<IP>-[title]".
                                if (dsUserDfd.Tables[tableTitle].Rows[index2]["AdamType"].ToString() == "Adam4000") //adam4000
                                {
                                    szComPort = dsUserDfd.Tables[index1].Rows[index2]["ComPort"].ToString();
                                    szTitle = dsUserDfd.Tables[index1].Rows[index2]["Title"].ToString();
                                    deviceNode = new TreeNode("COM" + szComPort + "-[" + szTitle + "]");
                                    if (dsUserDfd.Tables[tableTitle].Rows[index2]["Protocol"].ToString() == "MODBUS")
                                    {
                                        deviceNode.ImageIndex = 16;
                                        deviceNode.SelectedImageIndex = 17;
                                    }
                                    else
                                    {
                                        deviceNode.ImageIndex = 8;
                                        deviceNode.SelectedImageIndex = 9;
                                    }
                                    tableNode.Nodes.Add(deviceNode);
                                }
                                else if (dsUserDfd.Tables[tableTitle].Rows[index2]["AdamType"].ToString() == "Adam5000") //Adam5000
                                {
                                    szComPort = dsUserDfd.Tables[index1].Rows[index2]["ComPort"].ToString();
                                    szTitle = dsUserDfd.Tables[index1].Rows[index2]["Title"].ToString();
                                    deviceNode = new TreeNode("COM" + szComPort + "-[" + szTitle + "]");
                                    if (dsUserDfd.Tables[tableTitle].Rows[index2]["Protocol"].ToString() == "MODBUS")
                                    {
                                        deviceNode.ImageIndex = 36;
                                        deviceNode.SelectedImageIndex = 37;
                                    }
                                    else
                                    {
                                        deviceNode.ImageIndex = 10;
                                        deviceNode.SelectedImageIndex = 11;
                                    }
                                    tableNode.Nodes.Add(deviceNode);
                                }
                                else if (dsUserDfd.Tables[tableTitle].Rows[index2]["AdamType"].ToString() == "Adam6000") //Adam6000
                                {
                                    szIP = dsUserDfd.Tables[index1].Rows[index2]["IP"].ToString();
                                    szTitle = dsUserDfd.Tables[index1].Rows[index2]["Title"].ToString();
                                    deviceNode = new TreeNode(szIP + "-[" + szTitle + "]");
                                    deviceNode.ImageIndex = 8;
                                    deviceNode.SelectedImageIndex = 9;
                                    tableNode.Nodes.Add(deviceNode);
                                }
                                else
                                {
                                    szIP = dsUserDfd.Tables[index1].Rows[index2]["IP"].ToString();
                                    szTitle = dsUserDfd.Tables[index1].Rows[index2]["Title"].ToString();
                                    deviceNode = new TreeNode(szIP + "-[" + szTitle + "]");
                                    deviceNode.ImageIndex = 20;
                                    deviceNode.SelectedImageIndex = 21;
                                    tableNode.Nodes.Add(deviceNode);
                                }
                            }
                        }
                    }
                    treeView1.Nodes[3].ExpandAll();
                    treeView1.EndUpdate();
                    // The loaded state counts as saved, so no save prompt appears until something
                    // is edited.
                    m_bDataSetChanged = false;

                    #region tempBuf

                    // Buffers are reset to "BUFFnull" after loading, matching what SaveDsXmlFile
                    // writes.
                    for (index1 = 0; index1 < dsUserDfd.Tables.Count; index1++)
                    {
                        for (index2 = 0; index2 < dsUserDfd.Tables[index1].Rows.Count; index2++)
                        {
                            dsUserDfd.Tables[index1].Rows[index2]["Buffer"] = "BUFFnull";
                        }
                    }

                    #endregion
                }
                else //error xml file
                {
                    // A file with the wrong set name leaves an empty DataSet, and the group nodes
                    // stay cleared.
                    dsUserDfd = null;
                    dsUserDfd = new DataSet(m_DataSetTitle);
                    MessageBox.Show("It is not the AdvAdamNETUtility dataset type");
                }
                // save the final dir
                FileInfo fileInfo = new FileInfo(dlg.FileName);
                SetxmlFileInitialPath(fileInfo.DirectoryName);
            }
        }
        #endregion

    }
}

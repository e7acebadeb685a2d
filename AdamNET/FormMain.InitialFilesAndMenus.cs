/*
 * Loads and saves the device group tree and the COM port list as two XML files in the "program"
 * folder under the install directory, and dispatches the main window's menu commands.
 * OpenFileInitial fills dsUserDfd, rebuilds the group branch under treeView1.Nodes[3].Nodes[0],
 * and then calls OpenFileInitial_COM, which adds port nodes under treeView1.Nodes[0] and renumbers
 * them in ascending order with RefreshCOMnode. SaveFileInitial and SaveFileInitial_COM write the
 * same two files back, and FormMain_Closing calls them when the registry setting reads "AUTO". The
 * menu handlers pick an action from the selected node's ImageIndex and first store that node in
 * m_SelectNode_RMouse for the helpers they call. dsUserDfd and m_bDataSetChanged are shared by the
 * loading, renaming and closing code.
 */
using System;
using AdvRefFunc;
using Advantech.AdamForm;
using Advantech.Common;
using Advantech.Adam;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Data;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;



namespace AdamNET {
	public partial class FormMain : System.Windows.Forms.Form 
    {
     #region  OpenFileInitial()
        //  関数名 : OpenFileInitial
        //  動作　 : xmlファイルを読み込んで、treeview構造を更新する
    private void OpenFileInitial() {
            // A bare file name; it is joined below to the install directory and its "program"
            // subfolder.
            string m_IniFilePath = "AdvInitialGroup.xml";

            //  1-1   if dataset is empty then clear the dataset
            if (dsUserDfd != null) {
                // A fresh DataSet named m_DataSetTitle drops the tables of any earlier load, so
                // ReadXml below starts from an empty set.
                dsUserDfd = null;
                dsUserDfd = new DataSet(m_DataSetTitle);   ////For cleaning
                //  1-2  clear all node
                treeView1.BeginUpdate();
                // Only the group children under Nodes[3].Nodes[0] are cleared, because that is the
                // branch the loops below rebuild; the other branches keep their nodes.
                treeView1.Nodes[3].Nodes[0].Nodes.Clear();
                treeView1.EndUpdate();
            }

            // open xml file
            string szNetFilePath;
            // With no install directory found, nothing is loaded, and the COM list at the end is
            // skipped as well, because this return comes before OpenFileInitial_COM.
            if (!this.GetAdamNETAppDir(out szNetFilePath))
                return;

            // Example: with the default directory "\HardDisk\Adam.NET Utility" the path becomes
            // "\HardDisk\Adam.NET Utility\program\AdvInitialGroup.xml"; Replace then turns every
            // backslash into the platform's separator.
            szNetFilePath = (szNetFilePath + "\\program" + "\\" + m_IniFilePath).Replace('\\', Path.DirectorySeparatorChar);
            FileInfo fi = new FileInfo(szNetFilePath);
            // A missing group file also returns before OpenFileInitial_COM, so the COM port list
            // is only restored when this file exists.
            if (!fi.Exists)
               return;

            FileStream fs = new FileStream(szNetFilePath, System.IO.FileMode.Open);
            XmlTextReader r = new XmlTextReader(fs);
            // With no resolver, external resources named in the XML are not fetched while reading.
            r.XmlResolver = null;
            // Each table read here is one group: its TableName becomes a group node and each of
            // its rows becomes a device node under it.
            dsUserDfd.ReadXml(r);
            r.Close();

            // The data is accepted only when the DataSet still carries the name m_DataSetTitle
            // after reading; otherwise the else branch throws it away.
            if (dsUserDfd.DataSetName == m_DataSetTitle)
            {
                treeView1.BeginUpdate();

                int i;
                // First pass: one group node per table, added in table order, so child i of the
                // group branch matches table i.
                for (i = 0; i < dsUserDfd.Tables.Count;i++)
                { 
                    String sTableName = dsUserDfd.Tables[i].TableName;

                    System.Windows.Forms.TreeNode group_node;
                    group_node = new TreeNode(sTableName);
                    group_node.ImageIndex = 25;
                    group_node.SelectedImageIndex = 29;

                    TreeNode n;
                    n = treeView1.Nodes[3].Nodes[0];
                    n.Nodes.Add(group_node);
                }
                TreeNode m;
                int j = 0;
                int k;

                // Second pass: j advances in step with i, so the devices of table i are added
                // under the i-th group node created by the first pass.
                for (i = 0; i < dsUserDfd.Tables.Count; i++)
                { 
                    String sTableName = dsUserDfd.Tables[i].TableName;

                    TreeNode n;
                    n = treeView1.Nodes[3].Nodes[0];
                    TreeNode group_node;
                    group_node = n.Nodes[j];
                    j++;

                    // Each row must have the AdamType, Title and Buffer columns, plus ComPort or
                    // IP depending on its type, because the indexers below are read without
                    // checks.
                    for (k = 0; k < dsUserDfd.Tables[i].Rows.Count; k++)
                    {
                        // AdamType picks the label and icons: "Adam4000" and "Adam5000" rows are
                        // labelled with their COM port, for example ComPort "2" and Title "Tank"
                        // give "COM2-[Tank]"; the other types use the IP column.
                        if (dsUserDfd.Tables[sTableName].Rows[k]["AdamType"].ToString() == "Adam4000")
                        {
                            string buf_com;
                            string buf_title;

                            buf_com = dsUserDfd.Tables[i].Rows[k]["ComPort"].ToString();
                            buf_title = dsUserDfd.Tables[i].Rows[k]["Title"].ToString();
                                
                            m = new TreeNode("COM" + buf_com+"-["+buf_title+"]");
                            // A "MODBUS" protocol picks icons 16/17, and any other protocol value
                            // picks 8/9.
                            if (dsUserDfd.Tables[sTableName].Rows[k]["Protocol"].ToString() == "MODBUS")
                            {
                                m.ImageIndex = 16;
                                m.SelectedImageIndex = 17;;
                            }
                            else
                            {
                                m.ImageIndex = 8;
                                m.SelectedImageIndex = 9;
                            }
                            group_node.Nodes.Add(m);	
                        }
                        else if (dsUserDfd.Tables[sTableName].Rows[k]["AdamType"].ToString() == "Adam5000")
                        {
                            string buf_com;
                            string buf_title;
                            buf_com = dsUserDfd.Tables[i].Rows[k]["ComPort"].ToString();
                            buf_title = dsUserDfd.Tables[i].Rows[k]["Title"].ToString();

                            m = new TreeNode("COM" + buf_com+"-["+buf_title+"]");
                            // For this type, "MODBUS" picks icons 36/37, and any other protocol
                            // value picks 10/11.
                            if (dsUserDfd.Tables[sTableName].Rows[k]["Protocol"].ToString() == "MODBUS")
                            {
                                m.ImageIndex = 36;
                                m.SelectedImageIndex = 37; ;
                            }
                            else
                            {
                                m.ImageIndex = 10;
                                m.SelectedImageIndex = 11;
                            }
                            group_node.Nodes.Add(m);	
                        }
                        else if (dsUserDfd.Tables[sTableName].Rows[k]["AdamType"].ToString() == "Adam6000")
                        {
                            string buf_ip;
                            string buf_title;

                            buf_ip = dsUserDfd.Tables[i].Rows[k]["IP"].ToString();
                            buf_title = dsUserDfd.Tables[i].Rows[k]["Title"].ToString();

                            m = new TreeNode(buf_ip+"-["+buf_title+"]");
                            m.ImageIndex = 8;
                            m.SelectedImageIndex = 9;
                            group_node.Nodes.Add(m);
                        }
                        else
                        {
                            // Any AdamType not matched above, including an empty value, is
                            // labelled from the IP column and gets icons 20/21.
                            string buf_ip;
                            string buf_title;

                            buf_ip = dsUserDfd.Tables[i].Rows[k]["IP"].ToString();
                            buf_title = dsUserDfd.Tables[i].Rows[k]["Title"].ToString();

                            m = new TreeNode(buf_ip+"-["+buf_title+"]");
                            m.ImageIndex = 20;
                            m.SelectedImageIndex = 21;
                            group_node.Nodes.Add(m);
                        }
                    }//for (k...)
                }//for (i...)

                // Expands the whole Nodes[3] subtree, so every group and device loaded is visible.
                treeView1.Nodes[3].ExpandAll();

                treeView1.EndUpdate();

                //2.  記憶されてるファイルが読み込んだので、DataSetが変更起こらないはず。
                m_bDataSetChanged = false;

                // After the flag is cleared, every row's Buffer column is set to "BUFFnull". These
                // writes change row values, but m_bDataSetChanged stays false.
                for (int x = 0; x < dsUserDfd.Tables.Count; x++)
                    for (int y = 0; y < dsUserDfd.Tables[x].Rows.Count; y++)
                    {
                        dsUserDfd.Tables[x].Rows[y]["Buffer"] = "BUFFnull";
                    }

              }
            else
            {
                // The rejected data is replaced with an empty set of the expected name, so a later
                // SaveFileInitial writes an empty group file.
                dsUserDfd = null;
                dsUserDfd = new DataSet(m_DataSetTitle);

                MessageBox.Show("It is not the " + m_DataSetTitle + " dataset type", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            
            // The COM port list is loaded after both the accept and reject branches, but not after
            // the early returns above.
            OpenFileInitial_COM();
        }
    #endregion 
        #region  OpenFileInitial_COM()
    /// <summary>
    /// 関数名 : OpenFileInitial_COM
    /// 動作　 : 起動するときにxmlファイルを読んで、treeview構造を更新する事。（COM port）
    /// </summary> 
    private void OpenFileInitial_COM()
    {
        TreeNode m;
        // bchack stays true while no existing port node has the same text as the current column.
        bool bchack = true;

        string m_IniFilePath = "AdvInitialCOM.xml";
        string m_TabelName = "COMport";
        System.Data.DataSet ds = new DataSet("AdvInitialCOM"); 

        // open xml file
        string szNetFilePath;
        // The result is not checked here. On failure the path still holds the default directory
        // set by GetAdamNETAppDir_Default, and the Exists check below decides whether anything is
        // read.
        this.GetAdamNETAppDir(out szNetFilePath);

        szNetFilePath = (szNetFilePath + "\\program" + "\\" + m_IniFilePath).Replace('\\', Path.DirectorySeparatorChar);
        FileInfo fi = new FileInfo(szNetFilePath);
        if (!fi.Exists)
            return;

        FileStream fs = new FileStream(szNetFilePath, System.IO.FileMode.Open);
        XmlTextReader r = new XmlTextReader(fs);
        r.XmlResolver = null;
        ds.ReadXml(r);
        r.Close();

        // The expected layout is the one SaveFileInitial_COM writes: a DataSet named
        // "AdvInitialCOM" whose first table is "COMport", with one row and 256 columns.
        if (ds.DataSetName == "AdvInitialCOM")
        {
            if (m_TabelName == ds.Tables[0].TableName)  // COMport
            {
                // Column i is named "COM" + i, for COM0 to COM255, and a cell holding "1" means
                // that port was in the list when it was saved.
                for (int i = 0; i < 256; i++)
                {
                    bchack = true;
                    if (ds.Tables[m_TabelName].Rows[0][i].ToString() == "1")
                    {
                        for (int j = 0; j < treeView1.Nodes[0].Nodes.Count; j++)
                        {
                            // Example: for i = 3 the column name "COM3" is compared with each
                            // existing node's text, so a port already in the tree is not added a
                            // second time.
                            if (treeView1.Nodes[0].Nodes[j].Text == ds.Tables[m_TabelName].Columns[i].ToString())
                            {
                                bchack = false;
                                break;
                            }
                        }
                        if (bchack)
                        {	
                            m = new TreeNode("COM" + i);
                            // The Tag holds the port number as a boxed int. RefreshCOMnode and
                            // SaveFileInitial_COM cast every Tag under Nodes[0] to int, so every
                            // node there needs one.
                            m.Tag = i;
                            m.ImageIndex = 2;
                            m.SelectedImageIndex = 3;
                            treeView1.Nodes[0].Nodes.Add(m);
                        }
                    }
                }
                // New nodes were appended at the end, so the branch is renumbered into ascending
                // port order.
                this.RefreshCOMnode(0);
            }
            else
            {
                MessageBox.Show("It is not the " + m_TabelName + " dataset type", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        else
        {
            MessageBox.Show("It is not the " +"AdvInitialCOM"+ " dataset type", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
     }
    #endregion 
        #region RefreshCOMnode(int m_IdxTree ) 
        /// <summary>
        /// Selection sort of the child Tags of treeView1.Nodes[m_IdxTree]. Only the Tag and Text of
        /// each node are rewritten; the nodes are not moved, so any other property stays with its
        /// position. Example: Tags 5, 1, 3 give sortedTags {1, 3, 5}, and the nodes then read COM1,
        /// COM3, COM5 from top to bottom.
        /// </summary>
        void RefreshCOMnode(int m_IdxTree) 
        {
            int i, j;
            // 999 is above every port number from 0 to 255, so the first untaken node always beats
            // it.
            int minTag = 999, minIndex = 0, n_node;
            n_node = treeView1.Nodes[m_IdxTree].Nodes.Count;

            int[] sortedTags = new int[n_node];
            for (j = 0; j < n_node; j++) 
            {
                minTag = 999;
                minIndex = 0;

                for (i = 0; i < n_node; i++) 
                {
                    // The strict < keeps the first of equal Tags, and taken nodes marked 9999 can
                    // never win.
                    if ((int)(treeView1.Nodes[m_IdxTree].Nodes[i].Tag) < minTag) 
                    {
                        minTag = (int)(treeView1.Nodes[m_IdxTree].Nodes[i].Tag);
                        minIndex = i;
                    }
                }

                sortedTags[j] = (int)(treeView1.Nodes[m_IdxTree].Nodes[minIndex].Tag);
                // Marks the taken node with 9999 so later passes never pick it again; the real
                // numbers are kept in sortedTags and written back below.
                treeView1.Nodes[m_IdxTree].Nodes[minIndex].Tag = 9999;
            }
            // Writes the sorted numbers back by position, replacing the 9999 markers, and renames
            // each node to match its new Tag.
            for (j = 0; j < n_node; j++) 
            {
                treeView1.Nodes[m_IdxTree].Nodes[j].Tag = sortedTags[j];
                treeView1.Nodes[m_IdxTree].Nodes[j].Text = "COM" + sortedTags[j];
            }
        }
        #endregion
        #region  SaveFileInitial()
        /// <summary>
    /// 関数名 : SaveFileInitial
    /// 動作　 : xmlファイルに設定データを書くこと。
    /// </summary> 
    private void SaveFileInitial()
    {
        string m_IniFilePath = "AdvInitialGroup.xml";

        string szNetFilePath;
        if (!this.GetAdamNETAppDir(out szNetFilePath))
            return;

        // The path is built as in OpenFileInitial, with the same "program" subfolder and separator
        // replacement.
        szNetFilePath = (szNetFilePath + "\\program" + "\\" + m_IniFilePath).Replace('\\', Path.DirectorySeparatorChar);


        //開くファイル
        FileStream fs = new FileStream(szNetFilePath, FileMode.Create);
        //Xmlデータを出力する
        XmlTextWriter w = new XmlTextWriter(fs, System.Text.Encoding.Unicode);

        // WriteSchema stores the table and column definitions along with the data, so
        // OpenFileInitial can rebuild each group table from the file alone.
        dsUserDfd.WriteXml(w, XmlWriteMode.WriteSchema);
        fs.Close();
        
    }
    #endregion        
        #region SaveFileInitial_COM() 
        /// <summary>
    /// 関数名 : SaveFileInitial_COM
    /// 動作　 : xmlファイルに設定データを書くこと。（COM Port）
    /// </summary> 
    private void SaveFileInitial_COM()
    {
        int  i = 0, j = 0;

        string m_IniFilePath = "AdvInitialCOM.xml";
        string m_strTableName = "COMport";
        string szNetFilePath;


        if (!this.GetAdamNETAppDir(out szNetFilePath))
            return;

        // The DataSet and table names must match what OpenFileInitial_COM checks when it reads the
        // file back.
        System.Data.DataSet ds = new DataSet("AdvInitialCOM");

        szNetFilePath = (szNetFilePath + "\\program" + "\\" + m_IniFilePath).Replace('\\', Path.DirectorySeparatorChar);


        DataTable dt = new DataTable(m_strTableName);
        // One column for each port number from 0 to 255, named like the Text of the port nodes.
        DataColumn[] dc = new DataColumn[256];

        //Create new DataColumn COM1
        for (i = 0; i < 256; i++)
            dc[i] = new DataColumn();
        //Chag it`s ColumnName

        for (i = 0; i < 256; i++)
        {
            dc[i].ColumnName = "COM" + i;
            dt.Columns.Add(dc[i]);   //AdvInitialCOM.xml
        }
        ds.Tables.Add(dt); //add to DataSet

        //create new row   
        DataRow[] dr;
        // The whole port list is stored as one row.
        dr = new DataRow[1];
        dr[0] = ds.Tables[m_strTableName].NewRow();
        //add row Data       
        for (i = 0; i < 256; i++)
        {
            // Every cell starts as "0" and becomes "1" when any node under Nodes[0] has that port
            // number as its Tag. Example: nodes tagged 1 and 3 give "1" in COM1 and COM3 and "0"
            // in the other 254 cells.
            dr[0][i] = "0";

            for (j = 0; j < treeView1.Nodes[0].Nodes.Count; j++)
            {
                if ((int)(treeView1.Nodes[0].Nodes[j].Tag) == i)
                {
                    dr[0][i] = "1";
                    break;
                }
            }
        }

        ds.Tables[m_strTableName].Rows.Add(dr[0]);

        //開くファイル
        FileStream fs = new FileStream(szNetFilePath, FileMode.Create);
        //Xmlデータを出力する
        XmlTextWriter w = new XmlTextWriter(fs, System.Text.Encoding.Unicode);
        //AdvInitialCOM.xml
        ds.WriteXml(w, XmlWriteMode.WriteSchema);

        fs.Close();

            
    }
    #endregion
        #region FormMain_Closing(object sender, CancelEventArgs e)
        /// <summary>
        /// Asks before closing. On Yes, the two initial files are saved if the registry setting
        /// reads "AUTO", and then the user is asked about saving changed data. On No, the close is
        /// cancelled.
        /// </summary>
        void FormMain_Closing(object sender, CancelEventArgs e)
        {
            string szDlg = "Are you sure to exit?";
            string szDlgTitle = "Confirm dialog";
            MessageBoxButtons btnY_N = MessageBoxButtons.YesNo;
            DialogResult dlgr;

            dlgr = MessageBox.Show(szDlg, szDlgTitle, btnY_N, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (dlgr == DialogResult.Yes) {
                // Set before any saving, so other code can tell the form is shutting down.
                m_ClosingFlag = true;
                bool bAuto = false;
                // Returns false when the registry value is missing, and then nothing is
                // auto-saved. It also syncs the check mark of menuItem8.
                if (this.GetAutoOpenFileState(ref bAuto)) {
                    if (bAuto)
                    {
                        // The auto-save writes the current dsUserDfd even if the user answers No
                        // to the prompt about changes below.
                        this.SaveFileInitial();
                        this.SaveFileInitial_COM();
                    }
                }

                if (m_bDataSetChanged) {
                    szDlg = "DataSet is changed, do you want to save it?";
                    szDlgTitle = "Confirm dialog";
                    dlgr = MessageBox.Show(szDlg, szDlgTitle, btnY_N, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    if (dlgr == DialogResult.Yes)
                        this.SaveDsXmlFile();
                    // Cancel is only reset on this path; with no unsaved changes it is left as it
                    // came in.
                    e.Cancel = false;
                }
            }
            else
                e.Cancel = true;
        }
        #endregion

        #region ModifyTheGroupName()
        /// <summary>
        /// Renames the group in m_SelectNode_RMouse by renaming both its DataTable and its tree
        /// node. The dialog is shown again until the result is valid: a new unused, non-empty name
        /// is applied, an empty name reopens the dialog, an unchanged name exits with no change,
        /// and a name already in use shows a message first.
        /// </summary>
        private void ModifyTheGroupName()
        {
            string szNewName = "";
            string szOldName = m_SelectNode_RMouse.Text;
            FormNewGroup frmNewGroup = new FormNewGroup(szOldName, true);

            while (true)
            {
                // Centres the dialog over the main form each time it is shown again.
                frmNewGroup.Top = this.Top + (this.Height - frmNewGroup.Height) / 2;
                frmNewGroup.Left = this.Left + (this.Width - frmNewGroup.Width) / 2;
                frmNewGroup.ShowDialog();
                szNewName = frmNewGroup.szTitle;

                // No table with this name means the name is free, or empty, which is handled next.
                if (dsUserDfd.Tables[szNewName] == null)
                {
                    if (szNewName == "")
                        continue;

                    dsUserDfd.Tables[szOldName].TableName = szNewName;
                    m_SelectNode_RMouse.Text = szNewName;
                    m_bDataSetChanged = true;
                    break;
                }

                // Reached only when the name is already a table. If it is the old name, nothing
                // needs renaming.
                if (szNewName == szOldName)
                    break;

                MessageBox.Show("The modified group name is used!\n You have to change another one.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

            frmNewGroup.Dispose();
            frmNewGroup = null;
        }
        #endregion

        #region menuItem6_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Opens a data file through OpenDsXmlFile.
        /// </summary>
        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            this.OpenDsXmlFile();
        }
        #endregion

        #region menuItem7_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Saves the data through SaveDsXmlFile.
        /// </summary>
        private void menuItem7_Click(object sender, System.EventArgs e)
        {
            this.SaveDsXmlFile();
        }
    #endregion 
        #region menuItem8_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Toggles the check mark and stores "AUTO" or "MANUAL" in the registry; FormMain_Closing
        /// auto-saves only when it reads "AUTO".
        /// </summary>
        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            if (menuItem8.Checked)
            {
                menuItem8.Checked = false;
                SetAutoOpenFileState("MANUAL");
            }
            else
            {
                menuItem8.Checked = true;
                SetAutoOpenFileState("AUTO");
            }
        }
        #endregion 
       
        #region menuItem10_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Starts a device search under the selected node: a COM port node (image 2, as set by
        /// OpenFileInitial_COM) runs a serial search, and the node with image 1 runs a UDP search.
        /// </summary>
        private void menuItem10_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select a COM port node or the ADAM5000TCP_6000(Ethernet) node before press 'Search' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // A COM search also needs adamCom and frmCom to exist; without them this falls through
            // to the message at the end.
            if (treeView1.SelectedNode.ImageIndex == 2 && adamCom != null && frmCom != null) // COM port
            {
                // The pending settings are applied first, so the comSet entry for adamCom's port
                // number is up to date before it is pushed to the port.
                frmCom.ApplySetting();
                adamCom.SetComPortState( comSet[adamCom.GetPortNum()].Baudrate,
                    comSet[adamCom.GetPortNum()].Databits,
                    comSet[adamCom.GetPortNum()].Parity,
                    comSet[adamCom.GetPortNum()].Stopbits);
                adamCom.SetComPortTimeout( comSet[adamCom.GetPortNum()].Timeout,
                    comSet[adamCom.GetPortNum()].Timeout,0,
                    comSet[adamCom.GetPortNum()].Timeout,0);
                Advantech.AdamForm.FormCOMSearch frmCOMSearch = new Advantech.AdamForm.FormCOMSearch(ref treeView1, ref adamCom, base.Width, base.Height);
                frmCOMSearch.ShowDialog();
                frmCOMSearch.Dispose();
                frmCOMSearch = null;
                treeView1.Focus();
            }
            else if (treeView1.SelectedNode.ImageIndex == 1) // LAN
            {
                // The list is cleared so it holds only devices found by this search.
                adamList.Clear();
                Advantech.AdamForm.FormUDPSearch formUDPSearch = new Advantech.AdamForm.FormUDPSearch(ref treeView1, ref adamList, m_iTimeout[2], SearchType.UDP, base.Width, base.Height);
                formUDPSearch.ShowDialog();
                formUDPSearch.Dispose();
                formUDPSearch = null;

                if (m_sPwdBuf != null)
                    m_sPwdBuf = null;
                // One password slot per device found; the earlier buffer and its contents are
                // dropped.
                m_sPwdBuf = new string[adamList.Count];
            }
            else
            {
                MessageBox.Show("Please select a COM port node or the ADAM5000TCP_6000(Ethernet) node before press 'Search' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
        }
    #endregion 
        #region menuItem11_Click(object sender, System.EventArgs e)
        private void menuItem11_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select a COM port node or LAN node before press 'AddDevicesToGroup' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Only nodes with image index 2, 4 or 6 can add devices to a group.
            if (treeView1.SelectedNode.ImageIndex == 2 || treeView1.SelectedNode.ImageIndex == 4 || treeView1.SelectedNode.ImageIndex == 6)
            {
                this.AddDevicesToGroup(1);
            }
            else
            {
                MessageBox.Show("Please select a COM port node or LAN node before press 'AddDevicesToGroup' button!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

        }
        #endregion 
        #region menuItem13_Click(object sender, System.EventArgs e)
        private void menuItem13_Click(object sender, System.EventArgs e)
        {
            // Stored before the null check, so a later helper sees the current selection even when
            // it is null.
            m_SelectNode_RMouse = treeView1.SelectedNode;

            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select a group node ,Adam device node or eAutomation node before press 'New' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Image 28 or 23 creates a new group, passing the selected node's position among its
            // siblings.
            if (treeView1.SelectedNode.ImageIndex == 28 || treeView1.SelectedNode.ImageIndex == 23)
            {
                this.newGroup(treeView1.SelectedNode.Index);
            }
            else if (treeView1.SelectedNode.ImageIndex == 25)
            {
                // On a group node (image 25), a device is added only when the group's parent does
                // not have image 28; otherwise nothing happens and no message is shown.
                if (treeView1.SelectedNode.Parent.ImageIndex != 28)
                    this.newAdamDevice();
            }
            else
            {
                MessageBox.Show("Please select a group node ,Adam device node or eAutomation node before press 'New' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 
        #region menuItem14_Click(object sender, System.EventArgs e)
        private void menuItem14_Click(object sender, System.EventArgs e)
        {
            m_SelectNode_RMouse = treeView1.SelectedNode;

            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select a group node device node before press 'Modify' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Image 25 is the group image set by OpenFileInitial, so this branch renames the
            // group.
            if (treeView1.SelectedNode.ImageIndex == 25)
            {
                this.ModifyTheGroupName();
            }
            else if (treeView1.SelectedNode.ImageIndex == 8 || treeView1.SelectedNode.ImageIndex == 10 || treeView1.SelectedNode.ImageIndex == 16 || treeView1.SelectedNode.ImageIndex == 18 || treeView1.SelectedNode.ImageIndex == 20 || treeView1.SelectedNode.ImageIndex == 30 || treeView1.SelectedNode.ImageIndex == 36)
            {
                // A device image counts only when the node sits directly under a group; otherwise
                // nothing happens and no message is shown.
                if (treeView1.SelectedNode.Parent.ImageIndex == 25)
                {
                    this.ModifyTheDevice_Adam();
                }
            }
            else
            {
                MessageBox.Show("Please select a group node device node before press 'Modify' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 
        #region menuItem15_Click(object sender, System.EventArgs e)
        private void menuItem15_Click(object sender, System.EventArgs e)
        {
            m_SelectNode_RMouse = treeView1.SelectedNode;

            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select a node nuder Personalize group node before press 'Delete' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // The node's image decides the action: a group (25) deletes that group, image 26 or a
            // device under a group deletes one device, and image 28 or 23 deletes all groups at
            // the node's position among its siblings.
            if (treeView1.SelectedNode.ImageIndex == 25)
            {
                this.deleteTheGroup();
            }
            else if (treeView1.SelectedNode.ImageIndex == 26)
            {
                this.deleteTheDevice();
            }
            else if (treeView1.SelectedNode.ImageIndex == 8 || treeView1.SelectedNode.ImageIndex == 10 || treeView1.SelectedNode.ImageIndex == 16 || treeView1.SelectedNode.ImageIndex == 18 || treeView1.SelectedNode.ImageIndex == 20 || treeView1.SelectedNode.ImageIndex == 30 || treeView1.SelectedNode.ImageIndex == 36)
            {
                if (treeView1.SelectedNode.Parent.ImageIndex == 25)
                {
                    this.deleteTheDevice();
                }
            }
            else if (treeView1.SelectedNode.ImageIndex == 28 || treeView1.SelectedNode.ImageIndex == 23)
            {
                this.deleteAllGroup(treeView1.SelectedNode.Index);
            }
            else
            {
                MessageBox.Show("Please select a node nuder Personalize group node before press 'Delete' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 

        #region menuItem17_Click(object sender, System.EventArgs e)
        private void menuItem17_Click(object sender, System.EventArgs e)
        {
            m_SelectNode_RMouse = treeView1.SelectedNode;

            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select a device node nuder Personalize group node before press 'Sort up' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Unlike Modify and Delete, image 26 is also accepted for sorting.
            if (treeView1.SelectedNode.ImageIndex == 8 || treeView1.SelectedNode.ImageIndex == 10 || treeView1.SelectedNode.ImageIndex == 16 || treeView1.SelectedNode.ImageIndex == 18 || treeView1.SelectedNode.ImageIndex == 20 || treeView1.SelectedNode.ImageIndex == 26 || treeView1.SelectedNode.ImageIndex == 30 || treeView1.SelectedNode.ImageIndex == 36)
            {
                if (treeView1.SelectedNode.Parent.ImageIndex == 25)
                {
                    // The first child cannot move up, so no call is made.
                    if (treeView1.SelectedNode.Index != 0)
                        this.SortDeviceUpDown(treeView1.SelectedNode, true);
                }
                    
            }
            else
            {
                MessageBox.Show("Please select a device node nuder Personalize group node before press 'Sort up' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

            
        }
        #endregion 
        #region menuItem18_Click(object sender, System.EventArgs e)
        private void menuItem18_Click(object sender, System.EventArgs e)
        {
            m_SelectNode_RMouse = treeView1.SelectedNode;

            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select a device node nuder Personalize group node before press 'Sort down' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            if (treeView1.SelectedNode.ImageIndex == 8 || treeView1.SelectedNode.ImageIndex == 10 || treeView1.SelectedNode.ImageIndex == 16 || treeView1.SelectedNode.ImageIndex == 18 || treeView1.SelectedNode.ImageIndex == 20 || treeView1.SelectedNode.ImageIndex == 26 || treeView1.SelectedNode.ImageIndex == 30 || treeView1.SelectedNode.ImageIndex == 36)
            {
                if (treeView1.SelectedNode.Parent.ImageIndex == 25)
                {
                    // The last child cannot move down, so no call is made.
                    if (treeView1.SelectedNode.Index != treeView1.SelectedNode.Parent.Nodes.Count - 1)
                        this.SortDeviceUpDown(treeView1.SelectedNode, false);
                }
            }
            else
            {
                MessageBox.Show("Please select a device node nuder Personalize group node before press 'Sort down' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 
        #region menuItem20_Click(object sender, System.EventArgs e)
        private void menuItem20_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                MessageBox.Show("Please select the group node or Adam device node under the group node before press 'Diagnose' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            if (treeView1.SelectedNode.ImageIndex == 8 || treeView1.SelectedNode.ImageIndex == 10 || treeView1.SelectedNode.ImageIndex == 16 || treeView1.SelectedNode.ImageIndex == 18 || treeView1.SelectedNode.ImageIndex == 20 || treeView1.SelectedNode.ImageIndex == 25 || treeView1.SelectedNode.ImageIndex == 30 || treeView1.SelectedNode.ImageIndex == 36)
            {
                m_SelectNode_RMouse = treeView1.SelectedNode;
                // For a group node, only a group whose parent has image 23 can be diagnosed, and
                // only while frmGroupInformation exists; otherwise nothing is done.
                if (treeView1.SelectedNode.ImageIndex == 25)
                {
                    if (treeView1.SelectedNode.Parent.ImageIndex == 23)
                    {
                        treeView1.SelectedNode = m_SelectNode_RMouse;
                        if (frmGroupInformation != null)
                        {
                            frmGroupInformation.DiagnoseConnection();
                            return;	
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select the Adam device group node before press 'Diagnose' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else
                {
                    // For a device image, only a device directly under a group is diagnosed;
                    // otherwise nothing happens and no message is shown.
                    if (treeView1.SelectedNode.Parent.ImageIndex == 25)
                    {
                        this.DiagnoseTheDevice();
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select the group node or Adam device node under the group node before press 'Diagnose' item!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 

        #region menuItem5_Click(object sender, System.EventArgs e)
        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            // Shows the help dialog, centred over the main form, and disposes it when it closes.
            FormHelpAdvantech frmHelpAdvantech = new FormHelpAdvantech(m_strUtName);
            frmHelpAdvantech.Top = this.Top + (this.Height - frmHelpAdvantech.Height) / 2;
            frmHelpAdvantech.Left = this.Left + (this.Width - frmHelpAdvantech.Width) / 2;
            frmHelpAdvantech.ShowDialog();
            frmHelpAdvantech.Dispose();
            frmHelpAdvantech = null;
        }
        #endregion
         #region  GetAdamNETAppDir(out string szPath)
        /// <summary>
        /// Reads InstallDir under a key whose name ends with m_UTC.Version_2 and keeps the text
        /// before the first NUL. A missing value or a missing NUL throws, and the catch falls back
        /// to the default. The result is true only when the directory exists, and szPath always
        /// holds the directory that was tried last.
        /// </summary>
        private bool GetAdamNETAppDir(out string szPath)
        {
            szPath = "";
            try
            {
                szPath = Registry.GetString(0x80000002, "SOFTWARE\\Apps\\Advantech AdamNET Utility " + m_UTC.Version_2, "InstallDir");
                szPath = szPath.Substring(0, szPath.IndexOf("\0"));
                if (Directory.Exists(szPath))
                    return true;
                else
                    return GetAdamNETAppDir_Default(out szPath);
            }
            catch
            {
                return GetAdamNETAppDir_Default(out szPath);
            }
        }
        #endregion

         #region GetAdamNETAppDir_Default(out string szPath)
        /// <summary>
        /// szPath is set to the fixed default before the check, so callers get this path even when
        /// the result is false.
        /// </summary>
        private bool GetAdamNETAppDir_Default(out string szPath) {
            szPath = "\\HardDisk\\Adam.NET Utility";
            try {
                if (Directory.Exists(szPath))
                    return true;
                else
                    return false;
            } catch {
                return false;
            }
        }
#endregion 

         #region GetAutoOpenFileState(ref bAuto)
        /// <summary>
        /// Any stored value other than "AUTO" counts as manual. With no value at all it returns
        /// false and leaves bAuto and the menu check unchanged.
        /// </summary>
        private bool GetAutoOpenFileState(ref bool bAuto)
        {
            string szBuff = Registry.GetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "AutoOpenFileInitialization");
            if (szBuff != null)
                szBuff = szBuff.Substring(0, szBuff.IndexOf("\0"));

            if (szBuff != null)
            {
                if (szBuff == "AUTO")
                {
                    bAuto = true;
                    menuItem8.Checked = true;
                }
                else
                {
                    bAuto = false;
                    menuItem8.Checked = false;
                }
                return true;
            }
            return false;
        }
        #endregion    

         #region SetAutoOpenFileState(string szState)
        /// <summary>
        /// Writes the state in both branches. When no value existed before, it reads the value back
        /// and returns true only if the write created it.
        /// </summary>
        private bool SetAutoOpenFileState(string szState)
        {
            string szOldState = Registry.GetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "AutoOpenFileInitialization");
            if (szOldState != null)
            {
                Registry.SetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "AutoOpenFileInitialization", szState);
                return true;
            }
            else
            {
                Registry.SetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "AutoOpenFileInitialization", szState);
                szOldState = Registry.GetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "AutoOpenFileInitialization");
                if (szOldState != null)
                    return true;
                return false;
            }
        }
        #endregion    

         #region GetxmlFileInitialPath(out string szPath)
        /// <summary>
        /// Returns the text before the first NUL of the stored path, or false when no value is
        /// stored.
        /// </summary>
        private bool GetxmlFileInitialPath(out string szPath)
        {
            szPath = Registry.GetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "xmlFileInitialPath");
            if (szPath != null)
                szPath = szPath.Substring(0, szPath.IndexOf("\0"));
            if (szPath != null)
                return true;
            else
                return false;
        }
        #endregion
        
         #region SetxmlFileInitialPath(string szPath)
        /// <summary>
        /// Works like SetAutoOpenFileState but for the stored path: it always writes, and it only
        /// reads back to confirm when no value existed before.
        /// </summary>
        private bool SetxmlFileInitialPath(string szPath)
        {
            string szOldPath = Registry.GetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "xmlFileInitialPath");
            if (szOldPath != null)
            {
                Registry.SetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "xmlFileInitialPath", szPath);
                return true;
            }
            else
            {
                Registry.SetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "xmlFileInitialPath", szPath);
                szOldPath = Registry.GetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "xmlFileInitialPath");
                if (szOldPath != null)
                    return true;
                return false;
            }
        }
        #endregion


        private void menuItem3_Click(object sender, System.EventArgs e)
        {

        }

    }
}

/*
 * Routes a click on a device-tree node to the matching settings page, opening whatever connection
 * that page needs and hosting it in panelMain. The selected node's ImageIndex picks the branch.
 * For channel nodes, the ImageIndex values of its parent, grandparent and great-grandparent pick
 * the bus and the module family. The Tags up the chain carry the channel, slot, address or list
 * index and COM port. Each branch first builds and configures an AdamCom, AdamControl or pair of
 * AdamSockets, then passes it by ref to a new page. That page is stored in a form field, handed to
 * panelMain.ScrollBarEnable and shown. Nothing is created until ReleaseAllFormResource has run,
 * because every branch reassigns the shared connection and form fields.
 */
using System;

    using System.Windows.Forms;
    using System.Data;
    using System.Net.Sockets;

    

    using Microsoft.Win32;

    

    using Advantech.Common;
    using Advantech.Adam;
    using Advantech.AdamForm;
    using Advantech.Adam5550;
    using Advantech.ApaxForm;
    
    using Advantech.IOUserCtl;

namespace AdamNET
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The branches are tested in order on e.ImageIndex, and only the first match runs. A node
        /// whose ImageIndex matches no branch, or whose ancestors match no inner test, leaves the
        /// panel without a page after the release step. Failures to open a port or connect are
        /// reported with a message box or in the status bar rather than thrown. Type conversions of
        /// Tags and table lookups are not guarded, so they can still throw.
        /// </summary>
        private void treeViewAfterSelect_Main(TreeNode e)
        {
            // The status text is reset before anything else, so a message from the previous
            // selection does not linger. The 30 and 32 branches, the ADAM-5550 slot failure and
            // the plug-in failure overwrite it again further down.
            this.statusBarMain.Text = "It is ready!";
            // Called before any branch assigns adamCom, adamCtl, adamModbus, adamUDP or one of the
            // form fields. Each branch then replaces those shared fields with new objects.
            ReleaseAllFormResource();
            if (e.ImageIndex == 1)             //TCPIP/UDP
            {
                // The root TCP/IP node gets the adapter list and true. m_iTimeout is passed by
                // ref, so a value the page writes to it is what the later socket branches hand to
                // their pages.
                frmTCP = new FormTCPIP(this.m_szAdapters, true, ref this.m_iTimeout);
                // The page is copied into a local of type Form because a ref argument must be a
                // variable of the parameter's exact type. Anything ScrollBarEnable assigns to that
                // local does not flow back into frmTCP. Every branch below repeats this pattern.
                Form form = frmTCP;
                panelMain.ScrollBarEnable(ref form);
                // Show comes after ScrollBarEnable in every branch, so the page is already placed
                // in panelMain before it appears.
                frmTCP.Show();
            }
            else if (e.ImageIndex == 0)			//4k & 5k
            {
                // The root node for the serial-bus device family opens Form4k5k, which takes no
                // connection or settings from this form.
                frm4k5k = new Form4k5k();
                Form form = frm4k5k;
                panelMain.ScrollBarEnable(ref form);
                frm4k5k.Show();
            }
            else if (e.ImageIndex == 4)         //Add IP of 4k5k
            {
                // Image index 4 marks a single device IP node. Its own Text goes to FormTCPIP in
                // place of the adapter list, with false as the flag.
                frmTCP = new FormTCPIP(e.Text, false, ref this.m_iTimeout);
                Form form = frmTCP;
                panelMain.ScrollBarEnable(ref form);
                frmTCP.Show();
            }
            else if (e.ImageIndex == 6)         //New search ip
            {
                // Image index 6 builds the same page as the root TCP/IP node, but with false as
                // the flag.
                frmTCP = new FormTCPIP(this.m_szAdapters, false, ref this.m_iTimeout);
                Form form = frmTCP;
                panelMain.ScrollBarEnable(ref form);
                frmTCP.Show();
            }
            else if (e.ImageIndex == 2)         //COM1-16
            {
                // The port number comes from treeView1.SelectedNode rather than from e. The Tag
                // must be a boxed int for the cast to work; any other type throws
                // InvalidCastException, and a null Tag throws NullReferenceException.
                int iPort = (int)treeView1.SelectedNode.Tag;
                // comSet is indexed directly by the port number. Selecting the node for port 16
                // therefore needs comSet to have at least 17 entries.
                adamCom = new AdamCom(iPort);
                if (adamCom.OpenComPort())
                {
                    // The port's comSet entry is passed by ref, so settings the COM page writes
                    // into it are what the channel branches below read for that port.
                    frmCom = new FormComPort(iPort, ref comSet[iPort]);
                    Form form = frmCom;
                    panelMain.ScrollBarEnable(ref form);
                    frmCom.Show();
                }
                else
                {
                    // On failure no page is created, but adamCom still holds the AdamCom that
                    // failed to open.
                    MessageBox.Show("Open COM" + iPort.ToString() + " failed!", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            else if (e.ImageIndex == 14)        //slot
            {
                // A channel node is classified by its ancestors. A grandparent of 34 means local
                // I/O. Great-grandparents of 2, 0, 4 and 25, or 23 over a grandparent of 25, mean
                // the COM, serial-bus, TCP, new-search and group trees. The local-I/O test comes
                // first because the later tests read e.Parent.Parent.Parent, which requires the
                // node to sit at least three levels deep.
                if (e.Parent.Parent.ImageIndex == 34)
                {
                    if (e.Parent.ImageIndex == 12)	//ADAM-5050
                    {
                        // The slot number is the module node's Tag, which the ADAM-5550 branch
                        // further down sets to the slot index it found. The channel number is the
                        // raw channel Tag.
                        int Slot = Convert.ToInt32(e.Parent.Tag);
                        int Channel = Convert.ToInt32(e.Tag);
                        // The local device is opened through AdamControl rather than a COM port or
                        // socket. The DO alarm page then receives that open control object by ref.
                        adamCtl = new AdamControl();
                        if (adamCtl.OpenDevice())
                        {
                            Adam5000Type Type = GetAdam5000Type(e.Parent.Text);
                            // A channel Tag from 100 to 199 marks an output channel, and 100 is
                            // subtracted before it reaches the page. Tag 103 opens the DO alarm
                            // page for output 3. Other types, and other Tags, open no page even
                            // though the device stays open in adamCtl.
                            if (Type == Adam5000Type.Adam5081 && Convert.ToInt32(e.Tag) >= 100 && Convert.ToInt32(e.Tag) < 200)
                            {
                                // Only the first element of m_ScanTime_LocalSys is used here as
                                // the scan time. The ADAM-5550 page gets the whole array.
                                frmDOAlarmSetting = new FormDOAlarmSetting(ref this.statusBarMain, ref adamCtl, Slot, Channel - 100, Type, this.m_ScanTime_LocalSys[0]);
                                Form form = frmDOAlarmSetting;
                                panelMain.ScrollBarEnable(ref form);
                                frmDOAlarmSetting.Show();
                            }
                        }
                        else
                        {
                            // The error text says COM port although the call that failed was
                            // AdamControl.OpenDevice. adamCtl keeps the unopened object.
                            MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else if (e.Parent.Parent.Parent.ImageIndex == 2)
                {
                    // In the COM tree, the great-grandparent Tag holds the port number, the
                    // grandparent Tag the device address and the parent Tag the slot. Only module
                    // nodes with image 12 are handled; other parents fall through with nothing
                    // created.
                    if (e.Parent.ImageIndex == 12)	//ADAM-5000/TCP
                    {
                        int iComPort = Convert.ToInt32(e.Parent.Parent.Parent.Tag);
                        int iAddress = Convert.ToInt32(e.Parent.Parent.Tag);
                        int iSlot = Convert.ToInt32(e.Parent.Tag);
                        int iChannel = Convert.ToInt32(e.Tag);
                        // The port is opened before any settings are applied. The checksum, line
                        // settings and timeouts below are set only when the open succeeds.
                        adamCom = new AdamCom(iComPort);
                        if (adamCom.OpenComPort())
                        {
                            // The checksum mode follows the device node's image. Image 10 turns it
                            // off, and every other device image turns it on.
                            if (e.Parent.Parent.ImageIndex == 10)                   //Remote I/O
                            {
                                adamCom.Checksum = false;
                            }
                            else                                                    //RCM
                            {
                                adamCom.Checksum = true;
                            }
                            // The line settings come from the comSet entry for the port number
                            // that adamCom reports. The timeouts just below index comSet by the
                            // Tag-derived iComPort instead.
                            adamCom.SetComPortState(
                                comSet[adamCom.GetPortNum()].Baudrate,
                                comSet[adamCom.GetPortNum()].Databits,
                                comSet[adamCom.GetPortNum()].Parity,
                                comSet[adamCom.GetPortNum()].Stopbits);
                            // The port's single Timeout value is passed in three positions, with 0
                            // in the other two.
                            adamCom.SetComPortTimeout(
                                comSet[iComPort].Timeout,
                                comSet[iComPort].Timeout, 0,
                                comSet[iComPort].Timeout, 0);
                            // The module type is parsed from the module node's Text, not from a
                            // stored column.
                            Adam5000Type Type = GetAdam5000Type(e.Parent.Text);

                            // Analog input types open FormAlarmSetting. The 5081 type is split by
                            // channel Tag. Any other type matches no case, so no page is shown
                            // even though the port stays open in adamCom.
                            switch (Type)
                            {
                                case Adam5000Type.Adam5013:
                                case Adam5000Type.Adam5017:
                                case Adam5000Type.Adam5017H:
                                case Adam5000Type.Adam5017UH:
                                case Adam5000Type.Adam5018:
                                case Adam5000Type.Adam5018P:
                                case Adam5000Type.Adam5017P:
                                case Adam5000Type.Adam5080:
                                    {
                                        // The COM form of FormAlarmSetting takes the address, slot
                                        // and raw channel, plus the port's ScanInterval and this
                                        // form's size.
                                        frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamCom, iAddress, iSlot, iChannel, Type, comSet[iComPort].ScanInterval, this.Width, this.Height);
                                        Form form = frmAlarmSetting;
                                        panelMain.ScrollBarEnable(ref form);
                                        frmAlarmSetting.Show();
                                        break;
                                    }
                                case Adam5000Type.Adam5081:
                                    {
                                        // Tags outside 100–199 are input channels passed
                                        // unchanged; Tag 7 opens FormAlarmSetting for channel 7.
                                        // Tags 100–199 are outputs and lose 100 first; Tag 105
                                        // opens FormDOAlarmSetting for output 5.
                                        if (Convert.ToInt32(e.Tag) < 100 || Convert.ToInt32(e.Tag) >= 200)
                                        {
                                            frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamCom, iAddress, iSlot, iChannel, Type, comSet[iComPort].ScanInterval, this.Width, this.Height);
                                            Form form = frmAlarmSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmAlarmSetting.Show();
                                        }
                                        else
                                        {
                                            // Unlike FormAlarmSetting, this constructor receives
                                            // no window size.
                                            frmDOAlarmSetting = new FormDOAlarmSetting(ref this.statusBarMain, ref adamCom, iAddress, iSlot, iChannel - 100, Type, comSet[iComPort].ScanInterval);
                                            Form form = frmDOAlarmSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmDOAlarmSetting.Show();
                                        }
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // adamCom keeps the port object that failed to open, and no page is
                            // created.
                            MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else if (e.Parent.Parent.Parent.ImageIndex == 0)        //ADAM-5Kseries
                {
                    // In the serial-bus tree, the grandparent Tag is the COM port and the parent
                    // Tag is the device address. There is no slot level, so the channel node hangs
                    // directly under the device.
                    if (e.Parent.ImageIndex == 8 || e.Parent.ImageIndex == 18)	//ADAM-5000(X)
                    {
                        int iComPort = Convert.ToInt32(e.Parent.Parent.Tag);
                        int iAddress = Convert.ToInt32(e.Parent.Tag);
                        adamCom = new AdamCom(iComPort);
                        if (adamCom.OpenComPort())
                        {
                            // Image 8 turns the checksum off and image 18 turns it on. Only these
                            // two images reach this point.
                            if (e.Parent.ImageIndex == 8)      //ADAM-5000(X)
                            {
                                adamCom.Checksum = false;
                            }
                            else                                //ADAM-5000(X)TCP
                            {
                                adamCom.Checksum = true;
                            }
                            adamCom.SetComPortState(
                                comSet[adamCom.GetPortNum()].Baudrate,
                                comSet[adamCom.GetPortNum()].Databits,
                                comSet[adamCom.GetPortNum()].Parity,
                                comSet[adamCom.GetPortNum()].Stopbits);
                            adamCom.SetComPortTimeout(
                                comSet[iComPort].Timeout,
                                comSet[iComPort].Timeout, 0,
                                comSet[iComPort].Timeout, 0);
                            // The type comes from the device node's Text. Only the 4150 and 4168
                            // types open a page, and any other type leaves the port open with
                            // nothing shown.
                            Adam4000Type Type = GetAdam4000Type(e.Parent.Text);
                            if (Type == Adam4000Type.Adam4150 || Type == Adam4000Type.Adam4168)
                            {
                                // Here the whole Tag is passed to the page, without subtracting
                                // 100, unlike the 5081 branches. Tag 102 reaches FormDOSetting as
                                // 102. The false argument separates this path from the image-16
                                // path, which passes true.
                                if (Convert.ToInt32(e.Tag) < 200 && Convert.ToInt32(e.Tag) >= 100)
                                {
                                    frmDOSetting = new FormDOSetting(ref this.statusBarMain, ref adamCom, iAddress, Convert.ToInt32(e.Tag), Type, comSet[iComPort].ScanInterval, false, this.Width, this.Height);
                                    Form form = frmDOSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDOSetting.Show();
                                }
                                else		// DIO CI
                                {
                                    // Any Tag below 100 or from 200 up opens the digital
                                    // input/counter page with the same false flag.
                                    frmDICounterSetting = new FormDICounterSetting(ref this.statusBarMain, ref adamCom, iAddress,
                                    Convert.ToInt32(e.Tag), Type, comSet[iComPort].ScanInterval, false, this.Width, this.Height);
                                    Form form = frmDICounterSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDICounterSetting.Show();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else if (e.Parent.ImageIndex == 16)	//ADAM-4000 Remote I/O
                    {
                        // Devices with image 16 use the same port and address layout as images 8
                        // and 18. The checksum is always on here, and both pages receive true as
                        // their flag.
                        int iComPort = Convert.ToInt32(e.Parent.Parent.Tag);
                        int iAddress = Convert.ToInt32(e.Parent.Tag);
                        adamCom = new AdamCom(iComPort);
                        if (adamCom.OpenComPort())
                        {
                            adamCom.Checksum = true;
                            adamCom.SetComPortState(
                                comSet[adamCom.GetPortNum()].Baudrate,
                                comSet[adamCom.GetPortNum()].Databits,
                                comSet[adamCom.GetPortNum()].Parity,
                                comSet[adamCom.GetPortNum()].Stopbits);
                            adamCom.SetComPortTimeout(
                                comSet[iComPort].Timeout,
                                comSet[iComPort].Timeout, 0,
                                comSet[iComPort].Timeout, 0);
                            Adam4000Type Type = GetAdam4000Type(e.Parent.Text);
                            if (Type == Adam4000Type.Adam4150 || Type == Adam4000Type.Adam4168)
                            {
                                // The test is written the other way round from the branch above,
                                // but the split is the same. Tags 100–199 go to FormDOSetting and
                                // every other Tag goes to FormDICounterSetting, with the Tag
                                // passed unchanged.
                                if (Convert.ToInt32(e.Tag) < 100 || Convert.ToInt32(e.Tag) >= 200)
                                {
                                    frmDICounterSetting = new FormDICounterSetting(ref this.statusBarMain, ref adamCom, iAddress,
                                        Convert.ToInt32(e.Tag), Type, comSet[iComPort].ScanInterval, true, this.Width, this.Height);
                                    Form form = frmDICounterSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDICounterSetting.Show();
                                }
                                else		// Relay
                                {
                                    frmDOSetting = new FormDOSetting(ref this.statusBarMain, ref adamCom, iAddress,
                                        Convert.ToInt32(e.Tag), Type, comSet[iComPort].ScanInterval, true, this.Width, this.Height);
                                    Form form = frmDOSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDOSetting.Show();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else if (e.Parent.Parent.Parent.ImageIndex == 23 && e.Parent.Parent.ImageIndex == 25)       //specified group
                {
                    // Group devices take their settings from a user table rather than from comSet.
                    // The table is named by the group node's Text, and the row is the device
                    // node's Index among its siblings. Tree order under a group must therefore
                    // match the table's row order.
                    if (e.Parent.ImageIndex == 8 || e.Parent.ImageIndex == 18)
                    {
                        /// tell ADAM-4000 or ADAM-4000 TCP
                        /// set check sum 
                        int iComPort = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ComPort"].ToString());
                        // DataSet.Tables returns null for an unknown name, so a group without a
                        // table makes these Rows accesses throw NullReferenceException. An Index
                        // past the last row throws IndexOutOfRangeException.
                        int iAddress = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Address"].ToString());
                        int iTimeout, iScanInterval;
                        Baudrate iBaudrate;
                        Databits iDataBits;
                        Parity iParity;
                        Stopbits iStopBits;
                        // These are starting values handed to GetCOMsetting by ref. Any that it
                        // does not overwrite from the row are what the port is opened with.
                        iTimeout = 500;
                        iScanInterval = 500;
                        iBaudrate = Baudrate.Baud_9600;
                        iDataBits = Databits.Eight;
                        iParity = Parity.None;
                        iStopBits = Stopbits.One;
                        // The same row supplies ComPort, Address, the line settings and
                        // ModuleType. All of them must describe the same device.
                        this.GetCOMsetting(ref iTimeout, ref iScanInterval, ref iBaudrate, ref iDataBits, ref iParity, ref iStopBits, dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]);
                        adamCom = new AdamCom(iComPort);
                        // The AdamCom is built from the row's ComPort, while the baud rate,
                        // framing and timeout come from the row values just read.
                        if (adamCom.OpenComPort())
                        {
                            // As in the serial-bus tree, image 8 turns the checksum off and image
                            // 18 turns it on.
                            if (e.Parent.ImageIndex == 8)      //ADAM-5000(X)
                            {
                                adamCom.Checksum = false;
                            }
                            else                                //ADAM-5000(X)TCP
                            {
                                adamCom.Checksum = true;
                            }
                            adamCom.SetComPortState(
                                iBaudrate,
                                iDataBits,
                                iParity,
                                iStopBits);
                            adamCom.SetComPortTimeout(
                                iTimeout,
                                iTimeout, 0,
                                iTimeout, 0);
                            // The type comes from the row's ModuleType column through
                            // Get4000ModuleType_Group, not from the node Text, so renaming the
                            // node does not change which page opens.
                            Adam4000Type Type = Get4000ModuleType_Group(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ModuleType"].ToString());
                            if (Type == Adam4000Type.Adam4150 || Type == Adam4000Type.Adam4168)
                            {
                                if (Convert.ToInt32(e.Tag) < 200 && Convert.ToInt32(e.Tag) >= 100)
                                {
                                    // In group branches the row's iScanInterval value is passed where
                                    // other branches pass the port's ScanInterval, while
                                    // iTimeout sets the port timeouts.
                                    frmDOSetting = new FormDOSetting(ref this.statusBarMain, ref adamCom, iAddress,
                                        Convert.ToInt32(e.Tag), Type, iScanInterval, false, this.Width, this.Height);
                                    Form form = frmDOSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDOSetting.Show();
                                }
                                else		//DIO REAL
                                {
                                    // Tags outside 100–199 get the counter page with the row's
                                    // iScanInterval and the false flag.
                                    frmDICounterSetting = new FormDICounterSetting(ref this.statusBarMain, ref adamCom, iAddress,
                                        Convert.ToInt32(e.Tag), Type, iScanInterval, false, this.Width, this.Height);
                                    Form form = frmDICounterSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDICounterSetting.Show();
                                }
                            }
                        }
                        else
                        {
                            // The row's settings are not kept when the open fails, and no page is
                            // created.
                            MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }

                    }
                    else if (e.Parent.ImageIndex == 16)
                    {
                        // Image 16 inside a group follows the same row lookup as the branch above.
                        // The checksum is fixed on, and both pages get true as their flag.
                        int iComPort = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ComPort"].ToString());
                        int iAddress = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Address"].ToString());
                        int iTimeout, iScanInterval;
                        Baudrate iBaudrate;
                        Databits iDataBits;
                        Parity iParity;
                        Stopbits iStopBits;
                        // These are the same defaults as the other group branch, used for any
                        // value GetCOMsetting does not set.
                        iTimeout = 500;
                        iScanInterval = 500;
                        iBaudrate = Baudrate.Baud_9600;
                        iDataBits = Databits.Eight;
                        iParity = Parity.None;
                        iStopBits = Stopbits.One;
                        this.GetCOMsetting(ref iTimeout, ref iScanInterval, ref iBaudrate, ref iDataBits, ref iParity, ref iStopBits, dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]);
                        adamCom = new AdamCom(iComPort);
                        if (adamCom.OpenComPort())
                        {
                            // The checksum is set to true without looking at the row.
                            adamCom.Checksum = true;
                            adamCom.SetComPortState(
                                iBaudrate,
                                iDataBits,
                                iParity,
                                iStopBits);
                            adamCom.SetComPortTimeout(
                                iTimeout,
                                iTimeout, 0,
                                iTimeout, 0);
                            // The type again comes from the row's ModuleType column, and only 4150
                            // and 4168 open a page.
                            Adam4000Type Type = Get4000ModuleType_Group(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ModuleType"].ToString());
                            if (Type == Adam4000Type.Adam4150 || Type == Adam4000Type.Adam4168)
                            {
                                if (Convert.ToInt32(e.Tag) < 200 && Convert.ToInt32(e.Tag) >= 100)
                                {
                                    // Tag 100–199 opens the DO page with the full Tag, the row's
                                    // scan interval and the flag true.
                                    frmDOSetting = new FormDOSetting(ref this.statusBarMain, ref adamCom, iAddress,
                                        Convert.ToInt32(e.Tag), Type, iScanInterval, true, this.Width, this.Height);
                                    Form form = frmDOSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDOSetting.Show();
                                }
                                else
                                {
                                    frmDICounterSetting = new FormDICounterSetting(ref this.statusBarMain, ref adamCom, iAddress,
                                        Convert.ToInt32(e.Tag), Type, iScanInterval, true, this.Width, this.Height);
                                    Form form = frmDICounterSetting;
                                    panelMain.ScrollBarEnable(ref form);
                                    frmDICounterSetting.Show();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else if (e.Parent.Parent.Parent.ImageIndex == 4)        //ADAM-5Kseries TCP/UDP
                {
                    // In the TCP tree, the grandparent Tag is an index into adamList and the
                    // parent Tag is the slot. Modules with image 12 are slot modules; image 8 is
                    // handled below as a module with no slots.
                    if (e.Parent.ImageIndex == 12)         //module
                    {
                        int iNumOfadam = Convert.ToInt32(e.Parent.Parent.Tag);
                        int iSlot = Convert.ToInt32(e.Parent.Tag);
                        int iChannel = Convert.ToInt32(e.Tag);
                        // The index must be within adamList and the entry must be an
                        // AdamInformation, or the lookup or cast throws.
                        AdamInformation ai = (AdamInformation)adamList[iNumOfadam];
                        byte[] addr = ai.IP;
                        
                        // The first four bytes of the stored address are printed as decimal
                        // numbers joined by dots. An IP array shorter than four bytes throws
                        // IndexOutOfRangeException.
                        string IP = string.Format("{0}.{1}.{2}.{3}",addr[0],addr[1],addr[2],addr[3]);
                        
                        adamModbus = new AdamSocket();
                        // Only the TCP connect decides success. The UDP socket's Connect result
                        // below is ignored, and that socket is passed to the page either way.
                        if (adamModbus.Connect(AdamType.Adam5000Tcp, IP, ProtocolType.Tcp))
                        {
                            adamUDP = new AdamSocket();
                            adamUDP.Connect(AdamType.Adam5000Tcp, IP, ProtocolType.Udp);
                            // The type comes from the module node's Text, and types not listed in
                            // the switch leave both sockets connected with no page.
                            Adam5000Type Type = GetAdam5000Type(e.Parent.Text);
                            switch (Type)
                            {
                                case Adam5000Type.Adam5013:
                                case Adam5000Type.Adam5017:
                                case Adam5000Type.Adam5017H:
                                case Adam5000Type.Adam5017UH:
                                case Adam5000Type.Adam5018:
                                case Adam5000Type.Adam5018P:
                                case Adam5000Type.Adam5017P:
                                case Adam5000Type.Adam5080:
                                    {
                                        // The socket form of FormAlarmSetting takes both sockets,
                                        // the slot and channel, and m_iTimeout, but no device
                                        // address.
                                        frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, iSlot, iChannel, Type, this.m_iTimeout, this.Width, this.Height);
                                        Form form = frmAlarmSetting;
                                        panelMain.ScrollBarEnable(ref form);
                                        frmAlarmSetting.Show();
                                        break;
                                    }
                                case Adam5000Type.Adam5081:
                                    {
                                        // The 5081 split matches the COM tree. Tags 100–199 lose
                                        // 100 before reaching FormDOAlarmSetting, and other Tags
                                        // reach FormAlarmSetting unchanged.
                                        if (Convert.ToInt32(e.Tag) < 100 || Convert.ToInt32(e.Tag) >= 200)
                                        {
                                            frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, iSlot, iChannel, Type, this.m_iTimeout, this.Width, this.Height);
                                            Form form = frmAlarmSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmAlarmSetting.Show();
                                        }
                                        else
                                        {
                                            frmDOAlarmSetting = new FormDOAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, iSlot, iChannel - 100, Type, this.m_iTimeout);
                                            Form form = frmDOAlarmSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmDOAlarmSetting.Show();
                                        }
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // The failure is reported only for the TCP connect, and adamModbus
                            // keeps the unconnected socket.
                            MessageBox.Show("Failed to connect module!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else if (e.Parent.ImageIndex == 8)	//ADAM-6000 module
                    {
                        // This module family sits directly under the device node, so there is no
                        // slot Tag. The channel node's Tag is the only number passed besides the
                        // timeout.
                        int iNumOfadam = Convert.ToInt32(e.Parent.Parent.Tag);
                        int iChannel = Convert.ToInt32(e.Tag);
                        AdamInformation ai = (AdamInformation)adamList[iNumOfadam];
                        byte[] addr = ai.IP;
                         string IP = string.Format("{0}.{1}.{2}.{3}", addr[0], addr[1], addr[2], addr[3]);
                        adamModbus = new AdamSocket();
                        if (adamModbus.Connect(AdamType.Adam6000, IP, ProtocolType.Tcp))
                        {
                            adamUDP = new AdamSocket();
                            adamUDP.Connect(AdamType.Adam6000, IP, ProtocolType.Udp);
                            Adam6000Type Type = GetAdam6000Type(e.Parent.Text);
                            // Types 6015, 6017 and 6018 open the alarm page with the channel. The
                            // listed digital types choose a page by Tag, and any other type opens
                            // nothing.
                            switch (Type)
                            {
                                case Adam6000Type.Adam6015:
                                case Adam6000Type.Adam6017:
                                case Adam6000Type.Adam6018:
                                    {
                                        frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, iChannel, Type, this.m_iTimeout, this.Width, this.Height);
                                        Form form = frmAlarmSetting;
                                        panelMain.ScrollBarEnable(ref form);
                                        frmAlarmSetting.Show();
                                        break;
                                    }
                                case Adam6000Type.Adam6050:
                                case Adam6000Type.Adam6051:
                                case Adam6000Type.Adam6052:
                                case Adam6000Type.Adam6055:
                                case Adam6000Type.Adam6060:
                                case Adam6000Type.Adam6066:
                                case Adam6000Type.Adam26050:
                                case Adam6000Type.Adam26051:
                                case Adam6000Type.Adam26060:
                                    {
                                        // Here the full Tag is passed in both cases. Tag 3 opens
                                        // FormDICounterSetting for 3, and Tag 101 opens
                                        // FormDOSetting for 101.
                                        if (Convert.ToInt32(e.Tag) < 100 || Convert.ToInt32(e.Tag) >= 200)
                                        {
                                            frmDICounterSetting = new FormDICounterSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, Convert.ToInt32(e.Tag), Type, this.m_iTimeout, this.Width, this.Height);
                                            Form form = frmDICounterSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmDICounterSetting.Show();
                                        }
                                        else
                                        {
                                            frmDOSetting = new FormDOSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, Convert.ToInt32(e.Tag), Type, this.m_iTimeout, this.Width, this.Height);
                                            Form form = frmDOSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmDOSetting.Show();
                                        }
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to connect module!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else if (e.Parent.Parent.Parent.ImageIndex == 25)       // new search tcp
                {
                    // In the new-search tree, the table is named by the great-grandparent's Text
                    // and the row is the grandparent's Index. That row's columns supply the port,
                    // address and line settings or the IP address.
                    if (e.Parent.ImageIndex == 12)          // new search ip module 
                    {
                        // The row's AdamType tells a COM device (Adam5000, with or without
                        // checksum) from one reached over the network using the row's IP column.
                        if (dsUserDfd.Tables[e.Parent.Parent.Parent.Text].Rows[e.Parent.Parent.Index]["AdamType"].ToString() == "Adam5000")
                        {
                            // The row's ComPort and Address strings are converted to numbers. A
                            // blank or non-numeric value throws FormatException.
                            int iComPort = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Parent.Text].Rows[e.Parent.Parent.Index]["ComPort"].ToString());
                            int iAddress = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Parent.Text].Rows[e.Parent.Parent.Index]["Address"].ToString());
                            int iTimeout, iScanInterval;
                            Baudrate iBaudrate;
                            Databits iDataBits;
                            Parity iParity;
                            Stopbits iStopBits;
                            iTimeout = 500;
                            iScanInterval = 500;
                            iBaudrate = Baudrate.Baud_9600;
                            iDataBits = Databits.Eight;
                            iParity = Parity.None;
                            iStopBits = Stopbits.One;
                            // The line settings come from the same row, starting from the same
                            // defaults used in the group branches.
                            this.GetCOMsetting(ref iTimeout, ref iScanInterval, ref iBaudrate, ref iDataBits, ref iParity, ref iStopBits, dsUserDfd.Tables[e.Parent.Parent.Parent.Text].Rows[e.Parent.Parent.Index]);
                            
                            // The slot and channel still come from the tree node Tags, not from
                            // the row.
                            int Slot = Convert.ToInt32(e.Parent.Tag);
                            int Channel = Convert.ToInt32(e.Tag);
                            adamCom = new AdamCom(iComPort);
                            if (adamCom.OpenComPort())
                            {
                                // The checksum follows the device node's image, as in the COM
                                // tree: 10 turns it off and anything else turns it on.
                                if (e.Parent.Parent.ImageIndex == 10)                   //Remote I/O
                                {
                                    adamCom.Checksum = false;
                                }
                                else                                                    //RCM
                                {
                                    adamCom.Checksum = true;
                                }
                                adamCom.SetComPortState(
                                    iBaudrate,
                                    iDataBits,
                                    iParity,
                                    iStopBits);
                                adamCom.SetComPortTimeout(
                                    iTimeout,
                                    iTimeout, 0,
                                    iTimeout, 0);
                                // The type is parsed from the module node's Text, as in the COM
                                // tree. Unlisted types leave the port open with no page.
                                Adam5000Type Type = GetAdam5000Type(e.Parent.Text);

                                switch (Type)
                                {
                                    case Adam5000Type.Adam5013:
                                    case Adam5000Type.Adam5017:
                                    case Adam5000Type.Adam5017H:
                                    case Adam5000Type.Adam5017UH:
                                    case Adam5000Type.Adam5018:
                                    case Adam5000Type.Adam5018P:
                                    case Adam5000Type.Adam5017P:
                                    case Adam5000Type.Adam5080:
                                        {
                                            // This matches the COM tree's call, except that the
                                            // scan interval is the row's value rather than a
                                            // comSet entry.
                                            frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamCom, iAddress, Slot, Channel, Type, iScanInterval, this.Width, this.Height);
                                            Form form = frmAlarmSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmAlarmSetting.Show();
                                            break;
                                        }
                                    case Adam5000Type.Adam5081:
                                        {
                                            // Tags 100–199 reach FormDOAlarmSetting as Channel
                                            // minus 100. Other Tags reach FormAlarmSetting
                                            // unchanged.
                                            if (Convert.ToInt32(e.Tag) < 100 || Convert.ToInt32(e.Tag) >= 200)
                                            {
                                                frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamCom, iAddress, Slot, Channel, Type, iScanInterval, this.Width, this.Height);
                                                Form form = frmAlarmSetting;
                                                panelMain.ScrollBarEnable(ref form);
                                                frmAlarmSetting.Show();
                                            }
                                            else
                                            {
                                                frmDOAlarmSetting = new FormDOAlarmSetting(ref this.statusBarMain, ref adamCom, iAddress, Slot, Channel - 100, Type, iScanInterval);
                                                Form form = frmDOAlarmSetting;
                                                panelMain.ScrollBarEnable(ref form);
                                                frmDOAlarmSetting.Show();
                                            }
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                        }
                        else
                        {
                            // Any AdamType value other than the one tested above is treated as a
                            // networked slot device, and the row's IP column string is used as the
                            // address as-is.
                            int Slot = Convert.ToInt32(e.Parent.Tag);
                            int Channel = Convert.ToInt32(e.Tag);
                            string IP = dsUserDfd.Tables[e.Parent.Parent.Parent.Text].Rows[e.Parent.Parent.Index]["IP"].ToString();
                            adamModbus = new AdamSocket();
                            // The pattern matches the TCP tree: success depends only on the TCP
                            // connect, and the UDP result is not checked.
                            if (adamModbus.Connect(AdamType.Adam5000Tcp, IP, ProtocolType.Tcp))
                            {
                                adamUDP = new AdamSocket();
                                adamUDP.Connect(AdamType.Adam5000Tcp, IP, ProtocolType.Udp);
                                Adam5000Type Type = GetAdam5000Type(e.Parent.Text);
                                switch (Type)
                                {
                                    case Adam5000Type.Adam5013:
                                    case Adam5000Type.Adam5017:
                                    case Adam5000Type.Adam5017H:
                                    case Adam5000Type.Adam5017UH:
                                    case Adam5000Type.Adam5018:
                                    case Adam5000Type.Adam5018P:
                                    case Adam5000Type.Adam5017P:
                                    case Adam5000Type.Adam5080:
                                        {
                                            // The socket pages use the shared m_iTimeout, not any
                                            // timeout column from the row.
                                            frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, Slot, Channel, Type, this.m_iTimeout, this.Width, this.Height);
                                            Form form = frmAlarmSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmAlarmSetting.Show();
                                            break;
                                        }
                                    case Adam5000Type.Adam5081:
                                        {
                                            if (Convert.ToInt32(e.Tag) < 100 || Convert.ToInt32(e.Tag) >= 200)
                                            {
                                                frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, Slot, Channel, Type, this.m_iTimeout, this.Width, this.Height);
                                                Form form = frmAlarmSetting;
                                                panelMain.ScrollBarEnable(ref form);
                                                frmAlarmSetting.Show();
                                            }
                                            else
                                            {
                                                frmDOAlarmSetting = new FormDOAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, Slot, Channel - 100, Type, this.m_iTimeout);
                                                Form form = frmDOAlarmSetting;
                                                panelMain.ScrollBarEnable(ref form);
                                                frmDOAlarmSetting.Show();
                                            }
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                MessageBox.Show("Failed to connect module!", "Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                    else if (e.Parent.ImageIndex == 8)	//adam-6000
                    {
                        // This null check avoids the NullReferenceException that the Rows access
                        // below would otherwise throw. The method then returns with the status
                        // still set to "It is ready!" and no page shown.
                        if (dsUserDfd.Tables[e.Parent.Parent.Parent.Text] == null)
                        {
                            return;
                        }
                        int iChannel = Convert.ToInt32(e.Tag);
                        // A row Index beyond the table's rows still throws, because only the table
                        // itself is checked for null.
                        string IP = dsUserDfd.Tables[e.Parent.Parent.Parent.Text].Rows[e.Parent.Parent.Index]["IP"].ToString();
                        adamModbus = new AdamSocket();
                        if (adamModbus.Connect(AdamType.Adam6000, IP, ProtocolType.Tcp))
                        {
                            adamUDP = new AdamSocket();
                            adamUDP.Connect(AdamType.Adam6000, IP, ProtocolType.Udp);
                            Adam6000Type Type = GetAdam6000Type(e.Parent.Text);
                            // The type-to-page mapping is the same as in the TCP tree's module
                            // branch, with the full Tag passed to the digital pages.
                            switch (Type)
                            {
                                case Adam6000Type.Adam6015:
                                case Adam6000Type.Adam6017:
                                case Adam6000Type.Adam6018:
                                    {
                                        // No slot is passed because this module family has none.
                                        frmAlarmSetting = new FormAlarmSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, iChannel, Type, this.m_iTimeout, this.Width, this.Height);
                                        Form form = frmAlarmSetting;
                                        panelMain.ScrollBarEnable(ref form);
                                        frmAlarmSetting.Show();
                                        break;
                                    }
                                case Adam6000Type.Adam6050:
                                case Adam6000Type.Adam6051:
                                case Adam6000Type.Adam6052:
                                case Adam6000Type.Adam6055:
                                case Adam6000Type.Adam6060:
                                case Adam6000Type.Adam6066:
                                case Adam6000Type.Adam26050:
                                case Adam6000Type.Adam26051:
                                case Adam6000Type.Adam26060:
                                    {
                                        // Tags 100–199 open FormDOSetting, and every other Tag
                                        // opens FormDICounterSetting, each receiving the full Tag.
                                        if (Convert.ToInt32(e.Tag) < 100 || Convert.ToInt32(e.Tag) >= 200)
                                        {
                                            frmDICounterSetting = new FormDICounterSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, Convert.ToInt32(e.Tag), Type, this.m_iTimeout, this.Width, this.Height);
                                            Form form = frmDICounterSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmDICounterSetting.Show();
                                        }
                                        else
                                        {
                                            frmDOSetting = new FormDOSetting(ref this.statusBarMain, ref adamUDP, ref adamModbus, Convert.ToInt32(e.Tag), Type, this.m_iTimeout, this.Width, this.Height);
                                            Form form = frmDOSetting;
                                            panelMain.ScrollBarEnable(ref form);
                                            frmDOSetting.Show();
                                        }
                                        break;
                                    }
                                
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to connect module!", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }

            else if (e.ImageIndex == 25)    //"Add specified group"
            {
                // Only a group node directly under an image-23 parent opens the group page. Its
                // own Text must name a table in dsUserDfd, or the method returns without a page.
                if (e.Parent.ImageIndex == 23)
                {
                    if (dsUserDfd.Tables[e.Text] == null)
                        return;
                    DataTable dtTemp = dsUserDfd.Tables[e.Text];
                    if (dtTemp == null)
                        return;
                    // The table and treeView1 are both passed by ref to the group page.
                    frmGroupInformation = new FormGroupInformation(ref dtTemp, ref treeView1);
                    Form form = frmGroupInformation;
                    panelMain.ScrollBarEnable(ref form);
                    frmGroupInformation.Show();
                }
            }
            else if (e.ImageIndex == 30)
            {
                // Image 30 marks a device that could not be reached. Its child nodes are removed
                // so that no stale channels remain selectable.
                e.Nodes.Clear();
                this.statusBarMain.Text = "Failed to connect the device! Please check the connection.";
            }
            else if (e.ImageIndex == 32)
            {
                // Image 32 only reports that the local system has no local I/O, and creates no
                // page.
                this.statusBarMain.Text = "The local system do not have any local I/O!";
            }
            else if (e.ImageIndex == 34)
            {
                // The local-I/O branch does nothing at all when m_bLocalIO is false.
                if (m_bLocalIO)
                {
                    // The ADAM-5550 case rebuilds this node's children from the device's slot list
                    // every time it is selected. Other local system IDs load a plug-in page
                    // instead.
                    if (m_LocalSystemID == "ADAM-5550")
                    {
                        e.Nodes.Clear();
                        adamCtl = new AdamControl();
                        if (adamCtl.OpenDevice())
                        {
                            string[] sModuleNames;
                            // Slots with an empty name are skipped, but the slot index stays in
                            // both Text and Tag. Names {"A", "", "B"} give nodes "A(S0)" with Tag
                            // 0 and "B(S2)" with Tag 2. The local-I/O channel branch above reads
                            // that Tag as the slot.
                            if (adamCtl.Configuration().GetSlotInfo(out sModuleNames))
                            {
                                // BeginUpdate and EndUpdate bracket the additions, so the tree is
                                // redrawn once rather than for every node added.
                                treeView1.BeginUpdate();
                                for (int i = 0; i < sModuleNames.Length; i++)
                                {
                                    if (sModuleNames[i].Length > 0)
                                    {
                                        TreeNode DevNode = new TreeNode(sModuleNames[i] + "(S" + i + ")");
                                        // Image 12 is the module image that the local-I/O channel
                                        // branch tests on e.Parent. Image 13 is the selected
                                        // image.
                                        DevNode.ImageIndex = 12;
                                        DevNode.SelectedImageIndex = 13;
                                        DevNode.Tag = i;
                                        e.Nodes.Add(DevNode);
                                    }
                                }
                                e.Expand();
                                treeView1.EndUpdate();
                                string path = "";
                                GetAdamNETAppDir(out path);
                                // The whole m_ScanTime_LocalSys array goes by ref to the ADAM-5550
                                // page. The DO alarm page above reads only its first element.
                                frmAdam5550 = new FormAdam5550(ref this.statusBarMain, ref adamCtl, path, ref this.m_ScanTime_LocalSys, this.Width, this.Height);
                                Form form = frmAdam5550;
                                panelMain.ScrollBarEnable(ref form);
                                frmAdam5550.Show();
                            }
                            else
                            {
                                // On this failure the children are already cleared and adamCtl is
                                // open, but no page is created.
                                this.statusBarMain.Text = "Failed to get slot information!";
                            }
                        }
                        else
                        {
                            // adamCtl keeps the device object that failed to open, and the node's
                            // children stay cleared.
                            MessageBox.Show("Failed to open ADAM-5550 device driver!", "Error");
                        }
                    }
                    else
                    {
                        string LocalDllShortName = "";
                        string LocalDllName = "";
                        string LocalFormName = "";
                        // The ID (already cut at its NUL by GetLocalSystemID) is turned into the
                        // plug-in name by dropping the first hyphen: "APAX-5520" becomes
                        // "APAX5520". This code sits outside the try below, so an ID with no
                        // hyphen makes Substring throw an ArgumentOutOfRangeException here.
                        string GetPath_folder = m_LocalSystemID;
                        //remove the - from the system ID, e.g. APAX-5520 to APAX5520
                        string plugName = GetPath_folder.Substring(0, GetPath_folder.IndexOf("-"));
                        // For "APAX-5520", IndexOf gives 4. The first Substring takes 4
                        // characters, "APAX". This one starts at 5 and takes 9 − 4 − 1 = 4
                        // characters, "5520". Only the first hyphen is removed.
                        plugName += GetPath_folder.Substring(GetPath_folder.IndexOf("-") + 1, GetPath_folder.Length - GetPath_folder.IndexOf("-") - 1);
                        // GetAdamNETAppDir overwrites GetPath_folder with the application
                        // directory. When it returns false, nothing is loaded and no message is
                        // shown.
                        if (GetAdamNETAppDir(out GetPath_folder))
                        {
                            // For "APAX5520", the file loaded is program\plug\APAX5520.dll under
                            // the application directory. The type looked up is
                            // "APAX5520.FormAPAX5520".
                            LocalDllName = GetPath_folder + "\\program\\plug\\" + plugName + ".dll";
                            LocalDllShortName = plugName;
                            LocalFormName = "Form" + plugName;
                            try
                            {
                                //Dynamically load the local DLL file of the local system
                                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.LoadFrom(LocalDllName);
                                //Get the type object of form class
                                string name = LocalDllShortName + "." + LocalFormName;
                                // Assembly.GetType returns null when no type has that name.
                                // CreateInstance then throws, and the catch below handles it. The
                                // type also needs a public parameterless constructor and must
                                // derive from Form for the cast to work.
                                System.Type myType = myAssembly.GetType(name);
                                //Invoke the constructor to create an instance of the form.
                                //But at this point, it is still only an object with the Type type
                                Object myObj = System.Activator.CreateInstance(myType);
                                ProgForm = (Form)myObj;
                                Form form = ProgForm;
                                panelMain.ScrollBarEnable(ref form);
                                ProgForm.Show();
                                return;
                            }
                            catch
                            {
                                // A missing file, a missing type, a failed constructor, a failed
                                // cast or an exception from Show all end here with the same status
                                // text.
                                this.statusBarMain.Text = "Fail to find the dll file of local system!";
                            }
                        }
                    }
                }
            }
            else if (e.ImageIndex == 42 || e.ImageIndex == 44)
            {
                // Images 42 and 44 are handled only when local I/O exists and the local system ID
                // is exactly "APAX-5520". The node is then passed to treeViewAfterSelect_Apax5000.
                if (m_bLocalIO && m_LocalSystemID == "APAX-5520")
                {
                    treeViewAfterSelect_Apax5000(e);
                }
            }
        }
    }
}

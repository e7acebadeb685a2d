// Stand-in for the device library's panels and dialogs (namespace Advantech.AdamForm), which can't be had
// here. The forms are plain: each takes what the program hands it. UtClass holds this program's
// name, title and version.
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.Common;

namespace Advantech.AdamForm
{
    public class Form4k5k : Form
    {
        public Form4k5k() { }
    }

    public class FormAdam4011_12_13 : Form
    {
        public FormAdam4011_12_13(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4015_15T : Form
    {
        public FormAdam4015_15T(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4015_15TMod : Form
    {
        public FormAdam4015_15TMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height) { }
    }

    public class FormAdam4016 : Form
    {
        public FormAdam4016(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4017_18 : Form
    {
        public FormAdam4017_18(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4017P_18P : Form
    {
        public FormAdam4017P_18P(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4017P_18P_19PMod : Form
    {
        public FormAdam4017P_18P_19PMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height) { }
    }

    public class FormAdam4018M : Form
    {
        public FormAdam4018M(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4019 : Form
    {
        public FormAdam4019(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4019P : Form
    {
        public FormAdam4019P(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4021 : Form
    {
        public FormAdam4021(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4022T : Form
    {
        public FormAdam4022T(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4022TMod : Form
    {
        public FormAdam4022TMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height) { }
    }

    public class FormAdam4024 : Form
    {
        public FormAdam4024(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4024Mod : Form
    {
        public FormAdam4024Mod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height) { }
    }

    public class FormAdam4080 : Form
    {
        public FormAdam4080(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam4080D : Form
    {
        public FormAdam4080D(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam40XXDIO : Form
    {
        public FormAdam40XXDIO(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height) { }
    }

    public class FormAdam40XXDIOMod : Form
    {
        public FormAdam40XXDIOMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height) { }
    }

    public class FormAdam41XX_DL : Form
    {
        public FormAdam41XX_DL(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, int width, int height) { }
    }

    public class FormAdam4521 : Form
    {
        public FormAdam4521(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval) { }
    }

    public class FormAdam5000 : Form
    {
        public FormAdam5000(ref StatusBar statusBar, ref AdamCom adamCom, int address, Adam5000Type type, bool isModbus, int width, int height) { }
    }

    public class FormAdam5000AI : Form
    {
        public FormAdam5000AI(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormAdam5000AI(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam5013_17_18 : Form
    {
        public FormAdam5013_17_18(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormAdam5013_17_18(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam5017H_17UH_18P : Form
    {
        public FormAdam5017H_17UH_18P(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormAdam5017H_17UH_18P(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam5024 : Form
    {
        public FormAdam5024(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormAdam5024(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam5080 : Form
    {
        public FormAdam5080(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormAdam5080(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam5081 : Form
    {
        public FormAdam5081(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormAdam5081(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam50XXDIO : Form
    {
        public FormAdam50XXDIO(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormAdam50XXDIO(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam6015_17_18 : Form
    {
        public FormAdam6015_17_18(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam6022 : Form
    {
        public FormAdam6022(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam6024 : Form
    {
        public FormAdam6024(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAdam60XXDIO : Form
    {
        public FormAdam60XXDIO(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height) { }
    }

    public class FormAddDevicesToGroup : Form
    {
        public FormAddDevicesToGroup(ref TreeView treeView, ref DataSet dataSet, ref ComSetting comSetting) { }
        public FormAddDevicesToGroup(ref TreeView treeView, ref DataSet dataSet, ref int[] timeout, ref ArrayList adamList) { }
    }

    public class FormAlarmSetting : Form
    {
        public FormAlarmSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, int channel, Adam5000Type type, int scanInterval, int width, int height) { }
        public FormAlarmSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, int channel, Adam5000Type type, int[] timeout, int width, int height) { }
        public FormAlarmSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int channel, Adam6000Type type, int[] timeout, int width, int height) { }
    }

    public class FormCOMCommander : Form
    {
        public FormCOMCommander(ref AdamCom adamCom, int scanInterval, int width, int height) { }
    }

    public class FormComPort : Form
    {
        public FormComPort(int port, ref ComSetting setting) { }
        public void ApplySetting() { }
    }

    public class FormCOMSearch : Form
    {
        public FormCOMSearch(ref TreeView treeView, ref AdamCom adamCom, int width, int height) { }
    }

    public class FormDataStream : Form
    {
        public FormDataStream(ref TreeView treeView, ref ArrayList adamList, bool bGCL) { }
        public FormDataStream(ref TreeView treeView, ref DataSet dataSet, bool bGCL) { }
    }

    public class FormDICounterSetting : Form
    {
        public FormDICounterSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int channelTag, Adam4000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormDICounterSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int channelTag, Adam6000Type type, int[] timeout, int width, int height) { }
    }

    public class FormDOAlarmSetting : Form
    {
        public FormDOAlarmSetting(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, int channel, Adam5000Type type, int scanInterval) { }
        public FormDOAlarmSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, int channel, Adam5000Type type, int scanInterval) { }
        public FormDOAlarmSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, int channel, Adam5000Type type, int[] timeout) { }
    }

    public class FormDOSetting : Form
    {
        public FormDOSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int channelTag, Adam4000Type type, int scanInterval, bool isModbus, int width, int height) { }
        public FormDOSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int channelTag, Adam6000Type type, int[] timeout, int width, int height) { }
    }

    public class FormHelpAdvantech : Form
    {
        public FormHelpAdvantech(string utilityName) { }
    }

    public class FormNewComNode : Form
    {
        public FormNewComNode(ref TreeView treeView, int index) { }
    }

    public class FormPassword : Form
    {
        public FormPassword(ref AdamSocket adamSocket, object unknownAlwaysNull, int width, int height) { }
        public bool IsCorrectPassword() { return false; }
        public string szPassword;
    }

    public class FormTCPCommander : Form
    {
        public FormTCPCommander(ref ArrayList adamList, int index, int[] timeout, int width, int height) { }
    }

    public class FormTCPIP : Form
    {
        public FormTCPIP(string adaptersOrIp, bool isRoot, ref int[] timeout) { }
    }

    public class FormUDPSearch : Form
    {
        public FormUDPSearch(ref TreeView treeView, ref ArrayList adamList, int timeout, SearchType type, int width, int height) { }
    }

    public class FormUnKnownModule : Form
    {
    }
    /// <summary>
    /// This program's name, title and version. The installer's registry key ends in Version_2.
    /// </summary>
    public class UtClass
    {
        public string UtName { get { return "Adam.NET Utility"; } }
        public string Company { get { return "Advantech"; } }
        public string Version_2 { get { return "1.00"; } }
        public string GetUtilityTitle(string utilityName) { return utilityName + " V" + Version_2; }
        public static int ChkFwSup(ref AdamSocket socket, float minVersion) { return 0; }
        public static int ChkFwSup_5kTCP(ref AdamSocket socket, float minVersion) { return 0; }
    }

    public enum SearchType
    {
        UDP,
        Adam5000TCP,
    }

    /// <summary>
    /// The start-up splash: the title and a bar that IncreaseBar fills.
    /// </summary>
    public class FormPrompt : Form
    {
        private ProgressBar bar = new ProgressBar();

        public FormPrompt(string title, int width, int height)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 60);
            bar.SetBounds(10, 20, 300, 20);
            Controls.Add(bar);
        }

        public void IncreaseBar(int percent)
        {
            bar.Value = percent;
        }
    }

    /// <summary>
    /// The right-hand container of the main window. The panel forms it hosts become its children,
    /// at its top left, with scroll bars when they are larger than it.
    /// </summary>
    public class FormPanelMain : Form
    {
        public Form m_frm;

        public FormPanelMain()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            AutoScroll = true;
        }

        public void ScrollBarEnable(ref Form form)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Location = new Point(0, 0);
            form.Parent = this;
            m_frm = form;
        }

        /// <summary>
        /// Back to the top left, before the next panel form is hosted.
        /// </summary>
        public void ScrollBarInitial()
        {
            AutoScrollPosition = new Point(0, 0);
        }

        /// <summary>
        /// Fits the scroll bars to the panel's new size.
        /// </summary>
        public void ScrollBarRefresh()
        {
            PerformLayout();
        }
    }

    /// <summary>
    /// The page of a network device on the local subnet; the main window parents it to its panel.
    /// </summary>
    public class FormAdamTCPLocal : Form
    {
        public bool b5000TCPmanual;

        public FormAdamTCPLocal()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
        }

        public void ReInitialize(ref StatusBar statusBar, ref TreeView treeView, int index, ref ArrayList adamList, ref AdamSocket adamUDP, int[] timeout, int width, int height) { }
        public void SetAccessControlTabPage() { }
    }

    /// <summary>
    /// The page of a network device on another subnet; the main window parents it to its panel.
    /// </summary>
    public class FormAdamTCPOther : Form
    {
        public FormAdamTCPOther()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
        }

        public void ReInitialize(ref StatusBar statusBar, ref TreeView treeView, int index, ref ArrayList adamList, ref AdamSocket adamUDP, int[] timeout, int width, int height) { }
    }
}

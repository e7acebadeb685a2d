/*
 * Holds the main window of the ADAM device utility: fields for its tree view, toolbar, menus,
 * status bar, communication objects and one field per module configuration form. The constructor
 * builds the controls, takes the utility name and window title from a UtClass instance, resets the
 * mode flags, records whether the local system has I/O, and then runs InitialProcess. Dispose
 * releases the form resources and closes the TCP and panel forms before the base class disposes.
 * The name helpers turn tree-node text or group model strings into Adam4000Type, Adam5000Type or
 * Adam6000Type values, with None when nothing matches. GetManualDeviceInfo parses a typed IP
 * address and module code, then sends ASCII commands over a UDP AdamSocket to fill an
 * AdamInformation object with MAC, subnet, gateway, name and description.
 */
using Advantech.AdamForm;
using Advantech.Common;
using Advantech.ApaxForm;
using Advantech.Adam;
using Advantech.Adam5550;
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Globalization;
using System.Net.Sockets;
using System.IO.Ports;
using System.Text;


namespace AdamNET
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        const string m_DataSetTitle = "AdvAdamNETUtility";
        System.Windows.Forms.MenuItem menuItem1;
        System.Windows.Forms.MenuItem menuItem2;
        System.Windows.Forms.MenuItem menuItem3;
        System.Windows.Forms.MenuItem menuItem4;
        System.Windows.Forms.MenuItem menuItem5;
        System.Windows.Forms.ToolBar toolBarMain;
        System.Windows.Forms.ToolBarButton toolBarButtonOpen;
        private System.Windows.Forms.MainMenu menuMain;
        private System.Windows.Forms.StatusBar statusBarMain;
        private System.Windows.Forms.ToolBarButton toolBarButtonSearch;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolBarButton toolBarButtonSave;
        private System.Windows.Forms.ToolBarButton toolBarButtonTerminal;

        ComSetting[] comSet;
        private AdamCom adamCom;
        private FormComPort frmCom;
        private FormTCPIP frmTCP;
        private FormAdamTCPLocal frmAdamTCPLocal;
        private FormAdamTCPOther frmAdamTCPOther;
        private AdamSocket adamUDP;
        private AdamSocket adamModbus;
        private System.Collections.ArrayList adamList;
        private System.Collections.ArrayList adamList_Group;
        private string m_szAdapters;
        private int[] m_iTimeout;

        /// <summary>
        /// InitializeComponent must run first, because the title below is written to the form and
        /// the controls must exist before InitialProcess runs. m_UTC has to exist before
        /// m_strUtName is read from it.
        /// </summary>
        public FormMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //+++++++Initail Other parameters++++++++++++++
            m_UTC = new UtClass();

            m_strUtName = m_UTC.UtName;
            this.Text = m_UTC.GetUtilityTitle(m_strUtName);

            // These flags get known values here, before InitialProcess, so nothing can read them
            // unset.
            m_bIsSwitchAccessCtlTab = false;
            m_bIsApax = false;
            // m_bLocalIO starts false and is then replaced by the CheckLocalSystem result. That
            // check uses the ID from GetLocalSystemID, and the ID is also kept in m_LocalSystemID
            // for later use.
            m_bLocalIO = false;
            m_LocalSystemID = GetLocalSystemID();
            m_bLocalIO = CheckLocalSystem(m_LocalSystemID);

            InitialProcess();
        }
        /// <summary>
        /// Each of these fields refers to a configuration form for one module family. The type
        /// names list the models that form covers.
        /// </summary>
        private FormAdam4011_12_13 frmAdam4011_12_13;
        private FormAdam4015_15T frmAdam4015_15T;
        private FormAdam4016 frmAdam4016;
        private FormAdam4017_18 frmAdam4017_18;
        private FormAdam4017P_18P frmAdam4017P_18P;
        private FormAdam4018M frmAdam4018M;
        private FormAdam4019 frmAdam4019;
        private FormAdam4019P frmAdam4019P;
        private FormAdam4021 frmAdam4021;
        private FormAdam4022T frmAdam4022T;
        private FormAdam4024 frmAdam4024;
        private FormAdam40XXDIO frmAdam40XXDIO;
        private FormAdam4080 frmAdam4080;
        private FormAdam4080D frmAdam4080D;
        private FormAdam4015_15TMod frmAdam4015_15TMod;
        private FormAdam4017P_18P_19PMod frmAdam4017P_18P_19PMod;
        private FormAdam4022TMod frmAdam4022TMod;
        private FormAdam4024Mod frmAdam4024Mod;
        private FormAdam40XXDIOMod frmAdam40XXDIOMod;
        private FormAdam5000 frmAdam5000;
        private FormAdam5013_17_18 frmAdam5013_17_18;
        private FormAdam5017H_17UH_18P frmAdam5017H_17UH_18P;
        private FormAdam5024 frmAdam5024;
        private FormAdam50XXDIO frmAdam50XXDIO;
        private FormAdam5080 frmAdam5080;
        private FormAlarmSetting frmAlarmSetting;
        private FormAdam6015_17_18 frmAdam6015_17_18;
        private FormAdam6022 frmAdam6022;
        private FormAdam6024 frmAdam6024;
        private FormAdam60XXDIO frmAdam60XXDIO;
        private FormDICounterSetting frmDICounterSetting;
        private FormDOSetting frmDOSetting;
        private FormDataStream frmDataStream;
        private FormAdam5550 frmAdam5550;
        private Advantech.Adam5550.FormAdam5013_17_18_A5550 frmAdam5013_17_18_A5550;
        private Advantech.Adam5550.FormAdam5017H_17UH_18P_A5550 frmAdam5017H_17UH_18P_A5550;
        private Advantech.Adam5550.FormAdam5024_A5550 frmAdam5024_A5550;
        private Advantech.Adam5550.FormAdam50XXDIO_A5550 frmAdam50XXDIO_A5550;
        private Advantech.Adam5550.FormAdam50XXDIO_M_A5550 frmAdam50XXDIO_M_A5550;
        private Advantech.Adam5550.FormAdam5081_A5550 frmAdam5081_A5550;
        private Form4k5k frm4k5k;
        private FormAdam41XX_DL frmAdam41XX_DL;
        private FormAdam5081 frmAdam5081;
        private FormDOAlarmSetting frmDOAlarmSetting;
        private FormAdam4521 frmAdam4521;
        private FormAdam5000AI frmAdam5000AI;
        private FormUnKnownModule frmUnKnownModule;

        /// <summary>
        /// panelMain, frmAdamTCPLocal and frmAdamTCPOther are closed explicitly in Dispose.
        /// </summary>
        private FormPanelMain panelMain;
        private FormGroupInformation frmGroupInformation;
        private string[] m_sPwdBuf;
        private DataSet dsUserDfd;
        private bool m_bDataSetChanged;
        private System.Windows.Forms.TreeNode m_SelectNode_RMouse;
        private FormCOMCommander frmCOMCommander;
        private FormTCPCommander frmTCPCommander;

        private string m_LocalSystemID;
        private bool m_bLocalIO;
        System.Windows.Forms.ToolBarButton toolBarButtonDataStream;
        private System.Windows.Forms.ToolBarButton toolBarButtonAddDvzToGroup;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem menuItem17;
        private System.Windows.Forms.MenuItem menuItem18;
        private System.Windows.Forms.MenuItem menuItem19;
        private System.Windows.Forms.MenuItem menuItem20;
        private System.Windows.Forms.MenuItem menuItem21;
        private System.Windows.Forms.MenuItem menuItem23;
        private System.Windows.Forms.MenuItem menuItem22;
        private Form ProgForm;
        private int[] m_ScanTime_LocalSys;
        private MenuItem menuItem24;
        private ImageList imageList4;
        #region UINCIORP - Temporary code for callback user-control.
        private AdamControl adamCtl;
        #endregion
        private MenuItem menuItem25;
        private MenuItem menuItem26;
        private MenuItem menuItem27;
        private MenuItem menuItem28;
        /// <summary>
        /// Created in the constructor. It supplies the utility name and the window title built from
        /// that name.
        /// </summary>
        private UtClass m_UTC;
        private ImageList imageList3;
        private MenuItem menuItem29;
        private bool m_bIsSwitchAccessCtlTab;
        private FormApax5000 frmApax5000;
        private FormApaxIOModule frmApaxIOModule;
        private DataSet m_dsInfoLocalSys;
        /// <summary>
        /// Holds a copy of m_UTC.UtName, read once during construction.
        /// </summary>
        private string m_strUtName;
        private bool m_bIsApax;
        private FormAdam5091_A5550 frmAdam5091_A5550;
        private bool m_ClosingFlag = false;

        /// <summary>
        /// Order matters: form resources are released first, then the child forms are closed, and
        /// base.Dispose runs last. Each reference is set to null after Close, so a second call to
        /// Dispose finds it null and skips that Close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ReleaseAllFormResource();

            // Setting the field to null only drops this form's reference to the list. The objects
            // in the list are not touched.
            if(this.adamList != null)
            {
                this.adamList = null;
            }

            if(this.frmAdamTCPLocal != null)
            {
                this.frmAdamTCPLocal.Close();
                this.frmAdamTCPLocal = null;
            }

            if(this.frmAdamTCPOther != null)
            {
                this.frmAdamTCPOther.Close();
                this.frmAdamTCPOther = null;
            }

            if(this.panelMain != null)
            {
                this.panelMain.Close();
                this.panelMain = null;
            }

            base.Dispose(disposing);
        }
        //
        //Model name resolution
        //
        protected Adam4000Type GetAdam4000Type(string i_szName)
        {
            int i = i_szName.IndexOf("(");
            if(i > 0)
            {
                string szType = i_szName.Substring(0,i);
                if(szType == "4011")
                    return Adam4000Type.Adam4011;
                else if(szType == "4011D")
                    return Adam4000Type.Adam4011D;
                else if(szType == "4012")
                    return Adam4000Type.Adam4012;
                else if(szType == "4013")
                    return Adam4000Type.Adam4013;
                else if(szType == "4015")
                    return Adam4000Type.Adam4015;
                else if(szType == "4015T")
                    return Adam4000Type.Adam4015T;
                else if(szType == "4016")
                    return Adam4000Type.Adam4016;
                else if(szType == "4017")
                    return Adam4000Type.Adam4017;
                else if(szType == "4017P")
                    return Adam4000Type.Adam4017P;
                else if(szType == "4018")
                    return Adam4000Type.Adam4018;
                else if(szType == "4018P")
                    return Adam4000Type.Adam4018P;
                else if(szType == "4018M")
                    return Adam4000Type.Adam4018M;
                else if(szType == "4019")
                    return Adam4000Type.Adam4019;
                else if(szType == "4019P")
                    return Adam4000Type.Adam4019P;
                else if(szType == "4021")
                    return Adam4000Type.Adam4021;
                else if(szType == "4022T")
                    return Adam4000Type.Adam4022T;
                else if(szType == "4024")
                    return Adam4000Type.Adam4024;
                else if(szType == "4050")
                    return Adam4000Type.Adam4050;
                else if(szType == "4051")
                    return Adam4000Type.Adam4051;
                else if(szType == "4052")
                    return Adam4000Type.Adam4052;
                else if(szType == "4053")
                    return Adam4000Type.Adam4053;
                else if(szType == "4055")
                    return Adam4000Type.Adam4055;
                else if(szType == "4056S")
                    return Adam4000Type.Adam4056S;
                else if(szType == "4056SO")
                    return Adam4000Type.Adam4056SO;
                else if(szType == "4060")
                    return Adam4000Type.Adam4060;
                else if(szType == "4068")
                    return Adam4000Type.Adam4068;
                else if(szType == "4069")
                    return Adam4000Type.Adam4069;
                else if(szType == "4080")
                    return Adam4000Type.Adam4080;
                else if(szType == "4080D")
                    return Adam4000Type.Adam4080D;
                else if(szType == "4117")
                    return Adam4000Type.Adam4117;
                else if(szType == "4118")
                    return Adam4000Type.Adam4118;
                else if(szType == "4150")
                    return Adam4000Type.Adam4150;
                else if(szType == "4168")
                    return Adam4000Type.Adam4168;
                else if(szType == "4521")
                    return Adam4000Type.Adam4521;
                else
                    return Adam4000Type.None;
            }
            else
                return Adam4000Type.None;
        }
        /// <summary>
        /// Unlike the 4000 resolver, this splits at the two-character marker "(S", not at a bare
        /// "(". For example, "5018(S2)" gives i = 4 and szType = "5018", which maps to Adam5018.
        /// Text that holds only "(" without a following "S" returns None.
        /// </summary>
        protected Adam5000Type GetAdam5000Type(string i_szName)
        {
            int i = i_szName.IndexOf("(S");
            if(i > 0)
            {
                string szType = i_szName.Substring(0,i);
                if(szType == "5013")
                    return Adam5000Type.Adam5013;
                else if(szType == "5017")
                    return Adam5000Type.Adam5017;
                else if(szType == "5017H")
                    return Adam5000Type.Adam5017H;
                else if(szType == "5017UH")
                    return Adam5000Type.Adam5017UH;
                else if(szType == "5018")
                    return Adam5000Type.Adam5018;
                else if(szType == "5017P")
                    return Adam5000Type.Adam5017P;
                else if(szType == "5018P")
                    return Adam5000Type.Adam5018P;
                else if(szType == "5024")
                    return Adam5000Type.Adam5024;
                else if(szType == "5050")
                    return Adam5000Type.Adam5050;
                else if(szType == "5051")
                    return Adam5000Type.Adam5051;
                else if(szType == "5052")
                    return Adam5000Type.Adam5052;
                else if(szType == "5055")
                    return Adam5000Type.Adam5055;
                else if(szType == "5056")
                    return Adam5000Type.Adam5056;
                else if(szType == "5060")
                    return Adam5000Type.Adam5060;
                else if(szType == "5068")
                    return Adam5000Type.Adam5068;
                else if(szType == "5069")
                    return Adam5000Type.Adam5069;
                else if(szType == "5080")
                    return Adam5000Type.Adam5080;
                else if(szType == "5081")
                    return Adam5000Type.Adam5081;
                else if(szType == "5202")
                    return Adam5000Type.Adam5202;
                else if(szType == "5240")
                    return Adam5000Type.Adam5240;
                else if(szType == "5053")
                    return Adam5000Type.Adam5053;
                else if(szType == "5057")
                    return Adam5000Type.Adam5057;
                else if(szType == "5081")
                    return Adam5000Type.Adam5081;
                else if(szType == "5091")
                    return Adam5000Type.Adam5091;
                else
                    return Adam5000Type.None;
            }
            else
                return Adam5000Type.None;
        }
        /// <summary>
        /// The whole string is compared with no prefix or suffix stripped. So "6017" maps to
        /// Adam6017, but any text with extra characters, such as a trailing bracket, gives None.
        /// </summary>
        protected Advantech.Adam.Adam6000Type GetAdam6000Type(string i_szName)
        {
            if(i_szName == "6015")
                return Adam6000Type.Adam6015;
            else if(i_szName == "6017")
                return Adam6000Type.Adam6017;
            else if(i_szName == "6018")
                return Adam6000Type.Adam6018;
            else if(i_szName == "6022")
                return Adam6000Type.Adam6022;
            else if(i_szName == "6024")
                return Adam6000Type.Adam6024;
            else if(i_szName == "6050")
                return Adam6000Type.Adam6050;
            else if(i_szName == "6051")
                return Adam6000Type.Adam6051;
            else if(i_szName == "6052")
                return Adam6000Type.Adam6052;
            else if(i_szName == "6055")
                return Adam6000Type.Adam6055;
            else if(i_szName == "6060")
                return Adam6000Type.Adam6060;
            else if(i_szName == "6066")
                return Adam6000Type.Adam6066;
            else if(i_szName == "6050W")
                return Adam6000Type.Adam6050W;
            else if(i_szName == "6051W")
                return Adam6000Type.Adam6051W;
            else if(i_szName == "6060W")
                return Adam6000Type.Adam6060W;
            else
                return Adam6000Type.None;
        }
        /// <summary>
        /// Expects the full model string with the "ADAM-" prefix, as used for group entries. The
        /// 4017, 4018 and 4019 P variants are accepted with either a "P" or a "+" suffix, and both
        /// spellings map to the same enum value.
        /// </summary>
        protected Adam4000Type Get4000ModuleType_Group(string i_szName)
        {
            string szType = i_szName;
            if(szType == "ADAM-4011")
                return Adam4000Type.Adam4011;
            else if(szType == "ADAM-4011D")
                return Adam4000Type.Adam4011D;
            else if(szType == "ADAM-4012")
                return Adam4000Type.Adam4012;
            else if(szType == "ADAM-4013")
                return Adam4000Type.Adam4013;
            else if(szType == "ADAM-4015")
                return Adam4000Type.Adam4015;
            else if(szType == "ADAM-4015T")
                return Adam4000Type.Adam4015T;
            else if(szType == "ADAM-4016")
                return Adam4000Type.Adam4016;
            else if(szType == "ADAM-4017")
                return Adam4000Type.Adam4017;
            else if(szType == "ADAM-4017P" || szType == "ADAM-4017+")
                return Adam4000Type.Adam4017P;
            else if(szType == "ADAM-4018")
                return Adam4000Type.Adam4018;
            else if(szType == "ADAM-4018P" || szType == "ADAM-4018+")
                return Adam4000Type.Adam4018P;
            else if(szType == "ADAM-4018M")
                return Adam4000Type.Adam4018M;
            else if(szType == "ADAM-4019")
                return Adam4000Type.Adam4019;
            else if(szType == "ADAM-4019P" || szType == "ADAM-4019+")
                return Adam4000Type.Adam4019P;
            else if(szType == "ADAM-4021")
                return Adam4000Type.Adam4021;
            else if(szType == "ADAM-4022T")
                return Adam4000Type.Adam4022T;
            else if(szType == "ADAM-4024")
                return Adam4000Type.Adam4024;
            else if(szType == "ADAM-4050")
                return Adam4000Type.Adam4050;
            else if(szType == "ADAM-4051")
                return Adam4000Type.Adam4051;
            else if(szType == "ADAM-4052")
                return Adam4000Type.Adam4052;
            else if(szType == "ADAM-4053")
                return Adam4000Type.Adam4053;
            else if(szType == "ADAM-4055")
                return Adam4000Type.Adam4055;
            else if(szType == "ADAM-4056S")
                return Adam4000Type.Adam4056S;
            else if(szType == "ADAM-4056SO")
                return Adam4000Type.Adam4056SO;
            else if(szType == "ADAM-4060")
                return Adam4000Type.Adam4060;
            else if(szType == "ADAM-4068")
                return Adam4000Type.Adam4068;
            else if(szType == "ADAM-4069")
                return Adam4000Type.Adam4069;
            else if(szType == "ADAM-4080")
                return Adam4000Type.Adam4080;
            else if(szType == "ADAM-4080D")
                return Adam4000Type.Adam4080D;
            else if(szType == "ADAM-4117")
                return Adam4000Type.Adam4117;
            else if(szType == "ADAM-4118")
                return Adam4000Type.Adam4118;
            else if(szType == "ADAM-4150")
                return Adam4000Type.Adam4150;
            else if(szType == "ADAM-4168")
                return Adam4000Type.Adam4168;
            else
                return Adam4000Type.None;
        }
        /// <summary>
        /// Group counterpart of GetAdam6000Type: the same models, but each name must carry the
        /// "ADAM-" prefix and match exactly. Anything else gives None.
        /// </summary>
        protected Advantech.Adam.Adam6000Type Get6000ModuleType_Group(string i_szName)
        {
            string szType = i_szName;
            if(szType == "ADAM-6015")
                return Adam6000Type.Adam6015;
            else if(szType == "ADAM-6017")
                return Adam6000Type.Adam6017;
            else if(szType == "ADAM-6018")
                return Adam6000Type.Adam6018;
            else if(szType == "ADAM-6022")
                return Adam6000Type.Adam6022;
            else if(szType == "ADAM-6024")
                return Adam6000Type.Adam6024;
            else if(szType == "ADAM-6050")
                return Adam6000Type.Adam6050;
            else if(szType == "ADAM-6051")
                return Adam6000Type.Adam6051;
            else if(szType == "ADAM-6052")
                return Adam6000Type.Adam6052;
            else if(szType == "ADAM-6055")
                return Adam6000Type.Adam6055;
            else if(szType == "ADAM-6060")
                return Adam6000Type.Adam6060;
            else if(szType == "ADAM-6066")
                return Adam6000Type.Adam6066;
            else if(szType == "ADAM-6050W")
                return Adam6000Type.Adam6050W;
            else if(szType == "ADAM-6051W")
                return Adam6000Type.Adam6051W;
            else if(szType == "ADAM-6060W")
                return Adam6000Type.Adam6060W;
            else
                return Adam6000Type.None;
        }
        //
        //Text Chagne
        //
        private string ChangeUnknownNameForTree(string strName)
        {

            // Drops everything up to and including the first "ADAM-"; the 5 skips the length of
            // that prefix. For example, "ADAM-4017" becomes "4017". A name without the prefix
            // comes back unchanged.
            if(strName.IndexOf("ADAM-") != -1)
            {
                return strName.Substring(strName.IndexOf("ADAM-")+5);
            }

            return strName;
        }
        /// <summary>
        /// Writes the four columns Timeout0 to Timeout3 into indices 0 to 3 of the caller's array,
        /// so the array needs at least four elements. Each value goes through ToString and
        /// Convert.ToInt32. A DBNull cell becomes an empty string, and an empty or non-numeric cell
        /// throws FormatException.
        /// </summary>
        private void GetNETsetting(DataRow i_Row, ref int[] i_Timeout)
        {
            i_Timeout[0] = System.Convert.ToInt32(i_Row["Timeout0"].ToString());
            i_Timeout[1] = System.Convert.ToInt32(i_Row["Timeout1"].ToString());
            i_Timeout[2] = System.Convert.ToInt32(i_Row["Timeout2"].ToString());
            i_Timeout[3] = System.Convert.ToInt32(i_Row["Timeout3"].ToString());
        }

        protected bool GetManualDeviceInfo(ref AdamSocket i_adamUDP,ref AdamInformation i_Object,string i_IP,Advantech.Adam.AdamType i_AdamType,string i_Module)
		{
			bool bRStatus = true;
			string strReceive;
			byte[] bReceive;
            byte[] bIP = new byte[4];

			int n,m,k,iLen;
			// Get IP address
			k = i_IP.IndexOf(".",0);
			iLen = k;
			string szTxt;
			szTxt = i_IP.Substring(0,iLen);
            bIP[0] = byte.Parse(szTxt,NumberStyles.Integer);

			n = i_IP.IndexOf(".",k+1);
			iLen = n-k-1;
			szTxt = i_IP.Substring(k+1,iLen);
            bIP[1] = byte.Parse(szTxt,NumberStyles.Integer);

			m = i_IP.IndexOf(".",n+1);
			iLen = m-n-1;
			szTxt = i_IP.Substring(n+1,iLen);
            bIP[2] = byte.Parse(szTxt,NumberStyles.Integer);

			iLen = i_IP.Length-m-1;
			szTxt = i_IP.Substring(m+1,iLen);
            bIP[3] = byte.Parse(szTxt,NumberStyles.Integer);
            i_Object.SetIP(bIP, 0); 
            bIP = null;

            // bIP is reused as a two-byte buffer for the device ID. The first four characters of
            // i_Module are read as two hex pairs, so "4017" becomes 0x40 and 0x17. i_Module
            // therefore needs at least four hex digits.
            bIP = new byte[2];
			// Get Device ID
			szTxt = i_Module.Substring(0,2);
            bIP[0] =byte.Parse(szTxt, NumberStyles.HexNumber);
			szTxt = i_Module.Substring(2,2);
            bIP[1] = byte.Parse(szTxt, NumberStyles.HexNumber);
			i_Object.SetDeviceID(bIP, 0);
            bIP = null;
			// Get MAC address
			if(i_adamUDP.AdamTransaction("@01MAC\r",out strReceive))
			{
                // The reply's first three characters are skipped. Six hex pairs at indices 3 to 13
                // go into bytes 1 to 3 and 5 to 7 of an eight-byte buffer, and bytes 0 and 4 are
                // set to zero. The reply must therefore hold at least 15 characters.
                bIP = new byte[8];
				bReceive=System.Text.Encoding.ASCII.GetBytes(strReceive);
                bIP[0] = 0;

				szTxt =strReceive.Substring(3,2);
                bIP[1] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(5,2);
                bIP[2] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(7,2);
                bIP[3] = byte.Parse(szTxt, NumberStyles.HexNumber);

                bIP[4] = 0;

				szTxt =strReceive.Substring(9,2);
                bIP[5] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(11,2);
                bIP[6] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(13,2);
                bIP[7] = byte.Parse(szTxt, NumberStyles.HexNumber);
                i_Object.SetMac(bIP, 0);
                bIP = null;
			}
			else
			{
				// A failure only records the message and clears bRStatus; the remaining queries
				// still run. Each later failure overwrites the status text, so only the last
				// failure message stays visible.
				statusBarMain.Text = "Failed to get the MAC address by command!";
				bRStatus = false;
			}
			// Get Mask address
			if(i_adamUDP.AdamTransaction("@01MASK\r",out strReceive))
			{
                // Hex pairs at indices 3, 5, 7 and 9 of the reply fill the four bytes, so the
                // reply must hold at least 11 characters.
                bIP = new byte[4];
				bReceive=System.Text.Encoding.ASCII.GetBytes(strReceive);

				szTxt =strReceive.Substring(3,2);
                bIP[0] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(5,2);
                bIP[1] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(7,2);
                bIP[2] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(9,2);
                bIP[3] = byte.Parse(szTxt, NumberStyles.HexNumber);
                i_Object.SetSubnet(bIP, 0);
                bIP = null;
			}
			else
			{
				statusBarMain.Text = "Failed to get the Subnet mask by command!";
				bRStatus = false;
			}
			// Get Gateway address
			if(i_adamUDP.AdamTransaction("@01GW\r",out strReceive))
			{
				// Same reply layout as the subnet mask: four hex pairs at indices 3, 5, 7 and 9.
				bIP = new byte[4];
				bReceive=System.Text.Encoding.ASCII.GetBytes(strReceive);

				szTxt =strReceive.Substring(3,2);
				bIP[0] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(5,2);
				bIP[1] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(7,2);
				bIP[2] = byte.Parse(szTxt, NumberStyles.HexNumber);
				szTxt =strReceive.Substring(9,2);
				bIP[3] = byte.Parse(szTxt, NumberStyles.HexNumber);
				i_Object.SetGateway(bIP, 0);
				bIP = null;
			}
			else
			{
				statusBarMain.Text = "Failed to get the Gateway by command!";
				bRStatus = false;
			}

			// Get Device Name 
			if(i_adamUDP.AdamTransaction("@01DEVNAME\r",out strReceive))
			{
				// Check return the "\r"
				string szCheck = strReceive;
				// If the reply ends in "\r", it is cut at the first "\r", which may come before
				// the last character. An empty reply makes Length - 1 equal -1, and Substring then
				// throws.
				string szSubCheck = szCheck.Substring(szCheck.Length -1,1);
				if(szSubCheck=="\r")
				{
					strReceive = szCheck.Substring(0, szCheck.IndexOf("\r"));
				}

				bReceive=System.Text.Encoding.ASCII.GetBytes(strReceive);
				// The first three characters of the reply are skipped, as in the other replies.
				// The rest becomes the device name.
				i_Object.SetDeviceName(bReceive, 3, bReceive.Length-3);
			}
			else
			{
				// Without a reply, the name is built as "ADAM-" plus the module code, for example
				// "ADAM-4017", and the whole string is used from offset 0. This fallback neither
				// sets a status message nor changes bRStatus.
				bReceive=System.Text.Encoding.ASCII.GetBytes("ADAM-"+i_Module);
				i_Object.SetDeviceName(bReceive, 0, bReceive.Length);
			}

			// Get Device Description
			if(i_adamUDP.AdamTransaction("@01DEVDESC\r",out strReceive))
			{
				// Check return the "\r"
				string szCheck = strReceive;
				string szSubCheck = szCheck.Substring(szCheck.Length -1,1);
				if(szSubCheck=="\r")
				{
					// Same trimming rule as for the device name: cut at the first "\r" when the
					// reply ends with one.
					strReceive = szCheck.Substring(0, szCheck.IndexOf("\r"));
				}

				bReceive=System.Text.Encoding.ASCII.GetBytes(strReceive);
				// As with the name, the three leading reply characters are skipped before the rest
				// is stored as the description.
				i_Object.SetDescription(bReceive, 3, bReceive.Length-3);
			}
			else
			{
				statusBarMain.Text = "Failed to get the Device Description by command!";
				bRStatus = false;
			}
			// True only when the MAC, mask, gateway and description queries all succeeded.
			return bRStatus;
		}

    }
}

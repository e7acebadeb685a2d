/*
 * Runs a Windows Forms test panel for a device with four axes. On load it opens the device
 * numbered MasDeviceNumber and stops and restarts its ring RingNumber. It then opens the device
 * from BaseClass.m_SlvDeviceNumber and its four CAxisObject instances, creates one CGroupObject,
 * and applies settings saved in two .dat files beside the assembly. Button handlers copy text-box
 * values into the axis and group objects and issue moves, stops, servo and counter commands,
 * usually clearing an error-stop state first. PositionTimer polls ring status and, for whichever
 * tab is showing, refreshes positions, states, motion IO LEDs and last errors. On closing it stops
 * motion, saves both records and closes everything in reverse order; the nested
 * SelfMarshalledStruct classes fix the byte layout of the form record.
 */
using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using Advantech.Motion;

using AdvRefFunc;

namespace EVBENIX
{
	/// <summary>
	/// EVBENIX 的摘要描述。
	/// </summary>
	public class FormEVBENIX : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every control field below is created and placed in InitializeComponent, but the children
		/// of panel6, panel7, panel8 and panel9 are attached only in FormEVBENIX_Load, so those
		/// four panels stay empty until Load runs.
		/// </summary>
		private System.Windows.Forms.TabControl tabMainControl;
		private System.Windows.Forms.TabPage tabAxisOpera;
		private System.Windows.Forms.TabPage tabGroupOpera;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel palVelocityProfile;
		private System.Windows.Forms.ComboBox CboSelectedAxis;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txbDistance;
		private System.Windows.Forms.TextBox txbVelLow;
		private System.Windows.Forms.TextBox txbVelHigh;
		private System.Windows.Forms.TextBox txbDec;
		private System.Windows.Forms.TextBox txbAcc;
		private System.Windows.Forms.Button btnSetPara;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnGoNegative;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnGoPositive;
		private System.Windows.Forms.Button btnSVON;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txbFeedback;
		private System.Windows.Forms.TextBox txbCommand;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.RadioButton rdoHoming;
		private System.Windows.Forms.RadioButton rdoContinueMove;
		/// <summary>
		/// Drives PositionTimer_Tick. It is enabled only as the last step of a successful Load, so
		/// no tick runs before the axes and group exist. It is switched off when the ring loses
		/// sync and again in Closing before settings are saved.
		/// </summary>
		private System.Windows.Forms.Timer PositionTimer;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Button btnResetCounter;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button btnHome;
		private System.Windows.Forms.Button btnMotionIO;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btnPulseIOset;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.TextBox txbCmdAxis0;
		private System.Windows.Forms.TextBox txbFeedBackAxis0;
		private System.Windows.Forms.TextBox txbCmdAxis1;
		private System.Windows.Forms.TextBox txbFeedBackAxis1;
		private System.Windows.Forms.TextBox txbCmdAxis2;
		private System.Windows.Forms.TextBox txbFeedBackAxis2;
		private System.Windows.Forms.TextBox txbCmdAxis3;
		private System.Windows.Forms.TextBox txbFeedBackAxis3;
		private System.Windows.Forms.Button btnLine;
		private System.Windows.Forms.Button btnStopMulti;
		private System.Windows.Forms.Button btnARC;
		private System.Windows.Forms.CheckBox cbxXaxis;
		private System.Windows.Forms.CheckBox cbxYaxis;
		private System.Windows.Forms.CheckBox cbxZaxis;
		private System.Windows.Forms.CheckBox cbxUaxis;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.TextBox tbxLineEnd3;
		private System.Windows.Forms.TextBox tbxLineEnd2;
		private System.Windows.Forms.TextBox tbxLineEnd1;
		private System.Windows.Forms.TextBox tbxArcEnd2;
		private System.Windows.Forms.TextBox tbxArcEnd1;
		private System.Windows.Forms.TextBox tbxArcCenter2;
		private System.Windows.Forms.TextBox tbxArcCenter1;
		private System.Windows.Forms.Button btnResetCntMulti;
		private System.Windows.Forms.Button btnSVONMulti;
		private System.Windows.Forms.RadioButton rdoCW;
		private System.Windows.Forms.RadioButton rdoCCW;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.Button btnSetParaMulti;
		private System.Windows.Forms.Button btnPathEditor;
		private System.Windows.Forms.TextBox txbGroupState;
		private System.Windows.Forms.TextBox txbAxisState;
		private System.Windows.Forms.PictureBox pboxLED_1;
		private System.Windows.Forms.PictureBox pboxLED_2;
		private System.Windows.Forms.PictureBox pboxLED_3;
		private System.Windows.Forms.PictureBox pboxLED_4;
		private System.Windows.Forms.PictureBox pboxLED_14;
		private System.Windows.Forms.PictureBox pboxLED_13;
		private System.Windows.Forms.PictureBox pboxLED_9;
		private System.Windows.Forms.PictureBox pboxLED_6;
		private System.Windows.Forms.PictureBox pboxLED_17;
		private System.Windows.Forms.PictureBox pboxLED_16;
		/// <summary>
		/// Holds the two LED pictures: the tick shows image 1 for a set motion IO bit and image 0
		/// for a cleared one.
		/// </summary>
		private System.Windows.Forms.ImageList imageLEDList;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txbCmdVelocity;
		private System.Windows.Forms.SaveFileDialog SaveSettingDialog;
		private System.Windows.Forms.OpenFileDialog LoadSettingDialog;
		private System.Windows.Forms.Button btnPathMove;
		private System.Windows.Forms.OpenFileDialog LoadPathDataDialog;
		private System.Windows.Forms.Button btnSpeedRange;
		private System.Windows.Forms.Button btnGpSpeedRange;
		private System.Windows.Forms.TextBox txbGpDec;
		private System.Windows.Forms.TextBox txbGpAcc;
		private System.Windows.Forms.TextBox txbGpVelHigh;
		private System.Windows.Forms.TextBox txbGpVelLow;
		private System.Windows.Forms.TextBox txbAxLastErrCde;
		private System.Windows.Forms.TextBox txbAxLastErrMsg;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox txbGpLastErrCde;
		private System.Windows.Forms.TextBox txbGpLastErrMsg;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.TextBox txbErrAxis;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.RadioButton rdoGpRelative;
		private System.Windows.Forms.RadioButton RdoGpAbsolute;
		private System.Windows.Forms.Label labDeviceNum;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.TabPage tabTools;
		private System.Windows.Forms.Button btnReadFromINI;
		private System.Windows.Forms.Button btnWriteToINI;
		private System.Windows.Forms.PictureBox pboxLED_12;
		private System.Windows.Forms.PictureBox pboxLED_15;
		private System.Windows.Forms.PictureBox pboxLED_7;
		private System.Windows.Forms.PictureBox pboxLED_8;
		private System.Windows.Forms.PictureBox pboxLED_10;
		private System.Windows.Forms.PictureBox pboxLED_11;
		private System.Windows.Forms.PictureBox pboxLED_0;
		private System.Windows.Forms.PictureBox pboxLED_5;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.TextBox tbxLineEnd4;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.StatusBar StaAxisState;
		private System.Windows.Forms.StatusBar StaGpState;
		private System.Windows.Forms.Label label94;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton rdoSCurve;
		private System.Windows.Forms.RadioButton rdoTCurve;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel16;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton rdoGpSCurve;
		private System.Windows.Forms.RadioButton rdoGpTCurve;
		private System.Windows.Forms.Button btnRALM;
		private System.Windows.Forms.Button btnERC;
		private System.Windows.Forms.RadioButton rdoPtoPMove;
		
		//CDeviceObject (used to operation device, refer to AdvRefFunc.dll)
		private AdvRefFunc.CDeviceObject CMasDeviceObject;			
		/// <summary>
		/// Opened from DeviceNumber once the ring is running; all four CAxisObject instances are
		/// built on it, and its m_DeviceNumber names the two .dat settings files.
		/// </summary>
		private AdvRefFunc.CDeviceObject CmyDeviceObject;
		//Device number (The definition is in device manager of the Control panel)
		private uint DeviceNumber;	
		/// <summary>
		/// Number of the device CMasDeviceObject is opened from; that object stops and starts
		/// RingNumber and reports the ring's communication status on every tick.
		/// </summary>
		private uint MasDeviceNumber;
		//Ring number
		private ushort RingNumber;
		//Current selected axis in CboSelectedAxis
		private Int32 SelectedAxis;
		//CGroupObject (used to operation multi-axes, refer to AdvRefFunc.dll)
		private CGroupObject CmyGroup;

		/// <summary>
		/// Main entry point of the application
		/// </summary>
		private static void Main() 
		{
			// Application.Run shows the form and runs its message loop until the form closes, so
			// FormEVBENIX_Load and FormEVBENIX_Closing bracket the whole program.
			Application.Run(new FormEVBENIX());
		}

		//CAxisObject (used to operation axes, refer to AdvRefFunc.dll)
		private CAxisObject[] CmyAxis=new CAxisObject[4];
		/// <summary>
		/// Index i holds pboxLED_i, so bit i of an axis' motion IO value drives LED i; the 18
		/// entries cover bits 0 to 17 and are filled in Load.
		/// </summary>
		private object[] LedArray=new object[18];
		/// <summary>
		/// Maps the four line-end text boxes to CmyGroup.LineEndArray indexes 0 to 3, letting Line,
		/// Set Parameter and UpdateFormInfo loop over them instead of naming each box.
		/// </summary>
		private object[] LineEndArray = new Object[4];
		/// <summary>
		/// Motion IO bits from the previous tick. It starts all false, so the first tick only swaps
		/// images of LEDs whose bit is set; later ticks touch an LED only when its bit changed.
		/// </summary>
		private BitArray LastMotionIOArray = new BitArray(32,false);

		#region Constructor
		/// <summary>
		/// Only builds the controls; hardware is opened in FormEVBENIX_Load, so no device, axis or
		/// group object exists yet when this returns.
		/// </summary>
		public FormEVBENIX()
		{
			//
			// Windows Form Designer 支援的必要項
			//
			InitializeComponent();
		}
		#endregion
		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes only through the base form; device, axes, group and ring are closed in
			// FormEVBENIX_Closing instead.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 此為 Windows Form 設計工具所需的方法，
		/// 並非使用程式碼編輯器來修改它的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormEVBENIX));
			this.tabMainControl = new System.Windows.Forms.TabControl();
			this.tabAxisOpera = new System.Windows.Forms.TabPage();
			this.StaAxisState = new System.Windows.Forms.StatusBar();
			this.labDeviceNum = new System.Windows.Forms.Label();
			this.txbCmdVelocity = new System.Windows.Forms.TextBox();
			this.txbAxisState = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnPulseIOset = new System.Windows.Forms.Button();
			this.btnMotionIO = new System.Windows.Forms.Button();
			this.btnHome = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnResetCounter = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txbCommand = new System.Windows.Forms.TextBox();
			this.txbFeedback = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnERC = new System.Windows.Forms.Button();
			this.btnRALM = new System.Windows.Forms.Button();
			this.btnSVON = new System.Windows.Forms.Button();
			this.btnGoPositive = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnGoNegative = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdoHoming = new System.Windows.Forms.RadioButton();
			this.rdoContinueMove = new System.Windows.Forms.RadioButton();
			this.rdoPtoPMove = new System.Windows.Forms.RadioButton();
			this.label9 = new System.Windows.Forms.Label();
			this.btnSetPara = new System.Windows.Forms.Button();
			this.palVelocityProfile = new System.Windows.Forms.Panel();
			this.panel15 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.rdoSCurve = new System.Windows.Forms.RadioButton();
			this.rdoTCurve = new System.Windows.Forms.RadioButton();
			this.label94 = new System.Windows.Forms.Label();
			this.label95 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.txbDec = new System.Windows.Forms.TextBox();
			this.txbAcc = new System.Windows.Forms.TextBox();
			this.txbVelHigh = new System.Windows.Forms.TextBox();
			this.txbVelLow = new System.Windows.Forms.TextBox();
			this.txbDistance = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnSpeedRange = new System.Windows.Forms.Button();
			this.CboSelectedAxis = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel12 = new System.Windows.Forms.Panel();
			this.txbAxLastErrCde = new System.Windows.Forms.TextBox();
			this.txbAxLastErrMsg = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pboxLED_17 = new System.Windows.Forms.PictureBox();
			this.label25 = new System.Windows.Forms.Label();
			this.pboxLED_16 = new System.Windows.Forms.PictureBox();
			this.pboxLED_15 = new System.Windows.Forms.PictureBox();
			this.pboxLED_14 = new System.Windows.Forms.PictureBox();
			this.pboxLED_13 = new System.Windows.Forms.PictureBox();
			this.pboxLED_12 = new System.Windows.Forms.PictureBox();
			this.pboxLED_11 = new System.Windows.Forms.PictureBox();
			this.pboxLED_10 = new System.Windows.Forms.PictureBox();
			this.pboxLED_9 = new System.Windows.Forms.PictureBox();
			this.pboxLED_8 = new System.Windows.Forms.PictureBox();
			this.pboxLED_6 = new System.Windows.Forms.PictureBox();
			this.pboxLED_5 = new System.Windows.Forms.PictureBox();
			this.pboxLED_4 = new System.Windows.Forms.PictureBox();
			this.pboxLED_3 = new System.Windows.Forms.PictureBox();
			this.pboxLED_2 = new System.Windows.Forms.PictureBox();
			this.pboxLED_1 = new System.Windows.Forms.PictureBox();
			this.pboxLED_0 = new System.Windows.Forms.PictureBox();
			this.label41 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.label88 = new System.Windows.Forms.Label();
			this.label89 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.label91 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label92 = new System.Windows.Forms.Label();
			this.pboxLED_7 = new System.Windows.Forms.PictureBox();
			this.tabGroupOpera = new System.Windows.Forms.TabPage();
			this.StaGpState = new System.Windows.Forms.StatusBar();
			this.panel14 = new System.Windows.Forms.Panel();
			this.rdoGpRelative = new System.Windows.Forms.RadioButton();
			this.RdoGpAbsolute = new System.Windows.Forms.RadioButton();
			this.label39 = new System.Windows.Forms.Label();
			this.panel13 = new System.Windows.Forms.Panel();
			this.txbErrAxis = new System.Windows.Forms.TextBox();
			this.txbGpLastErrCde = new System.Windows.Forms.TextBox();
			this.txbGpLastErrMsg = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.btnPathMove = new System.Windows.Forms.Button();
			this.btnPathEditor = new System.Windows.Forms.Button();
			this.panel11 = new System.Windows.Forms.Panel();
			this.btnSVONMulti = new System.Windows.Forms.Button();
			this.btnARC = new System.Windows.Forms.Button();
			this.btnStopMulti = new System.Windows.Forms.Button();
			this.btnLine = new System.Windows.Forms.Button();
			this.label80 = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.rdoCCW = new System.Windows.Forms.RadioButton();
			this.rdoCW = new System.Windows.Forms.RadioButton();
			this.label79 = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.btnSetParaMulti = new System.Windows.Forms.Button();
			this.txbGroupState = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.cbxZaxis = new System.Windows.Forms.CheckBox();
			this.cbxYaxis = new System.Windows.Forms.CheckBox();
			this.cbxXaxis = new System.Windows.Forms.CheckBox();
			this.cbxUaxis = new System.Windows.Forms.CheckBox();
			this.label44 = new System.Windows.Forms.Label();
			this.tabTools = new System.Windows.Forms.TabPage();
			this.btnReadFromINI = new System.Windows.Forms.Button();
			this.btnWriteToINI = new System.Windows.Forms.Button();
			this.label46 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label97 = new System.Windows.Forms.Label();
			this.label98 = new System.Windows.Forms.Label();
			this.btnGpSpeedRange = new System.Windows.Forms.Button();
			this.label50 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.txbGpDec = new System.Windows.Forms.TextBox();
			this.txbGpAcc = new System.Windows.Forms.TextBox();
			this.txbGpVelHigh = new System.Windows.Forms.TextBox();
			this.txbGpVelLow = new System.Windows.Forms.TextBox();
			this.label52 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.btnResetCntMulti = new System.Windows.Forms.Button();
			this.txbCmdAxis3 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis3 = new System.Windows.Forms.TextBox();
			this.txbCmdAxis2 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis2 = new System.Windows.Forms.TextBox();
			this.txbCmdAxis1 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis1 = new System.Windows.Forms.TextBox();
			this.txbCmdAxis0 = new System.Windows.Forms.TextBox();
			this.txbFeedBackAxis0 = new System.Windows.Forms.TextBox();
			this.label82 = new System.Windows.Forms.Label();
			this.label81 = new System.Windows.Forms.Label();
			this.label83 = new System.Windows.Forms.Label();
			this.label86 = new System.Windows.Forms.Label();
			this.label87 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.label84 = new System.Windows.Forms.Label();
			this.label93 = new System.Windows.Forms.Label();
			this.label68 = new System.Windows.Forms.Label();
			this.tbxLineEnd4 = new System.Windows.Forms.TextBox();
			this.tbxLineEnd3 = new System.Windows.Forms.TextBox();
			this.tbxLineEnd2 = new System.Windows.Forms.TextBox();
			this.tbxLineEnd1 = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.label62 = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.tbxArcEnd2 = new System.Windows.Forms.TextBox();
			this.tbxArcEnd1 = new System.Windows.Forms.TextBox();
			this.tbxArcCenter2 = new System.Windows.Forms.TextBox();
			this.tbxArcCenter1 = new System.Windows.Forms.TextBox();
			this.label69 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.label70 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.label75 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.PositionTimer = new System.Windows.Forms.Timer();
			this.imageLEDList = new System.Windows.Forms.ImageList();
			this.SaveSettingDialog = new System.Windows.Forms.SaveFileDialog();
			this.LoadSettingDialog = new System.Windows.Forms.OpenFileDialog();
			this.LoadPathDataDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel16 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.rdoGpSCurve = new System.Windows.Forms.RadioButton();
			this.rdoGpTCurve = new System.Windows.Forms.RadioButton();
			// 
			// tabMainControl
			// 
			this.tabMainControl.Controls.Add(this.tabAxisOpera);
			this.tabMainControl.Controls.Add(this.tabGroupOpera);
			this.tabMainControl.Controls.Add(this.tabTools);
			this.tabMainControl.SelectedIndex = 0;
			this.tabMainControl.Size = new System.Drawing.Size(632, 492);
			// 
			// tabAxisOpera
			// 
			this.tabAxisOpera.Controls.Add(this.StaAxisState);
			this.tabAxisOpera.Controls.Add(this.labDeviceNum);
			this.tabAxisOpera.Controls.Add(this.txbCmdVelocity);
			this.tabAxisOpera.Controls.Add(this.txbAxisState);
			this.tabAxisOpera.Controls.Add(this.panel4);
			this.tabAxisOpera.Controls.Add(this.panel3);
			this.tabAxisOpera.Controls.Add(this.panel2);
			this.tabAxisOpera.Controls.Add(this.panel1);
			this.tabAxisOpera.Controls.Add(this.btnSetPara);
			this.tabAxisOpera.Controls.Add(this.palVelocityProfile);
			this.tabAxisOpera.Controls.Add(this.CboSelectedAxis);
			this.tabAxisOpera.Controls.Add(this.label1);
			this.tabAxisOpera.Controls.Add(this.panel12);
			this.tabAxisOpera.Controls.Add(this.label21);
			this.tabAxisOpera.Controls.Add(this.label22);
			this.tabAxisOpera.Controls.Add(this.panel5);
			this.tabAxisOpera.Location = new System.Drawing.Point(4, 21);
			this.tabAxisOpera.Size = new System.Drawing.Size(624, 467);
			this.tabAxisOpera.Text = "Single-Axis Operation";
			// 
			// StaAxisState
			// 
			this.StaAxisState.Location = new System.Drawing.Point(0, 451);
			this.StaAxisState.Size = new System.Drawing.Size(624, 16);
			// 
			// labDeviceNum
			// 
			this.labDeviceNum.Location = new System.Drawing.Point(392, 8);
			this.labDeviceNum.Size = new System.Drawing.Size(184, 24);
			// 
			// txbCmdVelocity
			// 
			this.txbCmdVelocity.Location = new System.Drawing.Point(376, 360);
			this.txbCmdVelocity.ReadOnly = true;
			this.txbCmdVelocity.Size = new System.Drawing.Size(88, 22);
			this.txbCmdVelocity.Text = "0";
			// 
			// txbAxisState
			// 
			this.txbAxisState.Location = new System.Drawing.Point(94, 360);
			this.txbAxisState.ReadOnly = true;
			this.txbAxisState.Size = new System.Drawing.Size(144, 22);
			this.txbAxisState.Text = "0";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel4.Controls.Add(this.btnPulseIOset);
			this.panel4.Controls.Add(this.btnMotionIO);
			this.panel4.Controls.Add(this.btnHome);
			this.panel4.Controls.Add(this.label19);
			this.panel4.Location = new System.Drawing.Point(264, 32);
			this.panel4.Size = new System.Drawing.Size(224, 88);
			// 
			// btnPulseIOset
			// 
			this.btnPulseIOset.Location = new System.Drawing.Point(8, 56);
			this.btnPulseIOset.Size = new System.Drawing.Size(88, 24);
			this.btnPulseIOset.Text = "Pulse";
			this.btnPulseIOset.Click += new System.EventHandler(this.btnPulseIOset_Click);
			// 
			// btnMotionIO
			// 
			this.btnMotionIO.Location = new System.Drawing.Point(128, 24);
			this.btnMotionIO.Size = new System.Drawing.Size(88, 24);
			this.btnMotionIO.Text = "Motion IO";
			this.btnMotionIO.Click += new System.EventHandler(this.btnMotionIO_Click);
			// 
			// btnHome
			// 
			this.btnHome.Location = new System.Drawing.Point(8, 24);
			this.btnHome.Size = new System.Drawing.Size(88, 24);
			this.btnHome.Text = "Home";
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label19.Location = new System.Drawing.Point(8, 6);
			this.label19.Text = "Configuration";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel3.Controls.Add(this.btnResetCounter);
			this.panel3.Controls.Add(this.label20);
			this.panel3.Controls.Add(this.label17);
			this.panel3.Controls.Add(this.txbCommand);
			this.panel3.Controls.Add(this.txbFeedback);
			this.panel3.Controls.Add(this.label18);
			this.panel3.Location = new System.Drawing.Point(264, 232);
			this.panel3.Size = new System.Drawing.Size(224, 112);
			// 
			// btnResetCounter
			// 
			this.btnResetCounter.Location = new System.Drawing.Point(128, 80);
			this.btnResetCounter.Size = new System.Drawing.Size(88, 24);
			this.btnResetCounter.Text = "Reset Counter";
			this.btnResetCounter.Click += new System.EventHandler(this.btnResetCounter_Click);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(16, 24);
			this.label20.Size = new System.Drawing.Size(64, 20);
			this.label20.Text = "Command:";
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label17.Location = new System.Drawing.Point(8, 4);
			this.label17.Text = "Position";
			// 
			// txbCommand
			// 
			this.txbCommand.Location = new System.Drawing.Point(88, 24);
			this.txbCommand.ReadOnly = true;
			this.txbCommand.Size = new System.Drawing.Size(128, 22);
			this.txbCommand.Text = "0";
			// 
			// txbFeedback
			// 
			this.txbFeedback.Location = new System.Drawing.Point(88, 48);
			this.txbFeedback.ReadOnly = true;
			this.txbFeedback.Size = new System.Drawing.Size(128, 22);
			this.txbFeedback.Text = "0";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 48);
			this.label18.Size = new System.Drawing.Size(96, 20);
			this.label18.Text = "Feedback:";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel2.Controls.Add(this.btnERC);
			this.panel2.Controls.Add(this.btnRALM);
			this.panel2.Controls.Add(this.btnSVON);
			this.panel2.Controls.Add(this.btnGoPositive);
			this.panel2.Controls.Add(this.btnStop);
			this.panel2.Controls.Add(this.btnGoNegative);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Location = new System.Drawing.Point(264, 128);
			this.panel2.Size = new System.Drawing.Size(224, 96);
			// 
			// btnERC
			// 
			this.btnERC.Location = new System.Drawing.Point(152, 64);
			this.btnERC.Size = new System.Drawing.Size(64, 24);
			this.btnERC.Text = "ERC";
			this.btnERC.Click += new System.EventHandler(this.btnERC_Click);
			// 
			// btnRALM
			// 
			this.btnRALM.Location = new System.Drawing.Point(80, 64);
			this.btnRALM.Size = new System.Drawing.Size(64, 24);
			this.btnRALM.Text = "RALM";
			this.btnRALM.Click += new System.EventHandler(this.btnRALM_Click);
			// 
			// btnSVON
			// 
			this.btnSVON.Location = new System.Drawing.Point(8, 64);
			this.btnSVON.Size = new System.Drawing.Size(64, 24);
			this.btnSVON.Text = "SVON";
			this.btnSVON.Click += new System.EventHandler(this.btnSVON_Click);
			// 
			// btnGoPositive
			// 
			this.btnGoPositive.Location = new System.Drawing.Point(152, 32);
			this.btnGoPositive.Size = new System.Drawing.Size(64, 24);
			this.btnGoPositive.Text = "-->";
			this.btnGoPositive.Click += new System.EventHandler(this.btnGoPositive_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(80, 32);
			this.btnStop.Size = new System.Drawing.Size(64, 24);
			this.btnStop.Text = "Stop";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnGoNegative
			// 
			this.btnGoNegative.Location = new System.Drawing.Point(8, 32);
			this.btnGoNegative.Size = new System.Drawing.Size(64, 24);
			this.btnGoNegative.Text = "<--";
			this.btnGoNegative.Click += new System.EventHandler(this.btnGoNegative_Click);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(8, 8);
			this.label10.Text = "Move Test";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel1.Controls.Add(this.rdoHoming);
			this.panel1.Controls.Add(this.rdoContinueMove);
			this.panel1.Controls.Add(this.rdoPtoPMove);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Location = new System.Drawing.Point(8, 264);
			this.panel1.Size = new System.Drawing.Size(248, 48);
			// 
			// rdoHoming
			// 
			this.rdoHoming.Location = new System.Drawing.Point(168, 16);
			this.rdoHoming.Size = new System.Drawing.Size(64, 20);
			this.rdoHoming.Text = "Homing";
			// 
			// rdoContinueMove
			// 
			this.rdoContinueMove.Checked = true;
			this.rdoContinueMove.Location = new System.Drawing.Point(92, 16);
			this.rdoContinueMove.Text = "Continue";
			// 
			// rdoPtoPMove
			// 
			this.rdoPtoPMove.Location = new System.Drawing.Point(16, 16);
			this.rdoPtoPMove.Text = "P to P";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(8, 2);
			this.label9.Size = new System.Drawing.Size(96, 11);
			this.label9.Text = "Operation Mode";
			// 
			// btnSetPara
			// 
			this.btnSetPara.Location = new System.Drawing.Point(8, 320);
			this.btnSetPara.Size = new System.Drawing.Size(88, 24);
			this.btnSetPara.Text = "Set Parameter";
			this.btnSetPara.Click += new System.EventHandler(this.btnSetPara_Click);
			// 
			// palVelocityProfile
			// 
			this.palVelocityProfile.BackColor = System.Drawing.Color.LightSteelBlue;
			this.palVelocityProfile.Controls.Add(this.panel15);
			this.palVelocityProfile.Controls.Add(this.label94);
			this.palVelocityProfile.Controls.Add(this.label95);
			this.palVelocityProfile.Controls.Add(this.label12);
			this.palVelocityProfile.Controls.Add(this.label13);
			this.palVelocityProfile.Controls.Add(this.label14);
			this.palVelocityProfile.Controls.Add(this.label15);
			this.palVelocityProfile.Controls.Add(this.label16);
			this.palVelocityProfile.Controls.Add(this.txbDec);
			this.palVelocityProfile.Controls.Add(this.txbAcc);
			this.palVelocityProfile.Controls.Add(this.txbVelHigh);
			this.palVelocityProfile.Controls.Add(this.txbVelLow);
			this.palVelocityProfile.Controls.Add(this.txbDistance);
			this.palVelocityProfile.Controls.Add(this.label7);
			this.palVelocityProfile.Controls.Add(this.label8);
			this.palVelocityProfile.Controls.Add(this.label5);
			this.palVelocityProfile.Controls.Add(this.label4);
			this.palVelocityProfile.Controls.Add(this.label3);
			this.palVelocityProfile.Controls.Add(this.label2);
			this.palVelocityProfile.Controls.Add(this.btnSpeedRange);
			this.palVelocityProfile.Location = new System.Drawing.Point(8, 32);
			this.palVelocityProfile.Size = new System.Drawing.Size(248, 224);
			// 
			// panel15
			// 
			this.panel15.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel15.Controls.Add(this.label6);
			this.panel15.Controls.Add(this.rdoSCurve);
			this.panel15.Controls.Add(this.rdoTCurve);
			this.panel15.Location = new System.Drawing.Point(8, 168);
			this.panel15.Size = new System.Drawing.Size(139, 48);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(8, 6);
			this.label6.Text = "Speed Pattern";
			// 
			// rdoSCurve
			// 
			this.rdoSCurve.Location = new System.Drawing.Point(76, 24);
			this.rdoSCurve.Text = "S-curve";
			// 
			// rdoTCurve
			// 
			this.rdoTCurve.Checked = true;
			this.rdoTCurve.Location = new System.Drawing.Point(4, 24);
			this.rdoTCurve.Text = "Trapezia";
			// 
			// label94
			// 
			this.label94.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
			this.label94.Location = new System.Drawing.Point(222, 134);
			this.label94.Size = new System.Drawing.Size(24, 16);
			this.label94.Text = "2";
			// 
			// label95
			// 
			this.label95.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
			this.label95.Location = new System.Drawing.Point(222, 110);
			this.label95.Size = new System.Drawing.Size(24, 16);
			this.label95.Text = "2";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(176, 140);
			this.label12.Size = new System.Drawing.Size(72, 20);
			this.label12.Text = "Unit/sec";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(176, 112);
			this.label13.Size = new System.Drawing.Size(64, 24);
			this.label13.Text = "Unit/sec";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(176, 84);
			this.label14.Size = new System.Drawing.Size(48, 20);
			this.label14.Text = "Unit/sec";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(176, 56);
			this.label15.Size = new System.Drawing.Size(64, 20);
			this.label15.Text = "Unit/sec";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(176, 29);
			this.label16.Size = new System.Drawing.Size(32, 24);
			this.label16.Text = "Unit";
			// 
			// txbDec
			// 
			this.txbDec.Location = new System.Drawing.Point(64, 132);
			this.txbDec.Text = "50000";
			// 
			// txbAcc
			// 
			this.txbAcc.Location = new System.Drawing.Point(64, 105);
			this.txbAcc.Text = "50000";
			// 
			// txbVelHigh
			// 
			this.txbVelHigh.Location = new System.Drawing.Point(64, 78);
			this.txbVelHigh.Text = "8000";
			// 
			// txbVelLow
			// 
			this.txbVelLow.Location = new System.Drawing.Point(64, 51);
			this.txbVelLow.Text = "2000";
			// 
			// txbDistance
			// 
			this.txbDistance.Location = new System.Drawing.Point(64, 24);
			this.txbDistance.Text = "0";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 139);
			this.label7.Size = new System.Drawing.Size(32, 20);
			this.label7.Text = "Dec.:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 112);
			this.label8.Size = new System.Drawing.Size(32, 24);
			this.label8.Text = "Acc.:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 84);
			this.label5.Size = new System.Drawing.Size(56, 20);
			this.label5.Text = "VelHigh:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 56);
			this.label4.Size = new System.Drawing.Size(56, 20);
			this.label4.Text = "VelLow:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 29);
			this.label3.Size = new System.Drawing.Size(56, 24);
			this.label3.Text = "Distance:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(8, 5);
			this.label2.Size = new System.Drawing.Size(96, 11);
			this.label2.Text = "Velocity Profile";
			// 
			// btnSpeedRange
			// 
			this.btnSpeedRange.Location = new System.Drawing.Point(152, 192);
			this.btnSpeedRange.Size = new System.Drawing.Size(88, 24);
			this.btnSpeedRange.Text = "Range";
			this.btnSpeedRange.Click += new System.EventHandler(this.btnSpeedRange_Click);
			// 
			// CboSelectedAxis
			// 
			this.CboSelectedAxis.Items.Add("X-Axis");
			this.CboSelectedAxis.Items.Add("Y-Axis");
			this.CboSelectedAxis.Items.Add("Z-Axis");
			this.CboSelectedAxis.Items.Add("U-Axis");
			this.CboSelectedAxis.Location = new System.Drawing.Point(72, 8);
			this.CboSelectedAxis.Size = new System.Drawing.Size(100, 20);
			this.CboSelectedAxis.SelectedIndexChanged += new System.EventHandler(this.CboSelectedAxis_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.Text = "Axis";
			// 
			// panel12
			// 
			this.panel12.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel12.Controls.Add(this.txbAxLastErrCde);
			this.panel12.Controls.Add(this.txbAxLastErrMsg);
			this.panel12.Controls.Add(this.label24);
			this.panel12.Controls.Add(this.label30);
			this.panel12.Controls.Add(this.label23);
			this.panel12.Location = new System.Drawing.Point(8, 390);
			this.panel12.Size = new System.Drawing.Size(480, 48);
			// 
			// txbAxLastErrCde
			// 
			this.txbAxLastErrCde.Location = new System.Drawing.Point(88, 23);
			this.txbAxLastErrCde.ReadOnly = true;
			this.txbAxLastErrCde.Size = new System.Drawing.Size(88, 22);
			this.txbAxLastErrCde.Text = "0";
			// 
			// txbAxLastErrMsg
			// 
			this.txbAxLastErrMsg.Location = new System.Drawing.Point(280, 23);
			this.txbAxLastErrMsg.ReadOnly = true;
			this.txbAxLastErrMsg.Size = new System.Drawing.Size(168, 22);
			this.txbAxLastErrMsg.Text = "0";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(184, 31);
			this.label24.Size = new System.Drawing.Size(96, 20);
			this.label24.Text = "Error Message:";
			// 
			// label30
			// 
			this.label30.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label30.Location = new System.Drawing.Point(8, 6);
			this.label30.Size = new System.Drawing.Size(120, 20);
			this.label30.Text = "Last Error Status";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(16, 31);
			this.label23.Size = new System.Drawing.Size(120, 20);
			this.label23.Text = "Error Code:";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 368);
			this.label21.Size = new System.Drawing.Size(104, 20);
			this.label21.Text = "Current State:";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(264, 354);
			this.label22.Size = new System.Drawing.Size(136, 32);
			this.label22.Text = "Command Velocity:(Unit/sec)";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.panel5.Controls.Add(this.pboxLED_17);
			this.panel5.Controls.Add(this.label25);
			this.panel5.Controls.Add(this.pboxLED_16);
			this.panel5.Controls.Add(this.pboxLED_15);
			this.panel5.Controls.Add(this.pboxLED_14);
			this.panel5.Controls.Add(this.pboxLED_13);
			this.panel5.Controls.Add(this.pboxLED_12);
			this.panel5.Controls.Add(this.pboxLED_11);
			this.panel5.Controls.Add(this.pboxLED_10);
			this.panel5.Controls.Add(this.pboxLED_9);
			this.panel5.Controls.Add(this.pboxLED_8);
			this.panel5.Controls.Add(this.pboxLED_6);
			this.panel5.Controls.Add(this.pboxLED_5);
			this.panel5.Controls.Add(this.pboxLED_4);
			this.panel5.Controls.Add(this.pboxLED_3);
			this.panel5.Controls.Add(this.pboxLED_2);
			this.panel5.Controls.Add(this.pboxLED_1);
			this.panel5.Controls.Add(this.pboxLED_0);
			this.panel5.Controls.Add(this.label41);
			this.panel5.Controls.Add(this.label32);
			this.panel5.Controls.Add(this.label28);
			this.panel5.Controls.Add(this.label27);
			this.panel5.Controls.Add(this.label56);
			this.panel5.Controls.Add(this.label88);
			this.panel5.Controls.Add(this.label89);
			this.panel5.Controls.Add(this.label26);
			this.panel5.Controls.Add(this.label78);
			this.panel5.Controls.Add(this.label29);
			this.panel5.Controls.Add(this.label37);
			this.panel5.Controls.Add(this.label63);
			this.panel5.Controls.Add(this.label91);
			this.panel5.Controls.Add(this.label43);
			this.panel5.Controls.Add(this.label34);
			this.panel5.Controls.Add(this.label36);
			this.panel5.Controls.Add(this.label92);
			this.panel5.Controls.Add(this.pboxLED_7);
			this.panel5.Location = new System.Drawing.Point(496, 32);
			this.panel5.Size = new System.Drawing.Size(104, 408);
			// 
			// pboxLED_17
			// 
			this.pboxLED_17.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_17.Image")));
			this.pboxLED_17.Location = new System.Drawing.Point(64, 352);
			this.pboxLED_17.Size = new System.Drawing.Size(24, 24);
			// 
			// label25
			// 
			this.label25.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label25.Location = new System.Drawing.Point(8, 8);
			this.label25.Text = "Status";
			// 
			// pboxLED_16
			// 
			this.pboxLED_16.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_16.Image")));
			this.pboxLED_16.Location = new System.Drawing.Point(64, 332);
			this.pboxLED_16.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_15
			// 
			this.pboxLED_15.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_15.Image")));
			this.pboxLED_15.Location = new System.Drawing.Point(64, 312);
			this.pboxLED_15.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_14
			// 
			this.pboxLED_14.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_14.Image")));
			this.pboxLED_14.Location = new System.Drawing.Point(64, 292);
			this.pboxLED_14.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_13
			// 
			this.pboxLED_13.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_13.Image")));
			this.pboxLED_13.Location = new System.Drawing.Point(64, 272);
			this.pboxLED_13.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_12
			// 
			this.pboxLED_12.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_12.Image")));
			this.pboxLED_12.Location = new System.Drawing.Point(64, 252);
			this.pboxLED_12.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_11
			// 
			this.pboxLED_11.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_11.Image")));
			this.pboxLED_11.Location = new System.Drawing.Point(64, 232);
			this.pboxLED_11.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_10
			// 
			this.pboxLED_10.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_10.Image")));
			this.pboxLED_10.Location = new System.Drawing.Point(64, 212);
			this.pboxLED_10.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_9
			// 
			this.pboxLED_9.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_9.Image")));
			this.pboxLED_9.Location = new System.Drawing.Point(64, 192);
			this.pboxLED_9.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_8
			// 
			this.pboxLED_8.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_8.Image")));
			this.pboxLED_8.Location = new System.Drawing.Point(64, 172);
			this.pboxLED_8.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_6
			// 
			this.pboxLED_6.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_6.Image")));
			this.pboxLED_6.Location = new System.Drawing.Point(64, 152);
			this.pboxLED_6.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_5
			// 
			this.pboxLED_5.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_5.Image")));
			this.pboxLED_5.Location = new System.Drawing.Point(64, 132);
			this.pboxLED_5.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_4
			// 
			this.pboxLED_4.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_4.Image")));
			this.pboxLED_4.Location = new System.Drawing.Point(64, 112);
			this.pboxLED_4.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_3
			// 
			this.pboxLED_3.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_3.Image")));
			this.pboxLED_3.Location = new System.Drawing.Point(64, 92);
			this.pboxLED_3.Size = new System.Drawing.Size(24, 25);
			// 
			// pboxLED_2
			// 
			this.pboxLED_2.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_2.Image")));
			this.pboxLED_2.Location = new System.Drawing.Point(64, 72);
			this.pboxLED_2.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_1
			// 
			this.pboxLED_1.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_1.Image")));
			this.pboxLED_1.Location = new System.Drawing.Point(64, 52);
			this.pboxLED_1.Size = new System.Drawing.Size(24, 24);
			// 
			// pboxLED_0
			// 
			this.pboxLED_0.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_0.Image")));
			this.pboxLED_0.Location = new System.Drawing.Point(64, 32);
			this.pboxLED_0.Size = new System.Drawing.Size(24, 24);
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(8, 192);
			this.label41.Text = "EZ";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(8, 152);
			this.label32.Text = "EMG";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(8, 112);
			this.label28.Text = "ORG";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 72);
			this.label27.Text = "+EL";
			// 
			// label56
			// 
			this.label56.Location = new System.Drawing.Point(8, 212);
			this.label56.Text = "CLR";
			// 
			// label88
			// 
			this.label88.Location = new System.Drawing.Point(8, 172);
			this.label88.Text = "ERC";
			// 
			// label89
			// 
			this.label89.Location = new System.Drawing.Point(8, 132);
			this.label89.Text = "DIR";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(8, 52);
			this.label26.Text = "ALM";
			// 
			// label78
			// 
			this.label78.Location = new System.Drawing.Point(8, 32);
			this.label78.Text = "Ready";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(8, 92);
			this.label29.Text = "-EL";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(8, 272);
			this.label37.Text = "INP";
			// 
			// label63
			// 
			this.label63.Location = new System.Drawing.Point(8, 232);
			this.label63.Text = "Latch";
			// 
			// label91
			// 
			this.label91.Location = new System.Drawing.Point(8, 252);
			this.label91.Text = "SD";
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(8, 352);
			this.label43.Text = "SLMT-";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(8, 332);
			this.label34.Text = "SLMT+";
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(8, 292);
			this.label36.Text = "SVON";
			// 
			// label92
			// 
			this.label92.Location = new System.Drawing.Point(8, 312);
			this.label92.Text = "RALM";
			// 
			// pboxLED_7
			// 
			this.pboxLED_7.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_7.Image")));
			this.pboxLED_7.Location = new System.Drawing.Point(8, 376);
			this.pboxLED_7.Size = new System.Drawing.Size(24, 24);
			this.pboxLED_7.Visible = false;
			// 
			// tabGroupOpera
			// 
			this.tabGroupOpera.Controls.Add(this.StaGpState);
			this.tabGroupOpera.Controls.Add(this.panel14);
			this.tabGroupOpera.Controls.Add(this.panel13);
			this.tabGroupOpera.Controls.Add(this.btnPathMove);
			this.tabGroupOpera.Controls.Add(this.btnPathEditor);
			this.tabGroupOpera.Controls.Add(this.panel11);
			this.tabGroupOpera.Controls.Add(this.panel10);
			this.tabGroupOpera.Controls.Add(this.panel6);
			this.tabGroupOpera.Controls.Add(this.panel8);
			this.tabGroupOpera.Controls.Add(this.panel9);
			this.tabGroupOpera.Controls.Add(this.btnSetParaMulti);
			this.tabGroupOpera.Controls.Add(this.txbGroupState);
			this.tabGroupOpera.Controls.Add(this.label64);
			this.tabGroupOpera.Controls.Add(this.panel7);
			this.tabGroupOpera.Controls.Add(this.cbxZaxis);
			this.tabGroupOpera.Controls.Add(this.cbxYaxis);
			this.tabGroupOpera.Controls.Add(this.cbxXaxis);
			this.tabGroupOpera.Controls.Add(this.cbxUaxis);
			this.tabGroupOpera.Controls.Add(this.label44);
			this.tabGroupOpera.Location = new System.Drawing.Point(4, 21);
			this.tabGroupOpera.Size = new System.Drawing.Size(624, 467);
			this.tabGroupOpera.Text = "Multi-Axes Operation";
			// 
			// StaGpState
			// 
			this.StaGpState.Location = new System.Drawing.Point(0, 451);
			this.StaGpState.Size = new System.Drawing.Size(624, 16);
			// 
			// panel14
			// 
			this.panel14.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel14.Controls.Add(this.rdoGpRelative);
			this.panel14.Controls.Add(this.RdoGpAbsolute);
			this.panel14.Controls.Add(this.label39);
			this.panel14.Location = new System.Drawing.Point(104, 232);
			this.panel14.Size = new System.Drawing.Size(152, 40);
			// 
			// rdoGpRelative
			// 
			this.rdoGpRelative.Checked = true;
			this.rdoGpRelative.Location = new System.Drawing.Point(86, 18);
			this.rdoGpRelative.Size = new System.Drawing.Size(64, 20);
			this.rdoGpRelative.Text = "Relative";
			// 
			// RdoGpAbsolute
			// 
			this.RdoGpAbsolute.Location = new System.Drawing.Point(5, 18);
			this.RdoGpAbsolute.Size = new System.Drawing.Size(75, 20);
			this.RdoGpAbsolute.Text = "Absolute";
			// 
			// label39
			// 
			this.label39.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label39.Location = new System.Drawing.Point(8, 2);
			this.label39.Text = "Movement Mode";
			// 
			// panel13
			// 
			this.panel13.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel13.Controls.Add(this.txbErrAxis);
			this.panel13.Controls.Add(this.txbGpLastErrCde);
			this.panel13.Controls.Add(this.txbGpLastErrMsg);
			this.panel13.Controls.Add(this.label35);
			this.panel13.Controls.Add(this.label31);
			this.panel13.Controls.Add(this.label33);
			this.panel13.Controls.Add(this.label38);
			this.panel13.Location = new System.Drawing.Point(8, 390);
			this.panel13.Size = new System.Drawing.Size(456, 48);
			// 
			// txbErrAxis
			// 
			this.txbErrAxis.Location = new System.Drawing.Point(184, 2);
			this.txbErrAxis.ReadOnly = true;
			this.txbErrAxis.Size = new System.Drawing.Size(64, 22);
			this.txbErrAxis.Text = "0";
			// 
			// txbGpLastErrCde
			// 
			this.txbGpLastErrCde.Location = new System.Drawing.Point(88, 22);
			this.txbGpLastErrCde.ReadOnly = true;
			this.txbGpLastErrCde.Size = new System.Drawing.Size(88, 22);
			this.txbGpLastErrCde.Text = "0";
			// 
			// txbGpLastErrMsg
			// 
			this.txbGpLastErrMsg.Location = new System.Drawing.Point(280, 22);
			this.txbGpLastErrMsg.ReadOnly = true;
			this.txbGpLastErrMsg.Size = new System.Drawing.Size(168, 22);
			this.txbGpLastErrMsg.Text = "0";
			// 
			// label35
			// 
			this.label35.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label35.Location = new System.Drawing.Point(8, 6);
			this.label35.Text = "Last Error Status";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(16, 30);
			this.label31.Size = new System.Drawing.Size(120, 20);
			this.label31.Text = "Error Code:";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(184, 30);
			this.label33.Size = new System.Drawing.Size(96, 20);
			this.label33.Text = "Error Message:";
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(112, 7);
			this.label38.Size = new System.Drawing.Size(88, 20);
			this.label38.Text = "Axis Name:";
			// 
			// btnPathMove
			// 
			this.btnPathMove.Location = new System.Drawing.Point(488, 408);
			this.btnPathMove.Size = new System.Drawing.Size(88, 24);
			this.btnPathMove.Text = "Path Moving";
			this.btnPathMove.Click += new System.EventHandler(this.btnPathMove_Click);
			// 
			// btnPathEditor
			// 
			this.btnPathEditor.Location = new System.Drawing.Point(488, 376);
			this.btnPathEditor.Size = new System.Drawing.Size(88, 24);
			this.btnPathEditor.Text = "Path Editor";
			this.btnPathEditor.Click += new System.EventHandler(this.btnPathEditor_Click);
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel11.Controls.Add(this.btnSVONMulti);
			this.panel11.Controls.Add(this.btnARC);
			this.panel11.Controls.Add(this.btnStopMulti);
			this.panel11.Controls.Add(this.btnLine);
			this.panel11.Controls.Add(this.label80);
			this.panel11.Location = new System.Drawing.Point(360, 170);
			this.panel11.Size = new System.Drawing.Size(216, 102);
			// 
			// btnSVONMulti
			// 
			this.btnSVONMulti.Location = new System.Drawing.Point(8, 64);
			this.btnSVONMulti.Size = new System.Drawing.Size(96, 24);
			this.btnSVONMulti.Text = "SVON";
			this.btnSVONMulti.Click += new System.EventHandler(this.btnSVONMulti_Click);
			// 
			// btnARC
			// 
			this.btnARC.Location = new System.Drawing.Point(112, 32);
			this.btnARC.Size = new System.Drawing.Size(96, 24);
			this.btnARC.Text = "Arc";
			this.btnARC.Click += new System.EventHandler(this.btnARC_Click);
			// 
			// btnStopMulti
			// 
			this.btnStopMulti.Location = new System.Drawing.Point(112, 64);
			this.btnStopMulti.Size = new System.Drawing.Size(96, 24);
			this.btnStopMulti.Text = "Stop";
			this.btnStopMulti.Click += new System.EventHandler(this.btnStopMulti_Click);
			// 
			// btnLine
			// 
			this.btnLine.Location = new System.Drawing.Point(8, 32);
			this.btnLine.Size = new System.Drawing.Size(96, 24);
			this.btnLine.Text = "Line";
			this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
			// 
			// label80
			// 
			this.label80.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label80.Location = new System.Drawing.Point(8, 8);
			this.label80.Size = new System.Drawing.Size(96, 11);
			this.label80.Text = "Motion Test";
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel10.Controls.Add(this.rdoCCW);
			this.panel10.Controls.Add(this.rdoCW);
			this.panel10.Controls.Add(this.label79);
			this.panel10.Location = new System.Drawing.Point(264, 170);
			this.panel10.Size = new System.Drawing.Size(88, 102);
			// 
			// rdoCCW
			// 
			this.rdoCCW.Location = new System.Drawing.Point(16, 64);
			this.rdoCCW.Size = new System.Drawing.Size(56, 20);
			this.rdoCCW.Text = "CCW";
			// 
			// rdoCW
			// 
			this.rdoCW.Checked = true;
			this.rdoCW.Location = new System.Drawing.Point(16, 40);
			this.rdoCW.Size = new System.Drawing.Size(56, 20);
			this.rdoCW.Text = "CW";
			// 
			// label79
			// 
			this.label79.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label79.Location = new System.Drawing.Point(8, 8);
			this.label79.Size = new System.Drawing.Size(96, 11);
			this.label79.Text = "Arc Direction";
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel6.Location = new System.Drawing.Point(8, 26);
			this.panel6.Size = new System.Drawing.Size(248, 200);
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel8.Location = new System.Drawing.Point(264, 26);
			this.panel8.Size = new System.Drawing.Size(152, 136);
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel9.Location = new System.Drawing.Point(424, 26);
			this.panel9.Size = new System.Drawing.Size(152, 136);
			// 
			// btnSetParaMulti
			// 
			this.btnSetParaMulti.Location = new System.Drawing.Point(8, 240);
			this.btnSetParaMulti.Size = new System.Drawing.Size(88, 24);
			this.btnSetParaMulti.Text = "Set Parameter";
			this.btnSetParaMulti.Click += new System.EventHandler(this.btnSetParaMulti_Click);
			// 
			// txbGroupState
			// 
			this.txbGroupState.Location = new System.Drawing.Point(96, 359);
			this.txbGroupState.ReadOnly = true;
			this.txbGroupState.Size = new System.Drawing.Size(160, 22);
			this.txbGroupState.Text = "0";
			// 
			// label64
			// 
			this.label64.Location = new System.Drawing.Point(16, 367);
			this.label64.Size = new System.Drawing.Size(88, 20);
			this.label64.Text = "Group State:";
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.SystemColors.InactiveBorder;
			// 
			// cbxZaxis
			// 
			this.cbxZaxis.Location = new System.Drawing.Point(312, 3);
			this.cbxZaxis.Text = "Z-Axis";
			this.cbxZaxis.Click += new System.EventHandler(this.cbxZaxis_Click);
			// 
			// cbxYaxis
			// 
			this.cbxYaxis.Location = new System.Drawing.Point(208, 3);
			this.cbxYaxis.Text = "Y-Axis";
			this.cbxYaxis.Click += new System.EventHandler(this.cbxYaxis_Click);
			// 
			// cbxXaxis
			// 
			this.cbxXaxis.Location = new System.Drawing.Point(104, 3);
			this.cbxXaxis.Text = "X-Axis";
			this.cbxXaxis.Click += new System.EventHandler(this.cbxXaxis_Click);
			// 
			// cbxUaxis
			// 
			this.cbxUaxis.Location = new System.Drawing.Point(416, 3);
			this.cbxUaxis.Text = "U-Axis";
			this.cbxUaxis.Click += new System.EventHandler(this.cbxUaxis_Click);
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(8, 8);
			this.label44.Text = "Operation Axis:";
			// 
			// tabTools
			// 
			this.tabTools.Controls.Add(this.btnReadFromINI);
			this.tabTools.Controls.Add(this.btnWriteToINI);
			this.tabTools.Location = new System.Drawing.Point(4, 21);
			this.tabTools.Size = new System.Drawing.Size(624, 467);
			this.tabTools.Text = "Tools";
			// 
			// btnReadFromINI
			// 
			this.btnReadFromINI.Location = new System.Drawing.Point(24, 88);
			this.btnReadFromINI.Size = new System.Drawing.Size(192, 32);
			this.btnReadFromINI.Text = "Load Configuration From File";
			this.btnReadFromINI.Click += new System.EventHandler(this.btnReadFromINI_Click);
			// 
			// btnWriteToINI
			// 
			this.btnWriteToINI.Location = new System.Drawing.Point(24, 40);
			this.btnWriteToINI.Size = new System.Drawing.Size(192, 32);
			this.btnWriteToINI.Text = "Save Configuration To File";
			this.btnWriteToINI.Click += new System.EventHandler(this.btnWriteToINI_Click);
			// 
			// label46
			// 
			this.label46.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
			this.label46.Location = new System.Drawing.Point(224, 112);
			this.label46.Size = new System.Drawing.Size(24, 16);
			this.label46.Text = "2";
			// 
			// label47
			// 
			this.label47.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
			this.label47.Location = new System.Drawing.Point(224, 88);
			this.label47.Size = new System.Drawing.Size(24, 16);
			this.label47.Text = "2";
			// 
			// label97
			// 
			this.label97.Location = new System.Drawing.Point(176, 116);
			this.label97.Size = new System.Drawing.Size(72, 20);
			this.label97.Text = "Unit/sec";
			// 
			// label98
			// 
			this.label98.Location = new System.Drawing.Point(176, 88);
			this.label98.Size = new System.Drawing.Size(64, 24);
			this.label98.Text = "Unit/sec";
			// 
			// btnGpSpeedRange
			// 
			this.btnGpSpeedRange.Location = new System.Drawing.Point(148, 168);
			this.btnGpSpeedRange.Size = new System.Drawing.Size(96, 24);
			this.btnGpSpeedRange.Text = "Range";
			this.btnGpSpeedRange.Click += new System.EventHandler(this.btnGpSpeedRange_Click);
			// 
			// label50
			// 
			this.label50.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label50.Location = new System.Drawing.Point(8, 8);
			this.label50.Size = new System.Drawing.Size(96, 11);
			this.label50.Text = "Velocity Profile";
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(176, 59);
			this.label48.Size = new System.Drawing.Size(64, 20);
			this.label48.Text = "Unit/sec";
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(176, 32);
			this.label49.Size = new System.Drawing.Size(56, 20);
			this.label49.Text = "Unit/sec";
			// 
			// txbGpDec
			// 
			this.txbGpDec.Location = new System.Drawing.Point(64, 108);
			this.txbGpDec.Text = "50000";
			// 
			// txbGpAcc
			// 
			this.txbGpAcc.Location = new System.Drawing.Point(64, 80);
			this.txbGpAcc.Text = "50000";
			// 
			// txbGpVelHigh
			// 
			this.txbGpVelHigh.Location = new System.Drawing.Point(64, 52);
			this.txbGpVelHigh.Text = "8000";
			// 
			// txbGpVelLow
			// 
			this.txbGpVelLow.Location = new System.Drawing.Point(64, 24);
			this.txbGpVelLow.Text = "100";
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(8, 117);
			this.label52.Size = new System.Drawing.Size(32, 20);
			this.label52.Text = "Dec.:";
			// 
			// label53
			// 
			this.label53.Location = new System.Drawing.Point(8, 86);
			this.label53.Size = new System.Drawing.Size(32, 24);
			this.label53.Text = "Acc.:";
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(8, 59);
			this.label54.Size = new System.Drawing.Size(56, 20);
			this.label54.Text = "VelHigh:";
			// 
			// label55
			// 
			this.label55.Location = new System.Drawing.Point(8, 32);
			this.label55.Size = new System.Drawing.Size(56, 20);
			this.label55.Text = "VelLow:";
			// 
			// btnResetCntMulti
			// 
			this.btnResetCntMulti.Location = new System.Drawing.Point(448, 46);
			this.btnResetCntMulti.Size = new System.Drawing.Size(96, 24);
			this.btnResetCntMulti.Text = "Reset Counter";
			this.btnResetCntMulti.Click += new System.EventHandler(this.btnResetCntMulti_Click);
			// 
			// txbCmdAxis3
			// 
			this.txbCmdAxis3.Location = new System.Drawing.Point(352, 22);
			this.txbCmdAxis3.ReadOnly = true;
			this.txbCmdAxis3.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis3.Text = "0";
			// 
			// txbFeedBackAxis3
			// 
			this.txbFeedBackAxis3.Location = new System.Drawing.Point(352, 46);
			this.txbFeedBackAxis3.ReadOnly = true;
			this.txbFeedBackAxis3.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis3.Text = "0";
			// 
			// txbCmdAxis2
			// 
			this.txbCmdAxis2.Location = new System.Drawing.Point(264, 22);
			this.txbCmdAxis2.ReadOnly = true;
			this.txbCmdAxis2.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis2.Text = "0";
			// 
			// txbFeedBackAxis2
			// 
			this.txbFeedBackAxis2.Location = new System.Drawing.Point(264, 46);
			this.txbFeedBackAxis2.ReadOnly = true;
			this.txbFeedBackAxis2.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis2.Text = "0";
			// 
			// txbCmdAxis1
			// 
			this.txbCmdAxis1.Location = new System.Drawing.Point(176, 22);
			this.txbCmdAxis1.ReadOnly = true;
			this.txbCmdAxis1.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis1.Text = "0";
			// 
			// txbFeedBackAxis1
			// 
			this.txbFeedBackAxis1.Location = new System.Drawing.Point(176, 46);
			this.txbFeedBackAxis1.ReadOnly = true;
			this.txbFeedBackAxis1.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis1.Text = "0";
			// 
			// txbCmdAxis0
			// 
			this.txbCmdAxis0.Location = new System.Drawing.Point(88, 22);
			this.txbCmdAxis0.ReadOnly = true;
			this.txbCmdAxis0.Size = new System.Drawing.Size(80, 22);
			this.txbCmdAxis0.Text = "0";
			// 
			// txbFeedBackAxis0
			// 
			this.txbFeedBackAxis0.Location = new System.Drawing.Point(88, 46);
			this.txbFeedBackAxis0.ReadOnly = true;
			this.txbFeedBackAxis0.Size = new System.Drawing.Size(80, 22);
			this.txbFeedBackAxis0.Text = "0";
			// 
			// label82
			// 
			this.label82.Location = new System.Drawing.Point(16, 54);
			this.label82.Size = new System.Drawing.Size(80, 20);
			this.label82.Text = "Feedback:";
			// 
			// label81
			// 
			this.label81.Location = new System.Drawing.Point(16, 30);
			this.label81.Size = new System.Drawing.Size(80, 20);
			this.label81.Text = "Command:";
			// 
			// label83
			// 
			this.label83.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label83.Location = new System.Drawing.Point(8, 8);
			this.label83.Text = "Position";
			// 
			// label86
			// 
			this.label86.Location = new System.Drawing.Point(296, 8);
			this.label86.Size = new System.Drawing.Size(24, 16);
			this.label86.Text = "Z";
			// 
			// label87
			// 
			this.label87.Location = new System.Drawing.Point(384, 8);
			this.label87.Size = new System.Drawing.Size(24, 16);
			this.label87.Text = "U";
			// 
			// label85
			// 
			this.label85.Location = new System.Drawing.Point(208, 8);
			this.label85.Size = new System.Drawing.Size(24, 16);
			this.label85.Text = "Y";
			// 
			// label84
			// 
			this.label84.Location = new System.Drawing.Point(120, 8);
			this.label84.Size = new System.Drawing.Size(24, 16);
			this.label84.Text = "X";
			// 
			// label93
			// 
			this.label93.Location = new System.Drawing.Point(122, 104);
			this.label93.Size = new System.Drawing.Size(72, 20);
			this.label93.Text = "Unit";
			// 
			// label68
			// 
			this.label68.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label68.Location = new System.Drawing.Point(8, 8);
			this.label68.Size = new System.Drawing.Size(112, 11);
			this.label68.Text = "Line End";
			// 
			// tbxLineEnd4
			// 
			this.tbxLineEnd4.Location = new System.Drawing.Point(61, 102);
			this.tbxLineEnd4.Size = new System.Drawing.Size(56, 22);
			this.tbxLineEnd4.Text = "8000";
			// 
			// tbxLineEnd3
			// 
			this.tbxLineEnd3.Location = new System.Drawing.Point(61, 76);
			this.tbxLineEnd3.Size = new System.Drawing.Size(56, 22);
			this.tbxLineEnd3.Text = "8000";
			// 
			// tbxLineEnd2
			// 
			this.tbxLineEnd2.Location = new System.Drawing.Point(61, 50);
			this.tbxLineEnd2.Size = new System.Drawing.Size(56, 22);
			this.tbxLineEnd2.Text = "8000";
			// 
			// tbxLineEnd1
			// 
			this.tbxLineEnd1.Location = new System.Drawing.Point(61, 24);
			this.tbxLineEnd1.Size = new System.Drawing.Size(56, 22);
			this.tbxLineEnd1.Text = "8000";
			// 
			// label60
			// 
			this.label60.Location = new System.Drawing.Point(-48, 124);
			this.label60.Size = new System.Drawing.Size(32, 20);
			this.label60.Text = "Jerk:";
			// 
			// label61
			// 
			this.label61.Location = new System.Drawing.Point(-48, 97);
			this.label61.Size = new System.Drawing.Size(32, 20);
			this.label61.Text = "Dec.:";
			// 
			// label62
			// 
			this.label62.Location = new System.Drawing.Point(-48, 66);
			this.label62.Size = new System.Drawing.Size(32, 24);
			this.label62.Text = "Acc.:";
			// 
			// label65
			// 
			this.label65.Location = new System.Drawing.Point(6, 81);
			this.label65.Size = new System.Drawing.Size(56, 16);
			this.label65.Text = "3rd Axis:";
			// 
			// label66
			// 
			this.label66.Location = new System.Drawing.Point(6, 56);
			this.label66.Size = new System.Drawing.Size(64, 16);
			this.label66.Text = "2nd Axis:";
			// 
			// label57
			// 
			this.label57.Location = new System.Drawing.Point(122, 80);
			this.label57.Size = new System.Drawing.Size(72, 20);
			this.label57.Text = "Unit";
			// 
			// label58
			// 
			this.label58.Location = new System.Drawing.Point(122, 56);
			this.label58.Size = new System.Drawing.Size(64, 24);
			this.label58.Text = "Unit";
			// 
			// label59
			// 
			this.label59.Location = new System.Drawing.Point(122, 32);
			this.label59.Size = new System.Drawing.Size(48, 20);
			this.label59.Text = "Unit";
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(6, 109);
			this.label42.Size = new System.Drawing.Size(56, 24);
			this.label42.Text = "4th Axis:";
			// 
			// label67
			// 
			this.label67.Location = new System.Drawing.Point(6, 29);
			this.label67.Size = new System.Drawing.Size(66, 16);
			this.label67.Text = "1st Axis:";
			// 
			// tbxArcEnd2
			// 
			this.tbxArcEnd2.Location = new System.Drawing.Point(44, 102);
			this.tbxArcEnd2.Size = new System.Drawing.Size(56, 22);
			this.tbxArcEnd2.Text = "0";
			// 
			// tbxArcEnd1
			// 
			this.tbxArcEnd1.Location = new System.Drawing.Point(44, 76);
			this.tbxArcEnd1.Size = new System.Drawing.Size(56, 22);
			this.tbxArcEnd1.Text = "16000";
			// 
			// tbxArcCenter2
			// 
			this.tbxArcCenter2.Location = new System.Drawing.Point(44, 50);
			this.tbxArcCenter2.Size = new System.Drawing.Size(56, 22);
			this.tbxArcCenter2.Text = "0";
			// 
			// tbxArcCenter1
			// 
			this.tbxArcCenter1.Location = new System.Drawing.Point(44, 24);
			this.tbxArcCenter1.Size = new System.Drawing.Size(56, 22);
			this.tbxArcCenter1.Text = "8000";
			// 
			// label69
			// 
			this.label69.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label69.Location = new System.Drawing.Point(8, 8);
			this.label69.Size = new System.Drawing.Size(128, 11);
			this.label69.Text = "Arc Center/End";
			// 
			// label72
			// 
			this.label72.Location = new System.Drawing.Point(12, 56);
			this.label72.Size = new System.Drawing.Size(44, 20);
			this.label72.Text = "C2:";
			// 
			// label70
			// 
			this.label70.Location = new System.Drawing.Point(12, 109);
			this.label70.Size = new System.Drawing.Size(44, 20);
			this.label70.Text = "E2:";
			// 
			// label71
			// 
			this.label71.Location = new System.Drawing.Point(12, 81);
			this.label71.Size = new System.Drawing.Size(44, 20);
			this.label71.Text = "E1:";
			// 
			// label73
			// 
			this.label73.Location = new System.Drawing.Point(12, 29);
			this.label73.Size = new System.Drawing.Size(44, 20);
			this.label73.Text = "C1:";
			// 
			// label74
			// 
			this.label74.Location = new System.Drawing.Point(116, 110);
			this.label74.Size = new System.Drawing.Size(80, 20);
			this.label74.Text = "Unit";
			// 
			// label75
			// 
			this.label75.Location = new System.Drawing.Point(116, 84);
			this.label75.Size = new System.Drawing.Size(72, 20);
			this.label75.Text = "Unit";
			// 
			// label76
			// 
			this.label76.Location = new System.Drawing.Point(116, 57);
			this.label76.Size = new System.Drawing.Size(64, 24);
			this.label76.Text = "Unit";
			// 
			// label77
			// 
			this.label77.Location = new System.Drawing.Point(116, 32);
			this.label77.Size = new System.Drawing.Size(48, 20);
			this.label77.Text = "Unit";
			// 
			// PositionTimer
			// 
			this.PositionTimer.Tick += new System.EventHandler(this.PositionTimer_Tick);
			// 
			// imageLEDList
			// 
			this.imageLEDList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageLEDList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageLEDList.ImageSize = new System.Drawing.Size(21, 19);
			// 
			// panel16
			// 
			this.panel16.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel16.Controls.Add(this.label11);
			this.panel16.Controls.Add(this.rdoGpSCurve);
			this.panel16.Controls.Add(this.rdoGpTCurve);
			this.panel16.Location = new System.Drawing.Point(4, 144);
			this.panel16.Size = new System.Drawing.Size(139, 48);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label11.Location = new System.Drawing.Point(8, 6);
			this.label11.Text = "Speed Pattern";
			// 
			// rdoGpSCurve
			// 
			this.rdoGpSCurve.Location = new System.Drawing.Point(76, 24);
			this.rdoGpSCurve.Text = "S-curve";
			// 
			// rdoGpTCurve
			// 
			this.rdoGpTCurve.Checked = true;
			this.rdoGpTCurve.Location = new System.Drawing.Point(4, 24);
			this.rdoGpTCurve.Text = "Trapezia";
			// 
			// FormEVBENIX
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(632, 488);
			this.ControlBox = false;
			this.Controls.Add(this.tabMainControl);
			this.Text = "EVBENIX";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormEVBENIX_Closing);
			this.Load += new System.EventHandler(this.FormEVBENIX_Load);

		}
		#endregion

		#region LifeCycle Implemetation
		//Reset setting button and item list
		private void FormEVBENIX_Load(object sender, System.EventArgs e)
		{
			//Create some labels in Group panel
			panel8.Controls.Add(label93);
			// panel8 receives the line-end boxes and labels, panel9 the arc centre and end boxes,
			// panel7 the per-axis position boxes and panel6 the group velocity profile. These
			// panels were added to tabGroupOpera in InitializeComponent, so this only fills them;
			// panel7 also gets its position and size here.
			panel8.Controls.Add(label68);
			panel8.Controls.Add(tbxLineEnd4);
			panel8.Controls.Add(tbxLineEnd3);
			panel8.Controls.Add(tbxLineEnd2);
			panel8.Controls.Add(tbxLineEnd1);
			panel8.Controls.Add(label60);
			panel8.Controls.Add(label61);
			panel8.Controls.Add(label62);
			panel8.Controls.Add(label65);
			panel8.Controls.Add(label66);
			panel8.Controls.Add(label57);
			panel8.Controls.Add(label58);
			panel8.Controls.Add(label59);
			panel8.Controls.Add(label42);
			panel8.Controls.Add(label67);
			panel9.Controls.Add(tbxArcEnd2);
			panel9.Controls.Add(tbxArcEnd1);
			panel9.Controls.Add(tbxArcCenter2);
			panel9.Controls.Add(tbxArcCenter1);
			panel9.Controls.Add(label69);
			panel9.Controls.Add(label72);
			panel9.Controls.Add(label70);
			panel9.Controls.Add(label71);
			panel9.Controls.Add(label73);
			panel9.Controls.Add(label74);
			panel9.Controls.Add(label75);
			panel9.Controls.Add(label76);
			panel9.Controls.Add(label77);
			panel7.Controls.Add(btnResetCntMulti);
			panel7.Controls.Add(txbCmdAxis3);
			panel7.Controls.Add(txbFeedBackAxis3);
			panel7.Controls.Add(txbCmdAxis2);
			panel7.Controls.Add(txbFeedBackAxis2);
			panel7.Controls.Add(txbCmdAxis1);
			panel7.Controls.Add(txbFeedBackAxis1);
			panel7.Controls.Add(txbCmdAxis0);
			panel7.Controls.Add(txbFeedBackAxis0);
			panel7.Controls.Add(label82);
			panel7.Controls.Add(label81);
			panel7.Controls.Add(label83);
			panel7.Controls.Add(label86);
			panel7.Controls.Add(label87);
			panel7.Controls.Add(label85);
			panel7.Controls.Add(label84);
			panel7.Location = new System.Drawing.Point(8, 280);
			panel7.Size = new System.Drawing.Size(568, 72);
			panel6.Controls.Add(panel16);
			panel6.Controls.Add(label46);
			panel6.Controls.Add(label47);
			panel6.Controls.Add(label97);
			panel6.Controls.Add(label98);
			panel6.Controls.Add(btnGpSpeedRange);
			panel6.Controls.Add(label50);
			panel6.Controls.Add(label48);
			panel6.Controls.Add(label49);
			panel6.Controls.Add(txbGpDec);
			panel6.Controls.Add(txbGpAcc);
			panel6.Controls.Add(txbGpVelHigh);
			panel6.Controls.Add(txbGpVelLow);
			panel6.Controls.Add(label52);
			panel6.Controls.Add(label53);
			panel6.Controls.Add(label54);
			panel6.Controls.Add(label55);	
			// LED order follows motion IO bit order, not the on-screen order; pboxLED_7 is hidden
			// but still sits at index 7 and is updated by the tick like the rest.
			LedArray[0]=pboxLED_0;
			LedArray[1]=pboxLED_1;
			LedArray[2]=pboxLED_2;
			LedArray[3]=pboxLED_3;
			LedArray[4]=pboxLED_4;
			LedArray[5]=pboxLED_5;
			LedArray[6]=pboxLED_6;
			LedArray[7]=pboxLED_7;
			LedArray[8]=pboxLED_8;
			LedArray[9]=pboxLED_9;
			LedArray[10]=pboxLED_10;
			LedArray[11]=pboxLED_11;
			LedArray[12]=pboxLED_12;
			LedArray[13]=pboxLED_13;
			LedArray[14]=pboxLED_14;
			LedArray[15]=pboxLED_15;
			LedArray[16]=pboxLED_16;
			LedArray[17]=pboxLED_17;	
			// The box names count from 1 while the group indexes count from 0: tbxLineEnd1 feeds
			// LineEndArray[0] and tbxLineEnd4 feeds LineEndArray[3].
			LineEndArray[0]=tbxLineEnd1;
			LineEndArray[1]=tbxLineEnd2;
			LineEndArray[2]=tbxLineEnd3;
			LineEndArray[3]=tbxLineEnd4;
            // The save dialog proposes this name, and all three dialogs filter to .ini files,
            // though the Tools tab writes through MOT_DEV_CONFIG.WriteToBinaryFile, the same
            // writer used for the .dat device record.
            SaveSettingDialog.FileName = "AdvMotConf.ini";			
			SaveSettingDialog.Filter = "Config files(*.ini)|*.ini";
			LoadSettingDialog.Filter = "Config files(*.ini)|*.ini";
			LoadPathDataDialog.Filter = "Path files(*.ini)|*.ini";
			
			// Ring and device numbers are read from BaseClass statics at load time; later changes
			// to those statics do not reach this form.
			RingNumber = BaseClass.m_RingNumber;
			MasDeviceNumber = BaseClass.m_MasDeviceNumber;
			CMasDeviceObject = new CDeviceObject(MasDeviceNumber);
			// On failure Close is posted through BeginInvoke instead of called, so it runs after
			// Load returns; FormEVBENIX_Closing then takes its early branch because CmyGroup is
			// still null. This failure and the ring failure below close without a message.
			if (CMasDeviceObject.DeviceOpen() != true)
			{
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			// The ring is stopped before it is started and the stop result is ignored; only the
			// start result decides whether the form stays open.
			CMasDeviceObject.MasOpera_StopRing(RingNumber);
			if (CMasDeviceObject.MasOpera_StartRing(RingNumber) != true)
			{
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			DeviceNumber = BaseClass.m_SlvDeviceNumber; 
			// Convert.ToString with base 16 gives lower-case hex, e.g. device number 26 shows as
			// "Device Number: 0X1a", while the .dat names use {0:X} and give "F1A.dat" and
			// "1A.dat".
			labDeviceNum.Text="Device Number: 0X"+System.Convert.ToString((long)(DeviceNumber),16 );
			
			//CDeviceObject Initalization (Provide to initial device)
			CmyDeviceObject = new CDeviceObject(DeviceNumber); 
			// Unlike the two earlier failures, a device or axis failure tells the user before the
			// form closes.
			if (CmyDeviceObject.DeviceOpen() != true)
			{
				MessageBox.Show("Device can't be initialed","EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
				this.BeginInvoke(new MethodInvoker(this.Close));		//Exit this program
				return; 
			}
			
			//CAxisObject Initalization (Provide to initial axes, include axis 0, axis 1, axis 2, axis 3)
			CmyAxis[0] = new CAxisObject(CmyDeviceObject, (ushort)0);
			// Axis numbers 0 to 3 become CmyAxis indexes 0 to 3, which the combo box order, the
			// group check boxes and the AxID names in the tick all assume.
			CmyAxis[1] = new CAxisObject(CmyDeviceObject, (ushort)1);
			CmyAxis[2] = new CAxisObject(CmyDeviceObject, (ushort)2);
			CmyAxis[3] = new CAxisObject(CmyDeviceObject, (ushort)3);
			// Axes are opened in index order and the first failure ends Load; axes opened before
			// it are closed by the early branch of Closing, which checks m_bAxisInit on each
			// non-null entry.
			foreach (CAxisObject axis in CmyAxis)
			{
				if (axis.AxisOpen() != true)
				{
					MessageBox.Show("Axis can't be initialed","EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
					this.BeginInvoke(new MethodInvoker(this.Close));		//Exit this program
					return; 
				}
			}

			//CGroupObject Initalization (Provide to initial multi-axes group)
			CmyGroup = new CGroupObject();
			// Must follow creation of all four axes and the group, because LoadDevInfo and
			// LoadFromInfo write into them and the file names come from
			// CmyDeviceObject.m_DeviceNumber.
			GetConfigFile();

			uint MotionIO = 0;
			// Seeds m_bSevoStatus for axis 0 from the hardware before any SVON click, so the first
			// toggle goes the right way.
			Advantech.Motion.Motion.mAcm_AxGetMotionIO(CmyAxis[0].m_AxisHandle, ref MotionIO);
			//Servo status (bit 14 of Motion IO)
			CmyAxis[0].m_bSevoStatus = ((MotionIO & (uint)(Math.Pow(2, 14))) == (uint)(Math.Pow(2, 14))) ? true : false;
			//Update form information
			UpdateFormInfo(CmyAxis[0]);
			SelectedAxis = 0;
			// SelectedIndex moves from its unset value to 0, which raises
			// CboSelectedAxis_SelectedIndexChanged; that handler repeats the UI refresh and the
			// servo-bit read for the selected axis.
			CboSelectedAxis.SelectedIndex = SelectedAxis; //Set X-Axis as initial setting
			// Enabled last so the first tick finds the ring object, all four axes and the group in
			// place.
			PositionTimer.Enabled = true;
		}

		// Modify configuration to form 
		private void UpdateFormInfo(CAxisObject MyAxis)
		{
			txbDistance.Text = Convert.ToString(MyAxis.m_Ptpdistance);
			txbVelLow.Text = Convert.ToString(MyAxis.VelLow);
			txbVelHigh.Text = Convert.ToString(MyAxis.VelHigh);
			txbAcc.Text = Convert.ToString(MyAxis.Acc);
			txbDec.Text = Convert.ToString(MyAxis.Dec);
			// Jerk is shown as a choice, not a value: 0 selects Trapezia and any other value
			// S-curve, the reverse of btnSetPara_Click, which stores 0 or 1.
			if (MyAxis.Jerk == 0)
			{
				rdoTCurve.Checked = true;
			}
			else
			{
				rdoSCurve.Checked = true;
			}

			//Move mode: 0 = P to P, 1 = Continue, 2 = Homing
			switch (MyAxis.m_moveMode)
			{
				case (short)CAxisObject.MovingMode.PTP:
					rdoPtoPMove.Checked = true;
					break;
				case (short)CAxisObject.MovingMode.CONTINUE:
					rdoContinueMove.Checked = true;
					break;
				case (short)CAxisObject.MovingMode.HOMING:
					rdoHoming.Checked = true;
					break;
				// An unknown mode value leaves the mode radio buttons as they were from the
				// previous axis.
				default:
					break;
			}
	
			txbGpVelHigh.Text = CmyGroup.GpVelHigh.ToString();
			txbGpVelLow.Text = CmyGroup.GpVelLow.ToString();
			txbGpAcc.Text = CmyGroup.GpAcc.ToString();
			txbGpDec.Text = CmyGroup.GpDec.ToString();
			if (CmyGroup.GpJerk == 0)
			{
				rdoGpTCurve.Checked = true;
			}
			else
			{
				rdoGpSCurve.Checked = true;
			}
			tbxArcCenter1.Text = CmyGroup.CenterArray[0].ToString();
			tbxArcCenter2.Text = CmyGroup.CenterArray[1].ToString();
			tbxArcEnd1.Text = CmyGroup.EndArray[0].ToString();
			tbxArcEnd2.Text = CmyGroup.EndArray[1].ToString();
			// ArcDirection 0 shows CW and any other value CCW; m_GpMoveMentMode 0 shows Relative
			// and any other value Absolute, the same codes the group handlers write.
			if (CmyGroup.ArcDirection == 0)
			{
				rdoCW.Checked = true;
			}
			else
			{
				rdoCCW.Checked = true;
			}
			if (CmyGroup.m_GpMoveMentMode == 0)
			{
				rdoGpRelative.Checked = true;
			}
			else
			{
				RdoGpAbsolute.Checked = true;
			}
			// Each line-end box shows the CmyGroup.LineEndArray entry with the same index, reached
			// through the LineEndArray box map.
			for(int i=0;i<4;i++)
			{
				((TextBox)LineEndArray[i]).Text = CmyGroup.LineEndArray[i].ToString();
			}  
		}

		//Set motion setting
		private void btnSetPara_Click(object sender, System.EventArgs e)
		{
			// Values are parsed and stored one at a time, so an input that fails to parse stops
			// the sequence with earlier fields already stored and later ones unchanged. Nothing
			// moves here; the stored values wait for the next command.
			try
			{
				CmyAxis[SelectedAxis].VelLow = Convert.ToDouble(txbVelLow.Text);
				CmyAxis[SelectedAxis].VelHigh = Convert.ToDouble(txbVelHigh.Text);
				CmyAxis[SelectedAxis].Acc = Convert.ToDouble(txbAcc.Text);
				CmyAxis[SelectedAxis].Dec = Convert.ToDouble(txbDec.Text);
				if (rdoTCurve.Checked)
				{
					CmyAxis[SelectedAxis].Jerk = 0;
				}
				else
				{
					CmyAxis[SelectedAxis].Jerk = 1;
				}
				// Distance goes through Convert.ToInt32, so a fractional entry such as 12.5 throws
				// and shows the format message, while the velocity and acceleration boxes accept
				// fractions.
				CmyAxis[SelectedAxis].m_Ptpdistance = Convert.ToInt32(txbDistance.Text);
				// The mode stored here is what UpdateFormInfo shows after an axis switch; the
				// direction buttons read the radio buttons directly, not m_moveMode.
				if (rdoPtoPMove.Checked)
				{
					CmyAxis[SelectedAxis].m_moveMode = (short)CAxisObject.MovingMode.PTP;
				}
				else if (rdoContinueMove.Checked)
				{
					CmyAxis[SelectedAxis].m_moveMode = (short)CAxisObject.MovingMode.CONTINUE;
				}
				else if (rdoHoming.Checked)
				{
					CmyAxis[SelectedAxis].m_moveMode = (short)CAxisObject.MovingMode.HOMING;
				}
			}
			catch (Exception)
			{
				MessageBox.Show("The format of input value is incorrect","EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		//Servo On
		private void btnSVON_Click(object sender, System.EventArgs e)
		{
			// Decides from the cached m_bSevoStatus, which is read from the motion IO servo bit at
			// load and on each axis switch, and relabels the button to the action the next click
			// will take.
			if (CmyAxis[SelectedAxis].m_bSevoStatus == false)
			{
				CmyAxis[SelectedAxis].ServoON(true);
				this.btnSVON.Text = "SVOFF";
			}
			else
			{
				CmyAxis[SelectedAxis].ServoON(false);
				this.btnSVON.Text = "SVON";
			}
		}

		//Stop
		private void btnStop_Click(object sender, System.EventArgs e)
		{ 
			//Recover after axis error stop
			if (CmyAxis[SelectedAxis].GetAxisState() == (uint)Advantech.Motion.AxisState.STA_AX_ERROR_STOP)		
			{
				// Only an error-stop is reset; Stop is then issued whatever state the reset left.
				CmyAxis[SelectedAxis].ResetError();
			}
			
			//Stop motion can be done directly, no need to check axis state
			CmyAxis[SelectedAxis].Stop();
		}

		//Negative direction
		private void btnGoNegative_Click(object sender, System.EventArgs e)	
		{
			//Recover after axis error stop
			if (CmyAxis[SelectedAxis].GetAxisState() == (uint)Advantech.Motion.AxisState.STA_AX_ERROR_STOP)		
			{
				// State is read again after the reset, so when ResetError brings the axis to Ready
				// the move starts on the same click; in any state other than Ready the click does
				// nothing more.
				CmyAxis[SelectedAxis].ResetError();
			}
			
			//ARS status must be checked before run this kind of motion.
			//There are P to P move, continue move and homing move
			if (CmyAxis[SelectedAxis].GetAxisState() == (uint)Advantech.Motion.AxisState.STA_AX_READY)		
			{
				// The radio buttons, not the stored m_moveMode, pick the motion, so a choice not
				// yet stored with Set Parameter still takes effect.
				if (rdoPtoPMove.Checked == true)
				{
					// P to P negates the stored distance: m_Ptpdistance 5000 becomes
					// RelativeMove(-5000), and a negative stored distance therefore moves the
					// positive way.
					CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance * (-1));
				}
				else if (rdoContinueMove.Checked == true)
				{
					CmyAxis[SelectedAxis].ContinueMove((ushort)CAxisObject.MovingDirection.NEG);
				}
				else if (rdoHoming.Checked == true)
				{
					CmyAxis[SelectedAxis].HomeStart((ushort)CAxisObject.MovingDirection.NEG);
				}	
			}
		}
		
		//Positive direction
		private void btnGoPositive_Click(object sender, System.EventArgs e)
		{
			//Recover after axis error stop
			if (CmyAxis[SelectedAxis].GetAxisState() == (uint)Advantech.Motion.AxisState.STA_AX_ERROR_STOP)		
			{
				// Same sequence as btnGoNegative_Click, with direction POS and the stored distance
				// passed unchanged.
				CmyAxis[SelectedAxis].ResetError();
			}
			
			//ARS status must be checked before run motion.
			//There are P to P move, continue move and homing move
			if (CmyAxis[SelectedAxis].GetAxisState() == (uint)Advantech.Motion.AxisState.STA_AX_READY)		
			{
				if (rdoPtoPMove.Checked == true)
				{
					// Uses m_Ptpdistance as last stored by Set Parameter or the settings file, not
					// the current text of txbDistance.
					CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance);
				}
				else if (rdoContinueMove.Checked == true)
				{
					CmyAxis[SelectedAxis].ContinueMove((ushort)CAxisObject.MovingDirection.POS);
				}
				else if (rdoHoming.Checked == true)
				{
					CmyAxis[SelectedAxis].HomeStart((ushort)CAxisObject.MovingDirection.POS);
				}
			}	
		}

		//Continuous detect each axis' state
		private void PositionTimer_Tick(object sender, System.EventArgs e)
		{ 
			//Single-Axis Operation
			if ( tabMainControl.SelectedIndex == 0)				
			{ 
				// Tab 0 refreshes only the selected axis and tab 1 all four axes plus the group;
				// on the Tools tab a tick does nothing. The ring is checked before any axis read,
				// and anything but SYNC_STA turns the timer off, which ends polling on both tabs
				// since no handler in this form enables it again.
				UInt16 ComStatus=CMasDeviceObject.MasOpera_GetComStatus(RingNumber);
				if ( ComStatus != (ushort)CDeviceObject.ComStatus.SYNC_STA )
				{
					StaAxisState.Text = "Slave error or Disconnected";					
					this.PositionTimer.Enabled = false;	
				}
				else
				{
					txbCommand.Text = Convert.ToString(CmyAxis[SelectedAxis].CommandCounter);
					txbFeedback.Text = Convert.ToString(CmyAxis[SelectedAxis].FeedbackCounter);
					txbCmdVelocity.Text = Convert.ToString(CmyAxis[SelectedAxis].CmdVelocity);
				
					//Motion status
					uint MotionState = CmyAxis[SelectedAxis].GetAxisState();
					// A state not listed here leaves the previous text in txbAxisState.
					switch (MotionState)
					{
						case (uint)AxisState.STA_AX_DISABLE:
							txbAxisState.Text = "Disable";
							break;
						case (uint)AxisState.STA_AX_READY:
							txbAxisState.Text = "Ready";
							break;
						case (uint)AxisState.STA_AX_STOPPING:
							txbAxisState.Text = "Stopping";
							break;
						case (uint)AxisState.STA_AX_ERROR_STOP:
							txbAxisState.Text = "Error Stop";
							break;
						case (uint)AxisState.STA_AX_HOMING:
							txbAxisState.Text = "Homing";
							break;
						case (uint)AxisState.STA_AX_SSTA:
							txbAxisState.Text = "Discrete Driving";
							break;
						case (uint)AxisState.STA_AX_CSTA:
							txbAxisState.Text = "Continuous Driving";
							break;
						case (uint)AxisState.STA_AX_SYNC:
							txbAxisState.Text = "Synchronous Driving";
							break;
					}

					//LED Indicator from MotionIO
					uint MotionIOValue = CmyAxis[SelectedAxis].MotionIOStatus();
					// The uint is cast to int so BitArray(int[]) can take it; the cast keeps every
					// bit and only makes the int negative when bit 31 is set. Bit 0 of the value
					// becomes entry 0, so 0x4001 sets entries 0 and 14 and lights LEDs 0 and 14.
					int[] MotionStatus=new int[1];
					MotionStatus[0]=(int)MotionIOValue;
					BitArray MotionIoArray=new BitArray(MotionStatus);
					// Only bits 0 to 17 have LEDs; bits 18 to 31 are kept in LastMotionIOArray but
					// never drawn.
					for(int i=0;i<18;i++)
					{					
						if(MotionIoArray[i]!=LastMotionIOArray[i])
						{
							if(MotionIoArray[i]){
								((PictureBox)LedArray[i]).Image=imageLEDList.Images[1];
							}
							else{
								((PictureBox)LedArray[i]).Image=imageLEDList.Images[0];					
							}
						}						
					}	
					// The array reference is replaced each tick and carries across an axis switch,
					// so after a switch the new axis' bits are compared with what the LEDs still
					// show from the old one.
					LastMotionIOArray=MotionIoArray;
					StaAxisState.Text = CmyAxis[SelectedAxis].MotionStatus();
					//Error information
					txbAxLastErrCde.Text = Convert.ToString((long)CmyAxis[SelectedAxis].GetAxLastErrorCode(), 16);
					txbAxLastErrMsg.Text = ((ErrorCode)CmyAxis[SelectedAxis].GetAxLastErrorCode()).ToString();
				}
			}
			//Multi-Axes Operation
			else if ( tabMainControl.SelectedIndex == 1)											
			{ 
				// The group tab repeats the ring check and reports through its own status bar
				// StaGpState.
				UInt16 ComStatus=CMasDeviceObject.MasOpera_GetComStatus(RingNumber);
				if ( ComStatus != (ushort)CDeviceObject.ComStatus.SYNC_STA )
				{
					StaGpState.Text = "Slave error or Disconnected";
					this.PositionTimer.Enabled = false;	
				}
				else
				{
					//Position
					txbCmdAxis0.Text = Convert.ToString(CmyAxis[0].CommandCounter);
					txbFeedBackAxis0.Text = Convert.ToString(CmyAxis[0].FeedbackCounter);
					txbCmdAxis1.Text = Convert.ToString(CmyAxis[1].CommandCounter);
					txbFeedBackAxis1.Text = Convert.ToString(CmyAxis[1].FeedbackCounter);
					txbCmdAxis2.Text = Convert.ToString(CmyAxis[2].CommandCounter);
					txbFeedBackAxis2.Text = Convert.ToString(CmyAxis[2].FeedbackCounter);
					txbCmdAxis3.Text = Convert.ToString(CmyAxis[3].CommandCounter);
					txbFeedBackAxis3.Text = Convert.ToString(CmyAxis[3].FeedbackCounter);
				
					//Motion status
					uint MotionState = CmyGroup.GroupState();
					// Codes 4 and 5 are matched as literals; btnStopMulti_Click and Closing test
					// the same two codes. Any other unlisted state leaves the previous text in
					// place.
					switch (MotionState)
					{
						case (uint)AxisState.STA_AX_DISABLE:
							txbGroupState.Text = "Disable";
							break;
						case (uint)AxisState.STA_AX_READY:
							txbGroupState.Text = "Ready";
							break;
						case (uint)AxisState.STA_AX_STOPPING:
							txbGroupState.Text = "Stopping";
							break;
						case (uint)AxisState.STA_AX_ERROR_STOP:
							txbGroupState.Text = "Error Stop";
							break;
						case 4:		//Group driving
							txbGroupState.Text = "Group Driving";
							break;
						case 5:		//Axis motion inside the group
							txbGroupState.Text = "Axis Motion";
							break;
					}

					//Error information
					uint AxisErrCde = 0;
					// Shows only the first axis in index order whose last error is nonzero; with
					// errors on Y and U, Y's is shown. AxID turns the index into the axis name.
					for (int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
					{
						AxisErrCde = CmyAxis[i].GetAxLastErrorCode();
						if (AxisErrCde != 0)
						{
							txbErrAxis.Text = ((AxID)i).ToString();
							txbGpLastErrCde.Text = Convert.ToString((long)AxisErrCde, 16);
							txbGpLastErrMsg.Text = ((ErrorCode)AxisErrCde).ToString();
							break;
						}
					}
					// When no axis has an error, or DevAxesCount is zero, the fields show X-Axis
					// and code 0 rather than staying blank or keeping an old error.
					if (AxisErrCde == 0)
					{
						txbErrAxis.Text = "X-Axis";
						txbGpLastErrCde.Text = "0";
						txbGpLastErrMsg.Text = ((ErrorCode)0).ToString();
					}
				}			
			}
		}

		//Reset counter
		private void btnResetCounter_Click(object sender, System.EventArgs e)
		{
			// Resets the selected axis only; the group tab's Reset Counter resets all four.
			CmyAxis[SelectedAxis].ResetCounter();
		}

		//Homing 
		private void btnHome_Click(object sender, System.EventArgs e)
		{
			// Each of these three dialogs receives the selected CAxisObject itself and is shown
			// modally; this form does not refresh its boxes after the dialog closes.
			FormHomeSetting FormHomeNew = new FormHomeSetting(CmyAxis[SelectedAxis]);
			FormHomeNew.ShowDialog();	
		}

		//MotionIO
		private void btnMotionIO_Click(object sender, System.EventArgs e)
		{
			FormMotionIOSetting FormMotionIONew = new FormMotionIOSetting(CmyAxis[SelectedAxis]);
			FormMotionIONew.ShowDialog();	
		}

		//Pulse
		private void btnPulseIOset_Click(object sender, System.EventArgs e)
		{
			FormPulseIOSetting FormPulseIONew = new FormPulseIOSetting(CmyAxis[SelectedAxis]);
			FormPulseIONew.ShowDialog();
		}
		#endregion
		
		#region Closing Implementation
		//Called when applicaton closing
		private void FormEVBENIX_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Load can return before the group or axes exist. In that case nothing is stopped or
			// saved, and only what Load opened is closed.
			if ((CmyGroup == null) || (CmyAxis[0] == null))
			{
				foreach (CAxisObject axis in CmyAxis)
				{
					if ((axis != null) && axis.m_bAxisInit)
						axis.AxisClose();
				}
				if ((CmyDeviceObject != null) && CmyDeviceObject.m_bDeviceInit)
					CmyDeviceObject.DeviceClose();
				// CMasDeviceObject is assigned before Load's first return, so only its init flag
				// is tested before the ring is stopped.
				if (CMasDeviceObject.m_bDeviceInit)
				{
					CMasDeviceObject.MasOpera_StopRing(RingNumber);
					CMasDeviceObject.DeviceClose();
				}
				return;
			}
			//Reset error or stop motion
			if (CmyGroup.AxisCount > 1)
			{
				// The group is only consulted with two or more axes in it, the same threshold the
				// axis check boxes use. State is read again after the reset, and only group
				// driving, code 4, is stopped.
				if (CmyGroup.GroupState() == (uint)AxisState.STA_AX_ERROR_STOP)
				{
					CmyGroup.GroupResetError();
				}
				//Group driving
				if (CmyGroup.GroupState() == 4)
				{
					CmyGroup.GroupStop();
				}
			}
			// Every axis is then handled on its own: an error-stop is reset, and states from
			// STA_AX_HOMING through STA_AX_CSTA, by the enum's numeric order, are stopped.
			foreach (CAxisObject axis in CmyAxis)
			{
				if (axis.GetAxisState() == (uint)AxisState.STA_AX_ERROR_STOP)
				{
					axis.ResetError();
				}
				if ((axis.GetAxisState() >= (uint)AxisState.STA_AX_HOMING )&&(axis.GetAxisState() <= (uint)AxisState.STA_AX_CSTA))
				{
					axis.Stop();
				}
			}
			// The timer goes off before saving because SaveConfigFile may show a message box,
			// whose message loop would otherwise let ticks read axes that are about to close.
			PositionTimer.Enabled = false;
			
			//Save setting
			SaveConfigFile();
			
			//close
			CmyGroup.GroupClose();
			// Handles are closed from the inside out: group, then axes, then their device, then
			// the ring is stopped and its device closed, the reverse of the order Load opened
			// them.
			foreach (CAxisObject axis in CmyAxis)
			{
				axis.AxisClose();
			}
			CmyDeviceObject.DeviceClose();
			CMasDeviceObject.MasOpera_StopRing(RingNumber);
			CMasDeviceObject.DeviceClose();
		}

		#region Save form setting as *.dat (For setting recovery)
		//*.dat is a binary file for saving all setting in this project
		private void SaveConfigFile()
		{
			// Fills a new device record and a new form record from the live axis and group
			// objects, then writes both beside the assembly under the two names GetConfigFile
			// reads back.
			try
			{
				MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();	//Store database
				
				Form_Dev_Info FormConfig = new Form_Dev_Info();
				SaveFromInfo(FormConfig);
				SaveDevInfo(MotDevConfig);
				//Get the directory of this plug-in DLL
				//Configuration files is put in this directory
				string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) ;
				strDir = strDir + Path.DirectorySeparatorChar;
				// Names are built from the device number in upper-case hex without a prefix.
				// Device number 0x10 gives "F10.dat" for the form record and "10.dat" for the
				// device record, both beside the plug-in DLL.
				string FormConfigFile = strDir + "F" + string.Format("{0:X}",CmyDeviceObject.m_DeviceNumber) + ".dat";
				string MotDevConfigFile = strDir + string.Format("{0:X}",CmyDeviceObject.m_DeviceNumber) + ".dat";
				// Both files are written even when the first fails; either failure is told.
				if (!MotDevConfig.WriteToBinaryFile(MotDevConfigFile) | !FormConfig.WriteToBinaryFile(FormConfigFile))
				{
					MessageBox.Show("Failed to save setting.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		//*.dat is a binary file for saving all setting in this project
		private void GetConfigFile()
		{
			// Returns silently when either file is absent, so the axis and group objects keep
			// their own defaults; both files are needed for anything to load.
			try
			{
				//Get the directory of this plug-in DLL
				string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) ;
				strDir = strDir + Path.DirectorySeparatorChar;
				string FormConfigFile = strDir + "F" + string.Format("{0:X}",CmyDeviceObject.m_DeviceNumber) + ".dat";
				string MotDevConfigFile = strDir + string.Format("{0:X}",CmyDeviceObject.m_DeviceNumber) + ".dat";

				if (File.Exists(FormConfigFile)==false || File.Exists(MotDevConfigFile)==false)
				{
					return;
				}
				Form_Dev_Info FormConfig = new Form_Dev_Info();
				// The form record is read first and its result kept, so the device record is still
				// read even when the form read failed; either failure applies nothing.
				bool Success = FormConfig.ReadFromBinaryFile(FormConfigFile);
				MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();
				// A file that can't be read applies nothing.
				if (!MotDevConfig.ReadFromBinaryFile(MotDevConfigFile) || !Success)
				{
					MessageBox.Show("Failed to load setting.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					return;
				}
				// A form record with both GpVelHigh and GpAcc at zero is treated as empty and
				// neither record is applied; a record saved with GpVelHigh 8000 passes this test.
				if ((FormConfig.FormGPInfo(0).GpVelHigh == 0) && (FormConfig.FormGPInfo(0).GpAcc == 0))
				{
					return;
				}
				else
				{
					// Device limits are applied before the form's velocities. This path does not
					// clamp, so a stored VelHigh above MaxVel loads as it is; only the Range
					// handlers lower values to their limits.
					LoadDevInfo(MotDevConfig);
					LoadFromInfo(FormConfig);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		//Copy dataset to motion device
		private void LoadDevInfo(MOT_DEV_CONFIG MotDevConfig)
		{
			//Axes Setting
			for (int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
			{
				// Runs for DevAxesCount entries and copies each field into the matching property
				// of CmyAxis[i]; some record fields are named differently from the properties they
				// feed, e.g. PlsInMde into PulseInMode and ErcEnMde into ErcEnableMode.
				CmyAxis[i].AlmEnable = MotDevConfig.MotAxConfig(i).AlmEnable;
				CmyAxis[i].AlmLogic = MotDevConfig.MotAxConfig(i).AlmLogic;
				CmyAxis[i].ElLogic = MotDevConfig.MotAxConfig(i).ElLogic;
				CmyAxis[i].ElReact = MotDevConfig.MotAxConfig(i).ElReact;

				CmyAxis[i].EzLogic = MotDevConfig.MotAxConfig(i).EzLogic;
				CmyAxis[i].InpEnable = MotDevConfig.MotAxConfig(i).InpEnable;
				CmyAxis[i].InpLogic = MotDevConfig.MotAxConfig(i).InpLogic;
				CmyAxis[i].MaxAcc = MotDevConfig.MotAxConfig(i).MaxAcc;
				CmyAxis[i].MaxDec = MotDevConfig.MotAxConfig(i).MaxDec;
				CmyAxis[i].MaxVel = MotDevConfig.MotAxConfig(i).MaxVel;
				CmyAxis[i].OrgLogic = MotDevConfig.MotAxConfig(i).OrgLogic;
				CmyAxis[i].PulseInMode = MotDevConfig.MotAxConfig(i).PlsInMde;
				CmyAxis[i].PulseOutMode = MotDevConfig.MotAxConfig(i).PlsOutMde;
				CmyAxis[i].PulsePerUnit = MotDevConfig.MotAxConfig(i).PlsPerUnit;
				CmyAxis[i].SwMelEnable = MotDevConfig.MotAxConfig(i).SwMelEnable;
				CmyAxis[i].SwMelValue = MotDevConfig.MotAxConfig(i).SwMelValue;
				CmyAxis[i].SwPelEnable = MotDevConfig.MotAxConfig(i).SwPelEnable;
				CmyAxis[i].SwPelValue = MotDevConfig.MotAxConfig(i).SwPelValue;
				CmyAxis[i].ErcEnableMode = MotDevConfig.MotAxConfig(i).ErcEnMde;
				CmyAxis[i].ErcLogic = MotDevConfig.MotAxConfig(i).ErcLogic;
				CmyAxis[i].ErcOffTime = MotDevConfig.MotAxConfig(i).ErcOffTime;
				CmyAxis[i].ErcOnTime = MotDevConfig.MotAxConfig(i).ErcOnTime;
				CmyAxis[i].SdEnable = MotDevConfig.MotAxConfig(i).SdEnable;
				CmyAxis[i].SdLatch = MotDevConfig.MotAxConfig(i).SdLatch;
				CmyAxis[i].SdReact = MotDevConfig.MotAxConfig(i).SdReact;
				CmyAxis[i].SdLogic = MotDevConfig.MotAxConfig(i).SdLogic;
			}

			//Group Setting
			CmyGroup.GpMaxVel = MotDevConfig.MotGpConfig(0).MaxVel;
			// The device record holds only the group's limits; the group's motion values come from
			// the form record in LoadFromInfo.
			CmyGroup.GpMaxAcc = MotDevConfig.MotGpConfig(0).MaxAcc;
			CmyGroup.GpMaxDec = MotDevConfig.MotGpConfig(0).MaxDec;
		}

		//Copy dataset to this application
		private void LoadFromInfo(Form_Dev_Info FormConfig)
		{
			//Axes Setting
			for (int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
			{
				// Restores the per-axis values the form edits plus the homing settings HomeMode
				// and m_HomeSwitchMode.
				CmyAxis[i].m_Ptpdistance = FormConfig.FormAxInfo(i).Ptpdistance;
				CmyAxis[i].VelLow = FormConfig.FormAxInfo(i).VelLow;
				CmyAxis[i].VelHigh = FormConfig.FormAxInfo(i).VelHigh;
				CmyAxis[i].Acc = FormConfig.FormAxInfo(i).Acc;
				CmyAxis[i].Dec = FormConfig.FormAxInfo(i).Dec;
				CmyAxis[i].Jerk = FormConfig.FormAxInfo(i).Jerk;
				CmyAxis[i].HomeMode = FormConfig.FormAxInfo(i).homeMode;
				CmyAxis[i].m_moveMode = FormConfig.FormAxInfo(i).moveMode;
				CmyAxis[i].m_HomeSwitchMode = FormConfig.FormAxInfo(i).homeSwitchMode;
			}

			//Group Setting
			CmyGroup.LineEndArray[0] = FormConfig.FormGPInfo(0).GpLineEndArray(0).LineEndValue;
			// Group values live in FormGPInfo(0), the single group record at byte 576; all four
			// line ends and both arc centre and end pairs are restored.
			CmyGroup.LineEndArray[1] = FormConfig.FormGPInfo(0).GpLineEndArray(1).LineEndValue;
			CmyGroup.LineEndArray[2] = FormConfig.FormGPInfo(0).GpLineEndArray(2).LineEndValue;
			CmyGroup.LineEndArray[3] = FormConfig.FormGPInfo(0).GpLineEndArray(3).LineEndValue;
			CmyGroup.CenterArray[0] = FormConfig.FormGPInfo(0).GpCenterArray(0).CenterValue;
			CmyGroup.CenterArray[1] = FormConfig.FormGPInfo(0).GpCenterArray(1).CenterValue;
			CmyGroup.EndArray[0] = FormConfig.FormGPInfo(0).GpEndArray(0).EndValue;
			CmyGroup.EndArray[1] = FormConfig.FormGPInfo(0).GpEndArray(1).EndValue;
			CmyGroup.ArcDirection = FormConfig.FormGPInfo(0).GpArcDirection;
			CmyGroup.m_GpMoveMentMode = FormConfig.FormGPInfo(0).MovementMode;
			CmyGroup.GpVelHigh = FormConfig.FormGPInfo(0).GpVelHigh;
			CmyGroup.GpVelLow = FormConfig.FormGPInfo(0).GpVelLow;
			CmyGroup.GpAcc = FormConfig.FormGPInfo(0).GpAcc;
			CmyGroup.GpDec = FormConfig.FormGPInfo(0).GpDec;
			CmyGroup.GpJerk = FormConfig.FormGPInfo(0).GpJerk;
		}

		//Copy dataset from motionDevice
		private void SaveDevInfo(MOT_DEV_CONFIG MotDevConfig)
		{
			//Axes Setting
			for (int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
			{
				// Mirror of LoadDevInfo field for field, so a property added to one has to be
				// added to the other to survive a save and reload.
				MotDevConfig.MotAxConfig(i).AlmEnable = CmyAxis[i].AlmEnable;
				MotDevConfig.MotAxConfig(i).AlmLogic = CmyAxis[i].AlmLogic;
				MotDevConfig.MotAxConfig(i).ElLogic = CmyAxis[i].ElLogic;
				MotDevConfig.MotAxConfig(i).ElReact = CmyAxis[i].ElReact;

				MotDevConfig.MotAxConfig(i).EzLogic = CmyAxis[i].EzLogic;
				MotDevConfig.MotAxConfig(i).InpEnable = CmyAxis[i].InpEnable;
				MotDevConfig.MotAxConfig(i).InpLogic = CmyAxis[i].InpLogic;
				MotDevConfig.MotAxConfig(i).MaxAcc = CmyAxis[i].MaxAcc;
				MotDevConfig.MotAxConfig(i).MaxDec = CmyAxis[i].MaxDec;
				MotDevConfig.MotAxConfig(i).MaxVel = CmyAxis[i].MaxVel;
				MotDevConfig.MotAxConfig(i).OrgLogic = CmyAxis[i].OrgLogic;
				MotDevConfig.MotAxConfig(i).PlsInMde = CmyAxis[i].PulseInMode;
				MotDevConfig.MotAxConfig(i).PlsOutMde = CmyAxis[i].PulseOutMode;
				MotDevConfig.MotAxConfig(i).PlsPerUnit = CmyAxis[i].PulsePerUnit;
				MotDevConfig.MotAxConfig(i).SwMelEnable = CmyAxis[i].SwMelEnable;
				MotDevConfig.MotAxConfig(i).SwMelValue = CmyAxis[i].SwMelValue;
				MotDevConfig.MotAxConfig(i).SwPelEnable = CmyAxis[i].SwPelEnable;
				MotDevConfig.MotAxConfig(i).SwPelValue = CmyAxis[i].SwPelValue;
				MotDevConfig.MotAxConfig(i).ErcEnMde = CmyAxis[i].ErcEnableMode;
				MotDevConfig.MotAxConfig(i).ErcLogic = CmyAxis[i].ErcLogic;
				MotDevConfig.MotAxConfig(i).ErcOffTime = CmyAxis[i].ErcOffTime;
				MotDevConfig.MotAxConfig(i).ErcOnTime = CmyAxis[i].ErcOnTime;
				MotDevConfig.MotAxConfig(i).SdEnable = CmyAxis[i].SdEnable;
				MotDevConfig.MotAxConfig(i).SdLatch = CmyAxis[i].SdLatch;
				MotDevConfig.MotAxConfig(i).SdReact = CmyAxis[i].SdReact;
				MotDevConfig.MotAxConfig(i).SdLogic = CmyAxis[i].SdLogic;
			}

			//Group Setting
			MotDevConfig.MotGpConfig(0).MaxVel = CmyGroup.GpMaxVel;
			MotDevConfig.MotGpConfig(0).MaxAcc = CmyGroup.GpMaxAcc;
			MotDevConfig.MotGpConfig(0).MaxDec = CmyGroup.GpMaxDec;
		}

		//Copy dataset from this application
		private void SaveFromInfo(Form_Dev_Info FormConfig)
		{
			//Axes Setting
			for (int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
			{
				// Mirror of LoadFromInfo; the cmdPosition and feedbackPosition fields of
				// Form_Ax_Info are not written here, so they keep what the new record holds.
				FormConfig.FormAxInfo(i).Ptpdistance = CmyAxis[i].m_Ptpdistance;
				FormConfig.FormAxInfo(i).VelLow = CmyAxis[i].VelLow;
				FormConfig.FormAxInfo(i).VelHigh = CmyAxis[i].VelHigh;
				FormConfig.FormAxInfo(i).Acc = CmyAxis[i].Acc;
				FormConfig.FormAxInfo(i).Dec = CmyAxis[i].Dec;
				FormConfig.FormAxInfo(i).Jerk = CmyAxis[i].Jerk;
				FormConfig.FormAxInfo(i).homeMode = CmyAxis[i].HomeMode;
				FormConfig.FormAxInfo(i).moveMode = CmyAxis[i].m_moveMode;
				FormConfig.FormAxInfo(i).homeSwitchMode = CmyAxis[i].m_HomeSwitchMode;
			}

			//Group Setting
			FormConfig.FormGPInfo(0).GpLineEndArray(0).LineEndValue = CmyGroup.LineEndArray[0];
			FormConfig.FormGPInfo(0).GpLineEndArray(1).LineEndValue = CmyGroup.LineEndArray[1];
			FormConfig.FormGPInfo(0).GpLineEndArray(2).LineEndValue = CmyGroup.LineEndArray[2];
			FormConfig.FormGPInfo(0).GpLineEndArray(3).LineEndValue = CmyGroup.LineEndArray[3];
			FormConfig.FormGPInfo(0).GpCenterArray(0).CenterValue = CmyGroup.CenterArray[0];
			FormConfig.FormGPInfo(0).GpCenterArray(1).CenterValue = CmyGroup.CenterArray[1];
			FormConfig.FormGPInfo(0).GpEndArray(0).EndValue = CmyGroup.EndArray[0];
			FormConfig.FormGPInfo(0).GpEndArray(1).EndValue = CmyGroup.EndArray[1];
			FormConfig.FormGPInfo(0).GpArcDirection = CmyGroup.ArcDirection;
			FormConfig.FormGPInfo(0).MovementMode = CmyGroup.m_GpMoveMentMode;
			// GpVelHigh and GpAcc written here are the two values GetConfigFile tests to tell a
			// filled record from an empty one.
			FormConfig.FormGPInfo(0).GpVelHigh = CmyGroup.GpVelHigh;
			FormConfig.FormGPInfo(0).GpVelLow = CmyGroup.GpVelLow;
			FormConfig.FormGPInfo(0).GpAcc = CmyGroup.GpAcc;
			FormConfig.FormGPInfo(0).GpDec = CmyGroup.GpDec;
			FormConfig.FormGPInfo(0).GpJerk = CmyGroup.GpJerk;
		}

		//Structure for saving motion setting, body
		public class Form_Ax_Info : SelfMarshalledStruct
		{
			/// <summary>
			/// Fixed 72-byte axis record: eight doubles at offsets 0 to 56, a uint at 64 and two
			/// Int16 values at 68 and 70, ending at byte 72. Changing any offset or the size stops
			/// existing .dat files from reading back correctly.
			/// </summary>
			public Form_Ax_Info() : base( 72 ) { }

			/// <summary>
			/// Views the record inside a larger buffer at offset; Form_Dev_Info.FormAxInfo passes
			/// index times 72, so axis 2 starts at byte 144.
			/// </summary>
			public Form_Ax_Info( byte[] data, int offset ) : base( data, offset ) { }

			/// <summary>
			/// Copies 72 bytes from unmanaged memory at pData plus offset into a new buffer, so
			/// that memory must hold at least offset + 72 readable bytes.
			/// </summary>
			public Form_Ax_Info( IntPtr pData, int offset ) : base( 72 ) { Marshal.Copy( new IntPtr(pData.ToInt64() + offset), this.data, 0, 72 ); }

			public double cmdPosition
			{
				get { return base.GetDouble( 0 ); }
				set { base.SetDouble( 0, value ); }
			}

			public double feedbackPosition
			{
				get { return base.GetDouble( 8 ); }
				set { base.SetDouble( 8, value ); }
			}

			public double Ptpdistance
			{
				get { return base.GetDouble( 16 ); }
				set { base.SetDouble( 16, value ); }
			}

			public double VelLow
			{
				get { return base.GetDouble( 24 ); }
				set { base.SetDouble( 24, value ); }
			}

			public double VelHigh
			{
				get { return base.GetDouble( 32 ); }
				set { base.SetDouble( 32, value ); }
			}

			public double Acc
			{
				get { return base.GetDouble( 40 ); }
				set { base.SetDouble( 40, value ); }
			}

			public double Dec
			{
				get { return base.GetDouble( 48 ); }
				set { base.SetDouble( 48, value ); }
			}

			public double Jerk
			{
				get { return base.GetDouble( 56 ); }
				set { base.SetDouble( 56, value ); }
			}

			public uint  homeMode
			{
				get { return base.GetUInt32( 64 ); }
				set { base.SetUInt32( 64, value ); }
			}
			public Int16 moveMode
			{
				get { return base.GetInt16( 68 ); }
				set { base.SetInt16( 68, value ); }
			}

			public Int16 homeSwitchMode
			{
				get { return base.GetInt16( 70 ); }
				set { base.SetInt16( 70, value ); }
			}
		};

		public class Gp_Line_EndArray : SelfMarshalledStruct
		{
			/// <summary>
			/// Eight-byte view holding one line-end double; Form_GP_Info hands out four of them
			/// back to back.
			/// </summary>
			public Gp_Line_EndArray() : base(8) { }

			public Gp_Line_EndArray( byte[] data, int offset ) : base( data, offset ) { }

			public Gp_Line_EndArray( IntPtr pData, int offset ) : base( 8 ) { Marshal.Copy( new IntPtr(pData.ToInt64() + offset), this.data, 0, 8 ); }

			public double LineEndValue
			{
				get { return base.GetDouble( 0 ); }
				set { base.SetDouble( 0, value ); }
			}
		};

		//Structure for saving motion setting, header
		public class Form_GP_Info : SelfMarshalledStruct
		{
			/// <summary>
			/// Fixed 108-byte group record: five doubles at 0 to 39, the arc direction Int16 at 40,
			/// four line ends at 42 to 73, two centres at 74 to 89, two ends at 90 to 105 and the
			/// movement mode Int16 at 106.
			/// </summary>
			public Form_GP_Info() : base( 108 ) { }

			public Form_GP_Info( byte[] data, int offset ) : base( data, offset ) { }

			public Form_GP_Info( IntPtr pData, int offset ) : base( 108 ) { Marshal.Copy( new IntPtr(pData.ToInt64() + offset), this.data, 0, 108 ); }

			public double GpVelLow
			{
				get { return base.GetDouble( 0 ); }
				set { base.SetDouble( 0, value ); }
			}

			public double GpVelHigh
			{
				get { return base.GetDouble( 8 ); }
				set { base.SetDouble(  8, value ); }
			}

			public double GpAcc
			{
				get { return base.GetDouble( 16 ); }
				set { base.SetDouble( 16, value ); }
			}

			public double GpDec
			{
				get { return base.GetDouble( 24 ); }
				set { base.SetDouble( 24, value ); }
			}

			public double GpJerk
			{
				get { return base.GetDouble( 32 ); }
				set { base.SetDouble( 32, value ); }
			}

			public Int16 GpArcDirection
			{
				get { return base.GetInt16( 40 ); }
				set { base.SetInt16( 40, value ); }
			}

			public Gp_Line_EndArray GpLineEndArray(int index)
			{ 
				// Line end i starts 42 + 8i bytes past baseOffset; indexes 0 to 3 fill bytes 42 to
				// 73, and index 4 would overlap the first centre at 74.
				return new Gp_Line_EndArray(base.Data, baseOffset+42+(index*8));
			}
 
			public Gp_CenterArray GpCenterArray(int index)
			{ 
				// Centre index 0 or 1 lies at 74 or 82; index 2 would overlap the end values at
				// 90.
				return new Gp_CenterArray(base.Data, baseOffset+74+(index*8));
			}

			public Gp_EndArray GpEndArray(int index)
			{ 
				// End index 0 or 1 lies at 90 or 98, leaving bytes 106 and 107 for MovementMode.
				return new Gp_EndArray(base.Data, baseOffset+90+(index*8));
			}
 
			public Int16 MovementMode
			{
				get { return base.GetInt16( 106 ); }
				set { base.SetInt16( 106, value ); }
			}
		};

		public class Gp_CenterArray : SelfMarshalledStruct
		{
			/// <summary>
			/// Eight-byte view for one arc-centre double, the same shape as Gp_Line_EndArray and
			/// Gp_EndArray.
			/// </summary>
			public Gp_CenterArray() : base(8) { }

			public Gp_CenterArray( byte[] data, int offset ) : base( data, offset ) { }
 
			public Gp_CenterArray( IntPtr pData, int offset ) : base( 8 ) { Marshal.Copy( new IntPtr(pData.ToInt64() + offset), this.data, 0, 8 ); }

			public double CenterValue
			{
				get { return base.GetDouble( 0 ); }
				set { base.SetDouble( 0, value ); }
			}
		};

		public class Gp_EndArray : SelfMarshalledStruct
		{
			/// <summary>
			/// Eight-byte view for one arc-end double; Form_GP_Info places two of them from byte
			/// 90.
			/// </summary>
			public Gp_EndArray() : base(8) { }

			public Gp_EndArray( byte[] data, int offset ) : base( data, offset ) { }

			public Gp_EndArray( IntPtr pData, int offset ) : base( 8 ) { Marshal.Copy( new IntPtr(pData.ToInt64() + offset), this.data, 0, 8 ); }

			public double EndValue
			{
				get { return base.GetDouble( 0 ); }
				set { base.SetDouble( 0, value ); }
			}
		};

		//Structure for saving motion setting, for whole
		public class Form_Dev_Info : SelfMarshalledStruct
		{
			/// <summary>
			/// 684 bytes: eight 72-byte axis records (576 bytes) followed by one 108-byte group
			/// record, the exact size a form .dat file must have to load.
			/// </summary>
			public Form_Dev_Info() : base( 684) { }

			public Form_Dev_Info( byte[] data, int offset ) : base( data, offset ) { }

			public Form_Dev_Info( IntPtr pData, int offset ) : base( 684 ) { Marshal.Copy( new IntPtr(pData.ToInt64() + offset), this.data, 0, 684 ); }

			public Form_Ax_Info FormAxInfo(int index)
			{  
				// Axis index i maps to bytes 72i to 72i + 71; indexes up to 7 fit before the group
				// record at 576.
				return new Form_Ax_Info(base.Data, (index*72)); 
			}

			public Form_GP_Info FormGPInfo(int index)
			{ 
				// Only index 0 fits: it spans bytes 576 to 683, so index 1 would start past the
				// end of the buffer.
				return new Form_GP_Info(base.Data, 576+(index*108)); 
			}

			/// <summary>
			/// Write this structure to a binary file
			/// </summary>
			/// <param name="filename">Absolute path for file</param>
			/// <returns>True if OK, False if file operation fails</returns>
			public bool WriteToBinaryFile(string filename)
			{
				FileStream objBinFileWriter = null;
				try
				{
					// FileMode.Create truncates an existing file, so every save replaces the whole
					// record. Any exception closes the file and is turned into a false return.
					objBinFileWriter = new FileStream(filename,FileMode.Create,FileAccess.Write,FileShare.None);
					if (objBinFileWriter == null)
					{
						throw (new Exception("Invalid file operation"));
					}
					//define a binary writer.         
					objBinFileWriter.Write(this.Data, 0, this.Data.Length);
					if (objBinFileWriter != null)
					{
						// The stream is closed before returning true, so the file is complete and
						// no longer held open when GetConfigFile next reads it.
						objBinFileWriter.Close();
					}
					return true;

				}
				catch (Exception)
				{
					if (objBinFileWriter != null)
					{
						objBinFileWriter.Close();
					}
					return false;
				}
			}

			/// <summary>
			/// Read from a binary file to this structure
			/// </summary>
			/// <param name="filename">Absolute path for file</param>
			/// <returns>True if OK, False if file operation fails</returns>
			public bool ReadFromBinaryFile(string filename)
			{	
				FileStream objBinFileReader = null;
				try
				{
					objBinFileReader = new FileStream(filename,FileMode.Open,FileAccess.Read,FileShare.Read);      
					System.IO.BinaryReader br = new System.IO.BinaryReader(objBinFileReader);
					// ReadBytes returns fewer bytes than asked when the file is shorter; such a
					// file is no record and leaves this one as it was.
					byte[] fileData = br.ReadBytes(this.Data.Length);
					// Closing the reader also closes the FileStream beneath it, so the catch only
					// has a stream to close when the failure came earlier.
					br.Close();
					br = null;
					if (fileData.Length != this.Data.Length)
						return false;
					// The record now holds the file bytes from their start, replacing whatever
					// buffer and offset it had before the read.
					this.data = fileData;
					this.baseOffset = 0;
					return true;
				}
				catch
				{
					if (objBinFileReader != null)
						objBinFileReader.Close();
					// An unreadable file, including one that is not there, returns false after
					// closing any stream that was opened.
					return false;
				}
			}
		}
		#endregion
		#endregion

		#region Motion IO handle
		//Combobox selected axis changed
		private void CboSelectedAxis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectedAxis = CboSelectedAxis.SelectedIndex;	//Index 0: X-Axis, 1: Y-Axis, 2: Z-Axis, 3: U-Axis
			UpdateFormInfo(CmyAxis [SelectedAxis]); //Update UI
			// The servo bit is read fresh on each switch, so the SVON toggle follows the hardware
			// state of the newly selected axis; the SVON button label is not changed here.
			uint MotionIO = 0;
			//Obtain the status of Motion IO
			Advantech.Motion.Motion.mAcm_AxGetMotionIO(CmyAxis[SelectedAxis].m_AxisHandle, ref MotionIO);
			//Servo status (bit 14 of Motion IO)
			CmyAxis[SelectedAxis].m_bSevoStatus = ((MotionIO & (uint)(Math.Pow(2, 14))) == (uint)(Math.Pow(2, 14))) ? true : false;
		}
		#endregion

		#region Multi-Axes Motion Handle
		//Line command
		private void btnLine_Click(object sender, System.EventArgs e)
		{
			// After GroupResetError the state is read again, and the line runs only from Ready;
			// any other state makes the click do nothing.
			try
			{
				//Recover after error stop
				if (CmyGroup.GroupState() == (uint)AxisState.STA_AX_ERROR_STOP)
				{
					CmyGroup.GroupResetError();
				}
				// Run Line motion
				if (CmyGroup.GroupState() == (uint)AxisState.STA_AX_READY)
				{
					for (int i = 0; i < 4; i++)
					{
						// All four boxes are parsed as whole numbers, including axes not in the
						// group, so a fractional or empty box throws and shows "Invalid Line
						// Command" before any motion starts.
						CmyGroup.LineEndArray[i] = Convert.ToInt32(((TextBox)LineEndArray[i]).Text);
					}
					CmyGroup.Line(rdoGpRelative.Checked);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Invalid Line Command","EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		//Arc command
		private void btnARC_Click(object sender, System.EventArgs e)
		{
			try
			{
				//Recover after error stop
				if (CmyGroup.GroupState() == (uint)AxisState.STA_AX_ERROR_STOP)			
				{
					CmyGroup.GroupResetError();
				}
				// Run Arc motion
				if (CmyGroup.GroupState() == (uint)AxisState.STA_AX_READY)				
				{
					// Centre and end values are parsed as doubles, unlike line ends, and only one
					// pair of each is used, e.g. the defaults C1 8000, C2 0, E1 16000, E2 0.
					CmyGroup.CenterArray[0] = Convert.ToDouble(tbxArcCenter1.Text);
					CmyGroup.CenterArray[1] = Convert.ToDouble(tbxArcCenter2.Text);
					CmyGroup.EndArray[0] = Convert.ToDouble(tbxArcEnd1.Text);
					CmyGroup.EndArray[1] = Convert.ToDouble(tbxArcEnd2.Text);
					//Arc direction: 0 = CW, 1 = CCW
					if (rdoCW.Checked)
					{
						CmyGroup.ArcDirection = 0;
					}
					else
					{
						CmyGroup.ArcDirection = 1;
					}
					CmyGroup.Arc(rdoGpRelative.Checked);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Invalid Arc Command","EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		//Set configuration for multi-axis
		private void btnSetParaMulti_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Stores group settings without starting motion; as with btnSetPara_Click, a box
				// that fails to parse stops the sequence with earlier values already stored. The
				// GpJerk, ArcDirection and m_GpMoveMentMode codes match what UpdateFormInfo reads
				// back.
				CmyGroup.GpVelHigh = Convert.ToDouble(txbGpVelHigh.Text);
				CmyGroup.GpVelLow = Convert.ToDouble(txbGpVelLow.Text);
				CmyGroup.GpAcc = Convert.ToDouble(txbGpAcc.Text);
				CmyGroup.GpDec = Convert.ToDouble(txbGpDec.Text);
				if (rdoGpTCurve.Checked)
				{
					CmyGroup.GpJerk = 0;
				}
				else
				{
					CmyGroup.GpJerk = 1;
				}
				CmyGroup.CenterArray[0] = Convert.ToDouble(tbxArcCenter1.Text);
				CmyGroup.CenterArray[1] = Convert.ToDouble(tbxArcCenter2.Text);
				CmyGroup.EndArray[0] = Convert.ToDouble(tbxArcEnd1.Text);
				CmyGroup.EndArray[1] = Convert.ToDouble(tbxArcEnd2.Text);
				if (rdoCW.Checked)
				{
					CmyGroup.ArcDirection = 0;
				}
				else
				{
					CmyGroup.ArcDirection = 1;
				}
				if (rdoGpRelative.Checked)
				{
					CmyGroup.m_GpMoveMentMode = 0;
				}
				else
				{
					CmyGroup.m_GpMoveMentMode = 1;
				}
				for (int i = 0; i < 4; i++)
				{
					// Line ends are parsed as Int32 here too, so Set Parameter rejects the same
					// inputs btnLine_Click rejects.
					CmyGroup.LineEndArray[i] = Convert.ToInt32(((TextBox)LineEndArray[i]).Text);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("The format of input value is incorrect","EVBENIX",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		//Stop motion
		private void btnStopMulti_Click(object sender, System.EventArgs e)
		{
			//After an error occurs, all errors must be cleared before another motion can be executed 
			if ((CmyGroup.GroupState() == (uint)AxisState.STA_AX_ERROR_STOP))
			{
				// A click in error-stop only resets; stopping needs another click.
				CmyGroup.GroupResetError();
			}
			//Continue move is run by axis, so group driving not include continue move
			else if  (CmyGroup.GroupState() == 5)
			{  
				//The corresponding axes State
                CmyAxis[0].Stop();
                // All four axes are stopped whether or not each belongs to the group.
                CmyAxis[1].Stop();
                CmyAxis[2].Stop();
                CmyAxis[3].Stop();
			}
			//PTP,Line,Arc motiion type are not run by axis, so group driving include those motion types
			else               
			{
				// Any other state, Ready included, sends GroupStop.
				CmyGroup.GroupStop();
			}
		}

		//Reset all counter, include group and axes
		private void btnResetCntMulti_Click(object sender, System.EventArgs e)
		{
			// Resets all four axes, whether or not each belongs to the group.
			CmyAxis[0].ResetCounter();
            CmyAxis[1].ResetCounter();
            CmyAxis[2].ResetCounter();
            CmyAxis[3].ResetCounter();
		}
		
		//Servo on
		private void btnSVONMulti_Click(object sender, System.EventArgs e)
		{
			if (CmyAxis[0].m_bSevoStatus == false)	//The servo status of X-Axis decides the action for all axes
            {
                // Every axis gets the same command even if its own servo already matched it, so
                // mixed servo states all end up matching the X-Axis choice.
                CmyAxis[0].ServoON(true);
                CmyAxis[1].ServoON(true);
                CmyAxis[2].ServoON(true);
                CmyAxis[3].ServoON(true);
			}
			else
			{
                CmyAxis[0].ServoON(false);
                CmyAxis[1].ServoON(false);
                CmyAxis[2].ServoON(false);
                CmyAxis[3].ServoON(false);
			}
		}

		//Path editor software
		private void btnPathEditor_Click(object sender, System.EventArgs e)
		{
			// Opens the path editor modally; it is given no axis or group object.
			PathEditorCE PathEditorFormNew = new PathEditorCE();
			PathEditorFormNew.ShowDialog();
		}

		//cbxXaxis handle
		private void cbxXaxis_Click(object sender, System.EventArgs e)
		{
			// CheckBox flips Checked before raising Click, so Checked already holds the requested
			// state. With two or more axes in a group that is not Ready, the flip is undone and
			// the group left as it is; with zero or one axis, adding and removing always proceed.
			// Setting Checked in code raises no Click, so the undo does not re-enter this handler.
			if (cbxXaxis.Checked == true)
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxXaxis.Checked = false;
					return;
				}
				// Check box X maps to CmyAxis[0]; the Y, Z and U handlers below repeat this
				// pattern with indexes 1, 2 and 3.
				CmyGroup.AddAxis(CmyAxis[0]);
			}
			else
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxXaxis.Checked = true;
					return;
				}
				CmyGroup.RemoveAxis(CmyAxis[0]);
			}
		}

		//cbxYaxis handle
		private void cbxYaxis_Click(object sender, System.EventArgs e)
		{
			// Same guard and undo as cbxXaxis_Click, for CmyAxis[1].
			if (cbxYaxis.Checked == true)
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxYaxis.Checked = false;
					return;
				}
				CmyGroup.AddAxis(CmyAxis[1]);
			}
			else
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxYaxis.Checked = true;
					return;
				}
				CmyGroup.RemoveAxis(CmyAxis[1]);
			}
		}

		//cbxZaxis handle
		private void cbxZaxis_Click(object sender, System.EventArgs e)
		{
			// Same guard and undo as cbxXaxis_Click, for CmyAxis[2].
			if (cbxZaxis.Checked == true)
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxZaxis.Checked = false;
					return;
				}
				CmyGroup.AddAxis(CmyAxis[2]);
			}
			else
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxZaxis.Checked = true;
					return;
				}
				CmyGroup.RemoveAxis(CmyAxis[2]);
			}
		}

		//cbxUaxis handle
		private void cbxUaxis_Click(object sender, System.EventArgs e)
		{
			// Same guard and undo as cbxXaxis_Click, for CmyAxis[3].
			if (cbxUaxis.Checked == true)
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxUaxis.Checked = false;
					return;
				}
				CmyGroup.AddAxis(CmyAxis[3]);
			}
			else
			{
				if ((CmyGroup.AxisCount > 1) && (CmyGroup.GroupState() != (uint)AxisState.STA_AX_READY))
				{
					cbxUaxis.Checked = true;
					return;
				}
				CmyGroup.RemoveAxis(CmyAxis[3]);
			}
		}
		#endregion

		#region Import/Export Settings
		/// <summary>
		/// Exports only the device record built by SaveDevInfo, such as limits, logic levels and
		/// pulse modes; form values such as velocities and line ends are not included. The record
		/// is filled before the dialog opens, and a cancel returns without writing.
		/// </summary>
		private void btnWriteToINI_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool bSuccessed = false;
				MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();			//store settings
				SaveDevInfo(MotDevConfig);									//save current settings
				DialogResult saveResult;
				saveResult = SaveSettingDialog.ShowDialog();				//Pop-up Save Dialog
				if (saveResult != DialogResult.OK)
				{
					return;													//User canceled
				}
				// Writes to the path picked in the dialog, with AdvMotConf.ini proposed by Load;
				// failure comes back as false and shows the same message as a thrown exception.
				bSuccessed = MotDevConfig.WriteToBinaryFile(SaveSettingDialog.FileName);	//Save the settings to file
				if (!bSuccessed)
				{
					MessageBox.Show("Failed to save setting.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Failed to save setting.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Imports a device record chosen by the user and applies it with LoadDevInfo only. Form
		/// values stay as they were, and UpdateFormInfo then redraws the selected axis; a cancel
		/// returns before any record is created.
		/// </summary>
		private void btnReadFromINI_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogResult loadResult;
				bool bSuccessed;
				loadResult = LoadSettingDialog.ShowDialog();		//Pop up Load Dialog
				if (loadResult != DialogResult.OK)
				{
					return;											//User canceled
				}
				MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();	//store settings
				bSuccessed = MotDevConfig.ReadFromBinaryFile(LoadSettingDialog.FileName);	//Load the settings from file
				if (!bSuccessed)
				{
					MessageBox.Show("Failed to load setting.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					return;
				}
				LoadDevInfo(MotDevConfig);							//Load settings to current settings
				UpdateFormInfo(CmyAxis[SelectedAxis]);
			}
			catch (Exception)
			{
				MessageBox.Show("Failed to load setting.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
		}
		#endregion

		#region Path edit/move
		/// <summary>
		/// Same reset-then-Ready check as Line and Arc; when the group is not Ready after the
		/// reset, no file dialog is shown.
		/// </summary>
		private void btnPathMove_Click(object sender, System.EventArgs e)
		{
			//Stop,Line and Arc command are process by group, it need to check group state before these commands are run
			//Recover after error stop
			if (CmyGroup.GroupState() == (uint)AxisState.STA_AX_ERROR_STOP)		
			{
				CmyGroup.GroupResetError();
			}
			if (CmyGroup.GroupState() == (uint)AxisState.STA_AX_READY)
			{
				DialogResult loadResult;
				loadResult = LoadPathDataDialog.ShowDialog();		//Pop up Load Dialog
				if (loadResult != DialogResult.OK)
				{
					return;											//User canceled
				}
				uint errCode = 0;
				//The motion command can be call the command like following
				CmyGroup.PathMove(LoadPathDataDialog.FileName, ref errCode);	
			}
		}
		#endregion

		#region Speed Range
		/// <summary>
		/// After the modal dialog closes, any motion value above its limit is lowered to it, e.g.
		/// VelHigh 8000 with MaxVel 5000 becomes 5000, and the four boxes show the result. Values
		/// are only lowered, never raised, and txbDistance is not refreshed.
		/// </summary>
		private void btnSpeedRange_Click(object sender, System.EventArgs e)
		{
			FormSpeedRange FormSpeedRangeNew = new FormSpeedRange(CmyAxis[SelectedAxis]);
			FormSpeedRangeNew.ShowDialog();
			if (CmyAxis[SelectedAxis].VelHigh > CmyAxis[SelectedAxis].MaxVel)
			{
				CmyAxis[SelectedAxis].VelHigh = CmyAxis[SelectedAxis].MaxVel;
			}
			if (CmyAxis[SelectedAxis].VelLow > CmyAxis[SelectedAxis].MaxVel)
			{
				CmyAxis[SelectedAxis].VelLow = CmyAxis[SelectedAxis].MaxVel;
			}
			if (CmyAxis[SelectedAxis].Acc > CmyAxis[SelectedAxis].MaxAcc)
			{
				CmyAxis[SelectedAxis].Acc = CmyAxis[SelectedAxis].MaxAcc;
			}
			if (CmyAxis[SelectedAxis].Dec > CmyAxis[SelectedAxis].MaxDec)
			{
				CmyAxis[SelectedAxis].Dec = CmyAxis[SelectedAxis].MaxDec;
			}
			txbVelHigh.Text = Convert.ToString(CmyAxis[SelectedAxis].VelHigh);
			txbVelLow.Text = Convert.ToString(CmyAxis[SelectedAxis].VelLow);
			txbAcc.Text = Convert.ToString(CmyAxis[SelectedAxis].Acc);
			txbDec.Text = Convert.ToString(CmyAxis[SelectedAxis].Dec);		
		}

		/// <summary>
		/// Group counterpart: GpVelHigh and GpVelLow are capped at GpMaxVel, GpAcc at GpMaxAcc and
		/// GpDec at GpMaxDec, e.g. GpAcc 50000 with GpMaxAcc 30000 is shown as 30000.
		/// </summary>
		private void btnGpSpeedRange_Click(object sender, System.EventArgs e)
		{
			FormGpSpeedRange FormGpSpeedRangeNew = new FormGpSpeedRange(CmyGroup);
			FormGpSpeedRangeNew.ShowDialog();
			if (CmyGroup.GpVelHigh > CmyGroup.GpMaxVel)
			{
				CmyGroup.GpVelHigh = CmyGroup.GpMaxVel;
			}
			if (CmyGroup.GpVelLow > CmyGroup.GpMaxVel)
			{
				CmyGroup.GpVelLow = CmyGroup.GpMaxVel;
			}
			if (CmyGroup.GpAcc > CmyGroup.GpMaxAcc)
			{
				CmyGroup.GpAcc = CmyGroup.GpMaxAcc;
			}
			if (CmyGroup.GpDec > CmyGroup.GpMaxDec)
			{
				CmyGroup.GpDec = CmyGroup.GpMaxDec;
			}
			txbGpVelHigh.Text = Convert.ToString(CmyGroup.GpVelHigh);
			txbGpVelLow.Text = Convert.ToString(CmyGroup.GpVelLow);
			txbGpAcc.Text = Convert.ToString(CmyGroup.GpAcc);
			txbGpDec.Text = Convert.ToString(CmyGroup.GpDec);
		}
		#endregion

		/// <summary>
		/// Chooses on or off from the cached m_bRALMStatus; this handler neither changes that flag
		/// nor relabels the button.
		/// </summary>
		private void btnRALM_Click(object sender, System.EventArgs e)
		{
			if (CmyAxis[SelectedAxis].m_bRALMStatus == false)
			{
				CmyAxis[SelectedAxis].ResetAlmOutput(true);
			}
			else
			{
				CmyAxis[SelectedAxis].ResetAlmOutput(false);
			}
		}

		/// <summary>
		/// Same toggle for the ERC output, chosen from the cached m_bERCStatus.
		/// </summary>
		private void btnERC_Click(object sender, System.EventArgs e)
		{
			if (CmyAxis[SelectedAxis].m_bERCStatus == false)
			{
				CmyAxis[SelectedAxis].ERCOutput(true);
			}
			else
			{
				CmyAxis[SelectedAxis].ERCOutput(false);
			}
		}
	}

}//namespace EVBENIX

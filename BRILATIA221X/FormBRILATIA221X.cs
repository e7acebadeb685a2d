/*
 * Drives one axis of a motion device reached through a master device and its ring, as a Windows
 * Forms window. Load opens the master, restarts the ring, opens the slave device and its single
 * axis, may apply settings saved in per-device files, and then starts a polling timer. On each
 * tick the timer checks ring status, shows the counters, velocity, state and last error, and
 * repaints a status LED only when its motion I/O bit has changed. Buttons copy text-box values
 * into the axis object, start moves or homing, toggle outputs and open modal setting dialogs. On
 * closing, the form stops any moving axis and saves settings when the axis opened. It then closes
 * the axis, the device, the ring and the master, which is the reverse of the order in which they
 * were opened.
 */
using System;
using System.Windows.Forms;
using Advantech.Motion;
using System.IO;
using System.Reflection;
using AdvRefFunc;
using EVBENIX;
using Form_Dev_Info = EVBENIX.FormEVBENIX.Form_Dev_Info;


namespace BRILATIA221X
{
    public class FormBRILATIA221X : System.Windows.Forms.Form
	{

        private System.Windows.Forms.Timer PositionTimer;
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
		private System.Windows.Forms.Button btnResetCntMulti;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label label87;
	    private System.Windows.Forms.ImageList imageLEDList;
		private System.Windows.Forms.SaveFileDialog SaveSettingDialog;
		private System.Windows.Forms.OpenFileDialog LoadSettingDialog;
		private System.Windows.Forms.TabPage tabAxisOpera;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label labDeviceNum;
		private System.Windows.Forms.TextBox txbCmdVelocity;
		private System.Windows.Forms.StatusBar StaAxisState;
		private System.Windows.Forms.TextBox txbAxisState;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnPulseIOset;
		private System.Windows.Forms.Button btnMotionIO;
		private System.Windows.Forms.Button btnHome;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button btnResetCounter;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txbCommand;
		private System.Windows.Forms.TextBox txbFeedback;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnSVON;
		private System.Windows.Forms.Button btnGoPositive;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnGoNegative;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rdoHoming;
		private System.Windows.Forms.RadioButton rdoContinueMove;
		private System.Windows.Forms.RadioButton rdoPtoPMove;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnSetPara;
		private System.Windows.Forms.Panel palVelocityProfile;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txbJerk;
		private System.Windows.Forms.TextBox txbDec;
		private System.Windows.Forms.TextBox txbAcc;
		private System.Windows.Forms.TextBox txbVelHigh;
		private System.Windows.Forms.TextBox txbVelLow;
		private System.Windows.Forms.TextBox txbDistance;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnSpeedRange;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.TextBox txbAxLastErrCde;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txbAxLastErrMsg;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TabPage tabTools;

		/// <summary>
		/// Master device object, created and opened in Load before anything else. Closing tests its
		/// m_bDeviceInit flag when Load stopped before the axis object was created.
		/// </summary>
		private AdvRefFunc.CDeviceObject CMasDeviceObject = null;
		/// <summary>
		/// Load copies this from BaseClass. It identifies the master whose ring the slave device is
		/// reached through.
		/// </summary>
		private uint MasDeviceNumber; 
		/// <summary>
		/// Ring on the master that Load stops and restarts, that every tick polls for sync status,
		/// and that Closing stops.
		/// </summary>
		private ushort RingNumber;
		private System.Windows.Forms.Button btnReadFromINI;
		private System.Windows.Forms.Button btnWriteToINI;
		private System.Windows.Forms.TabControl tabMainControl;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.OpenFileDialog LoadPathDataDialog;
		/// <summary>
		/// Slave device number read from BaseClass in Load. Its hex form names the label text and
		/// the two settings files.
		/// </summary>
		private uint DeviceNumber;
		/// <summary>
		/// Slave device that owns the axis. Closing closes it after the axis and before the ring
		/// and master.
		/// </summary>
		private AdvRefFunc.CDeviceObject CmyDeviceObject = null;
		/// <summary>
		/// Holds one axis object, created in Load as axis 0 of the slave device. The entry stays
		/// null if Load exits before that point, and Closing checks for this.
		/// </summary>
		private AdvRefFunc.CAxisObject[] CmyAxis = new AdvRefFunc.CAxisObject[1];
		private System.Windows.Forms.PictureBox pboxLED_17;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.PictureBox pboxLED_16;
		private System.Windows.Forms.PictureBox pboxLED_15;
		private System.Windows.Forms.PictureBox pboxLED_14;
		private System.Windows.Forms.PictureBox pboxLED_13;
		private System.Windows.Forms.PictureBox pboxLED_12;
		private System.Windows.Forms.PictureBox pboxLED_11;
		private System.Windows.Forms.PictureBox pboxLED_10;
		private System.Windows.Forms.PictureBox pboxLED_9;
		private System.Windows.Forms.PictureBox pboxLED_8;
		private System.Windows.Forms.PictureBox pboxLED_6;
		private System.Windows.Forms.PictureBox pboxLED_5;
		private System.Windows.Forms.PictureBox pboxLED_4;
		private System.Windows.Forms.PictureBox pboxLED_3;
		private System.Windows.Forms.PictureBox pboxLED_2;
		private System.Windows.Forms.PictureBox pboxLED_1;
		private System.Windows.Forms.PictureBox pboxLED_0;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.PictureBox pboxLED_7;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton rdoSCurve;
		private System.Windows.Forms.RadioButton rdoTCurve;
		private System.Windows.Forms.Button btnRALM;
		private System.Windows.Forms.Button btnERC;
		/// <summary>
		/// Index into CmyAxis used by every button handler and by the timer. Load sets it to 0.
		/// </summary>
		private int SelectedAxis;

		/// <summary>
		/// Status picture boxes indexed by motion I/O bit number, so that bit i drives pboxLED_i.
		/// Load fills the array; the timer reads it.
		/// </summary>
		object[] LedArray = new object[18];
		object[] LineEndArray = new object[3];
		/// <summary>
		/// Bits from the previous tick, used to repaint only the LEDs that changed. It starts all
		/// false, so the first tick repaints only the LEDs whose bits are set.
		/// </summary>
		System.Collections.BitArray LastMotionIOArray = new System.Collections.BitArray(32, false);

        public FormBRILATIA221X()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			// Runs the message loop with this form as the main window.
			Application.Run(new FormBRILATIA221X());
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBRILATIA221X));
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
            this.PositionTimer = new System.Windows.Forms.Timer();
            this.imageLEDList = new System.Windows.Forms.ImageList();
            this.SaveSettingDialog = new System.Windows.Forms.SaveFileDialog();
            this.LoadSettingDialog = new System.Windows.Forms.OpenFileDialog();
            this.LoadPathDataDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabAxisOpera = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labDeviceNum = new System.Windows.Forms.Label();
            this.txbCmdVelocity = new System.Windows.Forms.TextBox();
            this.StaAxisState = new System.Windows.Forms.StatusBar();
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
            this.rdoSCurve = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.rdoTCurve = new System.Windows.Forms.RadioButton();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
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
            this.panel12 = new System.Windows.Forms.Panel();
            this.txbAxLastErrCde = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txbAxLastErrMsg = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txbJerk = new System.Windows.Forms.TextBox();
            this.tabTools = new System.Windows.Forms.TabPage();
            this.btnReadFromINI = new System.Windows.Forms.Button();
            this.btnWriteToINI = new System.Windows.Forms.Button();
            this.tabMainControl = new System.Windows.Forms.TabControl();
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
            this.txbCmdAxis3.Location = new System.Drawing.Point(352, 22);
            this.txbCmdAxis3.Size = new System.Drawing.Size(80, 22);
            this.txbCmdAxis3.Text = "0";
            this.txbFeedBackAxis3.Location = new System.Drawing.Point(352, 46);
            this.txbFeedBackAxis3.Size = new System.Drawing.Size(80, 22);
            this.txbFeedBackAxis3.Text = "0";
            this.txbCmdAxis2.Location = new System.Drawing.Point(264, 22);
            this.txbCmdAxis2.Size = new System.Drawing.Size(80, 22);
            this.txbCmdAxis2.Text = "0";
            this.txbFeedBackAxis2.Location = new System.Drawing.Point(264, 46);
            this.txbFeedBackAxis2.Size = new System.Drawing.Size(80, 22);
            this.txbFeedBackAxis2.Text = "0";
            this.txbCmdAxis1.Location = new System.Drawing.Point(176, 22);
            this.txbCmdAxis1.Size = new System.Drawing.Size(80, 22);
            this.txbCmdAxis1.Text = "0";
            this.txbFeedBackAxis1.Location = new System.Drawing.Point(176, 46);
            this.txbFeedBackAxis1.Size = new System.Drawing.Size(80, 22);
            this.txbFeedBackAxis1.Text = "0";
            this.txbCmdAxis0.Location = new System.Drawing.Point(88, 22);
            this.txbCmdAxis0.Size = new System.Drawing.Size(80, 22);
            this.txbCmdAxis0.Text = "0";
            this.txbFeedBackAxis0.Location = new System.Drawing.Point(88, 46);
            this.txbFeedBackAxis0.Size = new System.Drawing.Size(80, 22);
            this.txbFeedBackAxis0.Text = "0";
            this.label82.Location = new System.Drawing.Point(16, 54);
            this.label82.Size = new System.Drawing.Size(80, 20);
            this.label82.Text = "Feedback:";
            this.label81.Location = new System.Drawing.Point(16, 30);
            this.label81.Size = new System.Drawing.Size(80, 20);
            this.label81.Text = "Command:";
            this.label83.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label83.Location = new System.Drawing.Point(8, 8);
            this.label83.Text = "Position";
            this.label86.Location = new System.Drawing.Point(296, 8);
            this.label86.Size = new System.Drawing.Size(24, 16);
            this.label86.Text = "Z";
            this.label87.Location = new System.Drawing.Point(384, 8);
            this.label87.Size = new System.Drawing.Size(24, 16);
            this.label87.Text = "U";
            this.label85.Location = new System.Drawing.Point(208, 8);
            this.label85.Size = new System.Drawing.Size(24, 16);
            this.label85.Text = "Y";
            this.label84.Location = new System.Drawing.Point(120, 8);
            this.label84.Size = new System.Drawing.Size(24, 16);
            this.label84.Text = "X";
            this.PositionTimer.Tick += new System.EventHandler(this.PositionTimer_Tick);
            this.imageLEDList.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
            this.imageLEDList.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
            this.imageLEDList.ImageSize = new System.Drawing.Size(21, 19);
            this.tabAxisOpera.Controls.Add(this.panel5);
            this.tabAxisOpera.Controls.Add(this.labDeviceNum);
            this.tabAxisOpera.Controls.Add(this.txbCmdVelocity);
            this.tabAxisOpera.Controls.Add(this.StaAxisState);
            this.tabAxisOpera.Controls.Add(this.txbAxisState);
            this.tabAxisOpera.Controls.Add(this.panel4);
            this.tabAxisOpera.Controls.Add(this.panel3);
            this.tabAxisOpera.Controls.Add(this.panel2);
            this.tabAxisOpera.Controls.Add(this.panel1);
            this.tabAxisOpera.Controls.Add(this.btnSetPara);
            this.tabAxisOpera.Controls.Add(this.palVelocityProfile);
            this.tabAxisOpera.Controls.Add(this.panel12);
            this.tabAxisOpera.Controls.Add(this.label21);
            this.tabAxisOpera.Controls.Add(this.label42);
            this.tabAxisOpera.Controls.Add(this.label22);
            this.tabAxisOpera.Controls.Add(this.txbJerk);
            this.tabAxisOpera.Location = new System.Drawing.Point(4, 21);
            this.tabAxisOpera.Size = new System.Drawing.Size(624, 471);
            this.tabAxisOpera.Text = "Single-Axis Operation";
            this.panel5.Location = new System.Drawing.Point(496, 31);
            this.panel5.Size = new System.Drawing.Size(104, 408);
            this.labDeviceNum.Location = new System.Drawing.Point(368, 8);
            this.labDeviceNum.Size = new System.Drawing.Size(168, 24);
            this.txbCmdVelocity.Location = new System.Drawing.Point(376, 360);
            this.txbCmdVelocity.ReadOnly = true;
            this.txbCmdVelocity.Size = new System.Drawing.Size(88, 22);
            this.txbCmdVelocity.Text = "0";
            this.StaAxisState.Location = new System.Drawing.Point(0, 447);
            this.StaAxisState.Size = new System.Drawing.Size(624, 24);
            this.txbAxisState.Location = new System.Drawing.Point(94, 360);
            this.txbAxisState.ReadOnly = true;
            this.txbAxisState.Size = new System.Drawing.Size(144, 22);
            this.txbAxisState.Text = "0";
            this.panel4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel4.Controls.Add(this.btnPulseIOset);
            this.panel4.Controls.Add(this.btnMotionIO);
            this.panel4.Controls.Add(this.btnHome);
            this.panel4.Controls.Add(this.label19);
            this.panel4.Location = new System.Drawing.Point(264, 32);
            this.panel4.Size = new System.Drawing.Size(224, 88);
            this.btnPulseIOset.Location = new System.Drawing.Point(8, 56);
            this.btnPulseIOset.Size = new System.Drawing.Size(88, 24);
            this.btnPulseIOset.Text = "Pulse";
            this.btnPulseIOset.Click += new System.EventHandler(this.btnPulseIOset_Click);
            this.btnMotionIO.Location = new System.Drawing.Point(128, 24);
            this.btnMotionIO.Size = new System.Drawing.Size(88, 24);
            this.btnMotionIO.Text = "Motion IO";
            this.btnMotionIO.Click += new System.EventHandler(this.btnMotionIO_Click);
            this.btnHome.Location = new System.Drawing.Point(8, 24);
            this.btnHome.Size = new System.Drawing.Size(88, 24);
            this.btnHome.Text = "Home";
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            this.label19.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(8, 6);
            this.label19.Text = "Configuration";
            this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel3.Controls.Add(this.btnResetCounter);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.txbCommand);
            this.panel3.Controls.Add(this.txbFeedback);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Location = new System.Drawing.Point(264, 232);
            this.panel3.Size = new System.Drawing.Size(224, 112);
            this.btnResetCounter.Location = new System.Drawing.Point(128, 80);
            this.btnResetCounter.Size = new System.Drawing.Size(88, 24);
            this.btnResetCounter.Text = "Reset Counter";
            this.btnResetCounter.Click += new System.EventHandler(this.btnResetCounter_Click);
            this.label20.Location = new System.Drawing.Point(16, 24);
            this.label20.Size = new System.Drawing.Size(64, 20);
            this.label20.Text = "Command:";
            this.label17.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(8, 4);
            this.label17.Text = "Position";
            this.txbCommand.Location = new System.Drawing.Point(88, 24);
            this.txbCommand.ReadOnly = true;
            this.txbCommand.Size = new System.Drawing.Size(128, 22);
            this.txbCommand.Text = "0";
            this.txbFeedback.Location = new System.Drawing.Point(88, 48);
            this.txbFeedback.ReadOnly = true;
            this.txbFeedback.Size = new System.Drawing.Size(128, 22);
            this.txbFeedback.Text = "0";
            this.label18.Location = new System.Drawing.Point(16, 48);
            this.label18.Size = new System.Drawing.Size(96, 20);
            this.label18.Text = "Feedback:";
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
            this.btnERC.Location = new System.Drawing.Point(152, 64);
            this.btnERC.Size = new System.Drawing.Size(64, 24);
            this.btnERC.Text = "ERC";
            this.btnERC.Click += new System.EventHandler(this.btnERC_Click);
            this.btnRALM.Location = new System.Drawing.Point(80, 64);
            this.btnRALM.Size = new System.Drawing.Size(64, 24);
            this.btnRALM.Text = "RALM";
            this.btnRALM.Click += new System.EventHandler(this.btnRALM_Click);
            this.btnSVON.Location = new System.Drawing.Point(8, 64);
            this.btnSVON.Size = new System.Drawing.Size(64, 24);
            this.btnSVON.Text = "SVON";
            this.btnSVON.Click += new System.EventHandler(this.btnSVON_Click);
            this.btnGoPositive.Location = new System.Drawing.Point(152, 32);
            this.btnGoPositive.Size = new System.Drawing.Size(64, 24);
            this.btnGoPositive.Text = "-->";
            this.btnGoPositive.Click += new System.EventHandler(this.btnGoPositive_Click);
            this.btnStop.Location = new System.Drawing.Point(80, 32);
            this.btnStop.Size = new System.Drawing.Size(64, 24);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.btnGoNegative.Location = new System.Drawing.Point(8, 32);
            this.btnGoNegative.Size = new System.Drawing.Size(64, 24);
            this.btnGoNegative.Text = "<--";
            this.btnGoNegative.Click += new System.EventHandler(this.btnGoNegative_Click);
            this.label10.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(8, 8);
            this.label10.Text = "Move Test";
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.rdoHoming);
            this.panel1.Controls.Add(this.rdoContinueMove);
            this.panel1.Controls.Add(this.rdoPtoPMove);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new System.Drawing.Point(8, 264);
            this.panel1.Size = new System.Drawing.Size(248, 48);
            this.rdoHoming.Location = new System.Drawing.Point(168, 16);
            this.rdoHoming.Size = new System.Drawing.Size(64, 20);
            this.rdoHoming.Text = "Homing";
            this.rdoContinueMove.Checked = true;
            this.rdoContinueMove.Location = new System.Drawing.Point(92, 16);
            this.rdoContinueMove.Text = "Continue";
            this.rdoPtoPMove.Location = new System.Drawing.Point(16, 16);
            this.rdoPtoPMove.Text = "P to P";
            this.label9.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(8, 2);
            this.label9.Size = new System.Drawing.Size(96, 11);
            this.label9.Text = "Operation Mode";
            this.btnSetPara.Location = new System.Drawing.Point(8, 320);
            this.btnSetPara.Size = new System.Drawing.Size(88, 24);
            this.btnSetPara.Text = "Set Parameter";
            this.btnSetPara.Click += new System.EventHandler(this.btnSetPara_Click);
            this.palVelocityProfile.BackColor = System.Drawing.Color.LightSteelBlue;
            this.palVelocityProfile.Controls.Add(this.panel15);
            this.palVelocityProfile.Controls.Add(this.label46);
            this.palVelocityProfile.Controls.Add(this.label47);
            this.palVelocityProfile.Controls.Add(this.label97);
            this.palVelocityProfile.Controls.Add(this.label98);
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
            this.panel15.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel15.Controls.Add(this.rdoSCurve);
            this.panel15.Controls.Add(this.label6);
            this.panel15.Controls.Add(this.rdoTCurve);
            this.panel15.Location = new System.Drawing.Point(4, 169);
            this.panel15.Size = new System.Drawing.Size(139, 48);
            this.rdoSCurve.Location = new System.Drawing.Point(76, 24);
            this.rdoSCurve.Text = "S-curve";
            this.label6.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(8, 6);
            this.label6.Text = "Speed Pattern";
            this.rdoTCurve.Checked = true;
            this.rdoTCurve.Location = new System.Drawing.Point(4, 24);
            this.rdoTCurve.Text = "Trapezia";
            this.label46.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label46.Location = new System.Drawing.Point(224, 138);
            this.label46.Size = new System.Drawing.Size(24, 16);
            this.label46.Text = "2";
            this.label47.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label47.Location = new System.Drawing.Point(224, 112);
            this.label47.Size = new System.Drawing.Size(24, 16);
            this.label47.Text = "2";
            this.label97.Location = new System.Drawing.Point(176, 142);
            this.label97.Size = new System.Drawing.Size(72, 20);
            this.label97.Text = "Unit/sec";
            this.label98.Location = new System.Drawing.Point(176, 112);
            this.label98.Size = new System.Drawing.Size(64, 24);
            this.label98.Text = "Unit/sec";
            this.label14.Location = new System.Drawing.Point(176, 84);
            this.label14.Size = new System.Drawing.Size(48, 20);
            this.label14.Text = "Unit/sec";
            this.label15.Location = new System.Drawing.Point(176, 56);
            this.label15.Size = new System.Drawing.Size(64, 20);
            this.label15.Text = "Unit/sec";
            this.label16.Location = new System.Drawing.Point(176, 29);
            this.label16.Size = new System.Drawing.Size(32, 24);
            this.label16.Text = "Unit";
            this.txbDec.Location = new System.Drawing.Point(64, 132);
            this.txbDec.Text = "50000";
            this.txbAcc.Location = new System.Drawing.Point(64, 105);
            this.txbAcc.Text = "50000";
            this.txbVelHigh.Location = new System.Drawing.Point(64, 78);
            this.txbVelHigh.Text = "8000";
            this.txbVelLow.Location = new System.Drawing.Point(64, 51);
            this.txbVelLow.Text = "2000";
            this.txbDistance.Location = new System.Drawing.Point(64, 24);
            this.txbDistance.Text = "0";
            this.label7.Location = new System.Drawing.Point(8, 139);
            this.label7.Size = new System.Drawing.Size(32, 20);
            this.label7.Text = "Dec.:";
            this.label8.Location = new System.Drawing.Point(8, 112);
            this.label8.Size = new System.Drawing.Size(32, 24);
            this.label8.Text = "Acc.:";
            this.label5.Location = new System.Drawing.Point(8, 84);
            this.label5.Size = new System.Drawing.Size(56, 20);
            this.label5.Text = "VelHigh:";
            this.label4.Location = new System.Drawing.Point(8, 56);
            this.label4.Size = new System.Drawing.Size(56, 20);
            this.label4.Text = "VelLow:";
            this.label3.Location = new System.Drawing.Point(8, 29);
            this.label3.Size = new System.Drawing.Size(56, 24);
            this.label3.Text = "Distance:";
            this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(8, 5);
            this.label2.Size = new System.Drawing.Size(96, 11);
            this.label2.Text = "Velocity Profile";
            this.btnSpeedRange.Location = new System.Drawing.Point(152, 192);
            this.btnSpeedRange.Size = new System.Drawing.Size(88, 24);
            this.btnSpeedRange.Text = "Range";
            this.btnSpeedRange.Click += new System.EventHandler(this.btnSpeedRange_Click);
            this.panel12.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel12.Controls.Add(this.txbAxLastErrCde);
            this.panel12.Controls.Add(this.label23);
            this.panel12.Controls.Add(this.txbAxLastErrMsg);
            this.panel12.Controls.Add(this.label24);
            this.panel12.Controls.Add(this.label30);
            this.panel12.Location = new System.Drawing.Point(8, 392);
            this.panel12.Size = new System.Drawing.Size(456, 48);
            this.txbAxLastErrCde.Location = new System.Drawing.Point(88, 24);
            this.txbAxLastErrCde.ReadOnly = true;
            this.txbAxLastErrCde.Size = new System.Drawing.Size(88, 22);
            this.txbAxLastErrCde.Text = "0";
            this.label23.Location = new System.Drawing.Point(16, 24);
            this.label23.Size = new System.Drawing.Size(120, 20);
            this.label23.Text = "Error Code:";
            this.txbAxLastErrMsg.Location = new System.Drawing.Point(280, 24);
            this.txbAxLastErrMsg.ReadOnly = true;
            this.txbAxLastErrMsg.Size = new System.Drawing.Size(168, 22);
            this.txbAxLastErrMsg.Text = "0";
            this.label24.Location = new System.Drawing.Point(184, 24);
            this.label24.Size = new System.Drawing.Size(96, 20);
            this.label24.Text = "Error Message:";
            this.label30.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label30.Location = new System.Drawing.Point(8, 6);
            this.label30.Text = "Last Error Status";
            this.label21.Location = new System.Drawing.Point(8, 368);
            this.label21.Size = new System.Drawing.Size(104, 20);
            this.label21.Text = "Current State:";
            this.label42.Location = new System.Drawing.Point(264, 373);
            this.label42.Size = new System.Drawing.Size(72, 20);
            this.label42.Text = "(Unit/sec)";
            this.label22.Location = new System.Drawing.Point(264, 357);
            this.label22.Size = new System.Drawing.Size(120, 24);
            this.label22.Text = "Command Velocity:";
            this.txbJerk.Location = new System.Drawing.Point(104, 320);
            this.txbJerk.Text = "0";
            this.tabTools.Controls.Add(this.btnReadFromINI);
            this.tabTools.Controls.Add(this.btnWriteToINI);
            this.tabTools.Location = new System.Drawing.Point(4, 21);
            this.tabTools.Size = new System.Drawing.Size(624, 471);
            this.tabTools.Text = "Tools";
            this.btnReadFromINI.Location = new System.Drawing.Point(24, 104);
            this.btnReadFromINI.Size = new System.Drawing.Size(256, 72);
            this.btnReadFromINI.Text = "Load Config";
            this.btnReadFromINI.Click += new System.EventHandler(this.btnReadFromINI_Click);
            this.btnWriteToINI.Location = new System.Drawing.Point(24, 24);
            this.btnWriteToINI.Size = new System.Drawing.Size(256, 72);
            this.btnWriteToINI.Text = "Save Config";
            this.btnWriteToINI.Click += new System.EventHandler(this.btnWriteToINI_Click);
            this.tabMainControl.Controls.Add(this.tabAxisOpera);
            this.tabMainControl.Controls.Add(this.tabTools);
            this.tabMainControl.SelectedIndex = 0;
            this.tabMainControl.Size = new System.Drawing.Size(632, 496);
            this.pboxLED_17.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_17.Image"));
            this.pboxLED_17.Location = new System.Drawing.Point(64, 352);
            this.pboxLED_17.Size = new System.Drawing.Size(24, 24);
            this.label25.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label25.Location = new System.Drawing.Point(8, 8);
            this.label25.Text = "Status";
            this.pboxLED_16.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_16.Image"));
            this.pboxLED_16.Location = new System.Drawing.Point(64, 332);
            this.pboxLED_16.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_15.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_15.Image"));
            this.pboxLED_15.Location = new System.Drawing.Point(64, 312);
            this.pboxLED_15.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_14.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_14.Image"));
            this.pboxLED_14.Location = new System.Drawing.Point(64, 292);
            this.pboxLED_14.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_13.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_13.Image"));
            this.pboxLED_13.Location = new System.Drawing.Point(64, 272);
            this.pboxLED_13.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_12.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_12.Image"));
            this.pboxLED_12.Location = new System.Drawing.Point(64, 252);
            this.pboxLED_12.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_11.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_11.Image"));
            this.pboxLED_11.Location = new System.Drawing.Point(64, 232);
            this.pboxLED_11.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_10.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_10.Image"));
            this.pboxLED_10.Location = new System.Drawing.Point(64, 212);
            this.pboxLED_10.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_9.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_9.Image"));
            this.pboxLED_9.Location = new System.Drawing.Point(64, 192);
            this.pboxLED_9.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_8.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_8.Image"));
            this.pboxLED_8.Location = new System.Drawing.Point(64, 172);
            this.pboxLED_8.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_6.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_6.Image"));
            this.pboxLED_6.Location = new System.Drawing.Point(64, 152);
            this.pboxLED_6.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_5.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_5.Image"));
            this.pboxLED_5.Location = new System.Drawing.Point(64, 132);
            this.pboxLED_5.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_4.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_4.Image"));
            this.pboxLED_4.Location = new System.Drawing.Point(64, 112);
            this.pboxLED_4.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_3.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_3.Image"));
            this.pboxLED_3.Location = new System.Drawing.Point(64, 92);
            this.pboxLED_3.Size = new System.Drawing.Size(24, 25);
            this.pboxLED_2.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_2.Image"));
            this.pboxLED_2.Location = new System.Drawing.Point(64, 72);
            this.pboxLED_2.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_1.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_1.Image"));
            this.pboxLED_1.Location = new System.Drawing.Point(64, 52);
            this.pboxLED_1.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_0.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_0.Image"));
            this.pboxLED_0.Location = new System.Drawing.Point(64, 32);
            this.pboxLED_0.Size = new System.Drawing.Size(24, 24);
            this.label41.Location = new System.Drawing.Point(8, 192);
            this.label41.Text = "EZ";
            this.label32.Location = new System.Drawing.Point(8, 152);
            this.label32.Text = "EMG";
            this.label28.Location = new System.Drawing.Point(8, 112);
            this.label28.Text = "ORG";
            this.label27.Location = new System.Drawing.Point(8, 72);
            this.label27.Text = "+EL";
            this.label56.Location = new System.Drawing.Point(8, 212);
            this.label56.Text = "CLR";
            this.label88.Location = new System.Drawing.Point(8, 172);
            this.label88.Text = "ERC";
            this.label89.Location = new System.Drawing.Point(8, 132);
            this.label89.Text = "DIR";
            this.label26.Location = new System.Drawing.Point(8, 52);
            this.label26.Text = "ALM";
            this.label78.Location = new System.Drawing.Point(8, 32);
            this.label78.Text = "Ready";
            this.label29.Location = new System.Drawing.Point(8, 92);
            this.label29.Text = "-EL";
            this.label37.Location = new System.Drawing.Point(8, 272);
            this.label37.Text = "INP";
            this.label63.Location = new System.Drawing.Point(8, 232);
            this.label63.Text = "Latch";
            this.label91.Location = new System.Drawing.Point(8, 252);
            this.label91.Text = "SD";
            this.label43.Location = new System.Drawing.Point(8, 352);
            this.label43.Text = "SLMT-";
            this.label34.Location = new System.Drawing.Point(8, 332);
            this.label34.Text = "SLMT+";
            this.label36.Location = new System.Drawing.Point(8, 292);
            this.label36.Text = "SVON";
            this.label92.Location = new System.Drawing.Point(8, 312);
            this.label92.Text = "RALM";
            this.pboxLED_7.Image = (System.Drawing.Image)(resources.GetObject("pboxLED_7.Image"));
            this.pboxLED_7.Location = new System.Drawing.Point(8, 376);
            this.pboxLED_7.Size = new System.Drawing.Size(24, 24);
            this.pboxLED_7.Visible = false;
            this.ClientSize = new System.Drawing.Size(632, 464);
            this.ControlBox = false;
            this.Controls.Add(this.tabMainControl);
            this.Text = "BRILATIA2210";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBRILATIA2210_Closing);
            this.Load += new System.EventHandler(this.FormBRILATIA2210_Load);

        }
#endregion
        /// <summary>
        /// Wires up the status panel and then opens the hardware in a fixed order: master, ring,
        /// slave device, axis, saved settings, servo flag, form fields and timer. Any open failure
        /// queues Close and returns, which leaves later objects unset for Closing to detect.
        /// </summary>
        private void FormBRILATIA2210_Load(object sender, System.EventArgs e)
		{			
			// The status LEDs and their labels are not placed in any container by
			// InitializeComponent, so they are added to panel5 here. Each label sits at the same y
			// position as the LED it names.
			panel5.BackColor = System.Drawing.SystemColors.InactiveBorder;			
			panel5.Controls.Add(pboxLED_17);
			panel5.Controls.Add(label25);
			panel5.Controls.Add(pboxLED_16);
			panel5.Controls.Add(pboxLED_15);
			panel5.Controls.Add(pboxLED_14);
			panel5.Controls.Add(pboxLED_13);
			panel5.Controls.Add(pboxLED_12);
			panel5.Controls.Add(pboxLED_11);
			panel5.Controls.Add(pboxLED_10);
			panel5.Controls.Add(pboxLED_9);
			panel5.Controls.Add(pboxLED_8);
			panel5.Controls.Add(pboxLED_6);
			panel5.Controls.Add(pboxLED_5);
			panel5.Controls.Add(pboxLED_4);
			panel5.Controls.Add(pboxLED_3);
			panel5.Controls.Add(pboxLED_2);
			panel5.Controls.Add(pboxLED_1);
			panel5.Controls.Add(pboxLED_0);
			panel5.Controls.Add(label41);
			panel5.Controls.Add(label32);
			panel5.Controls.Add(label28);
			panel5.Controls.Add(label27);
			panel5.Controls.Add(label56);
			panel5.Controls.Add(label88);
			panel5.Controls.Add(label89);
			panel5.Controls.Add(label26);
			panel5.Controls.Add(label78);
			panel5.Controls.Add(label29);
			panel5.Controls.Add(label37);
			panel5.Controls.Add(label63);
			panel5.Controls.Add(label91);
			panel5.Controls.Add(label43);
			panel5.Controls.Add(label34);
			panel5.Controls.Add(label36);
			panel5.Controls.Add(label92);
			panel5.Controls.Add(pboxLED_7);
	
			// These positions and texts are the same ones InitializeComponent sets; the labels
			// keep them after being moved into panel5.
			label41.Location = new System.Drawing.Point(8, 192);	
			label41.Text = "EZ";	
			label32.Location = new System.Drawing.Point(8, 152);	
			label32.Text = "EMG";	
			label28.Location = new System.Drawing.Point(8, 112);	
			label28.Text = "ORG";	
			label27.Location = new System.Drawing.Point(8, 72);	
			label27.Text = "+EL";
			
			label56.Location = new System.Drawing.Point(8, 212);	
			label56.Text = "CLR";	
			label88.Location = new System.Drawing.Point(8, 172);	
			label88.Text = "ERC";	
			label89.Location = new System.Drawing.Point(8, 132);	
			label89.Text = "DIR";	
			label26.Location = new System.Drawing.Point(8, 52);	
			label26.Text = "ALM";	
			label78.Location = new System.Drawing.Point(8, 32);	
			label78.Text = "Ready";	
			label29.Location = new System.Drawing.Point(8, 92);	
			label29.Text = "-EL";
			
			label37.Location = new System.Drawing.Point(8, 272);	
			label37.Text = "INP";	
			label63.Location = new System.Drawing.Point(8, 232);	
			label63.Text = "Latch";	
			label91.Location = new System.Drawing.Point(8, 252);	
			label91.Text = "SD";	
			label43.Location = new System.Drawing.Point(8, 352);	
			label43.Text = "SLMT-";	
			label34.Location = new System.Drawing.Point(8, 332);	
			label34.Text = "SLMT+";	
			label36.Location = new System.Drawing.Point(8, 292);	
			label36.Text = "SVON";	
			label92.Location = new System.Drawing.Point(8, 312);	
			label92.Text = "RALM";
			
			this.FormBorderStyle = FormBorderStyle.None;			
			// Index i holds pboxLED_i. pboxLED_7 was made invisible in InitializeComponent, so bit
			// 7 is tracked but not shown.
			LedArray[0] = pboxLED_0;
			LedArray[1] = pboxLED_1;
			LedArray[2] = pboxLED_2;
			LedArray[3] = pboxLED_3;
			LedArray[4] = pboxLED_4;
			LedArray[5] = pboxLED_5;
			LedArray[6] = pboxLED_6;		
			LedArray[7] = pboxLED_7;
			LedArray[8] = pboxLED_8;
			LedArray[9] = pboxLED_9;
			LedArray[10] = pboxLED_10;
			LedArray[11] = pboxLED_11;
			LedArray[12] = pboxLED_12;
			LedArray[13] = pboxLED_13;
			LedArray[14] = pboxLED_14;
			LedArray[15] = pboxLED_15;
			LedArray[16] = pboxLED_16;
			LedArray[17] = pboxLED_17;
						
			// The default file name and filters apply only to the Tools tab's Save Config and Load
			// Config buttons. The per-device .dat files use fixed paths.
			SaveSettingDialog.FileName = "AdvMotConf.ini";
			SaveSettingDialog.Filter = "Config files(*.ini)|*.ini";						
			LoadSettingDialog.Filter = "Config files(*.ini)|*.ini";
			LoadPathDataDialog.Filter = "Path files(*.ini)|*.ini";

			RingNumber = BaseClass.m_RingNumber;
			MasDeviceNumber = BaseClass.m_MasDeviceNumber;
			// If the master cannot open, Close is queued with BeginInvoke so that it runs after
			// Load returns. CmyAxis[0] is still null at that point, so Closing takes its short
			// path.
			CMasDeviceObject = new CDeviceObject(MasDeviceNumber);
			if(!CMasDeviceObject.DeviceOpen())
			{
				BeginInvoke(new MethodInvoker(Close));
				return;
			}
			// The ring is stopped before it is started, so the start always begins from a stopped
			// ring. A failed start closes the form with the master still open, and Closing's short
			// path then stops the ring and closes the master.
			CMasDeviceObject.MasOpera_StopRing(RingNumber);
			if(!CMasDeviceObject.MasOpera_StartRing(RingNumber))
			{							 
				BeginInvoke(new MethodInvoker(Close));
				return;
			}
	
			DeviceNumber = BaseClass.m_DeviceNumber;
			// Convert.ToString with base 16 gives lowercase digits, so device 0x1A shows as
			// "Device Number: 0X1a".
			labDeviceNum.Text = "Device Number: 0X" + Convert.ToString(DeviceNumber, 16);

            CmyDeviceObject = new CDeviceObject(DeviceNumber);
            // On failure the master and ring are already open. CmyAxis[0] is still null, so
            // Closing stops the ring and closes only the master.
            if (!CmyDeviceObject.DeviceOpen())
            {
                System.Windows.Forms.MessageBox.Show("Device can't be initialed", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                BeginInvoke(new MethodInvoker(Close));
                return;
            }
                
            CmyAxis[0] = new CAxisObject(CmyDeviceObject, 0);
           
			foreach(CAxisObject axis in CmyAxis)
			{
                // When the axis fails to open, CmyAxis[0] already exists, so Closing takes its
                // full path. The m_bAxisInit check there then skips saving over the settings
                // files.
                if (!axis.AxisOpen())
                {							
                    System.Windows.Forms.MessageBox.Show("Axis can't be initialed", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    BeginInvoke(new MethodInvoker(Close));
                    return;
                }
			}
		 
			// Must run after the axis object exists, because loading writes into CmyAxis. It must
			// also run before UpdateFormInfo, so that the text boxes show any loaded values.
			GetConfigFile();

			uint status = 0;
			// Bit 14 of the motion I/O word is 2^14 = 16384; pboxLED_14 is the LED beside the SVON
			// label. Seeding m_bSevoStatus from the hardware makes the first SVON click toggle
			// from the real servo state.
			Motion.mAcm_AxGetMotionIO(CmyAxis[0].m_AxisHandle, ref status);
			CmyAxis[0].m_bSevoStatus = ((status & ((uint) System.Math.Pow(2, 14))) == (uint) System.Math.Pow(2, 14));
			
			UpdateFormInfo(CmyAxis[0]);
			SelectedAxis = 0;
			// The timer is enabled last, so that no tick runs before the master, device and axis
			// are all open.
			PositionTimer.Enabled = true;
		}

		
		/// <summary>
		/// Copies the axis's stored profile into the text boxes and radio buttons. A Jerk of 0
		/// selects the trapezoid profile and any other value selects the S-curve. A move mode that
		/// matches none of the three leaves the mode radio buttons as they were.
		/// </summary>
		private void UpdateFormInfo(CAxisObject MyAxis)
		{
			txbDistance.Text = Convert.ToString(MyAxis.m_Ptpdistance);
			txbVelLow.Text = Convert.ToString(MyAxis.VelLow);
			txbVelHigh.Text = Convert.ToString(MyAxis.VelHigh);
			txbAcc.Text = Convert.ToString(MyAxis.Acc);
			txbDec.Text = Convert.ToString(MyAxis.Dec);			
			if(MyAxis.Jerk == 0)
			{
				rdoTCurve.Checked = true;
			}			
			else
			{
				rdoSCurve.Checked = true;
			}			
			if(MyAxis.m_moveMode == (int) CAxisObject.MovingMode.PTP)
			{
				rdoPtoPMove.Checked = true;
			}			
			else if(MyAxis.m_moveMode == (int) CAxisObject.MovingMode.CONTINUE)
			{
				rdoContinueMove.Checked = true;
			}		
			else if(MyAxis.m_moveMode == (int) CAxisObject.MovingMode.HOMING)
			{
				rdoHoming.Checked = true;
			}					
		}
		/// <summary>
		/// Parses each box in turn and writes the result straight into the axis. If, say, Acc holds
		/// "abc", VelLow and VelHigh are already applied, while Acc, Dec, Jerk, distance and mode
		/// keep their old values. Distance goes through Convert.ToInt32, so "1.5" also fails.
		/// </summary>
		private void btnSetPara_Click(object sender, System.EventArgs e)
		{
			try
			{		
				CmyAxis[SelectedAxis].VelLow = Convert.ToDouble(txbVelLow.Text);
				CmyAxis[SelectedAxis].VelHigh = Convert.ToDouble(txbVelHigh.Text);
				CmyAxis[SelectedAxis].Acc = Convert.ToDouble(txbAcc.Text);
				CmyAxis[SelectedAxis].Dec = Convert.ToDouble(txbDec.Text);
				
				if(rdoTCurve.Checked)
				{
					// Jerk is stored only as 0 or 1 here; UpdateFormInfo maps it back to the
					// trapezoid or S-curve radio button.
					CmyAxis[SelectedAxis].Jerk = 0;
				}				
				else
				{
					CmyAxis[SelectedAxis].Jerk = 1;
				}
				
				CmyAxis[SelectedAxis].m_Ptpdistance = Convert.ToInt32(txbDistance.Text);
				
				if(rdoPtoPMove.Checked)
				{
					CmyAxis[SelectedAxis].m_moveMode = (int) CAxisObject.MovingMode.PTP;
				}				
				else if(rdoContinueMove.Checked)
				{
					CmyAxis[SelectedAxis].m_moveMode = (int) CAxisObject.MovingMode.CONTINUE;
				}
				else if(rdoHoming.Checked)
				{
					CmyAxis[SelectedAxis].m_moveMode = (int) CAxisObject.MovingMode.HOMING;
				}
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("The format of input value is incorrect", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}			
		}

		
		private void btnSVON_Click(object sender, System.EventArgs e)
		{
			// The branch follows the axis's cached servo flag, not the button text. The text is
			// updated only by this handler, so it shows "SVON" at start even if Load found the
			// servo already on.
			if(CmyAxis[SelectedAxis].m_bSevoStatus == false) 
			{
				CmyAxis[SelectedAxis].ServoON(true);
				btnSVON.Text = "SVOFF";
			}
			else
			{
				CmyAxis[SelectedAxis].ServoON(false);
				btnSVON.Text = "SVON";
			}
		}

		private void btnRALM_Click(object sender, System.EventArgs e)
		{
			// Each click flips the reset-alarm output according to the axis's cached m_bRALMStatus
			// flag.
			if(CmyAxis[SelectedAxis].m_bRALMStatus == false)
			{
				CmyAxis[SelectedAxis].ResetAlmOutput(true);
			}
			else
			{
				CmyAxis[SelectedAxis].ResetAlmOutput(false);
			}
		}

		private void btnERC_Click(object sender, System.EventArgs e)
		{
			// Each click flips the ERC output according to the axis's cached m_bERCStatus flag.
			if(CmyAxis[SelectedAxis].m_bERCStatus == false)
			{
				CmyAxis[SelectedAxis].ERCOutput(true);
			}
			else
			{
				CmyAxis[SelectedAxis].ERCOutput(false);
			}
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// An error stop is reset first, so the Stop call that follows acts on an axis that has
			// left the error state.
			if(CmyAxis[SelectedAxis].GetAxisState() == (int) CAxisObject.AxisState.ERROR_STOP)
			{
				CmyAxis[SelectedAxis].ResetError();
			}
			CmyAxis[SelectedAxis].Stop();
		}

		private void btnGoNegative_Click(object sender, System.EventArgs e)
		{		
			// An error stop is cleared first, and the state is then read again. A move starts only
			// if that second read reports ready, so a click during motion or homing does nothing.
			if(CmyAxis[SelectedAxis].GetAxisState() == (int) CAxisObject.AxisState.ERROR_STOP)
			{
				CmyAxis[SelectedAxis].ResetError();
			}
            if (CmyAxis[SelectedAxis].GetAxisState() != (int)CAxisObject.AxisState.STA_AX_READY)
            {
                return;
            }
            // The radio buttons are read directly here, not the axis's m_moveMode, so the mode
            // shown on screen applies even before Set Parameter is pressed.
            if (rdoPtoPMove.Checked)
			{
				// The stored distance is negated, so a distance of 1000 makes a relative move of
				// -1000.
				CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance * -1);
			}			
			else if(rdoContinueMove.Checked)
			{					
				CmyAxis[SelectedAxis].ContinueMove((int) CAxisObject.MovingDirection.NEG);					
			}
			else if(rdoHoming.Checked)
			{					
				CmyAxis[SelectedAxis].HomeStart((int) CAxisObject.MovingDirection.NEG);					
            }
        }

		private void btnGoPositive_Click(object sender, System.EventArgs e)
		{
            // Same sequence as the negative button: clear any error stop, read the state again,
            // and start only from ready.
            if (CmyAxis[SelectedAxis].GetAxisState() == (int)CAxisObject.AxisState.ERROR_STOP)
            {
                CmyAxis[SelectedAxis].ResetError();
            }
            if (CmyAxis[SelectedAxis].GetAxisState() != (int)CAxisObject.AxisState.STA_AX_READY)
            {
                return;
            }
            if (rdoPtoPMove.Checked)
			{					
				// The stored distance is used as it is, so a distance of 1000 moves +1000 and a
				// negative distance moves backward.
				CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance);
			}			
			else if(rdoContinueMove.Checked)
			{					
				CmyAxis[SelectedAxis].ContinueMove((int) CAxisObject.MovingDirection.POS);					
			}
			else if(rdoHoming.Checked)
			{					
				CmyAxis[SelectedAxis].HomeStart((int) CAxisObject.MovingDirection.POS);					
            }
        }
		
		/// <summary>
		/// Polling runs only while the Single-Axis Operation tab, index 0, is selected. When the
		/// Tools tab is shown, ticks do nothing.
		/// </summary>
		private void PositionTimer_Tick(object sender, System.EventArgs e)
		{
			if(tabMainControl.SelectedIndex == 0)
			{
				ushort MasComStatus;
                MasComStatus = CMasDeviceObject.MasOpera_GetComStatus(RingNumber);
				// Losing sync stops the timer, and only Load enables it. The display then stays
				// frozen with the status bar message.
				if(MasComStatus != (ushort)CDeviceObject.ComStatus.SYNC_STA)
				{
					StaAxisState.Text = "Slave error or Disconnected";
					PositionTimer.Enabled = false;
					return;
				}
				
				txbCommand.Text = Convert.ToString(CmyAxis[SelectedAxis].CommandCounter);
				txbFeedback.Text = Convert.ToString(CmyAxis[SelectedAxis].FeedbackCounter);
				txbCmdVelocity.Text = Convert.ToString(CmyAxis[SelectedAxis].CmdVelocity);
				
				uint AxState = CmyAxis[SelectedAxis].GetAxisState();
				// A state value that matches none of the cases leaves the previous text in place.
				switch(AxState)
				{
				case (int) CAxisObject.AxisState.DISABLE :
					txbAxisState.Text = "Disable";
					break;
				case (int) CAxisObject.AxisState.STA_AX_READY :
					txbAxisState.Text = "Ready";
					break;
				case (int) CAxisObject.AxisState.STOPPING :
					txbAxisState.Text = "Stopping";
					break;
				case (int) CAxisObject.AxisState.ERROR_STOP :
					txbAxisState.Text = "Error Stop";
					break;
				case (int) CAxisObject.AxisState.HOMING :
					txbAxisState.Text = "Homing";
					break;
				case (int) CAxisObject.AxisState.STA_AX_PTP :
					txbAxisState.Text = "Discrete Driving";
					break;
				case (int) CAxisObject.AxisState.STA_AX_CONTI_V :
					txbAxisState.Text = "Continuous Driving";
					break;
				case (int) CAxisObject.AxisState.SYNC_MOVING :
					txbAxisState.Text = "Synchronous Driving";
					break;
				}
				
				// Matches the length of LedArray. Bits 18 to 31 of the status word are ignored.
				const int IoStatusCount = 18;
				uint IOStatus = CmyAxis[SelectedAxis].MotionIOStatus();

				// BitArray(int[]) puts bit 0 of IOStatusWords[0] at index 0. The cast to int keeps
				// the bit pattern, so bit 31 still maps to index 31.
				int [] IOStatusWords = new int[1];
				IOStatusWords[0] = ((int) IOStatus);
				System.Collections.BitArray MotionIOArray =new System.Collections.BitArray(IOStatusWords);
				
				// An LED is repainted only when its bit differs from the last tick. Image 1 is
				// shown for a set bit and image 0 for a cleared bit.
				for(int i=0; i<IoStatusCount; i++)
				{
					if(MotionIOArray[i] != LastMotionIOArray[i])
					{
						if(MotionIOArray[i])
						{
							((PictureBox) LedArray[i]).Image = imageLEDList.Images[1];
						}						
						else
						{
							((PictureBox) LedArray[i]).Image = imageLEDList.Images[0];
						}
					}
				}
				// The new array is kept for comparison on the next tick.
				LastMotionIOArray = MotionIOArray;
				StaAxisState.Text = CmyAxis[SelectedAxis].MotionStatus();
					
				// The error code is shown in lowercase hex without a prefix, so 255 shows as "ff".
				txbAxLastErrCde.Text = Convert.ToString(CmyAxis[SelectedAxis].GetAxLastErrorCode(), 16);			
				// The code is cast to the library's ErrorCode enum to get its name. A value with
				// no matching member prints as a plain number.
				txbAxLastErrMsg.Text = (((Advantech.Motion.ErrorCode) CmyAxis[SelectedAxis].GetAxLastErrorCode())).ToString();
			}
		}

		private void btnResetCounter_Click(object sender, System.EventArgs e)
		{
			// Resets the axis's counters. The next tick shows the new values in txbCommand and
			// txbFeedback.
			CmyAxis[SelectedAxis].ResetCounter();
		}

		private void btnHome_Click(object sender, System.EventArgs e)
		{
		// The dialog receives the live axis object and runs modally. The form's timer keeps
		// ticking during it, because the modal loop still dispatches timer messages.
		FormHomeSetting MyDlg = new FormHomeSetting(CmyAxis[SelectedAxis]);
		MyDlg.ShowDialog();
		}

		private void btnMotionIO_Click(object sender, System.EventArgs e)
		{
		// Opens the motion I/O settings as a modal dialog that receives the live axis object.
		FormMotionIOSetting IOSetting = new FormMotionIOSetting(CmyAxis[SelectedAxis]);
		IOSetting.ShowDialog();
		}

		private void btnPulseIOset_Click(object sender, System.EventArgs e)
		{
		// Opens the pulse I/O settings as a modal dialog that receives the live axis object.
		FormPulseIOSetting IOSetting = new FormPulseIOSetting(CmyAxis[SelectedAxis]);
		IOSetting.ShowDialog();
		}


		/// <summary>
		/// Stops any moving axis, halts polling, saves settings and then closes the hardware.
		/// Resources are released in the reverse of the order Load opened them: axis, device, ring,
		/// master.
		/// </summary>
		private void FormBRILATIA2210_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{	
			// CmyAxis[0] is null when Load closed the form before the axis object was created. In
			// that case only the master and its ring can be open, and nothing is saved.
			if(CmyAxis[0] == null)
			{
				// The master itself may have failed to open, in which case there is no ring to
				// stop.
				if(CMasDeviceObject.m_bDeviceInit)
				{
					CMasDeviceObject.MasOpera_StopRing(RingNumber);
					CMasDeviceObject.DeviceClose();
				}
				return;
			}
			foreach(CAxisObject axis in CmyAxis)
			{
				if(axis.GetAxisState() == (int) CAxisObject.AxisState.ERROR_STOP)
				{
					axis.ResetError();
				}
				// This range test depends on the numeric order of AxisState. Every state from
				// HOMING through STA_AX_CONTI_V inclusive counts as moving and is stopped.
				if(axis.GetAxisState() >= (int) CAxisObject.AxisState.HOMING && axis.GetAxisState() <= (int) CAxisObject.AxisState.STA_AX_CONTI_V)
				{
					axis.Stop();
				}
            }
            // The timer is disabled before the handles are closed, so that no tick reads a closed
            // axis or master.
            PositionTimer.Enabled = false;
            // An axis that failed to open reads all zeros, so it is not saved over the files.
            if (CmyAxis[0].m_bAxisInit)
                SaveConfigFile();
            foreach (CAxisObject axis in CmyAxis)
            {
                axis.AxisClose();
            }
            CmyDeviceObject.DeviceClose();
            CMasDeviceObject.MasOpera_StopRing(RingNumber);
            CMasDeviceObject.DeviceClose();			
		}


		/// <summary>
		/// Fills both configuration objects from the axis and writes them next to this assembly.
		/// The device configuration file is written first. The form-values file is written even if
		/// that fails, because its call is the left operand of the || test. Any exception is shown
		/// as a message instead of being thrown.
		/// </summary>
		private void SaveConfigFile()		
		{
			try
			{
				MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();				
				Form_Dev_Info FormConfig = new Form_Dev_Info();
				
				SaveFromInfo(FormConfig);
				SaveDevInfo(MotDevConfig);
				
				// The folder is taken from the first module of the executing assembly, with a
				// trailing separator added so that file names can be appended.
				string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + Path.DirectorySeparatorChar;
				// Both files sit next to this plug-in DLL and are named after the device number in
				// hex. For device 0x12 they are "F12.dat" for the form values and "12.dat" for the
				// device configuration. GetConfigFile builds the same names, so the two methods
				// must change together.
				string FormConfigFilePath = strDir + "F" + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
				string DevConfigFilePath = strDir + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
					
				// Success holds only the device file result. The form file result is checked on
				// the next line, and a failure of either shows one message.
				bool Success = MotDevConfig.WriteToBinaryFile(DevConfigFilePath);
				if (!FormConfig.WriteToBinaryFile(FormConfigFilePath) || !Success)
					System.Windows.Forms.MessageBox.Show("Failed to save setting.", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);				
			}
		}

		/// <summary>
		/// Reads the two per-device files written by SaveConfigFile and possibly applies them to
		/// the axis. If either file is missing, it returns silently and the axis keeps the values
		/// it opened with.
		/// </summary>
		private void GetConfigFile()
		{
			try
			{
				string strDir = Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + Path.DirectorySeparatorChar;
				string strFormConfig = strDir + "F" + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
				string strDevConfig = strDir + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
																
	 			if (!File.Exists(strFormConfig) || !File.Exists(strDevConfig))
				{
					return;
				}				
	 			Form_Dev_Info FormConfig = new Form_Dev_Info();
	 			// The form file is read before the device file, and both reads happen even if the
	 			// first fails. Success holds the form-file result.
	 			bool Success = FormConfig.ReadFromBinaryFile(strFormConfig);
	 			
	 			MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();
	 			// A file that can't be read applies nothing.
	 			if (!MotDevConfig.ReadFromBinaryFile(strDevConfig) || !Success)
	 			{
	 				System.Windows.Forms.MessageBox.Show("Failed to load setting.", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
	 				return;
	 			}

				// Saved values are applied only when group 0's GpVelHigh or GpAcc is zero. When
				// both are nonzero the files are read but nothing is loaded. Device configuration
				// is applied before the form values.
				if(FormConfig.FormGPInfo(0).GpVelHigh == 0 || FormConfig.FormGPInfo(0).GpAcc == 0)
				{				
					LoadDevInfo(MotDevConfig);
					LoadFromInfo(FormConfig);
				}				
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);				
			}
		}

		
	/// <summary>
	/// Copies each saved hardware setting from the device configuration into the matching axis
	/// property, for each axis index below DevAxesCount. Its field list mirrors SaveDevInfo, so a
	/// setting added to one must be added to the other to survive a save and load.
	/// </summary>
	private void LoadDevInfo(MOT_DEV_CONFIG MotDevConfig)
	{
		for(int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
		{			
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
		}

		/// <summary>
		/// Copies the saved profile, homing and move-mode values into each axis, for each index
		/// below DevAxesCount. It is the inverse of SaveFromInfo, field for field.
		/// </summary>
		private void LoadFromInfo(Form_Dev_Info FormConfig)
		{
			for(int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
			{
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
		}	
	
	
		/// <summary>
		/// Copies each axis's hardware settings into the device configuration object before it is
		/// written. It is the inverse of LoadDevInfo.
		/// </summary>
		private void SaveDevInfo(MOT_DEV_CONFIG MotDevConfig)
		{
			for(int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
			{			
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
		}

		/// <summary>
		/// Copies each axis's profile, homing and move-mode values into the form configuration
		/// object before it is written. It is the inverse of LoadFromInfo.
		/// </summary>
		private void SaveFromInfo(Form_Dev_Info FormConfig)
		{
			for(int i = 0; i < CmyDeviceObject.DevAxesCount; i++)
			{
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
		}
		
		/// <summary>
		/// Saves only the device configuration, not the form values, to a file the user chooses.
		/// The object is filled before the dialog opens, and nothing is written if the dialog is
		/// cancelled.
		/// </summary>
		private void btnWriteToINI_Click(object sender, System.EventArgs e)
		{
			try
			{				
				bool Success;				
				MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();
				SaveDevInfo(MotDevConfig);	
									
				if (SaveSettingDialog.ShowDialog() == DialogResult.OK)
				{					
					Success = MotDevConfig.WriteToBinaryFile(SaveSettingDialog.FileName);
					if (!Success)
					{								
					System.Windows.Forms.MessageBox.Show("Failed to save setting.", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
				}
			}
			catch (Exception)
			{									
				System.Windows.Forms.MessageBox.Show("Failed to save setting.", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);				
			}
		}

		/// <summary>
		/// Loads only the device configuration from a file the user chooses and applies it to the
		/// axis. A failed read applies nothing. The text boxes are then refreshed from the selected
		/// axis.
		/// </summary>
		private void btnReadFromINI_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (LoadSettingDialog.ShowDialog() == DialogResult.OK)
				{
					bool Success;					
					MOT_DEV_CONFIG MotDevConfig = new MOT_DEV_CONFIG();
					Success = MotDevConfig.ReadFromBinaryFile(LoadSettingDialog.FileName);					
					if (!Success)
					{						
													
						System.Windows.Forms.MessageBox.Show("Failed to load setting.", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						return;
					}					
					LoadDevInfo(MotDevConfig);
					UpdateFormInfo(CmyAxis[SelectedAxis]);
				}
				
			}
			catch (Exception)
			{												

				System.Windows.Forms.MessageBox.Show("Failed to load setting.", "BRILATIA2210", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);				
			}
		}

		/// <summary>
		/// After the range dialog closes, any profile value above its new limit is clamped and
		/// shown again. For example, with MaxVel 5000, a VelHigh of 8000 becomes 5000 while a
		/// VelLow of 2000 is unchanged. Distance, jerk and mode are left alone.
		/// </summary>
		private void btnSpeedRange_Click(object sender, System.EventArgs e)
		{
		FormSpeedRange MyDlg = new FormSpeedRange(CmyAxis[SelectedAxis]);
		MyDlg.ShowDialog();
		if(CmyAxis[SelectedAxis].VelHigh > CmyAxis[SelectedAxis].MaxVel)
		{
			CmyAxis[SelectedAxis].VelHigh = CmyAxis[SelectedAxis].MaxVel;
		}
		if(CmyAxis[SelectedAxis].VelLow > CmyAxis[SelectedAxis].MaxVel)
		{
			CmyAxis[SelectedAxis].VelLow = CmyAxis[SelectedAxis].MaxVel;
		}
		if(CmyAxis[SelectedAxis].Acc > CmyAxis[SelectedAxis].MaxAcc)
		{
			CmyAxis[SelectedAxis].Acc = CmyAxis[SelectedAxis].MaxAcc;
		}
		if(CmyAxis[SelectedAxis].Dec > CmyAxis[SelectedAxis].MaxDec)
		{
			CmyAxis[SelectedAxis].Dec = CmyAxis[SelectedAxis].MaxDec;
		}
		txbVelHigh.Text = Convert.ToString(CmyAxis[SelectedAxis].VelHigh);
		txbVelLow.Text = Convert.ToString(CmyAxis[SelectedAxis].VelLow);
		txbAcc.Text = Convert.ToString(CmyAxis[SelectedAxis].Acc);
		txbDec.Text = Convert.ToString(CmyAxis[SelectedAxis].Dec);
		}

	}
}

/*
 * A Windows Forms test panel for a four-axis motion controller, built on the Advantech.Motion
 * library through device, axis and group objects. On load it opens one device and four axes,
 * creates a group object and restores saved settings from two binary files in the assembly's
 * folder. The Single-Axis tab edits the selected axis's velocity profile and runs point-to-point,
 * continuous or homing moves. The Multi-Axes tab builds a group of up to three axes and runs line,
 * arc and path moves. Values pass from the text boxes into the axis and group objects on Set
 * Parameter and back through UpdateFormInfo, while a timer polls counters, states, motion IO and
 * last errors for the visible tab. On close the form stops motion, saves both files, then closes
 * the group, the axes and the device in that order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AdvRefFunc;
using System.IO;
using System.Reflection;

using Advantech.Motion;
using EVBENIX;
using Form_Dev_Info = EVBENIX.FormEVBENIX.Form_Dev_Info;

namespace LibX240
{
    /// <summary>
    /// The form holds the device, the four axis objects and the group object for its whole life.
    /// Handlers index CmyAxis either by SelectedAxis or by the fixed indices 0 to 3, so every
    /// handler depends on the load having created and opened them.
    /// </summary>
    public class FormLibX240 : System.Windows.Forms.Form
    {
        // Declare a private TabControl member variable 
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
        /// Drives PositionTimer_Tick. It is enabled only at the end of a successful load and
        /// disabled in Closing before the axes and device are closed.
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
        /// <summary>
        /// Receives the text from MotionStatus() on each tick while the Single-Axis tab is shown.
        /// </summary>
        private System.Windows.Forms.StatusBar StaAxisState;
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
        /// Image 0 is shown for a cleared motion IO bit and image 1 for a set bit.
        /// </summary>
        private System.Windows.Forms.ImageList imageLEDList;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txbCmdVelocity;
        /// <summary>
        /// The save dialog is used by Save Configuration; the two open dialogs below are used by
        /// Load Configuration and by Path Moving. All three get their filters in the load handler.
        /// </summary>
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
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label labDeviceNum;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TabPage tabTools;
        private System.Windows.Forms.Button btnReadFromINI;
        private System.Windows.Forms.Button btnWriteToINI;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton rdoSCurve;
        private System.Windows.Forms.RadioButton rdoTCurve;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rdoGpSCurve;
        private System.Windows.Forms.RadioButton rdoGpTCurve;
        private System.Windows.Forms.RadioButton rdoPtoPMove;
        /// <summary>
        /// Created and opened in the load handler. Axes are built on it, and its m_DeviceNumber
        /// names the settings files.
        /// </summary>
        private CDeviceObject CmyDeviceObject;
        /// <summary>
        /// Taken from BaseClass.m_DeviceNumber at load and shown in hexadecimal next to the "Device
        /// Number: 0X" label.
        /// </summary>
        private uint DeviceNumber;
        /// <summary>
        /// Index into CmyAxis, kept equal to the combo box's SelectedIndex (0 = X, 1 = Y, 2 = Z, 3
        /// = U). Every single-axis handler reads it.
        /// </summary>
        private int SelectedAxis;
        /// <summary>
        /// Axes 0 to 3, in the same order as the combo box items and the X/Y/Z/U position read-outs
        /// on the Multi-Axes tab.
        /// </summary>
        private CAxisObject[] CmyAxis = new CAxisObject[4];
        /// <summary>
        /// Indexed by motion IO bit number, with 18 slots for bits 0 to 17. Only the slots with an
        /// LED picture box are filled, and the timer skips the null ones.
        /// </summary>
        private object[] LedArray = new object[18];
        /// <summary>
        /// Stays null until every axis has opened. Closing uses that null to tell a failed load
        /// from a normal one.
        /// </summary>
        private CGroupObject CmyGroup;
        /// <summary>
        /// Holds the three line-end text boxes so that loops can move values between them and
        /// CmyGroup.LineEndArray by index.
        /// </summary>
        private object[] LineEndArray = new object[3];
        /// <summary>
        /// The motion IO bits from the previous tick, all false at start. An LED image is changed
        /// only when its bit differs from this snapshot.
        /// </summary>
        private BitArray LastMotionIOArray = new BitArray(32, false);

        /// <summary>
        /// Builds only the controls. Opening the device waits for the Load event, so a hardware
        /// failure is reported after the window exists and can close it.
        /// </summary>
        public FormLibX240()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		static void Main() 
		{
			// Runs the message loop and returns only when the form has closed.
			Application.Run(new FormLibX240());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // Defers entirely to the base class.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLibX240));
            this.tabMainControl = new System.Windows.Forms.TabControl();
            this.tabAxisOpera = new System.Windows.Forms.TabPage();
            this.label96 = new System.Windows.Forms.Label();
            this.labDeviceNum = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txbCmdVelocity = new System.Windows.Forms.TextBox();
            this.StaAxisState = new System.Windows.Forms.StatusBar();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.pboxLED_16 = new System.Windows.Forms.PictureBox();
            this.pboxLED_17 = new System.Windows.Forms.PictureBox();
            this.pboxLED_3 = new System.Windows.Forms.PictureBox();
            this.pboxLED_6 = new System.Windows.Forms.PictureBox();
            this.pboxLED_9 = new System.Windows.Forms.PictureBox();
            this.pboxLED_13 = new System.Windows.Forms.PictureBox();
            this.pboxLED_14 = new System.Windows.Forms.PictureBox();
            this.pboxLED_1 = new System.Windows.Forms.PictureBox();
            this.pboxLED_2 = new System.Windows.Forms.PictureBox();
            this.pboxLED_4 = new System.Windows.Forms.PictureBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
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
            this.panel16 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.rdoSCurve = new System.Windows.Forms.RadioButton();
            this.rdoTCurve = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSpeedRange = new System.Windows.Forms.Button();
            this.txbDistance = new System.Windows.Forms.TextBox();
            this.txbVelLow = new System.Windows.Forms.TextBox();
            this.txbVelHigh = new System.Windows.Forms.TextBox();
            this.txbAcc = new System.Windows.Forms.TextBox();
            this.txbDec = new System.Windows.Forms.TextBox();
            this.CboSelectedAxis = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.txbAxLastErrCde = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txbAxLastErrMsg = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tabGroupOpera = new System.Windows.Forms.TabPage();
            this.panel14 = new System.Windows.Forms.Panel();
            this.rdoGpRelative = new System.Windows.Forms.RadioButton();
            this.RdoGpAbsolute = new System.Windows.Forms.RadioButton();
            this.label39 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.txbErrAxis = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txbGpLastErrCde = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txbGpLastErrMsg = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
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
            this.panel15 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.rdoGpSCurve = new System.Windows.Forms.RadioButton();
            this.rdoGpTCurve = new System.Windows.Forms.RadioButton();
            this.label50 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.btnGpSpeedRange = new System.Windows.Forms.Button();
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
            this.panel8 = new System.Windows.Forms.Panel();
            this.tbxLineEnd3 = new System.Windows.Forms.TextBox();
            this.tbxLineEnd2 = new System.Windows.Forms.TextBox();
            this.tbxLineEnd1 = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tbxArcEnd2 = new System.Windows.Forms.TextBox();
            this.tbxArcEnd1 = new System.Windows.Forms.TextBox();
            this.tbxArcCenter2 = new System.Windows.Forms.TextBox();
            this.tbxArcCenter1 = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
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
            // 
            // tabMainControl
            // 
            this.tabMainControl.Controls.Add(this.tabAxisOpera);
            this.tabMainControl.Controls.Add(this.tabGroupOpera);
            this.tabMainControl.Controls.Add(this.tabTools);
            this.tabMainControl.SelectedIndex = 0;
            this.tabMainControl.Size = new System.Drawing.Size(632, 496);
            // 
            // tabAxisOpera
            // 
            this.tabAxisOpera.Controls.Add(this.label96);
            this.tabAxisOpera.Controls.Add(this.labDeviceNum);
            this.tabAxisOpera.Controls.Add(this.label40);
            this.tabAxisOpera.Controls.Add(this.txbCmdVelocity);
            this.tabAxisOpera.Controls.Add(this.StaAxisState);
            this.tabAxisOpera.Controls.Add(this.panel5);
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
            this.tabAxisOpera.Location = new System.Drawing.Point(4, 21);
            this.tabAxisOpera.Size = new System.Drawing.Size(624, 471);
            this.tabAxisOpera.Text = "Single-Axis Operation";
            // 
            // label96
            // 
            this.label96.Location = new System.Drawing.Point(472, 368);
            this.label96.Size = new System.Drawing.Size(80, 20);
            this.label96.Text = "Unit/sec";
            // 
            // labDeviceNum
            // 
            this.labDeviceNum.Location = new System.Drawing.Point(480, 8);
            this.labDeviceNum.Size = new System.Drawing.Size(88, 24);
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(365, 8);
            this.label40.Size = new System.Drawing.Size(152, 20);
            this.label40.Text = "Device Number: 0X";
            // 
            // txbCmdVelocity
            // 
            this.txbCmdVelocity.Location = new System.Drawing.Point(376, 360);
            this.txbCmdVelocity.ReadOnly = true;
            this.txbCmdVelocity.Size = new System.Drawing.Size(88, 22);
            this.txbCmdVelocity.Text = "0";
            // 
            // StaAxisState
            // 
            this.StaAxisState.Location = new System.Drawing.Point(0, 447);
            this.StaAxisState.Size = new System.Drawing.Size(624, 24);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel5.Controls.Add(this.label25);
            this.panel5.Controls.Add(this.pboxLED_16);
            this.panel5.Controls.Add(this.pboxLED_17);
            this.panel5.Controls.Add(this.pboxLED_3);
            this.panel5.Controls.Add(this.pboxLED_6);
            this.panel5.Controls.Add(this.pboxLED_9);
            this.panel5.Controls.Add(this.pboxLED_13);
            this.panel5.Controls.Add(this.pboxLED_14);
            this.panel5.Controls.Add(this.pboxLED_1);
            this.panel5.Controls.Add(this.pboxLED_2);
            this.panel5.Controls.Add(this.pboxLED_4);
            this.panel5.Controls.Add(this.label43);
            this.panel5.Controls.Add(this.label34);
            this.panel5.Controls.Add(this.label36);
            this.panel5.Controls.Add(this.label37);
            this.panel5.Controls.Add(this.label41);
            this.panel5.Controls.Add(this.label32);
            this.panel5.Controls.Add(this.label28);
            this.panel5.Controls.Add(this.label29);
            this.panel5.Controls.Add(this.label27);
            this.panel5.Controls.Add(this.label26);
            this.panel5.Location = new System.Drawing.Point(472, 32);
            this.panel5.Size = new System.Drawing.Size(104, 312);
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
            this.pboxLED_16.Location = new System.Drawing.Point(64, 232);
            this.pboxLED_16.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_17
            // 
            this.pboxLED_17.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_17.Image")));
            this.pboxLED_17.Location = new System.Drawing.Point(64, 256);
            this.pboxLED_17.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_3
            // 
            this.pboxLED_3.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_3.Image")));
            this.pboxLED_3.Location = new System.Drawing.Point(64, 88);
            this.pboxLED_3.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_6
            // 
            this.pboxLED_6.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_6.Image")));
            this.pboxLED_6.Location = new System.Drawing.Point(64, 136);
            this.pboxLED_6.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_9
            // 
            this.pboxLED_9.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_9.Image")));
            this.pboxLED_9.Location = new System.Drawing.Point(64, 160);
            this.pboxLED_9.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_13
            // 
            this.pboxLED_13.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_13.Image")));
            this.pboxLED_13.Location = new System.Drawing.Point(64, 184);
            this.pboxLED_13.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_14
            // 
            this.pboxLED_14.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_14.Image")));
            this.pboxLED_14.Location = new System.Drawing.Point(64, 208);
            this.pboxLED_14.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_1
            // 
            this.pboxLED_1.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_1.Image")));
            this.pboxLED_1.Location = new System.Drawing.Point(64, 40);
            this.pboxLED_1.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_2
            // 
            this.pboxLED_2.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_2.Image")));
            this.pboxLED_2.Location = new System.Drawing.Point(64, 64);
            this.pboxLED_2.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxLED_4
            // 
            this.pboxLED_4.Image = ((System.Drawing.Image)(resources.GetObject("pboxLED_4.Image")));
            this.pboxLED_4.Location = new System.Drawing.Point(64, 112);
            this.pboxLED_4.Size = new System.Drawing.Size(24, 24);
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 256);
            this.label43.Text = "SLMT-";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(8, 232);
            this.label34.Text = "SLMT+";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(8, 208);
            this.label36.Text = "SVON";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(8, 184);
            this.label37.Text = "INP";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(8, 160);
            this.label41.Text = "EZ";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(8, 136);
            this.label32.Text = "EMG";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(8, 112);
            this.label28.Text = "ORG";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 88);
            this.label29.Text = "-EL";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 64);
            this.label27.Text = "+EL";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 40);
            this.label26.Text = "ALM";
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
            this.panel4.Size = new System.Drawing.Size(200, 88);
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
            this.btnMotionIO.Location = new System.Drawing.Point(104, 24);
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
            this.panel3.Size = new System.Drawing.Size(200, 112);
            // 
            // btnResetCounter
            // 
            this.btnResetCounter.Location = new System.Drawing.Point(104, 80);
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
            this.txbCommand.Text = "0";
            // 
            // txbFeedback
            // 
            this.txbFeedback.Location = new System.Drawing.Point(88, 48);
            this.txbFeedback.ReadOnly = true;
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
            this.panel2.Controls.Add(this.btnSVON);
            this.panel2.Controls.Add(this.btnGoPositive);
            this.panel2.Controls.Add(this.btnStop);
            this.panel2.Controls.Add(this.btnGoNegative);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Location = new System.Drawing.Point(264, 128);
            this.panel2.Size = new System.Drawing.Size(200, 96);
            // 
            // btnSVON
            // 
            this.btnSVON.Location = new System.Drawing.Point(8, 64);
            this.btnSVON.Size = new System.Drawing.Size(88, 24);
            this.btnSVON.Text = "SVON";
            this.btnSVON.Click += new System.EventHandler(this.btnSVON_Click);
            // 
            // btnGoPositive
            // 
            this.btnGoPositive.Location = new System.Drawing.Point(104, 32);
            this.btnGoPositive.Size = new System.Drawing.Size(88, 24);
            this.btnGoPositive.Text = "-->";
            this.btnGoPositive.Click += new System.EventHandler(this.btnGoPositive_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(104, 64);
            this.btnStop.Size = new System.Drawing.Size(88, 24);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnGoNegative
            // 
            this.btnGoNegative.Location = new System.Drawing.Point(8, 32);
            this.btnGoNegative.Size = new System.Drawing.Size(88, 24);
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
            this.rdoHoming.Location = new System.Drawing.Point(168, 20);
            this.rdoHoming.Size = new System.Drawing.Size(64, 20);
            this.rdoHoming.Text = "Homing";
            // 
            // rdoContinueMove
            // 
            this.rdoContinueMove.Checked = true;
            this.rdoContinueMove.Location = new System.Drawing.Point(92, 20);
            this.rdoContinueMove.Text = "Continue";
            // 
            // rdoPtoPMove
            // 
            this.rdoPtoPMove.Location = new System.Drawing.Point(16, 20);
            this.rdoPtoPMove.Text = "P to P";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(8, 2);
            this.label9.Size = new System.Drawing.Size(128, 22);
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
            this.palVelocityProfile.Controls.Add(this.panel16);
            this.palVelocityProfile.Controls.Add(this.label2);
            this.palVelocityProfile.Controls.Add(this.label12);
            this.palVelocityProfile.Controls.Add(this.label13);
            this.palVelocityProfile.Controls.Add(this.label97);
            this.palVelocityProfile.Controls.Add(this.label98);
            this.palVelocityProfile.Controls.Add(this.label14);
            this.palVelocityProfile.Controls.Add(this.label15);
            this.palVelocityProfile.Controls.Add(this.label16);
            this.palVelocityProfile.Controls.Add(this.label7);
            this.palVelocityProfile.Controls.Add(this.label8);
            this.palVelocityProfile.Controls.Add(this.label5);
            this.palVelocityProfile.Controls.Add(this.label4);
            this.palVelocityProfile.Controls.Add(this.label3);
            this.palVelocityProfile.Controls.Add(this.btnSpeedRange);
            this.palVelocityProfile.Controls.Add(this.txbDistance);
            this.palVelocityProfile.Controls.Add(this.txbVelLow);
            this.palVelocityProfile.Controls.Add(this.txbVelHigh);
            this.palVelocityProfile.Controls.Add(this.txbAcc);
            this.palVelocityProfile.Controls.Add(this.txbDec);
            this.palVelocityProfile.Location = new System.Drawing.Point(8, 32);
            this.palVelocityProfile.Size = new System.Drawing.Size(248, 224);
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel16.Controls.Add(this.label11);
            this.panel16.Controls.Add(this.rdoSCurve);
            this.panel16.Controls.Add(this.rdoTCurve);
            this.panel16.Location = new System.Drawing.Point(8, 168);
            this.panel16.Size = new System.Drawing.Size(139, 48);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(8, 6);
            this.label11.Text = "Speed Pattern";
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
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(8, 5);
            this.label2.Size = new System.Drawing.Size(120, 19);
            this.label2.Text = "Velocity Profile";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(224, 136);
            this.label12.Size = new System.Drawing.Size(24, 16);
            this.label12.Text = "2";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label13.Location = new System.Drawing.Point(224, 112);
            this.label13.Size = new System.Drawing.Size(24, 16);
            this.label13.Text = "2";
            // 
            // label97
            // 
            this.label97.Location = new System.Drawing.Point(176, 140);
            this.label97.Size = new System.Drawing.Size(72, 20);
            this.label97.Text = "Unit/sec";
            // 
            // label98
            // 
            this.label98.Location = new System.Drawing.Point(176, 112);
            this.label98.Size = new System.Drawing.Size(64, 24);
            this.label98.Text = "Unit/sec";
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
            // btnSpeedRange
            // 
            this.btnSpeedRange.Location = new System.Drawing.Point(152, 192);
            this.btnSpeedRange.Size = new System.Drawing.Size(88, 24);
            this.btnSpeedRange.Text = "Range";
            this.btnSpeedRange.Click += new System.EventHandler(this.btnSpeedRange_Click);
            // 
            // txbDistance
            // 
            this.txbDistance.Location = new System.Drawing.Point(64, 24);
            this.txbDistance.Text = "0";
            // 
            // txbVelLow
            // 
            this.txbVelLow.Location = new System.Drawing.Point(64, 51);
            this.txbVelLow.Text = "2000";
            // 
            // txbVelHigh
            // 
            this.txbVelHigh.Location = new System.Drawing.Point(64, 78);
            this.txbVelHigh.Text = "8000";
            // 
            // txbAcc
            // 
            this.txbAcc.Location = new System.Drawing.Point(64, 105);
            this.txbAcc.Text = "50000";
            // 
            // txbDec
            // 
            this.txbDec.Location = new System.Drawing.Point(64, 132);
            this.txbDec.Text = "50000";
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
            this.panel12.Controls.Add(this.label23);
            this.panel12.Controls.Add(this.txbAxLastErrMsg);
            this.panel12.Controls.Add(this.label24);
            this.panel12.Controls.Add(this.label30);
            this.panel12.Location = new System.Drawing.Point(8, 392);
            this.panel12.Size = new System.Drawing.Size(456, 48);
            // 
            // txbAxLastErrCde
            // 
            this.txbAxLastErrCde.Location = new System.Drawing.Point(88, 24);
            this.txbAxLastErrCde.ReadOnly = true;
            this.txbAxLastErrCde.Size = new System.Drawing.Size(88, 22);
            this.txbAxLastErrCde.Text = "0";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(16, 24);
            this.label23.Size = new System.Drawing.Size(120, 20);
            this.label23.Text = "Error Code:";
            // 
            // txbAxLastErrMsg
            // 
            this.txbAxLastErrMsg.Location = new System.Drawing.Point(280, 24);
            this.txbAxLastErrMsg.ReadOnly = true;
            this.txbAxLastErrMsg.Size = new System.Drawing.Size(168, 22);
            this.txbAxLastErrMsg.Text = "0";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(184, 24);
            this.label24.Size = new System.Drawing.Size(96, 20);
            this.label24.Text = "Error Message:";
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label30.Location = new System.Drawing.Point(8, 6);
            this.label30.Size = new System.Drawing.Size(200, 26);
            this.label30.Text = "Last Error Status";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 368);
            this.label21.Size = new System.Drawing.Size(104, 20);
            this.label21.Text = "Current State:";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(264, 368);
            this.label22.Size = new System.Drawing.Size(120, 24);
            this.label22.Text = "Command Velocity:";
            // 
            // tabGroupOpera
            // 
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
            this.tabGroupOpera.Size = new System.Drawing.Size(624, 471);
            this.tabGroupOpera.Text = "Multi-Axes Operation";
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
            this.label39.Size = new System.Drawing.Size(112, 20);
            this.label39.Text = "Movement Mode";
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel13.Controls.Add(this.txbErrAxis);
            this.panel13.Controls.Add(this.label38);
            this.panel13.Controls.Add(this.txbGpLastErrCde);
            this.panel13.Controls.Add(this.label31);
            this.panel13.Controls.Add(this.txbGpLastErrMsg);
            this.panel13.Controls.Add(this.label33);
            this.panel13.Controls.Add(this.label35);
            this.panel13.Location = new System.Drawing.Point(8, 392);
            this.panel13.Size = new System.Drawing.Size(456, 56);
            // 
            // txbErrAxis
            // 
            this.txbErrAxis.Location = new System.Drawing.Point(200, 6);
            this.txbErrAxis.ReadOnly = true;
            this.txbErrAxis.Size = new System.Drawing.Size(64, 22);
            this.txbErrAxis.Text = "0";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(128, 8);
            this.label38.Size = new System.Drawing.Size(88, 20);
            this.label38.Text = "Axis Name:";
            // 
            // txbGpLastErrCde
            // 
            this.txbGpLastErrCde.Location = new System.Drawing.Point(88, 32);
            this.txbGpLastErrCde.ReadOnly = true;
            this.txbGpLastErrCde.Size = new System.Drawing.Size(88, 22);
            this.txbGpLastErrCde.Text = "0";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(16, 32);
            this.label31.Size = new System.Drawing.Size(120, 20);
            this.label31.Text = "Error Code:";
            // 
            // txbGpLastErrMsg
            // 
            this.txbGpLastErrMsg.Location = new System.Drawing.Point(280, 32);
            this.txbGpLastErrMsg.ReadOnly = true;
            this.txbGpLastErrMsg.Size = new System.Drawing.Size(168, 22);
            this.txbGpLastErrMsg.Text = "0";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(184, 32);
            this.label33.Size = new System.Drawing.Size(96, 20);
            this.label33.Text = "Error Message:";
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label35.Location = new System.Drawing.Point(8, 6);
            this.label35.Size = new System.Drawing.Size(144, 20);
            this.label35.Text = "Last Error Status";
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
            this.label80.Size = new System.Drawing.Size(96, 16);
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
            this.label79.Location = new System.Drawing.Point(5, 8);
            this.label79.Size = new System.Drawing.Size(96, 24);
            this.label79.Text = "Arc Direction";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel6.Controls.Add(this.panel15);
            this.panel6.Controls.Add(this.label50);
            this.panel6.Controls.Add(this.label46);
            this.panel6.Controls.Add(this.label47);
            this.panel6.Controls.Add(this.label63);
            this.panel6.Controls.Add(this.label78);
            this.panel6.Controls.Add(this.btnGpSpeedRange);
            this.panel6.Controls.Add(this.label48);
            this.panel6.Controls.Add(this.label49);
            this.panel6.Controls.Add(this.txbGpDec);
            this.panel6.Controls.Add(this.txbGpAcc);
            this.panel6.Controls.Add(this.txbGpVelHigh);
            this.panel6.Controls.Add(this.txbGpVelLow);
            this.panel6.Controls.Add(this.label52);
            this.panel6.Controls.Add(this.label53);
            this.panel6.Controls.Add(this.label54);
            this.panel6.Controls.Add(this.label55);
            this.panel6.Location = new System.Drawing.Point(8, 26);
            this.panel6.Size = new System.Drawing.Size(248, 200);
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel15.Controls.Add(this.label6);
            this.panel15.Controls.Add(this.rdoGpSCurve);
            this.panel15.Controls.Add(this.rdoGpTCurve);
            this.panel15.Location = new System.Drawing.Point(6, 144);
            this.panel15.Size = new System.Drawing.Size(139, 48);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(8, 6);
            this.label6.Text = "Speed Pattern";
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
            // label50
            // 
            this.label50.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label50.Location = new System.Drawing.Point(8, 8);
            this.label50.Size = new System.Drawing.Size(104, 16);
            this.label50.Text = "Velocity Profile";
            // 
            // label46
            // 
            this.label46.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label46.Location = new System.Drawing.Point(224, 110);
            this.label46.Size = new System.Drawing.Size(24, 16);
            this.label46.Text = "2";
            // 
            // label47
            // 
            this.label47.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label47.Location = new System.Drawing.Point(224, 86);
            this.label47.Size = new System.Drawing.Size(24, 16);
            this.label47.Text = "2";
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(176, 112);
            this.label63.Size = new System.Drawing.Size(72, 20);
            this.label63.Text = "Unit/sec";
            // 
            // label78
            // 
            this.label78.Location = new System.Drawing.Point(176, 88);
            this.label78.Size = new System.Drawing.Size(64, 24);
            this.label78.Text = "Unit/sec";
            // 
            // btnGpSpeedRange
            // 
            this.btnGpSpeedRange.Location = new System.Drawing.Point(148, 169);
            this.btnGpSpeedRange.Size = new System.Drawing.Size(96, 24);
            this.btnGpSpeedRange.Text = "Range";
            this.btnGpSpeedRange.Click += new System.EventHandler(this.btnGpSpeedRange_Click);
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
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel8.Controls.Add(this.tbxLineEnd3);
            this.panel8.Controls.Add(this.tbxLineEnd2);
            this.panel8.Controls.Add(this.tbxLineEnd1);
            this.panel8.Controls.Add(this.label60);
            this.panel8.Controls.Add(this.label61);
            this.panel8.Controls.Add(this.label62);
            this.panel8.Controls.Add(this.label65);
            this.panel8.Controls.Add(this.label66);
            this.panel8.Controls.Add(this.label67);
            this.panel8.Controls.Add(this.label57);
            this.panel8.Controls.Add(this.label58);
            this.panel8.Controls.Add(this.label59);
            this.panel8.Controls.Add(this.label68);
            this.panel8.Location = new System.Drawing.Point(264, 26);
            this.panel8.Size = new System.Drawing.Size(152, 136);
            // 
            // tbxLineEnd3
            // 
            this.tbxLineEnd3.Location = new System.Drawing.Point(48, 104);
            this.tbxLineEnd3.Size = new System.Drawing.Size(56, 22);
            this.tbxLineEnd3.Text = "8000";
            // 
            // tbxLineEnd2
            // 
            this.tbxLineEnd2.Location = new System.Drawing.Point(48, 64);
            this.tbxLineEnd2.Size = new System.Drawing.Size(56, 22);
            this.tbxLineEnd2.Text = "8000";
            // 
            // tbxLineEnd1
            // 
            this.tbxLineEnd1.Location = new System.Drawing.Point(48, 24);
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
            this.label65.Location = new System.Drawing.Point(8, 104);
            this.label65.Size = new System.Drawing.Size(30, 32);
            this.label65.Text = "3rd Axis:";
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(8, 64);
            this.label66.Size = new System.Drawing.Size(48, 32);
            this.label66.Text = "2nd Axis:";
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(8, 24);
            this.label67.Size = new System.Drawing.Size(40, 36);
            this.label67.Text = "1st Axis:";
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(112, 112);
            this.label57.Size = new System.Drawing.Size(72, 20);
            this.label57.Text = "Unit";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(112, 72);
            this.label58.Size = new System.Drawing.Size(64, 24);
            this.label58.Text = "Unit";
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(112, 32);
            this.label59.Size = new System.Drawing.Size(48, 20);
            this.label59.Text = "Unit";
            // 
            // label68
            // 
            this.label68.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label68.Location = new System.Drawing.Point(8, 8);
            this.label68.Size = new System.Drawing.Size(112, 16);
            this.label68.Text = "Line End";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel9.Controls.Add(this.tbxArcEnd2);
            this.panel9.Controls.Add(this.tbxArcEnd1);
            this.panel9.Controls.Add(this.tbxArcCenter2);
            this.panel9.Controls.Add(this.tbxArcCenter1);
            this.panel9.Controls.Add(this.label72);
            this.panel9.Controls.Add(this.label70);
            this.panel9.Controls.Add(this.label71);
            this.panel9.Controls.Add(this.label73);
            this.panel9.Controls.Add(this.label74);
            this.panel9.Controls.Add(this.label75);
            this.panel9.Controls.Add(this.label76);
            this.panel9.Controls.Add(this.label77);
            this.panel9.Controls.Add(this.label69);
            this.panel9.Location = new System.Drawing.Point(424, 26);
            this.panel9.Size = new System.Drawing.Size(152, 136);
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
            // label69
            // 
            this.label69.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label69.Location = new System.Drawing.Point(8, 8);
            this.label69.Size = new System.Drawing.Size(128, 16);
            this.label69.Text = "Arc Center/End";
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
            this.txbGroupState.Location = new System.Drawing.Point(96, 360);
            this.txbGroupState.ReadOnly = true;
            this.txbGroupState.Size = new System.Drawing.Size(160, 22);
            this.txbGroupState.Text = "0";
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(16, 368);
            this.label64.Size = new System.Drawing.Size(88, 20);
            this.label64.Text = "Group State:";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel7.Location = new System.Drawing.Point(8, 280);
            this.panel7.Size = new System.Drawing.Size(568, 72);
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
            this.tabTools.Size = new System.Drawing.Size(624, 471);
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
            // FormLibX240
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ClientSize = new System.Drawing.Size(632, 464);
            this.ControlBox = false;
            this.Controls.Add(this.tabMainControl);
            this.Text = "ADAM5240";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormLibX240_Closing);
            this.Load += new System.EventHandler(this.FormADAM5240_Load);

        }
        #endregion

        #region Forms.Events
        // When form is loaded, build the position panel, open the device and axes and load the saved settings
        private void FormADAM5240_Load(object sender, System.EventArgs e)
        {
            //============================================================================
            //== All controls position is initialized by the following code
            this.panel7.Controls.Add(this.btnResetCntMulti);
            // These additions, together with the one just above, put the multi-axis position
            // read-outs and the Reset Counter button into panel7. InitializeComponent creates
            // these controls but never gives them a parent, so without these lines they would not
            // appear on the Multi-Axes tab.
            this.panel7.Controls.Add(this.txbCmdAxis3);
            this.panel7.Controls.Add(this.txbFeedBackAxis3);
            this.panel7.Controls.Add(this.txbCmdAxis2);
            this.panel7.Controls.Add(this.txbFeedBackAxis2);
            this.panel7.Controls.Add(this.txbCmdAxis1);
            this.panel7.Controls.Add(this.txbFeedBackAxis1);
            this.panel7.Controls.Add(this.txbCmdAxis0);
            this.panel7.Controls.Add(this.txbFeedBackAxis0);
            this.panel7.Controls.Add(this.label82);
            this.panel7.Controls.Add(this.label81);
            this.panel7.Controls.Add(this.label83);
            this.panel7.Controls.Add(this.label86);
            this.panel7.Controls.Add(this.label87);
            this.panel7.Controls.Add(this.label85);
            this.panel7.Controls.Add(this.label84);

            //===============================================================================
            //== Array of LED 
            LedArray[1] = pboxLED_1;
            // Each slot number is the motion IO bit that its LED mirrors. Slots 0, 5, 7, 8, 10 to
            // 12 and 15 stay null.
            LedArray[2] = pboxLED_2;
            LedArray[3] = pboxLED_3;
            LedArray[4] = pboxLED_4;
            LedArray[6] = pboxLED_6;
            LedArray[9] = pboxLED_9;
            LedArray[13] = pboxLED_13;
            LedArray[14] = pboxLED_14;
            LedArray[16] = pboxLED_16;
            LedArray[17] = pboxLED_17;

            // Slot order (1st, 2nd, 3rd axis) matches the index order of CmyGroup.LineEndArray
            // used by UpdateFormInfo, btnLine_Click and btnSetParaMulti_Click.
            LineEndArray[0] = tbxLineEnd1;
            LineEndArray[1] = tbxLineEnd2;
            LineEndArray[2] = tbxLineEnd3;

            // Only sets the default name and the filters. The files are still written and read
            // through the binary-file methods.
            this.SaveSettingDialog.FileName = "AdvMotConf.ini";
            this.SaveSettingDialog.Filter = "Config files(*.ini)|*.ini";
            this.LoadSettingDialog.Filter = "Config files(*.ini)|*.ini";
            this.LoadPathDataDialog.Filter = "Path files(*.ini)|*.ini";
            //=================================================================================
            //== Initialize Device and Axes Object
            DeviceNumber = BaseClass.m_DeviceNumber;

            // Convert.ToString with base 16 writes hex digits with no prefix, so device number 18
            // is shown as "12" after the label's "0X".
            this.labDeviceNum.Text = Convert.ToString(DeviceNumber, 16);

            // Create new device object
            CmyDeviceObject = new CDeviceObject(DeviceNumber);
            // On failure the form closes before any axis is created. CmyAxis[0] is still null, so
            // Closing returns without touching the device.
            if (!CmyDeviceObject.DeviceOpen())
            {
                MessageBox.Show("Device can't be initialed", "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }

            // Create new axes object
            CmyAxis[0] = new CAxisObject(CmyDeviceObject, 0);
            CmyAxis[1] = new CAxisObject(CmyDeviceObject, 1);
            CmyAxis[2] = new CAxisObject(CmyDeviceObject, 2);
            CmyAxis[3] = new CAxisObject(CmyDeviceObject, 3);
            // All four axis objects exist before any of them is opened. When one fails, every slot
            // is filled but CmyGroup is still null, which sends Closing down its early-exit path.
            foreach (CAxisObject Axis in CmyAxis)
            {
                if (!Axis.AxisOpen())
                {
                    MessageBox.Show("Axis can't be initialed", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.Close();
                    return;
                }
            }
            //==================================================================================================
            //== To create a new group object include: group open, add axis, get velocity range...
            CmyGroup = new CGroupObject();
            // Runs after CmyGroup exists because LoadFromInfo writes into the group. If either
            // file is missing, the axes and group keep their defaults.
            GetConfigFile();

            // Get Servo Status from the first axis
            uint MotionIO = 0;
            // Get Motion IO from first axis
            Motion.mAcm_AxGetMotionIO(CmyAxis[0].m_AxisHandle, ref MotionIO);
            // Math.Pow(2, k) cast to uint is the single-bit mask 1 << k, so this tests only the
            // servo-on bit. For example, with k = 3 the mask is 8, and MotionIO 0x0C gives 0x0C &
            // 8 == 8, so the flag becomes true.
            CmyAxis[0].m_bSevoStatus = ((MotionIO & ((uint)Math.Pow(2, (int)EnumMotionIO.MIO_SVON))) == (uint)Math.Pow(2, (int)EnumMotionIO.MIO_SVON));

            // Update UI info
            UpdateFormInfo(CmyAxis[0]);
            //Initial SelectedAxisID
            SelectedAxis = 0x00;
            // To show the first item of combo box
            CboSelectedAxis.SelectedIndex = SelectedAxis;
            //Enable Timer to update axis status
            this.PositionTimer.Enabled = true;
        }

        /// <summary>
        /// Copies the given axis's profile and modes, plus all group values, from the objects into
        /// the controls. It reads the objects and never the hardware, so it shows only what was
        /// last stored by Set Parameter, the range dialogs or a loaded file.
        /// </summary>
        private void UpdateFormInfo(CAxisObject MyAxis)
        {
            txbDistance.Text = Convert.ToString(MyAxis.m_Ptpdistance);
            txbVelLow.Text = Convert.ToString(MyAxis.VelLow);
            txbVelHigh.Text = Convert.ToString(MyAxis.VelHigh);
            txbAcc.Text = Convert.ToString(MyAxis.Acc);
            txbDec.Text = Convert.ToString(MyAxis.Dec);

            // Jerk 0 means the trapezoid profile and any other value means S-curve. This matches
            // btnSetPara_Click, which stores 0 or 1.
            if (MyAxis.Jerk == 0)
                rdoTCurve.Checked = true;
            else
                rdoSCurve.Checked = true;

            // A move mode outside the three known values leaves the radio buttons as they were.
            switch (MyAxis.m_moveMode)
            {
                case (int)EnumMoveMode.MODE_PTP:
                    rdoPtoPMove.Checked = true;
                    break;
                case (int)EnumMoveMode.MODE_CONTINUE:
                    rdoContinueMove.Checked = true;
                    break;
                case (int)EnumMoveMode.MODE_HOME:
                    rdoHoming.Checked = true;
                    break;
            }

            // The group fields are rewritten on every call, including each axis change in the
            // combo box. Group text edits not yet stored by Set Parameter are replaced by the
            // group object's values.
            txbGpVelHigh.Text = CmyGroup.GpVelHigh.ToString();
            txbGpVelLow.Text = CmyGroup.GpVelLow.ToString();
            txbGpAcc.Text = CmyGroup.GpAcc.ToString();
            txbGpDec.Text = CmyGroup.GpDec.ToString();

            if (0 == CmyGroup.GpJerk)
                rdoGpTCurve.Checked = true;
            else
                rdoGpSCurve.Checked = true;

            tbxArcCenter1.Text = CmyGroup.CenterArray[0].ToString();
            tbxArcCenter2.Text = CmyGroup.CenterArray[1].ToString();
            tbxArcEnd1.Text = CmyGroup.EndArray[0].ToString();
            tbxArcEnd2.Text = CmyGroup.EndArray[1].ToString();
            if (0 == CmyGroup.ArcDirection)
                rdoCW.Checked = true;
            else
                rdoCCW.Checked = true;

            // Movement mode 0 means relative and anything else means absolute, the same encoding
            // btnSetParaMulti_Click writes.
            if (0 == CmyGroup.m_GpMoveMentMode)
                rdoGpRelative.Checked = true;
            else
                RdoGpAbsolute.Checked = true;

            // Fills the line-end text boxes from the group, one per coordinate index.
            for (int Counter = 0; Counter < (int)EnumAxID.NUMBER_OF_COORDINATE; Counter++)
            {
                ((TextBox)LineEndArray[Counter]).Text = CmyGroup.LineEndArray[Counter].ToString();
            }
        }

        /// <summary>
        /// Parses the text boxes into the selected axis object only; no motion starts here. The Go
        /// buttons later read m_Ptpdistance from the object, so a new distance takes effect only
        /// after this button is pressed.
        /// </summary>
        private void btnSetPara_Click(object sender, EventArgs e)
        {
            try
            {
                // Assignments run in order. If Acc fails to parse, VelLow and VelHigh already hold
                // their new values and the later fields keep their old ones.
                CmyAxis[SelectedAxis].VelLow = Convert.ToDouble(txbVelLow.Text);
                CmyAxis[SelectedAxis].VelHigh = Convert.ToDouble(txbVelHigh.Text);
                CmyAxis[SelectedAxis].Acc = Convert.ToDouble(txbAcc.Text);
                CmyAxis[SelectedAxis].Dec = Convert.ToDouble(txbDec.Text);
                if (rdoTCurve.Checked)
                    CmyAxis[SelectedAxis].Jerk = 0;
                else
                    CmyAxis[SelectedAxis].Jerk = 1;
                // The distance is parsed as Int32, so "12.5" raises a format error and reaches the
                // catch, while velocity and acceleration accept decimals.
                CmyAxis[SelectedAxis].m_Ptpdistance = Convert.ToInt32(txbDistance.Text);

                // The move mode stored here is what gets saved to file. The Go buttons themselves
                // test the radio buttons directly.
                if (rdoPtoPMove.Checked)
                    CmyAxis[SelectedAxis].m_moveMode = (int)EnumMoveMode.MODE_PTP;
                else if (rdoContinueMove.Checked)
                    CmyAxis[SelectedAxis].m_moveMode = (int)EnumMoveMode.MODE_CONTINUE;
                else if (rdoHoming.Checked)
                    CmyAxis[SelectedAxis].m_moveMode = (int)EnumMoveMode.MODE_HOME;
            }
            catch (Exception ex)
            {
                // Any exception in the block, including a conversion overflow, ends up at this
                // same message.
                MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Chooses on or off from the cached m_bSevoStatus, which is read from the hardware at load
        /// and whenever the axis selection changes. The button caption changes only here.
        /// </summary>
        private void btnSVON_Click(object sender, System.EventArgs e)
        {
            if (!CmyAxis[SelectedAxis].m_bSevoStatus)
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

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            // An axis in error stop is reset first so that the following Stop call acts on a
            // cleared axis.
            if ((int)EnumAxisState.STA_AX_ERROR_STOP == CmyAxis[SelectedAxis].GetAxisState())
                CmyAxis[SelectedAxis].ResetError();
            CmyAxis[SelectedAxis].Stop();
        }

        /// <summary>
        /// Clears an error stop, then starts a move in the negative direction only if the axis
        /// reports Ready afterwards. In any other state the click is ignored without a message.
        /// </summary>
        private void btnGoNegative_Click(object sender, System.EventArgs e)
        {
            if ((int)EnumAxisState.STA_AX_ERROR_STOP == CmyAxis[SelectedAxis].GetAxisState())
                CmyAxis[SelectedAxis].ResetError();

            if ((int)EnumAxisState.STA_AX_READY != CmyAxis[SelectedAxis].GetAxisState())
                return;

            // The stored distance is negated here, so with m_Ptpdistance = 500 the call is
            // RelativeMove(-500). Continue and Homing take a direction value instead of a
            // distance.
            if (rdoPtoPMove.Checked)
                CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance * -1);
            else if (rdoContinueMove.Checked)
                CmyAxis[SelectedAxis].ContinueMove((int)EnumDir.DIR_NEGTIVE);
            else if (rdoHoming.Checked)
                CmyAxis[SelectedAxis].HomeStart((int)EnumDir.DIR_NEGTIVE);
        }

        /// <summary>
        /// Mirrors btnGoNegative_Click with the positive direction. In point-to-point mode the
        /// stored distance is passed unchanged.
        /// </summary>
        private void btnGoPositive_Click(object sender, System.EventArgs e)
        {
            if ((int)EnumAxisState.STA_AX_ERROR_STOP == CmyAxis[SelectedAxis].GetAxisState())
                CmyAxis[SelectedAxis].ResetError();

            if ((int)EnumAxisState.STA_AX_READY != CmyAxis[SelectedAxis].GetAxisState())
                return;

            if (rdoPtoPMove.Checked)
                CmyAxis[SelectedAxis].RelativeMove(CmyAxis[SelectedAxis].m_Ptpdistance);
            else if (rdoContinueMove.Checked)
                CmyAxis[SelectedAxis].ContinueMove((int)EnumDir.DIR_POSTIVE);
            else if (rdoHoming.Checked)
                CmyAxis[SelectedAxis].HomeStart((int)EnumDir.DIR_POSTIVE);
        }

        /// <summary>
        /// Polls only for the visible tab: index 0 refreshes the selected axis and index 1
        /// refreshes all four axes and the group. The Tools tab polls nothing.
        /// </summary>
        private void PositionTimer_Tick(object sender, System.EventArgs e)
        {
            BitArray CurrentState;
            uint AxisState, MotionIO, GpState, LastErr;
            int[] intarray;

            // Counters and velocity come from the axis object's properties each tick. The text
            // boxes are read-only and serve only as display.
            if (0 == tabMainControl.SelectedIndex)
            {
                txbCommand.Text = Convert.ToString(CmyAxis[SelectedAxis].CommandCounter);
                txbFeedback.Text = Convert.ToString(CmyAxis[SelectedAxis].FeedbackCounter);

                // Axis virtual speed updata
                txbCmdVelocity.Text = Convert.ToString(CmyAxis[SelectedAxis].CmdVelocity);

                // Get axis status, via dis. operation method
                AxisState = CmyAxis[SelectedAxis].GetAxisState();

                // A state value not listed in these cases leaves the previous text in place.
                switch ((EnumAxisState)AxisState)
                {
                    case EnumAxisState.STA_AX_DISABLE:
                        txbAxisState.Text = "Disable";
                        break;
                    case EnumAxisState.STA_AX_READY:
                        txbAxisState.Text = "Ready";
                        break;
                    case EnumAxisState.STA_AX_STOPPING:
                        txbAxisState.Text = "Stopping";
                        break;
                    case EnumAxisState.STA_AX_ERROR_STOP:
                        txbAxisState.Text = "Error Stop";
                        break;
                    case EnumAxisState.STA_AX_HOMING:
                        txbAxisState.Text = "Homing";
                        break;
                    case EnumAxisState.STA_AX_DISCRETE_MOVING:
                        txbAxisState.Text = "Discrete Driving";
                        break;
                    case EnumAxisState.STA_AX_CONTINUOUS_MOVING:
                        txbAxisState.Text = "Continuous Driving";
                        break;
                    case EnumAxisState.STA_AX_SYNC_MOVING:
                        txbAxisState.Text = "Synchronous Driving";
                        break;
                }

                // Axis motion IO
                MotionIO = CmyAxis[SelectedAxis].MotionIOStatus();

                // Wraps the 32-bit IO word in a BitArray, where bit i of the int becomes element
                // i. For example, MotionIO 0x6 sets elements 1 and 2.
                intarray = new Int32[1];
                intarray[0] = (int)MotionIO;
                CurrentState = new BitArray(intarray);
                for (int Counter = 0; Counter < 18; Counter++)
                {
                    if (null == LedArray[Counter])
                        continue;
                    // Only changed bits swap their image. On the first tick every set bit differs
                    // from the all-false snapshot and is drawn.
                    if (CurrentState[Counter] != LastMotionIOArray[Counter])
                    {
                        if (CurrentState[Counter])
                            ((PictureBox)LedArray[Counter]).Image = imageLEDList.Images[1];
                        else
                            ((PictureBox)LedArray[Counter]).Image = imageLEDList.Images[0];

                    }
                }
                // Keeps the whole current snapshot, so each following tick compares against this
                // one.
                LastMotionIOArray = CurrentState;

                StaAxisState.Text = CmyAxis[SelectedAxis].MotionStatus();

                // Update axis error message
                txbAxLastErrCde.Text = Convert.ToString((long)CmyAxis[SelectedAxis].GetAxLastErrorCode(), 16);
                // The code is shown in hex without a prefix, so 255 appears as "ff". The message
                // is the ErrorCode enum name, or the bare number when no member matches.
                txbAxLastErrMsg.Text = ((ErrorCode)CmyAxis[SelectedAxis].GetAxLastErrorCode()).ToString();
            }
            else if (tabMainControl.SelectedIndex == 1)
            {
                // The Multi-Axes tab always shows all four axes, whatever the group holds.
                txbCmdAxis0.Text = Convert.ToString(CmyAxis[0].CommandCounter);
                txbFeedBackAxis0.Text = Convert.ToString(CmyAxis[0].FeedbackCounter);

                txbCmdAxis1.Text = Convert.ToString(CmyAxis[1].CommandCounter);
                txbFeedBackAxis1.Text = Convert.ToString(CmyAxis[1].FeedbackCounter);

                txbCmdAxis2.Text = Convert.ToString(CmyAxis[2].CommandCounter);
                txbFeedBackAxis2.Text = Convert.ToString(CmyAxis[2].FeedbackCounter);

                txbCmdAxis3.Text = Convert.ToString(CmyAxis[3].CommandCounter);
                txbFeedBackAxis3.Text = Convert.ToString(CmyAxis[3].FeedbackCounter);

                // Get Group status
                GpState = CmyGroup.GroupState();

                // Group states outside these cases leave the previous text.
                switch ((EnumMotState)GpState)
                {
                    case EnumMotState.STA_Disable:
                        txbGroupState.Text = "Disable";
                        break;
                    case EnumMotState.STA_Ready:
                        txbGroupState.Text = "Ready";
                        break;
                    case EnumMotState.STA_Stopping:
                        txbGroupState.Text = "Stopping";
                        break;
                    case EnumMotState.STA_Error_Stop:
                        txbGroupState.Text = "Error Stop";
                        break;
                    case EnumMotState.STA_GroupMotion:
                        txbGroupState.Text = "Group Driving";
                        break;
                    case EnumMotState.STA_AxisMotion:
                        txbGroupState.Text = "Axis Motion";
                        break;
                }

                // Get group Last Error
                LastErr = 0x000;
                // Reports the first axis, in index order, whose last error code is non-zero. If
                // axes 1 and 3 both hold errors, only axis 1 is shown.
                for (int Counter = 0; Counter < CmyDeviceObject.DevAxesCount; Counter++)
                {
                    LastErr = CmyAxis[Counter].GetAxLastErrorCode();
                    if (0x000 != LastErr)
                    {
                        txbErrAxis.Text = ((AxID)Counter).ToString();
                        txbGpLastErrCde.Text = Convert.ToString((long)LastErr, 16);
                        txbGpLastErrMsg.Text = ((ErrorCode)LastErr).ToString();
                        break;
                    }
                }
                // Initial group error
                if (0x000 == LastErr)
                {
                    // With no axis error the panel returns to fixed defaults, naming the X axis
                    // with code 0.
                    txbErrAxis.Text = "X-Axis";
                    txbGpLastErrCde.Text = "0";
                    txbGpLastErrMsg.Text = ((ErrorCode)0).ToString();
                }
            }
        }

        /// <summary>
        /// Resets only the selected axis's counters. The position text boxes change on the next
        /// tick.
        /// </summary>
        private void btnResetCounter_Click(object sender, System.EventArgs e)
        {
            CmyAxis[SelectedAxis].ResetCounter();
        }

        /// <summary>
        /// The home dialog receives the axis object itself, so its edits apply to that axis
        /// directly. ShowDialog blocks until the dialog is closed.
        /// </summary>
        private void btnHome_Click(object sender, System.EventArgs e)
        {
            FormHomeSetting Dlg = new FormHomeSetting(CmyAxis[SelectedAxis]);
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Same pattern as the home dialog, for the motion IO settings of the selected axis.
        /// </summary>
        private void btnMotionIO_Click(object sender, System.EventArgs e)
        {
            FormMotionIOSetting Dlg = new FormMotionIOSetting(CmyAxis[SelectedAxis]);
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Same pattern again, for the pulse settings of the selected axis.
        /// </summary>
        private void btnPulseIOset_Click(object sender, System.EventArgs e)
        {
            FormPulseIOSetting Dlg = new FormPulseIOSetting(CmyAxis[SelectedAxis]);
            Dlg.ShowDialog();

        }

        // Occurs immediately before the form is closed
        private void FormLibX240_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Detects a load that stopped early. CmyAxis[0] is null only when the device failed to
            // open, and CmyGroup is null when an axis failed to open.
            if ((null == CmyGroup) || (null == CmyAxis[0]))
            {
                // After an axis fails, the device and the axes before it are open: they are
                // closed, and nothing is saved.
                if (null != CmyAxis[0])
                {
                    foreach (CAxisObject MyAxis in CmyAxis)
                        MyAxis.AxisClose();
                    CmyDeviceObject.DeviceClose();
                }
                return;
            }
            // The group is handled only when it holds more than one axis. It is reset out of error
            // stop first, so that a group still in motion can then be stopped.
            if (CmyGroup.AxisCount > 1)
            {
                if (CmyGroup.GroupState() == (uint)EnumMotState.STA_Error_Stop)
                    CmyGroup.GroupResetError();
                if (CmyGroup.GroupState() == (uint)EnumMotState.STA_GroupMotion)
                    CmyGroup.GroupStop();
            }

            foreach (CAxisObject MyAxis in CmyAxis)
            {
                if ((int)EnumAxisState.STA_AX_ERROR_STOP == MyAxis.GetAxisState())
                    MyAxis.ResetError();
                // Stops any axis whose state lies between homing and continuous moving in the
                // EnumAxisState numbering. This range test relies on those members being numbered
                // in that order.
                if ((MyAxis.GetAxisState() >= (int)EnumAxisState.STA_AX_HOMING) && (MyAxis.GetAxisState() <= (int)EnumAxisState.STA_AX_CONTINUOUS_MOVING))
                    MyAxis.Stop();
            }
            // The timer is stopped before anything is closed so that a later tick cannot poll
            // closed axes.
            this.PositionTimer.Enabled = false;
            // Saving comes before GroupClose and AxisClose because SaveDevInfo and SaveFromInfo
            // read their values from those objects.
            SaveConfigFile();
            CmyGroup.GroupClose();
            foreach (CAxisObject MyAxis in CmyAxis)
                MyAxis.AxisClose();
            CmyDeviceObject.DeviceClose();
        }
        #endregion

        #region Config.Functions
        /// <summary>
        /// Writes two files per device. One holds the hardware configuration and the other holds
        /// the form-level values; both are written to the folder of the executing assembly.
        /// </summary>
        private void SaveConfigFile()
        {
            try
            {
                MOT_DEV_CONFIG MotConf = new MOT_DEV_CONFIG();
                Form_Dev_Info FormConf = new Form_Dev_Info();
                string FilePath, FileName, FormFileName;

                SaveFromInfo(FormConf);
                SaveDevInfo(MotConf);
                // Settings files live in the folder of this plug-in DLL, not in the current
                // directory.
                FilePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + System.IO.Path.DirectorySeparatorChar;
                // File names are the device number in uppercase hex. Device 26 gives "F1A.dat" for
                // the form values and "1A.dat" for the device configuration.
                FormFileName = FilePath + "F" + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
                FileName = FilePath + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
                // Saving to binary file
                bool bt_save = MotConf.WriteToBinaryFile(FileName);
                // The device file is written first, and its result kept, before this test runs.
                // Both writes are therefore attempted even when the form file fails, and one
                // message covers either failure.
                if (!FormConf.WriteToBinaryFile(FormFileName) || !bt_save)
                    MessageBox.Show("Failed to save setting.", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                // Exceptions from building the path or from writing are shown as their own message
                // text, unlike the other handlers' fixed wording.
                MessageBox.Show(ex.Message, "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Restores both files saved by SaveConfigFile, using the same path and name rules. It is
        /// called only during load.
        /// </summary>
        private void GetConfigFile()
        {
            try
            {
                MOT_DEV_CONFIG MotConf = new MOT_DEV_CONFIG();
                Form_Dev_Info FormConf = new Form_Dev_Info();
                string FilePath, FileName, FormFileName;

                FilePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + System.IO.Path.DirectorySeparatorChar;
                FormFileName = FilePath + "F" + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
                FileName = FilePath + String.Format("{0:X}", CmyDeviceObject.m_DeviceNumber) + ".dat";
                // Both files must exist. If either is missing the load ends with no message, which
                // is also the first-run case.
                if ((File.Exists(FormFileName) == false) || (File.Exists(FileName) == false))
                    return;

                // Both files are read before either is applied. If a read fails, nothing is
                // applied and no axis or group value changes.
                if (!FormConf.ReadFromBinaryFile(FormFileName) || !MotConf.ReadFromBinaryFile(FileName))
                {
                    MessageBox.Show("Failed to load setting.", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Device values are applied before form values. Each writes a different set of
                // axis and group properties.
                LoadDevInfo(MotConf);
                LoadFromInfo(FormConf);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        // Load device configuration into the axes and group
        private void LoadDevInfo(MOT_DEV_CONFIG MotDevConfig)
        {
            // Axes information loading
            for (int Counter = 0; Counter < CmyDeviceObject.DevAxesCount; Counter++)
            {
                // Copies each hardware setting from the file's per-axis record into the axis
                // object. Only the first DevAxesCount axes are touched.
                CmyAxis[Counter].AlmEnable = MotDevConfig.MotAxConfig(Counter).AlmEnable;
                CmyAxis[Counter].AlmLogic = MotDevConfig.MotAxConfig(Counter).AlmLogic;
                CmyAxis[Counter].ElLogic = MotDevConfig.MotAxConfig(Counter).ElLogic;
                CmyAxis[Counter].ElReact = MotDevConfig.MotAxConfig(Counter).ElReact;
                CmyAxis[Counter].EzLogic = MotDevConfig.MotAxConfig(Counter).EzLogic;
                CmyAxis[Counter].InpEnable = MotDevConfig.MotAxConfig(Counter).InpEnable;
                CmyAxis[Counter].InpLogic = MotDevConfig.MotAxConfig(Counter).InpLogic;
                CmyAxis[Counter].MaxAcc = MotDevConfig.MotAxConfig(Counter).MaxAcc;
                CmyAxis[Counter].MaxDec = MotDevConfig.MotAxConfig(Counter).MaxDec;
                CmyAxis[Counter].MaxVel = MotDevConfig.MotAxConfig(Counter).MaxVel;
                CmyAxis[Counter].OrgLogic = MotDevConfig.MotAxConfig(Counter).OrgLogic;
                CmyAxis[Counter].PulseInMode = MotDevConfig.MotAxConfig(Counter).PlsInMde;
                CmyAxis[Counter].PulseOutMode = MotDevConfig.MotAxConfig(Counter).PlsOutMde;
                CmyAxis[Counter].PulsePerUnit = MotDevConfig.MotAxConfig(Counter).PlsPerUnit;
                CmyAxis[Counter].SwMelEnable = MotDevConfig.MotAxConfig(Counter).SwMelEnable;
                CmyAxis[Counter].SwMelValue = MotDevConfig.MotAxConfig(Counter).SwMelValue;
                CmyAxis[Counter].SwPelEnable = MotDevConfig.MotAxConfig(Counter).SwPelEnable;
                CmyAxis[Counter].SwPelValue = MotDevConfig.MotAxConfig(Counter).SwPelValue;
            }
            // Group---information loading
            CmyGroup.GpMaxVel = MotDevConfig.MotGpConfig(0).MaxVel;
            // Group limits always come from group record 0, together with the MaxVel line just
            // above.
            CmyGroup.GpMaxAcc = MotDevConfig.MotGpConfig(0).MaxAcc;
            CmyGroup.GpMaxDec = MotDevConfig.MotGpConfig(0).MaxDec;
        }

        // Load form data into the axes and group
        private void LoadFromInfo(Form_Dev_Info FormConfig)
        {
            // Axis---information loading
            for (int Counter = 0; Counter < CmyDeviceObject.DevAxesCount; Counter++)
            {
                // Restores the per-axis profile, the move mode and the home settings. The Jerk
                // value is restored as stored, and UpdateFormInfo maps 0 to trapezoid and anything
                // else to S-curve.
                CmyAxis[Counter].m_Ptpdistance = FormConfig.FormAxInfo(Counter).Ptpdistance;
                CmyAxis[Counter].VelLow = FormConfig.FormAxInfo(Counter).VelLow;
                CmyAxis[Counter].VelHigh = FormConfig.FormAxInfo(Counter).VelHigh;
                CmyAxis[Counter].Acc = FormConfig.FormAxInfo(Counter).Acc;
                CmyAxis[Counter].Dec = FormConfig.FormAxInfo(Counter).Dec;
                CmyAxis[Counter].Jerk = FormConfig.FormAxInfo(Counter).Jerk;
                CmyAxis[Counter].HomeMode = FormConfig.FormAxInfo(Counter).homeMode;
                CmyAxis[Counter].m_moveMode = FormConfig.FormAxInfo(Counter).moveMode;
                CmyAxis[Counter].m_HomeSwitchMode = FormConfig.FormAxInfo(Counter).homeSwitchMode;
            }

            // Group---information loading
            CmyGroup.LineEndArray[0] = FormConfig.FormGPInfo(0).GpLineEndArray(0).LineEndValue;
            // Group values come from group record 0: three line ends, two arc centers and two arc
            // ends, then direction, movement mode and the velocity profile.
            CmyGroup.LineEndArray[1] = FormConfig.FormGPInfo(0).GpLineEndArray(1).LineEndValue;
            CmyGroup.LineEndArray[2] = FormConfig.FormGPInfo(0).GpLineEndArray(2).LineEndValue;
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

        // Save device configuration from the axes and group
        private void SaveDevInfo(MOT_DEV_CONFIG MotDevConfig)
        {
            // Axes information saving
            for (int Counter = 0; Counter < CmyDeviceObject.DevAxesCount; Counter++)
            {
                // The exact reverse of LoadDevInfo, field for field, so a save and a later load
                // give the same axis settings.
                MotDevConfig.MotAxConfig(Counter).AlmEnable = CmyAxis[Counter].AlmEnable;
                MotDevConfig.MotAxConfig(Counter).AlmLogic = CmyAxis[Counter].AlmLogic;
                MotDevConfig.MotAxConfig(Counter).ElLogic = CmyAxis[Counter].ElLogic;
                MotDevConfig.MotAxConfig(Counter).ElReact = CmyAxis[Counter].ElReact;
                MotDevConfig.MotAxConfig(Counter).EzLogic = CmyAxis[Counter].EzLogic;
                MotDevConfig.MotAxConfig(Counter).InpEnable = CmyAxis[Counter].InpEnable;
                MotDevConfig.MotAxConfig(Counter).InpLogic = CmyAxis[Counter].InpLogic;
                MotDevConfig.MotAxConfig(Counter).MaxAcc = CmyAxis[Counter].MaxAcc;
                MotDevConfig.MotAxConfig(Counter).MaxDec = CmyAxis[Counter].MaxDec;
                MotDevConfig.MotAxConfig(Counter).MaxVel = CmyAxis[Counter].MaxVel;
                MotDevConfig.MotAxConfig(Counter).OrgLogic = CmyAxis[Counter].OrgLogic;
                MotDevConfig.MotAxConfig(Counter).PlsInMde = CmyAxis[Counter].PulseInMode;
                MotDevConfig.MotAxConfig(Counter).PlsOutMde = CmyAxis[Counter].PulseOutMode;
                MotDevConfig.MotAxConfig(Counter).PlsPerUnit = CmyAxis[Counter].PulsePerUnit;
                MotDevConfig.MotAxConfig(Counter).SwMelEnable = CmyAxis[Counter].SwMelEnable;
                MotDevConfig.MotAxConfig(Counter).SwMelValue = CmyAxis[Counter].SwMelValue;
                MotDevConfig.MotAxConfig(Counter).SwPelEnable = CmyAxis[Counter].SwPelEnable;
                MotDevConfig.MotAxConfig(Counter).SwPelValue = CmyAxis[Counter].SwPelValue;
            }
            // Group---information saving
            MotDevConfig.MotGpConfig(0).MaxVel = CmyGroup.GpMaxVel;
            MotDevConfig.MotGpConfig(0).MaxAcc = CmyGroup.GpMaxAcc;
            MotDevConfig.MotGpConfig(0).MaxDec = CmyGroup.GpMaxDec;
        }
        // Save form data from the axes and group
        private void SaveFromInfo(Form_Dev_Info FormConfig)
        {
            // Axis---information saving    
            for (int Counter = 0; Counter < CmyDeviceObject.DevAxesCount; Counter++)
            {
                // The reverse of LoadFromInfo. It saves the values held in the objects, so text
                // edits not yet stored by Set Parameter are not saved.
                FormConfig.FormAxInfo(Counter).Ptpdistance = CmyAxis[Counter].m_Ptpdistance;
                FormConfig.FormAxInfo(Counter).VelLow = CmyAxis[Counter].VelLow;
                FormConfig.FormAxInfo(Counter).VelHigh = CmyAxis[Counter].VelHigh;
                FormConfig.FormAxInfo(Counter).Acc = CmyAxis[Counter].Acc;
                FormConfig.FormAxInfo(Counter).Dec = CmyAxis[Counter].Dec;
                FormConfig.FormAxInfo(Counter).Jerk = CmyAxis[Counter].Jerk;
                FormConfig.FormAxInfo(Counter).homeMode = CmyAxis[Counter].HomeMode;
                FormConfig.FormAxInfo(Counter).moveMode = CmyAxis[Counter].m_moveMode;
                FormConfig.FormAxInfo(Counter).homeSwitchMode = CmyAxis[Counter].m_HomeSwitchMode;
            }

            // Group---information saving
            FormConfig.FormGPInfo(0).GpLineEndArray(0).LineEndValue = CmyGroup.LineEndArray[0];
            // Group values go to record 0 in the same order that LoadFromInfo reads them.
            FormConfig.FormGPInfo(0).GpLineEndArray(1).LineEndValue = CmyGroup.LineEndArray[1];
            FormConfig.FormGPInfo(0).GpLineEndArray(2).LineEndValue = CmyGroup.LineEndArray[2];
            FormConfig.FormGPInfo(0).GpCenterArray(0).CenterValue = CmyGroup.CenterArray[0];
            FormConfig.FormGPInfo(0).GpCenterArray(1).CenterValue = CmyGroup.CenterArray[1];
            FormConfig.FormGPInfo(0).GpEndArray(0).EndValue = CmyGroup.EndArray[0];
            FormConfig.FormGPInfo(0).GpEndArray(1).EndValue = CmyGroup.EndArray[1];
            FormConfig.FormGPInfo(0).GpArcDirection = CmyGroup.ArcDirection;
            FormConfig.FormGPInfo(0).MovementMode = CmyGroup.m_GpMoveMentMode;
            FormConfig.FormGPInfo(0).GpVelHigh = CmyGroup.GpVelHigh;
            FormConfig.FormGPInfo(0).GpVelLow = CmyGroup.GpVelLow;
            FormConfig.FormGPInfo(0).GpAcc = CmyGroup.GpAcc;
            FormConfig.FormGPInfo(0).GpDec = CmyGroup.GpDec;
            FormConfig.FormGPInfo(0).GpJerk = CmyGroup.GpJerk;
        }
        #endregion

        #region Single axis operate
        // This function is corresponded to the combobox of selected axis
        private void CboSelectedAxis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedAxis is updated first because UpdateFormInfo and every later handler index
            // CmyAxis with it. Setting SelectedIndex in the load handler also triggers this
            // handler.
            SelectedAxis = CboSelectedAxis.SelectedIndex;
            UpdateFormInfo(CmyAxis[SelectedAxis]);

            uint MotionIO = 0;
            // Refreshes the cached servo flag for the newly selected axis with the same single-bit
            // test used at load, so the SVON button decides from that axis's real state.
            Motion.mAcm_AxGetMotionIO(CmyAxis[SelectedAxis].m_AxisHandle, ref MotionIO);
            CmyAxis[SelectedAxis].m_bSevoStatus = ((MotionIO & ((uint)Math.Pow(2, (int)EnumMotionIO.MIO_SVON))) == (uint)Math.Pow(2, (int)EnumMotionIO.MIO_SVON));
        }
        #endregion

        #region Multi axis operate

        /// <summary>
        /// Clears an error stop, requires the group to be Ready, then sends a line move to the
        /// parsed end points. The Relative radio decides whether the ends are offsets or absolute
        /// targets.
        /// </summary>
        private void btnLine_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((uint)EnumMotState.STA_Error_Stop == CmyGroup.GroupState())
                    CmyGroup.GroupResetError();
                // If the group is not Ready after the reset attempt, the click does nothing and
                // shows no message.
                if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())
                    return;

                for (int Counter = 0; Counter < (int)EnumAxID.NUMBER_OF_COORDINATE; Counter++)
                {
                    // The text boxes are copied into the group before the move. A parse failure
                    // part-way leaves the earlier entries updated and aborts the move with the
                    // catch message.
                    CmyGroup.LineEndArray[Counter] = Convert.ToInt32(((TextBox)LineEndArray[Counter]).Text);
                }
                // Exceptions raised inside Line are caught by the same handler, so they also show
                // "Invalid Line Command".
                CmyGroup.Line(rdoGpRelative.Checked);
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid Line Command", "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Same gating as the line move. Arc center and end points are parsed as doubles, and the
        /// direction is taken from the CW/CCW radios.
        /// </summary>
        private void btnARC_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((uint)EnumMotState.STA_Error_Stop == CmyGroup.GroupState())
                    CmyGroup.GroupResetError();
                if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())
                    return;

                CmyGroup.CenterArray[0] = Convert.ToDouble(tbxArcCenter1.Text);
                CmyGroup.CenterArray[1] = Convert.ToDouble(tbxArcCenter2.Text);
                CmyGroup.EndArray[0] = Convert.ToDouble(tbxArcEnd1.Text);
                CmyGroup.EndArray[1] = Convert.ToDouble(tbxArcEnd2.Text);

                // Stores EnumDir values, which UpdateFormInfo later reads back by testing against
                // 0 for CW.
                if (rdoCW.Checked)
                    CmyGroup.ArcDirection = (int)EnumDir.DIR_CW;
                else
                    CmyGroup.ArcDirection = (int)EnumDir.DIR_CCW;

                // Passes the Relative radio state, so the center and end points are treated as
                // relative or absolute in the same way as line ends.
                CmyGroup.Arc(rdoGpRelative.Checked);
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid Arc Command", "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Stores every group field from the text boxes and radios without moving anything. This is
        /// the only place the group's velocity profile and movement mode are taken from the form.
        /// </summary>
        private void btnSetParaMulti_Click(object sender, System.EventArgs e)
        {
            try
            {
                CmyGroup.GpVelHigh = Convert.ToDouble(txbGpVelHigh.Text);
                CmyGroup.GpVelLow = Convert.ToDouble(txbGpVelLow.Text);
                CmyGroup.GpAcc = Convert.ToDouble(txbGpAcc.Text);
                CmyGroup.GpDec = Convert.ToDouble(txbGpDec.Text);

                if (rdoGpTCurve.Checked)
                    CmyGroup.GpJerk = 0;
                else
                    CmyGroup.GpJerk = 1;

                CmyGroup.CenterArray[0] = Convert.ToDouble(tbxArcCenter1.Text);
                CmyGroup.CenterArray[1] = Convert.ToDouble(tbxArcCenter2.Text);
                CmyGroup.EndArray[0] = Convert.ToDouble(tbxArcEnd1.Text);
                CmyGroup.EndArray[1] = Convert.ToDouble(tbxArcEnd2.Text);

                if (rdoCW.Checked)
                    CmyGroup.ArcDirection = (int)EnumDir.DIR_CW;
                else
                    CmyGroup.ArcDirection = (int)EnumDir.DIR_CCW;

                // Encodes relative as 0 and absolute as 1, the values UpdateFormInfo tests and the
                // file stores.
                if (rdoGpRelative.Checked)
                    CmyGroup.m_GpMoveMentMode = 0;
                else
                    CmyGroup.m_GpMoveMentMode = 1;

                for (int Counter = 0; Counter < (int)EnumAxID.NUMBER_OF_COORDINATE; Counter++)
                {
                    CmyGroup.LineEndArray[Counter] = Convert.ToInt32(((TextBox)LineEndArray[Counter]).Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// An error stop is only reset on this click. A second click is needed to stop anything
        /// still in motion.
        /// </summary>
        private void btnStopMulti_Click(object sender, System.EventArgs e)
        {
            if ((uint)EnumMotState.STA_Error_Stop == CmyGroup.GroupState())
            {
                CmyGroup.GroupResetError();
                return;
            }

            // When the group reports single-axis motion, each of the four axes is stopped
            // separately. Otherwise one group stop is issued.
            if ((uint)EnumMotState.STA_AxisMotion == CmyGroup.GroupState())
            {
                CmyAxis[0].Stop();
                CmyAxis[1].Stop();
                CmyAxis[2].Stop();
                CmyAxis[3].Stop();
            }
            else
                CmyGroup.GroupStop();
        }

        /// <summary>
        /// Resets the counters on all four axes, whether or not they belong to the group.
        /// </summary>
        private void btnResetCntMulti_Click(object sender, System.EventArgs e)
        {
            CmyAxis[0].ResetCounter();
            CmyAxis[1].ResetCounter();
            CmyAxis[2].ResetCounter();
            CmyAxis[3].ResetCounter();
        }

        /// <summary>
        /// Switches all four servos together, choosing on or off from axis 0's cached flag alone.
        /// When the axes differ, all of them follow axis 0.
        /// </summary>
        private void btnSVONMulti_Click(object sender, System.EventArgs e)
        {
            if (!CmyAxis[0].m_bSevoStatus)
            {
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

        /// <summary>
        /// Opens the path editor modally. It receives no axis or group object from this form.
        /// </summary>
        private void btnPathEditor_Click(object sender, System.EventArgs e)
        {
            PathEditorCE PEditor = new PathEditorCE();
            PEditor.ShowDialog();
        }

        /// <summary>
        /// Click runs after the check box has already toggled, so Checked holds the requested
        /// state, and setting it back undoes the click. Adding is refused at three axes; the Ready
        /// check applies only when the group already has more than one axis.
        /// </summary>
        private void cbxXaxis_Click(object sender, System.EventArgs e)
        {
            if (cbxXaxis.Checked)
            {
                // The group is limited to three axes, so a fourth selection is refused and
                // unticked.
                if (CmyGroup.AxisCount == 3) // Only 3 axes of groups
                {
                    MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    cbxXaxis.Checked = false;
                    return;
                }
                else if (CmyGroup.AxisCount > 1)
                {
                    // With two axes already in the group, an axis is added only while the group is
                    // Ready. Otherwise the box is unticked with no message.
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxXaxis.Checked = false;
                        return;
                    }
                }
                CmyGroup.AddAxis(CmyAxis[0]);
            }
            else
            {
                // Removal follows the same rule: with more than one axis, the group must be Ready
                // or the box is ticked again.
                if (CmyGroup.AxisCount > 1)
                {
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxXaxis.Checked = true;
                        return;
                    }
                }
                CmyGroup.RemoveAxis(CmyAxis[0]);
            }
        }

        /// <summary>
        /// Same logic as the X-axis handler, applied to axis 1.
        /// </summary>
        private void cbxYaxis_Click(object sender, System.EventArgs e)
        {
            if (cbxYaxis.Checked)
            {
                if (CmyGroup.AxisCount == 3) // Only 3 axes of groups
                {
                    MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    cbxYaxis.Checked = false;
                    return;
                }
                else if (CmyGroup.AxisCount > 1)
                {
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxYaxis.Checked = false;
                        return;
                    }
                }
                CmyGroup.AddAxis(CmyAxis[1]);
            }
            else
            {
                if (CmyGroup.AxisCount > 1)
                {
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxYaxis.Checked = true;
                        return;
                    }
                }
                CmyGroup.RemoveAxis(CmyAxis[1]);
            }
        }

        /// <summary>
        /// Same logic as the X-axis handler, applied to axis 2.
        /// </summary>
        private void cbxZaxis_Click(object sender, System.EventArgs e)
        {
            if (cbxZaxis.Checked)
            {
                if (CmyGroup.AxisCount == 3) // Only 3 axes of groups
                {
                    MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    cbxZaxis.Checked = false;
                    return;
                }
                else if (CmyGroup.AxisCount > 1)
                {
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxZaxis.Checked = false;
                        return;
                    }
                }
                CmyGroup.AddAxis(CmyAxis[2]);
            }
            else
            {
                if (CmyGroup.AxisCount > 1)
                {
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxZaxis.Checked = true;
                        return;
                    }
                }
                CmyGroup.RemoveAxis(CmyAxis[2]);
            }
        }

        /// <summary>
        /// Same logic as the X-axis handler, applied to axis 3.
        /// </summary>
        private void cbxUaxis_Click(object sender, System.EventArgs e)
        {
            if (cbxUaxis.Checked)
            {
                if (CmyGroup.AxisCount == 3) // Only 3 axes of groups
                {
                    MessageBox.Show("Only three axes can be selected", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    cbxUaxis.Checked = false;
                    return;
                }
                else if (CmyGroup.AxisCount > 1)
                {
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxUaxis.Checked = false;
                        return;
                    }
                }
                CmyGroup.AddAxis(CmyAxis[3]);
            }
            else
            {
                if (CmyGroup.AxisCount > 1)
                {
                    if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())    // To confirm group is at ready state
                    {
                        cbxUaxis.Checked = true;
                        return;
                    }
                }
                CmyGroup.RemoveAxis(CmyAxis[3]);
            }
        }
        #endregion

        #region Tools Group
        /// <summary>
        /// Saves only the hardware configuration to a file the user picks. The form values file is
        /// not included.
        /// </summary>
        private void btnWriteToINI_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (DialogResult.OK != SaveSettingDialog.ShowDialog())
                {
                    return;
                }
                MOT_DEV_CONFIG MotConfig = new MOT_DEV_CONFIG();

                SaveDevInfo(MotConfig);
                // A false return and a thrown exception both lead to the same message.
                if (!MotConfig.WriteToBinaryFile(SaveSettingDialog.FileName))
                {
                    MessageBox.Show("Failed to save setting.", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to save setting.", "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Loads only the hardware configuration from the chosen file into the axes and group
        /// limits. The profiles and modes in the objects stay as they were.
        /// </summary>
        private void btnReadFromINI_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (DialogResult.OK != LoadSettingDialog.ShowDialog())
                {
                    return;
                }
                MOT_DEV_CONFIG MotConfig = new MOT_DEV_CONFIG();

                if (!MotConfig.ReadFromBinaryFile(LoadSettingDialog.FileName))
                {
                    MessageBox.Show("Failed to load setting.", "ADAM5240", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                LoadDevInfo(MotConfig);
                // Refreshes the controls for the selected axis, since the loaded limits may differ
                // from those the form was showing.
                UpdateFormInfo(CmyAxis[SelectedAxis]);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to load setting.", "ADAM5240", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Clears a group error stop, requires Ready, then asks for a path file. If the dialog is
        /// cancelled, nothing moves.
        /// </summary>
        private void btnPathMove_Click(object sender, System.EventArgs e)
        {
            if ((uint)EnumMotState.STA_Error_Stop == CmyGroup.GroupState())
                CmyGroup.GroupResetError();
            if ((uint)EnumMotState.STA_Ready != CmyGroup.GroupState())
                return;
            if (DialogResult.OK != LoadPathDataDialog.ShowDialog())
                return;

            uint LastErr = 0;
            // The chosen file name is handed to PathMove with LastErr passed by ref, so the group
            // object reads the path itself.
            string PathFileName = LoadPathDataDialog.FileName;
            // Start to do group synchronous motion
            CmyGroup.PathMove(PathFileName, ref LastErr);
        }

        /// <summary>
        /// The dialog edits the axis object directly. Afterwards, values above the limits are
        /// clamped, so with MaxVel 5000 a VelHigh of 8000 becomes 5000, and the text boxes then
        /// show the clamped values.
        /// </summary>
        private void btnSpeedRange_Click(object sender, System.EventArgs e)
        {
            FormSpeedRange Dlg = new FormSpeedRange(CmyAxis[SelectedAxis]);
            Dlg.ShowDialog();

            // VelHigh and VelLow are both capped by MaxVel, Acc by MaxAcc and Dec by MaxDec.
            // Values below the limits are left untouched.
            if (CmyAxis[SelectedAxis].VelHigh > CmyAxis[SelectedAxis].MaxVel)
                CmyAxis[SelectedAxis].VelHigh = CmyAxis[SelectedAxis].MaxVel;
            if (CmyAxis[SelectedAxis].VelLow > CmyAxis[SelectedAxis].MaxVel)
                CmyAxis[SelectedAxis].VelLow = CmyAxis[SelectedAxis].MaxVel;
            if (CmyAxis[SelectedAxis].Acc > CmyAxis[SelectedAxis].MaxAcc)
                CmyAxis[SelectedAxis].Acc = CmyAxis[SelectedAxis].MaxAcc;
            if (CmyAxis[SelectedAxis].Dec > CmyAxis[SelectedAxis].MaxDec)
                CmyAxis[SelectedAxis].Dec = CmyAxis[SelectedAxis].MaxDec;

            txbVelHigh.Text = Convert.ToString(CmyAxis[SelectedAxis].VelHigh);
            txbVelLow.Text = Convert.ToString(CmyAxis[SelectedAxis].VelLow);
            txbAcc.Text = Convert.ToString(CmyAxis[SelectedAxis].Acc);
            txbDec.Text = Convert.ToString(CmyAxis[SelectedAxis].Dec);
        }

        /// <summary>
        /// The group version of the range dialog. GpVelHigh and GpVelLow are clamped to GpMaxVel,
        /// GpAcc to GpMaxAcc and GpDec to GpMaxDec, and then the group text boxes are refreshed.
        /// </summary>
        private void btnGpSpeedRange_Click(object sender, System.EventArgs e)
        {
            FormGpSpeedRange Dlg = new FormGpSpeedRange(CmyGroup);
            Dlg.ShowDialog();

            // Update
            if (CmyGroup.GpVelHigh > CmyGroup.GpMaxVel)
                CmyGroup.GpVelHigh = CmyGroup.GpMaxVel;
            if (CmyGroup.GpVelLow > CmyGroup.GpMaxVel)
                CmyGroup.GpVelLow = CmyGroup.GpMaxVel;
            if (CmyGroup.GpAcc > CmyGroup.GpMaxAcc)
                CmyGroup.GpAcc = CmyGroup.GpMaxAcc;
            if (CmyGroup.GpDec > CmyGroup.GpMaxDec)
                CmyGroup.GpDec = CmyGroup.GpMaxDec;

            txbGpVelHigh.Text = Convert.ToString(CmyGroup.GpVelHigh);
            txbGpVelLow.Text = Convert.ToString(CmyGroup.GpVelLow);
            txbGpAcc.Text = Convert.ToString(CmyGroup.GpAcc);
            txbGpDec.Text = Convert.ToString(CmyGroup.GpDec);
        }
        #endregion
    }
}

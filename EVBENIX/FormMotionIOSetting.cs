/*
 * Shows the motion IO signal settings of one CAxisObject in a two-tab dialog and lets the user
 * edit them. The constructor builds the controls, then turns each integer field of the axis into a
 * radio-button choice or a text box. btnOk_Click reads the same controls back, parses the two
 * software limit values and writes all these fields to the axis before closing. Each tab has its
 * own OK and Cancel buttons, wired to the same two handlers, so OK on either tab saves the
 * settings of both tabs. Cancel, or closing the window, writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AdvRefFunc;

namespace EVBENIX {
    /// <summary>
    /// Motion IO setting form.
    /// </summary>
    public class FormMotionIOSetting : System.Windows.Forms.Form {
        /// <summary>
        /// Each Panel holds one group of radio buttons. WinForms makes radio buttons in the same
        /// container mutually exclusive, so each panel has one checked option and the if/else
        /// chains in btnOk_Click can treat the last option as the else branch.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rdoAlmHighActive;
        private System.Windows.Forms.RadioButton rdoAlmLowActive;
        /// <summary>
        /// Shows SwMelValue as text. btnOk_Click parses it with Convert.ToInt32, and the
        /// constructor replaces the designer's "-20000" before the form is shown.
        /// </summary>
        private System.Windows.Forms.TextBox txbSELMinus;
        /// <summary>
        /// Same as txbSELMinus, for SwPelValue, replacing the designer's "20000".
        /// </summary>
        private System.Windows.Forms.TextBox txbSELPlus;
        private System.Windows.Forms.RadioButton rdoElStopDec;
        private System.Windows.Forms.RadioButton rdoElStopImmed;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton rdoSwPelDisable;
        private System.Windows.Forms.RadioButton rdoSwPelEnable;
        private System.Windows.Forms.RadioButton rdoSwMelDisable;
        private System.Windows.Forms.RadioButton rdoSwMelEnable;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Servo Motor Signal holds the ALM, ERC and INP groups; Mech Signal holds ORG, EZ, SD, EL
        /// and the software limits.
        /// </summary>
        private System.Windows.Forms.TabControl tabMotionIO;
        private System.Windows.Forms.TabPage tabServoSignal;
        private System.Windows.Forms.TabPage tabMechSignal;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton rdoInpHighActive;
        private System.Windows.Forms.RadioButton rdoInpLowActive;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton rdoInpDisable;
        private System.Windows.Forms.RadioButton rdoInpEnable;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.RadioButton rdoEZHighActive;
        private System.Windows.Forms.RadioButton rdoEZLowActive;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.RadioButton rdoOrgHighActive;
        private System.Windows.Forms.RadioButton rdoOrgLowActive;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// The eight rdoERCOnTime buttons in panel8 stand for ErcOnTime values 0 to 7 by their
        /// numeric suffix. The constructor and btnOk_Click both rely on that pairing, not on the
        /// button text.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoERCOnTime1;
        private System.Windows.Forms.RadioButton rdoERCOnTime0;
        private System.Windows.Forms.RadioButton rdoErcDisable;
        private System.Windows.Forms.RadioButton rdoErcEnHome;
        private System.Windows.Forms.RadioButton rdoErcEnMIO;
        private System.Windows.Forms.RadioButton rdoERCOnTime3;
        private System.Windows.Forms.RadioButton rdoERCOnTime2;
        private System.Windows.Forms.RadioButton rdoERCOnTime7;
        private System.Windows.Forms.RadioButton rdoERCOnTime6;
        private System.Windows.Forms.RadioButton rdoERCOnTime5;
        private System.Windows.Forms.RadioButton rdoERCOnTime4;
        private System.Windows.Forms.Panel panel9;
        /// <summary>
        /// The four rdoERCOffTime buttons in panel9 stand for ErcOffTime 0 to 3 by suffix, in the
        /// same way.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoERCOffTime2;
        private System.Windows.Forms.RadioButton rdoERCOffTime3;
        private System.Windows.Forms.RadioButton rdoERCOffTime1;
        private System.Windows.Forms.RadioButton rdoERCOffTime0;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// The servo tab's copy of btnOk, wired to the same handler, since each tab page shows only
        /// its own controls; btnCancel2 mirrors btnCancel likewise.
        /// </summary>
        private System.Windows.Forms.Button btnOk2;
        private System.Windows.Forms.Button btnCancel2;
        private System.Windows.Forms.RadioButton rdoErcHighAct;
        private System.Windows.Forms.RadioButton rdoErcLowAct;
        private System.Windows.Forms.RadioButton rdoSdDecToStop;
        /// <summary>
        /// The Stop Immed. choice of the SD response group, stored as SdReact 0.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoRactStopImmed;
        private System.Windows.Forms.RadioButton rdoSdLctDisable;
        private System.Windows.Forms.RadioButton rdoSdLctEn;
        private System.Windows.Forms.RadioButton rdoSdHighAct;
        private System.Windows.Forms.RadioButton rdoSdLowAct;
        private System.Windows.Forms.RadioButton rdoSdDisable;
        private System.Windows.Forms.RadioButton rdoSdEnable;
        /// <summary>
        /// Stands for ErcEnableMode 2. The ERC enable codes are 0 Disable, 1 Enable_Home, 3
        /// Enable_MIO and 2 Enable_Home/MIO.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoErcEnHomeMIO;
        private System.Windows.Forms.Label label11;
        
        /// <summary>
        /// The axis this form reads in the constructor and writes only in btnOk_Click. A null
        /// argument throws NullReferenceException at the first field read.
        /// </summary>
        CAxisObject CSelectedAxis;

        /// <summary>
        /// Constructor of motion IO setting form.
        /// </summary>
        public FormMotionIOSetting(CAxisObject SelectedAxis) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Everything below runs after InitializeComponent, so the choices set here replace the
            // designer defaults such as Low Active, Disable and 12us.
            CSelectedAxis = SelectedAxis;
            //ALM
            if (CSelectedAxis.AlmLogic == 0) {
                // Logic fields are tested against 0: 0 selects Low Active and any other value,
                // e.g. 5, selects High Active, which btnOk_Click then saves as 1.
                rdoAlmLowActive.Checked = true;
            }
            else {
                rdoAlmHighActive.Checked = true;
            }
            //INP
            if (CSelectedAxis.InpLogic == 0) {
                rdoInpLowActive.Checked = true;
            }
            else{
                rdoInpHighActive.Checked = true;
            }
            // Enable fields are tested against 1 instead: only 1 selects Enable, so a stored 2
            // shows Disable and is saved back as 0 on OK.
            if (CSelectedAxis.InpEnable == 1) {
                rdoInpEnable.Checked = true;
            }
            else {
                rdoInpDisable.Checked = true;
            }
            //ERC
            if (CSelectedAxis.ErcLogic == 0) {
                rdoErcLowAct.Checked = true;
            }
            else {
                rdoErcHighAct.Checked = true;
            }
            // Mode 2 has no test of its own and reaches the last branch. Any value outside 0 to 3
            // lands there too and is saved as 2 on OK.
            if (CSelectedAxis.ErcEnableMode == 0) {
                rdoErcDisable.Checked = true;
            }
            else if (CSelectedAxis.ErcEnableMode == 1) {
                rdoErcEnHome.Checked = true;
            }
            else if (CSelectedAxis.ErcEnableMode == 3) {
                rdoErcEnMIO.Checked = true;
            }
            else{
                rdoErcEnHomeMIO.Checked = true;
            }
            // Values 0 to 6 each pick their own button. 7, anything larger and any negative value
            // pick rdoERCOnTime7, labelled Level.
            if (CSelectedAxis.ErcOnTime == 0) {
                rdoERCOnTime0.Checked = true;
            }
            else if (CSelectedAxis.ErcOnTime == 1) {
                rdoERCOnTime1.Checked = true;
            }
            else if (CSelectedAxis.ErcOnTime == 2) {
                rdoERCOnTime2.Checked = true;
            }
            else if (CSelectedAxis.ErcOnTime == 3) {
                rdoERCOnTime3.Checked = true;
            }
            else if (CSelectedAxis.ErcOnTime == 4) {
                rdoERCOnTime4.Checked = true;
            }
            else if (CSelectedAxis.ErcOnTime == 5) {
                rdoERCOnTime5.Checked = true;
            }
            else if (CSelectedAxis.ErcOnTime == 6) {
                rdoERCOnTime6.Checked = true;
            }
            else{
                rdoERCOnTime7.Checked = true;
            }
            // Values 0 to 2 are matched here, and every other value falls through to
            // rdoERCOffTime3.
            if (CSelectedAxis.ErcOffTime == 0) {
                rdoERCOffTime0.Checked = true;
            }
            else if (CSelectedAxis.ErcOffTime == 1) {
                rdoERCOffTime1.Checked = true;
            }
            else if (CSelectedAxis.ErcOffTime == 2) {
                rdoERCOffTime2.Checked = true;
            }
            else{
                rdoERCOffTime3.Checked = true;
            }
            //EL
            if (CSelectedAxis.ElReact == 0) {
                // ElReact is tested against 0, while SdReact below is tested against 1. A stored 2
                // therefore shows Dec. To Stop for EL but Stop Immed. for SD.
                rdoElStopImmed.Checked = true;
            }
            else {
                rdoElStopDec.Checked = true;
            }
            //ORG
            if (CSelectedAxis.OrgLogic == 0) {
                rdoOrgLowActive.Checked = true;
            }
            else {
                rdoOrgHighActive.Checked = true;
            }
            //EZ
            if (CSelectedAxis.EzLogic == 0) {
                rdoEZLowActive.Checked = true;
            }
            else {
                rdoEZHighActive.Checked = true;
            }
            //S/W PEL
            if (CSelectedAxis.SwPelEnable == 1) {
                rdoSwPelEnable.Checked = true;
            }
            else {
                rdoSwPelDisable.Checked = true;
            }
            //S/W MEL
            if (CSelectedAxis.SwMelEnable == 1) {
                rdoSwMelEnable.Checked = true;
            }
            else {
                rdoSwMelDisable.Checked = true;
            }
            // The limits appear as text. btnOk_Click writes parsed values back only after both
            // boxes parse.
            txbSELMinus.Text = System.Convert.ToString(CSelectedAxis.SwMelValue);
            txbSELPlus.Text = System.Convert.ToString(CSelectedAxis.SwPelValue);
            //SD
            if (CSelectedAxis.SdEnable == 1) {
                rdoSdEnable.Checked = true;
            }
            else {
                rdoSdDisable.Checked = true;
            }
            if (CSelectedAxis.SdLatch == 1) {
                rdoSdLctEn.Checked = true;
            }
            else {
                rdoSdLctDisable.Checked = true;
            }
            // SD logic is tested against 1, unlike the other logic fields. 1 shows High Active,
            // any other value shows Low Active and is saved back as 0.
            if (CSelectedAxis.SdLogic == 1) {
                rdoSdHighAct.Checked = true;
            }
            else {
                rdoSdLowAct.Checked = true;
            }
            if (CSelectedAxis.SdReact == 1) {
                rdoSdDecToStop.Checked = true;
            }
            else {
                rdoRactStopImmed.Checked = true;
            }

            //***************Center screen show**********
            Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            // These lines center the form on the primary screen and replace the designer's
            // location of (200, 200). For a 1024 by 768 screen and a 498 by 329 form, Left is
            // (1024-498)/2 = 263 and Top is (768-329)/2 = 219 after integer division.
            Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only base disposal runs. Disposing a Form also disposes the controls in its Controls
            // collection, which includes the tab control and everything placed on it.
            base.Dispose (disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoAlmHighActive = new System.Windows.Forms.RadioButton();
            this.rdoAlmLowActive = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rdoSwMelDisable = new System.Windows.Forms.RadioButton();
            this.rdoSwMelEnable = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.rdoSwPelDisable = new System.Windows.Forms.RadioButton();
            this.rdoSwPelEnable = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txbSELMinus = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txbSELPlus = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.rdoElStopDec = new System.Windows.Forms.RadioButton();
            this.rdoElStopImmed = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabMotionIO = new System.Windows.Forms.TabControl();
            this.tabServoSignal = new System.Windows.Forms.TabPage();
            this.btnOk2 = new System.Windows.Forms.Button();
            this.btnCancel2 = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.rdoERCOffTime2 = new System.Windows.Forms.RadioButton();
            this.rdoERCOffTime3 = new System.Windows.Forms.RadioButton();
            this.rdoERCOffTime1 = new System.Windows.Forms.RadioButton();
            this.rdoERCOffTime0 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rdoERCOnTime7 = new System.Windows.Forms.RadioButton();
            this.rdoERCOnTime6 = new System.Windows.Forms.RadioButton();
            this.rdoERCOnTime5 = new System.Windows.Forms.RadioButton();
            this.rdoERCOnTime4 = new System.Windows.Forms.RadioButton();
            this.rdoERCOnTime1 = new System.Windows.Forms.RadioButton();
            this.rdoERCOnTime0 = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.rdoERCOnTime3 = new System.Windows.Forms.RadioButton();
            this.rdoERCOnTime2 = new System.Windows.Forms.RadioButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.rdoErcHighAct = new System.Windows.Forms.RadioButton();
            this.rdoErcLowAct = new System.Windows.Forms.RadioButton();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.rdoErcEnHomeMIO = new System.Windows.Forms.RadioButton();
            this.rdoErcEnMIO = new System.Windows.Forms.RadioButton();
            this.rdoErcDisable = new System.Windows.Forms.RadioButton();
            this.rdoErcEnHome = new System.Windows.Forms.RadioButton();
            this.label29 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rdoInpHighActive = new System.Windows.Forms.RadioButton();
            this.rdoInpLowActive = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rdoInpDisable = new System.Windows.Forms.RadioButton();
            this.rdoInpEnable = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabMechSignal = new System.Windows.Forms.TabPage();
            this.label25 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.rdoSdDecToStop = new System.Windows.Forms.RadioButton();
            this.rdoRactStopImmed = new System.Windows.Forms.RadioButton();
            this.label32 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rdoSdLctDisable = new System.Windows.Forms.RadioButton();
            this.rdoSdLctEn = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdoSdHighAct = new System.Windows.Forms.RadioButton();
            this.rdoSdLowAct = new System.Windows.Forms.RadioButton();
            this.label21 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdoSdDisable = new System.Windows.Forms.RadioButton();
            this.rdoSdEnable = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.rdoEZHighActive = new System.Windows.Forms.RadioButton();
            this.rdoEZLowActive = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.rdoOrgHighActive = new System.Windows.Forms.RadioButton();
            this.rdoOrgLowActive = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(240, 232);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(136, 232);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Text = "ALM";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.rdoAlmHighActive);
            this.panel1.Controls.Add(this.rdoAlmLowActive);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(8, 24);
            this.panel1.Size = new System.Drawing.Size(96, 72);
            // 
            // rdoAlmHighActive
            // 
            this.rdoAlmHighActive.Location = new System.Drawing.Point(8, 34);
            this.rdoAlmHighActive.Text = "High Active";
            // 
            // rdoAlmLowActive
            // 
            this.rdoAlmLowActive.Checked = true;
            this.rdoAlmLowActive.Location = new System.Drawing.Point(8, 18);
            this.rdoAlmLowActive.Text = "Low Active";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(8, 2);
            this.label1.Text = "Logic";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel4.Controls.Add(this.rdoSwMelDisable);
            this.panel4.Controls.Add(this.rdoSwMelEnable);
            this.panel4.Controls.Add(this.label20);
            this.panel4.Location = new System.Drawing.Point(360, 104);
            this.panel4.Size = new System.Drawing.Size(112, 56);
            // 
            // rdoSwMelDisable
            // 
            this.rdoSwMelDisable.Checked = true;
            this.rdoSwMelDisable.Location = new System.Drawing.Point(6, 34);
            this.rdoSwMelDisable.Text = "Disable";
            // 
            // rdoSwMelEnable
            // 
            this.rdoSwMelEnable.Location = new System.Drawing.Point(6, 18);
            this.rdoSwMelEnable.Size = new System.Drawing.Size(90, 20);
            this.rdoSwMelEnable.Text = "Enable";
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(8, 2);
            this.label20.Text = "Minus En/Disable";
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel19.Controls.Add(this.rdoSwPelDisable);
            this.panel19.Controls.Add(this.rdoSwPelEnable);
            this.panel19.Controls.Add(this.label16);
            this.panel19.Location = new System.Drawing.Point(240, 104);
            this.panel19.Size = new System.Drawing.Size(112, 56);
            // 
            // rdoSwPelDisable
            // 
            this.rdoSwPelDisable.Checked = true;
            this.rdoSwPelDisable.Location = new System.Drawing.Point(6, 34);
            this.rdoSwPelDisable.Text = "Disable";
            // 
            // rdoSwPelEnable
            // 
            this.rdoSwPelEnable.Location = new System.Drawing.Point(6, 18);
            this.rdoSwPelEnable.Size = new System.Drawing.Size(90, 20);
            this.rdoSwPelEnable.Text = "Enable";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(8, 2);
            this.label16.Text = "Plus En/Disable";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(240, 88);
            this.label17.Text = "Software EL";
            // 
            // txbSELMinus
            // 
            this.txbSELMinus.Location = new System.Drawing.Point(352, 200);
            this.txbSELMinus.Size = new System.Drawing.Size(72, 22);
            this.txbSELMinus.Text = "-20000";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(352, 168);
            this.label19.Size = new System.Drawing.Size(112, 20);
            this.label19.Text = "Software EL Minus";
            // 
            // txbSELPlus
            // 
            this.txbSELPlus.Location = new System.Drawing.Point(248, 200);
            this.txbSELPlus.Size = new System.Drawing.Size(64, 22);
            this.txbSELPlus.Text = "20000";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(240, 168);
            this.label18.Size = new System.Drawing.Size(104, 20);
            this.label18.Text = "Software EL Plus";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel10.Controls.Add(this.rdoElStopDec);
            this.panel10.Controls.Add(this.rdoElStopImmed);
            this.panel10.Controls.Add(this.label7);
            this.panel10.Location = new System.Drawing.Point(240, 24);
            this.panel10.Size = new System.Drawing.Size(112, 56);
            // 
            // rdoElStopDec
            // 
            this.rdoElStopDec.Location = new System.Drawing.Point(6, 34);
            this.rdoElStopDec.Text = "Dec. To Stop";
            // 
            // rdoElStopImmed
            // 
            this.rdoElStopImmed.Checked = true;
            this.rdoElStopImmed.Location = new System.Drawing.Point(6, 18);
            this.rdoElStopImmed.Size = new System.Drawing.Size(90, 20);
            this.rdoElStopImmed.Text = "Stop Immed.";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(8, 2);
            this.label7.Text = "Response Mode";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(240, 8);
            this.label8.Text = "EL";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(312, 200);
            this.label10.Size = new System.Drawing.Size(40, 16);
            this.label10.Text = "Unit";
            // 
            // tabMotionIO
            // 
            this.tabMotionIO.Controls.Add(this.tabServoSignal);
            this.tabMotionIO.Controls.Add(this.tabMechSignal);
            this.tabMotionIO.Location = new System.Drawing.Point(0, 8);
            this.tabMotionIO.SelectedIndex = 0;
            this.tabMotionIO.Size = new System.Drawing.Size(488, 288);
            // 
            // tabServoSignal
            // 
            this.tabServoSignal.Controls.Add(this.btnOk2);
            this.tabServoSignal.Controls.Add(this.btnCancel2);
            this.tabServoSignal.Controls.Add(this.panel9);
            this.tabServoSignal.Controls.Add(this.panel8);
            this.tabServoSignal.Controls.Add(this.panel11);
            this.tabServoSignal.Controls.Add(this.label28);
            this.tabServoSignal.Controls.Add(this.panel12);
            this.tabServoSignal.Controls.Add(this.panel7);
            this.tabServoSignal.Controls.Add(this.panel1);
            this.tabServoSignal.Controls.Add(this.panel6);
            this.tabServoSignal.Controls.Add(this.label5);
            this.tabServoSignal.Controls.Add(this.label2);
            this.tabServoSignal.Controls.Add(this.label11);
            this.tabServoSignal.Location = new System.Drawing.Point(4, 21);
            this.tabServoSignal.Size = new System.Drawing.Size(480, 263);
            this.tabServoSignal.Text = "Servo Motor Signal";
            // 
            // btnOk2
            // 
            this.btnOk2.Location = new System.Drawing.Point(136, 232);
            this.btnOk2.Text = "OK";
            this.btnOk2.Click += new System.EventHandler(this.btnOk_Click);            
            // 
            // btnCancel2
            // 
            this.btnCancel2.Location = new System.Drawing.Point(240, 232);
            this.btnCancel2.Text = "Cancel";
            this.btnCancel2.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel9.Controls.Add(this.rdoERCOffTime2);
            this.panel9.Controls.Add(this.rdoERCOffTime3);
            this.panel9.Controls.Add(this.rdoERCOffTime1);
            this.panel9.Controls.Add(this.rdoERCOffTime0);
            this.panel9.Controls.Add(this.label9);
            this.panel9.Location = new System.Drawing.Point(352, 96);
            this.panel9.Size = new System.Drawing.Size(120, 112);
            // 
            // rdoERCOffTime2
            // 
            this.rdoERCOffTime2.Location = new System.Drawing.Point(5, 56);
            this.rdoERCOffTime2.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOffTime2.Text = "1.6ms";
            // 
            // rdoERCOffTime3
            // 
            this.rdoERCOffTime3.Location = new System.Drawing.Point(61, 56);
            this.rdoERCOffTime3.Size = new System.Drawing.Size(72, 20);
            this.rdoERCOffTime3.Text = "104ms";
            // 
            // rdoERCOffTime1
            // 
            this.rdoERCOffTime1.Location = new System.Drawing.Point(61, 24);
            this.rdoERCOffTime1.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOffTime1.Text = "12us";
            // 
            // rdoERCOffTime0
            // 
            this.rdoERCOffTime0.Checked = true;
            this.rdoERCOffTime0.Location = new System.Drawing.Point(5, 24);
            this.rdoERCOffTime0.Size = new System.Drawing.Size(48, 20);
            this.rdoERCOffTime0.Text = "0us";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(1, 2);
            this.label9.Size = new System.Drawing.Size(144, 20);
            this.label9.Text = "ERC No Active Time";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel8.Controls.Add(this.rdoERCOnTime7);
            this.panel8.Controls.Add(this.rdoERCOnTime6);
            this.panel8.Controls.Add(this.rdoERCOnTime5);
            this.panel8.Controls.Add(this.rdoERCOnTime4);
            this.panel8.Controls.Add(this.rdoERCOnTime1);
            this.panel8.Controls.Add(this.rdoERCOnTime0);
            this.panel8.Controls.Add(this.label24);
            this.panel8.Controls.Add(this.rdoERCOnTime3);
            this.panel8.Controls.Add(this.rdoERCOnTime2);
            this.panel8.Location = new System.Drawing.Point(224, 96);
            this.panel8.Size = new System.Drawing.Size(120, 112);
            // 
            // rdoERCOnTime7
            // 
            this.rdoERCOnTime7.Location = new System.Drawing.Point(64, 88);
            this.rdoERCOnTime7.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOnTime7.Text = "Level";
            // 
            // rdoERCOnTime6
            // 
            this.rdoERCOnTime6.Location = new System.Drawing.Point(5, 88);
            this.rdoERCOnTime6.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOnTime6.Text = "104ms";
            // 
            // rdoERCOnTime5
            // 
            this.rdoERCOnTime5.Location = new System.Drawing.Point(64, 64);
            this.rdoERCOnTime5.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOnTime5.Text = "52ms";
            // 
            // rdoERCOnTime4
            // 
            this.rdoERCOnTime4.Location = new System.Drawing.Point(5, 64);
            this.rdoERCOnTime4.Size = new System.Drawing.Size(50, 20);
            this.rdoERCOnTime4.Text = "13ms";
            // 
            // rdoERCOnTime1
            // 
            this.rdoERCOnTime1.Location = new System.Drawing.Point(64, 16);
            this.rdoERCOnTime1.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOnTime1.Text = "102us";
            // 
            // rdoERCOnTime0
            // 
            this.rdoERCOnTime0.Checked = true;
            this.rdoERCOnTime0.Location = new System.Drawing.Point(5, 18);
            this.rdoERCOnTime0.Size = new System.Drawing.Size(48, 20);
            this.rdoERCOnTime0.Text = "12us";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(8, 2);
            this.label24.Text = "ERC Active Time";
            // 
            // rdoERCOnTime3
            // 
            this.rdoERCOnTime3.Location = new System.Drawing.Point(64, 40);
            this.rdoERCOnTime3.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOnTime3.Text = "1.6ms";
            // 
            // rdoERCOnTime2
            // 
            this.rdoERCOnTime2.Location = new System.Drawing.Point(5, 40);
            this.rdoERCOnTime2.Size = new System.Drawing.Size(56, 20);
            this.rdoERCOnTime2.Text = "409us";
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel11.Controls.Add(this.rdoErcHighAct);
            this.panel11.Controls.Add(this.rdoErcLowAct);
            this.panel11.Controls.Add(this.label27);
            this.panel11.Location = new System.Drawing.Point(112, 24);
            this.panel11.Size = new System.Drawing.Size(96, 72);
            // 
            // rdoErcHighAct
            // 
            this.rdoErcHighAct.Location = new System.Drawing.Point(8, 34);
            this.rdoErcHighAct.Text = "High Active";
            // 
            // rdoErcLowAct
            // 
            this.rdoErcLowAct.Checked = true;
            this.rdoErcLowAct.Location = new System.Drawing.Point(8, 18);
            this.rdoErcLowAct.Text = "Low Active";
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label27.Location = new System.Drawing.Point(8, 2);
            this.label27.Text = "Logic";
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label28.Location = new System.Drawing.Point(112, 8);
            this.label28.Size = new System.Drawing.Size(48, 20);
            this.label28.Text = "ERC";
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel12.Controls.Add(this.rdoErcEnHomeMIO);
            this.panel12.Controls.Add(this.rdoErcEnMIO);
            this.panel12.Controls.Add(this.rdoErcDisable);
            this.panel12.Controls.Add(this.rdoErcEnHome);
            this.panel12.Controls.Add(this.label29);
            this.panel12.Location = new System.Drawing.Point(224, 24);
            this.panel12.Size = new System.Drawing.Size(248, 56);
            // 
            // rdoErcEnHomeMIO
            // 
            this.rdoErcEnHomeMIO.Location = new System.Drawing.Point(120, 34);
            this.rdoErcEnHomeMIO.Size = new System.Drawing.Size(141, 20);
            this.rdoErcEnHomeMIO.Text = "Enable_Home/MIO";
            // 
            // rdoErcEnMIO
            // 
            this.rdoErcEnMIO.Location = new System.Drawing.Point(120, 18);
            this.rdoErcEnMIO.Size = new System.Drawing.Size(90, 20);
            this.rdoErcEnMIO.Text = "Enable_MIO";
            // 
            // rdoErcDisable
            // 
            this.rdoErcDisable.Checked = true;
            this.rdoErcDisable.Location = new System.Drawing.Point(11, 18);
            this.rdoErcDisable.Text = "Disable";
            // 
            // rdoErcEnHome
            // 
            this.rdoErcEnHome.Location = new System.Drawing.Point(11, 34);
            this.rdoErcEnHome.Size = new System.Drawing.Size(109, 20);
            this.rdoErcEnHome.Text = "Enable_Home";
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label29.Location = new System.Drawing.Point(11, 2);
            this.label29.Text = "Enable";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel7.Controls.Add(this.rdoInpHighActive);
            this.panel7.Controls.Add(this.rdoInpLowActive);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Location = new System.Drawing.Point(8, 136);
            this.panel7.Size = new System.Drawing.Size(96, 72);
            // 
            // rdoInpHighActive
            // 
            this.rdoInpHighActive.Location = new System.Drawing.Point(7, 34);
            this.rdoInpHighActive.Text = "High Active";
            // 
            // rdoInpLowActive
            // 
            this.rdoInpLowActive.Checked = true;
            this.rdoInpLowActive.Location = new System.Drawing.Point(7, 18);
            this.rdoInpLowActive.Text = "Low Active";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(8, 2);
            this.label6.Text = "Logic";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel6.Controls.Add(this.rdoInpDisable);
            this.panel6.Controls.Add(this.rdoInpEnable);
            this.panel6.Controls.Add(this.label4);
            this.panel6.Location = new System.Drawing.Point(112, 136);
            this.panel6.Size = new System.Drawing.Size(96, 72);
            // 
            // rdoInpDisable
            // 
            this.rdoInpDisable.Checked = true;
            this.rdoInpDisable.Location = new System.Drawing.Point(6, 34);
            this.rdoInpDisable.Text = "Disable";
            // 
            // rdoInpEnable
            // 
            this.rdoInpEnable.Location = new System.Drawing.Point(6, 18);
            this.rdoInpEnable.Size = new System.Drawing.Size(90, 20);
            this.rdoInpEnable.Text = "Enable";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(8, 2);
            this.label4.Text = "Enable";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(8, 120);
            this.label5.Text = "INP";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(224, 8);
            this.label11.Size = new System.Drawing.Size(48, 20);
            this.label11.Text = "ERC";
            // 
            // tabMechSignal
            // 
            this.tabMechSignal.Controls.Add(this.label25);
            this.tabMechSignal.Controls.Add(this.panel13);
            this.tabMechSignal.Controls.Add(this.panel5);
            this.tabMechSignal.Controls.Add(this.panel3);
            this.tabMechSignal.Controls.Add(this.panel2);
            this.tabMechSignal.Controls.Add(this.panel17);
            this.tabMechSignal.Controls.Add(this.panel15);
            this.tabMechSignal.Controls.Add(this.label12);
            this.tabMechSignal.Controls.Add(this.label14);
            this.tabMechSignal.Controls.Add(this.btnOk);
            this.tabMechSignal.Controls.Add(this.panel19);
            this.tabMechSignal.Controls.Add(this.btnCancel);
            this.tabMechSignal.Controls.Add(this.panel4);
            this.tabMechSignal.Controls.Add(this.label17);
            this.tabMechSignal.Controls.Add(this.panel10);
            this.tabMechSignal.Controls.Add(this.label8);
            this.tabMechSignal.Controls.Add(this.txbSELMinus);
            this.tabMechSignal.Controls.Add(this.label19);
            this.tabMechSignal.Controls.Add(this.txbSELPlus);
            this.tabMechSignal.Controls.Add(this.label18);
            this.tabMechSignal.Controls.Add(this.label10);
            this.tabMechSignal.Controls.Add(this.label22);
            this.tabMechSignal.Location = new System.Drawing.Point(4, 21);
            this.tabMechSignal.Size = new System.Drawing.Size(480, 263);
            this.tabMechSignal.Text = "Mech Signal";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(424, 200);
            this.label25.Size = new System.Drawing.Size(40, 16);
            this.label25.Text = "Unit";
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel13.Controls.Add(this.rdoSdDecToStop);
            this.panel13.Controls.Add(this.rdoRactStopImmed);
            this.panel13.Controls.Add(this.label32);
            this.panel13.Location = new System.Drawing.Point(112, 168);
            this.panel13.Size = new System.Drawing.Size(112, 56);
            // 
            // rdoSdDecToStop
            // 
            this.rdoSdDecToStop.Location = new System.Drawing.Point(6, 34);
            this.rdoSdDecToStop.Text = "Dec. To Stop";
            // 
            // rdoRactStopImmed
            // 
            this.rdoRactStopImmed.Checked = true;
            this.rdoRactStopImmed.Location = new System.Drawing.Point(6, 18);
            this.rdoRactStopImmed.Size = new System.Drawing.Size(90, 20);
            this.rdoRactStopImmed.Text = "Stop Immed.";
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label32.Location = new System.Drawing.Point(8, 2);
            this.label32.Text = "Response Mode";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel5.Controls.Add(this.rdoSdLctDisable);
            this.panel5.Controls.Add(this.rdoSdLctEn);
            this.panel5.Controls.Add(this.label23);
            this.panel5.Location = new System.Drawing.Point(8, 168);
            this.panel5.Size = new System.Drawing.Size(96, 56);
            // 
            // rdoSdLctDisable
            // 
            this.rdoSdLctDisable.Checked = true;
            this.rdoSdLctDisable.Location = new System.Drawing.Point(6, 35);
            this.rdoSdLctDisable.Size = new System.Drawing.Size(90, 16);
            this.rdoSdLctDisable.Text = "Disable";
            // 
            // rdoSdLctEn
            // 
            this.rdoSdLctEn.Location = new System.Drawing.Point(6, 18);
            this.rdoSdLctEn.Size = new System.Drawing.Size(90, 20);
            this.rdoSdLctEn.Text = "Enable";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label23.Location = new System.Drawing.Point(8, 2);
            this.label23.Text = "SD Latch";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel3.Controls.Add(this.rdoSdHighAct);
            this.panel3.Controls.Add(this.rdoSdLowAct);
            this.panel3.Controls.Add(this.label21);
            this.panel3.Location = new System.Drawing.Point(112, 104);
            this.panel3.Size = new System.Drawing.Size(112, 56);
            // 
            // rdoSdHighAct
            // 
            this.rdoSdHighAct.Location = new System.Drawing.Point(8, 34);
            this.rdoSdHighAct.Text = "High Active";
            // 
            // rdoSdLowAct
            // 
            this.rdoSdLowAct.Checked = true;
            this.rdoSdLowAct.Location = new System.Drawing.Point(8, 18);
            this.rdoSdLowAct.Text = "Low Active";
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label21.Location = new System.Drawing.Point(8, 2);
            this.label21.Text = "Logic";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel2.Controls.Add(this.rdoSdDisable);
            this.panel2.Controls.Add(this.rdoSdEnable);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(8, 104);
            this.panel2.Size = new System.Drawing.Size(96, 56);
            // 
            // rdoSdDisable
            // 
            this.rdoSdDisable.Checked = true;
            this.rdoSdDisable.Location = new System.Drawing.Point(6, 34);
            this.rdoSdDisable.Text = "Disable";
            // 
            // rdoSdEnable
            // 
            this.rdoSdEnable.Location = new System.Drawing.Point(6, 18);
            this.rdoSdEnable.Size = new System.Drawing.Size(90, 20);
            this.rdoSdEnable.Text = "Enable";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(8, 2);
            this.label3.Text = "En/Disable";
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel17.Controls.Add(this.rdoEZHighActive);
            this.panel17.Controls.Add(this.rdoEZLowActive);
            this.panel17.Controls.Add(this.label15);
            this.panel17.Location = new System.Drawing.Point(112, 24);
            this.panel17.Size = new System.Drawing.Size(112, 56);
            // 
            // rdoEZHighActive
            // 
            this.rdoEZHighActive.Location = new System.Drawing.Point(8, 34);
            this.rdoEZHighActive.Text = "High Active";
            // 
            // rdoEZLowActive
            // 
            this.rdoEZLowActive.Checked = true;
            this.rdoEZLowActive.Location = new System.Drawing.Point(8, 18);
            this.rdoEZLowActive.Text = "Low Active";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(8, 2);
            this.label15.Text = "Logic";
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel15.Controls.Add(this.rdoOrgHighActive);
            this.panel15.Controls.Add(this.rdoOrgLowActive);
            this.panel15.Controls.Add(this.label13);
            this.panel15.Location = new System.Drawing.Point(8, 24);
            this.panel15.Size = new System.Drawing.Size(96, 56);
            // 
            // rdoOrgHighActive
            // 
            this.rdoOrgHighActive.Location = new System.Drawing.Point(8, 34);
            this.rdoOrgHighActive.Text = "High Active";
            // 
            // rdoOrgLowActive
            // 
            this.rdoOrgLowActive.Checked = true;
            this.rdoOrgLowActive.Location = new System.Drawing.Point(8, 18);
            this.rdoOrgLowActive.Text = "Low Active";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label13.Location = new System.Drawing.Point(8, 2);
            this.label13.Text = "Logic";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(8, 8);
            this.label12.Text = "ORG";
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(112, 8);
            this.label14.Text = "EZ";
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label22.Location = new System.Drawing.Point(8, 88);
            this.label22.Text = "SD";
            // 
            // FormMotionIOSetting
            // 
            this.ClientSize = new System.Drawing.Size(490, 296);
            this.Controls.Add(this.tabMotionIO);
            this.Location = new System.Drawing.Point(200, 200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Motion IO Setting";

        }
        //*******************************Button Handlers************************************
        private void btnOk_Click(object sender, System.EventArgs e) {
            // Declared outside the try so that the parsed values stay in scope for the writes at
            // the end of the method.
            int SwMelValue, SwPelValue;
            // Both limits are parsed before anything is written to the axis, so a rejected entry
            // leaves it as it was, and so does a Cancel after it.
            try {
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException outside the Int32 range (for example "3000000000"). The catch
                // handles both. No check is made that Minus is below Plus.
                SwMelValue = System.Convert.ToInt32(txbSELMinus.Text);
                SwPelValue = System.Convert.ToInt32(txbSELPlus.Text);
            }
            catch (Exception) {
                // After this message the user can correct the text and press OK again.
                MessageBox.Show("The format of input value is incorrect", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // From here each radio group is mapped back to the same integer codes the constructor
            // read. For example, Low Active gives 0 and High Active gives 1.
            if (rdoAlmLowActive.Checked) {
                CSelectedAxis.AlmLogic = 0;
            }
            else {
                CSelectedAxis.AlmLogic = 1;
            }
            //INP
            if (rdoInpLowActive.Checked) {
                CSelectedAxis.InpLogic = 0;
            }
            else {
                CSelectedAxis.InpLogic = 1;
            }
            if (rdoInpEnable.Checked) {
                CSelectedAxis.InpEnable = 1;
            }
            else {
                CSelectedAxis.InpEnable = 0;
            }
            //ERC
            if (rdoErcLowAct.Checked) {
                CSelectedAxis.ErcLogic = 0;
            }
            else {
                CSelectedAxis.ErcLogic = 1;
            }
            if (rdoErcDisable.Checked) {
                CSelectedAxis.ErcEnableMode = 0;
            }
            else if (rdoErcEnHome.Checked) {
                CSelectedAxis.ErcEnableMode = 1;
            }
            else if (rdoErcEnMIO.Checked) {
                CSelectedAxis.ErcEnableMode = 3;
            }
            else {
                // Reached for Enable_Home/MIO. Storing 2 means the constructor's final else
                // selects this button again the next time the form opens.
                CSelectedAxis.ErcEnableMode = 2;
            } 
            if (rdoERCOnTime0.Checked) {
                CSelectedAxis.ErcOnTime = 0;
            }
            else if (rdoERCOnTime1.Checked) {
                CSelectedAxis.ErcOnTime = 1;
            }
            else if (rdoERCOnTime2.Checked) {
                CSelectedAxis.ErcOnTime = 2;
            }
            else if (rdoERCOnTime3.Checked) {
                CSelectedAxis.ErcOnTime = 3;
            }
            else if (rdoERCOnTime4.Checked) {
                CSelectedAxis.ErcOnTime = 4;
            }
            else if (rdoERCOnTime5.Checked) {
                CSelectedAxis.ErcOnTime = 5;
            }
            else if (rdoERCOnTime6.Checked) {
                CSelectedAxis.ErcOnTime = 6;
            }
            else {
                // Reached only for the Level button, because the eight buttons share panel8 and
                // one of them is checked.
                CSelectedAxis.ErcOnTime = 7;
            }
            if (rdoERCOffTime0.Checked) {
                CSelectedAxis.ErcOffTime = 0;
            }
            else if (rdoERCOffTime1.Checked) {
                CSelectedAxis.ErcOffTime = 1;
            }
            else if (rdoERCOffTime2.Checked) {
                CSelectedAxis.ErcOffTime = 2;
            }
            else {
                // Reached for the "104ms" off-time button, stored as 3.
                CSelectedAxis.ErcOffTime = 3;
            }
            //EL
            if (rdoElStopImmed.Checked) {
                CSelectedAxis.ElReact = 0;
            }
            else {
                CSelectedAxis.ElReact = 1;
            }
            //ORG
            if (rdoOrgLowActive.Checked) {
                CSelectedAxis.OrgLogic = 0;
            }
            else {
                CSelectedAxis.OrgLogic = 1;
            }
            //EZ
            if (rdoEZLowActive.Checked) {
                CSelectedAxis.EzLogic = 0;
            }
            else {
                CSelectedAxis.EzLogic = 1;
            }
            //S/W PEL
            if (rdoSwPelEnable.Checked) {
                CSelectedAxis.SwPelEnable = 1;
            }
            else {
                CSelectedAxis.SwPelEnable = 0;
            }
            //S/W MEL
            if (rdoSwMelEnable.Checked) {
                CSelectedAxis.SwMelEnable = 1;
            }
            else {
                CSelectedAxis.SwMelEnable = 0;
            }
            //SD
            if (rdoSdEnable.Checked) {
                CSelectedAxis.SdEnable = 1;
            }
            else {
                CSelectedAxis.SdEnable = 0;
            }
            if (rdoSdLctEn.Checked) {
                CSelectedAxis.SdLatch = 1;
            }
            else {
                CSelectedAxis.SdLatch = 0;
            }
            // High Active is tested first here, matching the constructor's test of SdLogic against
            // 1.
            if (rdoSdHighAct.Checked) {
                CSelectedAxis.SdLogic = 1;
            }
            else {
                CSelectedAxis.SdLogic = 0;
            }
            if (rdoSdDecToStop.Checked) {
                CSelectedAxis.SdReact = 1;
            }
            else {
                CSelectedAxis.SdReact = 0;
            }
            // Both limits passed the parse at the top, so these writes only store values already
            // confirmed to fit in Int32.
            CSelectedAxis.SwMelValue = SwMelValue;
            CSelectedAxis.SwPelValue = SwPelValue;

            // Ends the dialog after saving. No further validation runs, so the axis already holds
            // every choice shown on both tabs.
            Close();
     
        }
        private void btnCancel_Click(object sender, System.EventArgs e) {
            // Closes without touching the axis. Edits in the controls are lost with the form.
            Close();
        }
    }
}

/*
 * Edits one axis object's motion I/O settings through paired radio buttons and two text boxes:
 * alarm, in-position, limit-switch, origin and index signal logic, limit-switch response, and the
 * software limits. The constructor copies the axis fields into the controls. OK parses both
 * software limit values first, then writes every choice back to CSelectedAxis and closes. Cancel
 * closes without writing, so the axis keeps the values it had when the form opened. Edits live
 * only in the controls until OK succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AdvRefFunc;
namespace LibX240
{
	public class FormMotionIOSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel panel17;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Panel panel19;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rdoInpDisable;
		private System.Windows.Forms.RadioButton rdoInpEnable;
		private System.Windows.Forms.RadioButton rdoInpHighActive;
		private System.Windows.Forms.RadioButton rdoInpLowActive;
		private System.Windows.Forms.RadioButton rdoAlmDisable;
		private System.Windows.Forms.RadioButton rdoAlmEnable;
		private System.Windows.Forms.RadioButton rdoAlmHighActive;
		private System.Windows.Forms.RadioButton rdoAlmLowActive;
		private System.Windows.Forms.TextBox txbSELMinus;
		private System.Windows.Forms.TextBox txbSELPlus;
		private System.Windows.Forms.RadioButton rdoEZHighActive;
		private System.Windows.Forms.RadioButton rdoEZLowActive;
		private System.Windows.Forms.RadioButton rdoOrgHighActive;
		private System.Windows.Forms.RadioButton rdoOrgLowActive;
		private System.Windows.Forms.RadioButton rdoElStopDec;
		private System.Windows.Forms.RadioButton rdoElStopImmed;
		private System.Windows.Forms.RadioButton rdoElHighActive;
		private System.Windows.Forms.RadioButton rdoElLowActive;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.RadioButton rdoSwPelDisable;
		private System.Windows.Forms.RadioButton rdoSwPelEnable;
		private System.Windows.Forms.RadioButton rdoSwMelDisable;
		private System.Windows.Forms.RadioButton rdoSwMelEnable;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// The axis passed to the constructor. It is read once to fill the controls and written
		/// only by btnOk_Click.
		/// </summary>
		CAxisObject CSelectedAxis;

		public FormMotionIOSetting(CAxisObject SelectedAxis)
		{
			// This must run first, because the controls are null until it creates them. The
			// designer defaults it sets (Low Active, Disable, ±20000) are then overwritten from
			// the axis.
			InitializeComponent();

			CSelectedAxis = SelectedAxis;

			//Get ALM setting
			if(CSelectedAxis.AlmLogic == 0)	
				this.rdoAlmLowActive.Checked = true;
			else
				this.rdoAlmHighActive.Checked = true;

			// Enable fields test for 1 while logic fields test for 0, so an unexpected value
			// behaves differently in each. An AlmEnable of 2 shows Disable, and OK writes it back
			// as 0. An AlmLogic of 2 shows High Active, and OK writes it back as 1.
			if(CSelectedAxis.AlmEnable == 1)	
				this.rdoAlmEnable.Checked = true;
			else
				this.rdoAlmDisable.Checked = true;
			//Get INP setting
			if(CSelectedAxis.InpLogic == 0)	
				this.rdoInpLowActive.Checked = true;
			else
				this.rdoInpHighActive.Checked = true;

			if(CSelectedAxis.InpEnable == 1)	
				this.rdoInpEnable.Checked = true;
			else
				this.rdoInpDisable.Checked = true;

			//Get EL setting
			if(CSelectedAxis.ElLogic == 0)	
				this.rdoElLowActive.Checked = true;
			else
				this.rdoElHighActive.Checked = true;

			// An ElReact of 0 selects the immediate stop, and any other value selects deceleration
			// to stop.
			if(CSelectedAxis.ElReact == 0)	
				this.rdoElStopImmed.Checked = true;
			else
				this.rdoElStopDec.Checked = true;
					
			//Get ORG setting
			if(CSelectedAxis.OrgLogic == 0 )
				this.rdoOrgLowActive.Checked = true;
			else
				this.rdoOrgHighActive.Checked = true;

			if(CSelectedAxis.EzLogic == 0 )
				this.rdoEZLowActive.Checked = true;
			else
				this.rdoEZHighActive.Checked = true;

			//Get SW EL Setting
			if(CSelectedAxis.SwPelEnable == 1)
				this.rdoSwPelEnable.Checked = true;
			else
				this.rdoSwPelDisable.Checked = true;

			if(CSelectedAxis.SwMelEnable == 1)
				this.rdoSwMelEnable.Checked = true;
			else
				this.rdoSwMelDisable.Checked = true;

			// The limits are shown as text and are parsed back with Convert.ToInt32 only when OK
			// is pressed.
			this.txbSELMinus.Text = Convert.ToString(CSelectedAxis.SwMelValue);
			this.txbSELPlus.Text = Convert.ToString(CSelectedAxis.SwPelValue);


            // This centres the form on the primary screen and replaces the designer's Location of
            // (200,200). For example, a 1920-pixel-wide screen and a 480-pixel-wide form give Left
            // = (1920 - 480) / 2 = 720.
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the base class disposal runs, because this form keeps no separate components
			// container.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rdoInpDisable = new System.Windows.Forms.RadioButton();
            this.rdoInpEnable = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rdoInpHighActive = new System.Windows.Forms.RadioButton();
            this.rdoInpLowActive = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdoAlmDisable = new System.Windows.Forms.RadioButton();
            this.rdoAlmEnable = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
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
            this.label12 = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.rdoOrgHighActive = new System.Windows.Forms.RadioButton();
            this.rdoOrgLowActive = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.rdoEZHighActive = new System.Windows.Forms.RadioButton();
            this.rdoEZLowActive = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.rdoElStopDec = new System.Windows.Forms.RadioButton();
            this.rdoElStopImmed = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.rdoElHighActive = new System.Windows.Forms.RadioButton();
            this.rdoElLowActive = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 220);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(256, 220);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel6.Controls.Add(this.rdoInpDisable);
            this.panel6.Controls.Add(this.rdoInpEnable);
            this.panel6.Controls.Add(this.label4);
            this.panel6.Location = new System.Drawing.Point(112, 104);
            this.panel6.Size = new System.Drawing.Size(112, 56);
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
            this.label4.Text = "En/Disable";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(8, 88);
            this.label5.Text = "INP";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel7.Controls.Add(this.rdoInpHighActive);
            this.panel7.Controls.Add(this.rdoInpLowActive);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Location = new System.Drawing.Point(8, 104);
            this.panel7.Size = new System.Drawing.Size(96, 56);
            // 
            // rdoInpHighActive
            // 
            this.rdoInpHighActive.Location = new System.Drawing.Point(8, 34);
            this.rdoInpHighActive.Text = "High Active";
            // 
            // rdoInpLowActive
            // 
            this.rdoInpLowActive.Checked = true;
            this.rdoInpLowActive.Location = new System.Drawing.Point(8, 18);
            this.rdoInpLowActive.Text = "Low Active";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(8, 2);
            this.label6.Text = "Logic";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel3.Controls.Add(this.rdoAlmDisable);
            this.panel3.Controls.Add(this.rdoAlmEnable);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Location = new System.Drawing.Point(112, 24);
            this.panel3.Size = new System.Drawing.Size(112, 56);
            // 
            // rdoAlmDisable
            // 
            this.rdoAlmDisable.Checked = true;
            this.rdoAlmDisable.Location = new System.Drawing.Point(6, 34);
            this.rdoAlmDisable.Text = "Disable";
            // 
            // rdoAlmEnable
            // 
            this.rdoAlmEnable.Location = new System.Drawing.Point(6, 18);
            this.rdoAlmEnable.Size = new System.Drawing.Size(90, 20);
            this.rdoAlmEnable.Text = "Enable";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(8, 2);
            this.label3.Text = "En/Disable";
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
            this.panel1.Size = new System.Drawing.Size(96, 56);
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
            this.panel4.Location = new System.Drawing.Point(344, 104);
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
            this.panel19.Size = new System.Drawing.Size(96, 56);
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
            this.txbSELMinus.Location = new System.Drawing.Point(352, 184);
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
            this.txbSELPlus.Location = new System.Drawing.Point(240, 184);
            this.txbSELPlus.Size = new System.Drawing.Size(64, 22);
            this.txbSELPlus.Text = "20000";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(240, 168);
            this.label18.Size = new System.Drawing.Size(120, 20);
            this.label18.Text = "Software EL Plus";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(8, 168);
            this.label12.Text = "ORG";
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel15.Controls.Add(this.rdoOrgHighActive);
            this.panel15.Controls.Add(this.rdoOrgLowActive);
            this.panel15.Controls.Add(this.label13);
            this.panel15.Location = new System.Drawing.Point(8, 184);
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
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(112, 168);
            this.label14.Text = "EZ";
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel17.Controls.Add(this.rdoEZHighActive);
            this.panel17.Controls.Add(this.rdoEZLowActive);
            this.panel17.Controls.Add(this.label15);
            this.panel17.Location = new System.Drawing.Point(112, 184);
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
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel10.Controls.Add(this.rdoElStopDec);
            this.panel10.Controls.Add(this.rdoElStopImmed);
            this.panel10.Controls.Add(this.label7);
            this.panel10.Location = new System.Drawing.Point(344, 24);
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
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel11.Controls.Add(this.rdoElHighActive);
            this.panel11.Controls.Add(this.rdoElLowActive);
            this.panel11.Controls.Add(this.label9);
            this.panel11.Location = new System.Drawing.Point(240, 24);
            this.panel11.Size = new System.Drawing.Size(96, 56);
            // 
            // rdoElHighActive
            // 
            this.rdoElHighActive.Location = new System.Drawing.Point(8, 34);
            this.rdoElHighActive.Text = "High Active";
            // 
            // rdoElLowActive
            // 
            this.rdoElLowActive.Checked = true;
            this.rdoElLowActive.Location = new System.Drawing.Point(8, 18);
            this.rdoElLowActive.Text = "Low Active";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(8, 2);
            this.label9.Text = "Logic";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(312, 192);
            this.label10.Size = new System.Drawing.Size(40, 16);
            this.label10.Text = "Unit";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(432, 192);
            this.label11.Size = new System.Drawing.Size(40, 16);
            this.label11.Text = "Unit";
            // 
            // FormMotionIOSetting
            // 
            this.ClientSize = new System.Drawing.Size(466, 248);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.panel17);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txbSELMinus);
            this.Controls.Add(this.panel19);
            this.Controls.Add(this.txbSELPlus);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label18);
            this.Location = new System.Drawing.Point(200, 200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Motion IO Setting";

		}
		#endregion
        
		/// <summary>
		/// Each radio pair sits in its own panel, so exactly one button of the pair is checked.
		/// Testing the first button is enough to pick the value, and this mirrors the constructor's
		/// mapping: Low Active and Stop Immed. give 0, and Enable gives 1.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
            int SwMelValue, SwPelValue;
            // A parse failure leaves the form open, and nothing is stored on the axis before both
            // limits have been read.
            try
            {
                // Empty or non-numeric text throws FormatException, and values outside the Int32
                // range throw OverflowException.
                SwMelValue = Convert.ToInt32(this.txbSELMinus.Text);
                // The plus limit is parsed only after the minus limit succeeds. Either failure
                // lands in the same catch block.
                SwPelValue = Convert.ToInt32(this.txbSELPlus.Text);
            }
			
            catch(System.Exception)
            {
                // A bad value keeps the form open so the user can correct it. OK can be pressed
                // again, and it writes everything.
                MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

			//put new value to AxisObject			
            if(this.rdoAlmLowActive.Checked)
                CSelectedAxis.AlmLogic = 0;
            else
                CSelectedAxis.AlmLogic = 1;

            // Writing 1 for Enable makes a round trip stable: an axis opened with AlmEnable 1 and
            // confirmed unchanged keeps the value 1.
            if(this.rdoAlmEnable.Checked)
                CSelectedAxis.AlmEnable = 1;
            else
                CSelectedAxis.AlmEnable = 0;

            if(this.rdoInpLowActive.Checked)
                CSelectedAxis.InpLogic = 0;
            else
                CSelectedAxis.InpLogic = 1;

            if(this.rdoInpEnable.Checked)
                CSelectedAxis.InpEnable = 1;
            else
                CSelectedAxis.InpEnable = 0;

            if(this.rdoElLowActive.Checked)
                CSelectedAxis.ElLogic = 0;
            else
                CSelectedAxis.ElLogic = 1;

            // This writes the inverse of the constructor's ElReact test. Immediate stop gives 0,
            // and deceleration gives 1.
            if(this.rdoElStopImmed.Checked)
                CSelectedAxis.ElReact = 0;
            else
                CSelectedAxis.ElReact = 1;

            if(this.rdoOrgLowActive.Checked)
                CSelectedAxis.OrgLogic = 0;
            else
                CSelectedAxis.OrgLogic = 1;

            if(this.rdoEZLowActive.Checked)
                CSelectedAxis.EzLogic = 0;
            else
                CSelectedAxis.EzLogic = 1;

            if(this.rdoSwPelEnable.Checked)
                CSelectedAxis.SwPelEnable = 1;
            else
                CSelectedAxis.SwPelEnable = 0;

            if(this.rdoSwMelEnable.Checked)
                CSelectedAxis.SwMelEnable = 1;
            else
                CSelectedAxis.SwMelEnable = 0;
            // The parsed integers are stored last, after all the radio fields. For example, the
            // default text "-20000" becomes SwMelValue -20000.
            CSelectedAxis.SwMelValue = SwMelValue;
            CSelectedAxis.SwPelValue = SwPelValue;


			// The form closes only after every field has been written. A parse failure returned
			// earlier and leaves the form open.
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The axis is not touched here, so any changes made in the controls are discarded with
			// the form.
			this.Close();
		}
	}
}

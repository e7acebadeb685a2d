/*
 * Lets the user view and edit one axis's pulse settings: output mode, input mode, input logic,
 * input source and pulses per unit. The constructor turns the axis's stored codes into checked
 * radio buttons and text, and the OK handler turns the controls back into codes and writes them
 * onto the same axis object, so both must keep the same code-to-button table. Each group of radio
 * buttons sits in its own panel, which keeps the groups' selections independent of each other.
 * Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVBENIX
{
	/// <summary>
	/// Summary description for FormPulseIOSetting.
	/// </summary>
	public class FormPulseIOSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rdoOUT_DIR;
		private System.Windows.Forms.RadioButton rdoOUT_DIR_OUT_NEG;
		private System.Windows.Forms.RadioButton rdoOUT_DIR_ALL_NEG;
		private System.Windows.Forms.RadioButton rdoOUT_DIR_DIR_NEG;
		private System.Windows.Forms.RadioButton rdoCW_CCW_ALL_NEG;
		private System.Windows.Forms.RadioButton rdoO_CW_CCW;
		private System.Windows.Forms.RadioButton rdoAB_1X;
		private System.Windows.Forms.RadioButton rdoAB_2X;
		private System.Windows.Forms.RadioButton rdoCWCCW;
		private System.Windows.Forms.RadioButton rdoAB_4X;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txbPulsePerUnit;
		private System.Windows.Forms.RadioButton rdoBAPhase;
		private System.Windows.Forms.RadioButton rdoABPhase;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabOutPulse;
		private System.Windows.Forms.TabPage tabInPulse;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton rdoPulseInLogInverse;
		private System.Windows.Forms.RadioButton rdoPulseInLogNormal;
		private System.Windows.Forms.RadioButton rdoPulseInSourcePO;
		private System.Windows.Forms.RadioButton rdoPulseInSourceEnc;
		/// <summary>
		/// Axis whose settings are shown; the constructor only reads it and the OK handler is the
		/// only place that writes to it.
		/// </summary>
		AdvRefFunc.CAxisObject CSelectedAxis;



		

		public FormPulseIOSetting(AdvRefFunc.CAxisObject SelectedAxis)
		{
		
			// Must run first: it creates the controls and sets designer defaults for Checked and
			// Text, which the code below then overrides from the axis.
			InitializeComponent();

			CSelectedAxis = SelectedAxis;
			
			if (CSelectedAxis.PulseInMode == 0x01) 
			{
				rdoAB_1X.Checked = true;
			}
			else if (CSelectedAxis.PulseInMode == 0x02) 
			{
				rdoAB_2X.Checked = true;
			}
			else if (CSelectedAxis.PulseInMode == 0x04) 
			{
				rdoAB_4X.Checked = true;
			}
			else 
			{
				// Any code other than 0x01, 0x02 or 0x04 lands here, and OK saves this button as
				// 0x08, so an input mode of 0x08 round-trips unchanged.
				rdoCWCCW.Checked = true;
			}

			if (CSelectedAxis.PulseInLogic == 0x00) 
			{
				rdoPulseInLogNormal.Checked = true;
			}
			else 
			{
				rdoPulseInLogInverse.Checked = true;
			}

			if (CSelectedAxis.PulseInSource == 0x00) 
			{
				rdoPulseInSourceEnc.Checked = true;
			}
			else 
			{
				rdoPulseInSourcePO.Checked = true;
			}


			if (CSelectedAxis.PulseOutMode == 0x01) 
			{
				rdoOUT_DIR.Checked = true;
			}
			else if (CSelectedAxis.PulseOutMode == 0x02) 
			{
				rdoOUT_DIR_OUT_NEG.Checked = true;
			}
			else if (CSelectedAxis.PulseOutMode == 0x04) 
			{
				rdoOUT_DIR_DIR_NEG.Checked = true;
			}
			else if (CSelectedAxis.PulseOutMode == 0x08) 
			{
				rdoOUT_DIR_ALL_NEG.Checked = true;
			}
			else if (CSelectedAxis.PulseOutMode == 0x10) 
			{
				rdoO_CW_CCW.Checked = true;
			}
			else if (CSelectedAxis.PulseOutMode == 0x20) 
			{
				rdoCW_CCW_ALL_NEG.Checked = true;
			}
			else if (CSelectedAxis.PulseOutMode == 0x80) 
			{
				rdoBAPhase.Checked = true;
			}
			else
			{
				// Reached by 0x40 and by any unmatched code; for example a stored 0x03 shows as
				// this button and is written back as 0x40 if OK is pressed.
				rdoABPhase.Checked = true;
			}

			txbPulsePerUnit.Text = CSelectedAxis.PulsePerUnit.ToString();
			
			// Centres the form on the primary screen, replacing the Location set in
			// InitializeComponent; a 1024-pixel-wide screen and a 376-pixel-wide form give Left =
			// (1024 - 376) / 2 = 324.
			this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
			this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdoBAPhase = new System.Windows.Forms.RadioButton();
			this.rdoABPhase = new System.Windows.Forms.RadioButton();
			this.rdoCW_CCW_ALL_NEG = new System.Windows.Forms.RadioButton();
			this.rdoO_CW_CCW = new System.Windows.Forms.RadioButton();
			this.rdoOUT_DIR_ALL_NEG = new System.Windows.Forms.RadioButton();
			this.rdoOUT_DIR_DIR_NEG = new System.Windows.Forms.RadioButton();
			this.rdoOUT_DIR_OUT_NEG = new System.Windows.Forms.RadioButton();
			this.rdoOUT_DIR = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rdoCWCCW = new System.Windows.Forms.RadioButton();
			this.rdoAB_4X = new System.Windows.Forms.RadioButton();
			this.rdoAB_2X = new System.Windows.Forms.RadioButton();
			this.rdoAB_1X = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.txbPulsePerUnit = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabOutPulse = new System.Windows.Forms.TabPage();
			this.tabInPulse = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.rdoPulseInLogInverse = new System.Windows.Forms.RadioButton();
			this.rdoPulseInLogNormal = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rdoPulseInSourcePO = new System.Windows.Forms.RadioButton();
			this.rdoPulseInSourceEnc = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(208, 312);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(32, 312);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel1.Controls.Add(this.rdoBAPhase);
			this.panel1.Controls.Add(this.rdoABPhase);
			this.panel1.Controls.Add(this.rdoCW_CCW_ALL_NEG);
			this.panel1.Controls.Add(this.rdoO_CW_CCW);
			this.panel1.Controls.Add(this.rdoOUT_DIR_ALL_NEG);
			this.panel1.Controls.Add(this.rdoOUT_DIR_DIR_NEG);
			this.panel1.Controls.Add(this.rdoOUT_DIR_OUT_NEG);
			this.panel1.Controls.Add(this.rdoOUT_DIR);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Size = new System.Drawing.Size(328, 216);
			// 
			// rdoBAPhase
			// 
			this.rdoBAPhase.Location = new System.Drawing.Point(16, 192);
			this.rdoBAPhase.Size = new System.Drawing.Size(304, 20);
			this.rdoBAPhase.Text = "AB Phase, A lag";
			// 
			// rdoABPhase
			// 
			this.rdoABPhase.Location = new System.Drawing.Point(16, 168);
			this.rdoABPhase.Size = new System.Drawing.Size(304, 20);
			this.rdoABPhase.Text = "AB Phase, B lag";
			// 
			// rdoCW_CCW_ALL_NEG
			// 
			this.rdoCW_CCW_ALL_NEG.Location = new System.Drawing.Point(16, 144);
			this.rdoCW_CCW_ALL_NEG.Size = new System.Drawing.Size(304, 20);
			this.rdoCW_CCW_ALL_NEG.Text = "CW/CCW Falling edge";
			// 
			// rdoO_CW_CCW
			// 
			this.rdoO_CW_CCW.Checked = true;
			this.rdoO_CW_CCW.Location = new System.Drawing.Point(16, 120);
			this.rdoO_CW_CCW.Size = new System.Drawing.Size(304, 20);
			this.rdoO_CW_CCW.Text = "CW/CCW Rising edge";
			// 
			// rdoOUT_DIR_ALL_NEG
			// 
			this.rdoOUT_DIR_ALL_NEG.Location = new System.Drawing.Point(16, 96);
			this.rdoOUT_DIR_ALL_NEG.Size = new System.Drawing.Size(304, 20);
			this.rdoOUT_DIR_ALL_NEG.Text = "OUT/DIR-OUT is falling edge, DIR+ is Low level";
			// 
			// rdoOUT_DIR_DIR_NEG
			// 
			this.rdoOUT_DIR_DIR_NEG.Location = new System.Drawing.Point(16, 72);
			this.rdoOUT_DIR_DIR_NEG.Size = new System.Drawing.Size(304, 20);
			this.rdoOUT_DIR_DIR_NEG.Text = "OUT/DIR-OUT is rising edge, DIR+ is Low level";
			// 
			// rdoOUT_DIR_OUT_NEG
			// 
			this.rdoOUT_DIR_OUT_NEG.Location = new System.Drawing.Point(16, 48);
			this.rdoOUT_DIR_OUT_NEG.Size = new System.Drawing.Size(304, 20);
			this.rdoOUT_DIR_OUT_NEG.Text = "OUT/DIR-OUT is falling edge, DIR+ is High level";
			// 
			// rdoOUT_DIR
			// 
			this.rdoOUT_DIR.Location = new System.Drawing.Point(16, 24);
			this.rdoOUT_DIR.Size = new System.Drawing.Size(304, 20);
			this.rdoOUT_DIR.Text = "OUT/DIR-OUT is rising edge, DIR+ is High level";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(144, 20);
			this.label1.Text = "Pulse Output Mode";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel2.Controls.Add(this.rdoCWCCW);
			this.panel2.Controls.Add(this.rdoAB_4X);
			this.panel2.Controls.Add(this.rdoAB_2X);
			this.panel2.Controls.Add(this.rdoAB_1X);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Location = new System.Drawing.Point(8, 88);
			this.panel2.Size = new System.Drawing.Size(328, 80);
			// 
			// rdoCWCCW
			// 
			this.rdoCWCCW.Location = new System.Drawing.Point(112, 56);
			this.rdoCWCCW.Text = "CW/CCW";
			// 
			// rdoAB_4X
			// 
			this.rdoAB_4X.Location = new System.Drawing.Point(16, 56);
			this.rdoAB_4X.Text = "4X AB Phase";
			// 
			// rdoAB_2X
			// 
			this.rdoAB_2X.Location = new System.Drawing.Point(112, 32);
			this.rdoAB_2X.Text = "2X AB Phase";
			// 
			// rdoAB_1X
			// 
			this.rdoAB_1X.Checked = true;
			this.rdoAB_1X.Location = new System.Drawing.Point(16, 32);
			this.rdoAB_1X.Text = "1X AB Phase";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Size = new System.Drawing.Size(136, 20);
			this.label2.Text = "Pulse In Mode";
			// 
			// txbPulsePerUnit
			// 
			this.txbPulsePerUnit.Location = new System.Drawing.Point(96, 280);
			this.txbPulsePerUnit.Size = new System.Drawing.Size(72, 22);
			this.txbPulsePerUnit.Text = "1";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 280);
			this.label19.Size = new System.Drawing.Size(120, 20);
			this.label19.Text = "Pulse Per Unit:";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabOutPulse);
			this.tabControl.Controls.Add(this.tabInPulse);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(352, 264);
			// 
			// tabOutPulse
			// 
			this.tabOutPulse.Controls.Add(this.panel1);
			this.tabOutPulse.Location = new System.Drawing.Point(4, 21);
			this.tabOutPulse.Size = new System.Drawing.Size(344, 239);
			this.tabOutPulse.Text = "Output Pulse";
			// 
			// tabInPulse
			// 
			this.tabInPulse.Controls.Add(this.panel4);
			this.tabInPulse.Controls.Add(this.panel3);
			this.tabInPulse.Controls.Add(this.panel2);
			this.tabInPulse.Location = new System.Drawing.Point(4, 21);
			this.tabInPulse.Size = new System.Drawing.Size(344, 239);
			this.tabInPulse.Text = "Input Pulse";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel4.Controls.Add(this.rdoPulseInLogInverse);
			this.panel4.Controls.Add(this.rdoPulseInLogNormal);
			this.panel4.Controls.Add(this.label4);
			this.panel4.Location = new System.Drawing.Point(192, 8);
			this.panel4.Size = new System.Drawing.Size(144, 72);
			// 
			// rdoPulseInLogInverse
			// 
			this.rdoPulseInLogInverse.Location = new System.Drawing.Point(16, 48);
			this.rdoPulseInLogInverse.Text = "Inverse Dir.";
			// 
			// rdoPulseInLogNormal
			// 
			this.rdoPulseInLogNormal.Checked = true;
			this.rdoPulseInLogNormal.Location = new System.Drawing.Point(16, 24);
			this.rdoPulseInLogNormal.Text = "Don't Inverse";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Size = new System.Drawing.Size(136, 20);
			this.label4.Text = "Logic";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panel3.Controls.Add(this.rdoPulseInSourcePO);
			this.panel3.Controls.Add(this.rdoPulseInSourceEnc);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Location = new System.Drawing.Point(8, 8);
			this.panel3.Size = new System.Drawing.Size(176, 72);
			// 
			// rdoPulseInSourcePO
			// 
			this.rdoPulseInSourcePO.Location = new System.Drawing.Point(16, 48);
			this.rdoPulseInSourcePO.Size = new System.Drawing.Size(168, 20);
			this.rdoPulseInSourcePO.Text = "Pulse Output (External)";
			// 
			// rdoPulseInSourceEnc
			// 
			this.rdoPulseInSourceEnc.Checked = true;
			this.rdoPulseInSourceEnc.Location = new System.Drawing.Point(16, 24);
			this.rdoPulseInSourceEnc.Size = new System.Drawing.Size(128, 20);
			this.rdoPulseInSourceEnc.Text = "Encoder (Internal)";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Size = new System.Drawing.Size(136, 20);
			this.label3.Text = "Source";
			// 
			// FormPulseIOSetting
			// 
			this.ClientSize = new System.Drawing.Size(370, 344);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.txbPulsePerUnit);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Location = new System.Drawing.Point(200, 100);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Pulse IO Setting";
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			uint PulsePerUnit;
			try 
			{
				// The text is parsed before any mode choice is stored, so a rejected entry leaves
				// the axis as it was and the dialog stays open. ToUInt32 throws on empty text,
				// signs, decimals, and values above 4294967295.
				PulsePerUnit = System.Convert.ToUInt32(txbPulsePerUnit.Text);
			}
			catch(Exception)
			{
				MessageBox.Show("The format of input value is incorrect", "EVBENIX", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}

			// The choices reach the axis only here, when OK is pressed; changing a radio button
			// alone writes nothing.
			if (rdoAB_1X.Checked == true) 
			{
				CSelectedAxis.PulseInMode = 0x01;
			}
			else if (rdoAB_2X.Checked == true) 
			{
				CSelectedAxis.PulseInMode = 0x02;
			}
			else if (rdoAB_4X.Checked == true) 
			{
				CSelectedAxis.PulseInMode = 0x04;
			}
			else 
			{
				CSelectedAxis.PulseInMode = 0x08;
			}

			if (rdoPulseInLogNormal.Checked == true) 
			{
				CSelectedAxis.PulseInLogic = 0x00;
			}
			else 
			{
				CSelectedAxis.PulseInLogic = 0x01;
			}

			if (rdoPulseInSourceEnc.Checked == true) 
			{
				CSelectedAxis.PulseInSource = 0x00;
			}
			else 
			{
				CSelectedAxis.PulseInSource = 0x01;
			}


			// This chain has no final else, so if no output button were checked the axis would
			// keep its previous PulseOutMode.
			if (rdoOUT_DIR.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x01;
			}
			else if (rdoOUT_DIR_OUT_NEG.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x02;
			}
			else if (rdoOUT_DIR_DIR_NEG.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x04;
			}
			else if (rdoOUT_DIR_ALL_NEG.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x08;
			}
			else if (rdoO_CW_CCW.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x10;
			}
			else if (rdoCW_CCW_ALL_NEG.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x20;
			}
			else if (rdoABPhase.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x40;
			}
			else if (rdoBAPhase.Checked == true) 
			{
				CSelectedAxis.PulseOutMode = 0x80;
			}

			// Zero passes the parse and is stored as is.
			CSelectedAxis.PulsePerUnit = PulsePerUnit;

			// DialogResult is left unset, so if the form was shown with ShowDialog it reports
			// Cancel here too, and a caller cannot tell OK from Cancel by that result alone.
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing has been written to the axis at this point, so closing discards every edit.
			this.Close();
		}
	}
}

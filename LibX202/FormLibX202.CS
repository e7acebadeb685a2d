using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AdvRefFunc;
//-----------------------------------------------------
namespace LibX202
{
	/// <summary>
	/// Summary description for FormLibX202.
	/// </summary>
	public class FormLibX202 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabConfig;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ComboBox cboBaudRate0;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboBaudRate1;
		private System.Windows.Forms.Label labDeviceNum;
		//--------------------------副程式-------------------
		public FormLibX202()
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
			base.Dispose( disposing );
		}
		//-----------------------------------------------------
	    /// <summary>
		/// Designer產生程式碼
		/// </summary>
		
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.cboBaudRate0 = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabConfig = new System.Windows.Forms.TabPage();
			this.labDeviceNum = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cboBaudRate1 = new System.Windows.Forms.ComboBox();
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(16, 32);
			this.label2.Text = "Ring 0 Bard rate:";
			//
			// cboBaudRate0
			//
			this.cboBaudRate0.Items.Add("2.5M");
			this.cboBaudRate0.Items.Add("5M");
			this.cboBaudRate0.Items.Add("10M");
			this.cboBaudRate0.Items.Add("20M");
			this.cboBaudRate0.Location = new System.Drawing.Point(120, 32);
			this.cboBaudRate0.Size = new System.Drawing.Size(100, 20);
			//
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(144, 104);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// tabControl1
			//
			this.tabControl1.Controls.Add(this.tabConfig);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(632, 496);
			//
			// tabConfig
			//
			this.tabConfig.Controls.Add(this.cboBaudRate1);
			this.tabConfig.Controls.Add(this.label1);
			this.tabConfig.Controls.Add(this.btnOK);
			this.tabConfig.Controls.Add(this.cboBaudRate0);
			this.tabConfig.Controls.Add(this.label2);
			this.tabConfig.Controls.Add(this.labDeviceNum);
			this.tabConfig.Location = new System.Drawing.Point(4, 21);
			this.tabConfig.Size = new System.Drawing.Size(624, 471);
			this.tabConfig.Text = "Configuration";
			//
			// labDeviceNum
			//
			this.labDeviceNum.Location = new System.Drawing.Point(376, 8);
			this.labDeviceNum.Size = new System.Drawing.Size(184, 24);
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Text = "Ring 1 Bard rate:";
			//
			// cboBaudRate1
			//
			this.cboBaudRate1.Items.Add("2.5M");
			this.cboBaudRate1.Items.Add("5M");
			this.cboBaudRate1.Items.Add("10M");
			this.cboBaudRate1.Items.Add("20M");
			this.cboBaudRate1.Location = new System.Drawing.Point(120, 64);
			this.cboBaudRate1.Size = new System.Drawing.Size(100, 20);
			//
			// FormLibX202
			//			
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(632, 464);
			this.ControlBox = false;
			this.Controls.Add(this.tabControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Form1";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormLibX202_Closing);
			this.Load += new System.EventHandler(this.FormLibX202_Load);

		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		
		static void Main() 
		{
			Application.Run(new FormLibX202());
		}

		private void FormLibX202_Load(object sender, System.EventArgs e)
		{
			labDeviceNum.Text="Device Number: 0X"+Convert.ToString(BaseClass.MasDevObject.m_DeviceNumber,16);
			cboBaudRate0.SelectedIndex=(int)BaseClass.MasDevObject.MasOpera_GetBaudRate(0);
			cboBaudRate1.SelectedIndex=(int)BaseClass.MasDevObject.MasOpera_GetBaudRate(1);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{			
			uint brRing0=(uint)cboBaudRate0.SelectedIndex;			
			uint brRing1=(uint)cboBaudRate1.SelectedIndex;
			if((BaseClass.MasDevObject.MasOpera_SetBaudRate(0,brRing0))&&(BaseClass.MasDevObject.MasOpera_SetBaudRate(1,brRing1)))
			{
				System.Windows.Forms.MessageBox.Show("Please refresh Master Device to get the new slave list" , "Advantech Motion", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Information, 
					System.Windows.Forms.MessageBoxDefaultButton.Button1);	
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Invalid baud rate setting" , "Advantech Motion", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Error, 
					System.Windows.Forms.MessageBoxDefaultButton.Button1);	
			}
		}

		private void FormLibX202_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
				BaseClass.MasDevObject.DeviceClose();
		}
	}//End of Public FormLibX202 class
}//End of namespace

/*
 * Lets the user edit an axis's maximum velocity, acceleration and deceleration, and writes them
 * back to the axis only if they fit limits derived from the PCL6045B constants. The constructor
 * fills the three text boxes from the axis. OK runs IsAxVelValid first, and its rate output feeds
 * IsAxAccValid for both acceleration and deceleration. Both checks convert units to pulses through
 * the axis's PulsePerUnit, and on failure they report the allowed range back in units.
 */
using AdvRefFunc;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
namespace EVBENIX
{	
	public class FormSpeedRange : System.Windows.Forms.Form
	{
        /// <summary>
        /// A velocity in pulses/s divided by this value gives the rate, which must lie from
        /// PCL6045B_MIN_RATE to PCL6045B_MAX_RATE.
        /// </summary>
        public const double PCL6045B_1R_MAX_V = 65535;
        public const double PCL6045B_MAX_RATE = 100;
        public const double PCL6045B_MIN_RATE = 0.1;
        /// <summary>
        /// IsAxAccValid divides K1 by (RUR + 1) times K2, and the two RUR limits give the two ends
        /// of the acceleration range.
        /// </summary>
        public const double PCL6045B_K1 = 1.96608E7;
        public const double PCL6045B_MAX_RUR = 65535;
        public const double PCL6045B_MIN_RUR = 1;
        public const double PCL6045B_K2_T = 4;
        public const double PCL6045B_K2_S = 2;

		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txbMaxDec;
		private System.Windows.Forms.TextBox txbMaxAcc;
		private System.Windows.Forms.TextBox txbMaxVel;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.Label label98;
        /// <summary>
        /// The axis being edited; it is read in the constructor and written only by a successful
        /// OK.
        /// </summary>
        CAxisObject CSelectedAxis;

        public FormSpeedRange(CAxisObject SelectedAxis)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
            InitializeComponent();
            CSelectedAxis = SelectedAxis;
            this.txbMaxVel.Text = CSelectedAxis.MaxVel.ToString();
            this.txbMaxDec.Text = CSelectedAxis.MaxDec.ToString();
            this.txbMaxAcc.Text = CSelectedAxis.MaxAcc.ToString();

            // Centres the form on the primary screen rather than on its owner.
            this.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            label14 = new System.Windows.Forms.Label();
            txbMaxDec = new System.Windows.Forms.TextBox();
            txbMaxAcc = new System.Windows.Forms.TextBox();
            txbMaxVel = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            btnCancel = new System.Windows.Forms.Button();
            btnOk = new System.Windows.Forms.Button();
            label46 = new System.Windows.Forms.Label();
            label47 = new System.Windows.Forms.Label();
            label97 = new System.Windows.Forms.Label();
            label98 = new System.Windows.Forms.Label();
            label14.Location = new System.Drawing.Point(248, 24);
            label14.Size = new System.Drawing.Size(48, 20);
            label14.Text = "Unit/sec";
            // 
            // txbMaxDec
            // 
            this.txbMaxDec.Location = new System.Drawing.Point(144, 72);
            this.txbMaxDec.Text = "10000000";
            // 
            // txbMaxAcc
            // 
            this.txbMaxAcc.Location = new System.Drawing.Point(144, 48);
            this.txbMaxAcc.Text = "10000000";
            // 
            // txbMaxVel
            // 
            this.txbMaxVel.Location = new System.Drawing.Point(144, 24);
            this.txbMaxVel.Text = "80000";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(32, 72);
            this.label7.Size = new System.Drawing.Size(119, 20);
            this.label7.Text = "Max Deceleration:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(32, 48);
            this.label8.Size = new System.Drawing.Size(111, 24);
            this.label8.Text = "Max Acceleration:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(32, 24);
            this.label5.Size = new System.Drawing.Size(95, 20);
            this.label5.Text = "Max Velocity:";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(211, 104);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(35, 104);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label46
            // 
            this.label46.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label46.Location = new System.Drawing.Point(296, 73);
            this.label46.Size = new System.Drawing.Size(24, 16);
            this.label46.Text = "2";
            // 
            // label47
            // 
            this.label47.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label47.Location = new System.Drawing.Point(296, 49);
            this.label47.Size = new System.Drawing.Size(24, 16);
            this.label47.Text = "2";
            // 
            // label97
            // 
            this.label97.Location = new System.Drawing.Point(248, 78);
            this.label97.Size = new System.Drawing.Size(72, 20);
            this.label97.Text = "Unit/sec";
            // 
            // label98
            // 
            this.label98.Location = new System.Drawing.Point(248, 49);
            this.label98.Size = new System.Drawing.Size(64, 24);
            this.label98.Text = "Unit/sec";
            // 
            // FormSpeedRange
            // 
            this.ClientSize = new System.Drawing.Size(362, 136);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.label97);
            this.Controls.Add(this.label98);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txbMaxDec);
            this.Controls.Add(this.txbMaxAcc);
            this.Controls.Add(this.txbMaxVel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Text = "Speed Range";

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
            try
            {
                double MaxRate = 0, RealMinVel = 0, RealMaxVel = 0, RealMin = 0, RealMax = 0;
                // The velocity check must come first: its MaxRate output scales both acceleration
                // limits, so a bad velocity stops before acceleration is checked.
                if (IsAxVelValid(Convert.ToDouble(this.txbMaxVel.Text), ref MaxRate, ref RealMinVel, ref RealMaxVel) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Max Velocity should be within [" + RealMinVel + "," + RealMaxVel + "] unit/s.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (IsAxAccValid(Convert.ToDouble(this.txbMaxAcc.Text), MaxRate, ref RealMin, ref RealMax) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Max Acceleration should be within [" + RealMin + "," + RealMax + "] unit/s.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                // RealMin and RealMax are reused, and IsAxAccValid zeroes them again, so the
                // deceleration message shows its own range.
                if (IsAxAccValid(Convert.ToDouble(this.txbMaxDec.Text), MaxRate, ref RealMin, ref RealMax) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Max Deceleration should be within [" + RealMin + "," + RealMax + "] unit/s.", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                // The values are stored only once all three have passed, so a failure leaves the
                // axis as it was.
                CSelectedAxis.MaxVel = Convert.ToDouble(this.txbMaxVel.Text);
                CSelectedAxis.MaxAcc = Convert.ToDouble(this.txbMaxAcc.Text);
                CSelectedAxis.MaxDec = Convert.ToDouble(this.txbMaxDec.Text);				

            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("The format of input value is incorrect", "EVBENIX", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            this.Close();
		}

        public bool IsAxVelValid(double inputVel, ref double MaxRate, ref double RealMinVel, ref double RealMaxVel)
        {
            double nR = 0;
            double r_P = 0;

            MaxRate = 0;
            RealMinVel = 0;
            RealMaxVel = 0;

            nR = inputVel;
            nR = nR * CSelectedAxis.PulsePerUnit;
            // With PulsePerUnit 1, 80000 / 65535 gives about 1.2207, which is inside [0.1, 100],
            // so MaxRate becomes 1.2207. When out of range, the reported bounds are 65535 × 100
            // and 65535 × 0.1 pulses/s divided by PulsePerUnit, that is 6553500 and 6553.5 units/s
            // when it is 1.
            r_P = nR / PCL6045B_1R_MAX_V;

            if (r_P > PCL6045B_MAX_RATE || r_P < PCL6045B_MIN_RATE)
            {
                RealMaxVel = (PCL6045B_1R_MAX_V * PCL6045B_MAX_RATE) / CSelectedAxis.PulsePerUnit;
                RealMinVel = (PCL6045B_1R_MAX_V * PCL6045B_MIN_RATE) / CSelectedAxis.PulsePerUnit;
                return false;
            }
            else
            {
                MaxRate = r_P;
                return true;
            }

        }

        public bool IsAxAccValid(double inputAcc, double MaxRate, ref double RealMinAcc, ref double RealMaxAcc)
        {

            double K = 0;
            double K2 = 0;
            double r_P = 0, nRUR = 0;

            RealMinAcc = 0;
            RealMaxAcc = 0;

            nRUR = inputAcc;
            nRUR = nRUR * CSelectedAxis.PulsePerUnit;

            // A jerk of zero picks K2 = 4 and any other jerk picks 2, which doubles both
            // acceleration limits.
            if (CSelectedAxis.Jerk == 0)
                K2 = PCL6045B_K2_T;
            else
                K2 = PCL6045B_K2_S;

            // Lower limit: with K2 = 4, K = 19660800 / (65536 × 4) = 75, so at MaxRate 1.2207 the
            // minimum is about 91.6 pulses/s².
            K = PCL6045B_K1 / ((PCL6045B_MAX_RUR + 1) * K2);

            r_P = MaxRate * K;
            RealMinAcc = r_P;

            K = PCL6045B_K1 / ((PCL6045B_MIN_RUR + 1) * K2);	//unit value of MaxRate is P/S,so transpose it to unit value of r/s

            // Upper limit: with K2 = 4, K = 19660800 / 8 = 2457600, giving about 3000046 at
            // MaxRate 1.2207, so an input of 10000000 with PulsePerUnit 1 fails.
            r_P = MaxRate * K;
            RealMaxAcc = r_P;
            // The comparison is made in pulses, and the bounds are converted to units only on
            // failure, so after a true return the ref values still hold pulse figures.
            if (nRUR > RealMaxAcc || nRUR < RealMinAcc)
            {
                RealMinAcc = RealMinAcc / CSelectedAxis.PulsePerUnit;
                RealMaxAcc = RealMaxAcc / CSelectedAxis.PulsePerUnit;
                return false;
            }
            else
                return true;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the form without changing the axis.
            this.Close();
        }

        
	}
}

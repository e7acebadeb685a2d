/*
 * Shows a dialog that edits an axis's maximum velocity, acceleration and deceleration. The
 * constructor fills three text boxes from the axis. OK parses and checks velocity first, and its
 * pulse rate becomes the ceiling passed to the deceleration and acceleration checks. The three
 * values are written back to the axis only after all of them pass. A failed check or unparsable
 * text shows a message and leaves the dialog open, while Cancel closes it without touching the
 * axis.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AdvRefFunc;

namespace LibX240
{
    /// <summary>
    /// Summary description for FormSpeedRange.
    /// </summary>
    public class FormSpeedRange : System.Windows.Forms.Form
    {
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

        /*---------     Axis Object Declare     ------------*/
        private CAxisObject CSelectedAxis;

        /// <summary>
        /// Keeps the axis reference so OK can write to it later, and replaces the designer defaults
        /// in the text boxes with the axis's current values.
        /// </summary>
        public FormSpeedRange(CAxisObject SelectedAxis)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Custom code
            //
            CSelectedAxis = SelectedAxis;
            this.txbMaxVel.Text = CSelectedAxis.MaxVel.ToString();
            this.txbMaxDec.Text = CSelectedAxis.MaxDec.ToString();
            this.txbMaxAcc.Text = CSelectedAxis.MaxAcc.ToString();

            // Center this form on screen
            this.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            // Uses the primary screen's full bounds rather than its working area, so the taskbar
            // is not taken into account when centering.
            this.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label14 = new System.Windows.Forms.Label();
            this.txbMaxDec = new System.Windows.Forms.TextBox();
            this.txbMaxAcc = new System.Windows.Forms.TextBox();
            this.txbMaxVel = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(248, 24);
            this.label14.Size = new System.Drawing.Size(48, 20);
            this.label14.Text = "Unit/sec";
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
            this.label46.Location = new System.Drawing.Point(296, 75);
            this.label46.Size = new System.Drawing.Size(24, 16);
            this.label46.Text = "2";
            //
            // label47
            //
            this.label47.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular);
            this.label47.Location = new System.Drawing.Point(296, 51);
            this.label47.Size = new System.Drawing.Size(24, 16);
            this.label47.Text = "2";
            //
            // label97
            //
            this.label97.Location = new System.Drawing.Point(248, 80);
            this.label97.Size = new System.Drawing.Size(72, 20);
            this.label97.Text = "Unit/sec";
            //
            // label98
            //
            this.label98.Location = new System.Drawing.Point(248, 51);
            this.label98.Size = new System.Drawing.Size(64, 24);
            this.label98.Text = "Unit/sec";
            //
            // FormSpeedRange
            //
            this.ClientSize = new System.Drawing.Size(362, 136);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.label97);
            this.Controls.Add(this.label98);
            this.Controls.Add(this.btnCancel);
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

        /// <summary>
        /// Checks run in the order velocity, deceleration, acceleration, and the first one that
        /// fails reports its range and stops the handler.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            double dblRealMinValue = 0.0;
            double dblRealMaxValue = 0.0;
            // Set by the velocity check and reused as the upper rate for the deceleration and
            // acceleration checks, so it stays 0 until velocity passes.
            double dblMaxRate=0;

            try
            {
                double InputVel = 0.0;
                double InputDec = 0.0;
                double InputAcc = 0.0;

                // Check Input Vel Value
                InputVel = System.Convert.ToDouble(txbMaxVel.Text);

                if (!IsAxVelValid(InputVel,ref dblMaxRate, ref dblRealMinValue, ref dblRealMaxValue))
                {
                    // The values are stored on the axis only once all three pass, so a failure
                    // leaves the axis as it was.
                    MessageBox.Show("Max Velocity should be within [" + dblRealMinValue.ToString() + 
                                    "," + dblRealMaxValue.ToString() + "] unit/s.", "ADAM5240", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                
                // Check Input Dec Value
                InputDec = System.Convert.ToDouble(txbMaxDec.Text);

                // Must run after the velocity check because it relies on dblMaxRate; the ref
                // bounds are overwritten, so the message shows only this check's range.
                if (!IsAxDecValid(InputDec, dblMaxRate, ref dblRealMinValue, ref dblRealMaxValue))
                {
                    MessageBox.Show("Max Deceleration should be within [" + dblRealMinValue.ToString() +
                                    "," + dblRealMaxValue.ToString() + "] unit/s.", "ADAM5240",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }


                // Check Input Acc Value
                InputAcc = System.Convert.ToDouble(txbMaxAcc.Text);

                // Uses the same dblMaxRate as deceleration, so both limits depend on the velocity
                // just accepted.
                if (!IsAxAccValid(InputAcc, dblMaxRate, ref dblRealMinValue, ref dblRealMaxValue))
                {
                    MessageBox.Show("Max Acceleration should be within [" + dblRealMinValue.ToString() +
                                    "," + dblRealMaxValue.ToString() + "] unit/s.", "ADAM5240",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                CSelectedAxis.MaxVel = InputVel;
                CSelectedAxis.MaxDec = InputDec;
                CSelectedAxis.MaxAcc = InputAcc;

            }
            catch(Exception)
            {
                MessageBox.Show("The format of input value is incorrect", "ADAM5240", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;            	
            }
            // Reached only after all three values were stored, because every failure path returns
            // first and leaves the dialog open for correction.
            this.Close();
        }

        /// <summary>
        /// Converts units/s to pulses/s and divides by the 8000 Hz timer, and the result must lie
        /// in [1, 500]. On success the rate goes out through MaxRate; on failure the bounds in
        /// units/s go out for the message.
        /// </summary>
        public bool IsAxVelValid(double inputVel, ref double MaxRate, 
                                    ref double RealMinVel, ref double RealMaxVel)
        {
            // Virtual Pulse Timer 8000 Hz Per Sec
            double Timer = 8000.0;
            double dblVel = 0.0,dblVelRate=0.0;

            // Initialize
            MaxRate = 0.0;
            RealMinVel = 0.0;
            RealMaxVel = 0.0;
            
            // Valid Scope
            dblVel = inputVel;
            dblVel *= CSelectedAxis.PulsePerUnit;
            // Example: 80000 units/s at PulsePerUnit 1 gives 80000 / 8000 = 10, which passes and
            // becomes MaxRate.
            dblVelRate = dblVel / Timer;
            // MaxRate: [1 ~ 500]
            if (( dblVelRate > 500.0) || (dblVelRate < 1.0))
            {
                // 500 × 8000 = 4000000 pulses/s is the top rate converted back to units, so
                // PulsePerUnit 2 shows [4000, 2000000]. A PulsePerUnit of zero gives rate 0 and
                // infinite bounds from double division.
                RealMaxVel = 4000000.0 / CSelectedAxis.PulsePerUnit;
                RealMinVel = Timer / CSelectedAxis.PulsePerUnit;
                return (false);
            }
            else
            {
                MaxRate = dblVelRate;
            }
            
            return(true);                    
        }

        /// <summary>
        /// Acceleration in pulses/s² divided by 1000000 must not exceed the velocity's rate, nor
        /// fall below 125 × MaxRate pulses/s². With rate 10 and PulsePerUnit 1, 1250 up to
        /// 10000000 passes.
        /// </summary>
        public bool IsAxAccValid(double inputAcc, double MaxRate, ref double RealMinAcc, ref double RealMaxAcc)
        {
            double dblAcc = 0.0;
            double dblAccRate = 0.0;

            // Initialize
            RealMinAcc = 0.0;
            RealMaxAcc = 0.0;

            // Valid Scope
            dblAcc = inputAcc;
            // Pulses/s² are limited by MaxRate × 1000000 from above and MaxRate × 125 from below,
            // so the allowed span scales with the accepted velocity.
            dblAcc *= CSelectedAxis.PulsePerUnit;
            dblAccRate = dblAcc / 1000000.0;

            // Both bounds are inclusive: with MaxRate 10 and PulsePerUnit 1, the designer default
            // 10000000 equals the ceiling and passes.
            if ((dblAccRate > MaxRate) || (dblAcc < 125.0 * MaxRate))
            {
                // The bounds are rebuilt in pulses and then divided by PulsePerUnit for the
                // message; MaxRate 10 with PulsePerUnit 4 gives [312.5, 2500000].
                RealMaxAcc = 1000000.0 * MaxRate;
                RealMaxAcc = RealMaxAcc / CSelectedAxis.PulsePerUnit;
                RealMinAcc = 125.0 * MaxRate;
                RealMinAcc = RealMinAcc / CSelectedAxis.PulsePerUnit;
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Same rule as IsAxAccValid, applied to deceleration: pulses/s² divided by 1000000 must
        /// not exceed MaxRate, nor the pulses/s² fall below 125 × MaxRate.
        /// </summary>
        public bool IsAxDecValid(double inputDec, double MaxRate, ref double RealMinDec, ref double RealMaxDec)
        {
            double dblDec = 0.0;
            double dblDecRate = 0.0;

            // Initialize
            RealMinDec = 0.0;
            RealMaxDec = 0.0;

            // Valid Scope
            dblDec = 0.0;
            // Same conversion as acceleration, so with a positive PulsePerUnit a zero or negative
            // input always fails the lower bound, which is at least 125 once velocity has passed.
            dblDec = inputDec;
            dblDec *= CSelectedAxis.PulsePerUnit;
            dblDecRate = dblDec / 1000000.0;

            if ((dblDecRate > MaxRate) || (dblDec < 125.0 * MaxRate))
            {
                // Example: MaxRate 2.5 and PulsePerUnit 1 give [312.5, 2500000] in the message.
                RealMaxDec = 1000000.0 * MaxRate;
                RealMaxDec = RealMaxDec / CSelectedAxis.PulsePerUnit;
                RealMinDec = 125.0 * MaxRate;
                RealMinDec = RealMinDec / CSelectedAxis.PulsePerUnit;
                return (false);
            }

            return (true);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without writing anything back, so the axis keeps the values it had when the
            // dialog opened.
            this.Close();
        }
    }
}

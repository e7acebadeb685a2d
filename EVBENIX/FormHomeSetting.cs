/*
 * A dialog bound to one CAxisObject: the constructor shows the axis's HomeMode and
 * m_HomeSwitchMode as text, and the OK handler parses both and writes them straight into that
 * object, which the caller already holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AdvRefFunc;

namespace EVBENIX
{
    /// <summary>
    /// Edits the homing settings of an axis: HomeMode, the mode HomeStart passes to the card, and
    /// m_HomeSwitchMode. Both are kept in the F&lt;device&gt;.dat file. OK stores them only when
    /// both convert; Cancel leaves the axis as it was.
    /// </summary>
    public class FormHomeSetting : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txbHomeMode;
        private System.Windows.Forms.TextBox txbHomeSwitchMode;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        CAxisObject CSelectedAxis;

        public FormHomeSetting(CAxisObject SelectedAxis)
        {
            InitializeComponent();
            CSelectedAxis = SelectedAxis;
            this.txbHomeMode.Text = CSelectedAxis.HomeMode.ToString();
            this.txbHomeSwitchMode.Text = CSelectedAxis.m_HomeSwitchMode.ToString();
        }

        private void InitializeComponent()
        {
            this.txbHomeMode = new System.Windows.Forms.TextBox();
            this.txbHomeSwitchMode = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txbHomeMode.Location = new System.Drawing.Point(160, 24);
            this.txbHomeSwitchMode.Location = new System.Drawing.Point(160, 56);
            this.btnOk.Location = new System.Drawing.Point(32, 96);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(184, 96);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(new Label { Location = new Point(24, 26), Size = new Size(130, 20), Text = "Home Mode:" });
            this.Controls.Add(new Label { Location = new Point(24, 58), Size = new Size(130, 20), Text = "Home Switch Mode:" });
            this.Controls.Add(this.txbHomeMode);
            this.Controls.Add(this.txbHomeSwitchMode);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.ClientSize = new System.Drawing.Size(300, 136);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Home Setting";
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // HomeMode is unsigned and m_HomeSwitchMode is a 16-bit signed value, so a
                // negative home mode or a switch mode outside -32768..32767 throws
                // OverflowException, and any non-number throws FormatException; the catch takes
                // both before either field is written.
                uint HomeMode = Convert.ToUInt32(this.txbHomeMode.Text);
                short HomeSwitchMode = Convert.ToInt16(this.txbHomeSwitchMode.Text);
                CSelectedAxis.HomeMode = HomeMode;
                CSelectedAxis.m_HomeSwitchMode = HomeSwitchMode;
            }
            catch (Exception)
            {
                MessageBox.Show("The format of input value is incorrect", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // Returning here keeps the dialog open so the text can be corrected.
                return;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}

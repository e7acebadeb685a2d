/*
 * A dialog bound to one CGroupObject: the constructor shows the group's three maxima as text, and
 * the OK handler parses them and writes them into that same object, so the caller sees the new
 * values through its own reference once the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AdvRefFunc;

namespace EVBENIX
{
    /// <summary>
    /// Edits the maxima of a group: GpMaxVel, GpMaxAcc and GpMaxDec, which the caller then clamps
    /// the group profile to. OK stores them only when all three convert; Cancel leaves the group
    /// as it was.
    /// </summary>
    public class FormGpSpeedRange : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txbMaxVel;
        private System.Windows.Forms.TextBox txbMaxAcc;
        private System.Windows.Forms.TextBox txbMaxDec;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        CGroupObject CSelectedGroup;

        public FormGpSpeedRange(CGroupObject SelectedGroup)
        {
            InitializeComponent();
            CSelectedGroup = SelectedGroup;
            this.txbMaxVel.Text = CSelectedGroup.GpMaxVel.ToString();
            this.txbMaxAcc.Text = CSelectedGroup.GpMaxAcc.ToString();
            this.txbMaxDec.Text = CSelectedGroup.GpMaxDec.ToString();
        }

        private void InitializeComponent()
        {
            this.txbMaxVel = new System.Windows.Forms.TextBox();
            this.txbMaxAcc = new System.Windows.Forms.TextBox();
            this.txbMaxDec = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txbMaxVel.Location = new System.Drawing.Point(144, 24);
            this.txbMaxAcc.Location = new System.Drawing.Point(144, 48);
            this.txbMaxDec.Location = new System.Drawing.Point(144, 72);
            this.btnOk.Location = new System.Drawing.Point(35, 104);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(211, 104);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(new Label { Location = new Point(32, 24), Size = new Size(110, 20), Text = "Max Velocity:" });
            this.Controls.Add(new Label { Location = new Point(32, 48), Size = new Size(110, 20), Text = "Max Acceleration:" });
            this.Controls.Add(new Label { Location = new Point(32, 72), Size = new Size(110, 20), Text = "Max Deceleration:" });
            this.Controls.Add(new Label { Location = new Point(248, 24), Size = new Size(80, 20), Text = "Unit/sec" });
            this.Controls.Add(new Label { Location = new Point(248, 48), Size = new Size(80, 20), Text = "Unit/sec²" });
            this.Controls.Add(new Label { Location = new Point(248, 72), Size = new Size(80, 20), Text = "Unit/sec²" });
            this.Controls.Add(this.txbMaxVel);
            this.Controls.Add(this.txbMaxAcc);
            this.Controls.Add(this.txbMaxDec);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.ClientSize = new System.Drawing.Size(362, 136);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Group Speed Range";
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                double MaxVel = Convert.ToDouble(this.txbMaxVel.Text);
                double MaxAcc = Convert.ToDouble(this.txbMaxAcc.Text);
                double MaxDec = Convert.ToDouble(this.txbMaxDec.Text);
                CSelectedGroup.GpMaxVel = MaxVel;
                CSelectedGroup.GpMaxAcc = MaxAcc;
                CSelectedGroup.GpMaxDec = MaxDec;
            }
            catch (Exception)
            {
                MessageBox.Show("The format of input value is incorrect", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // Returning before Close keeps the dialog open with the user's text, so the bad
                // value can be corrected.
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

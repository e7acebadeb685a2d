/*
 * A text editor for path files: the box starts with a two-segment sample, Open replaces its whole
 * text with a chosen file and Save writes it as it stands to a chosen file. Nothing here parses
 * the text, so a malformed line shows up only when CGroupObject.PathMove reads the file and
 * reports InvalidPath.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVBENIX
{
    /// <summary>
    /// Edits a path file, the text CGroupObject.PathMove runs: one segment a line, "Line Rel|Abs"
    /// and the end of each group axis, or "Arc Rel|Abs" with centre X Y, end X Y and CW or CCW.
    /// Open reads a file into the editor and Save writes the editor's text to one.
    /// </summary>
    public class PathEditorCE : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txbPath;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.OpenFileDialog OpenPathDialog;
        private System.Windows.Forms.SaveFileDialog SavePathDialog;

        public PathEditorCE()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txbPath = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.OpenPathDialog = new System.Windows.Forms.OpenFileDialog();
            this.SavePathDialog = new System.Windows.Forms.SaveFileDialog();
            this.txbPath.Location = new System.Drawing.Point(8, 40);
            this.txbPath.Size = new System.Drawing.Size(464, 200);
            this.txbPath.Multiline = true;
            this.txbPath.AcceptsReturn = true;
            this.txbPath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbPath.Text = "Line Rel 1000 1000\r\nArc Rel 500 0 1000 0 CW\r\n";
            this.btnOpen.Location = new System.Drawing.Point(8, 248);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnSave.Location = new System.Drawing.Point(96, 248);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnClose.Location = new System.Drawing.Point(396, 248);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.OpenPathDialog.Filter = "Path files(*.ini)|*.ini";
            this.SavePathDialog.Filter = "Path files(*.ini)|*.ini";
            this.SavePathDialog.FileName = "AdvMotPath.ini";
            this.Controls.Add(new Label { Location = new Point(8, 4), Size = new Size(464, 32), Text = "One segment a line: Line Rel|Abs end1 end2 ...  or  Arc Rel|Abs centerX centerY endX endY CW|CCW" });
            this.Controls.Add(this.txbPath);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.ClientSize = new System.Drawing.Size(480, 280);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Path Editor";
        }

        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (OpenPathDialog.ShowDialog() == DialogResult.OK)
                {
                    // The editor's current text is replaced, not appended to.
                    this.txbPath.Text = File.ReadAllText(OpenPathDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // A file that can't be read shows the exception's message and leaves the editor's
                // text as it was.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (SavePathDialog.ShowDialog() == DialogResult.OK)
                {
                    // The text is written exactly as typed, with the box's \r\n line breaks, which
                    // PathMove's ReadAllLines splits into segments.
                    File.WriteAllText(SavePathDialog.FileName, this.txbPath.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}

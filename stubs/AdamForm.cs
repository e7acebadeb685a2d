// Stand-in for the device library's panels and dialogs (namespace Advantech.AdamForm), which can't be had
// here. The forms are plain: each takes what the program hands it. UtClass holds this program's
// name, title and version.
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.Common;

namespace Advantech.AdamForm
{
    /// <summary>
    /// This program's name, title and version. The installer's registry key ends in Version_2.
    /// </summary>
    public class UtClass
    {
        public string UtName { get { return "Adam.NET Utility"; } }
        public string Company { get { return "Advantech"; } }
        public string Version_2 { get { return "1.00"; } }
        public string GetUtilityTitle(string utilityName) { return utilityName + " V" + Version_2; }

        /// <summary>
        /// 1 when the module's firmware ($01F, e.g. "5.10") is minVersion or later, 0 when it is
        /// older, -1 when the module does not answer.
        /// </summary>
        public static int ChkFwSup(ref AdamSocket socket, float minVersion)
        {
            string reply;
            if (socket == null || !socket.AdamTransaction("$01F\r", out reply))
                return -1;
            Match version = Regex.Match(reply.Substring(3), @"\d+(\.\d+)?");
            return version.Success && float.Parse(version.Value, CultureInfo.InvariantCulture) >= minVersion ? 1 : 0;
        }

        public static int ChkFwSup_5kTCP(ref AdamSocket socket, float minVersion) { return ChkFwSup(ref socket, minVersion); }
    }

    public enum SearchType
    {
        UDP,
        Adam5000TCP,
    }

    /// <summary>
    /// The start-up splash: the title and a bar that IncreaseBar fills.
    /// </summary>
    public class FormPrompt : Form
    {
        private ProgressBar bar = new ProgressBar();

        public FormPrompt(string title, int width, int height)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 60);
            bar.SetBounds(10, 20, 300, 20);
            Controls.Add(bar);
        }

        public void IncreaseBar(int percent)
        {
            bar.Value = percent;
        }
    }

    /// <summary>
    /// The right-hand container of the main window. The panel forms it hosts become its children,
    /// at its top left and at their designed size (a maximized one too), with scroll bars when
    /// they are larger than it.
    /// </summary>
    public class FormPanelMain : Form
    {
        public Form m_frm;

        public FormPanelMain()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            AutoScroll = true;
        }

        public void ScrollBarEnable(ref Form form)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.WindowState = FormWindowState.Normal;
            form.Location = new Point(0, 0);
            form.Parent = this;
            m_frm = form;
        }

        /// <summary>
        /// Back to the top left, before the next panel form is hosted.
        /// </summary>
        public void ScrollBarInitial()
        {
            AutoScrollPosition = new Point(0, 0);
        }

        /// <summary>
        /// Fits the scroll bars to the panel's new size.
        /// </summary>
        public void ScrollBarRefresh()
        {
            PerformLayout();
        }
    }
}

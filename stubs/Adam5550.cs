// Stand-in for the ADAM-5550 local-bus panels (namespace Advantech.Adam5550), which can't be had
// here. Each page is plain: a label that says what it was opened for.
using System.Drawing;
using System.Windows.Forms;
using Advantech.Adam;

namespace Advantech.Adam5550
{
    /// <summary>
    /// A plain page with one label, its text also the form's Text.
    /// </summary>
    public class FormA5550Page : Form
    {
        protected FormA5550Page(string what)
        {
            Text = what;
            Size = new Size(460, 300);
            Controls.Add(new Label { Text = what, AutoSize = true, MaximumSize = new Size(440, 0), Location = new Point(10, 10) });
        }

        /// <summary>
        /// "ADAM-5017 in slot 0, scan 500 ms" for a slot module's page.
        /// </summary>
        protected static string Module(Adam5000Type type, int slot, int scanTime)
        {
            return "ADAM-" + type.ToString().Substring(4) + " in slot " + slot + ", scan " + scanTime + " ms";
        }
    }

    public class FormAdam5013_17_18_A5550 : FormA5550Page
    {
        public FormAdam5013_17_18_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(Module(type, slot, scanTime)) { }
    }

    public class FormAdam5017H_17UH_18P_A5550 : FormA5550Page
    {
        public FormAdam5017H_17UH_18P_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(Module(type, slot, scanTime)) { }
    }

    public class FormAdam5024_A5550 : FormA5550Page
    {
        public FormAdam5024_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(Module(type, slot, scanTime)) { }
    }

    public class FormAdam5081_A5550 : FormA5550Page
    {
        public FormAdam5081_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(Module(type, slot, scanTime)) { }
    }

    public class FormAdam5091_A5550 : FormA5550Page
    {
        public FormAdam5091_A5550(ref TreeNode node) : base("ADAM-5091: " + node.Text) { }
    }

    public class FormAdam5095_A5550 : FormA5550Page
    {
        public FormAdam5095_A5550() : base("ADAM-5095") { }
    }

    public class FormAdam50XXDIO_A5550 : FormA5550Page
    {
        public FormAdam50XXDIO_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime) : base(Module(type, slot, scanTime)) { }
    }

    public class FormAdam50XXDIO_M_A5550 : FormA5550Page
    {
        public FormAdam50XXDIO_M_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime) : base(Module(type, slot, scanTime)) { }
    }

    /// <summary>
    /// The local system's page: its slots as the backplane reports them.
    /// </summary>
    public class FormAdam5550 : FormA5550Page
    {
        public FormAdam5550(ref StatusBar statusBar, ref AdamControl adamCtl, string appDir, ref int[] scanTime, int width, int height) : base(Describe(adamCtl, scanTime[0])) { }

        private static string Describe(AdamControl adamCtl, int scanTime)
        {
            string[] slots;
            adamCtl.Configuration().GetSlotInfo(out slots);
            string text = "ADAM-5550, scan " + scanTime + " ms, " + (slots == null ? 0 : slots.Length) + " slots:";
            for (int i = 0; slots != null && i < slots.Length; i++)
                if (slots[i].Length > 0)
                    text += " S" + i + "=" + slots[i];
            return text;
        }
    }
}

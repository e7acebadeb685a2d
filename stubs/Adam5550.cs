// Stand-in for the ADAM-5550 local-bus panels (namespace Advantech.Adam5550), which can't be had
// here. A slot module's page shows and sets its channels through the AdamControl it was handed;
// the others are plain: a label that says what they were opened for.
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.AdamForm;

namespace Advantech.Adam5550
{
    /// <summary>
    /// A page whose label says what it was opened for, its text also the form's Text; for a slot
    /// module, with the module's channels.
    /// </summary>
    public class FormA5550Page : ModulePage
    {
        protected FormA5550Page(string what) : base(what)
        {
            Text = what;
        }

        /// <summary>
        /// "ADAM-5017 in slot 0, scan 500 ms" for a slot module's page.
        /// </summary>
        protected FormA5550Page(AdamControl adamCtl, int slot, Adam5000Type type, int scanTime)
            : base("ADAM-" + type.ToString().Substring(4) + " in slot " + slot + ", scan " + scanTime + " ms", new ControlLink(adamCtl, slot), type, null, scanTime)
        {
            Text = Controls["Module"].Text;
        }
    }

    public class FormAdam5013_17_18_A5550 : FormA5550Page
    {
        public FormAdam5013_17_18_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(adamCtl, slot, type, scanTime) { }
    }

    public class FormAdam5017H_17UH_18P_A5550 : FormA5550Page
    {
        public FormAdam5017H_17UH_18P_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(adamCtl, slot, type, scanTime) { }
    }

    public class FormAdam5024_A5550 : FormA5550Page
    {
        public FormAdam5024_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(adamCtl, slot, type, scanTime) { }
    }

    public class FormAdam5081_A5550 : FormA5550Page
    {
        public FormAdam5081_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) : base(adamCtl, slot, type, scanTime) { }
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
        public FormAdam50XXDIO_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime) : base(adamCtl, slot, type, scanTime) { }
    }

    public class FormAdam50XXDIO_M_A5550 : FormA5550Page
    {
        public FormAdam50XXDIO_M_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime) : base(adamCtl, slot, type, scanTime) { }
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

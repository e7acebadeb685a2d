// Stand-in for the ADAM-5550 local-bus panels (namespace Advantech.Adam5550), which can't be had
// here. The forms are plain: each takes what the program hands it.
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.Common;

namespace Advantech.Adam5550
{
    public class FormAdam5013_17_18_A5550 : Form
    {
        public FormAdam5013_17_18_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) { }
    }

    public class FormAdam5017H_17UH_18P_A5550 : Form
    {
        public FormAdam5017H_17UH_18P_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) { }
    }

    public class FormAdam5024_A5550 : Form
    {
        public FormAdam5024_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) { }
    }

    public class FormAdam5081_A5550 : Form
    {
        public FormAdam5081_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime, int width, int height) { }
    }

    public class FormAdam5091_A5550 : Form
    {
        public FormAdam5091_A5550(ref TreeNode node) { }
    }

    public class FormAdam5095_A5550 : Form
    {
        public FormAdam5095_A5550() { }
    }

    public class FormAdam50XXDIO_A5550 : Form
    {
        public FormAdam50XXDIO_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime) { }
    }

    public class FormAdam50XXDIO_M_A5550 : Form
    {
        public FormAdam50XXDIO_M_A5550(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, Adam5000Type type, int scanTime) { }
    }

    public class FormAdam5550 : Form
    {
        public FormAdam5550(ref StatusBar statusBar, ref AdamControl adamCtl, string appDir, ref int[] scanTime, int width, int height) { }
    }
}

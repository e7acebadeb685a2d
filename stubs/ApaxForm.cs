// Stand-in for the APAX local-system panels (namespace Advantech.ApaxForm), which can't be had
// here. The forms are plain: each takes what the program hands it.
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.Common;

namespace Advantech.ApaxForm
{
    public class FormApax5000 : Form
    {
        public FormApax5000(ref StatusBar statusBar, ref int[] scanTime, ref AdamControl adamCtl, ref DataSet infoLocalSys, int width, int height) { }
        public const string APAX_INFO_TITLE = "";
        public const string APAX_XML_PATH = "";
        public const string APAX_INFO_FILE = "";
    }

    public class FormApaxIOModule : Form
    {
        public FormApaxIOModule(ref StatusBar statusBar, int scanTime, ref AdamControl adamCtl, byte slot, ref DataSet infoLocalSys, int width, int height) { }
    }
}

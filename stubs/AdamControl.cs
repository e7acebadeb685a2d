// Stand-in for the device library's local-bus driver of the controller this program runs on
// (Advantech.Adam.AdamControl), which can't be had here. The backplane it opens is the
// <LocalSystem> element of SimHardware.xml: its slots and their modules.
using System.Xml;
using Stubs;

namespace Advantech.Adam
{
    public class AdamControl
    {
        private XmlNode system;

        public AdamControl() { }
        public AdamControl(AdamType type) { }

        /// <summary>
        /// True when the settings describe a local system; its slots then answer.
        /// </summary>
        public bool OpenDevice()
        {
            XmlNodeList found = SimHardware.Select("LocalSystem");
            system = found.Count > 0 ? found[0] : null;
            return system != null;
        }

        public void CloseDevice() { system = null; }

        public Configuration Configuration() { return new Configuration(system); }
    }
}

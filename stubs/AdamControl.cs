// Stand-in for the device library's local-bus driver of the controller this program runs on
// (Advantech.Adam.AdamControl), which can't be had here. The backplane it opens is the
// <LocalSystem> element of SimHardware.xml: its slots and their modules, whose Values, DI and DO
// are their channels.
using System;
using System.Globalization;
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

        /// <summary>
        /// The analog input values of the module in a slot.
        /// </summary>
        public bool ReadAnalog(int slot, out float[] values)
        {
            XmlNode module = Slot(slot);
            values = module == null ? null : Array.ConvertAll(SimHardware.List(module, "Values"), v => float.Parse(v, CultureInfo.InvariantCulture));
            return module != null;
        }

        /// <summary>
        /// The digital input and output states of the module in a slot.
        /// </summary>
        public bool ReadDigital(int slot, out bool[] inputs, out bool[] outputs)
        {
            XmlNode module = Slot(slot);
            inputs = module == null ? null : Array.ConvertAll(SimHardware.List(module, "DI"), v => v == "1");
            outputs = module == null ? null : Array.ConvertAll(SimHardware.List(module, "DO"), v => v == "1");
            return module != null;
        }

        public bool WriteDigital(int slot, int channel, bool on)
        {
            XmlNode module = Slot(slot);
            return module != null && SimHardware.SetItem(module, "DO", channel, on ? "1" : "0");
        }

        private XmlNode Slot(int slot)
        {
            return system == null ? null : system.SelectSingleNode("Slot[@Index='" + slot + "']");
        }
    }
}

// Stand-in for the device library's module configuration calls (Advantech.Adam.Configuration),
// which can't be had here. It answers from the simulated module's element in SimHardware.xml that
// the link (AdamCom, AdamSocket or AdamControl) reached; with none, nothing answers.
using System.Xml;
using Stubs;

namespace Advantech.Adam
{
    public class Configuration
    {
        private readonly XmlNode module;

        /// <summary>
        /// module: the reached module's element, or null when no module answered.
        /// </summary>
        public Configuration(XmlNode module)
        {
            this.module = module;
        }

        /// <summary>
        /// The model the module reports, e.g. "4017".
        /// </summary>
        public bool GetModuleName(out string name)
        {
            name = module == null ? null : SimHardware.Attr(module, "Model", "");
            return module != null;
        }

        /// <summary>
        /// One name per slot (Slots="n" of them), "" for an empty slot: the Model of each
        /// <Slot Index="i" Model="..."/> child.
        /// </summary>
        public bool GetSlotInfo(out string[] slotNames)
        {
            slotNames = null;
            if (module == null)
                return false;
            slotNames = new string[int.Parse(SimHardware.Attr(module, "Slots", "0"))];
            for (int i = 0; i < slotNames.Length; i++)
                slotNames[i] = "";
            foreach (XmlNode slot in module.SelectNodes("Slot"))
                slotNames[int.Parse(SimHardware.Attr(slot, "Index", "0"))] = SimHardware.Attr(slot, "Model", "");
            return true;
        }

        public bool IsValidPassword(string password) { return false; }
        public bool VerifyAccessControl(out bool accessEnabled) { accessEnabled = false; return false; }
        public bool GetModbusAddressMode(out bool startsAtOne) { startsAtOne = false; return false; }
        public bool SYS_SetDspChannelFlag(bool flag) { return false; }
    }
}

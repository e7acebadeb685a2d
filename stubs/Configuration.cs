// Stand-in for the device library's module configuration calls (Advantech.Adam.Configuration),
// which can't be had here. It answers from the simulated module's element in SimHardware.xml that
// the link (AdamCom, AdamSocket or AdamControl) reached; with none, nothing answers.
using System;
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

        /// <summary>
        /// True when the password is the module's Password.
        /// </summary>
        public bool IsValidPassword(string password)
        {
            return module != null && password == SimHardware.Attr(module, "Password", "");
        }

        /// <summary>
        /// accessEnabled: the module's access control lets this computer in: its Access list
        /// (comma-separated hosts) is empty or names 127.0.0.1, the address a module on the
        /// loopback network sees this computer at.
        /// </summary>
        public bool VerifyAccessControl(out bool accessEnabled)
        {
            string access = module == null ? "" : SimHardware.Attr(module, "Access", "");
            accessEnabled = access == "" || Array.IndexOf(access.Split(','), "127.0.0.1") >= 0;
            return module != null;
        }

        /// <summary>
        /// startsAtOne: the module numbers its Modbus addresses from 1 (AddressFromOne="true").
        /// </summary>
        public bool GetModbusAddressMode(out bool startsAtOne)
        {
            startsAtOne = module != null && bool.Parse(SimHardware.Attr(module, "AddressFromOne", "false"));
            return module != null;
        }

        public bool SYS_SetDspChannelFlag(bool flag) { return false; }
    }
}

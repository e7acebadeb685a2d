// Stand-in support: reads SimHardware.xml, the settings file beside this assembly that describes
// the simulated hardware the stand-ins answer for (see README.md, "Simulated hardware").
using System;
using System.IO;
using System.Xml;

namespace Stubs
{
    public static class SimHardware
    {
        private static XmlDocument doc;

        /// <summary>
        /// The folder of this assembly, where the settings files are copied by the build.
        /// </summary>
        public static string Folder
        {
            get { return Path.GetDirectoryName(typeof(SimHardware).Assembly.Location); }
        }

        /// <summary>
        /// The elements at an XPath below the root, e.g. "Motion/Device".
        /// </summary>
        public static XmlNodeList Select(string xpath)
        {
            lock (typeof(SimHardware))
            {
                if (doc == null)
                {
                    doc = new XmlDocument();
                    doc.Load(Path.Combine(Folder, "SimHardware.xml"));
                }
                return doc.DocumentElement.SelectNodes(xpath);
            }
        }

        /// <summary>
        /// An attribute's value, or def when the element lacks it.
        /// </summary>
        public static string Attr(XmlNode node, string name, string def)
        {
            XmlAttribute a = node.Attributes[name];
            return a == null ? def : a.Value;
        }

        /// <summary>
        /// The items of a comma-separated attribute, e.g. the Values, DI or DO of a module or slot.
        /// </summary>
        public static string[] List(XmlNode node, string name)
        {
            return Attr(node, name, "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Sets one item of a comma-separated attribute until the program exits; false when the
        /// list has no such item.
        /// </summary>
        public static bool SetItem(XmlNode node, string name, int index, string value)
        {
            string[] items = List(node, name);
            if (index < 0 || index >= items.Length)
                return false;
            items[index] = value;
            ((XmlElement)node).SetAttribute(name, string.Join(",", items));
            return true;
        }
    }
}

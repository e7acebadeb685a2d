using System;
using System.Windows.Forms;

namespace LibX240
{
    /// <summary>
    /// What the program asks the driver of a 5240 slot module: the library that drives the
    /// module's node, and the module's device number, kept static for FormLibX240.
    /// </summary>
    public class BaseClass
    {
        /// <summary>
        /// Device number of the selected module, built as LibX202 builds its master's: board type,
        /// 3-digit slot, then F00, read as hex; "5240(S2)" gives 0x2F00.
        /// </summary>
        public static uint m_DeviceNumber;

        public BaseClass()
        {
        }

        /// <summary>
        /// The module node ("Local system\5240(S2)") is driven by this library; nothing below it.
        /// </summary>
        public string GetTargetAssemble(string DeviceFullPath)
        {
            return DeviceFullPath.Split('\\').Length == 2 ? "LibX240" : "";
        }

        /// <summary>
        /// Records the module's device number. The module has no child nodes.
        /// </summary>
        public TreeNodeCollection GetTreeNodes(string DeviceFullPath)
        {
            string[] DevicePath = DeviceFullPath.Split('\\');
            // "5240(S2)" splits on 'S' and ')' into "5240(", "2" and "".
            string Slot = DevicePath[1].Split("S)".ToCharArray())[1].PadLeft(3, '0');
            m_DeviceNumber = uint.Parse("00" + Slot + "F00", System.Globalization.NumberStyles.HexNumber);
            return new TreeView().Nodes;
        }
    }
}

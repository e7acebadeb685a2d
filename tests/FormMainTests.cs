/*
 * Tests FormMain without using its menus. One test checks the tree a new form builds for the
 * serial ports, the network, the local system and the groups. The other calls the private
 * GetCOMsetting by reflection, which turns a group row's text back into serial settings. The
 * assembly attribute above turns off xUnit's parallel runs. This matters because the test classes
 * share static fields and the simulated hardware, and each test depends on running alone.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using AdamNET;
using Advantech.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class FormMainTests
    {
        [Fact]
        public void StartsWithTheTreeOfThisMachine()
        {
            using (FormMain form = new FormMain())
            {
                TreeView tree = Ui.Tree(form);
                Assert.Equal("Adam.NET Utility V1.00", form.Text);
                Assert.Equal(new[] { "COM1", "COM2" }, new[] { tree.Nodes[0].Nodes[0].Text, tree.Nodes[0].Nodes[1].Text });
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
                // COM1's node carries 1 as its Tag, the same number as its port.
                Assert.Equal(1, tree.Nodes[0].Nodes[0].Tag);
                TreeNodeCollection network = tree.Nodes[1].Nodes;
                // Others is expected as the last subnet under the network root, whatever adapters
                // come before it.
                Assert.Equal("Others", network[network.Count - 1].Text);
                Assert.Equal("Local system", tree.Nodes[2].Text);
                Assert.Equal(34, tree.Nodes[2].ImageIndex);
                Assert.Equal("Adam device", tree.Nodes[3].Nodes[0].Text);
            }
        }

        [Fact]
        public void GetCOMsettingReadsBackWhatNewAdamDeviceWrites()
        {
            using (FormMain form = new FormMain())
            {
                DataTable table = new DataTable("Group");
                foreach (string column in new[] { "AdamType", "Title", "ModuleType", "IP", "Timeout0", "Timeout1", "Timeout2", "Timeout3", "Password", "ComPort", "Address", "Baudrate", "Parity", "Databits", "Stopbits", "Protocol", "Buffer" })
                    table.Columns.Add(column);
                // As newAdamDevice fills a row: every value by its ToString().
                DataRow row = table.NewRow();
                // Timeout0 feeds args[0] and Timeout3 feeds args[1]. Timeout1 and Timeout2 stay
                // null and play no part here.
                row["Timeout0"] = 700.ToString();
                row["Timeout3"] = 900.ToString();
                row["Baudrate"] = ((Baudrate)19200).ToString();
                row["Parity"] = Parity.Odd.ToString();
                row["Databits"] = Databits.bit8.ToString();
                row["Stopbits"] = ((Stopbits)2).ToString();
                // The first six entries are the caller's values, which the method may overwrite,
                // and the row comes last. MethodInfo.Invoke writes by-reference results back into
                // this array, so args is read after the call.
                object[] args = { 500, 500, Baudrate.bps9600, (Databits)7, Parity.none, Stopbits.one, row };
                typeof(FormMain).GetMethod("GetCOMsetting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
                // 700 and 900 replace the two 500s, and each enum comes back from the name that
                // ToString wrote into the row.
                Assert.Equal(new object[] { 700, 900, (Baudrate)19200, Databits.Eight, Parity.Odd, (Stopbits)2 }, new[] { args[0], args[1], args[2], args[3], args[4], args[5] });

                // An empty column leaves the caller's value.
                row["Timeout3"] = "";
                typeof(FormMain).GetMethod("GetCOMsetting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
                // args still holds 900 from the first call. Getting 900 again shows the empty
                // Timeout3 was skipped, while Timeout0 is read again as before.
                Assert.Equal(900, args[1]);
            }
        }
    }
}

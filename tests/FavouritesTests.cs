/*
 * Tests for the favourites groups kept under the first child of tree node 3. Each group is a tree
 * node and also a table in the dsUserDfd DataSet, and each device is a child node and a row in
 * that table. NewGroup and NewDevice select a node, queue a dialog fill with Ui.Answer and click
 * menuItem13. With the device node selected this adds a group, and with a group selected it adds a
 * device. Other tests use the same menu items to modify, delete, sort, save, open, keep groups for
 * the next start and exit, with each dialog answered in the order it appears.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdamNET;
using Xunit;

namespace Tests
{
    public class FavouritesTests
    {
        private static TreeNode AdamDevice(FormMain form)
        {
            // The parent node of every favourites group.
            return Ui.Tree(form).Nodes[3].Nodes[0];
        }

        private static DataSet Groups(FormMain form)
        {
            return Ui.Field<DataSet>(form, "dsUserDfd");
        }

        internal static TreeNode NewGroup(FormMain form, string name)
        {
            Ui.Tree(form).SelectedNode = AdamDevice(form);
            // Ui.Fill takes label and value pairs, as in ("Group name", name).
            Ui.Answer(Ui.Fill("Group name", name));
            Ui.Menu(form, "menuItem13");
            // The new group is appended, so it is the last child.
            return AdamDevice(form).Nodes.Cast<TreeNode>().Last();
        }

        internal static TreeNode NewDevice(FormMain form, TreeNode group, params string[] fields)
        {
            Ui.Tree(form).SelectedNode = group;
            Ui.Answer(Ui.Fill(fields));
            Ui.Menu(form, "menuItem13");
            // The new device is appended as the group's last child.
            return group.LastNode;
        }

        [Fact]
        public void NewGroupAddsANodeAndATableAndRefusesAUsedName()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode group = NewGroup(form, "Line 1");
                // 25 is the image index given to a group node.
                Assert.Equal(new object[] { "Line 1", 25 }, new object[] { group.Text, group.ImageIndex });
                // Every new group table starts with 17 columns.
                Assert.Equal(17, Groups(form).Tables["Line 1"].Columns.Count);

                // The used name is refused with the code's message, then the dialog comes back.
                Ui.Tree(form).SelectedNode = AdamDevice(form);
                // The OK dismisses the refusal message and the Cancel closes the dialog that comes
                // back, so nothing is added.
                Ui.Answer(Ui.Fill("Group name", "Line 1"), Ui.Press("OK"), Ui.Press("Cancel"));
                Ui.Menu(form, "menuItem13");
                Assert.Equal(1, AdamDevice(form).Nodes.Count);
                Assert.Equal(1, Groups(form).Tables.Count);
            }
        }

        [Fact]
        public void NewDeviceAddsANodeAndARowThatTheGroupPageLists()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode group = NewGroup(form, "G");
                TreeNode com = NewDevice(form, group, "Type", "Adam4000", "Title", "T1", "COM port", "2", "Address", "3", "Protocol", "MODBUS");
                TreeNode tcp = NewDevice(form, group, "Type", "Adam5000Tcp", "Title", "R", "IP", "127.0.0.5");
                // A COM device is shown as "COM<port>-[title]" with image 16, and a TCP device as
                // "<IP>-[title]" with image 20.
                Assert.Equal(new object[] { "COM2-[T1]", 16, "127.0.0.5-[R]", 20 }, new object[] { com.Text, com.ImageIndex, tcp.Text, tcp.ImageIndex });
                DataTable table = Groups(form).Tables["G"];
                // Fields left empty keep the dialog's defaults, such as "BUFFnull" in the Buffer
                // column.
                Assert.Equal(new[] { "Adam4000", "2", "3", "MODBUS", "BUFFnull" }, new[] { "AdamType", "ComPort", "Address", "Protocol", "Buffer" }.Select(c => table.Rows[0][c].ToString()));
                // The name the selection handlers look a 5000/TCP row up by.
                Assert.Equal("Adam5000Tcp", table.Rows[1]["AdamType"]);
                // The group page is the form held in frmGroupInformation, and its list shows one
                // item per device title.
                ListView list = (ListView)Ui.Find(Ui.Field<Form>(form, "frmGroupInformation"), c => c is ListView);
                Assert.Equal(new[] { "T1", "R" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void ModifyRenamesAGroupAndRewritesADevice()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode group = NewGroup(form, "Old");
                // No Type is given, so the device keeps the dialog's default type.
                TreeNode device = NewDevice(form, group, "Title", "T1", "COM port", "2", "Protocol", "MODBUS");
                Ui.Tree(form).SelectedNode = group;
                Ui.Answer(Ui.Fill("Group name", "New"));
                Ui.Menu(form, "menuItem14");
                Assert.Equal("New", group.Text);
                // The table is renamed along with the node, so no table is left under the old
                // name.
                Assert.Null(Groups(form).Tables["Old"]);

                Ui.Tree(form).SelectedNode = device;
                Ui.Answer(Ui.Fill("Title", "T2", "Protocol", "ASCII"));
                Ui.Menu(form, "menuItem14");
                // The node text and the row are both rewritten from the new Title and Protocol.
                Assert.Equal(new object[] { "COM2-[T2]", "T2", "ASCII" }, new[] { device.Text, Groups(form).Tables["New"].Rows[0]["Title"], Groups(form).Tables["New"].Rows[0]["Protocol"] });
            }
        }

        [Fact]
        public void DeleteRemovesADeviceAGroupAndAllGroups()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode a = NewGroup(form, "A");
                NewDevice(form, a, "Title", "T1");
                NewGroup(form, "B");
                Ui.Tree(form).SelectedNode = a.FirstNode;
                // Yes confirms the deletion of the selected device.
                Ui.Answer(Ui.Press("Yes"));
                Ui.Menu(form, "menuItem15");
                Assert.Equal(new[] { 0, 0 }, new[] { a.Nodes.Count, Groups(form).Tables["A"].Rows.Count });

                Ui.Tree(form).SelectedNode = a;
                Ui.Answer(Ui.Press("Yes"));
                Ui.Menu(form, "menuItem15");
                Assert.Equal(new[] { "B" }, AdamDevice(form).Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Null(Groups(form).Tables["A"]);

                // The flag is cleared through reflection, so the assertion below shows that
                // deleting all groups sets it again.
                typeof(FormMain).GetField("m_bDataSetChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, false);
                Ui.Tree(form).SelectedNode = AdamDevice(form);
                Ui.Answer(Ui.Press("Yes"));
                Ui.Menu(form, "menuItem15");
                Assert.Equal(new[] { 0, 0 }, new[] { AdamDevice(form).Nodes.Count, Groups(form).Tables.Count });
                // Deleting all groups is a change to be offered for saving.
                Assert.True(Ui.Field<bool>(form, "m_bDataSetChanged"));
            }
        }

        [Fact]
        public void EachGroupItemAsksForANodeWhenNoneIsSelected()
        {
            using (FormMain form = Ui.Start())
            {
                Ui.Tree(form).SelectedNode = null;
                System.Collections.Generic.List<string> boxes = Ui.Answer();
                // With no node selected, each of these six items shows a message that names the
                // item in quotes.
                foreach (string item in new[] { "menuItem13", "menuItem14", "menuItem15", "menuItem17", "menuItem18", "menuItem20" })
                    Ui.Menu(form, item);
                // Cuts each message from its first quote to its last, for example "'New'".
                Assert.Equal(new[] { "'New'", "'Modify'", "'Delete'", "'Sort up'", "'Sort down'", "'Diagnose'" }, boxes.Select(b => b.Substring(b.IndexOf('\''), b.LastIndexOf('\'') - b.IndexOf('\'') + 1)));
            }
        }

        [Fact]
        public void SortUpAndDownSwapTwoDevicesNodesAndRows()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode group = NewGroup(form, "S");
                NewDevice(form, group, "Title", "T1");
                TreeNode second = NewDevice(form, group, "Title", "T2", "COM port", "4");
                Ui.Tree(form).SelectedNode = second;
                // Sort up on the second device swaps it with the first, in both the nodes and the
                // table rows.
                Ui.Menu(form, "menuItem17");
                DataTable table = Groups(form).Tables["S"];
                Assert.Equal(new[] { "COM4-[T2]", "COM1-[T1]", "T2", "4" }, new[] { group.Nodes[0].Text, group.Nodes[1].Text, table.Rows[0]["Title"].ToString(), table.Rows[0]["ComPort"].ToString() });

                Ui.Tree(form).SelectedNode = group.Nodes[0];
                // Sort down on the now first device puts T1 back at the top.
                Ui.Menu(form, "menuItem18");
                Assert.Equal(new[] { "COM1-[T1]", "T1" }, new[] { group.Nodes[0].Text, table.Rows[0]["Title"].ToString() });
            }
        }

        [Fact]
        public void SaveWritesTheFavouritesFileAndOpenReadsItBack()
        {
            // Fixed names in the temp folder, so the favourites file is deleted first and the test
            // starts without it.
            string path = Path.Combine(Path.GetTempPath(), "favourites.xml");
            string other = Path.Combine(Path.GetTempPath(), "other.xml");
            File.Delete(path);
            // Well-formed XML whose root element is not the one the save writes.
            File.WriteAllText(other, "<Other><T><A>1</A></T></Other>");
            using (FormMain form = Ui.Start())
            {
                TreeNode group = NewGroup(form, "Saved");
                NewDevice(form, group, "Title", "T1", "COM port", "2");
                NewDevice(form, group, "Type", "Adam6000", "Title", "N", "IP", "127.0.0.6");
                Ui.Answer(Ui.File(path, "Save"));
                Ui.Menu(form, "menuItem7");
                Assert.Contains("<AdvAdamNETUtility>", File.ReadAllText(path));

                Ui.Tree(form).SelectedNode = AdamDevice(form);
                Ui.Answer(Ui.Press("Yes"));
                Ui.Menu(form, "menuItem15");
                // No answers the prompt about the groups deleted just before, and then the Open
                // dialog gets the saved file.
                Ui.Answer(Ui.Press("No"), Ui.File(path, "Open"));
                Ui.Menu(form, "menuItem6");
                TreeNode read = AdamDevice(form).Nodes[0];
                Assert.Equal(new[] { "Saved", "COM2-[T1]", "127.0.0.6-[N]" }, new[] { read.Text, read.Nodes[0].Text, read.Nodes[1].Text });
                Assert.Equal("T1", Groups(form).Tables["Saved"].Rows[0]["Title"]);

                // A file that is not a favourites file is refused, and no group is left.
                Ui.Answer(Ui.File(other, "Open"), Ui.Press("OK"));
                Ui.Menu(form, "menuItem6");
                Assert.Equal(0, AdamDevice(form).Nodes.Count);
                Assert.Equal(0, Groups(form).Tables.Count);
            }
        }

        [Fact]
        public void AutoInitialGroupKeepsTheGroupsForTheNextStart()
        {
            string program = Path.Combine(Stubs.SimHardware.Folder, "program");
            FormMain form = Ui.Start();
            TreeNode group = NewGroup(form, "Kept");
            NewDevice(form, group, "Title", "T1", "COM port", "2");
            Ui.Menu(form, "menuItem8");
            // 0x80000002 is the predefined HKEY_LOCAL_MACHINE handle value. The stored string ends
            // in a NUL character.
            Assert.Equal("AUTO\0", AdvRefFunc.Registry.GetString(0x80000002, "SOFTWARE\\Advantech\\Advantech Adam.NET Utility", "AutoOpenFileInitialization"));
            // Yes confirms the exit and No declines saving the groups to a file; the two initial
            // files are still written.
            Ui.Answer(Ui.Press("Yes"), Ui.Press("No"));
            form.Close();
            Assert.True(File.Exists(Path.Combine(program, "AdvInitialGroup.xml")));
            Assert.True(File.Exists(Path.Combine(program, "AdvInitialCOM.xml")));

            using (FormMain again = Ui.Start())
            {
                try
                {
                    TreeNode kept = AdamDevice(again).Nodes[0];
                    Assert.Equal(new[] { "Kept", "COM2-[T1]" }, new[] { kept.Text, kept.Nodes[0].Text });
                    // The COM list is read back from AdvInitialCOM.xml as COM1 and COM2.
                    Assert.Equal(new[] { "COM1", "COM2" }, Ui.Tree(again).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                }
                finally
                {
                    // The finally block runs whether or not the assertions pass, so the written
                    // files are removed before later tests start the program.
                    Ui.Menu(again, "menuItem8");
                    File.Delete(Path.Combine(program, "AdvInitialGroup.xml"));
                    File.Delete(Path.Combine(program, "AdvInitialCOM.xml"));
                }
            }
        }

        [Fact]
        public void ExitAsksToConfirmAndToSaveTheChangedGroups()
        {
            string path = Path.Combine(Path.GetTempPath(), "onexit.xml");
            File.Delete(path);
            FormMain form = Ui.Start();
            NewGroup(form, "Changed");
            NewDevice(form, AdamDevice(form).Nodes[0], "Title", "T1");
            // No answers the exit confirmation, which keeps the form open and not disposed.
            Ui.Answer(Ui.Press("No"));
            form.Close();
            Assert.False(form.IsDisposed);

            // Yes to exit, Yes to saving the changed groups, and then the Save dialog gets the
            // path.
            Ui.Answer(Ui.Press("Yes"), Ui.Press("Yes"), Ui.File(path, "Save"));
            form.Close();
            Assert.True(form.IsDisposed);
            Assert.True(File.Exists(path));
        }
    }
}

/*
 * Runs FormMain's serial-port branch against the simulated modules on COM1 and COM2. The tests
 * cover searching a port, the found modules' pages, the port settings page, the terminal, groups,
 * diagnose and adding or removing COM nodes. Search is internal and static so other test classes
 * can call it. It leaves the search dialog's final result text in the static searched field, which
 * each search overwrites and which depends on tests running one at a time. Page names the page
 * shown by its type, and Line finds one control on it by name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AdamNET;
using Advantech.Common;
using Xunit;

namespace Tests
{
    public class SerialTests
    {
        private static TreeNode Com(FormMain form, int port)
        {
            // COM nodes are the first root's children, compared by their whole text, so COM1 never
            // matches COM10.
            return Ui.Tree(form).Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "COM" + port);
        }

        private static string Page(FormMain form)
        {
            return Ui.Page(form).GetType().Name;
        }

        // One line on the page shown: a channel ("AI 0", "DO 1") or the "Status".
        private static Control Line(FormMain form, string channel)
        {
            return Ui.Find(Ui.Page(form), c => c.Name == channel);
        }

        private static string searched;

        /// <summary>
        /// Selects COMn, whose settings page opens, then Search, closed when the scan is done.
        /// </summary>
        internal static TreeNode Search(FormMain form, int port)
        {
            TreeNode com = Ui.Select(form, Com(form, port));
            Ui.Answer(dialog =>
            {
                Control result = Ui.Find(dialog, c => c.Name == "Result");
                Button close = (Button)Ui.Find(dialog, c => c.Name == "Close");
                // The handler acts once the result no longer starts with "Searching": it saves the
                // text and closes the dialog. Calling it at once covers a search that finished
                // before the handler was attached, and each later text change checks again.
                EventHandler done = delegate { if (!result.Text.StartsWith("Searching")) { searched = result.Text; close.PerformClick(); } };
                done(null, null);
                result.TextChanged += done;
            });
            Ui.Menu(form, "menuItem10");
            return com;
        }

        [Fact]
        public void SearchFindsEachListedModuleWithTheIconItsProtocolGives()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode com1 = Search(form, 1);
                // Each module shows model and address. The icons differ by model and, for the two
                // 5000s at addresses 4 and 5, by protocol.
                Assert.Equal(new object[] { "4017(1)", 8, "4050(2)", 18, "4017P(3)", 16, "5000(4)", 10, "5000(5)", 36 },
                    com1.Nodes.Cast<TreeNode>().SelectMany(n => new object[] { n.Text, n.ImageIndex }));
                // COM2 holds only the two 4586 modules.
                Assert.Equal(new[] { "4586(26)", "4586(27)" }, Search(form, 2).Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void ThePortsSettingsPageChangesTheLineAndOtherSettingsFindNothing()
        {
            using (FormMain form = Ui.Start())
            {
                Ui.Select(form, Com(form, 1));
                Assert.Equal("FormComPort", Page(form));
                Form page = Ui.Field<Form>(form, "frmCom");
                ((ComboBox)Ui.Find(page, c => c.Name == "Baud rate")).SelectedItem = 19200;
                Ui.Press("Apply")(page);
                // comSet is read at index 1 for COM1, so its entries follow the port numbers.
                Assert.Equal(19200, (int)Ui.Field<ComSetting[]>(form, "comSet")[1].Baudrate);
                // The modules run at 9600: at 19200 none answers.
                Assert.Equal(0, Search(form, 1).Nodes.Count);
                // searched holds the dialog's final line, here reporting that none were found.
                Assert.Equal("Done: 0 module(s) found on COM1.", searched);
            }
        }

        [Fact]
        public void EachFoundModuleOpensItsPage()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode com1 = Search(form, 1);
                Ui.Select(form, com1, "4017(1)");
                Assert.Equal("FormAdam4017_18", Page(form));
                Ui.Select(form, com1, "4017P(3)");
                Assert.Equal("FormAdam4017P_18P_19PMod", Page(form));
                Assert.Equal("AI 1: -02.750", Line(form, "AI 1").Text);
                Ui.Select(form, com1, "4050(2)");
                Assert.Equal("FormAdam40XXDIO", Page(form));
                CheckBox output = (CheckBox)Line(form, "DO 1");
                string was = output.Text;
                Ui.Click(output);
                // The expectation comes from the text before the click, so it holds whether DO 1
                // started ON or OFF.
                Assert.Equal(was == "DO 1: ON" ? "DO 1: OFF" : "DO 1: ON", output.Text);
                TreeNode ascii5000 = Ui.Select(form, com1, "5000(4)");
                Assert.Equal("FormAdam5000", Page(form));
                Assert.Equal("Model: 5000\r\nFirmware: A3.10", Line(form, "Status").Text);
                // The 5000 at address 4 lists three slot modules, while the one at address 5 lists
                // two.
                Assert.Equal(new[] { "5017(S0)", "5050(S1)", "5018(S3)" }, ascii5000.Nodes.Cast<TreeNode>().Select(n => n.Text));
                TreeNode modbus5000 = Ui.Select(form, com1, "5000(5)");
                Assert.Equal("Model: 5000\r\nController id: 5485", Line(form, "Status").Text);
                Assert.Equal(new[] { "5017(S0)", "5017H(S2)" }, modbus5000.Nodes.Cast<TreeNode>().Select(n => n.Text));
                TreeNode com2 = Search(form, 2);
                Ui.Select(form, com2, "4586(26)");
                Assert.Equal("FormAdam4586Modbus", Page(form));
                // The plug-in has no page for the module's ASCII form.
                Ui.Select(form, com2, "4586(27)");
                Assert.Equal("Failed to load the assembly file!", Ui.Field<StatusBar>(form, "statusBarMain").Text);
            }
        }

        [Fact]
        public void ASlotAndAChannelOfA5000OpenTheirPages()
        {
            using (FormMain form = Ui.Start())
            {
                // Searches COM1, opens the 5000 at address 4, then opens its slot 0.
                TreeNode slot = Ui.Select(form, Ui.Select(form, Search(form, 1), "5000(4)"), "5017(S0)");
                Assert.Equal("FormAdam5013_17_18", Page(form));
                Assert.Equal(8, slot.Nodes.Count);
                Ui.Select(form, slot.Nodes[2]);
                // A channel node of the slot opens the alarm settings page.
                Assert.Equal("FormAlarmSetting", Page(form));
                Assert.Equal("AI 2: +02.500", Line(form, "AI 2").Text);
            }
        }

        [Fact]
        public void TheTerminalSendsACommandAndShowsTheReply()
        {
            using (FormMain form = Ui.Start())
            {
                Ui.Select(form, Com(form, 1));
                string reply = null;
                Ui.Answer(dialog =>
                {
                    Ui.Find(dialog, c => c.Name == "Command").Text = "$01M";
                    Ui.Press("Send")(dialog);
                    reply = Ui.Find(dialog, c => c.Name == "Reply").Text;
                    Ui.Press("Close")(dialog);
                });
                Ui.Menu(form, "menuItem27");
                Assert.Contains("!014017", reply);
            }
        }

        [Fact]
        public void FoundModulesGoIntoAGroupAndOpenThere()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode group = FavouritesTests.NewGroup(form, "Found");
                Search(form, 1);
                Ui.Answer(dialog =>
                {
                    CheckedListBox modules = (CheckedListBox)Ui.Find(dialog, c => c.Name == "Modules");
                    // Items are found by their text, so the check does not depend on their order
                    // in the list.
                    modules.SetItemChecked(modules.Items.IndexOf("4017(1)"), true);
                    modules.SetItemChecked(modules.Items.IndexOf("5000(4)"), true);
                    Ui.Press("OK")(dialog);
                });
                Ui.Menu(form, "menuItem11");
                Assert.Equal(2, group.Nodes.Count);
                // The group nodes keep the icons the search gave: 8 for the 4017 and 10 for the
                // 5000 at address 4.
                Assert.Equal(new object[] { 8, 10 }, group.Nodes.Cast<TreeNode>().Select(n => (object)n.ImageIndex));
                Ui.Select(form, group.Nodes[0]);
                Assert.Equal("FormAdam4017_18", Page(form));
                Assert.Equal("AI 7: +09.999", Line(form, "AI 7").Text);
                Ui.Select(form, group.Nodes[1]);
                Assert.Equal("FormAdam5000", Page(form));
            }
        }

        [Fact]
        public void DiagnoseMarksADeviceThatDoesNotAnswer()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode group = FavouritesTests.NewGroup(form, "Diag");
                TreeNode good = FavouritesTests.NewDevice(form, group, "Title", "Good", "Module type", "ADAM-4017", "COM port", "1", "Address", "1");
                // No module answers at address 9 on COM1, so this device cannot reply.
                TreeNode absent = FavouritesTests.NewDevice(form, group, "Title", "Absent", "Module type", "ADAM-4017", "COM port", "1", "Address", "9");
                Ui.Select(form, good);
                Ui.Answer(Ui.Press("OK"));
                Ui.Menu(form, "menuItem20");
                Assert.Equal(8, good.ImageIndex);
                Ui.Select(form, absent);
                Ui.Answer(Ui.Press("OK"));
                Ui.Menu(form, "menuItem20");
                Assert.Equal(30, absent.ImageIndex);

                // The group's page checks every device of the group in one go.
                absent.ImageIndex = 8;
                // Resetting the absent device's icon to 8 first means the 30 seen afterwards comes
                // from the group's check.
                Ui.Select(form, group);
                Ui.Menu(form, "menuItem20");
                Assert.Equal(new object[] { 8, 30 }, group.Nodes.Cast<TreeNode>().Select(n => (object)n.ImageIndex));
            }
        }

        [Fact]
        public void ComNodesAreAddedDeletedAndRefreshed()
        {
            using (FormMain form = Ui.Start())
            {
                TreeNode root = Ui.Tree(form).Nodes[0];
                Ui.Select(form, root);
                Ui.Answer(dialog => { ((NumericUpDown)Ui.Find(dialog, c => c.Name == "Port")).Value = 7; Ui.Press("OK")(dialog); });
                // menuItem25 adds a COM node for the port chosen in the dialog, here 7.
                Ui.Menu(form, "menuItem25");
                // The simulated hardware has no COM7: selecting it says so.
                Ui.Answer(Ui.Press("OK"));
                Ui.Select(form, Com(form, 7));
                // menuItem26 deletes the selected COM node: first COM7, then COM2.
                Ui.Menu(form, "menuItem26");
                Ui.Select(form, Com(form, 2));
                Ui.Menu(form, "menuItem26");
                Assert.Equal(new[] { "COM1" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));

                Ui.Answer(Ui.Press("OK"));
                // Refreshing rebuilds the list from the simulated machine's ports, so COM2 comes
                // back and COM7 does not.
                Ui.Menu(form, "menuItem21");
                Assert.Equal(new[] { "COM1", "COM2" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}

/*
 * Exercises FormMain's Ethernet branch, user groups and menus against the simulated network
 * modules. Search selects the Ethernet root and runs the search menu with its dialog set to close.
 * Found then picks a device by the IP in its node text, and Module returns the XML element the
 * simulation reads for that IP. Tests that change an element's attributes, or remove it, restore
 * it in finally because later tests use the same XML. NewGroup and AddToGroup build groups through
 * the menus, and Until waits for changes that appear only after messages are processed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AdamNET;
using Advantech.AdamForm;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs on the simulated network modules of SimHardware.xml: 6017 at 127.0.0.11, 6050 at
    /// .12, 5000/TCP at .13 (all on the local subnet) and 6022 at .14 (another subnet).
    /// </summary>
    public class NetworkTests
    {
        private static TreeNode Ethernet(FormMain form)
        {
            // Nodes[1] is the Ethernet root, whose children are subnets: the local adapter first
            // and Others last.
            return Ui.Tree(form).Nodes[1];
        }

        private static void Search(FormMain form)
        {
            Ui.Tree(form).SelectedNode = Ethernet(form);
            Ui.Answer(Ui.Press("Close"));
            Ui.Menu(form, "menuItem10");
        }

        private static TreeNode Found(FormMain form, string ip)
        {
            return Ethernet(form).Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text.EndsWith("(" + ip + ")"));
        }

        private static TreeNode Select(FormMain form, TreeNode node)
        {
            // Setting SelectedNode raises the tree's selection events as a click does. Setting it
            // to the node already selected raises none.
            Ui.Tree(form).SelectedNode = node;
            return node;
        }

        private static string Text(Form page, string name)
        {
            return Ui.Find(page, c => c.Name == name).Text;
        }

        private static Action<Form> Message(List<string> shown)
        {
            // Records each message box's text from its msgbox_text field and closes the box so the
            // test can go on.
            return box =>
            {
                shown.Add(Ui.Field<string>(box, "msgbox_text"));
                box.Close();
            };
        }

        private static XmlNode Module(string ip)
        {
            // XPath on the IP attribute, taking the first match. Changes made to this element
            // change what the simulated device answers.
            return SimHardware.Select("Network/Module[@IP='" + ip + "']")[0];
        }

        private static TreeNode NewGroup(FormMain form, string name)
        {
            // Groups are created under the first child of the fourth root, and the new group is
            // taken to be that child's last node.
            Ui.Tree(form).SelectedNode = Ui.Tree(form).Nodes[3].Nodes[0];
            Ui.Answer(Ui.Fill("Group name", name));
            Ui.Menu(form, "menuItem13");
            return Ui.Tree(form).Nodes[3].Nodes[0].LastNode;
        }

        private static void AddToGroup(FormMain form, TreeNode subnet, params int[] devices)
        {
            Select(form, subnet);
            // The handler ticks the given indices in the dialog's Modules list and presses OK,
            // adding those devices to the group selected before.
            Ui.Answer(dialog =>
            {
                CheckedListBox list = (CheckedListBox)Ui.Find(dialog, c => c.Name == "Modules");
                foreach (int i in devices)
                    list.SetItemChecked(i, true);
                Ui.Press("OK")(dialog);
            });
            Ui.Menu(form, "menuItem11");
        }

        /// <summary>
        /// Checks done every 20 ms and processes window messages in between so timers and redraws
        /// can run. It gives up after 3000 ms, and the final call reports whether the condition was
        /// met.
        /// </summary>
        private static bool Until(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 3000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void SearchFromTheMenuAndTheToolbarListsEachModuleUnderItsSubnet()
        {
            using (FormMain form = Ui.Start())
            {
                Search(form);
                TreeNode adapter = Ethernet(form).FirstNode, others = Ethernet(form).LastNode;
                Assert.Equal(new[] { "6017(127.0.0.11)", "6050(127.0.0.12)", "5000/TCP(127.0.0.13)" }, adapter.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // The first three values are image indices and the last three are Tags. With the
                // 6022 under Others tagged 3, the tags run 0 to 3 over both subnets, matching the
                // four entries of adamList and m_sPwdBuf.
                Assert.Equal(new object[] { 8, 8, 20, 0, 1, 2 }, adapter.Nodes.Cast<TreeNode>().Select(n => (object)n.ImageIndex).Concat(adapter.Nodes.Cast<TreeNode>().Select(n => n.Tag)));
                Assert.Equal(new object[] { "6022(127.0.0.14)", 3 }, new[] { others.FirstNode.Text, others.FirstNode.Tag });
                Assert.Equal(new[] { 4, 4 }, new[] { Ui.Field<ArrayList>(form, "adamList").Count, Ui.Field<string[]>(form, "m_sPwdBuf").Length });

                // The toolbar's Search button finds the same 5000/TCP and 6000 devices.
                ToolBar toolbar = Ui.Field<ToolBar>(form, "toolBarMain");
                Ui.Answer(Ui.Press("Close"));
                // Buttons[2] is the Search button, and its click handler is invoked directly. The
                // same four devices, not duplicates, must be listed afterwards.
                typeof(FormMain).GetMethod("toolBarMain_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[2]) });
                Assert.Equal(new[] { "6017(127.0.0.11)", "6050(127.0.0.12)", "5000/TCP(127.0.0.13)", "6022(127.0.0.14)" }, adapter.Nodes.Cast<TreeNode>().Concat(others.Nodes.Cast<TreeNode>()).Select(n => n.Text));
            }
        }

        [Fact]
        public void TheNetworkPageSetsTheTimeoutTheSearchWaits()
        {
            using (FormMain form = Ui.Start())
            {
                Select(form, Ethernet(form).FirstNode);
                ((NumericUpDown)Ui.Find(Ui.Page(form), c => c.Name == "Send and search timeout (ms)")).Value = 1000;
                Assert.Equal(1000, Ui.Field<int[]>(form, "m_iTimeout")[2]);
                // The 6050 takes 1500 ms to answer.
                Search(form);
                // At 1000 ms the 6050's answer comes too late, so the local subnet omits it.
                Assert.DoesNotContain("6050(127.0.0.12)", Ethernet(form).FirstNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void AFound6000ShowsItsInformationAndOpensItsIOPageOnlyWithItsPassword()
        {
            using (FormMain form = Ui.Start())
            {
                Search(form);
                TreeNode device = Select(form, Found(form, "127.0.0.11"));
                // A found device's first child is its module node, named by model.
                Assert.Equal("6017", device.FirstNode.Text);
                string information = Text(Ui.Page(form), "Information");
                Assert.Contains("Name: Boiler", information);
                Assert.Contains("Firmware: 5.10", information);

                Ui.Answer(Ui.Fill("Password", "wrong"));
                // Opening the module node asks for the password. A wrong one leaves the node with
                // no channels and the status bar saying so.
                Select(form, device.FirstNode);
                Assert.StartsWith("Password is incorrect!", Ui.Field<StatusBar>(form, "statusBarMain").Text);
                Assert.Equal(0, device.FirstNode.Nodes.Count);

                // Selecting the device first makes the next selection of the module node a change,
                // so the password prompt comes up again.
                Select(form, device);
                Ui.Answer(Ui.Fill("Password", "00000000"));
                TreeNode module = Select(form, device.FirstNode);
                // Nine nodes: the eight inputs and the Average node.
                Assert.Equal(9, module.Nodes.Count);
                Assert.Equal("ADAM-6017 at 127.0.0.11", Text(Ui.Page(form), "Module"));
                Assert.Equal("AI 3: -01.000", Text(Ui.Page(form), "AI 3"));
                // "Average", the last channel node, shows the mean of the eight inputs.
                Select(form, module.LastNode);
                Assert.Equal("AI 8: +02.172", Text(Ui.Page(form), "AI 8"));
            }
        }

        [Fact]
        public void AFound5000TcpOpensItsSlotAndChannelPages()
        {
            using (FormMain form = Ui.Start())
            {
                Search(form);
                TreeNode controller = Select(form, Found(form, "127.0.0.13"));
                // No slot 2 appears, so the controller lists slots 0, 1 and 3.
                Assert.Equal(new[] { "5017(S0)", "5050(S1)", "5018(S3)" }, controller.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("Module: ADAM-5000/TCP", Text(Ui.Page(form), "Information"));

                Ui.Answer(Ui.Fill("Password", "5000pass"));
                TreeNode slot = Select(form, controller.FirstNode);
                // Slot 0's 5017 has eight channel nodes, and Nodes[2] is channel 2.
                Assert.Equal(8, slot.Nodes.Count);
                Assert.StartsWith("ADAM-5017 in slot 0", Text(Ui.Page(form), "Module"));
                Select(form, slot.Nodes[2]);
                Assert.StartsWith("Channel 2 of ADAM-5017 in slot 0", Text(Ui.Page(form), "Module"));
                Assert.Equal("AI 2: +03.000", Text(Ui.Page(form), "AI 2"));
            }
        }

        [Fact]
        public void TheTerminalSendsTheTypedCommandsToTheChosenDevice()
        {
            XmlElement module = (XmlElement)Module("127.0.0.12");
            // DO is saved because the commands change an output in the simulation. Restoring it in
            // finally keeps later tests on the original outputs.
            string outputs = module.GetAttribute("DO");
            try
            {
                using (FormMain form = Ui.Start())
                {
                    Search(form);
                    Select(form, Found(form, "127.0.0.12"));
                    string replies = null;
                    Ui.Answer(dialog =>
                    {
                        foreach (string command in new[] { "$01M", "#011001", "$016" })
                        {
                            Ui.Find(dialog, c => c.Name == "Command").Text = command;
                            Ui.Press("Send")(dialog);
                        }
                        replies = Ui.Find(dialog, c => c.Name == "Reply").Text;
                        Ui.Press("Close")(dialog);
                    });
                    Ui.Menu(form, "menuItem27");
                    // DO 0 is set beside DO 1; DI 0, 2, 3 and 11 are on.
                    Assert.Equal("127.0.0.12> $01M\r\n< !016050\r\n127.0.0.12> #011001\r\n< >\r\n127.0.0.12> $016\r\n< !010003080D\r\n", replies);
                }
            }
            finally
            {
                module.SetAttribute("DO", outputs);
            }
        }

        [Fact]
        public void DataStreamFollowsTheModulesValuesAndRefusesAnUnsupportedModule()
        {
            XmlElement module = (XmlElement)Module("127.0.0.11");
            string values = module.GetAttribute("Values");
            try
            {
                using (FormMain form = Ui.Start())
                {
                    Search(form);
                    Select(form, Found(form, "127.0.0.11"));
                    Ui.Menu(form, "menuItem28");
                    ListBox stream = (ListBox)Ui.Find(Ui.Page(form), c => c.Name == "Stream");
                    Assert.Equal(new[] { "AI-0  +01.250", "AI-1  +02.500" }, stream.Items.Cast<string>().Take(2));
                    // The first value, "+01.250", is seven characters long. Substring(7) keeps the
                    // rest, so only AI-0 changes, to +03.000.
                    module.SetAttribute("Values", "+03.000" + values.Substring(7));
                    // The stream refreshes by itself, so Until waits up to three seconds for the
                    // new value to reach the list.
                    Assert.True(Until(() => (string)stream.Items[0] == "AI-0  +03.000"));

                    List<string> shown = new List<string>();
                    // The 6022 on the other subnet is the module expected to be refused.
                    Select(form, Found(form, "127.0.0.14"));
                    Ui.Answer(Message(shown));
                    Ui.Menu(form, "menuItem28");
                    Assert.Equal(new[] { "This module does not support Data Stream!" }, shown);
                }
            }
            finally
            {
                module.SetAttribute("Values", values);
            }
        }

        [Fact]
        public void FoundDevicesAddedToAGroupOpenThere()
        {
            using (FormMain form = Ui.Start())
            {
                Search(form);
                TreeNode group = NewGroup(form, "Net");
                // Indices 0 and 2 pick the 6017 and the 5000/TCP from the local subnet's list.
                AddToGroup(form, Ethernet(form).FirstNode, 0, 2);
                // The group is a DataTable in dsUserDfd named after it, with one row per added
                // device.
                DataTable table = Ui.Field<DataSet>(form, "dsUserDfd").Tables["Net"];
                Assert.Equal(new[] { "Adam6000", "ADAM-6017", "127.0.0.11", "1000", "Adam5000Tcp", "ADAM-5000/TCP", "127.0.0.13", "1000" },
                    table.Rows.Cast<DataRow>().SelectMany(r => new[] { "AdamType", "ModuleType", "IP", "Timeout3" }.Select(c => r[c].ToString())));
                // Group nodes show the IP and the device's name, and keep the image the search
                // gave that device.
                Assert.Equal(new object[] { "127.0.0.11-[Boiler]", 8, "127.0.0.13-[Line 2]", 20 }, group.Nodes.Cast<TreeNode>().SelectMany(n => new object[] { n.Text, n.ImageIndex }));

                // The program reads the device's settings itself, the gateway's last byte too.
                TreeNode device = Select(form, group.FirstNode);
                Assert.Equal("6017", device.FirstNode.Text);
                Assert.Contains("Gateway: 127.0.0.254", Text(Ui.Page(form), "Information"));
                // The 5000/TCP opened from the group lists the same three slots as in the search.
                Assert.Equal(3, Select(form, group.LastNode).Nodes.Count);
            }
        }

        [Fact]
        public void DiagnoseTellsAReachableDeviceFromOneThatIsGone()
        {
            XmlNode gone = Module("127.0.0.14");
            XmlNode network = gone.ParentNode;
            using (FormMain form = Ui.Start())
            {
                Search(form);
                TreeNode group = NewGroup(form, "Net");
                AddToGroup(form, Ethernet(form).FirstNode, 0);
                // The 6017 from the local subnet comes first and the 6022 from Others last, so
                // FirstNode and LastNode are those two.
                AddToGroup(form, Ethernet(form).LastNode, 0);
                List<string> shown = new List<string>();
                Select(form, group.FirstNode);
                Ui.Answer(Message(shown));
                Ui.Menu(form, "menuItem20");

                // Removing the 6022's element leaves it unreachable. finally puts it back even if
                // diagnosing throws.
                network.RemoveChild(gone);
                try
                {
                    Select(form, group.LastNode);
                    Ui.Answer(Message(shown));
                    Ui.Menu(form, "menuItem20");
                }
                finally
                {
                    network.AppendChild(gone);
                }
                Assert.Equal(new[] { "The connection of 6017 is GOOD!", "Fail to connect the module." }, shown);
                // The reachable device keeps image 8, and the one that failed shows 30.
                Assert.Equal(new[] { 8, 30 }, new[] { group.FirstNode.ImageIndex, group.LastNode.ImageIndex });
            }
        }

        [Fact]
        public void ShowTreeViewHidesTheTreeAndWidensThePanel()
        {
            using (FormMain form = Ui.Start())
            {
                TreeView tree = Ui.Tree(form);
                FormPanelMain panel = Ui.Field<FormPanelMain>(form, "panelMain");
                Ui.Menu(form, "menuItem23");
                // With the tree hidden, the panel starts at the left edge and takes the form's
                // full width. Shown again, the panel starts at the tree's right edge and takes the
                // rest.
                Assert.Equal(new object[] { false, 0, form.Width }, new object[] { tree.Visible, panel.Left, panel.Width });
                Ui.Menu(form, "menuItem23");
                Assert.Equal(new object[] { true, tree.Right, form.Width - tree.Width }, new object[] { tree.Visible, panel.Left, panel.Width });
            }
        }

        [Fact]
        public void CheckOnTheWebSaysSoWhenNoBrowserStarts()
        {
            using (FormMain form = Ui.Start())
            {
                List<string> shown = new List<string>();
                Ui.Answer(Message(shown));
                Ui.Menu(form, "menuItem29");
                Assert.Equal(new[] { "Unable to open link that was clicked." }, shown);
            }
        }

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion()
        {
            using (FormMain form = Ui.Start())
            {
                string about = null;
                Ui.Answer(dialog =>
                {
                    about = Ui.Find(dialog, c => c.Name == "About").Text;
                    Ui.Press("OK")(dialog);
                });
                Ui.Menu(form, "menuItem5");
                Assert.Equal("Adam.NET Utility\r\nVersion 1.00\r\nAdvantech", about);
            }
        }
    }
}

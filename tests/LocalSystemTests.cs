/*
 * Drives the "Local system" branch of FormMain's tree against the simulated ADAM-5550. Each test
 * selects nodes by their path under the third root and then checks three things: the tree, the
 * plug-in page FormMain holds in ProgForm, and the device objects that page opens. The boxes list
 * collects every message box of the whole test. Most tests therefore end by asserting it is empty,
 * while the failure test compares its full sequence. Registry and tree changes that a test makes
 * for itself are undone or built inside that test, so later tests see the simulated settings
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AdamNET;
using AdvRefFunc;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The local system's jobs through FormMain and the driver plug-ins in program/plug, on the
    /// simulated ADAM-5550 of SimHardware.xml and Registry.reg.
    /// </summary>
    public class LocalSystemTests
    {
        // The texts of the message boxes shown, each closed as it opens.
        private readonly List<string> boxes = Ui.Answer();

        private static FormMain Shown()
        {
            FormMain form = Ui.Start();
            // Processes the window messages queued while the form started, before any test selects
            // a node.
            Application.DoEvents();
            return form;
        }

        // Selects the node at the path below "Local system", as a click does, and lets the
        // page run for a while.
        private static TreeNode Select(FormMain form, params string[] path)
        {
            TreeNode node = Ui.Select(form, Ui.Tree(form).Nodes[2], path);
            Ui.Wait(300);
            return node;
        }

        private static List<TreeNode> Children(TreeNode node)
        {
            List<TreeNode> children = new List<TreeNode>();
            foreach (TreeNode child in node.Nodes)
                children.Add(child);
            return children;
        }

        private static List<string> Texts(TreeNode node)
        {
            return Children(node).ConvertAll(n => n.Text);
        }

        private static Form Page(FormMain form)
        {
            // ProgForm is the FormMain field holding the plug-in page now shown. Reading it lets a
            // test reach that page's own controls and fields.
            return Ui.Field<Form>(form, "ProgForm");
        }

        [Fact]
        public void LocalSystemListsTheSettingsSlotModulesAndShowsItsPage()
        {
            using (FormMain form = Shown())
            {
                TreeNode local = Select(form);
                // Slot modules are named by model and slot number, and the S3 node carries 3, its
                // slot, as Tag.
                Assert.Equal(new[] { "5017(S0)", "5202(S1)", "5240(S2)", "5051(S3)" }, Texts(local));
                Assert.Equal(3, local.Nodes[3].Tag);
                Assert.True(Ui.Field<Form>(form, "frmAdam5550").Visible);
                Assert.Empty(boxes);
            }
        }

        [Fact]
        public void ASlotModuleOpensItsPage()
        {
            using (FormMain form = Shown())
            {
                Select(form);
                Select(form, "5051(S3)");
                Form page = Ui.Field<Form>(form, "frmAdam50XXDIO_A5550");
                Assert.Equal("ADAM-5051 in slot 3, scan 500 ms", page.Text);
                Assert.Equal("DI 3: ON", Ui.Find(page, c => c.Name == "DI 3").Text);
                Assert.True(page.Visible);
                Assert.Empty(boxes);
            }
        }

        [Fact]
        public void The5202SlotListsItsRingsAndTheirBaudRatesGoBackToTheMaster()
        {
            using (FormMain form = Shown())
            {
                Select(form);
                TreeNode master = Select(form, "5202(S1)");
                Assert.Equal(new[] { "Ring(0)", "Ring(1)" }, Texts(master));
                Assert.Equal(new[] { "BRILATIA2752(3)", "EVBENIX(5)" }, Texts(master.Nodes[0]));
                Assert.Equal(new[] { "BRILATIA2210(2)" }, Texts(master.Nodes[1]));
                Assert.Equal(new[] { 38, 40 }, new[] { master.Nodes[1].ImageIndex, master.Nodes[1].Nodes[0].ImageIndex });

                // Selecting the 5202 loads its page from a plug-in. Checking the page's full type
                // name confirms which plug-in answered.
                Form page = Page(form);
                Assert.Equal("LibX202.FormLibX202", page.GetType().FullName);
                ComboBox ring1 = Ui.Field<ComboBox>(page, "cboBaudRate1");
                Assert.Equal(2, Ui.Field<ComboBox>(page, "cboBaudRate0").SelectedIndex);
                // Steps ring 1 to the next of the first four rates, wrapping round, so the choice
                // differs from the current one. For example, index 1 becomes 2 and index 3 becomes
                // 0.
                int rate = (ring1.SelectedIndex + 1) % 4;
                ring1.SelectedIndex = rate;
                Ui.Field<Button>(page, "btnOK").PerformClick();
                Assert.Equal(new[] { "Please refresh Master Device to get the new slave list" }, boxes);
                // The master device object sits in a static field of the plug-in's BaseClass. It
                // is reached by reflection through the page's own assembly and must report, for
                // ring 1, the index chosen above.
                CDeviceObject device = (CDeviceObject)page.GetType().Assembly.GetType("LibX202.BaseClass").GetField("MasDevObject").GetValue(null);
                Assert.Equal((uint)rate, device.MasOpera_GetBaudRate(1));
            }
        }

        [Fact]
        public void A2752SlaveShowsItsInputsSetsItsOutputsAndClosesItsDevices()
        {
            using (FormMain form = Shown())
            {
                Select(form);
                Select(form, "5202(S1)");
                Select(form, "5202(S1)", "Ring(0)", "BRILATIA2752(3)");
                Form page = Page(form);
                Assert.Equal("BRILATIA275X.FormBRILATIA275X", page.GetType().FullName);
                // Lamp images told apart by colour: input off, input on, output off, output on.
                ImageList leds = Ui.Field<ImageList>(page, "LedList");
                // Solid colours let the test read a lamp's state from its centre pixel. The wait
                // below gives the page time to redraw its lamps with these images.
                leds.Images.Clear();
                foreach (Color colour in new[] { Color.Black, Color.Lime, Color.Blue, Color.Red })
                {
                    Bitmap bitmap = new Bitmap(32, 32);
                    using (Graphics g = Graphics.FromImage(bitmap))
                        g.Clear(colour);
                    leds.Images.Add(bitmap);
                }
                Ui.Wait(300);
                object[,] lamps = Ui.Field<object[,]>(page, "LedArray");
                // The settings' inputs A5 and 3C, bit 0 first.
                string lit = "";
                for (int port = 0; port < 2; port++)
                    for (int bit = 0; bit < 8; bit++)
                        lit += ((Bitmap)((PictureBox)lamps[port, bit]).Image).GetPixel(16, 16).ToArgb() == Color.Lime.ToArgb() ? "1" : "0";
                // A5 is 10100101 and 3C is 00111100, and each reads the same from either end. So
                // bit 0 first gives port 0's digits followed by port 1's.
                Assert.Equal("1010010100111100", lit);

                // The test treats lamps[3, 7] as an output, and clicking it must turn its back
                // colour red.
                PictureBox output = (PictureBox)lamps[3, 7];
                Ui.Click(output);
                Assert.Equal(Color.Red, output.BackColor);

                CDeviceObject master = Ui.Field<CDeviceObject>(page, "CMasDeviceObject");
                CDeviceObject slave = Ui.Field<CDeviceObject>(page, "CmyDeviceObject");
                // Ring 0 reports status 1 while the page is open. Selecting another node must then
                // dispose the page and leave both of its device objects closed.
                Assert.Equal(1, master.MasOpera_GetComStatus(0));
                Select(form, "5051(S3)");
                Assert.True(page.IsDisposed);
                Assert.False(master.m_bDeviceInit || slave.m_bDeviceInit);
                // A fresh object on the same device number reads status 0 for ring 0, showing that
                // closing the page also stopped the ring.
                CDeviceObject again = new CDeviceObject(0x00001F00);
                Assert.True(again.DeviceOpen());
                Assert.Equal(0, again.MasOpera_GetComStatus(0));
                again.DeviceClose();
                Assert.Empty(boxes);
            }
        }

        [Fact]
        public void ASlaveThatFailsToOpenShowsOnlyItsErrorsAndClosesWhatOpened()
        {
            // A slave in the registry that the motion settings do not list.
            string key = @"System\CurrentControlSet\Services\AdvMotion\Dev#00001107";
            // The key is written before FormMain starts and deleted in finally, so only this test
            // sees the extra slave.
            Registry.SetString(0x80000002, key, "DevName", "BRILATIA2754");
            try
            {
                using (FormMain form = Shown())
                {
                    // A 5202 in slot 5, which the settings have no master device for.
                    TreeNode slave = new TreeNode("BRILATIA2752(3)") { ImageIndex = 40 };
                    // The ring and slave nodes use 38 and 40, the image indices the real 5202
                    // branch shows for a ring and a slave.
                    TreeNode ring = new TreeNode("Ring(0)", new[] { slave }) { ImageIndex = 38 };
                    Select(form).Nodes.Add(new TreeNode("5202(S5)", new[] { ring }) { ImageIndex = 12 });
                    Select(form, "5202(S5)", "Ring(0)", "BRILATIA2752(3)");
                    // With no master device for slot 5, opening the slave gives exactly one error
                    // box, and the page is disposed.
                    Assert.Equal(new[] { "Error Code[0x80000001]:InvalidDevNumber" }, boxes);
                    Assert.True(Page(form).IsDisposed);

                    Select(form, "5202(S1)");
                    // BRILATIA2754(7) is the slave the registry key adds. Because the motion
                    // settings do not list it, opening it adds another error and then the
                    // initialisation message, three boxes in all.
                    Select(form, "5202(S1)", "Ring(1)", "BRILATIA2754(7)");
                    Assert.Equal(new[] { "Error Code[0x80000001]:InvalidDevNumber", "Error Code[0x80000001]:InvalidDevNumber", "Device can't be initialed" }, boxes);
                    Assert.True(Page(form).IsDisposed);
                    // After the failed page closes, the status bar is back to its ready text.
                    Assert.Equal("It is ready!", Ui.Field<StatusBar>(form, "statusBarMain").Text);
                    // Closing stopped the ring that Load started.
                    CDeviceObject master = new CDeviceObject(0x00001F00);
                    Assert.True(master.DeviceOpen());
                    Assert.Equal(0, master.MasOpera_GetComStatus(1));
                    master.DeviceClose();
                }
            }
            finally
            {
                Registry.DeleteKey(0x80000002, key);
            }
        }
    }
}

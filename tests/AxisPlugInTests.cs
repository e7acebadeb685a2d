/*
 * Tests that drive the axis plug-in forms through the running main window, as a user would. Open
 * starts a FormMain and walks a tree path to a card or device node, then reads the hosted form
 * from the main window's ProgForm field. Tests set control text or radio buttons by field name and
 * click buttons. Any dialog a click raises is answered by handlers queued with Ui.Answer before
 * that click, and the list Ui.Answer returns collects message box texts. Several tests delete or
 * seed the .dat files in the plug folder, then close the form and open it again to check which
 * settings come back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdamNET;
using AdvRefFunc;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The axis driver plug-ins as the program runs them: their tree node selected, the program
    /// loads them from its plug-in folder and shows their form, driven here by its buttons and
    /// dialogs on the simulated cards.
    /// </summary>
    public class AxisPlugInTests : IDisposable
    {
        /// <summary>
        /// Each array is a tree path below the local node: card, then ring, then device. Open
        /// selects these nodes in this order by their text.
        /// </summary>
        private static readonly string[] Brilatia = { "5202(S1)", "Ring(1)", "BRILATIA2210(2)" };
        private static readonly string[] Evbenix = { "5202(S1)", "Ring(0)", "EVBENIX(5)" };
        /// <summary>
        /// The plug folder sits beside the test assembly under program/plug, and Dat builds the
        /// settings file names inside it.
        /// </summary>
        private static readonly string Plug = Path.Combine(Path.GetDirectoryName(typeof(AxisPlugInTests).Assembly.Location), "program", "plug");
        /// <summary>
        /// Set by Open and disposed both by the next Open and by Dispose. Every test here calls
        /// Open, so the field is set by the time xUnit calls Dispose.
        /// </summary>
        private FormMain main;

        public void Dispose()
        {
            // xUnit creates a new instance for each test and calls this afterwards, which disposes
            // the last main window opened.
            main.Dispose();
        }

        // As the user: the main window is started, then "Local system" and each node of the
        // path below it is selected in turn; the last one's page is the program's ProgForm.
        private Form Open(params string[] path)
        {
            // A second Open in the same test first disposes the earlier window, so only one main
            // form is alive at a time.
            if (main != null)
                main.Dispose();
            main = Ui.Start();
            // Ui.Select returns the node it selected, and that node becomes the parent that the
            // next path text is looked up under.
            TreeNode node = Ui.Select(main, Ui.Tree(main).Nodes[2]);
            foreach (string text in path)
                node = Ui.Select(main, node, text);
            // Gives the selected page 200 ms to load its plug-in before the hosted form is read.
            Ui.Wait(200);
            return Ui.Field<Form>(main, "ProgForm");
        }

        // Selects the node at the path below this one and lets its page run for a while.
        private void Select(TreeNode node, params string[] path)
        {
            Ui.Select(main, node, path);
            Ui.Wait(200);
        }

        private static string Text(object owner, string name)
        {
            // Works for any control, so it reads both text boxes and labels such as labDeviceNum.
            return Ui.Field<Control>(owner, name).Text;
        }

        // "name=value" types into a box; a bare name checks that radio button.
        private static void Set(object owner, params string[] items)
        {
            foreach (string item in items)
            {
                // For example, "txbDistance=500" splits into two parts and sets Text, while
                // "rdoHoming" stays one part and checks that radio button.
                string[] part = item.Split('=');
                if (part.Length == 1)
                    Ui.Field<RadioButton>(owner, part[0]).Checked = true;
                else
                    Ui.Field<Control>(owner, part[0]).Text = part[1];
            }
        }

        private static void Click(object owner, string name)
        {
            Ui.Click(Ui.Field<Control>(owner, name));
        }

        private static Action<Form> Fill(params string[] items)
        {
            // Returns a handler for Ui.Answer: when the dialog opens, it fills the dialog's fields
            // and then presses its btnOk.
            return d => { Set(d, items); Click(d, "btnOk"); };
        }

        private static string[] Dat(string device)
        {
            // For example, "1102" gives plug/F1102.dat and plug/1102.dat in that order, which is
            // the order the length checks expect (684 bytes, then 1464).
            return new[] { Path.Combine(Plug, "F" + device + ".dat"), Path.Combine(Plug, device + ".dat") };
        }

        [Fact]
        public void BrilatiaSlaveMovesJogsHomesAndSwitchesItsOutputs()
        {
            using (Form f = Open(Brilatia))
            {
                // Only the first axis in the form's CmyAxis array is checked in this test.
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                Assert.Equal("Device Number: 0X1102", Text(f, "labDeviceNum"));
                Set(f, "txbVelHigh=100000", "txbDistance=500", "rdoPtoPMove");
                Click(f, "btnSetPara");
                Click(f, "btnResetCounter");
                Click(f, "btnGoPositive");
                Ui.Wait(300);
                // After a counter reset, a 500-unit point-to-point move at 100000 has both the
                // command and feedback counters at 500 within 300 ms.
                Assert.Equal(new[] { "500", "500", "Ready", "SUCCESS" }, new[] { Text(f, "txbCommand"), Text(f, "txbFeedback"), Text(f, "txbAxisState"), Text(f, "txbAxLastErrMsg") });

                Set(f, "txbVelHigh=1000", "rdoContinueMove");
                Click(f, "btnSetPara");
                Click(f, "btnGoNegative");
                Ui.Wait(300);
                Assert.Equal("Continuous Driving", Text(f, "txbAxisState"));
                // A continuous move in the negative direction reports its commanded velocity as
                // -1000 once VelHigh is 1000.
                Assert.Equal("-1000", Text(f, "txbCmdVelocity"));
                Click(f, "btnStop");
                Ui.Wait(200);
                Assert.Equal("Ready", Text(f, "txbAxisState"));
                // The axis started from 500 and drove negative, so a counter below 500 shows that
                // it moved before the stop.
                Assert.True(axis.CommandCounter < 500);

                Set(f, "rdoHoming");
                Click(f, "btnSetPara");
                Click(f, "btnGoNegative");
                Ui.Wait(900);
                // Homing toward negative brings both counters back to 0 within the 900 ms wait.
                Assert.Equal(new[] { "0", "0", "Ready" }, new[] { Text(f, "txbCommand"), Text(f, "txbFeedback"), Text(f, "txbAxisState") });

                // SVON, ERC and RALM each switch their output, and motion I/O bits 14, 8 and 15 follow.
                uint before = axis.MotionIOStatus();
                Click(f, "btnSVON");
                Click(f, "btnERC");
                Click(f, "btnRALM");
                // Each click toggles one bit, so the expected value is before XOR 0xC100 (0x4000 |
                // 0x100 | 0x8000). For example, if bit 14 was set before, it is clear afterwards.
                Assert.Equal(before ^ (1u << 14 | 1u << 8 | 1u << 15), axis.MotionIOStatus());
            }
        }

        [Fact]
        public void BrilatiaDialogsSetTheAxisAndItsFilesComeBackAtTheNextOpening()
        {
            // Both files are deleted first, so the sizes checked after closing come only from what
            // this form wrote.
            foreach (string file in Dat("1102"))
                System.IO.File.Delete(file);
            // GetTempFileName creates an empty file; the added ".ini" makes a second name that is
            // not created. That second name is what the Save dialog is given.
            string saved = Path.GetTempFileName() + ".ini";
            using (Form f = Open(Brilatia))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                Set(f, "txbVelHigh=100000", "txbDistance=750");
                Click(f, "btnSetPara");
                // The handler is queued before the click because the dialog opens inside that
                // click.
                Ui.Answer(Fill("txbMaxVel=50000"));
                Click(f, "btnSpeedRange");
                // Lowering MaxVel to 50000 also lowers VelHigh from 100000 to 50000, and the text
                // box is refreshed to show it.
                Assert.Equal(new[] { 50000.0, 50000.0 }, new[] { axis.MaxVel, axis.VelHigh });
                Assert.Equal("50000", Text(f, "txbVelHigh"));
                Ui.Answer(Fill("txbHomeMode=3", "txbHomeSwitchMode=1"));
                Click(f, "btnHome");
                Ui.Answer(Fill("rdoSwPelEnable", "txbSELPlus=3000"));
                Click(f, "btnMotionIO");
                Ui.Answer(Fill("txbPulsePerUnit=2"));
                Click(f, "btnPulseIOset");
                // The expected values are boxed with the property types (uint, short, int).
                // Assert.Equal compares the boxed objects, so 3 would not equal 3u.
                Assert.Equal(new object[] { 3u, (short)1, 1u, 3000, 2u }, new object[] { axis.HomeMode, axis.m_HomeSwitchMode, axis.SwPelEnable, axis.SwPelValue, axis.PulsePerUnit });

                Ui.Field<TabControl>(f, "tabMainControl").SelectedIndex = 1;
                // Ui.File answers the file dialog with the given path and the named button.
                Ui.Answer(Ui.File(saved, "Save"));
                Click(f, "btnWriteToINI");
                // 1464 bytes, the same length the plain .dat file has.
                Assert.Equal(1464, new FileInfo(saved).Length);
                // Changing PulsePerUnit to 7 means that reading back 2 can only come from the INI
                // file.
                axis.PulsePerUnit = 7;
                Ui.Answer(Ui.File(saved, "Open"));
                Click(f, "btnReadFromINI");
                Assert.Equal(2u, axis.PulsePerUnit);
                // Closing the form is what writes the two .dat files that are checked after the
                // using block.
                f.Close();
            }
            Assert.Equal(new[] { 684L, 1464L }, Dat("1102").Select(file => new FileInfo(file).Length));

            using (Form f = Open(Brilatia))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                // The reopened form shows the distance and the dialog settings from before the
                // close, including MaxVel.
                Assert.Equal(new object[] { "750", 3u, (short)1, 3000, 2u, 50000.0 }, new object[] { Text(f, "txbDistance"), axis.HomeMode, axis.m_HomeSwitchMode, axis.SwPelValue, axis.PulsePerUnit, axis.MaxVel });
            }
        }

        [Fact]
        public void ABadEntryGivesTheFormatMessageAndChangesNothingAfterIt()
        {
            using (Form f = Open(Brilatia))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                double dec = axis.Dec;
                // With no handlers, Ui.Answer only collects the texts of the message boxes that
                // open.
                List<string> boxes = Ui.Answer();
                // "fast" is the bad entry. VelLow comes before it and is applied, while Dec comes
                // after it and is not. dec + 1 makes sure Dec would differ if it were applied.
                Set(f, "txbVelLow=1234", "txbAcc=fast", "txbDec=" + (dec + 1));
                Click(f, "btnSetPara");
                Ui.Wait(200);
                Assert.Equal(new[] { "The format of input value is incorrect" }, boxes);
                // Both values become doubles in this array, so 1234 is compared as 1234.0.
                Assert.Equal(new[] { 1234, dec }, new[] { axis.VelLow, axis.Dec });
            }
        }

        [Fact]
        public void LoadStopsAtTheFirstDeviceThatFailsAndClosesOnlyWhatItOpened()
        {
            // This list gathers the messages from every selection in the test and is cleared
            // between steps.
            List<string> boxes = Ui.Answer();
            // The returned form is not needed here; the call sets main and leaves the card node
            // selected.
            Open("5202(S1)");
            TreeNode local = Ui.Tree(main).Nodes[2];
            // The children of the selected card node are its ring nodes; the extra devices below
            // are added to these rings.
            TreeNode[] rings = Ui.Tree(main).SelectedNode.Nodes.Cast<TreeNode>().ToArray();
            // Slaves of a 5202 in slot 4, which the settings have no master for; slaves the settings
            // do not list (9); one with no axis (3, the 2752).
            local.Nodes.Add(new TreeNode("5202(S4)", new[]
            {
                new TreeNode("Ring(0)", new[] { new TreeNode("EVBENIX(5)") { ImageIndex = 40 } }),
                new TreeNode("Ring(1)", new[] { new TreeNode("BRILATIA2210(2)") { ImageIndex = 40 } })
            }));
            rings[1].Nodes.Add(new TreeNode("BRILATIA2210(9)") { ImageIndex = 40 });
            rings[0].Nodes.Add(new TreeNode("EVBENIX(9)") { ImageIndex = 40 });
            rings[0].Nodes.Add(new TreeNode("BRILATIA2210(3)") { ImageIndex = 40 });
            // Two-byte files for this device, so the test can tell whether the failed load rewrote
            // them.
            string[] files = Dat("1003");
            foreach (string file in files)
                System.IO.File.WriteAllBytes(file, new byte[] { 0x11, 0x22 });

            // The master is missing: one message, nothing after it.
            Select(local, "5202(S4)", "Ring(1)", "BRILATIA2210(2)");
            Select(local, "5202(S4)", "Ring(0)", "EVBENIX(5)");
            // Each selection gives exactly one library message and nothing from the plug-in after
            // it.
            Assert.Equal(new[] { "Error Code[0x80000001]:InvalidDevNumber", "Error Code[0x80000001]:InvalidDevNumber" }, boxes);
            boxes.Clear();

            // The slave is missing: its own message after the library's, and the master's ring
            // is stopped again.
            Select(rings[1], "BRILATIA2210(9)");
            Select(rings[0], "EVBENIX(9)");
            Assert.Equal(new[] { "Error Code[0x80000001]:InvalidDevNumber", "Device can't be initialed", "Error Code[0x80000001]:InvalidDevNumber", "Device can't be initialed" }, boxes);
            boxes.Clear();
            // A card object opened on its own, used only to read the communication status of both
            // rings.
            CDeviceObject card = new CDeviceObject(0x00001F00);
            card.DeviceOpen();
            // A status of 0 on both rings is the expected stopped state after the failed loads.
            Assert.Equal(new ushort[] { 0, 0 }, new[] { card.MasOpera_GetComStatus(0), card.MasOpera_GetComStatus(1) });
            // Closed once read, so this check does not keep the card open.
            card.DeviceClose();

            // The device has no axis: the saved files stay as they were.
            Select(rings[0], "BRILATIA2210(3)");
            // The library's axis error comes first, then the plug-in's own message.
            Assert.Equal(new[] { "Error Code[0x80000003]:InvalidAxisNumber", "Axis can't be initialed" }, boxes);
            Assert.All(files, file => Assert.Equal(new byte[] { 0x11, 0x22 }, System.IO.File.ReadAllBytes(file)));
        }

        [Fact]
        public void EvbenixGroupRunsLinesArcsAndAPathFromThePathEditor()
        {
            string path = Path.GetTempFileName() + ".ini";
            using (Form f = Open(Evbenix))
            {
                CAxisObject[] axes = Ui.Field<CAxisObject[]>(f, "CmyAxis");
                Ui.Field<TabControl>(f, "tabMainControl").SelectedIndex = 1;
                Click(f, "btnResetCntMulti");
                // Only the first axis's servo state is sampled; after the toggle, bit 14 of every
                // axis is expected to differ from it.
                bool servo = axes[0].m_bSevoStatus;
                Click(f, "btnSVONMulti");
                Assert.All(axes, a => Assert.NotEqual(servo, (a.MotionIOStatus() & 1 << 14) != 0));
                // Checking X and Y makes those two axes the group members that the line and arc
                // use.
                Click(f, "cbxXaxis");
                Click(f, "cbxYaxis");
                Set(f, "txbGpVelHigh=100000", "tbxLineEnd1=1000", "tbxLineEnd2=2000", "rdoGpRelative");
                Click(f, "btnSetParaMulti");
                Click(f, "btnLine");
                Ui.Wait(300);
                // A relative line of (1000, 2000) from the reset counters moves only the first two
                // axes, so axis 2 stays at 0.
                Assert.Equal(new[] { "1000", "2000", "0", "Ready" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1"), Text(f, "txbCmdAxis2"), Text(f, "txbGroupState") });

                // A slow half turn counter-clockwise round (1500, 2000) first goes below the chord.
                Set(f, "txbGpVelHigh=1000", "tbxArcCenter1=500", "tbxArcCenter2=0", "tbxArcEnd1=1000", "tbxArcEnd2=0", "rdoCCW");
                Click(f, "btnSetParaMulti");
                Click(f, "btnARC");
                Ui.Wait(400);
                Assert.Equal("Group Driving", Text(f, "txbGroupState"));
                // The arc starts at 180° from its centre, so going counter-clockwise it first
                // drops below y = 2000 while x grows past 1000. At 1000 units/s, it is still in
                // motion at 400 ms.
                Assert.True(axes[1].CommandCounter < 1900 && axes[0].CommandCounter > 1000);
                Click(f, "btnStopMulti");
                Ui.Wait(200);
                Assert.Equal("Ready", Text(f, "txbGroupState"));

                // The handlers run in order: the editor gets the two path lines and Save is
                // pressed, the file dialog gets the path, and Close shuts the editor. The line
                // goes to (0, 0), and the arc around (0, 500) ends at (0, 1000).
                Ui.Answer(d => { Set(d, "txbPath=Line Abs 0 0\r\nArc Rel 0 500 0 1000 CW\r\n"); Ui.Press("Save")(d); }, Ui.File(path, "Save"), Ui.Press("Close"));
                Click(f, "btnPathEditor");
                Set(f, "txbGpVelHigh=100000");
                Click(f, "btnSetParaMulti");
                Ui.Answer(Ui.File(path, "Open"));
                // The Open dialog picks the saved path file, and the group runs it.
                Click(f, "btnPathMove");
                Ui.Wait(300);
                // The path ends where the arc ends, at (0, 1000).
                Assert.Equal(new[] { "0", "1000" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1") });

                // A member stopped by its software limit stops the group; Stop resets it.
                axes[0].SwPelValue = 2500;
                axes[0].SwPelEnable = 1;
                axes[0].VelHigh = 100000;
                // A move of 5000 from 0 with the limit at 2500 stops at 2500, which puts the group
                // into Error Stop.
                axes[0].RelativeMove(5000);
                Ui.Wait(300);
                Assert.Equal(new[] { "2500", "Error Stop", "SoftLimitReached" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbGroupState"), Text(f, "txbGpLastErrMsg") });
                // Stop clears the error; the limit is then disabled so the counter reset can bring
                // the axis back to 0.
                Click(f, "btnStopMulti");
                axes[0].SwPelEnable = 0;
                Click(f, "btnResetCntMulti");
                Ui.Wait(300);
                Assert.Equal(new[] { "0", "0", "Ready", "SUCCESS" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1"), Text(f, "txbGroupState"), Text(f, "txbGpLastErrMsg") });

                Ui.Answer(Fill("txbMaxVel=50000"));
                Click(f, "btnGpSpeedRange");
                Assert.Equal("50000", Text(f, "txbGpVelHigh"));
                Click(f, "cbxYaxis");
                // Unchecking Y leaves X as the only group member.
                Assert.Equal(1, Ui.Field<CGroupObject>(f, "CmyGroup").AxisCount);
            }
        }

        [Fact]
        public void EvbenixAxisJobsAndItsFilesLandBesideThePlugIn()
        {
            foreach (string file in Dat("1005"))
                System.IO.File.Delete(file);
            using (Form f = Open(Evbenix))
            {
                // Selecting the third axis in the combo box makes the dialogs act on CmyAxis[2].
                Ui.Field<ComboBox>(f, "CboSelectedAxis").SelectedIndex = 2;
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[2];
                // A dialog's rejected OK, then its Cancel, leaves the axis as it was.
                object[] before = { axis.SwPelEnable, axis.SwMelValue, axis.PulseOutMode, axis.MaxVel };
                // Each array holds the button first, then the dialog entries, with the unparsable
                // value last.
                foreach (string[] bad in new[] { new[] { "btnMotionIO", "rdoSwPelEnable", "txbSELMinus=-10", "txbSELPlus=x" }, new[] { "btnPulseIOset", "rdoBAPhase", "txbPulsePerUnit=x" }, new[] { "btnSpeedRange", "txbMaxVel=50000", "txbMaxAcc=x" } })
                {
                    // The handlers run in order: the filled dialog's OK, then OK on the format
                    // message, then Cancel on the dialog shown again. Exactly one message is
                    // expected each time.
                    List<string> boxes = Ui.Answer(Fill(bad.Skip(1).ToArray()), Ui.Press("OK"), Ui.Press("Cancel"));
                    Click(f, bad[0]);
                    Assert.Equal(new[] { "The format of input value is incorrect" }, boxes);
                }
                Assert.Equal(before, new object[] { axis.SwPelEnable, axis.SwMelValue, axis.PulseOutMode, axis.MaxVel });
                Set(f, "txbVelHigh=100000", "txbDistance=300", "rdoPtoPMove");
                Click(f, "btnSetPara");
                Click(f, "btnResetCounter");
                Click(f, "btnGoNegative");
                Ui.Answer(Fill("txbHomeMode=5"));
                // btnHome opens the homing settings dialog and does not start homing, so the
                // command stays at -300.
                Click(f, "btnHome");
                Ui.Wait(300);
                Assert.Equal(new[] { "-300", "Ready" }, new[] { Text(f, "txbCommand"), Text(f, "txbAxisState") });
                // Group values set here are also expected back after reopening.
                Set(f, "tbxLineEnd4=40", "txbGpAcc=1234");
                Click(f, "btnSetParaMulti");
                f.Close();
            }
            // The same two lengths as for the Brilatia device.
            Assert.Equal(new[] { 684L, 1464L }, Dat("1005").Select(file => new FileInfo(file).Length));

            using (Form f = Open(Evbenix))
            {
                Assert.Equal(5u, Ui.Field<CAxisObject[]>(f, "CmyAxis")[2].HomeMode);
                Assert.Equal(new[] { "40", "1234" }, new[] { Text(f, "tbxLineEnd4"), Text(f, "txbGpAcc") });
            }

            // A file cut short is no settings: it says so and applies nothing.
            System.IO.File.WriteAllBytes(Dat("1005")[0], new byte[100]);
            List<string> shown = Ui.Answer();
            using (Form f = Open(Evbenix))
                Assert.Equal(new object[] { "Failed to load setting.", 0u }, new object[] { shown.Single(), Ui.Field<CAxisObject[]>(f, "CmyAxis")[2].HomeMode });
        }

        [Fact]
        public void LibX240ModuleRunsItsAxesAndGroupOfThree()
        {
            foreach (string file in Dat("2F00"))
                System.IO.File.Delete(file);
            using (Form f = Open("5240(S2)"))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                // Here the device number shows as lower-case hex, with no "Device Number" prefix.
                Assert.Equal("2f00", Text(f, "labDeviceNum"));
                // Hosted at its designed size, which the panel scrolls over.
                Assert.Equal(new System.Drawing.Size(632, 464), f.ClientSize);
                Set(f, "txbVelHigh=100000", "txbDistance=250", "rdoPtoPMove");
                Click(f, "btnSetPara");
                Click(f, "btnResetCounter");
                Click(f, "btnGoPositive");
                // An OK that a limit (too high, or zero) or a bad number turns back changes nothing;
                // Cancel then leaves the axis as it was.
                object[] before = { axis.MaxVel, axis.MaxAcc, axis.SwMelEnable, axis.SwMelValue };
                // Both refusals produce the same range message. The second Fill changes only
                // txbMaxAcc, and Cancel ends the dialog without applying anything.
                List<string> boxes = Ui.Answer(Fill("txbMaxVel=70000", "txbMaxAcc=20000000"), Ui.Press("OK"), Fill("txbMaxAcc=0"), Ui.Press("OK"), Ui.Press("Cancel"));
                Click(f, "btnSpeedRange");
                // The list this call returns is not kept, so the format message from "x" does not
                // appear in boxes.
                Ui.Answer(Fill("rdoSwMelEnable", "txbSELMinus=-4000", "txbSELPlus=x"), Ui.Press("OK"), Ui.Press("Cancel"));
                Click(f, "btnMotionIO");
                Assert.Equal(Enumerable.Repeat("Max Acceleration should be within [1093.75,8750000] unit/s.", 2), boxes);
                Assert.Equal(before, new object[] { axis.MaxVel, axis.MaxAcc, axis.SwMelEnable, axis.SwMelValue });
                Ui.Answer(Fill("txbMaxVel=60000"));
                Click(f, "btnSpeedRange");
                Ui.Answer(Fill("rdoSwMelEnable", "txbSELMinus=-4000"));
                Click(f, "btnMotionIO");
                Ui.Answer(Fill("txbPulsePerUnit=3"));
                Click(f, "btnPulseIOset");
                Ui.Answer(Fill("txbHomeMode=2"));
                Click(f, "btnHome");
                Ui.Wait(200);
                // The command is still 250 from the earlier move, and VelHigh has been lowered
                // from 100000 to 60000 by the new MaxVel.
                Assert.Equal(new[] { "250", "60000" }, new[] { Text(f, "txbCommand"), Text(f, "txbVelHigh") });
                Assert.Equal(new object[] { 1u, -4000, 3u, 2u }, new object[] { axis.SwMelEnable, axis.SwMelValue, axis.PulsePerUnit, axis.HomeMode });

                Ui.Field<TabControl>(f, "tabMainControl").SelectedIndex = 1;
                Click(f, "btnResetCntMulti");
                Click(f, "cbxXaxis");
                Click(f, "cbxYaxis");
                Click(f, "cbxZaxis");
                // A fresh list, so only the message from the fourth checkbox is counted.
                boxes = Ui.Answer();
                Click(f, "cbxUaxis");
                Ui.Wait(200);
                Assert.Equal(new[] { "Only three axes can be selected" }, boxes);
                Set(f, "txbGpVelHigh=100000", "tbxLineEnd1=10", "tbxLineEnd2=20", "tbxLineEnd3=30", "RdoGpAbsolute");
                Click(f, "btnSetParaMulti");
                Click(f, "btnLine");
                Ui.Wait(300);
                // An absolute line to (10, 20, 30) leaves the unselected fourth axis at 0.
                Assert.Equal(new[] { "10", "20", "30", "0", "Ready" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1"), Text(f, "txbCmdAxis2"), Text(f, "txbCmdAxis3"), Text(f, "txbGroupState") });
                f.Close();
            }
            using (Form f = Open("5240(S2)"))
            {
                // The reopened form restores the axis settings and the group's third line end.
                Assert.Equal(new object[] { -4000, 2u, "30" }, new object[] { Ui.Field<CAxisObject[]>(f, "CmyAxis")[0].SwMelValue, Ui.Field<CAxisObject[]>(f, "CmyAxis")[0].HomeMode, Text(f, "tbxLineEnd3") });
            }
        }
    }
}

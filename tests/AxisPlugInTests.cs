using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdvRefFunc;
using Advantech.Motion;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The axis driver plug-ins as the program runs them: loaded from its plug-in folder, the
    /// node path handed to their BaseClass, their form shown and driven by its buttons and
    /// dialogs on the simulated cards.
    /// </summary>
    public class AxisPlugInTests
    {
        private const string Brilatia = @"Local system\5202(S1)\Ring(1)\BRILATIA2210(2)";
        private const string Evbenix = @"Local system\5202(S1)\Ring(0)\EVBENIX(5)";
        private static readonly string Plug = Path.Combine(Path.GetDirectoryName(typeof(AxisPlugInTests).Assembly.Location), "program", "plug");

        // As the program: the node's entry driver names the driver, whose BaseClass reads the
        // path; then Form<driver> is shown.
        private static Form Open(string entry, string path)
        {
            string driver = (string)Call(entry, "GetTargetAssemble", path);
            Assert.Equal(0, ((TreeNodeCollection)Call(driver, "GetTreeNodes", path)).Count);
            Form form = (Form)Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(Plug, driver + ".dll")).GetType(driver + ".Form" + driver));
            try
            {
                form.Show();
            }
            catch (ObjectDisposedException) when (form.IsDisposed)
            {
                // Mono: Load closed the form before Show was through.
            }
            Wait(200);
            return form;
        }

        private static object Call(string driver, string method, string path)
        {
            Type type = Assembly.LoadFrom(Path.Combine(Plug, driver + ".dll")).GetType(driver + ".BaseClass");
            return type.GetMethod(method).Invoke(Activator.CreateInstance(type), new object[] { path });
        }

        private static string Text(object owner, string name)
        {
            return Ui.Field<Control>(owner, name).Text;
        }

        // "name=value" types into a box; a bare name checks that radio button.
        private static void Set(object owner, params string[] items)
        {
            foreach (string item in items)
            {
                string[] part = item.Split('=');
                if (part.Length == 1)
                    Ui.Field<RadioButton>(owner, part[0]).Checked = true;
                else
                    Ui.Field<Control>(owner, part[0]).Text = part[1];
            }
        }

        private static void Click(object owner, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Field<Control>(owner, name), new object[] { EventArgs.Empty });
        }

        private static void Wait(int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
        }

        private static Action<Form> Fill(params string[] items)
        {
            return d => { Set(d, items); Click(d, "btnOk"); };
        }

        private static Action<Form> Press(string button)
        {
            return d => All(d).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        // Types a path into a file dialog's name box (the combo box after the file types) and
        // presses its Open or Save button.
        private static Action<Form> File(string path, string button)
        {
            return d => { All(d).Last(c => c.GetType() == typeof(ComboBox)).Text = path; Press(button)(d); };
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static string[] Dat(string device)
        {
            return new[] { Path.Combine(Plug, "F" + device + ".dat"), Path.Combine(Plug, device + ".dat") };
        }

        /// <summary>
        /// Answers the modal dialogs the next calls open, a step each in order; every message box
        /// on the way is closed and its text kept. A dialog with no step left is closed too.
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            public readonly List<string> Boxes = new List<string>();
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

            public Dialogs(params Action<Form>[] steps)
            {
                Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
                Form handled = null;
                timer.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (top == null || top == handled)
                        return;
                    handled = top;
                    FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null || queue.Count == 0)
                        Boxes.Add(text != null ? (string)text.GetValue(top) : "unexpected " + top.Text);
                    Action<Form> step = text != null || queue.Count == 0 ? (Action<Form>)(d => d.Close()) : queue.Dequeue();
                    top.BeginInvoke((Action)delegate
                    {
                        try
                        {
                            step(top);
                        }
                        catch (Exception e)
                        {
                            Boxes.Add("failed " + e.Message);
                            top.Close();
                        }
                    });
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void BrilatiaSlaveMovesJogsHomesAndSwitchesItsOutputs()
        {
            using (Form f = Open("LibX202", Brilatia))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                Assert.Equal("Device Number: 0X1102", Text(f, "labDeviceNum"));
                Set(f, "txbVelHigh=100000", "txbDistance=500", "rdoPtoPMove");
                Click(f, "btnSetPara");
                Click(f, "btnResetCounter");
                Click(f, "btnGoPositive");
                Wait(300);
                Assert.Equal(new[] { "500", "500", "Ready", "SUCCESS" }, new[] { Text(f, "txbCommand"), Text(f, "txbFeedback"), Text(f, "txbAxisState"), Text(f, "txbAxLastErrMsg") });

                Set(f, "txbVelHigh=1000", "rdoContinueMove");
                Click(f, "btnSetPara");
                Click(f, "btnGoNegative");
                Wait(300);
                Assert.Equal("Continuous Driving", Text(f, "txbAxisState"));
                Assert.Equal("-1000", Text(f, "txbCmdVelocity"));
                Click(f, "btnStop");
                Wait(200);
                Assert.Equal("Ready", Text(f, "txbAxisState"));
                Assert.True(axis.CommandCounter < 500);

                Set(f, "rdoHoming");
                Click(f, "btnSetPara");
                Click(f, "btnGoNegative");
                Wait(900);
                Assert.Equal(new[] { "0", "0", "Ready" }, new[] { Text(f, "txbCommand"), Text(f, "txbFeedback"), Text(f, "txbAxisState") });

                // SVON, ERC and RALM each switch their output, and motion I/O bits 14, 8 and 15 follow.
                uint before = axis.MotionIOStatus();
                Click(f, "btnSVON");
                Click(f, "btnERC");
                Click(f, "btnRALM");
                Assert.Equal(before ^ (1u << 14 | 1u << 8 | 1u << 15), axis.MotionIOStatus());
            }
        }

        [Fact]
        public void BrilatiaDialogsSetTheAxisAndItsFilesComeBackAtTheNextOpening()
        {
            foreach (string file in Dat("1102"))
                System.IO.File.Delete(file);
            string saved = Path.GetTempFileName() + ".ini";
            using (Form f = Open("LibX202", Brilatia))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                Set(f, "txbVelHigh=100000", "txbDistance=750");
                Click(f, "btnSetPara");
                using (new Dialogs(Fill("txbMaxVel=50000")))
                    Click(f, "btnSpeedRange");
                Assert.Equal(new[] { 50000.0, 50000.0 }, new[] { axis.MaxVel, axis.VelHigh });
                Assert.Equal("50000", Text(f, "txbVelHigh"));
                using (new Dialogs(Fill("txbHomeMode=3", "txbHomeSwitchMode=1")))
                    Click(f, "btnHome");
                using (new Dialogs(Fill("rdoSwPelEnable", "txbSELPlus=3000")))
                    Click(f, "btnMotionIO");
                using (new Dialogs(Fill("txbPulsePerUnit=2")))
                    Click(f, "btnPulseIOset");
                Assert.Equal(new object[] { 3u, (short)1, 1u, 3000, 2u }, new object[] { axis.HomeMode, axis.m_HomeSwitchMode, axis.SwPelEnable, axis.SwPelValue, axis.PulsePerUnit });

                Ui.Field<TabControl>(f, "tabMainControl").SelectedIndex = 1;
                using (new Dialogs(File(saved, "Save")))
                    Click(f, "btnWriteToINI");
                Assert.Equal(1464, new FileInfo(saved).Length);
                axis.PulsePerUnit = 7;
                using (new Dialogs(File(saved, "Open")))
                    Click(f, "btnReadFromINI");
                Assert.Equal(2u, axis.PulsePerUnit);
                f.Close();
            }
            Assert.Equal(new[] { 684L, 1464L }, Dat("1102").Select(file => new FileInfo(file).Length));

            using (Form f = Open("LibX202", Brilatia))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                Assert.Equal(new object[] { "750", 3u, (short)1, 3000, 2u, 50000.0 }, new object[] { Text(f, "txbDistance"), axis.HomeMode, axis.m_HomeSwitchMode, axis.SwPelValue, axis.PulsePerUnit, axis.MaxVel });
            }
        }

        [Fact]
        public void ABadEntryGivesTheFormatMessageAndChangesNothingAfterIt()
        {
            using (Form f = Open("LibX202", Brilatia))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                double dec = axis.Dec;
                Dialogs dialogs = new Dialogs();
                using (dialogs)
                {
                    Set(f, "txbVelLow=1234", "txbAcc=fast", "txbDec=" + (dec + 1));
                    Click(f, "btnSetPara");
                    Wait(200);
                }
                Assert.Equal(new[] { "The format of input value is incorrect" }, dialogs.Boxes);
                Assert.Equal(new[] { 1234, dec }, new[] { axis.VelLow, axis.Dec });
            }
        }

        [Fact]
        public void LoadStopsAtTheFirstDeviceThatFailsAndClosesOnlyWhatItOpened()
        {
            // The master is missing: one message, nothing after it.
            Dialogs dialogs = new Dialogs();
            using (dialogs)
            {
                Open("LibX202", @"Local system\5202(S4)\Ring(1)\BRILATIA2210(2)").Dispose();
                Open("LibX202", @"Local system\5202(S4)\Ring(0)\EVBENIX(5)").Dispose();
                Wait(200);
            }
            Assert.Equal(new[] { "Error Code[0x80000001]:InvalidDevNumber", "Error Code[0x80000001]:InvalidDevNumber" }, dialogs.Boxes);

            // The slave is missing: the master's ring is stopped again.
            using (new Dialogs())
                Open("LibX202", @"Local system\5202(S1)\Ring(1)\BRILATIA2210(9)").Dispose();
            uint master = 0;
            ushort status = 9;
            Motion.mAcm_DevOpen(0x1F00, ref master);
            Motion.mAcm_MasGetComStatus(master, 1, ref status);
            Motion.mAcm_DevClose(ref master);
            Assert.Equal(0, status);

            // The device has no axis: the saved files stay as they were.
            string[] files = Dat("1003");
            foreach (string file in files)
                System.IO.File.WriteAllBytes(file, new byte[] { 0x11, 0x22 });
            dialogs = new Dialogs();
            using (dialogs)
                Open("LibX202", @"Local system\5202(S1)\Ring(0)\BRILATIA2210(3)").Dispose();
            Assert.Equal(new[] { "Error Code[0x80000003]:InvalidAxisNumber", "Axis can't be initialed" }, dialogs.Boxes);
            Assert.All(files, file => Assert.Equal(new byte[] { 0x11, 0x22 }, System.IO.File.ReadAllBytes(file)));
        }

        [Fact]
        public void EvbenixGroupRunsLinesArcsAndAPathFromThePathEditor()
        {
            string path = Path.GetTempFileName() + ".ini";
            using (Form f = Open("LibX202", Evbenix))
            {
                CAxisObject[] axes = Ui.Field<CAxisObject[]>(f, "CmyAxis");
                Ui.Field<TabControl>(f, "tabMainControl").SelectedIndex = 1;
                Click(f, "btnResetCntMulti");
                bool servo = axes[0].m_bSevoStatus;
                Click(f, "btnSVONMulti");
                Assert.All(axes, a => Assert.NotEqual(servo, (a.MotionIOStatus() & 1 << 14) != 0));
                Click(f, "cbxXaxis");
                Click(f, "cbxYaxis");
                Set(f, "txbGpVelHigh=100000", "tbxLineEnd1=1000", "tbxLineEnd2=2000", "rdoGpRelative");
                Click(f, "btnSetParaMulti");
                Click(f, "btnLine");
                Wait(300);
                Assert.Equal(new[] { "1000", "2000", "0", "Ready" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1"), Text(f, "txbCmdAxis2"), Text(f, "txbGroupState") });

                // A slow half turn counter-clockwise round (1500, 2000) first goes below the chord.
                Set(f, "txbGpVelHigh=1000", "tbxArcCenter1=500", "tbxArcCenter2=0", "tbxArcEnd1=1000", "tbxArcEnd2=0", "rdoCCW");
                Click(f, "btnSetParaMulti");
                Click(f, "btnARC");
                Wait(400);
                Assert.Equal("Group Driving", Text(f, "txbGroupState"));
                Assert.True(axes[1].CommandCounter < 1900 && axes[0].CommandCounter > 1000);
                Click(f, "btnStopMulti");
                Wait(200);
                Assert.Equal("Ready", Text(f, "txbGroupState"));

                using (new Dialogs(d => { Set(d, "txbPath=Line Abs 0 0\r\nArc Rel 0 500 0 1000 CW\r\n"); Press("Save")(d); }, File(path, "Save"), Press("Close")))
                    Click(f, "btnPathEditor");
                Set(f, "txbGpVelHigh=100000");
                Click(f, "btnSetParaMulti");
                using (new Dialogs(File(path, "Open")))
                    Click(f, "btnPathMove");
                Wait(300);
                Assert.Equal(new[] { "0", "1000" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1") });

                // A member stopped by its software limit stops the group; Stop resets it.
                axes[0].SwPelValue = 2500;
                axes[0].SwPelEnable = 1;
                axes[0].VelHigh = 100000;
                axes[0].RelativeMove(5000);
                Wait(300);
                Assert.Equal(new[] { "2500", "Error Stop", "SoftLimitReached" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbGroupState"), Text(f, "txbGpLastErrMsg") });
                Click(f, "btnStopMulti");
                axes[0].SwPelEnable = 0;
                Click(f, "btnResetCntMulti");
                Wait(300);
                Assert.Equal(new[] { "0", "0", "Ready", "SUCCESS" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1"), Text(f, "txbGroupState"), Text(f, "txbGpLastErrMsg") });

                using (new Dialogs(Fill("txbMaxVel=50000")))
                    Click(f, "btnGpSpeedRange");
                Assert.Equal("50000", Text(f, "txbGpVelHigh"));
                Click(f, "cbxYaxis");
                Assert.Equal(1, Ui.Field<CGroupObject>(f, "CmyGroup").AxisCount);
            }
        }

        [Fact]
        public void EvbenixAxisJobsAndItsFilesLandBesideThePlugIn()
        {
            foreach (string file in Dat("1005"))
                System.IO.File.Delete(file);
            using (Form f = Open("LibX202", Evbenix))
            {
                Ui.Field<ComboBox>(f, "CboSelectedAxis").SelectedIndex = 2;
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[2];
                Set(f, "txbVelHigh=100000", "txbDistance=300", "rdoPtoPMove");
                Click(f, "btnSetPara");
                Click(f, "btnResetCounter");
                Click(f, "btnGoNegative");
                using (new Dialogs(Fill("txbHomeMode=5")))
                    Click(f, "btnHome");
                Wait(300);
                Assert.Equal(new[] { "-300", "Ready" }, new[] { Text(f, "txbCommand"), Text(f, "txbAxisState") });
                Set(f, "tbxLineEnd4=40", "txbGpAcc=1234");
                Click(f, "btnSetParaMulti");
                f.Close();
            }
            Assert.Equal(new[] { 684L, 1464L }, Dat("1005").Select(file => new FileInfo(file).Length));

            using (Form f = Open("LibX202", Evbenix))
            {
                Assert.Equal(5u, Ui.Field<CAxisObject[]>(f, "CmyAxis")[2].HomeMode);
                Assert.Equal(new[] { "40", "1234" }, new[] { Text(f, "tbxLineEnd4"), Text(f, "txbGpAcc") });
            }
        }

        [Fact]
        public void LibX240ModuleRunsItsAxesAndGroupOfThree()
        {
            foreach (string file in Dat("2F00"))
                System.IO.File.Delete(file);
            using (Form f = Open("LibX240", @"Local system\5240(S2)"))
            {
                CAxisObject axis = Ui.Field<CAxisObject[]>(f, "CmyAxis")[0];
                Assert.Equal("2f00", Text(f, "labDeviceNum"));
                Set(f, "txbVelHigh=100000", "txbDistance=250", "rdoPtoPMove");
                Click(f, "btnSetPara");
                Click(f, "btnResetCounter");
                Click(f, "btnGoPositive");
                using (new Dialogs(Fill("txbMaxVel=60000")))
                    Click(f, "btnSpeedRange");
                using (new Dialogs(Fill("rdoSwMelEnable", "txbSELMinus=-4000")))
                    Click(f, "btnMotionIO");
                using (new Dialogs(Fill("txbPulsePerUnit=3")))
                    Click(f, "btnPulseIOset");
                using (new Dialogs(Fill("txbHomeMode=2")))
                    Click(f, "btnHome");
                Wait(200);
                Assert.Equal(new[] { "250", "60000" }, new[] { Text(f, "txbCommand"), Text(f, "txbVelHigh") });
                Assert.Equal(new object[] { 1u, -4000, 3u, 2u }, new object[] { axis.SwMelEnable, axis.SwMelValue, axis.PulsePerUnit, axis.HomeMode });

                Ui.Field<TabControl>(f, "tabMainControl").SelectedIndex = 1;
                Click(f, "btnResetCntMulti");
                Click(f, "cbxXaxis");
                Click(f, "cbxYaxis");
                Click(f, "cbxZaxis");
                Dialogs dialogs = new Dialogs();
                using (dialogs)
                {
                    Click(f, "cbxUaxis");
                    Wait(200);
                }
                Assert.Equal(new[] { "Only three axes can be selected" }, dialogs.Boxes);
                Set(f, "txbGpVelHigh=100000", "tbxLineEnd1=10", "tbxLineEnd2=20", "tbxLineEnd3=30", "RdoGpAbsolute");
                Click(f, "btnSetParaMulti");
                Click(f, "btnLine");
                Wait(300);
                Assert.Equal(new[] { "10", "20", "30", "0", "Ready" }, new[] { Text(f, "txbCmdAxis0"), Text(f, "txbCmdAxis1"), Text(f, "txbCmdAxis2"), Text(f, "txbCmdAxis3"), Text(f, "txbGroupState") });
                f.Close();
            }
            using (Form f = Open("LibX240", @"Local system\5240(S2)"))
            {
                Assert.Equal(new object[] { -4000, 2u, "30" }, new object[] { Ui.Field<CAxisObject[]>(f, "CmyAxis")[0].SwMelValue, Ui.Field<CAxisObject[]>(f, "CmyAxis")[0].HomeMode, Text(f, "tbxLineEnd3") });
            }
        }
    }
}

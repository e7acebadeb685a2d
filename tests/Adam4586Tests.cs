using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AdamNET;
using Xunit;

namespace Tests
{
    // The ADAM-4586 plug-in page as the program loads it (FormMain.LoadFormDll4k), on the simulated
    // module of SimHardware.xml: COM2, address 26, 9600 bit/s, firmware A1.05, DI "1,0", errors
    // "0,0,1,0,0,0". Its coils stay as the tests leave them, so the tests read them first.
    public class Adam4586Tests : IDisposable
    {
        private FormMain main;
        private Form page;

        public void Dispose()
        {
            if (page != null && !page.IsDisposed)
                page.Close();
            main.Dispose();
        }

        // As the user: a search of COM2 finds the module; the port's settings page, still open,
        // is set to this baud rate and applied; then the module's node is selected, and the
        // program shows the plug-in's page in its panel.
        private Form Open(int baudrate)
        {
            main = Ui.Start();
            TreeNode com2 = SerialTests.Search(main, 2);
            Form settings = Ui.Field<Form>(main, "frmCom");
            ((ComboBox)Ui.Find(settings, c => c.Name == "Baud rate")).SelectedItem = baudrate;
            Ui.Press("Apply")(settings);
            Ui.Select(main, com2, "4586(26)");
            return page = Ui.Page(main);
        }

        private string Value(int row)
        {
            return Ui.Field<ListView>(page, "listView1").Items[row].SubItems[2].Text;
        }

        private bool On(string lamp)
        {
            return Ui.Field<PictureBox>(page, lamp).BackColor == Color.LightGreen;
        }

        // Lets the page's polling thread run until the condition holds (at most 3 s).
        private static bool Until(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(3); !condition() && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            return condition();
        }

        [Fact]
        public void OpensWithAddressBaudRateAndFirmware()
        {
            Open(9600);
            Assert.Equal(new[] { "26", "1a", "9600", "A1.05" },
                new[] { Ui.Field<TextBox>(page, "txt_addr_dec").Text, Ui.Field<TextBox>(page, "txt_addr_hex").Text, Ui.Field<TextBox>(page, "txt_baudrate").Text, Ui.Field<TextBox>(page, "txt_ver").Text });
        }

        [Fact]
        public void ValuesAndChartShowTheModulesDiDo()
        {
            Open(9600);
            Assert.True(Until(() => Value(2) == "1" && Value(3) == "0"));
            Assert.Equal(new[] { "00001", "00002", "10001", "10002" }, Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => Ui.Field<ListView>(page, "listView1").Items[i].Text));
            Ui.Field<TabControl>(page, "tabFaces").SelectedIndex = 1;
            Assert.True(Until(() => On("adamLightDI_0") && !On("adamLightDI_1")));
            Assert.Equal(Value(0) == "1", On("adamLightDO_0"));
            Assert.Equal(Value(1) == "1", On("adamLightDO_1"));
        }

        [Fact]
        public void DoButtonsToggleTheCoilsAndTheValuesFollow()
        {
            Open(9600);
            Ui.Field<TabControl>(page, "tabFaces").SelectedIndex = 1;
            Assert.True(Until(() => Value(0) != "" && Value(1) != ""));
            for (int ch = 0; ch < 2; ch++)
            {
                string before = Value(ch);
                foreach (bool on in new[] { before == "0", before == "1" })
                {
                    Ui.Field<Button>(page, "btnDO_" + ch).PerformClick();
                    Assert.Equal(on, On("adamLightDO_" + ch));
                    Assert.True(Until(() => Value(ch) == (on ? "1" : "0")));
                }
            }
        }

        [Fact]
        public void DetectionShowsTheErrorLamps()
        {
            Open(9600);
            Ui.Field<TabControl>(page, "tabFaces").SelectedIndex = 2;
            // A report of 1 (the third error here) shows grey, the others green.
            string[] lamps = { "adamLight5", "adamLight6", "adamLight7", "adamLight8", "adamLight9", "adamLight10", "adamLightDisconnection" };
            Until(() => On("adamLight5"));
            Assert.Equal(new[] { true, true, false, true, true, true, false }, Array.ConvertAll(lamps, On));
            Assert.True(Ui.Field<PictureBox>(page, "adamLight7").Visible);
        }

        [Fact]
        public void NoAnswerShowsNoConnectionAndNoValues()
        {
            // The module runs at 9600 bit/s, so it does not hear the page at 19200.
            Open(19200);
            Assert.Equal("", Ui.Field<TextBox>(page, "txt_ver").Text);
            Assert.True(Until(() => Value(0) == "******" && Value(3) == "******"));
            Ui.Field<TabControl>(page, "tabFaces").SelectedIndex = 2;
            Assert.True(Until(() => On("adamLightDisconnection") && !Ui.Field<PictureBox>(page, "adamLight5").Visible));
        }

        [Fact]
        public void ChannelButtonsReportTheTriggeredChannel()
        {
            Open(9600);
            Ui.Field<TabControl>(page, "tabFaces").SelectedIndex = 3;
            List<string> shown = Ui.Answer();
            Ui.Field<Button>(page, "btn_one").PerformClick();
            Ui.Field<Button>(page, "btn_sixteen").PerformClick();
            Assert.Equal(new[] { "1 channel has been triggered!", "16 channel has been triggered!" }, shown);
        }

        [Fact]
        public void LeavingThePageStopsPollingAndClosesThePort()
        {
            Open(9600);
            Thread poll = Ui.Field<Thread>(page, "threadCommunication");
            TreeNode module = Ui.Tree(main).SelectedNode;
            Ui.Select(main, module.Parent);
            Assert.True(poll.Join(2000));
            // The port is free again: the page opened anew reads the module.
            Ui.Select(main, module);
            page = Ui.Page(main);
            Assert.Equal("A1.05", Ui.Field<TextBox>(page, "txt_ver").Text);
        }
    }
}

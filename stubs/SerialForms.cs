// Stand-in for the device library's serial-port pages and dialogs (namespace Advantech.AdamForm:
// Form4k5k, FormComPort, FormCOMSearch, FormCOMCommander, FormAddDevicesToGroup, FormNewComNode) and
// for its module and channel pages, which can't be had here. The dialogs are plain controls that do
// their work through AdamCom; a module, slot or channel page shows and sets the channels through
// the connection it was handed (ModulePage).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.Common;

namespace Advantech.AdamForm
{
    /// <summary>
    /// The page of the serial root: what it holds and how to reach the modules.
    /// </summary>
    public class Form4k5k : Form
    {
        public Form4k5k()
        {
            ClientSize = new Size(480, 110);
            Controls.Add(new Label
            {
                Text = "ADAM-4000/5000 serial modules.\r\n\r\nEach COM node below is a serial port of this machine. Select one to set "
                    + "its line, then Search (Tools menu) to list the modules on it. Setup > Add COM Port "
                    + "Tree Nodes adds a port that is not listed.",
                Bounds = new Rectangle(10, 10, 460, 90),
            });
        }
    }

    /// <summary>
    /// The page of one COM port: its line settings, timeout and scan interval. ApplySetting (or
    /// Apply) writes them into the port's ComSetting.
    /// </summary>
    public class FormComPort : Form
    {
        private readonly ComSetting setting;
        private readonly ComboBox baudrate;
        private readonly ComboBox parity;
        private readonly ComboBox databits;
        private readonly ComboBox stopbits;
        private readonly NumericUpDown timeout;
        private readonly NumericUpDown scanInterval;
        private int rows;

        public FormComPort(int port, ref ComSetting setting)
        {
            this.setting = setting;
            Text = "COM" + port;
            Controls.Add(new Label { Text = "COM" + port + " settings", Bounds = new Rectangle(10, 10, 260, 20) });
            rows = 1;
            baudrate = Choice("Baud rate", new object[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 }, (int)setting.Baudrate);
            parity = Choice("Parity", new object[] { "None", "Odd", "Even" }, null);
            parity.SelectedIndex = (int)setting.Parity;
            databits = Choice("Data bits", new object[] { 7, 8 }, (int)setting.Databits);
            stopbits = Choice("Stop bits", new object[] { "1", "2" }, null);
            stopbits.SelectedIndex = (int)setting.Stopbits;
            timeout = Number("Timeout (ms)", setting.Timeout);
            scanInterval = Number("Scan interval (ms)", setting.ScanInterval);
            Button apply = new Button { Name = "Apply", Text = "Apply", Bounds = new Rectangle(140, 10 + rows * 28, 75, 25) };
            apply.Click += delegate { ApplySetting(); };
            Controls.Add(apply);
            ClientSize = new Size(300, 45 + rows * 28);
        }

        public void ApplySetting()
        {
            setting.Baudrate = (Baudrate)(int)baudrate.SelectedItem;
            setting.Parity = (Parity)parity.SelectedIndex;
            setting.Databits = (Databits)(int)databits.SelectedItem;
            setting.Stopbits = (Stopbits)stopbits.SelectedIndex;
            setting.Timeout = (int)timeout.Value;
            setting.ScanInterval = (int)scanInterval.Value;
        }

        private ComboBox Choice(string label, object[] items, object current)
        {
            ComboBox box = Field(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, label);
            box.Items.AddRange(items);
            if (current != null)
            {
                if (!box.Items.Contains(current))
                    box.Items.Add(current);
                box.SelectedItem = current;
            }
            return box;
        }

        private NumericUpDown Number(string label, int value)
        {
            NumericUpDown number = Field(new NumericUpDown { Maximum = 600000, Increment = 100 }, label);
            number.Value = value;
            return number;
        }

        private T Field<T>(T control, string label) where T : Control
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(10, 12 + rows * 28, 120, 20) });
            control.Name = label;
            control.Bounds = new Rectangle(140, 10 + rows * 28, 150, 22);
            Controls.Add(control);
            rows++;
            return control;
        }
    }

    /// <summary>
    /// Scans addresses 0..255 of the selected COM port (ASCII without and with checksum, then
    /// Modbus) and puts one node per module found under the COM node, in place of the old ones.
    /// </summary>
    public class FormCOMSearch : Form
    {
        private readonly TreeNode comNode;
        private readonly AdamCom adamCom;
        private readonly ProgressBar bar = new ProgressBar { Maximum = 256 };
        private readonly Label result = new Label();
        private readonly Button close = new Button { Name = "Close", Text = "Stop" };
        private bool scanning;
        private bool stop;

        public FormCOMSearch(ref TreeView treeView, ref AdamCom adamCom, int width, int height)
        {
            comNode = treeView.SelectedNode;
            this.adamCom = adamCom;
            Text = "Search COM" + adamCom.GetPortNum();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 100);
            bar.Bounds = new Rectangle(10, 10, 320, 20);
            result.Name = "Result";
            result.Bounds = new Rectangle(10, 38, 320, 20);
            close.Bounds = new Rectangle(255, 68, 75, 25);
            close.Click += delegate
            {
                if (scanning)
                    stop = true;
                else
                    Close();
            };
            Controls.Add(bar);
            Controls.Add(result);
            Controls.Add(close);
            FormClosing += delegate { stop = true; };
            Shown += delegate { Scan(); };
        }

        private void Scan()
        {
            scanning = true;
            bool checksum = adamCom.Checksum;
            int found = 0;
            comNode.Nodes.Clear();
            for (int address = 0; address < 256 && !stop; address++)
            {
                result.Text = "Searching address " + address + "...";
                TreeNode node = Probe(address);
                if (node != null)
                {
                    comNode.Nodes.Add(node);
                    found++;
                }
                bar.Value = address + 1;
                Application.DoEvents();
            }
            adamCom.Checksum = checksum;
            comNode.Expand();
            scanning = false;
            result.Text = (stop ? "Stopped: " : "Done: ") + found + " module(s) found on COM" + adamCom.GetPortNum() + ".";
            close.Text = "Close";
        }

        /// <summary>
        /// The node of the module at this address, or null when none answers.
        /// </summary>
        private TreeNode Probe(int address)
        {
            string name;
            byte[] data;
            adamCom.Checksum = false;
            if (adamCom.Configuration(address).GetModuleName(out name))
                return Node(name, address, 8, 10);
            adamCom.Checksum = true;
            if (adamCom.Configuration(address).GetModuleName(out name))
                return Node(name, address, 18, 20);
            // Modbus frames always carry their CRC, as the program sets it for these modules.
            if (adamCom.Modbus(address).ReadInputRegs(211, 2, out data))
                return Node(ModelName(data), address, 16, 36);
            return null;
        }

        /// <summary>
        /// The model in input registers 211-212: 0x40 0x17 'P' 0 is "4017P", as the program decodes it.
        /// </summary>
        internal static string ModelName(byte[] data)
        {
            string name = data[0].ToString("X02") + data[1].ToString("X02");
            return data[2] == 0 ? name : name + Encoding.ASCII.GetString(data, 2, data[3] == 0 ? 1 : 2);
        }

        private static TreeNode Node(string name, int address, int icon4000, int icon5000)
        {
            TreeNode node = new TreeNode(name + "(" + address + ")");
            node.Tag = address;
            node.ImageIndex = name.StartsWith("5000") ? icon5000 : icon4000;
            node.SelectedImageIndex = node.ImageIndex + 1;
            return node;
        }
    }

    /// <summary>
    /// A terminal on the COM port: sends the typed ASCII command and shows the reply.
    /// </summary>
    public class FormCOMCommander : Form
    {
        private readonly AdamCom adamCom;
        private readonly TextBox command = new TextBox { Name = "Command" };
        private readonly TextBox reply = new TextBox { Name = "Reply", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public FormCOMCommander(ref AdamCom adamCom, int scanInterval, int width, int height)
        {
            this.adamCom = adamCom;
            Text = "Terminal - COM" + adamCom.GetPortNum();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 293);
            Controls.Add(new Label { Text = "Command (e.g. $01M)", Bounds = new Rectangle(10, 12, 130, 20) });
            command.Bounds = new Rectangle(140, 10, 170, 22);
            Button send = new Button { Name = "Send", Text = "Send", Bounds = new Rectangle(315, 9, 75, 25) };
            send.Click += delegate { Send(); };
            CheckBox checksum = new CheckBox { Name = "Checksum", Text = "Checksum", Checked = adamCom.Checksum, Bounds = new Rectangle(140, 38, 170, 20) };
            checksum.CheckedChanged += delegate { this.adamCom.Checksum = checksum.Checked; };
            reply.Bounds = new Rectangle(10, 64, 380, 186);
            Button close = new Button { Name = "Close", Text = "Close", Bounds = new Rectangle(315, 258, 75, 25) };
            close.Click += delegate { Close(); };
            Controls.Add(close);
            CancelButton = close;
            Controls.Add(command);
            Controls.Add(send);
            Controls.Add(checksum);
            Controls.Add(reply);
            AcceptButton = send;
        }

        private void Send()
        {
            string text = command.Text.Trim();
            string answer;
            if (text == "")
                return;
            if (!adamCom.AdamTransaction(text + "\r", out answer))
                answer = "(no reply)";
            reply.AppendText("> " + text + "\r\n< " + answer + "\r\n");
            command.SelectAll();
            command.Focus();
        }
    }

    /// <summary>
    /// Adds the checked modules found under the selected COM node to a favourites group: a row in
    /// the group's table and a node under the group's node, as a device added by hand gets.
    /// </summary>
    public class FormAddDevicesToGroup : Form
    {
        private readonly TreeNode comNode;
        private readonly TreeNode groups;
        private readonly DataSet dataSet;
        private readonly ComSetting comSetting;
        private readonly CheckedListBox modules = new CheckedListBox { Name = "Modules", CheckOnClick = true };
        private readonly ComboBox group = new ComboBox { Name = "Group", DropDownStyle = ComboBoxStyle.DropDownList };
        private static ComSetting lineDefaults = new ComSetting();
        private int[] timeout;
        private ArrayList adamList;

        public FormAddDevicesToGroup(ref TreeView treeView, ref DataSet dataSet, ref ComSetting comSetting)
        {
            comNode = treeView.SelectedNode;
            groups = treeView.Nodes[3].Nodes[0];
            this.dataSet = dataSet;
            this.comSetting = comSetting;
            Text = "Add Devices to Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(300, 260);
            Controls.Add(new Label { Text = comNode.Text + " modules", Bounds = new Rectangle(10, 10, 280, 20) });
            modules.Bounds = new Rectangle(10, 32, 280, 150);
            foreach (TreeNode node in comNode.Nodes)
                modules.Items.Add(node.Text);
            Controls.Add(new Label { Text = "Group", Bounds = new Rectangle(10, 194, 50, 20) });
            group.Bounds = new Rectangle(65, 192, 225, 22);
            foreach (TreeNode node in groups.Nodes)
                if (dataSet.Tables[node.Text] != null)
                    group.Items.Add(node.Text);
            if (group.Items.Count > 0)
                group.SelectedIndex = 0;
            Button ok = new Button { Name = "OK", Text = "OK", Bounds = new Rectangle(130, 225, 75, 25), Enabled = group.Items.Count > 0 };
            Button cancel = new Button { Name = "Cancel", Text = "Cancel", Bounds = new Rectangle(215, 225, 75, 25) };
            ok.Click += delegate { AddChecked(); Close(); };
            cancel.Click += delegate { Close(); };
            Controls.Add(modules);
            Controls.Add(group);
            Controls.Add(ok);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        /// <summary>
        /// The network form: the devices found under the selected adapter or Others node (Tag:
        /// their index in adamList), added with the network timeouts and the line settings a
        /// device added by hand gets.
        /// </summary>
        public FormAddDevicesToGroup(ref TreeView treeView, ref DataSet dataSet, ref int[] timeout, ref ArrayList adamList)
            : this(ref treeView, ref dataSet, ref lineDefaults)
        {
            this.timeout = timeout;
            this.adamList = adamList;
        }

        private void AddChecked()
        {
            string name = (string)group.SelectedItem;
            DataTable table = dataSet.Tables[name];
            TreeNode groupNode = null;
            foreach (TreeNode node in groups.Nodes)
                if (node.Text == name)
                    groupNode = node;
            foreach (int i in modules.CheckedIndices)
            {
                if (adamList != null)
                {
                    AddFound(table, groupNode, comNode.Nodes[i]);
                    continue;
                }
                TreeNode module = comNode.Nodes[i];
                int icon = module.ImageIndex;
                bool is5000 = icon == 10 || icon == 20 || icon == 36;
                bool modbus = icon == 16 || icon == 36;
                string model = module.Text.Substring(0, module.Text.IndexOf('('));
                string title = "ADAM-" + module.Text;

                DataRow row = table.NewRow();
                row["AdamType"] = is5000 ? "Adam5000" : "Adam4000";
                row["Title"] = title;
                row["ModuleType"] = "ADAM-" + model;
                row["IP"] = "";
                row["Timeout0"] = comSetting.Timeout.ToString();
                row["Timeout1"] = comSetting.Timeout.ToString();
                row["Timeout2"] = comSetting.Timeout.ToString();
                row["Timeout3"] = comSetting.ScanInterval.ToString();
                row["Password"] = "";
                row["ComPort"] = comNode.Tag.ToString();
                row["Address"] = module.Tag.ToString();
                row["Baudrate"] = comSetting.Baudrate.ToString();
                row["Parity"] = comSetting.Parity.ToString();
                row["Databits"] = comSetting.Databits.ToString();
                row["Stopbits"] = comSetting.Stopbits.ToString();
                row["Protocol"] = modbus ? "MODBUS" : "ASCII";
                row["Buffer"] = "BUFFnull";
                table.Rows.Add(row);

                // A checksum module keeps its icon (18, 20); the others get the one newAdamDevice gives.
                TreeNode device = new TreeNode("COM" + comNode.Tag + "-[" + title + "]");
                device.ImageIndex = icon == 18 || icon == 20 ? icon : modbus ? (is5000 ? 36 : 16) : (is5000 ? 10 : 8);
                device.SelectedImageIndex = device.ImageIndex + 1;
                groupNode.Nodes.Add(device);
            }
            groupNode.Expand();
        }

        /// <summary>
        /// A device found on the network, as newAdamDevice writes one: AdamType Adam6000, or the
        /// 5000/TCP name for a 5000/TCP (icon 20); its name as the title, its IP and timeouts.
        /// </summary>
        private void AddFound(DataTable table, TreeNode groupNode, TreeNode found)
        {
            AdamInformation info = (AdamInformation)adamList[(int)found.Tag];
            bool is5000 = found.ImageIndex == 20;
            string ip = AdamInformation.Dotted(info.IP);
            string title = info.DeviceName != "" ? info.DeviceName : "ADAM-" + found.Text;

            DataRow row = table.NewRow();
            row["AdamType"] = (is5000 ? AdamType.Adam5000Tcp : AdamType.Adam6000).ToString();
            row["Title"] = title;
            row["ModuleType"] = "ADAM-" + found.Text.Substring(0, found.Text.IndexOf('('));
            row["IP"] = ip;
            for (int t = 0; t < 4; t++)
                row["Timeout" + t] = timeout[t].ToString();
            row["Password"] = "";
            row["ComPort"] = "0";
            row["Address"] = "0";
            row["Baudrate"] = comSetting.Baudrate.ToString();
            row["Parity"] = comSetting.Parity.ToString();
            row["Databits"] = comSetting.Databits.ToString();
            row["Stopbits"] = comSetting.Stopbits.ToString();
            row["Protocol"] = "ASCII";
            row["Buffer"] = "BUFFnull";
            table.Rows.Add(row);

            TreeNode device = new TreeNode(ip + "-[" + title + "]");
            device.ImageIndex = is5000 ? 20 : 8;
            device.SelectedImageIndex = device.ImageIndex + 1;
            groupNode.Nodes.Add(device);
        }
    }

    /// <summary>
    /// Asks for a port number and adds its "COMn" node under the serial root, in port order,
    /// unless the root has it already.
    /// </summary>
    public class FormNewComNode : Form
    {
        public FormNewComNode(ref TreeView treeView, int index)
        {
            TreeNode root = treeView.Nodes[index];
            Text = "Add COM Port";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 100);
            Controls.Add(new Label { Text = "COM port number", Bounds = new Rectangle(10, 12, 110, 20) });
            NumericUpDown port = new NumericUpDown { Name = "Port", Minimum = 1, Maximum = 255, Bounds = new Rectangle(125, 10, 125, 22) };
            Label message = new Label { Name = "Message", Bounds = new Rectangle(10, 40, 240, 20) };
            Button ok = new Button { Name = "OK", Text = "OK", Bounds = new Rectangle(90, 68, 75, 25) };
            Button cancel = new Button { Name = "Cancel", Text = "Cancel", Bounds = new Rectangle(175, 68, 75, 25) };
            ok.Click += delegate
            {
                int n = (int)port.Value;
                int at = root.Nodes.Count;
                for (int i = root.Nodes.Count - 1; i >= 0; i--)
                {
                    int tag = Convert.ToInt32(root.Nodes[i].Tag);
                    if (tag == n)
                    {
                        message.Text = "COM" + n + " is in the tree already.";
                        return;
                    }
                    if (tag > n)
                        at = i;
                }
                TreeNode node = new TreeNode("COM" + n);
                node.Tag = n;
                node.ImageIndex = 2;
                node.SelectedImageIndex = 3;
                root.Nodes.Insert(at, node);
                root.Expand();
                Close();
            };
            cancel.Click += delegate { Close(); };
            Controls.Add(port);
            Controls.Add(message);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>
    /// The base of the module, slot and channel pages: a label telling which module (and slot or
    /// channel) the page was opened for, then one line per channel it covers (the model's counts
    /// in SimHardware.xml), read through the connection the program handed it on opening and at
    /// each scan; a check box per output sets it.
    /// </summary>
    public class ModulePage : Form
    {
        private const string NoReply = "No reply from the module.";
        private readonly Label status = new Label { Name = "Status", Bounds = new Rectangle(10, 50, 460, 20) };
        private readonly List<Control> lines = new List<Control>();
        private readonly IoLink link;
        private readonly float[] analog;
        private readonly bool[] inputs;
        private readonly bool[] outputs;

        protected ModulePage(string text)
        {
            ClientSize = new Size(480, 60);
            Controls.Add(new Label { Name = "Module", Text = text, Bounds = new Rectangle(10, 10, 460, 40) });
        }

        /// <summary>
        /// only: the one channel a channel page covers ("AI 2", "DI 0", "DO 1"), or null for all.
        /// A scan interval of 0 reads every half second, as the data stream does.
        /// </summary>
        internal ModulePage(string text, IoLink link, object type, string only, int scanInterval)
            : this(text)
        {
            this.link = link;
            analog = new float[AnalogInput.Channels(type, "AI")];
            inputs = new bool[AnalogInput.Channels(type, "DI")];
            outputs = new bool[AnalogInput.Channels(type, "DO")];
            foreach (string kind in new[] { "AI", "DI", "DO" })
            {
                // The page of channel "AI n" for n the model's count of inputs shows their average.
                int count = kind == "AI" ? analog.Length + (only == "AI " + analog.Length ? 1 : 0) : kind == "DI" ? inputs.Length : outputs.Length;
                int column = lines.Select(l => l.Name.Substring(0, 2)).Distinct().Count();
                for (int i = 0, row = 0; i < count; i++)
                {
                    if (only != null && only != kind + " " + i)
                        continue;
                    Control line = kind == "DO" ? new CheckBox { AutoCheck = false } : (Control)new Label();
                    line.Name = kind + " " + i;
                    line.Tag = i;
                    line.Bounds = new Rectangle(10 + 155 * column, 75 + 22 * row++, 150, 20);
                    if (kind == "DO")
                        line.Click += delegate { Write((CheckBox)line); };
                    lines.Add(line);
                    Controls.Add(line);
                }
            }
            if (lines.Count == 0)
                return;
            Controls.Add(status);
            ClientSize = new Size(480, lines.Max(l => l.Bottom) + 10);
            Timer timer = new Timer { Interval = scanInterval > 0 ? scanInterval : 500 };
            timer.Tick += delegate { Scan(); };
            Disposed += delegate { timer.Dispose(); };
            FormClosed += delegate { timer.Stop(); };
            Scan();
            timer.Start();
        }

        /// <summary>
        /// Reads the channels and shows them, or that no reply came.
        /// </summary>
        private void Scan()
        {
            bool answered = link.Read(analog, inputs, outputs);
            status.Text = answered ? "" : NoReply;
            foreach (Control line in lines)
            {
                int i = (int)line.Tag;
                string value = !answered ? "-" : line.Name.StartsWith("AI") ? (i < analog.Length ? analog[i] : analog.Average()).ToString("+00.000;-00.000", CultureInfo.InvariantCulture)
                    : (line is CheckBox ? outputs[i] : inputs[i]) ? "ON" : "OFF";
                line.Text = line.Name + ": " + value;
                if (line is CheckBox)
                {
                    ((CheckBox)line).Checked = answered && outputs[i];
                    line.Enabled = answered;
                }
            }
        }

        /// <summary>
        /// Shows what a page without channels read from its module, or for null that no reply came.
        /// </summary>
        protected void Report(string reply)
        {
            status.Text = reply ?? NoReply;
            status.Height = 40;
            Controls.Add(status);
            ClientSize = new Size(480, status.Bottom + 10);
        }

        /// <summary>
        /// Sets an output to the other state, then reads again.
        /// </summary>
        private void Write(CheckBox line)
        {
            link.Write((int)line.Tag, !line.Checked);
            Scan();
        }

        /// <summary>
        /// The link to a module, or to slot (-1: none) of a 5000, on a serial line.
        /// </summary>
        internal static IoLink Serial(AdamCom adamCom, int address, int slot, bool isModbus)
        {
            return isModbus ? (IoLink)new ModbusLink(adamCom, address, slot) : new AsciiLink(adamCom.AdamTransaction, address, slot);
        }

        /// <summary>
        /// The link to a network module, or to slot (-1: none) of a 5000/TCP, through its UDP link.
        /// </summary>
        internal static IoLink Network(AdamSocket adamUDP, int slot)
        {
            return new AsciiLink(adamUDP.AdamTransaction, 1, slot);
        }

        /// <summary>
        /// "ADAM-4017" for Adam4000Type.Adam4017 and the like.
        /// </summary>
        protected static string Model(object type)
        {
            string name = type.ToString();
            return name.StartsWith("Adam") ? "ADAM-" + name.Substring(4) : name;
        }

        protected static string On(AdamCom adamCom, int address, bool isModbus)
        {
            return " on COM" + adamCom.GetPortNum() + ", address " + address + (isModbus ? ", Modbus" : "");
        }

        protected static string Slot(int slot, object type)
        {
            return Model(type) + " in slot " + slot;
        }

        /// <summary>
        /// A digital module's channel node Tag: n an input, 100 + n an output, 200 + n a counter.
        /// </summary>
        protected static string Channel(int tag)
        {
            return tag >= 200 ? "Counter " + (tag - 200) : tag >= 100 ? "DO " + (tag - 100) : "DI " + tag;
        }
    }

    /// <summary>
    /// The channels of one module or slot, read and written through the connection a page was
    /// handed. Read fills the arrays (sized by the model's channel counts); false when no reply came.
    /// </summary>
    internal abstract class IoLink
    {
        public abstract bool Read(float[] analog, bool[] inputs, bool[] outputs);
        public abstract bool Write(int channel, bool on);
    }

    internal delegate bool Transaction(string command, out string reply);

    /// <summary>
    /// A module's own ASCII commands: #AA the analog inputs, $AA6 the digital outputs and inputs,
    /// #AA1cDD an output; with Si after AA for slot i.
    /// </summary>
    internal sealed class AsciiLink : IoLink
    {
        private readonly Transaction send;
        private readonly string aa;

        public AsciiLink(Transaction send, int address, int slot)
        {
            this.send = send;
            aa = address.ToString("X2") + (slot < 0 ? "" : "S" + slot);
        }

        public override bool Read(float[] analog, bool[] inputs, bool[] outputs)
        {
            string reply;
            if (analog.Length > 0)
            {
                if (!send("#" + aa + "\r", out reply) || !reply.StartsWith(">"))
                    return false;
                MatchCollection values = Regex.Matches(reply, @"[+-][0-9.]+");
                if (values.Count < analog.Length)
                    return false;
                for (int i = 0; i < analog.Length; i++)
                    analog[i] = float.Parse(values[i].Value, CultureInfo.InvariantCulture);
            }
            if (inputs.Length + outputs.Length > 0)
            {
                if (!send("$" + aa + "6\r", out reply) || !reply.StartsWith("!") || reply.Length < 11)
                    return false;
                int states = Convert.ToInt32(reply.Substring(3, 8), 16);
                for (int i = 0; i < outputs.Length; i++)
                    outputs[i] = ((states >> (16 + i)) & 1) == 1;
                for (int i = 0; i < inputs.Length; i++)
                    inputs[i] = ((states >> i) & 1) == 1;
            }
            return true;
        }

        public override bool Write(int channel, bool on)
        {
            string reply;
            return send("#" + aa + "1" + channel.ToString("X") + (on ? "01" : "00") + "\r", out reply) && reply == ">";
        }
    }

    /// <summary>
    /// A module's Modbus registers and coils (Modbus), for the module or its slot.
    /// </summary>
    internal sealed class ModbusLink : IoLink
    {
        private readonly AdamCom adamCom;
        private readonly int address;
        private readonly int slot;

        public ModbusLink(AdamCom adamCom, int address, int slot)
        {
            this.adamCom = adamCom;
            this.address = address;
            this.slot = Math.Max(slot, 0);
        }

        public override bool Read(float[] analog, bool[] inputs, bool[] outputs)
        {
            byte[] data;
            Modbus modbus = adamCom.Modbus(address);
            if (analog.Length > 0)
            {
                if (!modbus.ReadInputRegs(1 + 8 * slot, analog.Length, out data))
                    return false;
                for (int i = 0; i < analog.Length; i++)
                    analog[i] = (short)(data[2 * i] << 8 | data[2 * i + 1]) / 1000f;
            }
            return Coils(modbus, 1 + 32 * slot, outputs) && Coils(modbus, 17 + 32 * slot, inputs);
        }

        private static bool Coils(Modbus modbus, int start, bool[] states)
        {
            bool[] read;
            if (states.Length == 0)
                return true;
            if (!modbus.ReadCoilStatus(start, states.Length, out read))
                return false;
            read.CopyTo(states, 0);
            return true;
        }

        public override bool Write(int channel, bool on)
        {
            return adamCom.Modbus(address).ForceSingleCoil(1 + 32 * slot + channel, on);
        }
    }

    /// <summary>
    /// The module in a slot of the local system, on its backplane (AdamControl).
    /// </summary>
    internal sealed class ControlLink : IoLink
    {
        private readonly AdamControl adamCtl;
        private readonly int slot;

        public ControlLink(AdamControl adamCtl, int slot)
        {
            this.adamCtl = adamCtl;
            this.slot = slot;
        }

        public override bool Read(float[] analog, bool[] inputs, bool[] outputs)
        {
            float[] values;
            bool[] di, dO;
            if (!adamCtl.ReadAnalog(slot, out values) || !adamCtl.ReadDigital(slot, out di, out dO)
                || values.Length < analog.Length || di.Length < inputs.Length || dO.Length < outputs.Length)
                return false;
            Array.Copy(values, analog, analog.Length);
            Array.Copy(di, inputs, inputs.Length);
            Array.Copy(dO, outputs, outputs.Length);
            return true;
        }

        public override bool Write(int channel, bool on)
        {
            return adamCtl.WriteDigital(slot, channel, on);
        }
    }

    public class FormAdam4011_12_13 : ModulePage
    {
        public FormAdam4011_12_13(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4015_15T : ModulePage
    {
        public FormAdam4015_15T(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4015_15TMod : ModulePage
    {
        public FormAdam4015_15TMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, true), Serial(adamCom, address, -1, true), type, null, scanInterval) { }
    }

    public class FormAdam4016 : ModulePage
    {
        public FormAdam4016(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4017_18 : ModulePage
    {
        public FormAdam4017_18(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4017P_18P : ModulePage
    {
        public FormAdam4017P_18P(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4017P_18P_19PMod : ModulePage
    {
        public FormAdam4017P_18P_19PMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, true), Serial(adamCom, address, -1, true), type, null, scanInterval) { }
    }

    public class FormAdam4018M : ModulePage
    {
        public FormAdam4018M(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4019 : ModulePage
    {
        public FormAdam4019(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4019P : ModulePage
    {
        public FormAdam4019P(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4021 : ModulePage
    {
        public FormAdam4021(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4022T : ModulePage
    {
        public FormAdam4022T(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4022TMod : ModulePage
    {
        public FormAdam4022TMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, true), Serial(adamCom, address, -1, true), type, null, scanInterval) { }
    }

    public class FormAdam4024 : ModulePage
    {
        public FormAdam4024(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4024Mod : ModulePage
    {
        public FormAdam4024Mod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, true), Serial(adamCom, address, -1, true), type, null, scanInterval) { }
    }

    public class FormAdam4080 : ModulePage
    {
        public FormAdam4080(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam4080D : ModulePage
    {
        public FormAdam4080D(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam40XXDIO : ModulePage
    {
        public FormAdam40XXDIO(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    public class FormAdam40XXDIOMod : ModulePage
    {
        public FormAdam40XXDIOMod(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int baudrate, int scanInterval, int width, int height)
            : base(Model(type) + On(adamCom, address, true), Serial(adamCom, address, -1, true), type, null, scanInterval) { }
    }

    public class FormAdam41XX_DL : ModulePage
    {
        public FormAdam41XX_DL(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, int width, int height)
            : base("ADAM-41XX" + On(adamCom, address, false)) { }
    }

    public class FormAdam4521 : ModulePage
    {
        public FormAdam4521(ref StatusBar statusBar, ref TreeView treeView, ref AdamCom adamCom, int address, Adam4000Type type, int scanInterval)
            : base(Model(type) + On(adamCom, address, false), Serial(adamCom, address, -1, false), type, null, scanInterval) { }
    }

    /// <summary>
    /// What the controller reports through the connection: over ASCII its model ($AAM) and
    /// firmware ($AAF), over Modbus its model (input registers 211-212) and controller id
    /// (holding registers 0x2711-0x2712).
    /// </summary>
    public class FormAdam5000 : ModulePage
    {
        public FormAdam5000(ref StatusBar statusBar, ref AdamCom adamCom, int address, Adam5000Type type, bool isModbus, int width, int height)
            : base(Model(type) + On(adamCom, address, isModbus))
        {
            string model, firmware;
            byte[] name, id;
            if (isModbus && adamCom.Modbus(address).ReadInputRegs(211, 2, out name) && adamCom.Modbus(address).ReadHoldingRegs(0x2711, 2, out id))
                Report("Model: " + FormCOMSearch.ModelName(name) + "\r\nController id: " + id[0].ToString("X02") + id[1].ToString("X02"));
            else if (!isModbus && adamCom.Configuration(address).GetModuleName(out model)
                && adamCom.AdamTransaction("$" + address.ToString("X2") + "F\r", out firmware) && firmware.StartsWith("!"))
                Report("Model: " + model + "\r\nFirmware: " + firmware.Substring(3));
            else
                Report(null);
        }
    }

    public class FormAdam5000AI : ModulePage
    {
        public FormAdam5000AI(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Slot(slot, type) + On(adamCom, address, isModbus), Serial(adamCom, address, slot, isModbus), type, null, scanInterval) { }
        public FormAdam5000AI(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height)
            : base(Slot(slot, type), Network(adamUDP, slot), type, null, 0) { }
    }

    public class FormAdam5013_17_18 : ModulePage
    {
        public FormAdam5013_17_18(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Slot(slot, type) + On(adamCom, address, isModbus), Serial(adamCom, address, slot, isModbus), type, null, scanInterval) { }
        public FormAdam5013_17_18(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height)
            : base(Slot(slot, type), Network(adamUDP, slot), type, null, 0) { }
    }

    public class FormAdam5017H_17UH_18P : ModulePage
    {
        public FormAdam5017H_17UH_18P(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Slot(slot, type) + On(adamCom, address, isModbus), Serial(adamCom, address, slot, isModbus), type, null, scanInterval) { }
        public FormAdam5017H_17UH_18P(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height)
            : base(Slot(slot, type), Network(adamUDP, slot), type, null, 0) { }
    }

    public class FormAdam5024 : ModulePage
    {
        public FormAdam5024(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Slot(slot, type) + On(adamCom, address, isModbus), Serial(adamCom, address, slot, isModbus), type, null, scanInterval) { }
        public FormAdam5024(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height)
            : base(Slot(slot, type), Network(adamUDP, slot), type, null, 0) { }
    }

    public class FormAdam5080 : ModulePage
    {
        public FormAdam5080(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Slot(slot, type) + On(adamCom, address, isModbus), Serial(adamCom, address, slot, isModbus), type, null, scanInterval) { }
        public FormAdam5080(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height)
            : base(Slot(slot, type), Network(adamUDP, slot), type, null, 0) { }
    }

    public class FormAdam5081 : ModulePage
    {
        public FormAdam5081(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Slot(slot, type) + On(adamCom, address, isModbus), Serial(adamCom, address, slot, isModbus), type, null, scanInterval) { }
        public FormAdam5081(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height)
            : base(Slot(slot, type), Network(adamUDP, slot), type, null, 0) { }
    }

    public class FormAdam50XXDIO : ModulePage
    {
        public FormAdam50XXDIO(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, Adam5000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Slot(slot, type) + On(adamCom, address, isModbus), Serial(adamCom, address, slot, isModbus), type, null, scanInterval) { }
        public FormAdam50XXDIO(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, Adam5000Type type, int[] timeout, int width, int height)
            : base(Slot(slot, type), Network(adamUDP, slot), type, null, 0) { }
    }

    public class FormAlarmSetting : ModulePage
    {
        public FormAlarmSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, int channel, Adam5000Type type, int scanInterval, int width, int height)
            : base("Channel " + channel + " of " + Slot(slot, type) + On(adamCom, address, false), Serial(adamCom, address, slot, false), type, "AI " + channel, scanInterval) { }
        public FormAlarmSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, int channel, Adam5000Type type, int[] timeout, int width, int height)
            : base("Channel " + channel + " of " + Slot(slot, type), Network(adamUDP, slot), type, "AI " + channel, 0) { }
        public FormAlarmSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int channel, Adam6000Type type, int[] timeout, int width, int height)
            : base("Channel " + channel + " of " + Model(type), Network(adamUDP, -1), type, "AI " + channel, 0) { }
    }

    public class FormDOAlarmSetting : ModulePage
    {
        public FormDOAlarmSetting(ref StatusBar statusBar, ref AdamControl adamCtl, int slot, int channel, Adam5000Type type, int scanInterval)
            : base("DO " + channel + " of " + Slot(slot, type) + " of the local system", new ControlLink(adamCtl, slot), type, "DO " + channel, scanInterval) { }
        public FormDOAlarmSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int slot, int channel, Adam5000Type type, int scanInterval)
            : base("DO " + channel + " of " + Slot(slot, type) + On(adamCom, address, false), Serial(adamCom, address, slot, false), type, "DO " + channel, scanInterval) { }
        public FormDOAlarmSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int slot, int channel, Adam5000Type type, int[] timeout)
            : base("DO " + channel + " of " + Slot(slot, type), Network(adamUDP, slot), type, "DO " + channel, 0) { }
    }

    public class FormDICounterSetting : ModulePage
    {
        public FormDICounterSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int channelTag, Adam4000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Channel(channelTag) + " of " + Model(type) + On(adamCom, address, isModbus), Serial(adamCom, address, -1, isModbus), type, Channel(channelTag), scanInterval) { }
        public FormDICounterSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int channelTag, Adam6000Type type, int[] timeout, int width, int height)
            : base(Channel(channelTag) + " of " + Model(type), Network(adamUDP, -1), type, Channel(channelTag), 0) { }
    }

    public class FormDOSetting : ModulePage
    {
        public FormDOSetting(ref StatusBar statusBar, ref AdamCom adamCom, int address, int channelTag, Adam4000Type type, int scanInterval, bool isModbus, int width, int height)
            : base(Channel(channelTag) + " of " + Model(type) + On(adamCom, address, isModbus), Serial(adamCom, address, -1, isModbus), type, Channel(channelTag), scanInterval) { }
        public FormDOSetting(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, int channelTag, Adam6000Type type, int[] timeout, int width, int height)
            : base(Channel(channelTag) + " of " + Model(type), Network(adamUDP, -1), type, Channel(channelTag), 0) { }
    }

    public class FormUnKnownModule : ModulePage
    {
        public FormUnKnownModule() : base("Unknown module") { }
    }
}

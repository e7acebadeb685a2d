// Stand-in for the device library's network pages and dialogs (namespace Advantech.AdamForm:
// FormTCPIP, FormUDPSearch, FormTCPCommander, FormPassword, FormDataStream, FormAdamTCPLocal,
// FormAdamTCPOther, the ADAM-6000 module pages) and for this program's About box, which can't be
// had here. They are plain controls that do their work through AdamSocket; a module page shows
// and sets its channels through the UDP link it was handed (ModulePage).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Advantech.Adam;
using Stubs;

namespace Advantech.AdamForm
{
    /// <summary>
    /// The page of the network root, an adapter or Others: the adapters, and the network timeouts
    /// the program hands it, which it edits in place.
    /// </summary>
    public class FormTCPIP : Form
    {
        private static readonly string[] names = { "Connect timeout (ms)", "Receive timeout (ms)", "Send and search timeout (ms)", "Scan interval (ms)" };

        public FormTCPIP(string adaptersOrIp, bool isRoot, ref int[] timeout)
        {
            int[] timeouts = timeout;
            ClientSize = new Size(420, 60 + names.Length * 28);
            Controls.Add(new Label { Name = "Adapters", Text = (isRoot ? "Network adapters: " : "Adapter: ") + adaptersOrIp, Bounds = new Rectangle(10, 10, 400, 34) });
            for (int i = 0; i < names.Length; i++)
            {
                int n = i;
                Controls.Add(new Label { Text = names[i], Bounds = new Rectangle(10, 52 + i * 28, 200, 20) });
                NumericUpDown number = new NumericUpDown { Name = names[i], Maximum = 600000, Increment = 100, Value = timeouts[i], Bounds = new Rectangle(215, 50 + i * 28, 120, 22) };
                number.ValueChanged += delegate { timeouts[n] = (int)number.Value; };
                Controls.Add(number);
            }
        }
    }

    /// <summary>
    /// Searches the network, the 5000/TCP and 6000 devices alike. Each listed module that answers
    /// within the timeout goes in adamList, and its node "model(IP)" (Tag: its index there; icon
    /// 8, 20 for a 5000/TCP) under this machine's first adapter node, or under Others for a module
    /// on another subnet, in place of the nodes found before.
    /// </summary>
    public class FormUDPSearch : Form
    {
        private readonly TreeNode root;
        private readonly ArrayList adamList;
        private readonly int timeout;
        private readonly ListBox found = new ListBox { Name = "Found" };

        public FormUDPSearch(ref TreeView treeView, ref ArrayList adamList, int timeout, SearchType type, int width, int height)
        {
            root = treeView.Nodes[1];
            this.adamList = adamList;
            this.timeout = timeout;
            Text = "Search";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 200);
            found.Bounds = new Rectangle(10, 10, 340, 150);
            Button close = new Button { Name = "Close", Text = "Close", Bounds = new Rectangle(275, 167, 75, 25) };
            close.Click += delegate { Close(); };
            Controls.Add(found);
            Controls.Add(close);
            CancelButton = close;
            Load += delegate { Search(); };
        }

        private void Search()
        {
            TreeNode adapter = null;
            TreeNode others = null;
            foreach (TreeNode node in root.Nodes)
            {
                if (node.ImageIndex == 4 && adapter == null)
                    adapter = node;
                else if (node.ImageIndex == 6)
                    others = node;
                node.Nodes.Clear();
            }
            foreach (XmlNode module in SimHardware.Select("Network/Module"))
            {
                string model = SimHardware.Attr(module, "Model", "");
                TreeNode parent = SimHardware.Attr(module, "Subnet", "local") == "other" ? others : adapter;
                if (parent == null || AdamSocket.Reply(module) > timeout)
                    continue;
                AdamInformation info = AdamSocket.Describe(module);
                TreeNode node = new TreeNode(model + "(" + AdamInformation.Dotted(info.IP) + ")");
                node.Tag = adamList.Add(info);
                node.ImageIndex = model.StartsWith("5000") ? 20 : 8;
                node.SelectedImageIndex = node.ImageIndex + 1;
                parent.Nodes.Add(node);
                found.Items.Add("ADAM-" + node.Text + " " + info.DeviceName);
            }
            root.ExpandAll();
            Text = "Search: " + found.Items.Count + " device(s) found";
        }
    }

    /// <summary>
    /// A terminal to the found network devices: sends the typed ASCII command to the chosen one
    /// and shows the reply.
    /// </summary>
    public class FormTCPCommander : Form
    {
        private readonly int[] timeout;
        private readonly ComboBox device = new ComboBox { Name = "Device", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox command = new TextBox { Name = "Command" };
        private readonly TextBox reply = new TextBox { Name = "Reply", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public FormTCPCommander(ref ArrayList adamList, int index, int[] timeout, int width, int height)
        {
            this.timeout = timeout;
            Text = "Terminal - network";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 293);
            foreach (AdamInformation info in adamList)
                device.Items.Add(AdamInformation.Dotted(info.IP));
            if (index < device.Items.Count)
                device.SelectedIndex = index;
            Controls.Add(new Label { Text = "Device", Bounds = new Rectangle(10, 12, 130, 20) });
            device.Bounds = new Rectangle(140, 10, 170, 22);
            Controls.Add(new Label { Text = "Command (e.g. $01M)", Bounds = new Rectangle(10, 40, 130, 20) });
            command.Bounds = new Rectangle(140, 38, 170, 22);
            Button send = new Button { Name = "Send", Text = "Send", Bounds = new Rectangle(315, 37, 75, 25), Enabled = device.Items.Count > 0 };
            send.Click += delegate { Send(); };
            reply.Bounds = new Rectangle(10, 68, 380, 182);
            Button close = new Button { Name = "Close", Text = "Close", Bounds = new Rectangle(315, 258, 75, 25) };
            close.Click += delegate { Close(); };
            Controls.Add(device);
            Controls.Add(command);
            Controls.Add(send);
            Controls.Add(reply);
            Controls.Add(close);
            AcceptButton = send;
            CancelButton = close;
            ActiveControl = command;
        }

        private void Send()
        {
            string text = command.Text.Trim();
            string answer;
            if (text == "")
                return;
            AdamSocket socket = new AdamSocket();
            socket.SetTimeout(timeout[0], timeout[1], timeout[2]);
            if (!socket.Connect(AdamType.Adam6000, (string)device.SelectedItem, ProtocolType.Udp) || !socket.AdamTransaction(text + "\r", out answer))
                answer = "(no reply)";
            socket.Disconnect();
            reply.AppendText(device.SelectedItem + "> " + text + "\r\n< " + answer.TrimEnd('\r') + "\r\n");
            command.SelectAll();
            command.Focus();
        }
    }

    /// <summary>
    /// Asks for the password of the device the link reaches and checks it there.
    /// </summary>
    public class FormPassword : Form
    {
        public string szPassword;
        private bool correct;

        public FormPassword(ref AdamSocket adamSocket, object unknownAlwaysNull, int width, int height)
        {
            AdamSocket socket = adamSocket;
            Text = "Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 80);
            Controls.Add(new Label { Text = "Password of " + socket.Host, Bounds = new Rectangle(10, 12, 160, 20) });
            TextBox password = new TextBox { Name = "Password", PasswordChar = '*', Bounds = new Rectangle(175, 10, 155, 22) };
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(170, 45, 75, 25) };
            Button cancel = new Button { Text = "Cancel", Bounds = new Rectangle(255, 45, 75, 25) };
            ok.Click += delegate
            {
                szPassword = password.Text;
                correct = socket.Configuration().IsValidPassword(szPassword);
                Close();
            };
            cancel.Click += delegate { Close(); };
            Controls.Add(password);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public bool IsCorrectPassword()
        {
            return correct;
        }
    }

    /// <summary>
    /// The data stream of the selected device (found by search, or in a group): its channel
    /// values as the module sends them, read again every half second.
    /// </summary>
    public class FormDataStream : Form
    {
        private readonly AdamSocket socket = new AdamSocket();
        private readonly ListBox stream = new ListBox { Name = "Stream" };
        private readonly Timer timer = new Timer { Interval = 500 };

        public FormDataStream(ref TreeView treeView, ref ArrayList adamList, bool bGCL)
            : this(AdamInformation.Dotted(((AdamInformation)adamList[(int)treeView.SelectedNode.Tag]).IP), null)
        {
        }

        public FormDataStream(ref TreeView treeView, ref DataSet dataSet, bool bGCL)
            : this(Row(treeView, dataSet)["IP"].ToString(), Row(treeView, dataSet))
        {
        }

        private FormDataStream(string ip, DataRow row)
        {
            if (row != null)
                socket.SetTimeout(Convert.ToInt32(row["Timeout0"].ToString()), Convert.ToInt32(row["Timeout1"].ToString()), Convert.ToInt32(row["Timeout2"].ToString()));
            socket.Connect(AdamType.PackageDIO, ip, ProtocolType.Udp);
            ClientSize = new Size(480, 300);
            Controls.Add(new Label { Name = "Device", Text = "Data stream of " + ip, Bounds = new Rectangle(10, 10, 460, 20) });
            stream.Bounds = new Rectangle(10, 34, 300, 256);
            Controls.Add(stream);
            timer.Tick += delegate { Read(); };
            Disposed += delegate { timer.Dispose(); };
            FormClosed += delegate { timer.Stop(); };
            Read();
            timer.Start();
        }

        private static DataRow Row(TreeView treeView, DataSet dataSet)
        {
            return dataSet.Tables[treeView.SelectedNode.Parent.Text].Rows[treeView.SelectedNode.Index];
        }

        /// <summary>
        /// AI-n from #01, DI-n and DO-n from $016 (as many as the model has), and for a 5000/TCP
        /// Sn AI-m from #01Sn of each slot.
        /// </summary>
        private void Read()
        {
            List<string> lines = new List<string>();
            string reply, name;
            string[] slots;
            if (socket.AdamTransaction("#01\r", out reply))
                lines.AddRange(Values("", reply));
            if (socket.Configuration().GetModuleName(out name) && socket.AdamTransaction("$016\r", out reply) && reply.Length >= 11)
            {
                Adam6000Type type;
                int outputs = Convert.ToInt32(reply.Substring(3, 4), 16), inputs = Convert.ToInt32(reply.Substring(7, 4), 16);
                if (Enum.TryParse("Adam" + name, out type))
                {
                    for (int i = 0; i < DigitalInput.GetChannelTotal(type); i++)
                        lines.Add("DI-" + i + "  " + (inputs >> i & 1));
                    for (int i = 0; i < DigitalOutput.GetChannelTotal(type); i++)
                        lines.Add("DO-" + i + "  " + (outputs >> i & 1));
                }
            }
            if (socket.Configuration().GetSlotInfo(out slots))
                for (int i = 0; i < slots.Length; i++)
                    if (socket.AdamTransaction("#01S" + i + "\r", out reply))
                        lines.AddRange(Values("S" + i + " ", reply));
            if (lines.Count == 0)
                lines.Add("(no data)");
            if (string.Join("\n", lines) == string.Join("\n", stream.Items.Cast<string>()))
                return;
            stream.BeginUpdate();
            stream.Items.Clear();
            stream.Items.AddRange(lines.ToArray());
            stream.EndUpdate();
        }

        private static IEnumerable<string> Values(string prefix, string reply)
        {
            MatchCollection values = Regex.Matches(reply, @"[+-][0-9.]+");
            for (int i = 0; i < values.Count; i++)
                yield return prefix + "AI-" + i + "  " + values[i].Value;
        }
    }

    /// <summary>
    /// The base of the network device pages: what the device at index in the list tells about
    /// itself, and the model and firmware it answers over the link.
    /// </summary>
    public class FormAdamTCPPage : Form
    {
        protected readonly Label information = new Label { Name = "Information", Bounds = new Rectangle(10, 10, 440, 150) };

        public void ReInitialize(ref StatusBar statusBar, ref TreeView treeView, int index, ref ArrayList adamList, ref AdamSocket adamUDP, int[] timeout, int width, int height)
        {
            AdamInformation device = (AdamInformation)adamList[index];
            string model, firmware;
            if (adamUDP == null || !adamUDP.Configuration().GetModuleName(out model))
                model = "(no answer)";
            if (adamUDP == null || !adamUDP.AdamTransaction("$01F\r", out firmware))
                firmware = "   (no answer)";
            information.Text = "Name: " + device.DeviceName + "\r\nDescription: " + device.Description + "\r\nModule: ADAM-" + model
                + "\r\nFirmware: " + firmware.Substring(3) + "\r\nIP: " + AdamInformation.Dotted(device.IP) + "\r\nMAC: " + BitConverter.ToString(device.Mac)
                + "\r\nSubnet mask: " + AdamInformation.Dotted(device.Subnet) + "\r\nGateway: " + AdamInformation.Dotted(device.Gateway);
            Reached(adamUDP);
        }

        protected virtual void Reached(AdamSocket adamUDP)
        {
        }
    }

    /// <summary>
    /// The page of a network device on the local subnet, with its access control; the main window
    /// parents it to its panel.
    /// </summary>
    public class FormAdamTCPLocal : FormAdamTCPPage
    {
        public bool b5000TCPmanual;
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage access = new TabPage("Access control");
        private readonly Label accessible = new Label { Name = "Access", Bounds = new Rectangle(10, 10, 440, 40) };

        public FormAdamTCPLocal()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(480, 200);
            TabPage page = new TabPage("Information");
            page.Controls.Add(information);
            access.Controls.Add(accessible);
            tabs.TabPages.Add(page);
            tabs.TabPages.Add(access);
            Controls.Add(tabs);
        }

        public void SetAccessControlTabPage()
        {
            tabs.SelectedTab = access;
        }

        protected override void Reached(AdamSocket adamUDP)
        {
            bool enabled;
            tabs.SelectedIndex = 0;
            if (adamUDP == null || !adamUDP.Configuration().VerifyAccessControl(out enabled))
                accessible.Text = "The module does not answer.";
            else
                accessible.Text = enabled ? "This computer may access the module." : "This computer can't access the module: it is not in the module's access list.";
        }
    }

    /// <summary>
    /// The page of a network device on another subnet; the main window parents it to its panel.
    /// </summary>
    public class FormAdamTCPOther : FormAdamTCPPage
    {
        public FormAdamTCPOther()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(480, 200);
            Controls.Add(information);
            Controls.Add(new Label { Text = "This device is on another subnet: its settings are changed from there.", Bounds = new Rectangle(10, 165, 440, 20) });
        }
    }

    /// <summary>
    /// The About box: this program's name, version and maker.
    /// </summary>
    public class FormHelpAdvantech : Form
    {
        public FormHelpAdvantech(string utilityName)
        {
            UtClass utility = new UtClass();
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(300, 110);
            Controls.Add(new Label { Name = "About", Text = utilityName + "\r\nVersion " + utility.Version_2 + "\r\n" + utility.Company, Bounds = new Rectangle(10, 10, 280, 55) });
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(215, 75, 75, 25) };
            ok.Click += delegate { Close(); };
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }
    }

    public class FormAdam6015_17_18 : ModulePage
    {
        public FormAdam6015_17_18(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height)
            : base(Model(type) + " at " + adamModbus.Host, Network(adamUDP, -1), type, null, 0) { }
    }

    public class FormAdam6022 : ModulePage
    {
        public FormAdam6022(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height)
            : base(Model(type) + " at " + adamModbus.Host, Network(adamUDP, -1), type, null, 0) { }
    }

    public class FormAdam6024 : ModulePage
    {
        public FormAdam6024(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height)
            : base(Model(type) + " at " + adamModbus.Host, Network(adamUDP, -1), type, null, 0) { }
    }

    public class FormAdam60XXDIO : ModulePage
    {
        public FormAdam60XXDIO(ref StatusBar statusBar, ref AdamSocket adamUDP, ref AdamSocket adamModbus, Adam6000Type type, int[] timeout, int width, int height)
            : base(Model(type) + " at " + adamModbus.Host, Network(adamUDP, -1), type, null, 0) { }
    }
}

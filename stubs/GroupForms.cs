// Stand-in for the device library's favourites dialogs and group page (Advantech.AdamForm
// FormNewGroup, FormNewDeviceAdam, FormGroupInformation), which can't be had here: plain controls
// that hand the program what it asks for.
using System;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.Common;

namespace Advantech.AdamForm
{
    /// <summary>
    /// Asks for a group name. bDialogResult: OK was pressed; bAddGroup: the name is not empty;
    /// szTitle: the name, or the one it started with after Cancel.
    /// </summary>
    public class FormNewGroup : Form
    {
        public bool bDialogResult;
        public bool bAddGroup;
        public string szTitle;
        private TextBox name = new TextBox();

        public FormNewGroup(string title) : this(title, false)
        {
        }

        public FormNewGroup(string title, bool isModify)
        {
            szTitle = title;
            Text = isModify ? "Modify Group" : "New Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Text = "Group name", Bounds = new Rectangle(10, 12, 80, 20) });
            name.Name = "Group name";
            name.Bounds = new Rectangle(95, 10, 195, 22);
            Controls.Add(name);
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(130, 45, 75, 25) };
            Button cancel = new Button { Text = "Cancel", Bounds = new Rectangle(215, 45, 75, 25) };
            ok.Click += delegate { bDialogResult = true; szTitle = name.Text.Trim(); bAddGroup = szTitle != ""; Close(); };
            cancel.Click += delegate { bDialogResult = false; bAddGroup = false; szTitle = title; Close(); };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Shown += delegate { name.Text = szTitle; };
        }
    }

    /// <summary>
    /// Asks for one device of a group; the values come back in the m_* members, and bAddDevice
    /// tells that OK was pressed with valid numbers. Given a row, it starts from the row's values.
    /// </summary>
    public class FormNewDeviceAdam : Form
    {
        public bool bAddDevice;
        public AdamType m_AdamType = AdamType.Adam4000;
        public string m_Title = "";
        public string m_ModuleType = "";
        public string m_IP = "";
        public int m_Timeout0 = 2000;
        public int m_Timeout1 = 2000;
        public int m_Timeout2 = 2000;
        public int m_Timeout3 = 1000;
        public string m_Password = "";
        public int m_ComPort = 1;
        public int m_Address = 1;
        public Baudrate m_Baudrate = Baudrate.Baud9600;
        public Parity m_Parity = Parity.None;
        public Databits m_Databits = Databits.Eight;
        public Stopbits m_Stopbits = Stopbits.One;
        public string m_Protocol = "ASCII";

        private int rows;

        public FormNewDeviceAdam()
        {
            Text = "Device";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ComboBox type = Field(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "Type");
            type.Items.AddRange(new object[] { AdamType.Adam4000, AdamType.Adam5000, AdamType.Adam5000Tcp, AdamType.Adam6000 });
            type.SelectedItem = m_AdamType;
            TextBox title = Field(new TextBox { Text = m_Title }, "Title");
            TextBox module = Field(new TextBox { Text = m_ModuleType }, "Module type");
            TextBox ip = Field(new TextBox { Text = m_IP }, "IP");
            TextBox[] timeout = new TextBox[4];
            for (int i = 0; i < 4; i++)
                timeout[i] = Field(new TextBox(), "Timeout" + i);
            timeout[0].Text = m_Timeout0.ToString();
            timeout[1].Text = m_Timeout1.ToString();
            timeout[2].Text = m_Timeout2.ToString();
            timeout[3].Text = m_Timeout3.ToString();
            TextBox password = Field(new TextBox { Text = m_Password }, "Password");
            TextBox port = Field(new TextBox { Text = m_ComPort.ToString() }, "COM port");
            TextBox address = Field(new TextBox { Text = m_Address.ToString() }, "Address");
            TextBox baudrate = Field(new TextBox { Text = ((int)m_Baudrate).ToString() }, "Baud rate");
            ComboBox parity = Field(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "Parity");
            parity.Items.AddRange(new object[] { "None", "Odd", "Even" });
            parity.SelectedIndex = (int)m_Parity;
            TextBox databits = Field(new TextBox { Text = ((int)m_Databits).ToString() }, "Data bits");
            ComboBox stopbits = Field(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "Stop bits");
            stopbits.Items.AddRange(new object[] { "1", "2" });
            stopbits.SelectedIndex = (int)m_Stopbits;
            ComboBox protocol = Field(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "Protocol");
            protocol.Items.AddRange(new object[] { "ASCII", "MODBUS" });
            protocol.SelectedItem = m_Protocol;

            Button ok = new Button { Text = "OK", Bounds = new Rectangle(130, 10 + rows * 26, 75, 25) };
            Button cancel = new Button { Text = "Cancel", Bounds = new Rectangle(215, 10 + rows * 26, 75, 25) };
            ok.Click += delegate
            {
                try
                {
                    m_Timeout0 = int.Parse(timeout[0].Text);
                    m_Timeout1 = int.Parse(timeout[1].Text);
                    m_Timeout2 = int.Parse(timeout[2].Text);
                    m_Timeout3 = int.Parse(timeout[3].Text);
                    m_ComPort = int.Parse(port.Text);
                    m_Address = int.Parse(address.Text);
                    m_Baudrate = (Baudrate)int.Parse(baudrate.Text);
                    m_Databits = (Databits)int.Parse(databits.Text);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Timeouts, COM port, address, baud rate and data bits must be numbers.", "Device");
                    return;
                }
                m_AdamType = (AdamType)type.SelectedItem;
                m_Title = title.Text;
                m_ModuleType = module.Text;
                m_IP = ip.Text;
                m_Password = password.Text;
                m_Parity = (Parity)parity.SelectedIndex;
                m_Stopbits = (Stopbits)stopbits.SelectedIndex;
                m_Protocol = (string)protocol.SelectedItem;
                bAddDevice = true;
                Close();
            };
            cancel.Click += delegate { bAddDevice = false; Close(); };
            Controls.Add(ok);
            Controls.Add(cancel);
            ClientSize = new Size(300, 45 + rows * 26);
        }

        public FormNewDeviceAdam(ref DataRow row) : this()
        {
            Set("Type", Enum.Parse(typeof(AdamType), row["AdamType"].ToString()));
            foreach (string column in new[] { "Title", "IP", "Password", "Protocol" })
                Set(column, row[column].ToString());
            Set("Module type", row["ModuleType"].ToString());
            for (int i = 0; i < 4; i++)
                Set("Timeout" + i, row["Timeout" + i].ToString());
            Set("COM port", row["ComPort"].ToString());
            Set("Address", row["Address"].ToString());
            Set("Baud rate", ((int)Enum.Parse(typeof(Baudrate), row["Baudrate"].ToString())).ToString());
            Set("Data bits", ((int)Enum.Parse(typeof(Databits), row["Databits"].ToString())).ToString());
            ((ComboBox)Controls["Parity"]).SelectedIndex = (int)Enum.Parse(typeof(Parity), row["Parity"].ToString());
            ((ComboBox)Controls["Stop bits"]).SelectedIndex = (int)Enum.Parse(typeof(Stopbits), row["Stopbits"].ToString());
        }

        private T Field<T>(T control, string label) where T : Control
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(10, 12 + rows * 26, 110, 20) });
            control.Name = label;
            control.Bounds = new Rectangle(130, 10 + rows * 26, 160, 22);
            Controls.Add(control);
            rows++;
            return control;
        }

        private void Set(string field, object value)
        {
            ComboBox combo = Controls[field] as ComboBox;
            if (combo != null)
                combo.SelectedItem = value;
            else
                Controls[field].Text = (string)value;
        }
    }

    /// <summary>
    /// The page of a favourites group: one line per device of the group's table.
    /// </summary>
    public class FormGroupInformation : Form
    {
        private DataTable table;
        private TreeView treeView;
        private ListView list = new ListView();

        public FormGroupInformation(ref DataTable table, ref TreeView treeView)
        {
            this.table = table;
            this.treeView = treeView;
            ClientSize = new Size(480, 300);
            list.View = View.Details;
            list.Dock = DockStyle.Fill;
            list.FullRowSelect = true;
            foreach (string column in new[] { "Title", "Type", "Module", "COM/IP", "Address", "Protocol" })
                list.Columns.Add(column, 78);
            Controls.Add(list);
            InitialViewList();
        }

        public void InitialViewList()
        {
            list.Items.Clear();
            foreach (DataRow row in table.Rows)
            {
                bool com = row["AdamType"].ToString() == "Adam4000" || row["AdamType"].ToString() == "Adam5000";
                list.Items.Add(new ListViewItem(new[] { row["Title"].ToString(), row["AdamType"].ToString(), row["ModuleType"].ToString(),
                    com ? "COM" + row["ComPort"] : row["IP"].ToString(), com ? row["Address"].ToString() : "", row["Protocol"].ToString() }));
            }
        }

        /// <summary>
        /// Checks each device of the group as the main window's Diagnose checks one: a COM device
        /// by the module name over its port (checksum first as its icon says, then the other), a
        /// network one over TCP. The result goes in the device's line; a device that does not
        /// answer as its row says gets icon 30/31 and loses its child nodes.
        /// </summary>
        public void DiagnoseConnection()
        {
            if (list.Columns.Count < 7)
                list.Columns.Add("Diagnose", 200);
            TreeNode group = null;
            foreach (TreeNode node in treeView.Nodes[3].Nodes[0].Nodes)
                if (node.Text == table.TableName)
                    group = node;
            InitialViewList();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                TreeNode device = group != null && i < group.Nodes.Count ? group.Nodes[i] : null;
                int icon = device == null ? 8 : device.ImageIndex;
                list.Items[i].SubItems.Add(Diagnose(table.Rows[i], ref icon));
                list.Update();
                if (device == null)
                    continue;
                device.ImageIndex = icon;
                device.SelectedImageIndex = icon + 1;
                if (icon == 30)
                    device.Nodes.Clear();
            }
        }

        /// <summary>
        /// One device's result; icon comes in as the node's and goes out as the one it earns.
        /// </summary>
        private static string Diagnose(DataRow row, ref int icon)
        {
            string type = row["AdamType"].ToString();
            string name;
            int good = icon;
            icon = 30;
            if (type != "Adam4000" && type != "Adam5000")
            {
                AdamSocket socket = new AdamSocket();
                socket.SetTimeout(Convert.ToInt32(row["Timeout0"].ToString()), Convert.ToInt32(row["Timeout1"].ToString()), Convert.ToInt32(row["Timeout2"].ToString()));
                if (!socket.Connect(type == "Adam6000" ? AdamType.Adam6000 : AdamType.Adam6KWin, row["IP"].ToString(), ProtocolType.Tcp))
                    return "Fail to connect the module.";
                bool named = socket.Configuration().GetModuleName(out name);
                socket.Disconnect();
                if (!named)
                    return "Fail to get module name.";
                if (row["ModuleType"].ToString() != "ADAM-" + name)
                    return "Fail to get correct module.";
                icon = type == "Adam6000" ? 8 : 20;
                return "The connection of " + name + " is GOOD!";
            }

            int address = Convert.ToInt32(row["Address"].ToString());
            AdamCom com = new AdamCom(Convert.ToInt32(row["ComPort"].ToString()));
            if (!com.OpenComPort())
                return "Fail to open COM port.";
            int timeout = row["Timeout0"].ToString() != "" ? Convert.ToInt32(row["Timeout0"].ToString()) : 500;
            com.SetComPortState(Setting(row, "Baudrate", Baudrate.bps9600), Setting(row, "Databits", Databits.eight),
                Setting(row, "Parity", Parity.none), Setting(row, "Stopbits", Stopbits.one));
            com.SetComPortTimeout(timeout, timeout, 0, timeout, 0);
            try
            {
                if (row["Protocol"].ToString() == "MODBUS")
                {
                    byte[] data;
                    com.Checksum = true;
                    if (!(type == "Adam5000" ? com.Modbus(address).ReadHoldingRegs(10001, 2, out data) : com.Modbus(address).ReadInputRegs(211, 2, out data)))
                        return "Fail to connect " + type + " according to the address.";
                    name = data[0].ToString("X02") + data[1].ToString("X02");
                    if (type == "Adam5000")
                    {
                        if (name != "5485" && name != "500E")
                            return "Fail to connect correct module.";
                        icon = 36;
                        return "The connection of " + (name == "5485" ? "ADAM-5000/485" : "ADAM-5000E") + " is GOOD!";
                    }
                    name = FormCOMSearch.ModelName(data);
                    if (!SameModule(name, row["ModuleType"].ToString()))
                        return "Fail to connect correct module.";
                    icon = 16;
                    return "The connection of Adam" + name + " is GOOD!";
                }

                com.Checksum = good == 18 || good == 20;
                if (!com.Configuration(address).GetModuleName(out name))
                {
                    com.Checksum = !com.Checksum;
                    if (!com.Configuration(address).GetModuleName(out name))
                        return "Fail to connect " + type + " according to the address.";
                }
                if (type == "Adam4000" ? !SameModule(name, row["ModuleType"].ToString()) : name != "5000" && name != "5000E")
                    return "Fail to connect correct module.";
                icon = (type == "Adam4000" ? 8 : 10) + (com.Checksum ? 10 : 0);
                return "The connection of " + (type == "Adam4000" ? "Adam" : "") + name + " is GOOD!";
            }
            finally
            {
                com.CloseComPort();
            }
        }

        /// <summary>
        /// A 4000 module's reported model against the row's "ADAM-" type, "+" standing for "P", as
        /// the main window compares them through Adam4000Type.
        /// </summary>
        private static bool SameModule(string model, string moduleType)
        {
            if (moduleType.EndsWith("+"))
                moduleType = moduleType.Substring(0, moduleType.Length - 1) + "P";
            return moduleType == "ADAM-" + model && Enum.IsDefined(typeof(Adam4000Type), "Adam" + model);
        }

        private static T Setting<T>(DataRow row, string column, T value)
        {
            string text = row[column].ToString();
            return text == "" ? value : (T)Enum.Parse(typeof(T), text);
        }
    }
}

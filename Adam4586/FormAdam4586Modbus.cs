/*
 * Shows and drives a serial Modbus I/O module through one Adam4586ModbusCom object, which every
 * request goes through. On load it opens the port, fills the Settings page, reads the firmware
 * version once, and then starts a background thread. That thread loops forever, sleeping one scan
 * interval and then polling the two coils and two inputs, the detection flags, or neither,
 * depending on two bool flags. Those flags are set only by the tab-change handler on the UI
 * thread. The worker's results reach the controls through Invoke, while the button handlers send
 * their writes directly from the UI thread. Closing the form aborts the thread and then closes the
 * port.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Advantech.Common;

namespace Adam4586
{
 /// <summary>
 /// FormAdam4586Modbus 的摘要说明。
 /// </summary>
 public class FormAdam4586Modbus : System.Windows.Forms.Form
 {
  private System.ComponentModel.IContainer components = null;
  private System.Windows.Forms.TabControl tabControl1;
  private System.Windows.Forms.TabPage tabPage2;
  private System.Windows.Forms.TextBox txt_addr_hex;
  private System.Windows.Forms.Label label5;
  private System.Windows.Forms.TextBox txt_addr_dec;
  private System.Windows.Forms.TextBox txt_protocal;
  private System.Windows.Forms.Label label6;
  private System.Windows.Forms.Label label8;
  private System.Windows.Forms.Label label11;
  private System.Windows.Forms.TextBox txt_ver;
  private System.Windows.Forms.TextBox txt_module;
  private System.Windows.Forms.Label label7;
  private System.Windows.Forms.Label label10;
  private System.Windows.Forms.TextBox txt_baudrate;
  private System.Windows.Forms.Label label9;
  private Advantech.Common.Adam4586ModbusCom adam4586;
  private System.Windows.Forms.TabControl tabFaces;
  private System.Windows.Forms.TabPage pageValues;
  private System.Windows.Forms.ListView listView1;
  private System.Windows.Forms.ColumnHeader columnHeader1;
  private System.Windows.Forms.ColumnHeader columnHeader2;
  private System.Windows.Forms.ColumnHeader columnHeader3;
  private System.Windows.Forms.ColumnHeader columnHeader4;
  private System.Windows.Forms.TabPage pageChart;
  private System.Windows.Forms.PictureBox adamLightDO_1;
  private System.Windows.Forms.PictureBox adamLightDO_0;
  private System.Windows.Forms.PictureBox adamLightDI_1;
  private System.Windows.Forms.PictureBox adamLightDI_0;
  private System.Windows.Forms.Button btnDO_0;
  private System.Windows.Forms.Button btnDO_1;
  private System.Windows.Forms.Button btnDI1;
  private System.Windows.Forms.Button btnDI0;
  private System.Windows.Forms.TabPage pageDetection;
  private System.Windows.Forms.PictureBox adamLightDisconnection;
  private System.Windows.Forms.PictureBox adamLight10;
  private System.Windows.Forms.PictureBox adamLight7;
  private System.Windows.Forms.PictureBox adamLight6;
  private System.Windows.Forms.PictureBox adamLight9;
  private System.Windows.Forms.PictureBox adamLight8;
  private System.Windows.Forms.PictureBox adamLight5;
  private System.Windows.Forms.Label label17;
  private System.Windows.Forms.Label label16;
  private System.Windows.Forms.Label label15;
  private System.Windows.Forms.Label label18;
  private System.Windows.Forms.Label label14;
  private System.Windows.Forms.Label label13;
  private System.Windows.Forms.Label label12;
  private System.Windows.Forms.TabPage pageTrigger;
  private System.Windows.Forms.Button btn_four;
  private System.Windows.Forms.Button btn_three;
  private System.Windows.Forms.Button btn_two;
  private System.Windows.Forms.Button btn_thirteen;
  private System.Windows.Forms.Button btn_nine;
  private System.Windows.Forms.Button btn_sixteen;
  private System.Windows.Forms.Button btn_twel;
  private System.Windows.Forms.Button btn_eight;
  private System.Windows.Forms.Button btn_fifteen;
  private System.Windows.Forms.Button btn_elev;
  private System.Windows.Forms.Button btn_seven;
  private System.Windows.Forms.Button btn_fourteen;
  private System.Windows.Forms.Button btn_ten;
  private System.Windows.Forms.Button btn_six;
  private System.Windows.Forms.Button btn_five;
  private System.Windows.Forms.Button btn_one;
  /// <summary>
  /// The status lights are plain PictureBoxes with no image, so on and off are shown only by these
  /// two background colours.
  /// </summary>
  private Color ColorOn = Color.LightGreen;
  private Color ColorOff = Color.DarkGray;

  public FormAdam4586Modbus()
  {
   //
   // Windows 窗体设计器支持所必需的
   //
   InitializeComponent();

   // Created after InitializeComponent; the public PORT, ADDRESS and other properties forward to
   // this object, so they can be set only between construction and the Load event, which uses
   // them.
   adam4586 = new Adam4586ModbusCom();
  }

  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
   System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {"", "", "", "", ""});
   System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {"", "", "", "", ""});
   System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {"", "", "", "", ""});
   System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {"", "", "", "", ""});
   this.tabControl1 = new System.Windows.Forms.TabControl();
   this.tabPage2 = new System.Windows.Forms.TabPage();
   this.txt_addr_hex = new System.Windows.Forms.TextBox();
   this.label5 = new System.Windows.Forms.Label();
   this.txt_addr_dec = new System.Windows.Forms.TextBox();
   this.txt_protocal = new System.Windows.Forms.TextBox();
   this.label6 = new System.Windows.Forms.Label();
   this.label8 = new System.Windows.Forms.Label();
   this.label11 = new System.Windows.Forms.Label();
   this.txt_ver = new System.Windows.Forms.TextBox();
   this.txt_module = new System.Windows.Forms.TextBox();
   this.label7 = new System.Windows.Forms.Label();
   this.label10 = new System.Windows.Forms.Label();
   this.txt_baudrate = new System.Windows.Forms.TextBox();
   this.label9 = new System.Windows.Forms.Label();
   this.tabFaces = new System.Windows.Forms.TabControl();
   this.pageValues = new System.Windows.Forms.TabPage();
   this.listView1 = new System.Windows.Forms.ListView();
   this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
   this.pageChart = new System.Windows.Forms.TabPage();
   this.adamLightDO_1 = new System.Windows.Forms.PictureBox();
   this.adamLightDO_0 = new System.Windows.Forms.PictureBox();
   this.adamLightDI_1 = new System.Windows.Forms.PictureBox();
   this.adamLightDI_0 = new System.Windows.Forms.PictureBox();
   this.btnDO_0 = new System.Windows.Forms.Button();
   this.btnDO_1 = new System.Windows.Forms.Button();
   this.btnDI1 = new System.Windows.Forms.Button();
   this.btnDI0 = new System.Windows.Forms.Button();
   this.pageDetection = new System.Windows.Forms.TabPage();
   this.adamLightDisconnection = new System.Windows.Forms.PictureBox();
   this.adamLight10 = new System.Windows.Forms.PictureBox();
   this.adamLight7 = new System.Windows.Forms.PictureBox();
   this.adamLight6 = new System.Windows.Forms.PictureBox();
   this.adamLight9 = new System.Windows.Forms.PictureBox();
   this.adamLight8 = new System.Windows.Forms.PictureBox();
   this.adamLight5 = new System.Windows.Forms.PictureBox();
   this.label17 = new System.Windows.Forms.Label();
   this.label16 = new System.Windows.Forms.Label();
   this.label15 = new System.Windows.Forms.Label();
   this.label18 = new System.Windows.Forms.Label();
   this.label14 = new System.Windows.Forms.Label();
   this.label13 = new System.Windows.Forms.Label();
   this.label12 = new System.Windows.Forms.Label();
   this.pageTrigger = new System.Windows.Forms.TabPage();
   this.btn_four = new System.Windows.Forms.Button();
   this.btn_three = new System.Windows.Forms.Button();
   this.btn_two = new System.Windows.Forms.Button();
   this.btn_thirteen = new System.Windows.Forms.Button();
   this.btn_nine = new System.Windows.Forms.Button();
   this.btn_sixteen = new System.Windows.Forms.Button();
   this.btn_twel = new System.Windows.Forms.Button();
   this.btn_eight = new System.Windows.Forms.Button();
   this.btn_fifteen = new System.Windows.Forms.Button();
   this.btn_elev = new System.Windows.Forms.Button();
   this.btn_seven = new System.Windows.Forms.Button();
   this.btn_fourteen = new System.Windows.Forms.Button();
   this.btn_ten = new System.Windows.Forms.Button();
   this.btn_six = new System.Windows.Forms.Button();
   this.btn_five = new System.Windows.Forms.Button();
   this.btn_one = new System.Windows.Forms.Button();
   this.tabControl1.SuspendLayout();
   this.tabPage2.SuspendLayout();
   this.tabFaces.SuspendLayout();
   this.pageValues.SuspendLayout();
   this.pageChart.SuspendLayout();
   this.pageDetection.SuspendLayout();
   this.pageTrigger.SuspendLayout();
   this.SuspendLayout();
   // 
   // tabControl1
   // 
   this.tabControl1.Controls.Add(this.tabPage2);
   this.tabControl1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
   this.tabControl1.Location = new System.Drawing.Point(3, 3);
   this.tabControl1.Name = "tabControl1";
   this.tabControl1.SelectedIndex = 0;
   this.tabControl1.Size = new System.Drawing.Size(219, 348);
   this.tabControl1.TabIndex = 2;
   // 
   // tabPage2
   // 
   this.tabPage2.Controls.Add(this.txt_addr_hex);
   this.tabPage2.Controls.Add(this.label5);
   this.tabPage2.Controls.Add(this.txt_addr_dec);
   this.tabPage2.Controls.Add(this.txt_protocal);
   this.tabPage2.Controls.Add(this.label6);
   this.tabPage2.Controls.Add(this.label8);
   this.tabPage2.Controls.Add(this.label11);
   this.tabPage2.Controls.Add(this.txt_ver);
   this.tabPage2.Controls.Add(this.txt_module);
   this.tabPage2.Controls.Add(this.label7);
   this.tabPage2.Controls.Add(this.label10);
   this.tabPage2.Controls.Add(this.txt_baudrate);
   this.tabPage2.Controls.Add(this.label9);
   this.tabPage2.Location = new System.Drawing.Point(4, 28);
   this.tabPage2.Name = "tabPage2";
   this.tabPage2.Size = new System.Drawing.Size(211, 316);
   this.tabPage2.Text = "Settings";
   // 
   // txt_addr_hex
   // 
   this.txt_addr_hex.Location = new System.Drawing.Point(105, 8);
   this.txt_addr_hex.Name = "txt_addr_hex";
   this.txt_addr_hex.ReadOnly = true;
   this.txt_addr_hex.Size = new System.Drawing.Size(51, 23);
   this.txt_addr_hex.TabIndex = 0;
   // 
   // label5
   // 
   this.label5.Location = new System.Drawing.Point(162, 40);
   this.label5.Name = "label5";
   this.label5.Size = new System.Drawing.Size(34, 20);
   this.label5.Text = "DEC";
   // 
   // txt_addr_dec
   // 
   this.txt_addr_dec.Location = new System.Drawing.Point(105, 37);
   this.txt_addr_dec.Name = "txt_addr_dec";
   this.txt_addr_dec.ReadOnly = true;
   this.txt_addr_dec.Size = new System.Drawing.Size(51, 23);
   this.txt_addr_dec.TabIndex = 0;
   // 
   // txt_protocal
   // 
   this.txt_protocal.Location = new System.Drawing.Point(105, 202);
   this.txt_protocal.Name = "txt_protocal";
   this.txt_protocal.ReadOnly = true;
   this.txt_protocal.Size = new System.Drawing.Size(89, 23);
   this.txt_protocal.TabIndex = 0;
   this.txt_protocal.Text = "Modbus";
   // 
   // label6
   // 
   this.label6.Location = new System.Drawing.Point(162, 11);
   this.label6.Name = "label6";
   this.label6.Size = new System.Drawing.Size(32, 20);
   this.label6.Text = "HEX";
   // 
   // label8
   // 
   this.label8.Location = new System.Drawing.Point(16, 11);
   this.label8.Name = "label8";
   this.label8.Size = new System.Drawing.Size(59, 20);
   this.label8.Text = "Address";
   // 
   // label11
   // 
   this.label11.Location = new System.Drawing.Point(16, 205);
   this.label11.Name = "label11";
   this.label11.Size = new System.Drawing.Size(59, 20);
   this.label11.Text = "Protocol";
   // 
   // txt_ver
   // 
   this.txt_ver.Location = new System.Drawing.Point(105, 117);
   this.txt_ver.Name = "txt_ver";
   this.txt_ver.ReadOnly = true;
   this.txt_ver.Size = new System.Drawing.Size(89, 23);
   this.txt_ver.TabIndex = 0;
   // 
   // txt_module
   // 
   this.txt_module.Location = new System.Drawing.Point(105, 157);
   this.txt_module.Name = "txt_module";
   this.txt_module.ReadOnly = true;
   this.txt_module.Size = new System.Drawing.Size(89, 23);
   this.txt_module.TabIndex = 0;
   this.txt_module.Text = "Adam4586";
   // 
   // label7
   // 
   this.label7.Location = new System.Drawing.Point(16, 79);
   this.label7.Name = "label7";
   this.label7.Size = new System.Drawing.Size(59, 20);
   this.label7.Text = "Baudrate:";
   // 
   // label10
   // 
   this.label10.Location = new System.Drawing.Point(16, 160);
   this.label10.Name = "label10";
   this.label10.Size = new System.Drawing.Size(59, 20);
   this.label10.Text = "Module";
   // 
   // txt_baudrate
   // 
   this.txt_baudrate.Location = new System.Drawing.Point(105, 76);
   this.txt_baudrate.Name = "txt_baudrate";
   this.txt_baudrate.ReadOnly = true;
   this.txt_baudrate.Size = new System.Drawing.Size(89, 23);
   this.txt_baudrate.TabIndex = 0;
   // 
   // label9
   // 
   this.label9.Location = new System.Drawing.Point(16, 120);
   this.label9.Name = "label9";
   this.label9.Size = new System.Drawing.Size(68, 20);
   this.label9.Text = "Firmware";
   // 
   // tabFaces
   // 
   this.tabFaces.Controls.Add(this.pageValues);
   this.tabFaces.Controls.Add(this.pageChart);
   this.tabFaces.Controls.Add(this.pageDetection);
   this.tabFaces.Controls.Add(this.pageTrigger);
   this.tabFaces.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
   this.tabFaces.Location = new System.Drawing.Point(228, 3);
   this.tabFaces.Name = "tabFaces";
   this.tabFaces.SelectedIndex = 0;
   this.tabFaces.Size = new System.Drawing.Size(417, 344);
   this.tabFaces.TabIndex = 1;
   this.tabFaces.SelectedIndexChanged += new System.EventHandler(this.tabFaces_SelectedIndexChanged);
   // 
   // pageValues
   // 
   this.pageValues.Controls.Add(this.listView1);
   this.pageValues.Location = new System.Drawing.Point(4, 28);
   this.pageValues.Name = "pageValues";
   this.pageValues.Size = new System.Drawing.Size(409, 312);
   this.pageValues.Text = "Values";
   // 
   // listView1
   // 
   this.listView1.Columns.Add(this.columnHeader1);
   this.listView1.Columns.Add(this.columnHeader2);
   this.listView1.Columns.Add(this.columnHeader3);
   this.listView1.Columns.Add(this.columnHeader4);
   this.listView1.Items.Add(listViewItem1);
   this.listView1.Items.Add(listViewItem2);
   this.listView1.Items.Add(listViewItem3);
   this.listView1.Items.Add(listViewItem4);
   this.listView1.Location = new System.Drawing.Point(3, 3);
   this.listView1.Name = "listView1";
   this.listView1.Size = new System.Drawing.Size(408, 142);
   this.listView1.TabIndex = 0;
   this.listView1.View = System.Windows.Forms.View.Details;
   // 
   // columnHeader1
   // 
   this.columnHeader1.Text = "Location";
   this.columnHeader1.Width = 98;
   // 
   // columnHeader2
   // 
   this.columnHeader2.Text = "Type";
   this.columnHeader2.Width = 86;
   // 
   // columnHeader3
   // 
   this.columnHeader3.Text = "Value";
   this.columnHeader3.Width = 95;
   // 
   // columnHeader4
   // 
   this.columnHeader4.Text = "Discription";
   this.columnHeader4.Width = 124;
   // 
   // pageChart
   // 
   this.pageChart.BackColor = System.Drawing.Color.Transparent;
   this.pageChart.Controls.Add(this.adamLightDO_1);
   this.pageChart.Controls.Add(this.adamLightDO_0);
   this.pageChart.Controls.Add(this.adamLightDI_1);
   this.pageChart.Controls.Add(this.adamLightDI_0);
   this.pageChart.Controls.Add(this.btnDO_0);
   this.pageChart.Controls.Add(this.btnDO_1);
   this.pageChart.Controls.Add(this.btnDI1);
   this.pageChart.Controls.Add(this.btnDI0);
   this.pageChart.Location = new System.Drawing.Point(4, 28);
   this.pageChart.Name = "pageChart";
   this.pageChart.Size = new System.Drawing.Size(409, 312);
   this.pageChart.Text = "Chart";
   // 
   // adamLightDO_1
   // 
   this.adamLightDO_1.BackColor = System.Drawing.Color.Transparent;
   this.adamLightDO_1.Location = new System.Drawing.Point(277, 53);
   this.adamLightDO_1.Name = "adamLightDO_1";
   this.adamLightDO_1.Size = new System.Drawing.Size(63, 23);
   // 
   // adamLightDO_0
   // 
   this.adamLightDO_0.BackColor = System.Drawing.Color.Transparent;
   this.adamLightDO_0.Location = new System.Drawing.Point(277, 13);
   this.adamLightDO_0.Name = "adamLightDO_0";
   this.adamLightDO_0.Size = new System.Drawing.Size(63, 23);
   // 
   // adamLightDI_1
   // 
   this.adamLightDI_1.BackColor = System.Drawing.Color.Transparent;
   this.adamLightDI_1.Location = new System.Drawing.Point(87, 53);
   this.adamLightDI_1.Name = "adamLightDI_1";
   this.adamLightDI_1.Size = new System.Drawing.Size(63, 23);
   // 
   // adamLightDI_0
   // 
   this.adamLightDI_0.BackColor = System.Drawing.Color.Transparent;
   this.adamLightDI_0.Location = new System.Drawing.Point(87, 13);
   this.adamLightDI_0.Name = "adamLightDI_0";
   this.adamLightDI_0.Size = new System.Drawing.Size(63, 23);
   // 
   // btnDO_0
   // 
   this.btnDO_0.Location = new System.Drawing.Point(190, 13);
   this.btnDO_0.Name = "btnDO_0";
   this.btnDO_0.Size = new System.Drawing.Size(64, 23);
   this.btnDO_0.TabIndex = 0;
   this.btnDO_0.Text = "DO 0";
   this.btnDO_0.Click += new System.EventHandler(this.btnDO_0_Click);
   // 
   // btnDO_1
   // 
   this.btnDO_1.Location = new System.Drawing.Point(190, 53);
   this.btnDO_1.Name = "btnDO_1";
   this.btnDO_1.Size = new System.Drawing.Size(64, 23);
   this.btnDO_1.TabIndex = 0;
   this.btnDO_1.Text = "DO 1";
   this.btnDO_1.Click += new System.EventHandler(this.btnDO_1_Click);
   // 
   // btnDI1
   // 
   this.btnDI1.Enabled = false;
   this.btnDI1.Location = new System.Drawing.Point(6, 53);
   this.btnDI1.Name = "btnDI1";
   this.btnDI1.Size = new System.Drawing.Size(62, 23);
   this.btnDI1.TabIndex = 0;
   this.btnDI1.Text = "DI 1";
   // 
   // btnDI0
   // 
   this.btnDI0.Enabled = false;
   this.btnDI0.Location = new System.Drawing.Point(6, 13);
   this.btnDI0.Name = "btnDI0";
   this.btnDI0.Size = new System.Drawing.Size(62, 23);
   this.btnDI0.TabIndex = 0;
   this.btnDI0.Text = "DI 0";
   // 
   // pageDetection
   // 
   this.pageDetection.Controls.Add(this.adamLightDisconnection);
   this.pageDetection.Controls.Add(this.adamLight10);
   this.pageDetection.Controls.Add(this.adamLight7);
   this.pageDetection.Controls.Add(this.adamLight6);
   this.pageDetection.Controls.Add(this.adamLight9);
   this.pageDetection.Controls.Add(this.adamLight8);
   this.pageDetection.Controls.Add(this.adamLight5);
   this.pageDetection.Controls.Add(this.label17);
   this.pageDetection.Controls.Add(this.label16);
   this.pageDetection.Controls.Add(this.label15);
   this.pageDetection.Controls.Add(this.label18);
   this.pageDetection.Controls.Add(this.label14);
   this.pageDetection.Controls.Add(this.label13);
   this.pageDetection.Controls.Add(this.label12);
   this.pageDetection.Location = new System.Drawing.Point(4, 28);
   this.pageDetection.Name = "pageDetection";
   this.pageDetection.Size = new System.Drawing.Size(409, 312);
   this.pageDetection.Text = "Detection";
   // 
   // adamLightDisconnection
   // 
   this.adamLightDisconnection.Location = new System.Drawing.Point(10, 10);
   this.adamLightDisconnection.Name = "adamLightDisconnection";
   this.adamLightDisconnection.Size = new System.Drawing.Size(25, 22);
   // 
   // adamLight10
   // 
   this.adamLight10.Location = new System.Drawing.Point(206, 171);
   this.adamLight10.Name = "adamLight10";
   this.adamLight10.Size = new System.Drawing.Size(25, 22);
   // 
   // adamLight7
   // 
   this.adamLight7.Location = new System.Drawing.Point(9, 171);
   this.adamLight7.Name = "adamLight7";
   this.adamLight7.Size = new System.Drawing.Size(25, 22);
   // 
   // adamLight6
   // 
   this.adamLight6.Location = new System.Drawing.Point(9, 113);
   this.adamLight6.Name = "adamLight6";
   this.adamLight6.Size = new System.Drawing.Size(25, 22);
   // 
   // adamLight9
   // 
   this.adamLight9.Location = new System.Drawing.Point(206, 113);
   this.adamLight9.Name = "adamLight9";
   this.adamLight9.Size = new System.Drawing.Size(25, 22);
   // 
   // adamLight8
   // 
   this.adamLight8.Location = new System.Drawing.Point(206, 65);
   this.adamLight8.Name = "adamLight8";
   this.adamLight8.Size = new System.Drawing.Size(25, 22);
   // 
   // adamLight5
   // 
   this.adamLight5.Location = new System.Drawing.Point(10, 65);
   this.adamLight5.Name = "adamLight5";
   this.adamLight5.Size = new System.Drawing.Size(25, 22);
   // 
   // label17
   // 
   this.label17.Location = new System.Drawing.Point(237, 113);
   this.label17.Name = "label17";
   this.label17.Size = new System.Drawing.Size(152, 38);
   this.label17.Text = "Configuration error.";
   // 
   // label16
   // 
   this.label16.Location = new System.Drawing.Point(237, 65);
   this.label16.Name = "label16";
   this.label16.Size = new System.Drawing.Size(152, 38);
   this.label16.Text = "Bad PIN inputted.";
   // 
   // label15
   // 
   this.label15.Location = new System.Drawing.Point(237, 171);
   this.label15.Name = "label15";
   this.label15.Size = new System.Drawing.Size(152, 38);
   this.label15.Text = "Bad initialized";
   // 
   // label18
   // 
   this.label18.Location = new System.Drawing.Point(40, 9);
   this.label18.Name = "label18";
   this.label18.Size = new System.Drawing.Size(152, 38);
   this.label18.Text = "No Connection.";
   // 
   // label14
   // 
   this.label14.Location = new System.Drawing.Point(40, 171);
   this.label14.Name = "label14";
   this.label14.Size = new System.Drawing.Size(152, 38);
   this.label14.Text = "GSM network error.";
   // 
   // label13
   // 
   this.label13.Location = new System.Drawing.Point(40, 113);
   this.label13.Name = "label13";
   this.label13.Size = new System.Drawing.Size(152, 38);
   this.label13.Text = "Absense or ill-installed of SIM card";
   // 
   // label12
   // 
   this.label12.Location = new System.Drawing.Point(40, 65);
   this.label12.Name = "label12";
   this.label12.Size = new System.Drawing.Size(152, 38);
   this.label12.Text = "General internal error";
   // 
   // pageTrigger
   // 
   this.pageTrigger.Controls.Add(this.btn_four);
   this.pageTrigger.Controls.Add(this.btn_three);
   this.pageTrigger.Controls.Add(this.btn_two);
   this.pageTrigger.Controls.Add(this.btn_thirteen);
   this.pageTrigger.Controls.Add(this.btn_nine);
   this.pageTrigger.Controls.Add(this.btn_sixteen);
   this.pageTrigger.Controls.Add(this.btn_twel);
   this.pageTrigger.Controls.Add(this.btn_eight);
   this.pageTrigger.Controls.Add(this.btn_fifteen);
   this.pageTrigger.Controls.Add(this.btn_elev);
   this.pageTrigger.Controls.Add(this.btn_seven);
   this.pageTrigger.Controls.Add(this.btn_fourteen);
   this.pageTrigger.Controls.Add(this.btn_ten);
   this.pageTrigger.Controls.Add(this.btn_six);
   this.pageTrigger.Controls.Add(this.btn_five);
   this.pageTrigger.Controls.Add(this.btn_one);
   this.pageTrigger.Location = new System.Drawing.Point(4, 28);
   this.pageTrigger.Name = "pageTrigger";
   this.pageTrigger.Size = new System.Drawing.Size(409, 312);
   this.pageTrigger.Text = "Trigger";
   // 
   // btn_four
   // 
   this.btn_four.Location = new System.Drawing.Point(250, 13);
   this.btn_four.Name = "btn_four";
   this.btn_four.Size = new System.Drawing.Size(64, 40);
   this.btn_four.TabIndex = 0;
   this.btn_four.Text = "CH-4";
   this.btn_four.Click += new System.EventHandler(this.btn_four_Click);
   // 
   // btn_three
   // 
   this.btn_three.Location = new System.Drawing.Point(173, 13);
   this.btn_three.Name = "btn_three";
   this.btn_three.Size = new System.Drawing.Size(64, 40);
   this.btn_three.TabIndex = 0;
   this.btn_three.Text = "CH-3";
   this.btn_three.Click += new System.EventHandler(this.btn_three_Click);
   // 
   // btn_two
   // 
   this.btn_two.Location = new System.Drawing.Point(96, 13);
   this.btn_two.Name = "btn_two";
   this.btn_two.Size = new System.Drawing.Size(64, 40);
   this.btn_two.TabIndex = 0;
   this.btn_two.Text = "CH-2";
   this.btn_two.Click += new System.EventHandler(this.btn_two_Click);
   // 
   // btn_thirteen
   // 
   this.btn_thirteen.Location = new System.Drawing.Point(19, 184);
   this.btn_thirteen.Name = "btn_thirteen";
   this.btn_thirteen.Size = new System.Drawing.Size(64, 40);
   this.btn_thirteen.TabIndex = 0;
   this.btn_thirteen.Text = "CH-13";
   this.btn_thirteen.Click += new System.EventHandler(this.btn_thirteen_Click);
   // 
   // btn_nine
   // 
   this.btn_nine.Location = new System.Drawing.Point(19, 127);
   this.btn_nine.Name = "btn_nine";
   this.btn_nine.Size = new System.Drawing.Size(64, 40);
   this.btn_nine.TabIndex = 0;
   this.btn_nine.Text = "CH-9";
   this.btn_nine.Click += new System.EventHandler(this.btn_nine_Click);
   // 
   // btn_sixteen
   // 
   this.btn_sixteen.Location = new System.Drawing.Point(250, 184);
   this.btn_sixteen.Name = "btn_sixteen";
   this.btn_sixteen.Size = new System.Drawing.Size(64, 40);
   this.btn_sixteen.TabIndex = 0;
   this.btn_sixteen.Text = "CH-16";
   this.btn_sixteen.Click += new System.EventHandler(this.btn_sixteen_Click);
   // 
   // btn_twel
   // 
   this.btn_twel.Location = new System.Drawing.Point(250, 127);
   this.btn_twel.Name = "btn_twel";
   this.btn_twel.Size = new System.Drawing.Size(64, 40);
   this.btn_twel.TabIndex = 0;
   this.btn_twel.Text = "CH-12";
   this.btn_twel.Click += new System.EventHandler(this.btn_twel_Click);
   // 
   // btn_eight
   // 
   this.btn_eight.Location = new System.Drawing.Point(250, 70);
   this.btn_eight.Name = "btn_eight";
   this.btn_eight.Size = new System.Drawing.Size(64, 40);
   this.btn_eight.TabIndex = 0;
   this.btn_eight.Text = "CH-8";
   this.btn_eight.Click += new System.EventHandler(this.btn_eight_Click);
   // 
   // btn_fifteen
   // 
   this.btn_fifteen.Location = new System.Drawing.Point(173, 184);
   this.btn_fifteen.Name = "btn_fifteen";
   this.btn_fifteen.Size = new System.Drawing.Size(64, 40);
   this.btn_fifteen.TabIndex = 0;
   this.btn_fifteen.Text = "CH-15";
   this.btn_fifteen.Click += new System.EventHandler(this.btn_fifteen_Click);
   // 
   // btn_elev
   // 
   this.btn_elev.Location = new System.Drawing.Point(173, 127);
   this.btn_elev.Name = "btn_elev";
   this.btn_elev.Size = new System.Drawing.Size(64, 40);
   this.btn_elev.TabIndex = 0;
   this.btn_elev.Text = "CH-11";
   this.btn_elev.Click += new System.EventHandler(this.btn_elev_Click);
   // 
   // btn_seven
   // 
   this.btn_seven.Location = new System.Drawing.Point(173, 70);
   this.btn_seven.Name = "btn_seven";
   this.btn_seven.Size = new System.Drawing.Size(64, 40);
   this.btn_seven.TabIndex = 0;
   this.btn_seven.Text = "CH-7";
   this.btn_seven.Click += new System.EventHandler(this.btn_seven_Click);
   // 
   // btn_fourteen
   // 
   this.btn_fourteen.Location = new System.Drawing.Point(96, 184);
   this.btn_fourteen.Name = "btn_fourteen";
   this.btn_fourteen.Size = new System.Drawing.Size(64, 40);
   this.btn_fourteen.TabIndex = 0;
   this.btn_fourteen.Text = "CH-14";
   this.btn_fourteen.Click += new System.EventHandler(this.btn_fourteen_Click);
   // 
   // btn_ten
   // 
   this.btn_ten.Location = new System.Drawing.Point(96, 127);
   this.btn_ten.Name = "btn_ten";
   this.btn_ten.Size = new System.Drawing.Size(64, 40);
   this.btn_ten.TabIndex = 0;
   this.btn_ten.Text = "CH-10";
   this.btn_ten.Click += new System.EventHandler(this.btn_ten_Click);
   // 
   // btn_six
   // 
   this.btn_six.Location = new System.Drawing.Point(96, 70);
   this.btn_six.Name = "btn_six";
   this.btn_six.Size = new System.Drawing.Size(64, 40);
   this.btn_six.TabIndex = 0;
   this.btn_six.Text = "CH-6";
   this.btn_six.Click += new System.EventHandler(this.btn_six_Click);
   // 
   // btn_five
   // 
   this.btn_five.Location = new System.Drawing.Point(19, 70);
   this.btn_five.Name = "btn_five";
   this.btn_five.Size = new System.Drawing.Size(64, 40);
   this.btn_five.TabIndex = 0;
   this.btn_five.Text = "CH-5";
   this.btn_five.Click += new System.EventHandler(this.btn_five_Click);
   // 
   // btn_one
   // 
   this.btn_one.Location = new System.Drawing.Point(19, 13);
   this.btn_one.Name = "btn_one";
   this.btn_one.Size = new System.Drawing.Size(64, 40);
   this.btn_one.TabIndex = 0;
   this.btn_one.Text = "CH-1";
   this.btn_one.Click += new System.EventHandler(this.btn_one_Click);
   // 
   // FormAdam4586Modbus
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
   this.AutoScroll = true;
   this.ClientSize = new System.Drawing.Size(677, 390);
   this.Controls.Add(this.tabControl1);
   this.Controls.Add(this.tabFaces);
   this.Name = "FormAdam4586Modbus";
   this.Text = "FormAdam4586Modbus";
   this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAdam4586Modbus_Closing);
   this.Load += new System.EventHandler(this.FormAdam4586Modbus_Load);
   this.tabControl1.ResumeLayout(false);
   this.tabPage2.ResumeLayout(false);
   this.tabFaces.ResumeLayout(false);
   this.pageValues.ResumeLayout(false);
   this.pageChart.ResumeLayout(false);
   this.pageDetection.ResumeLayout(false);
   this.pageTrigger.ResumeLayout(false);
   this.ResumeLayout(false);
  }

  #region "对灯光的操作"
  /// <summary>
  /// Every light on the Chart and Detection pages changes state through this method.
  /// </summary>
  private void SetLightOn(PictureBox box,bool bOn)
  {
   if (bOn)
    {
     box.BackColor = ColorOn;
    }
   else
   {
     box.BackColor = ColorOff;
   }
  }
  #endregion


  #region "COM口和固件寄存器配置"
  /// <summary>
  /// Read once by OpenCom in the Load handler, so changing it afterwards does not reopen the port.
  /// </summary>
  public int PORT
  {
   get
   {
    return adam4586.m_Port;
   }
   set
   {
    adam4586.m_Port = value;
   }
  }
  /// <summary>
  /// Every request converts this with Convert.ToByte, which throws OverflowException for values
  /// outside 0 to 255.
  /// </summary>
  public int ADDRESS
  {
   get
   {
    return adam4586.m_Address;
   }
   set
   {
    adam4586.m_Address = value;
   }
  }
  public int BAUDRATE
  {
   get
   {
    return adam4586.m_Baudrate;
   }
   set
   {
    adam4586.baudrate = value;
   }
  }

  public int PARITY
  {
   get
   {
    return adam4586.m_Parity;
   }
   set
   {
    adam4586.m_Parity = value;
   }
  }
  public int DATABITS
  {
   get
   {
    return adam4586.m_Databits;
   }
   set
   {
    adam4586.m_Databits = value;
   }
  }
  public int STOPBITS
  {
   get
   {
    return adam4586.m_Stopbits;
   }
   set
   {
    adam4586.m_Stopbits = value;
   }
  }
  public int TIMEOUT
  {
   get
   {
    return adam4586.m_Timeout;
   }
   set
   {
    adam4586.m_Timeout = value;
   }
  }
  #endregion

  #region "扫描相关"
  /// <summary>
  /// Milliseconds passed to Thread.Sleep at the top of each worker-loop pass, so it sets both the
  /// polling rate and the delay before the first poll.
  /// </summary>
  public int SCANINTERVAL
  {
   get
   {
    return adam4586.m_Scaninterval;
   }
   set
   {
    adam4586.m_Scaninterval = value;
   }
  }

  #region "树节点"
  private TreeNode m_tNode;
  public TreeNode SELTREENODE
  {
   get
   {
    return m_tNode;
   }
   set
   {
    m_tNode = value;
   }
  }
  #endregion
  #endregion


  #region "Form_Load"
  private void FormAdam4586Modbus_Load(object sender, System.EventArgs e)
  {
    // The port must be open before getVersion and the worker thread send their first requests.
    adam4586.OpenCom(PORT);

    //界面加载赋初值
    UpdateConfiguration();

    //读固件版本
    getVersion();

    // 启动扫描线程
    threadCommunication = new Thread(new ThreadStart(getInfo));
    threadCommunication.Start();
  }

  private void UpdateConfiguration()
  {
   // Shows the same address in decimal and in lowercase hex; for example, 26 shows as "26" and
   // "1a".
   txt_addr_dec.Text = Convert.ToString(ADDRESS, 10);
   txt_addr_hex.Text = Convert.ToString(ADDRESS, 16);
   txt_baudrate.Text = this.BAUDRATE.ToString();
  }
  #endregion
  #region "线程的运行"

  /// <summary>
  /// Starts true and bNeedDetection starts false, which matches the Values tab being selected when
  /// the form opens; tabFaces_SelectedIndexChanged changes both later.
  /// </summary>
  private bool bNeedFreshDIDOValues = true;

  /// <summary>
  /// Runs on threadCommunication and never returns. Each pass sleeps first and then reads the flags
  /// fresh, so a tab change takes effect on the next pass.
  /// </summary>
  private void getInfo()
  {
   while(true)
   {
    Thread.Sleep(this.SCANINTERVAL);
    // 更新开关量
    if(bNeedFreshDIDOValues)
     {
      getDOStatus();
      getDIStatus();
    }
    // 更新报警情况
    if(bNeedDetection)
    {
     getDetection();
    }
   }
  }

  //读固件版本
  private void getVersion()
  {
   byte[] recvbuffer = new byte[50];

   // Function 0x04 reads one input register at 212; the reply is parsed only if at least one byte
   // came back and AnalyseModbus accepts it. Otherwise the Firmware box stays empty.
   int recvLength = adam4586.ReadVersion(Convert.ToByte(ADDRESS), 0x04,212, 1, ref recvbuffer);

   if(recvLength > 0)
   {
    if(adam4586.AnalyseModbus(recvLength,recvbuffer))
    {
     // Bytes 3 and 4 are the two data bytes of the register reply, and each prints as two hex
     // digits. For example, 0x1A and 0x2B give "1A.2B".
     txt_ver.Text = string.Format("{0:x2}",recvbuffer[3]).ToUpper() + "." +string.Format("{0:x2}",recvbuffer[4]).ToUpper();
    }
   }

  }

  private void getDetection()
  {
   byte[] recvbuffer = new byte[50];

   // The request runs on the worker thread before Invoke; only the handling of its result moves to
   // the UI thread.
   int recvLength = adam4586.Detection(Convert.ToByte(ADDRESS), 7, ref recvbuffer);

   // This runs on the worker thread, so the lights change through Invoke, as in getDOStatus.
   this.Invoke(new MethodInvoker(delegate
   {
    if(recvLength > 0)
    {
     // The six lights turn green when their Report entry is anything other than 1 and grey when it
     // is 1. If the reply is rejected, they keep their last colours.
     if(adam4586.AnalyseModbus(recvLength,recvbuffer))
     {
      adamLight5.Visible = true;
      adamLight6.Visible = true;
      adamLight7.Visible = true;
      adamLight8.Visible = true;
      adamLight9.Visible = true;
      adamLight10.Visible = true;

      SetLightOn(adamLight5 , !(adam4586.Report[0] == 1));
      SetLightOn(adamLight6 , !(adam4586.Report[1] == 1));
      SetLightOn(adamLight7 , !(adam4586.Report[2] == 1));
      SetLightOn(adamLight8 , !(adam4586.Report[3] == 1));
      SetLightOn(adamLight9 , !(adam4586.Report[4] == 1));
      SetLightOn(adamLight10 , !(adam4586.Report[5] == 1));

     }

     // Any non-empty reply counts as a connection, even one AnalyseModbus rejects, so the No
     // Connection light goes grey in both cases.
     SetLightOn(adamLightDisconnection , false);
    }
    else
    {
     // With no reply, only the No Connection light stays visible, shown green, and the six fault
     // lights are hidden until a later reply makes them visible again.
     SetLightOn(adamLightDisconnection , true);
     adamLight5.Visible = false;
     adamLight6.Visible = false;
     adamLight7.Visible = false;
     adamLight8.Visible = false;
     adamLight9.Visible = false;
     adamLight10.Visible = false;
    }
   }));
  }
  #region "输出DO的状态"
  private void getDOStatus()
  {
   // On failure, both DO rows show asterisks and their lights are hidden. On success, the rows and
   // lights are refilled from adam4586.DOStatus, each step marshalled to the UI thread.
   if(ReadModbusDO() == false)
   {
    listView1.Invoke(new EventHandler(ListViewInvalidValue),new object[] {adamLightDO_0,System.EventArgs.Empty});
    listView1.Invoke(new EventHandler(ListViewInvalidValue),new object[] {adamLightDO_1,System.EventArgs.Empty});

    adamLightDO_0.Invoke(new EventHandler(HideAdamLight),new object[] {adamLightDO_0,System.EventArgs.Empty});
    adamLightDO_1.Invoke(new EventHandler(HideAdamLight),new object[] {adamLightDO_1,System.EventArgs.Empty});

   }
   else
   {
    listView1.Invoke(new EventHandler(updateListView),new object[] {adamLightDO_0,System.EventArgs.Empty});
    listView1.Invoke(new EventHandler(updateListView),new object[] {adamLightDO_1,System.EventArgs.Empty});

    adamLightDO_0.Invoke(new EventHandler(updateAdamLight),new object[] {adamLightDO_0,System.EventArgs.Empty});
    adamLightDO_1.Invoke(new EventHandler(updateAdamLight),new object[] {adamLightDO_1,System.EventArgs.Empty});
   }
  }
  #endregion
  

  #region "输入DI的状态"
  private void getDIStatus()
  {
   if(ReadModbusDI() == false)
   {
    listView1.Invoke(new EventHandler(ListViewInvalidValue),new object[] {adamLightDI_0,System.EventArgs.Empty});
    listView1.Invoke(new EventHandler(ListViewInvalidValue),new object[] {adamLightDI_1,System.EventArgs.Empty});


    // Invoke on any control of this form runs the handler on the UI thread, so the DO lights serve
    // here only as the way onto that thread; the DI light passed as sender is the one that gets
    // hidden.
    adamLightDO_0.Invoke(new EventHandler(HideAdamLight),new object[] {adamLightDI_0,System.EventArgs.Empty});
    adamLightDO_1.Invoke(new EventHandler(HideAdamLight),new object[] {adamLightDI_1,System.EventArgs.Empty});
   }
   else
   {
    listView1.Invoke(new EventHandler(updateListView),new object[] {adamLightDI_0,System.EventArgs.Empty});
    listView1.Invoke(new EventHandler(updateListView),new object[] {adamLightDI_1,System.EventArgs.Empty});

    adamLightDI_0.Invoke(new EventHandler(updateAdamLight),new object[] {adamLightDI_0,System.EventArgs.Empty});
    adamLightDI_1.Invoke(new EventHandler(updateAdamLight),new object[] {adamLightDI_1,System.EventArgs.Empty});
   }
  }

  #endregion

  //隐藏灯泡
  private void HideAdamLight(Object sender,EventArgs e)
  {
   PictureBox tmpBox = (PictureBox)sender;
   tmpBox.Visible = false;
  }

  
  private void ListViewInvalidValue(Object sender,EventArgs e)
  {
   PictureBox tmpBox = (PictureBox)sender;
   // Picks the list row from the light's Name: DO_0 is row 0, DO_1 row 1, DI_0 row 2 and DI_1 row
   // 3. Any other name changes nothing. These indexes need the four rows added in
   // InitializeComponent.
   switch(tmpBox.Name)
   {
    case "adamLightDO_0":
     listView1.Items[0].SubItems[2].Text = "******";
     break;
    case "adamLightDO_1":
     listView1.Items[1].SubItems[2].Text = "******";
     break;
    case "adamLightDI_0":
     listView1.Items[2].SubItems[2].Text = "******";
     break;
    case "adamLightDI_1":
     listView1.Items[3].SubItems[2].Text = "******";
     break;
    default:
     break;
   }
  }
  private void updateListView(Object sender,EventArgs e)
  {
   PictureBox tmpBox = (PictureBox)sender;
   // Showing the light here undoes HideAdamLight after a failed poll, even before updateAdamLight
   // sets its colour.
   tmpBox.Visible = true;
   switch(tmpBox.Name)
   {
    case "adamLightDO_0":   
     // The Location column uses Modbus reference numbering, in which 0xxxx numbers are coils and
     // 1xxxx numbers are discrete inputs. Coil 0 is shown as 00001 and input 0 as 10001.
     listView1.Items[0].SubItems[0].Text = "00001";
     listView1.Items[0].SubItems[1].Text = "Bit";
     listView1.Items[0].SubItems[2].Text = adam4586.DOStatus[0].ToString();
     listView1.Items[0].SubItems[3].Text = "DO-0";
     break;
    case "adamLightDO_1": 
     listView1.Items[1].SubItems[0].Text = "00002";
     listView1.Items[1].SubItems[1].Text = "Bit";
     listView1.Items[1].SubItems[2].Text = adam4586.DOStatus[1].ToString();
     listView1.Items[1].SubItems[3].Text = "DO-1";
     break;
    case "adamLightDI_0":
     listView1.Items[2].SubItems[0].Text = "10001";
     listView1.Items[2].SubItems[1].Text = "Bit";
     listView1.Items[2].SubItems[2].Text = adam4586.DIStatus[0].ToString();
     listView1.Items[2].SubItems[3].Text = "DI-0";
     break;
    case "adamLightDI_1":
     listView1.Items[3].SubItems[0].Text = "10002";
     listView1.Items[3].SubItems[1].Text = "Bit";
     listView1.Items[3].SubItems[2].Text = adam4586.DIStatus[1].ToString();
     listView1.Items[3].SubItems[3].Text = "DI-1";
     break;
    default:
     break;
   }
  }
  //更新灯泡的状态
  private void updateAdamLight(Object sender,EventArgs e)
  {
   PictureBox tmpBox = (PictureBox)sender;
   tmpBox.Visible = true;
   switch(tmpBox.Name)
   {
    case "adamLightDO_0":
     // A status value of 1 turns the light green; any other value turns it grey.
     SetLightOn(tmpBox , adam4586.DOStatus[0] == 1);
     break;
    case "adamLightDO_1":
     SetLightOn(tmpBox , adam4586.DOStatus[1] == 1);
     break;
    case "adamLightDI_0":
     SetLightOn(tmpBox , adam4586.DIStatus[0] == 1);
     break;
    case "adamLightDI_1":
     SetLightOn(tmpBox , adam4586.DIStatus[1] == 1);
     break;
    default:
     break;
   }
  }
  //读DO
  private bool ReadModbusDO()
  {
   byte[] recvbuffer = new byte[50];
   bool ret = false;
   // Function 0x01 reads two coils starting at coil 0. The method returns true only for a
   // non-empty reply that AnalyseModbus accepts; getDOStatus then reads the values from
   // adam4586.DOStatus.
   int recvLength = adam4586.ReadModbus(Convert.ToByte(ADDRESS), 0x01, 0,2, ref recvbuffer);

   if(recvLength > 0)
   {
    return adam4586.AnalyseModbus(recvLength,recvbuffer);
   }
   return ret;
  }
  
  //读DI
  private bool ReadModbusDI()
  {
   byte[] recvbuffer = new byte[50];
   bool ret = false;
   // Function 0x02 reads two discrete inputs starting at input 0, using the same success rule as
   // ReadModbusDO.
   int recvLength = adam4586.ReadModbus(Convert.ToByte(ADDRESS), 0x02, 0,2, ref recvbuffer);

   if(recvLength > 0)
   {
    return adam4586.AnalyseModbus(recvLength,recvbuffer);
   }
   return ret;
  }

  #endregion    
  
  #region "按钮的响应"
  //按钮DO0
  private void btnDO_0_Click(object sender, System.EventArgs e)
  {
   byte[] recvbuffer = new byte[50];
   
   // The value for the single-coil write (function 0x05) is 0xFF00 when GetDOValue(0) returns true
   // and 0x0000 otherwise. In the Modbus standard, these two values are the only valid ones for
   // this function and mean on and off.
   ushort value = 0x0000;
   if(adam4586.GetDOValue(0))
   {
    value = 0xFF00;
   }

   int recvLength = adam4586.WriteSingleCoil(Convert.ToByte(ADDRESS), 0x05, 0, value, ref recvbuffer);

   if(recvLength > 0)
   {
    if(adam4586.AnalyseModbus(recvLength,recvbuffer))
    {
     // After an accepted reply, the light shows the opposite of what GetDOValue(0) now returns. An
     // empty reply gives neither a light change nor a message.
     SetLightOn(adamLightDO_0 , adam4586.GetDOValue(0) == false);
    }
    else
    {
     MessageBox.Show("失败！");
    }
   }

  }

  //按钮DO1
  private void btnDO_1_Click(object sender, System.EventArgs e)
  {
   byte[] recvbuffer = new byte[50];
   
   ushort value = 0x0000;
   if(adam4586.GetDOValue(1))
   {
    value = 0xFF00;
   }

   // Uses the same value rule and write as btnDO_0_Click, applied to coil 1.
   int recvLength = adam4586.WriteSingleCoil(Convert.ToByte(ADDRESS), 0x05, 1, value, ref recvbuffer);
   
   
   if(recvLength > 0)
   {
    if(adam4586.AnalyseModbus(recvLength,recvbuffer))
    {
     SetLightOn(adamLightDO_1 , adam4586.GetDOValue(1) == false);
    }
    else
    {
     MessageBox.Show("失败！");
    }
   }
  }
  #region "触发短信"
  private void triggerSms(byte code)
  {
   byte[] recvbuffer = new byte[50];

   // Function 0x06 writes the channel code to register 0. Codes 0 to 15 come from the CH-1 to
   // CH-16 buttons, each button passing its channel number minus one.
   int recvLength = adam4586.TriggerSMS(Convert.ToByte(ADDRESS), 0x06,0,1,code, ref recvbuffer);
   
   
   if(recvLength > 0)
   {
    if(adam4586.AnalyseModbus(recvLength,recvbuffer))
    {
     // A write-single-register reply echoes the value in bytes 4 and 5, so byte 5 holds the low
     // byte of the code. For CH-4, code 3 echoes back as 3 and the message shows "4 channel has
     // been triggered!".
     MessageBox.Show(string.Format("{0}",recvbuffer[5] + 1) + " channel has been triggered!");
    }
   }
  }
  
  // CH- 1

  private void btn_one_Click(object sender, System.EventArgs e)
  {
   triggerSms(0);
  }
 
  // CH- 2
  private void btn_two_Click(object sender, System.EventArgs e)
  {
   triggerSms(1);
  }
  
  // CH- 3
  private void btn_three_Click(object sender, System.EventArgs e)
  {
   triggerSms(2);
  }
  
  //CH- 4
  private void btn_four_Click(object sender, System.EventArgs e)
  {
   triggerSms(3);
  }
  
  //CH -5
  private void btn_five_Click(object sender, System.EventArgs e)
  {
   triggerSms(4);
  }
  
  //CH -6
  private void btn_six_Click(object sender, System.EventArgs e)
  {
   triggerSms(5);
  }
  
  //CH - 7
  private void btn_seven_Click(object sender, System.EventArgs e)
  {
   triggerSms(6);
  }
  
  //CH - 8
  private void btn_eight_Click(object sender, System.EventArgs e)
  {
   triggerSms(7);
  }
  
  //CH -9
  private void btn_nine_Click(object sender, System.EventArgs e)
  {
   triggerSms(8);
  }
  
  // CH -10
  private void btn_ten_Click(object sender, System.EventArgs e)
  {
   triggerSms(9);
  }
  
  // CH -11
  private void btn_elev_Click(object sender, System.EventArgs e)
  {
   triggerSms(10);
  }
  
  //CH -12
  private void btn_twel_Click(object sender, System.EventArgs e)
  {
   triggerSms(11);
  }
  
  //CH-13
  private void btn_thirteen_Click(object sender, System.EventArgs e)
  {
   triggerSms(12);
  }
  
  //CH-14
  private void btn_fourteen_Click(object sender, System.EventArgs e)
  {
   triggerSms(13);
  }
  
 // CH-15
  private void btn_fifteen_Click(object sender, System.EventArgs e)
  {
   triggerSms(14);
  }
  
  //CH -16
  private void btn_sixteen_Click(object sender, System.EventArgs e)
  {
   triggerSms(15);
  }
  #endregion
  #endregion
  
  #region "Tab页面的刷新控制"
  private void pageValues_Enter(object sender, System.EventArgs e)
  {
   bNeedFreshDIDOValues = true;
  }

  private void pageValues_Leave(object sender, System.EventArgs e)
  {
   bNeedFreshDIDOValues = false;
  }

  private void pageChart_Enter(object sender, System.EventArgs e)
  {
   bNeedFreshDIDOValues = true;
  }

  private void pageChart_Leave(object sender, System.EventArgs e)
  {
   bNeedFreshDIDOValues = false;
  }

  private void pageDetection_Enter(object sender, System.EventArgs e)
  {
   bNeedDetection = true;
  }

  private void pageDetection_Leave(object sender, System.EventArgs e)
  {
   bNeedDetection = false;
  }
  #endregion

  #region "关闭和释放空间"
  

  private void FormAdam4586Modbus_Closing(object sender, System.ComponentModel.CancelEventArgs e)
  {
   // The worker is stopped before the port closes, so it cannot send another request on a closed
   // port.
   threadCommunication.Abort();
   adam4586.CloseCom();
  }


  #endregion

  private Thread threadCommunication;
  private bool bNeedDetection = false;
  private void tabFaces_SelectedIndexChanged(object sender, System.EventArgs e)
  {
   // Values (0) and Chart (1) both show the coils and inputs, so they share one case; Trigger (3)
   // stops all polling.
   switch(tabFaces.SelectedIndex)
   {
    //values
    case 0:
    case 1:
     this.bNeedFreshDIDOValues = true;
     this.bNeedDetection = false;
     break;
    case 2:     //Detection
     this.bNeedFreshDIDOValues = false;
     this.bNeedDetection = true;
     break;
    case 3:     //Trigger
     this.bNeedFreshDIDOValues = false;
     this.bNeedDetection = false;
     break;  
    default:
     break;
   }
  }
 }
}

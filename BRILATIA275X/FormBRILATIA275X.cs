/*
 * Runs a full-screen Windows Forms panel that opens a master device, restarts a ring on it, then
 * opens a slave device and shows that device's digital inputs and outputs as a 4 by 8 grid of LED
 * pictures. Load maps the 32 PictureBoxes into LedArray by port row and bit column. It gives input
 * ports the first rows and output ports the rows after them, then starts DiTimer. Each timer tick
 * and each output click first checks the ring's communication status, and any value other than
 * SYNC_STA shows an error and stops polling. Closing stops the timer and closes each device whose
 * m_bDeviceInit flag is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using AdvRefFunc;

namespace BRILATIA275X
{
	public class FormBRILATIA275X : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Used by index: 0 is input off, 1 is input on, 2 is output off and 3 is output on, as set
		/// by the tick and click handlers.
		/// </summary>
		private System.Windows.Forms.ImageList LedList;
		private System.Windows.Forms.PictureBox DIOLed00;
		private System.Windows.Forms.PictureBox DIOLed01;
		private System.Windows.Forms.PictureBox DIOLed02;
		private System.Windows.Forms.PictureBox DIOLed05;
		private System.Windows.Forms.PictureBox DIOLed04;
		private System.Windows.Forms.PictureBox DIOLed03;
		private System.Windows.Forms.PictureBox DIOLed07;
		private System.Windows.Forms.PictureBox DIOLed06;
		private System.Windows.Forms.PictureBox DIOLed17;
		private System.Windows.Forms.PictureBox DIOLed16;
		private System.Windows.Forms.PictureBox DIOLed15;
		private System.Windows.Forms.PictureBox DIOLed14;
		private System.Windows.Forms.PictureBox DIOLed13;
		private System.Windows.Forms.PictureBox DIOLed12;
		private System.Windows.Forms.PictureBox DIOLed11;
		private System.Windows.Forms.PictureBox DIOLed10;
		private System.Windows.Forms.PictureBox DIOLed27;
		private System.Windows.Forms.PictureBox DIOLed26;
		private System.Windows.Forms.PictureBox DIOLed25;
		private System.Windows.Forms.PictureBox DIOLed24;
		private System.Windows.Forms.PictureBox DIOLed23;
		private System.Windows.Forms.PictureBox DIOLed22;
		private System.Windows.Forms.PictureBox DIOLed21;
		private System.Windows.Forms.PictureBox DIOLed20;
		private System.Windows.Forms.PictureBox DIOLed30;
		private System.Windows.Forms.PictureBox DIOLed37;
		private System.Windows.Forms.PictureBox DIOLed36;
		private System.Windows.Forms.PictureBox DIOLed35;
		private System.Windows.Forms.PictureBox DIOLed34;
		private System.Windows.Forms.PictureBox DIOLed33;
		private System.Windows.Forms.PictureBox DIOLed32;
		private System.Windows.Forms.PictureBox DIOLed31;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label labDeviceNum;
		private System.Windows.Forms.Timer DiTimer;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private AdvRefFunc.CDeviceObject CMasDeviceObject;
		private AdvRefFunc.CDeviceObject CmyDeviceObject;
		private uint MasDeviceNumber;
		private ushort RingNumber;
        private uint DeviceNumber;
        private uint DoChanCount;
		private uint DiChanCount;
		/// <summary>
		/// Port counts are channel counts divided by 8 with integer division, so a partial port is
		/// dropped: 12 channels give 1 port.
		/// </summary>
		private uint DoPortCount;
		private uint DiPortCount;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.StatusBar CommStatusBar;
		/// <summary>
		/// Row is the port and column is the bit, so [1, 5] holds DIOLed15; the elements are stored
		/// as object, so each use casts back to PictureBox.
		/// </summary>
		private object[,] LedArray;

		[STAThread]
		static void Main() 
		{
			// Blocks on the message loop until the form closes.
			Application.Run(new FormBRILATIA275X());
		}
		public FormBRILATIA275X()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LedArray = new object[4, 8];
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBRILATIA275X));
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.LedList = new System.Windows.Forms.ImageList();
			this.DIOLed00 = new System.Windows.Forms.PictureBox();
			this.DIOLed01 = new System.Windows.Forms.PictureBox();
			this.DIOLed02 = new System.Windows.Forms.PictureBox();
			this.DIOLed05 = new System.Windows.Forms.PictureBox();
			this.DIOLed04 = new System.Windows.Forms.PictureBox();
			this.DIOLed03 = new System.Windows.Forms.PictureBox();
			this.DIOLed07 = new System.Windows.Forms.PictureBox();
			this.DIOLed06 = new System.Windows.Forms.PictureBox();
			this.DIOLed17 = new System.Windows.Forms.PictureBox();
			this.DIOLed16 = new System.Windows.Forms.PictureBox();
			this.DIOLed15 = new System.Windows.Forms.PictureBox();
			this.DIOLed14 = new System.Windows.Forms.PictureBox();
			this.DIOLed13 = new System.Windows.Forms.PictureBox();
			this.DIOLed12 = new System.Windows.Forms.PictureBox();
			this.DIOLed11 = new System.Windows.Forms.PictureBox();
			this.DIOLed10 = new System.Windows.Forms.PictureBox();
			this.DIOLed27 = new System.Windows.Forms.PictureBox();
			this.DIOLed26 = new System.Windows.Forms.PictureBox();
			this.DIOLed25 = new System.Windows.Forms.PictureBox();
			this.DIOLed24 = new System.Windows.Forms.PictureBox();
			this.DIOLed23 = new System.Windows.Forms.PictureBox();
			this.DIOLed22 = new System.Windows.Forms.PictureBox();
			this.DIOLed21 = new System.Windows.Forms.PictureBox();
			this.DIOLed20 = new System.Windows.Forms.PictureBox();
			this.DIOLed30 = new System.Windows.Forms.PictureBox();
			this.DIOLed37 = new System.Windows.Forms.PictureBox();
			this.DIOLed36 = new System.Windows.Forms.PictureBox();
			this.DIOLed35 = new System.Windows.Forms.PictureBox();
			this.DIOLed34 = new System.Windows.Forms.PictureBox();
			this.DIOLed33 = new System.Windows.Forms.PictureBox();
			this.DIOLed32 = new System.Windows.Forms.PictureBox();
			this.DIOLed31 = new System.Windows.Forms.PictureBox();
			this.labDeviceNum = new System.Windows.Forms.Label();
			this.DiTimer = new System.Windows.Forms.Timer();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.CommStatusBar = new System.Windows.Forms.StatusBar();
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(24, 56);
			this.button1.Size = new System.Drawing.Size(48, 32);
			this.button1.Text = "0";
			// 
			// button2
			// 
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(24, 104);
			this.button2.Size = new System.Drawing.Size(48, 32);
			this.button2.Text = "1";
			// 
			// button3
			// 
			this.button3.Enabled = false;
			this.button3.Location = new System.Drawing.Point(24, 200);
			this.button3.Size = new System.Drawing.Size(48, 32);
			this.button3.Text = "3";
			// 
			// button4
			// 
			this.button4.Enabled = false;
			this.button4.Location = new System.Drawing.Point(24, 152);
			this.button4.Size = new System.Drawing.Size(48, 32);
			this.button4.Text = "2";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.Text = "Port NO:";
			// 
			// LedList
			// 
			this.LedList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.LedList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.LedList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.LedList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.LedList.ImageSize = new System.Drawing.Size(32, 32);
			// 
			// DIOLed00
			// 
			this.DIOLed00.Location = new System.Drawing.Point(88, 56);
			this.DIOLed00.Size = new System.Drawing.Size(28, 28);
			this.DIOLed00.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed01
			// 
			this.DIOLed01.Location = new System.Drawing.Point(124, 56);
			this.DIOLed01.Size = new System.Drawing.Size(28, 28);
			this.DIOLed01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed02
			// 
			this.DIOLed02.Location = new System.Drawing.Point(160, 56);
			this.DIOLed02.Size = new System.Drawing.Size(28, 28);
			this.DIOLed02.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed05
			// 
			this.DIOLed05.Location = new System.Drawing.Point(268, 56);
			this.DIOLed05.Size = new System.Drawing.Size(28, 28);
			this.DIOLed05.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed04
			// 
			this.DIOLed04.Location = new System.Drawing.Point(232, 56);
			this.DIOLed04.Size = new System.Drawing.Size(28, 28);
			this.DIOLed04.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed03
			// 
			this.DIOLed03.Location = new System.Drawing.Point(196, 56);
			this.DIOLed03.Size = new System.Drawing.Size(28, 28);
			this.DIOLed03.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed07
			// 
			this.DIOLed07.Location = new System.Drawing.Point(340, 56);
			this.DIOLed07.Size = new System.Drawing.Size(28, 28);
			this.DIOLed07.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed06
			// 
			this.DIOLed06.Location = new System.Drawing.Point(304, 56);
			this.DIOLed06.Size = new System.Drawing.Size(28, 28);
			this.DIOLed06.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed17
			// 
			this.DIOLed17.Location = new System.Drawing.Point(340, 104);
			this.DIOLed17.Size = new System.Drawing.Size(28, 28);
			this.DIOLed17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed16
			// 
			this.DIOLed16.Location = new System.Drawing.Point(304, 104);
			this.DIOLed16.Size = new System.Drawing.Size(28, 28);
			this.DIOLed16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed15
			// 
			this.DIOLed15.Location = new System.Drawing.Point(268, 104);
			this.DIOLed15.Size = new System.Drawing.Size(28, 28);
			this.DIOLed15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed14
			// 
			this.DIOLed14.Location = new System.Drawing.Point(232, 104);
			this.DIOLed14.Size = new System.Drawing.Size(28, 28);
			this.DIOLed14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed13
			// 
			this.DIOLed13.Location = new System.Drawing.Point(196, 104);
			this.DIOLed13.Size = new System.Drawing.Size(28, 28);
			this.DIOLed13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed12
			// 
			this.DIOLed12.Location = new System.Drawing.Point(160, 104);
			this.DIOLed12.Size = new System.Drawing.Size(28, 28);
			this.DIOLed12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed11
			// 
			this.DIOLed11.Location = new System.Drawing.Point(124, 104);
			this.DIOLed11.Size = new System.Drawing.Size(28, 28);
			this.DIOLed11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed10
			// 
			this.DIOLed10.Location = new System.Drawing.Point(88, 104);
			this.DIOLed10.Size = new System.Drawing.Size(28, 28);
			this.DIOLed10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed27
			// 
			this.DIOLed27.Location = new System.Drawing.Point(340, 152);
			this.DIOLed27.Size = new System.Drawing.Size(28, 28);
			this.DIOLed27.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed26
			// 
			this.DIOLed26.Location = new System.Drawing.Point(304, 152);
			this.DIOLed26.Size = new System.Drawing.Size(28, 28);
			this.DIOLed26.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed25
			// 
			this.DIOLed25.Location = new System.Drawing.Point(268, 152);
			this.DIOLed25.Size = new System.Drawing.Size(28, 28);
			this.DIOLed25.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed24
			// 
			this.DIOLed24.Location = new System.Drawing.Point(232, 152);
			this.DIOLed24.Size = new System.Drawing.Size(28, 28);
			this.DIOLed24.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed23
			// 
			this.DIOLed23.Location = new System.Drawing.Point(196, 152);
			this.DIOLed23.Size = new System.Drawing.Size(28, 28);
			this.DIOLed23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed22
			// 
			this.DIOLed22.Location = new System.Drawing.Point(160, 152);
			this.DIOLed22.Size = new System.Drawing.Size(28, 28);
			this.DIOLed22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed21
			// 
			this.DIOLed21.Location = new System.Drawing.Point(124, 152);
			this.DIOLed21.Size = new System.Drawing.Size(28, 28);
			this.DIOLed21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed20
			// 
			this.DIOLed20.Location = new System.Drawing.Point(88, 152);
			this.DIOLed20.Size = new System.Drawing.Size(28, 28);
			this.DIOLed20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed30
			// 
			this.DIOLed30.Location = new System.Drawing.Point(88, 200);
			this.DIOLed30.Size = new System.Drawing.Size(28, 28);
			this.DIOLed30.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed37
			// 
			this.DIOLed37.Location = new System.Drawing.Point(340, 200);
			this.DIOLed37.Size = new System.Drawing.Size(28, 28);
			this.DIOLed37.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed36
			// 
			this.DIOLed36.Location = new System.Drawing.Point(304, 200);
			this.DIOLed36.Size = new System.Drawing.Size(28, 28);
			this.DIOLed36.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed35
			// 
			this.DIOLed35.Location = new System.Drawing.Point(268, 200);
			this.DIOLed35.Size = new System.Drawing.Size(28, 28);
			this.DIOLed35.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed34
			// 
			this.DIOLed34.Location = new System.Drawing.Point(232, 200);
			this.DIOLed34.Size = new System.Drawing.Size(28, 28);
			this.DIOLed34.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed33
			// 
			this.DIOLed33.Location = new System.Drawing.Point(196, 200);
			this.DIOLed33.Size = new System.Drawing.Size(28, 28);
			this.DIOLed33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed32
			// 
			this.DIOLed32.Location = new System.Drawing.Point(160, 200);
			this.DIOLed32.Size = new System.Drawing.Size(28, 28);
			this.DIOLed32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// DIOLed31
			// 
			this.DIOLed31.Location = new System.Drawing.Point(124, 200);
			this.DIOLed31.Size = new System.Drawing.Size(28, 28);
			this.DIOLed31.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// labDeviceNum
			// 
			this.labDeviceNum.Location = new System.Drawing.Point(336, 8);
			this.labDeviceNum.Size = new System.Drawing.Size(184, 24);
			// 
			// DiTimer
			// 
			this.DiTimer.Tick += new System.EventHandler(this.DiTimer_Tick);
			// 
			// button5
			// 
			this.button5.Enabled = false;
			this.button5.Location = new System.Drawing.Point(80, 48);
			this.button5.Size = new System.Drawing.Size(296, 46);
			// 
			// button6
			// 
			this.button6.Enabled = false;
			this.button6.Location = new System.Drawing.Point(80, 96);
			this.button6.Size = new System.Drawing.Size(296, 45);
			// 
			// button7
			// 
			this.button7.Enabled = false;
			this.button7.Location = new System.Drawing.Point(80, 144);
			this.button7.Size = new System.Drawing.Size(296, 45);
			// 
			// button8
			// 
			this.button8.Enabled = false;
			this.button8.Location = new System.Drawing.Point(80, 192);
			this.button8.Size = new System.Drawing.Size(296, 45);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(96, 240);
			this.label2.Size = new System.Drawing.Size(16, 20);
			this.label2.Text = "0";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(312, 240);
			this.label4.Size = new System.Drawing.Size(16, 20);
			this.label4.Text = "6";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(348, 240);
			this.label5.Size = new System.Drawing.Size(16, 20);
			this.label5.Text = "7";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(204, 240);
			this.label6.Size = new System.Drawing.Size(16, 20);
			this.label6.Text = "3";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(240, 240);
			this.label7.Size = new System.Drawing.Size(16, 20);
			this.label7.Text = "4";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(276, 240);
			this.label8.Size = new System.Drawing.Size(16, 20);
			this.label8.Text = "5";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(132, 240);
			this.label3.Size = new System.Drawing.Size(16, 20);
			this.label3.Text = "1";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(168, 240);
			this.label9.Size = new System.Drawing.Size(16, 20);
			this.label9.Text = "2";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.CommStatusBar);
			this.panel1.Size = new System.Drawing.Size(664, 496);
			// 
			// CommStatusBar
			// 
			this.CommStatusBar.Location = new System.Drawing.Point(0, 472);
			this.CommStatusBar.Size = new System.Drawing.Size(664, 24);
			this.CommStatusBar.Text = "Connected";
			// 
			// FormBRILATIA275X
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(728, 648);
			this.ControlBox = false;
			this.Controls.Add(label3);
			this.Controls.Add(label9);
			this.Controls.Add(label6);
			this.Controls.Add(label7);
			this.Controls.Add(label8);
			this.Controls.Add(label4);
			this.Controls.Add(label5);
			this.Controls.Add(label2);
			this.Controls.Add(labDeviceNum);
			this.Controls.Add(DIOLed30);
			this.Controls.Add(DIOLed37);
			this.Controls.Add(DIOLed36);
			this.Controls.Add(DIOLed35);
			this.Controls.Add(DIOLed34);
			this.Controls.Add(DIOLed33);
			this.Controls.Add(DIOLed32);
			this.Controls.Add(DIOLed31);
			this.Controls.Add(DIOLed27);
			this.Controls.Add(DIOLed26);
			this.Controls.Add(DIOLed25);
			this.Controls.Add(DIOLed24);
			this.Controls.Add(DIOLed23);
			this.Controls.Add(DIOLed22);
			this.Controls.Add(DIOLed21);
			this.Controls.Add(DIOLed20);
			this.Controls.Add(DIOLed17);
			this.Controls.Add(DIOLed16);
			this.Controls.Add(DIOLed15);
			this.Controls.Add(DIOLed14);
			this.Controls.Add(DIOLed13);
			this.Controls.Add(DIOLed12);
			this.Controls.Add(DIOLed11);
			this.Controls.Add(DIOLed10);
			this.Controls.Add(DIOLed07);
			this.Controls.Add(DIOLed06);
			this.Controls.Add(DIOLed05);
			this.Controls.Add(DIOLed04);
			this.Controls.Add(DIOLed03);
			this.Controls.Add(DIOLed02);
			this.Controls.Add(DIOLed01);
			this.Controls.Add(DIOLed00);
			this.Controls.Add(button3);
			this.Controls.Add(button4);
			this.Controls.Add(button2);
			this.Controls.Add(button1);
			this.Controls.Add(button5);
			this.Controls.Add(button6);
			this.Controls.Add(button7);
			this.Controls.Add(button8);
			this.Controls.Add(label1);
			this.Controls.Add(panel1);
			this.Text = "FormBRILATIA275X";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBRILATIA275X_Closing);
			this.Load += new System.EventHandler(this.FormBRILATIA275X_Load);

		}
		#endregion

		private void FormBRILATIA275X_Load(object sender, System.EventArgs e)
		{
			LedArray[0, 0] = this.DIOLed00;
			LedArray[0, 1] = this.DIOLed01;
			LedArray[0, 2] = this.DIOLed02;
			LedArray[0, 3] = this.DIOLed03;
			LedArray[0, 4] = this.DIOLed04;
			LedArray[0, 5] = this.DIOLed05;
			LedArray[0, 6] = this.DIOLed06;
			LedArray[0, 7] = this.DIOLed07;
			LedArray[1, 0] = this.DIOLed10;
			LedArray[1, 1] = this.DIOLed11;
			LedArray[1, 2] = this.DIOLed12;
			LedArray[1, 3] = this.DIOLed13;
			LedArray[1, 4] = this.DIOLed14;
			LedArray[1, 5] = this.DIOLed15;
			LedArray[1, 6] = this.DIOLed16;
			LedArray[1, 7] = this.DIOLed17;
			LedArray[2, 0] = this.DIOLed20;
			LedArray[2, 1] = this.DIOLed21;
			LedArray[2, 2] = this.DIOLed22;
			LedArray[2, 3] = this.DIOLed23;
			LedArray[2, 4] = this.DIOLed24;
			LedArray[2, 5] = this.DIOLed25;
			LedArray[2, 6] = this.DIOLed26;
			LedArray[2, 7] = this.DIOLed27;
			LedArray[3, 0] = this.DIOLed30;
			LedArray[3, 1] = this.DIOLed31;
			LedArray[3, 2] = this.DIOLed32;
			LedArray[3, 3] = this.DIOLed33;
			LedArray[3, 4] = this.DIOLed34;
			LedArray[3, 5] = this.DIOLed35;
			LedArray[3, 6] = this.DIOLed36;
			LedArray[3, 7] = this.DIOLed37;
			// Both the ring number and the master device number come from BaseClass rather than
			// from this form.
			RingNumber = BaseClass.m_RingNumber;
			MasDeviceNumber = BaseClass.m_MasDeviceNumber;
			CMasDeviceObject = new AdvRefFunc.CDeviceObject(MasDeviceNumber);
			if (CMasDeviceObject.DeviceOpen() == false)
			{
				// Closed once Show has returned: a maximized form disposed inside its own Show
				// makes Show throw.
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			// The ring is stopped before it is started so that a ring left running is restarted.
			// The result of the stop is ignored.
			CMasDeviceObject.MasOpera_StopRing(RingNumber);
			if (CMasDeviceObject.MasOpera_StartRing(RingNumber) == false)
			{
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			DeviceNumber = BaseClass.m_SlvDeviceNumber;
			// Convert.ToString with base 16 gives lowercase hex without leading zeros, so 0x1A
			// shows as "0X1a".
			labDeviceNum.Text = "Device Number: 0X" + Convert.ToString(DeviceNumber, 16);
			CmyDeviceObject = new AdvRefFunc.CDeviceObject(DeviceNumber);
			if (CmyDeviceObject.DeviceOpen() == false)
			{
				// Only a slave open failure shows a message; master failures close the form
				// without one.
				MessageBox.Show("Device can't be initialed", "BRILATIA275X", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			DiChanCount = CmyDeviceObject.DevDiMaxChan;
			DoChanCount = CmyDeviceObject.DevDoMaxChan;
			DiPortCount = DiChanCount / 8;
			DoPortCount = DoChanCount / 8;
			ushort i;
			ushort j;
			for (i = 0; i < DiPortCount; i++)
			{
				for (j = 0; j < 8; j++)
				{
					((PictureBox)LedArray[i, j]).Image = LedList.Images[0];
				}
			}
			// Output rows start right after the input rows. With 2 input ports and 2 output ports,
			// rows 2 and 3 get image 2, a white background and a click handler. The white
			// BackColor is the off marker that DOLed_Click reads.
			for (i = (ushort)DiPortCount; i < (DoPortCount + DiPortCount); i++)
			{
				for (j = 0; j < 8; j++)
				{
					((PictureBox)LedArray[i, j]).Image = LedList.Images[2];
					((PictureBox)LedArray[i, j]).BackColor = Color.White;
					((PictureBox)LedArray[i, j]).Click += new EventHandler(this.DOLed_Click);
				}
			}			
			// Polling starts only once every device has opened, since each failure above returns
			// first.
			DiTimer.Enabled = true;
		}

		/// <summary>
		/// Toggles one output bit for the clicked LED after confirming the ring is still
		/// synchronized.
		/// </summary>
		private void DOLed_Click(object sender, System.EventArgs e)
		{
			ushort port = 0;
			ushort bit = 0;
            ushort comstatus = CMasDeviceObject.MasOpera_GetComStatus(RingNumber);
            // Only status 1, SYNC_STA, counts as connected. Once polling is disabled here,
            // nothing in this form re-enables it.
            if(comstatus != (ushort)CDeviceObject.ComStatus.SYNC_STA)
			{
				CommStatusBar.Text = "Slave error or Disconnected";
				DiTimer.Enabled = false;
				return;
			}
			// The break leaves only the inner loop, but a PictureBox appears once in the grid, so
			// port and bit keep the single match.
			for (ushort i = 0; i < 4; i++)
				for (ushort j = 0; j < 8; j++)
				{
					if (((PictureBox)LedArray[i, j]).Equals(sender))
					{
						port = i; 
						bit = j;
						break;
					}
				}
			// Example: clicking white DIOLed25 with DiPortCount 2 gives port 2 and bit 5, so
			// output channel (2 - 2) * 8 + 5 = 5 is set to 1. The LED changes only when DoSetBit
			// returns true, so a failed write leaves it as it was.
			if(((PictureBox)sender).BackColor == Color.White)
			{
				if(CmyDeviceObject.DoSetBit((ushort)((port - DiPortCount) * 8 + bit), 1) == true)
				{
					((PictureBox)sender).Image = LedList.Images[3];
					((PictureBox)sender).BackColor = Color.Red;
				}
			}
			else
			{
				if(CmyDeviceObject.DoSetBit((ushort)((port - DiPortCount) * 8 + bit), 0) == true)
				{
					((PictureBox)sender).Image = LedList.Images[2];
					((PictureBox)sender).BackColor = Color.White;
				}
			}

		}

		/// <summary>
		/// Refreshes every input row from the slave, one byte per port.
		/// </summary>
		private void DiTimer_Tick(object sender, System.EventArgs e)
		{
			byte val = 0;
            ushort comstatus = CMasDeviceObject.MasOpera_GetComStatus(RingNumber);
            if(comstatus != (ushort)CDeviceObject.ComStatus.SYNC_STA)
			{
				CommStatusBar.Text = "Slave error or Disconnected";
				DiTimer.Enabled = false;
				return;
			}
			for(ushort i=0; i<DiPortCount; i++)
			{
				// If a port read fails, that row keeps its previous images.
				if(CmyDeviceObject.DiGetByte(i, ref val)==true)
				{
					for(int j=0; j<8; j++)
					{
						// Math.Pow(2, j) builds the mask for bit j; a byte of 0x05 lights bits 0
						// and 2 and darkens the rest.
						if((val & (UInt16)Math.Pow(2,j))==(UInt16)Math.Pow(2,j))
							((PictureBox)LedArray[i, j]).Image = LedList.Images[1];
						else
							((PictureBox)LedArray[i, j]).Image = LedList.Images[0];
					}
				}
			}
		}

		private void FormBRILATIA275X_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The timer is stopped first so that no tick runs against a device being closed.
			DiTimer.Enabled = false;
			// Only what Load opened is closed: it stops at the first device that fails.
			if (CmyDeviceObject != null && CmyDeviceObject.m_bDeviceInit)
				CmyDeviceObject.DeviceClose();
			if (!CMasDeviceObject.m_bDeviceInit)
				return;
			// The ring is stopped before the master device is closed, the reverse of the order
			// Load used to start it.
			CMasDeviceObject.MasOpera_StopRing(RingNumber);
			CMasDeviceObject.DeviceClose();
		}
	}
}

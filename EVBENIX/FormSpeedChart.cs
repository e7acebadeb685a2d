/*
 * Plots an axis's command velocity against time. After Start, a background thread samples
 * CSelectedAxis.CmdVelocity every 40 ms into a 250-entry sliding window. A 500 ms UI timer copies
 * that window under a lock, sets CurveReady and repaints. OnPaint draws the copy as a red line
 * over a background image and then clears CurveReady, so each copy is painted once. FlagStart is
 * shared by both threads: clearing it ends the sampler loop and makes OnPaint draw only the
 * background.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using AdvMotNet.Types;
using AdvRefFunc;

//------------------------------------------------------------------------------
namespace EVBENIX
{
	public class FormSpeedChart : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Timer timerDataUpdate;
		private System.Windows.Forms.Label labL0;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label labTitle;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txbMaxSpeed;
		private System.Windows.Forms.TextBox txbMaxTime;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.TextBox textBox1;

		/// <summary>
		/// Samples already scaled to pixel height, oldest first; the sampler writes it and the
		/// timer copies it, both under a lock on this array.
		/// </summary>
		private double [] SampleList = new double[ChartWidth];
		private int UpdateCount = 0;
		/// <summary>
		/// Velocity that reaches the chart's top edge; for example, a velocity of 5000 scales to
		/// 5000*200/10000 = 100 pixels.
		/// </summary>
		private double SpeedRange = 10000;

		private System.Threading.Thread UserThread;

		// chart screen default setting
		private const int TransferY = 200;						
		/// <summary>
		/// Top-left corner of the plot area; the 220 used when drawing is offSetY plus ChartHeigh,
		/// the y of a zero reading.
		/// </summary>
		private int offSetX = 60;
		private int offSetY = 20;
		private const int ChartWidth = 250;
		private const int ChartHeigh = 200;

		private bool FlagStart = false;
		/// <summary>
		/// Set by the timer when UpdateList holds a fresh copy and cleared by OnPaint after drawing
		/// it; the timer makes no new copy while it is set.
		/// </summary>
		private bool CurveReady = false;

		private uint Over0Count;
		private double [] UpdateList;
		private int [] temparray;

		AdvRefFunc.CAxisObject CSelectedAxis;

		/// <summary>
		/// The window starts all zero, so a first run scrolls in from a flat line at zero speed.
		/// </summary>
		public FormSpeedChart(AdvRefFunc.CAxisObject SelectedAxis)
		{
			InitializeComponent();
			//---------------------------------------------------------
			for(int i=0; i< ChartWidth; i++){
				SampleList[i] = 0;
			}
			//---------------------------------------------------------
			CSelectedAxis = SelectedAxis;
		}



		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSpeedChart));
			this.btnStart = new System.Windows.Forms.Button();
			this.timerDataUpdate = new System.Windows.Forms.Timer();
			this.labTitle = new System.Windows.Forms.Label();
			this.labL0 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnSet = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label14 = new System.Windows.Forms.Label();
			this.txbMaxTime = new System.Windows.Forms.TextBox();
			this.txbMaxSpeed = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList();
			this.textBox1 = new System.Windows.Forms.TextBox();
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(360, 160);
			this.btnStart.Size = new System.Drawing.Size(72, 24);
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// timerDataUpdate
			// 
			this.timerDataUpdate.Tick += new System.EventHandler(this.timerDataUpdate_Tick);
			// 
			// labTitle
			// 
			this.labTitle.Location = new System.Drawing.Point(176, 0);
			this.labTitle.Size = new System.Drawing.Size(104, 20);
			this.labTitle.Text = "Velocity vs. Time";
			// 
			// labL0
			// 
			this.labL0.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.labL0.Location = new System.Drawing.Point(24, 211);
			this.labL0.Size = new System.Drawing.Size(32, 16);
			this.labL0.Text = "0";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(24, 191);
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.Text = "1000";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(24, 151);
			this.label3.Size = new System.Drawing.Size(32, 16);
			this.label3.Text = "3000";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(24, 171);
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.Text = "2000";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(24, 71);
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.Text = "7000";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(24, 91);
			this.label6.Size = new System.Drawing.Size(32, 16);
			this.label6.Text = "6000";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(24, 111);
			this.label7.Size = new System.Drawing.Size(32, 16);
			this.label7.Text = "5000";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(24, 131);
			this.label8.Size = new System.Drawing.Size(32, 16);
			this.label8.Text = "4000";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label9.Location = new System.Drawing.Point(24, 31);
			this.label9.Size = new System.Drawing.Size(32, 16);
			this.label9.Text = "9000";
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label10.Location = new System.Drawing.Point(24, 51);
			this.label10.Size = new System.Drawing.Size(32, 16);
			this.label10.Text = "8000";
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label11.Location = new System.Drawing.Point(24, 11);
			this.label11.Size = new System.Drawing.Size(32, 16);
			this.label11.Text = "10000";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(176, 240);
			this.label12.Size = new System.Drawing.Size(104, 16);
			this.label12.Text = "Time Axis in Sec.";
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(360, 200);
			this.btnExit.Size = new System.Drawing.Size(72, 24);
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(368, 72);
			this.btnSet.Size = new System.Drawing.Size(88, 24);
			this.btnSet.Text = "Set";
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.txbMaxTime);
			this.panel1.Controls.Add(this.txbMaxSpeed);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(320, 8);
			this.panel1.Size = new System.Drawing.Size(168, 96);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(136, 40);
			this.label14.Size = new System.Drawing.Size(24, 20);
			this.label14.Text = "Sec";
			// 
			// txbMaxTime
			// 
			this.txbMaxTime.Location = new System.Drawing.Point(72, 37);
			this.txbMaxTime.Size = new System.Drawing.Size(56, 22);
			this.txbMaxTime.Text = "10";
			// 
			// txbMaxSpeed
			// 
			this.txbMaxSpeed.Location = new System.Drawing.Point(72, 8);
			this.txbMaxSpeed.Size = new System.Drawing.Size(56, 22);
			this.txbMaxSpeed.Text = "10000";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 40);
			this.label13.Size = new System.Drawing.Size(64, 20);
			this.label13.Text = "Max Time:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "Max Speed:";
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label15.Location = new System.Drawing.Point(51, 224);
			this.label15.Size = new System.Drawing.Size(32, 16);
			this.label15.Text = "0";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label16.Location = new System.Drawing.Point(98, 224);
			this.label16.Size = new System.Drawing.Size(32, 16);
			this.label16.Text = "2";
			this.label16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label17.Location = new System.Drawing.Point(145, 224);
			this.label17.Size = new System.Drawing.Size(32, 16);
			this.label17.Text = "4";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label18.Location = new System.Drawing.Point(192, 224);
			this.label18.Size = new System.Drawing.Size(32, 16);
			this.label18.Text = "6";
			this.label18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label19.Location = new System.Drawing.Point(239, 224);
			this.label19.Size = new System.Drawing.Size(32, 16);
			this.label19.Text = "8";
			this.label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("PMingLiU", 8.25F, System.Drawing.FontStyle.Regular);
			this.label20.Location = new System.Drawing.Point(286, 224);
			this.label20.Size = new System.Drawing.Size(32, 16);
			this.label20.Text = "10";
			this.label20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// imageList
			// 
			this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList.ImageSize = new System.Drawing.Size(253, 204);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(360, 120);
			this.textBox1.Size = new System.Drawing.Size(80, 22);
			this.textBox1.Text = "textBox1";
			// 
			// FormSpeedChart
			// 
			this.ClientSize = new System.Drawing.Size(498, 258);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labL0);
			this.Controls.Add(this.labTitle);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.panel1);
			this.Text = "Speed Chart";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSpeedChart_Closing);
			this.Load += new System.EventHandler(this.FormSpeedChart_Load);

		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect =  new Rectangle(offSetX, offSetY, ChartWidth, ChartHeigh);
			int srcX = 0;
			int srcY = 0;
			int srcWidth = 253;
			int srcHeight = 203;
			GraphicsUnit graphicsUnit = System.Drawing.GraphicsUnit.Pixel;
			ImageAttributes attributes = new ImageAttributes();
			if (FlagStart == false) {
				e.Graphics.DrawImage(imageList.Images[0],rect, srcX, srcY, srcWidth,srcHeight,graphicsUnit,attributes);
			}
			else
			{
				// The curve is drawn only when the timer has set CurveReady, and it is cleared once
				// drawn. Any other repaint while running returns without drawing anything.
				if (CurveReady == false)
				{
					attributes.Dispose();
                    return;
				}
			
				e.Graphics.Clear(labTitle.BackColor);

				Pen p = new Pen(Color.Black);
				//----------------------------------------------
				// Draw background image
				e.Graphics.DrawImage(imageList.Images[0],rect, srcX, srcY, srcWidth,srcHeight,graphicsUnit,attributes);

				//----------------------------------------------
				Over0Count =0;
				p.Color = Color.Red;
				// Each segment joins sample i to i+1; it is skipped when its right point lies
				// above the chart top, that is, when velocity exceeds SpeedRange.
				for (int i=0; i<ChartWidth-1; i+=1)
				{
					if (UpdateList[i+1] > ChartHeigh) continue;
					if (UpdateList[i+1] > 0) Over0Count +=1;
					// Screen y is 220 minus the scaled value, so 0 lands on the chart bottom (y
					// 220) and 200 on its top (y 20).
					e.Graphics.DrawLine(p, offSetX+i, (int)(220-UpdateList[i]), offSetX+i+1, (int)(220-UpdateList[i+1]));
				}
				textBox1.Text = Over0Count.ToString();
				CurveReady = false;
				p.Dispose();
			}				
			attributes.Dispose();
		}		// OnPaint

		private void timerDataUpdate_Tick(object sender, System.EventArgs e)
		{
			UpdateCount +=1;
			if(CurveReady == false)
			{
				// A copy taken while the sampling thread is not shifting, so the paint draws one
				// whole set of samples.
				lock (SampleList)
					UpdateList = (double[])SampleList.Clone();
				CurveReady =true; 
			}

			// UpdateCount is reset as soon as it reaches 1, so every tick repaints.
			if(UpdateCount == 1)
			{
				Refresh();
				UpdateCount = 0;
			}
					
		}


		public void GetSpeedThread()
		{
			while (FlagStart == true)
			{
				lock (SampleList)
				{
					// Shift left, dropping the oldest sample, then append the newest; 250 samples
					// 40 ms apart span about ten seconds, matching the time-axis labels.
					for(int i=0; i<ChartWidth-1; i++)
						SampleList[i] = SampleList[i+1];

					SampleList[ChartWidth-1] = CSelectedAxis.CmdVelocity*(double)ChartHeigh/SpeedRange;
				}
				Thread.Sleep(40);
			}
		}


		private void btnStart_Click(object sender, System.EventArgs e)
		{
			if (btnStart.Text == "Start")
			{
				btnStart.Text = "Stop";
				timerDataUpdate.Interval = 500;
				timerDataUpdate.Enabled = true;

				// A thread stopped just before ends its last pass before the new one starts.
				if (UserThread != null)
					UserThread.Join();
				// Set only after Join: with the flag already true, the old thread would keep
				// looping and Join would not return.
				FlagStart = true;

				UserThread = new Thread(new ThreadStart(GetSpeedThread));
				UserThread.Priority = ThreadPriority.Normal;
				UserThread.Start();
			}
			else
			{
				btnStart.Text = "Start";

				timerDataUpdate.Enabled = false;
				// The sampler ends at its next loop check; SampleList keeps its values for the
				// next Start.
				FlagStart = false;
			}
		}

		/// <summary>
		/// Refresh here paints only the background image, because FlagStart is still false.
		/// </summary>
		private void FormSpeedChart_Load(object sender, System.EventArgs e)
		{
			//--------------------------------------------------------------------
			// set position as center of the screen
			this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width)/2;
			this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height)/2;
			//--------------------------------------------------------------------
			Refresh();
			temparray = new int [ChartWidth];
		}

		private void FormSpeedChart_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			timerDataUpdate.Enabled = false;
			FlagStart = false;
			// Blocks the UI thread long enough for the sampler, which checks FlagStart once per 40
			// ms pass, to leave its loop before the form goes away.
			Thread.Sleep(1000);
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			timerDataUpdate.Enabled = false;
			FlagStart = false;
			this.Close();
		}

		/// <summary>
		/// While stopped this redraws just the background; while running it draws a curve only if
		/// the timer has one ready.
		/// </summary>
		private void btnSet_Click(object sender, System.EventArgs e)
		{
			Refresh();
		}
	}
}

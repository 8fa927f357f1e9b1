/*
 * Shows a borderless splash window on its own background STA thread and fills its two license
 * labels from a user name read from the current user's registry. ShowSplashScreen stores the
 * parent form and starts the thread. ShowSplashForm sets the labels and then blocks in ShowDialog.
 * A click on the form or any of its controls, or a tick of the five-second timer, calls CloseForm,
 * which activates the stored parent and aborts the thread. CloseForm relies on the parent and
 * thread that ShowSplashScreen sets, so ShowSplashScreen must run first.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
namespace VALMEMEX
{
	public class Splash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picTV;
		private System.Windows.Forms.Label lblVALMEMEX;
		private System.Windows.Forms.Label lblLicense1;
		private System.Windows.Forms.Label lblLicense2;
		private System.Windows.Forms.Label lblVisit;
		/// <summary>
		/// Subkey under HKEY_CURRENT_USER that ReadRegistry opens; its "Name" value chooses between
		/// the demo text and the licensed text.
		/// </summary>
		private const string VALMEMEXKey = "SOFTWARE\\zenroTia\\VALMEMEXManager";
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Timer timerEnd;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Thread that owns the splash dialog's message loop; ShowSplashScreen creates it and
		/// CloseForm aborts it.
		/// </summary>
		private Thread ms_oThread;
		private System.Windows.Forms.Form splashParent;
		public Splash()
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
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
			this.picTV = new System.Windows.Forms.PictureBox();
			this.lblVALMEMEX = new System.Windows.Forms.Label();
			this.lblLicense1 = new System.Windows.Forms.Label();
			this.lblLicense2 = new System.Windows.Forms.Label();
			this.lblVisit = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.timerEnd = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picTV)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// picTV
			// 
			this.picTV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picTV.Image = ((System.Drawing.Image)(resources.GetObject("picTV.Image")));
			this.picTV.Location = new System.Drawing.Point(8, 8);
			this.picTV.Name = "picTV";
			this.picTV.Size = new System.Drawing.Size(325, 210);
			this.picTV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picTV.TabIndex = 0;
			this.picTV.TabStop = false;
			this.picTV.Click += new System.EventHandler(this.picTV_Click);
			// 
			// lblVALMEMEX
			// 
			this.lblVALMEMEX.BackColor = System.Drawing.Color.Transparent;
			this.lblVALMEMEX.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVALMEMEX.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblVALMEMEX.Location = new System.Drawing.Point(4, 16);
			this.lblVALMEMEX.Name = "lblVALMEMEX";
			this.lblVALMEMEX.Size = new System.Drawing.Size(208, 32);
			this.lblVALMEMEX.TabIndex = 1;
			this.lblVALMEMEX.Text = "VALMEMEX Manager";
			this.lblVALMEMEX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblVALMEMEX.Click += new System.EventHandler(this.lblVALMEMEX_Click);
			// 
			// lblLicense1
			// 
			this.lblLicense1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLicense1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblLicense1.Location = new System.Drawing.Point(4, 72);
			this.lblLicense1.Name = "lblLicense1";
			this.lblLicense1.Size = new System.Drawing.Size(208, 16);
			this.lblLicense1.TabIndex = 2;
			this.lblLicense1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblLicense1.Click += new System.EventHandler(this.lblLicense1_Click);
			// 
			// lblLicense2
			// 
			this.lblLicense2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLicense2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblLicense2.Location = new System.Drawing.Point(4, 96);
			this.lblLicense2.Name = "lblLicense2";
			this.lblLicense2.Size = new System.Drawing.Size(208, 16);
			this.lblLicense2.TabIndex = 3;
			this.lblLicense2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblLicense2.Click += new System.EventHandler(this.lblLicense2_Click);
			// 
			// lblVisit
			// 
			this.lblVisit.BackColor = System.Drawing.Color.SeaGreen;
			this.lblVisit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblVisit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVisit.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblVisit.Location = new System.Drawing.Point(344, 160);
			this.lblVisit.Name = "lblVisit";
			this.lblVisit.Size = new System.Drawing.Size(216, 40);
			this.lblVisit.TabIndex = 4;
			this.lblVisit.Text = "visit zenrotia on internet\r\nwww.zenrotia.example";
			this.lblVisit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblVisit.Click += new System.EventHandler(this.lblVisit_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblLicense2);
			this.groupBox1.Controls.Add(this.lblLicense1);
			this.groupBox1.Controls.Add(this.lblVALMEMEX);
			this.groupBox1.Location = new System.Drawing.Point(344, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(216, 128);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			// 
			// timerEnd
			// 
			this.timerEnd.Enabled = true;
			this.timerEnd.Interval = 5000;
			this.timerEnd.Tick += new System.EventHandler(this.timerEnd_Tick);
			// 
			// Splash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.ClientSize = new System.Drawing.Size(568, 224);
			this.ControlBox = false;
			this.Controls.Add(this.lblVisit);
			this.Controls.Add(this.picTV);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Splash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Splash";
			this.Click += new System.EventHandler(this.Splash_Click);
			((System.ComponentModel.ISupportInitialize)(this.picTV)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		public void ShowSplashScreen(System.Windows.Forms.Form oParent)
		{
			splashParent = oParent;
				

			// Start a thread that will create and start a message loop for our
			// splashscreen window.
			ms_oThread = new Thread (new ThreadStart(ShowSplashForm));

			// We make it a background worker thread, meaning it will not prevent
			// our application from exiting
			ms_oThread.IsBackground = true;
			ms_oThread.Name = "SplashThread";
			// The dialog's message loop runs on this thread, and Windows Forms needs a
			// single-threaded apartment for that.
			ms_oThread.SetApartmentState(ApartmentState.STA);

			// Start the thread
			ms_oThread.Start();
		}
		private void ShowSplashForm()
		{
			string sUserName = "";
			
			ReadRegistry(ref sUserName);
			// A missing key or a missing Name value leaves sUserName empty, which selects the demo
			// text.
			if (sUserName == "") {
				lblLicense1.Text = "DEMO version!";
				lblLicense2.Text = "";
			} else {
				lblLicense1.Text = "Licensed for:";
				lblLicense2.Text = sUserName;
			}
			// ShowDialog runs the modal message loop and blocks this thread, so the labels must be
			// set before the call.
			this.ShowDialog();
			timerEnd.Start();
		}
		public void CloseForm()
		{
			splashParent.Activate();
			ms_oThread.Abort();
		}
		private void ReadRegistry(ref string sUserName)
		{
			RegistryKey skey;
			skey = Registry.CurrentUser.OpenSubKey(VALMEMEXKey);
			if (skey != null) {
				// The "" default makes GetValue return an empty string when the key exists but has
				// no Name value.
				sUserName = (string)skey.GetValue("Name", "");
				skey.Close();
			}
		}

		/// <summary>
		/// timerEnd starts enabled with a 5000 ms interval. Stopping it first keeps a later tick
		/// from calling CloseForm again.
		/// </summary>
		private void timerEnd_Tick(object sender, System.EventArgs e)
		{
			timerEnd.Stop();
			this.CloseForm();
		}

		private void Splash_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void picTV_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblVALMEMEX_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblLicense1_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblLicense2_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblVisit_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}
	}
}

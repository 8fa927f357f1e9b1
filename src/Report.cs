using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace VALMEMEX {
	internal class Report : System.Windows.Forms.Form {

		internal struct Print {
			internal string		sAct;
			internal DateTime	dt;
			internal string		sCap;
		}


		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SaveFileDialog txtSave;
		private System.Windows.Forms.SaveFileDialog excelSave;
		private System.Windows.Forms.SaveFileDialog outlookSave;

		private System.Windows.Forms.TextBox REP_txtCateg;
		private System.Windows.Forms.Label lblCateg;

		private System.Windows.Forms.CheckBox chkAllAct;
		private System.Windows.Forms.CheckBox chkAllTodo;

		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Button btnText;
		private System.Windows.Forms.Button btnExcel;
		private System.Windows.Forms.Button btnOutlook;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblLabel;
		private System.Windows.Forms.Label lblActivity;
		private System.Windows.Forms.Label lblDraw;
		private System.Windows.Forms.Label lblTodo;
		private System.Windows.Forms.CheckBox chkAllDraw;

		/// <summary>
		/// Column delimiter used only by the CSV export; the text export always writes a literal
		/// comma.
		/// </summary>
		private string			sListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

		private Status			status = new Status();

		private Label[]			ColorLabel = new Label[VALMEMEXCalendar.GLOB_iActivitySum];
		private Label[]			TextLabel =  new Label[VALMEMEXCalendar.GLOB_iActivitySum];
		private CheckBox[]		chkAct = new CheckBox[VALMEMEXCalendar.GLOB_iActivitySum];
		private CheckBox[]		chkDra = new CheckBox[VALMEMEXCalendar.GLOB_iActivitySum];
		private CheckBox[]		chkTod = new CheckBox[VALMEMEXCalendar.GLOB_iActivitySum];
		private bool[]			bDrawcal = new bool[VALMEMEXCalendar.GLOB_iActivitySum];
		private bool[]			bTodo = new bool[VALMEMEXCalendar.GLOB_iActivitySum];


		private System.ComponentModel.Container components = null;

		private int GLOB_iYear;
		/// <summary>
		/// Indexed [year slot, day of year, entry], with year slot = dt.Year - GLOB_iYear + 1, so
		/// 0, 1 and 2 hold the previous, report and next year; day of year runs 1..366 and each day
		/// holds at most 10 entries.
		/// </summary>
		private Print[ , , ]	PrintDb = new Print[3, 367, 10];
		/// <summary>
		/// Count of filled entries per [year slot, day]; CopyDates writes the next entry at this
		/// position and increments it.
		/// </summary>
		private int[ , ]		iIndex = new int[3, 367];

		public Report() {

			InitializeComponent();

			// Vertical gap between generated rows.
			const int	margin = 4;  

			int			xCol = lblColor.Location.X;
			int			xLab = lblLabel.Location.X;
			int			xAct = lblActivity.Location.X;
			int			xDra = lblDraw.Location.X;
			int			xTod = lblTodo.Location.X;
			int			y = lblLabel.Location.Y;
			
			int			wCol = lblColor.Width;
			int			wLab = lblLabel.Width;
			int			wAct = lblActivity.Width;
			int			wDra = lblDraw.Width;
			int			wTod = lblTodo.Width;
			int			h = lblLabel.Height;

			// The first row starts below the header labels; with the designer values (y 16, height
			// 16, margin 4) that is y = 36, and each later row is 20 pixels lower.
			int			n = y + h + margin;

			GLOB_iYear = VALMEMEXCalendar.GLOB_iYear;

			ChangeLanguage();

			panel1.SuspendLayout();

			// The bound is inclusive, so GLOB_iActivity + 1 rows are built into arrays sized
			// GLOB_iActivitySum.
			for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++) {

				bDrawcal[i] = false;
				bTodo[i] = false;
				
				// add a row color label
				ColorLabel[i]= new Label();
				ColorLabel[i].Location = new System.Drawing.Point(xCol, n);
				ColorLabel[i].Size = new System.Drawing.Size(wCol, h);
				ColorLabel[i].BorderStyle = BorderStyle.FixedSingle;
				ColorLabel[i].BackColor = VALMEMEXCalendar.colorVar[i];

				// add a row text label
				TextLabel[i] = new Label();
				TextLabel[i].Location = new System.Drawing.Point(xLab, n);
				TextLabel[i].Size = new System.Drawing.Size(wLab, h);
				TextLabel[i].BorderStyle = BorderStyle.None;
				
				string text = VALMEMEXCalendar.InpText[i].Text; // get the full text

				TextLabel[i].AutoSize = true;
				TextLabel[i].Text = text;
				
				// PreferredWidth follows the text, so characters are cut one at a time until
				// the label fits its column.
				while (TextLabel[i].PreferredWidth > wLab) { // cut until fits
					text = text.Substring(0, text.Length - 1); // remove last char
					TextLabel[i].Text = text;
				}

				// Once the trimmed text fits, autosizing is switched off and the width is pinned
				// to the trimmed text's preferred width.
				TextLabel[i].AutoSize = false;
				TextLabel[i].Width = TextLabel[i].PreferredWidth;
				
				// add an activity button
				chkAct[i] = new CheckBox();
				chkAct[i].Width = wAct;
				chkAct[i].Height = h;
				chkAct[i].Location = new System.Drawing.Point(xAct, n);
				// The checkbox caption is the 1-based row number.
				chkAct[i].Text = (i + 1).ToString();
				chkAct[i].FlatStyle = FlatStyle.System;
				chkAct[i].Checked = false;

				// add a drawcal button
				chkDra[i] = new CheckBox();
				chkDra[i].Width = wDra;
				chkDra[i].Height = h;
				chkDra[i].Location = new System.Drawing.Point(xDra, n);
				chkDra[i].Text = (i + 1).ToString();
				chkDra[i].CheckedChanged += new System.EventHandler(this.ChkDrawcal_CheckedChanged);
				chkDra[i].FlatStyle = FlatStyle.System;
				chkDra[i].Checked = false;
				// The row index in Tag lets the shared CheckedChanged handlers find the partner
				// checkbox on the same row.
				chkDra[i].Tag = i;

				// add a todo button
				chkTod[i] = new CheckBox();
				chkTod[i].Width = wTod;
				chkTod[i].Height = h;
				chkTod[i].Location = new System.Drawing.Point(xTod, n);
				chkTod[i].Text = (i + 1).ToString();
				chkTod[i].CheckedChanged += new System.EventHandler(this.ChkTodo_CheckedChanged);
				chkTod[i].FlatStyle = FlatStyle.System;
				chkTod[i].Checked = false;
				chkTod[i].Tag = i;


				// test if calendar data exist
				int		iFixAct;

				// The fix code for this activity is the row index offset by Fix.eVar, compared
				// below against GetFix column 3.
				iFixAct = i + (int)VALMEMEXCalendar.Fix.eVar;

				bool		bFixActExist	= false;
				bool		bFixDrawExist	= false;
				bool		bFixTodoExist	= false;

				// Scans 31 day slots in every month regardless of month length, setting flags
				// only.
				for (int month = 1; month < 13; month++) {

					for (int day = 1; day < 32; day++) {

						if (VALMEMEXCalendar.GetFix(month, day, 3) == iFixAct)
							bFixActExist = true;
						
						// Drawcal data count as present where column 3 matches this activity and
						// column 2 equals Fix.eEmpty.
						if (VALMEMEXCalendar.GetFix(month, day, 3) == iFixAct)
							if (VALMEMEXCalendar.GetFix(month, day, 2) == (int)VALMEMEXCalendar.Fix.eEmpty) {
								bFixDrawExist = true;
								bDrawcal[i] = true;
							}

						if (VALMEMEXCalendar.GetTodo(month, day, 3))
							if (VALMEMEXCalendar.GetFix(month, day, 3) == iFixAct) {
								bFixTodoExist = true;
								bTodo[i] = true;
							}

					}
				}

				// Boxes without data are disabled, which also keeps the "all" handlers from
				// checking them.
				if (!bFixActExist)
					chkAct[i].Enabled = false;

				if (!bFixDrawExist)
					chkDra[i].Enabled = false;

				if (!bFixTodoExist)
					chkTod[i].Enabled = false;

				n += (h + margin);

			}

			panel1.ResumeLayout();

			// Rows are added to the scrolling panel after all of them are built, so rows beyond
			// the panel's 296 pixel height are reached by scrolling.
			for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++) {
				panel1.Controls.Add(ColorLabel[i]);
				panel1.Controls.Add(TextLabel[i]);
				panel1.Controls.Add(chkAct[i]);
				panel1.Controls.Add(chkDra[i]);
				panel1.Controls.Add( chkTod[i]);
			}
		}

		#region IDisposable stuff

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion IDisposable stuff

		#region Designer stuff

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			ResourceManager res = new ResourceManager(typeof(VALMEMEX.Report));
			this.lblColor =  new System.Windows.Forms.Label();
			this.chkAllAct =  new System.Windows.Forms.CheckBox();
			this.lblLabel =  new System.Windows.Forms.Label();
			this.chkAllDraw =  new System.Windows.Forms.CheckBox();
			this.btnExcel =  new System.Windows.Forms.Button();
			this.btnOutlook =  new System.Windows.Forms.Button();
			this.btnExit =  new System.Windows.Forms.Button();
			this.txtSave =  new System.Windows.Forms.SaveFileDialog();
			this.lblActivity =  new System.Windows.Forms.Label();
			this.lblDraw =  new System.Windows.Forms.Label();
			this.panel1 =  new System.Windows.Forms.Panel();
			this.lblTodo =  new System.Windows.Forms.Label();
			this.lblStatus =  new System.Windows.Forms.Label();
			this.btnText =  new System.Windows.Forms.Button();
			this.excelSave =  new System.Windows.Forms.SaveFileDialog();
			this.outlookSave =  new System.Windows.Forms.SaveFileDialog();
			this.chkAllTodo =  new System.Windows.Forms.CheckBox();
			this.REP_txtCateg =  new System.Windows.Forms.TextBox();
			this.lblCateg =  new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.lblColor.BackColor =  System.Drawing.Color.LightSteelBlue;
			this.lblColor.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblColor.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.lblColor.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.lblColor.Location =  new System.Drawing.Point(8, 16);
			this.lblColor.Name =  "lblColor";
			this.lblColor.Size =  new System.Drawing.Size(40, 16);
			this.lblColor.TabIndex =  0;
			this.lblColor.Text =  "color";
			this.lblColor.TextAlign =  System.Drawing.ContentAlignment.MiddleCenter;

			this.chkAllAct.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.chkAllAct.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.chkAllAct.Location =  new System.Drawing.Point(192, 16);
			this.chkAllAct.Name =  "chkAllAct";
			this.chkAllAct.Size =  new System.Drawing.Size(56, 16);
			this.chkAllAct.TabIndex =  2;
			this.chkAllAct.Text =  "all";
			this.chkAllAct.CheckedChanged +=  new System.EventHandler(this.chkAllAct_CheckedChanged);

			this.lblLabel.BackColor =  System.Drawing.Color.LightSteelBlue;
			this.lblLabel.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLabel.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.lblLabel.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.lblLabel.Location =  new System.Drawing.Point(64, 16);
			this.lblLabel.Name =  "lblLabel";
			this.lblLabel.Size =  new System.Drawing.Size(88, 16);
			this.lblLabel.TabIndex =  1;
			this.lblLabel.Text =  "label";
			this.lblLabel.TextAlign =  System.Drawing.ContentAlignment.MiddleCenter;

			this.chkAllDraw.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.chkAllDraw.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.chkAllDraw.Location =  new System.Drawing.Point(256, 16);
			this.chkAllDraw.Name =  "chkAllDraw";
			this.chkAllDraw.Size =  new System.Drawing.Size(56, 16);
			this.chkAllDraw.TabIndex =  3;
			this.chkAllDraw.Text =  "all";
			this.chkAllDraw.CheckedChanged +=  new System.EventHandler(this.chkAllDrawcal_CheckedChanged);

			this.btnExcel.BackColor =  System.Drawing.Color.Transparent;
			this.btnExcel.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.btnExcel.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.btnExcel.Location =  new System.Drawing.Point(408, 56);
			this.btnExcel.Name =  "btnExcel";
			this.btnExcel.TabIndex =  6;
			this.btnExcel.Text =  "excel";
			this.btnExcel.Click +=  new System.EventHandler(this.btnExcel_Click);

			this.btnOutlook.BackColor =  System.Drawing.Color.Transparent;
			this.btnOutlook.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.btnOutlook.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.btnOutlook.Location =  new System.Drawing.Point(408, 96);
			this.btnOutlook.Name =  "btnOutlook";
			this.btnOutlook.TabIndex =  7;
			this.btnOutlook.Text =  "outlook";
			this.btnOutlook.Click +=  new System.EventHandler(this.btnOutlook_Click);

			this.btnExit.BackColor =  System.Drawing.Color.Transparent;
			this.btnExit.DialogResult =  System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.btnExit.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.btnExit.Location =  new System.Drawing.Point(408, 312);
			this.btnExit.Name =  "btnExit";
			this.btnExit.TabIndex =  8;
			this.btnExit.Text =  "close";
			this.btnExit.Click +=  new System.EventHandler(this.btnExit_Click);

			this.txtSave.DefaultExt =  "txt";
			this.txtSave.Filter =  "VALMEMEX report (*.txt)|*.txt";
			this.txtSave.RestoreDirectory =  true;
			this.txtSave.Title =  "enter a filename to save";

			this.lblActivity.BackColor =  System.Drawing.Color.LightSteelBlue;
			this.lblActivity.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblActivity.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.lblActivity.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.lblActivity.Location =  new System.Drawing.Point(168, 16);
			this.lblActivity.Name =  "lblActivity";
			this.lblActivity.Size =  new System.Drawing.Size(48, 16);
			this.lblActivity.TabIndex =  2;
			this.lblActivity.Text =  "activity";
			this.lblActivity.TextAlign =  System.Drawing.ContentAlignment.MiddleCenter;

			this.lblDraw.BackColor =  System.Drawing.Color.LightSteelBlue;
			this.lblDraw.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDraw.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.lblDraw.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.lblDraw.Location =  new System.Drawing.Point(232, 16);
			this.lblDraw.Name =  "lblDraw";
			this.lblDraw.Size =  new System.Drawing.Size(48, 16);
			this.lblDraw.TabIndex =  3;
			this.lblDraw.Text =  "drawcal";
			this.lblDraw.TextAlign =  System.Drawing.ContentAlignment.MiddleCenter;

			this.panel1.AutoScroll =  true;
			this.panel1.AutoScrollMargin =  new System.Drawing.Size(0, 16);
			this.panel1.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblTodo,
				this.lblColor,
				this.lblLabel,
				this.lblActivity,
				this.lblDraw});
			this.panel1.Location =  new System.Drawing.Point(16, 40);
			this.panel1.Name =  "panel1";
			this.panel1.Size =  new System.Drawing.Size(376, 296);
			this.panel1.TabIndex =  10;

			this.lblTodo.BackColor =  System.Drawing.Color.LightSteelBlue;
			this.lblTodo.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTodo.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.lblTodo.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.lblTodo.Location =  new System.Drawing.Point(296, 16);
			this.lblTodo.Name =  "lblTodo";
			this.lblTodo.Size =  new System.Drawing.Size(48, 16);
			this.lblTodo.TabIndex =  4;
			this.lblTodo.Text =  "todo";
			this.lblTodo.TextAlign =  System.Drawing.ContentAlignment.MiddleCenter;

			this.lblStatus.BackColor =  System.Drawing.Color.LightGray;
			this.lblStatus.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblStatus.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.lblStatus.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.lblStatus.Location =  new System.Drawing.Point(16, 344);
			this.lblStatus.Name =  "lblStatus";
			this.lblStatus.Size =  new System.Drawing.Size(376, 16);
			this.lblStatus.TabIndex =  9;
			this.lblStatus.Text =  "status field";
			this.lblStatus.TextAlign =  System.Drawing.ContentAlignment.MiddleLeft;

			this.btnText.BackColor =  System.Drawing.Color.Transparent;
			this.btnText.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.btnText.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.btnText.Location =  new System.Drawing.Point(408, 16);
			this.btnText.Name =  "btnText";
			this.btnText.TabIndex =  5;
			this.btnText.Text =  "text";
			this.btnText.Click +=  new System.EventHandler(this.btnText_Click);

			this.excelSave.DefaultExt =  "csv";
			this.excelSave.Filter =  "VALMEMEX report (*.csv)|*.csv";
			this.excelSave.RestoreDirectory =  true;
			this.excelSave.Title =  "enter a filename to save";

			this.outlookSave.DefaultExt =  "vcs";
			this.outlookSave.Filter =  "VALMEMEX report (*.vcs)|*.vcs";
			this.outlookSave.RestoreDirectory =  true;
			this.outlookSave.Title =  "enter a filename to save";

			this.chkAllTodo.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.chkAllTodo.ImeMode =  System.Windows.Forms.ImeMode.NoControl;
			this.chkAllTodo.Location =  new System.Drawing.Point(320, 16);
			this.chkAllTodo.Name =  "chkAllTodo";
			this.chkAllTodo.Size =  new System.Drawing.Size(56, 16);
			this.chkAllTodo.TabIndex =  4;
			this.chkAllTodo.Text =  "all";
			this.chkAllTodo.CheckedChanged +=  new System.EventHandler(this.chkAllTodo_CheckedChanged);

			this.REP_txtCateg.Location =  new System.Drawing.Point(88, 8);
			this.REP_txtCateg.Name =  "REP_txtCateg";
			this.REP_txtCateg.Size =  new System.Drawing.Size(80, 20);
			this.REP_txtCateg.TabIndex =  1;
			this.REP_txtCateg.Text =  "VALMEMEX";

			this.lblCateg.BorderStyle =  System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCateg.FlatStyle =  System.Windows.Forms.FlatStyle.System;
			this.lblCateg.Location =  new System.Drawing.Point(24, 12);
			this.lblCateg.Name =  "lblCateg";
			this.lblCateg.Size =  new System.Drawing.Size(56, 16);
			this.lblCateg.TabIndex =  0;
			this.lblCateg.Text =  "category";
			this.AutoScaleBaseSize =  new System.Drawing.Size(5, 13);
			this.BackColor =  System.Drawing.Color.LightSteelBlue;
			this.CancelButton =  this.btnExit;
			this.ClientSize =  new System.Drawing.Size(498, 368);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblCateg,
				this.REP_txtCateg,
				this.chkAllTodo,
				this.btnText,
				this.lblStatus,
				this.panel1,
				this.btnExit,
				this.btnOutlook,
				this.btnExcel,
				this.chkAllDraw,
				this.chkAllAct});
			this.FormBorderStyle =  System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon =  ((System.Drawing.Icon)(res.GetObject("$this.Icon")));
			this.MaximizeBox =  false;
			this.MinimizeBox =  false;
			this.Name =  "Report";
			this.ShowInTaskbar =  false;
			this.StartPosition =  System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text =  "Report";
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		#endregion Designer stuff

		#region Button checkbox region start

		/// <summary>
		/// Checking "all" checks only enabled activity boxes, while unchecking clears every box,
		/// enabled or not.
		/// </summary>
		private void chkAllAct_CheckedChanged(object sender, System.EventArgs e) {

			if (chkAllAct.Checked)
				for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++) {
					if (chkAct[i].Enabled)
						chkAct[i].Checked = true;
				}
			else
				for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++)
					chkAct[i].Checked = false;
		}

		private void chkAllDrawcal_CheckedChanged(object sender, System.EventArgs e) {

			if (chkAllDraw.Checked)
				for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++) {
					if (chkDra[i].Enabled)
						chkDra[i].Checked = true;
				}
			else
				for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++)
					chkDra[i].Checked = false;
		}

		private void chkAllTodo_CheckedChanged(object sender, System.EventArgs e) {

			if (chkAllTodo.Checked)
				for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++) {
					
					if (chkTod[i].Enabled)
						chkTod[i].Checked = true;
				}
			else
				for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++)
					chkTod[i].Checked = false;

		}

		#endregion
		
		private void ChkDrawcal_CheckedChanged(object sender, System.EventArgs e) {

			CheckBox	box = (CheckBox) sender;
			int			i = (int) box.Tag;

			if (box.Checked)
				chkTod[i].Enabled = false;
			else
				if (bTodo[i])
					chkTod[i].Enabled = true;
	
		}

		private void ChkTodo_CheckedChanged(object sender, System.EventArgs e) {

			CheckBox	box = (CheckBox) sender;
			int			i = (int) box.Tag;

			if (box.Checked)
				chkDra[i].Enabled = false;
			else
				if (bDrawcal[i])
					chkDra[i].Enabled = true;

		}


		#region Button click region start

		/// <summary>
		/// Creates the report folder if needed and opens the save dialog there; on OK it rebuilds
		/// PrintDb and writes a header plus one comma-separated line per entry, using the
		/// StreamWriter default UTF-8 encoding. Any exception during writing is reported as a
		/// failed save.
		/// </summary>
		private void btnText_Click(object sender, System.EventArgs e) {

			DirectoryInfo dir = new DirectoryInfo(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_ReportDir);

			if (!dir.Exists)
				dir.Create();

			txtSave.InitialDirectory = VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_ReportDir;

			if (txtSave.ShowDialog() == DialogResult.OK) {

				string sFile = txtSave.FileName;

				// ResetIndex must run first, because CopyDates appends at the current counters;
				// otherwise a second export would repeat earlier entries and fill the 10-entry
				// limit.
				this.ResetIndex();
				this.CopyDates();

				try {
					using (StreamWriter wrt = new StreamWriter(sFile)) {

						wrt.Write("date"); wrt.Write(","); wrt.Write("day"); wrt.Write(","); wrt.Write("event"); wrt.Write(","); wrt.WriteLine("todo");

						// Output order is year slot, then day of year, then insertion order within
						// the day; slot 0 of each day is never filled because DayOfYear starts at
						// 1.
						for (int j = 0; j < 3; j++)
							for (int k = 1; k < 367; k++) {
								if (iIndex[j, k] > 0) {

									for (int l = 0; l < iIndex[j, k]; l++) {
										wrt.Write(PrintDb[j, k, l].dt.ToShortDateString()); wrt.Write(",");
										// The day column is the first three letters of the
										// DayOfWeek enum name, for example "Mon", whatever the
										// current culture.
										wrt.Write(PrintDb[j, k, l].dt.DayOfWeek.ToString().Substring(0, 3)); wrt.Write(",");
										wrt.Write(PrintDb[j, k, l].sAct); wrt.Write(",");
										wrt.WriteLine(PrintDb[j, k, l].sCap);
									}
								}
							}

					}

					status.WriteStatus(lblStatus, "Text file saved!", Color.LimeGreen);

				}
				catch (Exception) {
					status.WriteStatus(lblStatus, "Save failed!", Color.OrangeRed);
				}

			}

		}

		private void btnExcel_Click(object sender, System.EventArgs e) {

			DirectoryInfo dir = new DirectoryInfo(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_ReportDir);

			if (!dir.Exists)
				dir.Create();

			excelSave.InitialDirectory = VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_ReportDir;

			if (excelSave.ShowDialog() == DialogResult.OK) {

				string sFile = excelSave.FileName;

				this.ResetIndex();
				this.CopyDates();

				try {

					// Same layout as the text export, but written in the system default ANSI
					// encoding with the culture list separator between columns.
					using (StreamWriter wrt = new StreamWriter(sFile, false, Encoding.Default)) {

						wrt.Write("date"); wrt.Write(sListSeparator); wrt.Write("day"); wrt.Write(sListSeparator); wrt.Write("event"); wrt.Write(sListSeparator); wrt.WriteLine("todo");

						for (int j = 0; j < 3; j++)
							for (int k = 1; k < 367; k++) {
								if (iIndex[j, k] > 0) {

									for (int l = 0; l < iIndex[j, k]; l++) {
										wrt.Write(PrintDb[j, k, l].dt.ToShortDateString()); wrt.Write(sListSeparator);
										wrt.Write(PrintDb[j, k, l].dt.DayOfWeek.ToString().Substring(0, 3)); wrt.Write(sListSeparator);
										wrt.Write(PrintDb[j, k, l].sAct); wrt.Write(sListSeparator);
										wrt.WriteLine(PrintDb[j, k, l].sCap);
									}
								}
							}

					}

					status.WriteStatus(lblStatus, "Excel file saved!", Color.LimeGreen);

				}
				catch (Exception) {
					status.WriteStatus(lblStatus, "Save failed!", Color.OrangeRed);
				}

			}

		}

		private void btnOutlook_Click(object sender, System.EventArgs e) {

			DirectoryInfo dir = new DirectoryInfo(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_ReportDir);

			if (!dir.Exists)
				dir.Create();

			outlookSave.InitialDirectory = VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_ReportDir;

			if (outlookSave.ShowDialog() == DialogResult.OK) {

				string sFile = outlookSave.FileName;

				this.ResetIndex();
				this.CopyDates();

				try {

					DateTime	dt;
					string		sDate;

					using (StreamWriter wrt = new StreamWriter(sFile, false, Encoding.Default)) {

						// Each entry becomes one VEVENT inside a single VCALENDAR block, and the
						// category text box value is written into every event.
						wrt.WriteLine("BEGIN:VCALENDAR");

						for (int j = 0; j < 3; j++)
							for (int k = 1; k < 367; k++) {
								if (iIndex[j, k] > 0) {

									for (int l = 0; l < iIndex[j, k]; l++) {

										wrt.WriteLine("BEGIN:VEVENT");
										wrt.WriteLine("CATEGORIES:" + REP_txtCateg.Text);

										wrt.Write("SUMMARY:");
										wrt.Write(PrintDb[j, k, l].sAct);
										wrt.Write(" ");
										wrt.WriteLine(PrintDb[j, k, l].sCap);

										wrt.Write("DESCRIPTION:");
										wrt.Write(PrintDb[j, k, l].sAct);
										wrt.Write(" ");
										wrt.WriteLine(PrintDb[j, k, l].sCap);

										dt = PrintDb[j, k, l].dt;
										// The start hour is the entry's position within its day
										// plus 8, so a day's entries get 08:00, 09:00 and so on,
										// up to 17:00 for the tenth. For example, the third entry
										// on 5 March 2024 starts at "20240305T100000", written
										// without a time zone designator.
										sDate = dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + "T" + (l + 8).ToString("00") + "00" + "00";
										wrt.Write("DTSTART:");
										wrt.WriteLine(sDate);

										// Each event ends 30 minutes after it starts, for example
										// "20240305T103000".
										sDate = dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + "T" + (l + 8).ToString("00") + "30" + "00";
										wrt.Write("DTEND:");
										wrt.WriteLine(sDate);

										wrt.WriteLine("END:VEVENT");
									}
								}
							}

						wrt.WriteLine("END:VCALENDAR");

					}

					status.WriteStatus(lblStatus, "Outlook file saved!", Color.LimeGreen);

				}
				catch (Exception) {
					status.WriteStatus(lblStatus, "Save failed!", Color.OrangeRed);
				}

			}

		}

		private void btnExit_Click(object sender, System.EventArgs e) {

			this.Close();

		}

		#endregion
		
		#region Method region start

		private void CopyDates() {

			VALMEMEXCalendar.FillArrayListTodo(); // update the array lists
			
			DateTime	dt;
			int			iAct;
			int			iDayOfYear;
			int			j;

			for (int month = 1; month < 13; month++) {

				for (int day = 1; day < 32; day++) {

					// Only days whose column 0 is not Fix.eNoexist are turned into a DateTime.
					if (VALMEMEXCalendar.GetFix(month, day, 0) != (int)VALMEMEXCalendar.Fix.eNoexist) {

						dt = new DateTime(VALMEMEXCalendar.GLOB_iYear, month, day);

						// The activity row comes from column 2 minus Fix.eVar and is range-checked
						// before chkAct is indexed, so codes outside the rows are skipped.
						iAct = VALMEMEXCalendar.GetFix(month, day, 2) - (int)VALMEMEXCalendar.Fix.eVar;
						iDayOfYear = dt.DayOfYear;

						if ((iAct >= 0) && (iAct <= VALMEMEXCalendar.GLOB_iActivity))
							if (chkAct[iAct].Checked) {

								if (iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear] < 10) {

									// The activity label is the column 3 caption and group joined
									// by "-", with an empty caption field.
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].sAct = VALMEMEXCalendar.GetCap(month, day, 3) + "-" + VALMEMEXCalendar.GetGroup(month, day, 3);
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].dt = dt;
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].sCap = "";
									iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]++;
								}
							}

					}

				}
			}

			for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++)
				if (chkDra[i].Checked)
					for (j = 0; j < VALMEMEXCalendar.DayListTodo[i].Count; j++)
						for (int k = 0; k <= VALMEMEXCalendar.GLOB_iTodo; k++)
							if (TodoList.model[i, j, k].bVisible) {

								dt = ((DateTime) VALMEMEXCalendar.DayListTodo[i][j]).Date;

								// The shift can cross a year boundary, which is why three year
								// slots exist; for example, 30 December plus 3 days gives 2
								// January of the next year, stored at slot 2, day 2.
								dt = dt.AddDays(TodoList.model[i, j, k].iMov);
								iDayOfYear = dt.DayOfYear;

								if (iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear] < 10) {
									// Label is the activity text plus the 1-based position of the
									// date in DayListTodo, for example "Run-3".
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].sAct = VALMEMEXCalendar.InpText[i].Text + "-" + (j + 1).ToString();
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].dt = dt;
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].sCap = TodoList.model[i, j, k].sCap;
									iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]++;
								}
							}
			
			// copy todo
			for (int i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++)
				if (chkTod[i].Checked)
					for (j = 0; j < VALMEMEXCalendar.DayListTodo[i].Count; j++)
						for (int k = 0; k <= VALMEMEXCalendar.GLOB_iTodo; k++)
							if (TodoList.model[i, j, k].sCap != "") { // todo is printed even if embedded

								// Same date shift and storage as the drawcal pass; only the
								// selection test differs (non-empty caption instead of bVisible).
								dt = ((DateTime) VALMEMEXCalendar.DayListTodo[i][j]).Date;
								dt = dt.AddDays(TodoList.model[i, j, k].iMov);
								iDayOfYear = dt.DayOfYear;

								if (iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear] < 10) {
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].sAct = VALMEMEXCalendar.InpText[i].Text + "-" + (j + 1).ToString();
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].dt = dt;
									PrintDb[(dt.Year - GLOB_iYear + 1), iDayOfYear, iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]].sCap = TodoList.model[i, j, k].sCap;
									iIndex[(dt.Year - GLOB_iYear + 1), iDayOfYear]++;
								}
							}
		}

		/// <summary>
		/// Clears only the counters; old PrintDb contents remain but are never read, because
		/// readers stop at the counter.
		/// </summary>
		private void ResetIndex() {
			for (int j = 0; j < 3; j++)
				for (int k = 0; k < 367; k++)
					iIndex[j, k] = 0;
		}

		/// <summary>
		/// Replaces each control's text with the translation for its key; an empty lookup result
		/// keeps the designer default text.
		/// </summary>
		private void ChangeLanguage() {

			string		text;

			Language	lang = new Language();

			if ((text = lang.ChangeLanguage("REP_HEADER")) != "") this.Text = text;
			if ((text = lang.ChangeLanguage("REP_CATEGORY")) != "") this.lblCateg.Text = text;
			if ((text = lang.ChangeLanguage("REP_ALL_ACTIVITY")) != "") this.chkAllAct.Text = text;
			if ((text = lang.ChangeLanguage("REP_ALL_DRAW")) != "") this.chkAllDraw.Text = text;
			if ((text = lang.ChangeLanguage("REP_ALL_TODO")) != "") this.chkAllTodo.Text = text;
			if ((text = lang.ChangeLanguage("REP_TEXT")) != "") this.btnText.Text = text;
			if ((text = lang.ChangeLanguage("REP_EXCEL")) != "") this.btnExcel.Text = text;
			if ((text = lang.ChangeLanguage("REP_OUTLOOK")) != "") this.btnOutlook.Text = text;
			if ((text = lang.ChangeLanguage("REP_EXIT")) != "") this.btnExit.Text = text;
			if ((text = lang.ChangeLanguage("REP_STATUS")) != "") this.lblStatus.Text = text;
			if ((text = lang.ChangeLanguage("REP_COLOR")) != "") this.lblColor.Text = text;
			if ((text = lang.ChangeLanguage("REP_LABEL")) != "") this.lblLabel.Text = text;
			if ((text = lang.ChangeLanguage("REP_ACTIVITY")) != "") this.lblActivity.Text = text;
			if ((text = lang.ChangeLanguage("REP_DRAW")) != "") this.lblDraw.Text = text;
			if ((text = lang.ChangeLanguage("REP_TODO")) != "") this.lblTodo.Text = text;

		}
		#endregion

	}

}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VALMEMEX {
	/// <summary>
	/// Summary description for TodoList.
	/// </summary>
	internal class TodoList : System.Windows.Forms.Form {
		/// <summary>
		/// Writes the confirmation texts of the copy buttons into lblStatus.
		/// </summary>
		private Status status = new Status();

		// constant
		internal const int GLOB_iDaySum = 53;
		internal const int GLOB_iTodoSum = 30; // last one (30) would be overwritting pro activ-exit todo.
		// variables
		private int GLOB_iCurrentAct;
		/// <summary>
		/// Number of date tabs built by ReadTodoList, capped at GLOB_iDaySum; every loop over tabs
		/// uses it as an exclusive bound.
		/// </summary>
		internal static int GLOB_iDay;
		/// <summary>
		/// Number of dates saved in DayListBack at the last write; ReadTodoList searches that many
		/// saved days when matching dates to model entries.
		/// </summary>
		internal static int GLOB_iBack;
		/// <summary>
		/// Row spacing and row height; ReadTodoList sets both before it calls BuildTodoFields,
		/// which uses them to place the rows.
		/// </summary>
		private int iDistanceHeight;
		private int iHeight;
		/// <summary>
		/// Direction of the next Mov_Click sort: false sorts shifts ascending, true descending. It
		/// flips after each sort.
		/// </summary>
		private bool bSort;
		// controls
		private System.Windows.Forms.TabControl tabCtrl = new System.Windows.Forms.TabControl();
		/// <summary>
		/// Indexed by event position; entries past GLOB_iDay are removed and nulled by
		/// ReadTodoList.
		/// </summary>
		private System.Windows.Forms.TabPage[] tabDay = new System.Windows.Forms.TabPage[GLOB_iDaySum];
		private System.Windows.Forms.Label lblHeader1 = new System.Windows.Forms.Label();
		private System.Windows.Forms.Label lblHeader2 = new System.Windows.Forms.Label();
		private System.Windows.Forms.Label lblHeader3 = new System.Windows.Forms.Label();
		/// <summary>
		/// Per-tab copies of the hidden template labels lbl1 to lbl6, used as column headers on
		/// each tab.
		/// </summary>
		private System.Windows.Forms.Label[] Label1 = new System.Windows.Forms.Label[GLOB_iDaySum];
		private System.Windows.Forms.Label[] Label2 = new System.Windows.Forms.Label[GLOB_iDaySum];
		private System.Windows.Forms.Label[] Label3 = new System.Windows.Forms.Label[GLOB_iDaySum];
		private System.Windows.Forms.Label[] Label4 = new System.Windows.Forms.Label[GLOB_iDaySum];
		private System.Windows.Forms.Label[] Label5 = new System.Windows.Forms.Label[GLOB_iDaySum];
		private System.Windows.Forms.Label[] Label6 = new System.Windows.Forms.Label[GLOB_iDaySum];
		private System.Windows.Forms.PictureBox[] PicArrow = new System.Windows.Forms.PictureBox[GLOB_iDaySum];
		private Todo[,] todo = new Todo[GLOB_iDaySum, GLOB_iTodoSum];
		/// <summary>
		/// Third index 1 to 7 is Monday to Sunday; index 0 is never filled.
		/// </summary>
		private Label[,,] ChkLbl = new Label[GLOB_iDaySum, GLOB_iTodoSum, 8];
		/// <summary>
		/// Live weekday state per label; iStatus 1 marks the weekday of the row's computed date,
		/// and Chk_Click reads it from here.
		/// </summary>
		private Chk[,,] ChkChk = new Chk[GLOB_iDaySum, GLOB_iTodoSum, 8];
		/// <summary>
		/// Background colours of the weekday labels: cActiv marks the weekday that CalcDate
		/// computed for the row.
		/// </summary>
		private Color cInactiv = Color.White;
		private Color cActiv = Color.LightCoral;
		private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblCheck;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblCap;
		private System.Windows.Forms.Label lblRun;
		private System.Windows.Forms.Label lblVis;
		private System.Windows.Forms.Label lblMov;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.PictureBox picArrow;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblActivity;
		private System.Windows.Forms.Button btnOne;
		private System.Windows.Forms.Button btnAll;
		private System.Windows.Forms.Button btnFrom;
		private System.Windows.Forms.Label lblCopy;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl6;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblText;
		/// <summary>
		/// Set by ModelClear(act, false). The next ReadTodoList then fills only the first tab, from
		/// model day 0, without matching dates.
		/// </summary>
		private bool[] bCopyNew = new bool[GLOB_iDaySum];

		/// <summary>
		/// Builds the designer controls, clears the shared model, sets a single row and configures
		/// the header, tab control and tooltips.
		/// </summary>
		public TodoList() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// reset varialbes
			for(int i = 0; i < GLOB_iDaySum; i++) {
				bCopyNew[i] = false;
				for(int j = 0; j < GLOB_iDaySum; j++) {
					for(int k = 0; k < GLOB_iTodoSum; k++) {
						model[i,j,k].sCap = "";
						model[i,j,k].iMov =  0;
						model[i,j,k].bVisible = false;
					}
				}
			}
			// GLOB_iTodo is the highest row index, so 0 means one row; every row loop uses it as
			// an inclusive bound.
			VALMEMEXCalendar.GLOB_iTodo = 0;

			//Build Header Fields
			lblHeader1.Name = "TOD_lblHeader";
			// lblActivity is a hidden template; lblHeader1 copies its position, size, colour, text
			// and font.
			lblHeader1.Location = new System.Drawing.Point(lblActivity.Left, 0);
			lblHeader1.Size = new System.Drawing.Size(lblActivity.Width, lblActivity.Height);
			lblHeader1.BorderStyle = BorderStyle.None;
			lblHeader1.BackColor = lblActivity.BackColor;
			lblHeader1.Text = lblActivity.Text;
			lblHeader1.TextAlign = lblActivity.TextAlign;
			lblHeader1.Font = new System.Drawing.Font(lblActivity.Font.FontFamily, lblActivity.Font.Size, lblActivity.Font.Style);
			// add TabControl to Control-Collection for automatical Dispose during closing 
			this.Controls.Add(lblHeader1);
			// The tab control then starts just below the header: lblHeader1 X (0) plus its height
			// (24) gives a top of 24.
			this.Controls.Add(tabCtrl);
			// change tabControl
			tabCtrl.Top = lblHeader1.Location.X + lblHeader1.Height;
			tabCtrl.Left = 0;
			// 536 with the designer values, so the tabs end just past the draw column.
			tabCtrl.Width = lbl6.Left + lbl6.Width + 16;
			// force the certain tabsize
			// must be done, otherwise tabsize depends on para caption size 
			tabCtrl.SizeMode = TabSizeMode.Fixed;
			// With fixed sizing every date tab is 50 by 18 pixels, whatever its text.
			tabCtrl.ItemSize = new System.Drawing.Size(50, 18);

			// tooltips
			toolTip.InitialDelay = 200;
			// Tooltips appear after 200 ms and stay up for 15 s, which leaves time to read the
			// long texts.
			toolTip.AutoPopDelay = 15000;
			toolTip.SetToolTip(btnOne, "This button is \r\nto copy the todos \r\nof this event/date \r\nto all events/dates \r\nof this one activity.");
			toolTip.SetToolTip(btnAll, "This button is \r\nto copy the todos \r\nof this event/date \r\nto all events/dates \r\nof all activities.");
			toolTip.SetToolTip(btnFrom, "If you enter a new activity \r\nyou can copy the todo list \r\nfrom an existing activity \r\nto this new one. \r\nIt is entered into the event/date \r\nwhich is active at this time. \r\nTo copy them to all events/dates \r\nuse the <one> button.");
		}

		/// <summary>
		/// Entry point that loads an activity: it stores the activity index, sizes the form and
		/// builds the tabs. It then fills the rows from the model, so it must run before the form
		/// is shown.
		/// </summary>
		public void ReadTodoList(int iActivity) {
			GLOB_iCurrentAct = iActivity;
			GLOB_iDay = VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct].Count;
			GLOB_iBack = VALMEMEXCalendar.DayListBack[GLOB_iCurrentAct].Count;

			// Runs before the tabs are built, so the localized header texts reach the per-tab
			// copies of lbl1 to lbl6.
			ChangeLanguage();
			// Build Header
			lblHeader2.Location = new Point(lblColor.Left, 4);
			lblHeader2.Size = new System.Drawing.Size(lblColor.Width, lblColor.Height);
			lblHeader2.BorderStyle = BorderStyle.FixedSingle;
			// Colour swatch of the current activity.
			lblHeader2.BackColor = VALMEMEXCalendar.colorVar[GLOB_iCurrentAct];
			this.Controls.Add(lblHeader2);

			lblHeader3.Location = new Point(lblText.Left, 4);
			lblHeader3.Size = new System.Drawing.Size(lblText.Width, lblText.Height);
			lblHeader3.BorderStyle = BorderStyle.None;
			lblHeader3.BackColor = lblText.BackColor;
			lblHeader3.TextAlign = lblText.TextAlign;
			lblHeader3.Font = new System.Drawing.Font(lblText.Font.FontFamily, lblText.Font.Size, lblText.Font.Style);
			string sHeader3 = VALMEMEXCalendar.InpText[GLOB_iCurrentAct].Text;
			lblHeader3.AutoSize = true;
			lblHeader3.Text = sHeader3;
			// PreferredWidth follows the text, so characters are dropped from the end until
			// the caption fits the lblText width.
			while(lblHeader3.PreferredWidth > lblText.Width) {
				sHeader3 = sHeader3.Substring(0, sHeader3.Length - 1); 
				lblHeader3.Text = sHeader3;
			}
			// With AutoSize off, the width is fixed to that of the shortened caption.
			lblHeader3.AutoSize = false;
			lblHeader3.Width = lblHeader3.PreferredWidth;
			this.Controls.Add(lblHeader3);

			// change heights through todo amount
			iDistanceHeight = 4;
			// lblRun is 16 high, so each row takes 16 + 4 = 20 pixels.
			iHeight = lblRun.Height;

			//Form!!
			int iFormHeight = (VALMEMEXCalendar.GLOB_iTodo + 1) * (iHeight + iDistanceHeight) + 140;
			if(iFormHeight < btnFrom.Top + btnFrom.Height + 40) {
				iFormHeight = btnFrom.Top + btnFrom.Height + 40; // distance not only at + 20, so baary changeable!
			}
			this.Height = iFormHeight;

			//TabControl
			tabCtrl.Height = iFormHeight - 80;

			// The status line sits 52 pixels above the form bottom and is as wide as the tabs.
			lblStatus.Top = iFormHeight - 52;
			lblStatus.Width = tabCtrl.Width;
			//avoid crash because too much days, must be max 51, otherwise need 53!
			if(GLOB_iDay > GLOB_iDaySum) {GLOB_iDay = GLOB_iDaySum;}

			//Build TodoList
			tabCtrl.SuspendLayout();
			// A tab still in tabCtrl from an earlier call is reused together with its controls;
			// otherwise a new page is created.
			for(int i = 0; i < GLOB_iDay; i++) {
				if(tabCtrl.Contains(tabDay[i]) != true) {
					tabDay[i] = new TabPage();
					tabCtrl.Controls.Add(tabDay[i]);
				}
				tabDay[i].SuspendLayout();
				tabDay[i].BackColor = System.Drawing.Color.LightSteelBlue;
				// write Tab-dates (normal) -> todos attached to the event/date
				tabDay[i].Text = ((DateTime)VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct][i]).Date.ToString("dd/MM/");
				// Build Todo-Fields
				BuildTodoFields(tabDay[i], i);
				// Build CheckBox-Fields
				BuildCheckFields(tabDay[i], i);
				tabDay[i].ResumeLayout();
			}
			// Tabs beyond the current date count are removed and nulled, so a later call with more
			// dates creates them anew.
			for(int i = GLOB_iDay; i < GLOB_iDaySum; i++) {
				if(tabCtrl.Contains(tabDay[i])) {
					tabCtrl.Controls.Remove(tabDay[i]);
					tabDay[i] = null;
				}
			}
			tabCtrl.ResumeLayout();
			// write ToDoList-Model
			if(bCopyNew[GLOB_iCurrentAct]) {
				bCopyNew[GLOB_iCurrentAct] = false;
				ResetTodoList(GLOB_iDay, VALMEMEXCalendar.GLOB_iTodo);
				for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
					todo[0,x].ChkVis.Enabled = true;
					todo[0,x].ChkVis.Checked = model[GLOB_iCurrentAct, 0, x].bVisible;
					todo[0,x].InpCap.Text = model[GLOB_iCurrentAct, 0, x].sCap;
					todo[0,x].InpMov.Text = model[GLOB_iCurrentAct, 0, x].iMov.ToString();
					todo[0,x].iMovOld = model[GLOB_iCurrentAct, 0, x].iMov;
					CalcDate(0, x, model[GLOB_iCurrentAct, 0, x].iMov);
				}
			}
			else {
				// Model days are stored in DayListBack order, so each current date is looked up
				// among the saved dates with object.Equals. The first match supplies its rows; a
				// date without a match keeps the empty reset row.
				ResetTodoList(GLOB_iDay, VALMEMEXCalendar.GLOB_iTodo);
				for(int x = 0; x < GLOB_iDay; x++) {
					for(int y = 0; y < GLOB_iBack; y++) {
						// second test, because of copying from days menu!
						if(object.Equals(VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct][x], VALMEMEXCalendar.DayListBack[GLOB_iCurrentAct][y])) {
							for(int z = 0; z <= VALMEMEXCalendar.GLOB_iTodo; z++) {
								todo[x,z].ChkVis.Enabled = true;
								todo[x,z].ChkVis.Checked = model[GLOB_iCurrentAct, y, z].bVisible;
								todo[x,z].InpCap.Text = model[GLOB_iCurrentAct, y, z].sCap;
								todo[x,z].InpMov.Text = model[GLOB_iCurrentAct, y, z].iMov.ToString();
								todo[x,z].iMovOld = model[GLOB_iCurrentAct, y, z].iMov;
								CalcDate(x, z, model[GLOB_iCurrentAct, y, z].iMov);
							}
							break;
						}
					}
				}
			}
			// Opens on the first date tab.
			tabCtrl.SelectedTab = tabDay[0];
		}
		/// <summary>
		/// Stores the form back into the shared model. DayListBack is rebuilt as a copy of the
		/// current dates, so model day i belongs to tab i at the next ReadTodoList.
		/// ModelClear(true) first clears every day and resets bCopyNew.
		/// </summary>
		private void WriteTodoList() {
			VALMEMEXCalendar.DayListBack[GLOB_iCurrentAct].Clear();
			ModelClear(GLOB_iCurrentAct, true);

			for(int i = 0; i < GLOB_iDay; i++) {
				VALMEMEXCalendar.DayListBack[GLOB_iCurrentAct].Add(VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct][i]);
				for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
					model[GLOB_iCurrentAct, i, x].bVisible = todo[i,x].ChkVis.Checked;
					model[GLOB_iCurrentAct, i, x].sCap = todo[i,x].InpCap.Text;
					try {
						// A shift that is not a number is saved as 0.
						model[GLOB_iCurrentAct, i, x].iMov = Convert.ToInt32(todo[i,x].InpMov.Text);
					} catch(FormatException) {
						model[GLOB_iCurrentAct, i, x].iMov = 0;
					}
				}
			}
		}
		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TodoList));
			this.lblCap = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblRun = new System.Windows.Forms.Label();
			this.lbl2 = new System.Windows.Forms.Label();
			this.lbl6 = new System.Windows.Forms.Label();
			this.lbl3 = new System.Windows.Forms.Label();
			this.lbl4 = new System.Windows.Forms.Label();
			this.lblMov = new System.Windows.Forms.Label();
			this.lblCheck = new System.Windows.Forms.Label();
			this.lbl5 = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblVis = new System.Windows.Forms.Label();
			this.lbl1 = new System.Windows.Forms.Label();
			this.lblActivity = new System.Windows.Forms.Label();
			this.btnOne = new System.Windows.Forms.Button();
			this.btnAll = new System.Windows.Forms.Button();
			this.btnFrom = new System.Windows.Forms.Button();
			this.lblColor = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.lblCopy = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.picArrow = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lblCap
			// 
			this.lblCap.BackColor = System.Drawing.Color.Transparent;
			this.lblCap.BorderStyle = BorderStyle.FixedSingle;
			this.lblCap.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCap.Location = new System.Drawing.Point(48, 32);
			this.lblCap.Name = "lblCap";
			this.lblCap.Size = new System.Drawing.Size(160, 16);
			this.lblCap.TabIndex = 11;
			this.lblCap.Visible = false;
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(600, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(40, 24);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(464, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(0, 0);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "ESC";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblRun
			// 
			this.lblRun.BackColor = System.Drawing.Color.Transparent;
			this.lblRun.BorderStyle = BorderStyle.FixedSingle;
			this.lblRun.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblRun.Location = new System.Drawing.Point(8, 32);
			this.lblRun.Name = "lblRun";
			this.lblRun.Size = new System.Drawing.Size(32, 16);
			this.lblRun.TabIndex = 9;
			this.lblRun.Visible = false;
			// 
			// lbl2
			// 
			this.lbl2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lbl2.BorderStyle = BorderStyle.Fixed3D;
			this.lbl2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl2.Location = new System.Drawing.Point(48, 8);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(160, 16);
			this.lbl2.TabIndex = 3;
			this.lbl2.Text = "label";
			this.lbl2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbl2.Visible = false;
			// 
			// lbl6
			// 
			this.lbl6.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lbl6.BorderStyle = BorderStyle.Fixed3D;
			this.lbl6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbl6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl6.Location = new System.Drawing.Point(464, 8);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(56, 16);
			this.lbl6.TabIndex = 2;
			this.lbl6.Text = "draw cal";
			this.lbl6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbl6.Visible = false;
			// 
			// lbl3
			// 
			this.lbl3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lbl3.BorderStyle = BorderStyle.Fixed3D;
			this.lbl3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbl3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl3.Location = new System.Drawing.Point(216, 8);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(40, 16);
			this.lbl3.TabIndex = 4;
			this.lbl3.Text = "move";
			this.lbl3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbl3.Visible = false;
			// 
			// lbl4
			// 
			this.lbl4.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lbl4.BorderStyle = BorderStyle.Fixed3D;
			this.lbl4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl4.Location = new System.Drawing.Point(272, 8);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(136, 16);
			this.lbl4.TabIndex = 5;
			this.lbl4.Text = "day of the week";
			this.lbl4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl4.Visible = false;
			// 
			// lblMov
			// 
			this.lblMov.BackColor = System.Drawing.Color.Transparent;
			this.lblMov.BorderStyle = BorderStyle.FixedSingle;
			this.lblMov.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMov.Location = new System.Drawing.Point(216, 32);
			this.lblMov.Name = "lblMov";
			this.lblMov.Size = new System.Drawing.Size(40, 16);
			this.lblMov.TabIndex = 12;
			this.lblMov.Visible = false;
			// 
			// lblCheck
			// 
			this.lblCheck.BackColor = System.Drawing.Color.Transparent;
			this.lblCheck.BorderStyle = BorderStyle.FixedSingle;
			this.lblCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCheck.Location = new System.Drawing.Point(272, 32);
			this.lblCheck.Name = "lblCheck";
			this.lblCheck.Size = new System.Drawing.Size(16, 16);
			this.lblCheck.TabIndex = 13;
			this.lblCheck.Visible = false;
			// 
			// lbl5
			// 
			this.lbl5.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lbl5.BorderStyle = BorderStyle.Fixed3D;
			this.lbl5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbl5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl5.Location = new System.Drawing.Point(416, 8);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(40, 16);
			this.lbl5.TabIndex = 6;
			this.lbl5.Text = "date";
			this.lbl5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbl5.Visible = false;
			// 
			// lblDate
			// 
			this.lblDate.BackColor = System.Drawing.Color.Transparent;
			this.lblDate.BorderStyle = BorderStyle.FixedSingle;
			this.lblDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDate.Location = new System.Drawing.Point(416, 32);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(40, 16);
			this.lblDate.TabIndex = 14;
			this.lblDate.Visible = false;
			// 
			// lblVis
			// 
			this.lblVis.BackColor = System.Drawing.Color.Transparent;
			this.lblVis.BorderStyle = BorderStyle.FixedSingle;
			this.lblVis.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVis.Location = new System.Drawing.Point(480, 32);
			this.lblVis.Name = "lblVis";
			this.lblVis.Size = new System.Drawing.Size(16, 16);
			this.lblVis.TabIndex = 17;
			this.lblVis.Visible = false;
			// 
			// lbl1
			// 
			this.lbl1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lbl1.BorderStyle = BorderStyle.Fixed3D;
			this.lbl1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl1.Location = new System.Drawing.Point(8, 8);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(32, 16);
			this.lbl1.TabIndex = 20;
			this.lbl1.Text = "todo";
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbl1.Visible = false;
			// 
			// lblActivity
			// 
			this.lblActivity.BackColor = System.Drawing.Color.Transparent;
			this.lblActivity.BorderStyle = BorderStyle.FixedSingle;
			this.lblActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblActivity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblActivity.Location = new System.Drawing.Point(0, 104);
			this.lblActivity.Name = "lblActivity";
			this.lblActivity.Size = new System.Drawing.Size(48, 24);
			this.lblActivity.TabIndex = 23;
			this.lblActivity.Text = "activity:";
			this.lblActivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblActivity.Visible = false;
			// 
			// btnOne
			// 
			this.btnOne.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOne.Location = new System.Drawing.Point(544, 72);
			this.btnOne.Name = "btnOne";
			this.btnOne.Size = new System.Drawing.Size(96, 24);
			this.btnOne.TabIndex = 1;
			this.btnOne.TabStop = false;
			this.btnOne.Text = "inside activity";
			this.btnOne.Click += new System.EventHandler(this.btnOne_Click);
			// 
			// btnAll
			// 
			this.btnAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAll.Location = new System.Drawing.Point(544, 104);
			this.btnAll.Name = "btnAll";
			this.btnAll.Size = new System.Drawing.Size(96, 24);
			this.btnAll.TabIndex = 2;
			this.btnAll.TabStop = false;
			this.btnAll.Text = "over all activities";
			this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
			// 
			// btnFrom
			// 
			this.btnFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFrom.Location = new System.Drawing.Point(544, 136);
			this.btnFrom.Name = "btnFrom";
			this.btnFrom.Size = new System.Drawing.Size(96, 24);
			this.btnFrom.TabIndex = 3;
			this.btnFrom.TabStop = false;
			this.btnFrom.Text = "from activity";
			this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
			// 
			// lblColor
			// 
			this.lblColor.BackColor = System.Drawing.Color.Transparent;
			this.lblColor.BorderStyle = BorderStyle.FixedSingle;
			this.lblColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblColor.Location = new System.Drawing.Point(56, 104);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(16, 16);
			this.lblColor.TabIndex = 25;
			this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblColor.Visible = false;
			// 
			// lblText
			// 
			this.lblText.BackColor = System.Drawing.Color.Transparent;
			this.lblText.BorderStyle = BorderStyle.FixedSingle;
			this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblText.Location = new System.Drawing.Point(80, 104);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(440, 16);
			this.lblText.TabIndex = 26;
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblText.Visible = false;
			// 
			// lblCopy
			// 
			this.lblCopy.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lblCopy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCopy.Location = new System.Drawing.Point(544, 48);
			this.lblCopy.Name = "lblCopy";
			this.lblCopy.Size = new System.Drawing.Size(96, 24);
			this.lblCopy.TabIndex = 28;
			this.lblCopy.Text = "copy:";
			this.lblCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStatus
			// 
			this.lblStatus.BackColor = System.Drawing.Color.LightGray;
			this.lblStatus.BorderStyle = BorderStyle.Fixed3D;
			this.lblStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStatus.Location = new System.Drawing.Point(0, 200);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(152, 16);
			this.lblStatus.TabIndex = 29;
			this.lblStatus.Text = "status field";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnReset
			// 
			this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset.Location = new System.Drawing.Point(544, 8);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(40, 24);
			this.btnReset.TabIndex = 30;
			this.btnReset.Text = "reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// picArrow
			// 
			this.picArrow.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("picArrow.BackgroundImage")));
			this.picArrow.Location = new System.Drawing.Point(256, 8);
			this.picArrow.Name = "picArrow";
			this.picArrow.Size = new System.Drawing.Size(8, 16);
			this.picArrow.TabIndex = 31;
			this.picArrow.TabStop = false;
			this.picArrow.Visible = false;
			// 
			// TodoList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(650, 224);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.picArrow,
                                                                          this.btnReset,
                                                                          this.lblStatus,
                                                                          this.lblCopy,
                                                                          this.lblText,
                                                                          this.lblColor,
                                                                          this.lblActivity,
                                                                          this.lbl1,
                                                                          this.lbl3,
                                                                          this.lbl4,
                                                                          this.lblMov,
                                                                          this.lblCheck,
                                                                          this.lbl5,
                                                                          this.lblDate,
                                                                          this.lblVis,
                                                                          this.lblCap,
                                                                          this.lblRun,
                                                                          this.lbl2,
                                                                          this.lbl6,
                                                                          this.btnOk,
                                                                          this.btnCancel,
                                                                          this.btnAll,
                                                                          this.btnFrom,
                                                                          this.btnOne});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TodoList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "todo list";
			this.Closed += new System.EventHandler(this.TodoList_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Creates or restyles the header labels of one tab from the hidden templates. It creates
		/// the controls of each row that is not yet on the tab and adds them, then disposes rows
		/// above GLOB_iTodo.
		/// </summary>
		private void BuildTodoFields(TabPage tabDay, int tabDayIndex) {
			int X1, X2, X3, X4, X5, X6, Y1, iRunWidth, iVisWidth, iCapWidth, iMovWidth, iDateWidth, iTop;
			Point point;
			point  = lblRun.Location;	X1 = point.X;
			point  = lblVis.Location;	X2 = point.X;
			point  = lblCap.Location;	X3 = point.X;
			point  = lblMov.Location;	X4 = point.X;
			point  = lblDate.Location;	X5 = point.X;
			point  = lblRun.Location;	Y1 = point.Y;
			iRunWidth  = lblRun.Width;
			iVisWidth  = lblVis.Width;
			iCapWidth  = lblCap.Width;
			iMovWidth  = lblMov.Width;
			iDateWidth = lblDate.Width;
			iTop = Y1;

			tabDay.SuspendLayout();
			// A header label already on this tab is restyled in place; otherwise a new one is
			// created.
			if(tabDay.Contains(this.Label1[tabDayIndex]) != true) {this.Label1[tabDayIndex] = new System.Windows.Forms.Label();}
			this.Label1[tabDayIndex].Location = new System.Drawing.Point(this.lbl1.Location.X, this.lbl1.Location.Y);
			this.Label1[tabDayIndex].Size = new System.Drawing.Size(this.lbl1.Width, this.lbl1.Height); 
			this.Label1[tabDayIndex].BorderStyle = this.lbl1.BorderStyle;
			this.Label1[tabDayIndex].BackColor = this.lbl1.BackColor;
			this.Label1[tabDayIndex].Text = this.lbl1.Text;
			this.Label1[tabDayIndex].TextAlign = this.lbl1.TextAlign;
			if(tabDay.Contains(this.Label2[tabDayIndex]) != true) {this.Label2[tabDayIndex] = new System.Windows.Forms.Label();}
			this.Label2[tabDayIndex].Location = new System.Drawing.Point(this.lbl2.Location.X, this.lbl2.Location.Y);
			this.Label2[tabDayIndex].Size = new System.Drawing.Size(this.lbl2.Width, this.lbl2.Height); 
			this.Label2[tabDayIndex].BorderStyle = this.lbl2.BorderStyle;
			this.Label2[tabDayIndex].BackColor = this.lbl2.BackColor;
			this.Label2[tabDayIndex].Text = this.lbl2.Text;
			this.Label2[tabDayIndex].TextAlign = this.lbl2.TextAlign;
			// Mov_Click is attached only when the label is created, so a reused tab never gets the
			// handler twice.
			if(tabDay.Contains(this.Label3[tabDayIndex]) != true) {this.Label3[tabDayIndex] = new System.Windows.Forms.Label(); this.Label3[tabDayIndex].Click +=new EventHandler(this.Mov_Click);}
			this.Label3[tabDayIndex].Location = new System.Drawing.Point(this.lbl3.Location.X, this.lbl3.Location.Y);
			this.Label3[tabDayIndex].Size = new System.Drawing.Size(this.lbl3.Width, this.lbl3.Height); 
			this.Label3[tabDayIndex].BorderStyle = this.lbl3.BorderStyle;
			this.Label3[tabDayIndex].BackColor = this.lbl3.BackColor;
			this.Label3[tabDayIndex].Text = this.lbl3.Text;
			this.Label3[tabDayIndex].TextAlign = this.lbl3.TextAlign;
			if(tabDay.Contains(this.Label4[tabDayIndex]) != true) {this.Label4[tabDayIndex] = new System.Windows.Forms.Label();}
			this.Label4[tabDayIndex].Location = new System.Drawing.Point(this.lbl4.Location.X, this.lbl4.Location.Y);
			this.Label4[tabDayIndex].Size = new System.Drawing.Size(this.lbl4.Width, this.lbl4.Height); 
			this.Label4[tabDayIndex].BorderStyle = this.lbl4.BorderStyle;
			this.Label4[tabDayIndex].BackColor = this.lbl4.BackColor;
			this.Label4[tabDayIndex].Text = this.lbl4.Text;
			this.Label4[tabDayIndex].TextAlign = this.lbl4.TextAlign;
			if(tabDay.Contains(this.Label5[tabDayIndex]) != true) {this.Label5[tabDayIndex] = new System.Windows.Forms.Label();}
			this.Label5[tabDayIndex].Location = new System.Drawing.Point(this.lbl5.Location.X, this.lbl5.Location.Y);
			this.Label5[tabDayIndex].Size = new System.Drawing.Size(this.lbl5.Width, this.lbl5.Height); 
			this.Label5[tabDayIndex].BorderStyle = this.lbl5.BorderStyle;
			this.Label5[tabDayIndex].BackColor = this.lbl5.BackColor;
			this.Label5[tabDayIndex].Text = this.lbl5.Text;
			this.Label5[tabDayIndex].TextAlign = this.lbl5.TextAlign;
			if(tabDay.Contains(this.Label6[tabDayIndex]) != true) {this.Label6[tabDayIndex] = new System.Windows.Forms.Label();}
			this.Label6[tabDayIndex].Location = new System.Drawing.Point(this.lbl6.Location.X, this.lbl6.Location.Y);
			this.Label6[tabDayIndex].Size = new System.Drawing.Size(this.lbl6.Width, this.lbl6.Height); 
			this.Label6[tabDayIndex].BorderStyle = this.lbl6.BorderStyle;
			this.Label6[tabDayIndex].BackColor = this.lbl6.BackColor;
			this.Label6[tabDayIndex].Text = this.lbl6.Text;
			this.Label6[tabDayIndex].TextAlign = this.lbl6.TextAlign;
			if(tabDay.Contains(this.PicArrow[tabDayIndex]) != true) {this.PicArrow[tabDayIndex] = new System.Windows.Forms.PictureBox();}
			this.PicArrow[tabDayIndex].Location = new System.Drawing.Point(this.picArrow.Location.X, this.picArrow.Location.Y);
			this.PicArrow[tabDayIndex].Size = new System.Drawing.Size(this.picArrow.Width, this.picArrow.Height); 
			this.PicArrow[tabDayIndex].BorderStyle = this.picArrow.BorderStyle;
			this.PicArrow[tabDayIndex].BackgroundImage = this.picArrow.BackgroundImage;

			for(int i = 0; i <= VALMEMEXCalendar.GLOB_iTodo; i++) {
				// RunNum is the marker for the whole row: if it is on the tab, all five row
				// controls are assumed to be there.
				if(tabDay.Contains(todo[tabDayIndex,i].RunNum) != true) {
					todo[tabDayIndex,i].RunNum = new Label();
					todo[tabDayIndex,i].RunNum.Height = iHeight;
					todo[tabDayIndex,i].RunNum.Width = iRunWidth;
					// Row i sits at 32 + i * 20, so row 2 starts at y 72.
					todo[tabDayIndex,i].RunNum.Location = new Point(X1, iTop);
					todo[tabDayIndex,i].RunNum.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
					todo[tabDayIndex,i].RunNum.BorderStyle = BorderStyle.None;
					todo[tabDayIndex,i].RunNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
					// Row numbers shown are 1-based.
					todo[tabDayIndex,i].RunNum.Text = (i + 1).ToString();
					todo[tabDayIndex,i].InpCap = new TextBox();
					todo[tabDayIndex,i].InpCap.Width = iCapWidth;
					todo[tabDayIndex,i].InpCap.Height = iHeight;
					todo[tabDayIndex,i].InpCap.Location = new Point(X3, iTop);
					todo[tabDayIndex,i].InpCap.AutoSize = false;
					todo[tabDayIndex,i].InpCap.MaxLength = 50;
					todo[tabDayIndex,i].InpCap.TextAlign = HorizontalAlignment.Left;
					todo[tabDayIndex,i].InpCap.Leave += new System.EventHandler(this.InpCap_Leave);
					todo[tabDayIndex,i].InpMov = new TextBox();
					todo[tabDayIndex,i].InpMov.Width = iMovWidth;
					todo[tabDayIndex,i].InpMov.Height = iHeight;
					todo[tabDayIndex,i].InpMov.Location = new Point(X4, iTop);
					todo[tabDayIndex,i].InpMov.AutoSize = false;
					todo[tabDayIndex,i].InpMov.TextAlign = HorizontalAlignment.Right;
					// The tag "tab,row", for example "3,1", lets the shared handlers find the row
					// again.
					todo[tabDayIndex,i].InpMov.Tag = tabDayIndex.ToString()+","+i.ToString();
					todo[tabDayIndex,i].InpMov.KeyPress += new KeyPressEventHandler(this.InpMov_KeyPress);
					todo[tabDayIndex,i].InpMov.LostFocus += new System.EventHandler(this.InpMov_LostFocus);
					todo[tabDayIndex,i].ShowDate = new Label();
					todo[tabDayIndex,i].ShowDate.Height = iHeight;
					todo[tabDayIndex,i].ShowDate.Width = iDateWidth;
					todo[tabDayIndex,i].ShowDate.Location = new Point(X5, iTop);
					todo[tabDayIndex,i].ShowDate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
					todo[tabDayIndex,i].ShowDate.BorderStyle = BorderStyle.None;
					todo[tabDayIndex,i].ShowDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
					todo[tabDayIndex,i].ChkVis = new CheckBox();
					todo[tabDayIndex,i].ChkVis.Height = iHeight;
					todo[tabDayIndex,i].ChkVis.Width = iVisWidth;
					todo[tabDayIndex,i].ChkVis.Location = new Point(X2, iTop);
					todo[tabDayIndex,i].ChkVis.FlatStyle = System.Windows.Forms.FlatStyle.System;
					todo[tabDayIndex,i].ChkVis.Tag = tabDayIndex.ToString()+","+i.ToString();
					todo[tabDayIndex,i].ChkVis.Click += new System.EventHandler(this.Visible_Click);
				}
				// iTop advances for every row, existing or new, so new rows land below the
				// existing ones.
				iTop = iTop + iHeight + iDistanceHeight;
			}
			tabDay.ResumeLayout();

			tabDay.SuspendLayout();
			tabDay.Controls.Add(this.Label1[tabDayIndex]);
			tabDay.Controls.Add(this.Label2[tabDayIndex]);
			tabDay.Controls.Add(this.Label3[tabDayIndex]);
			tabDay.Controls.Add(this.Label4[tabDayIndex]);
			tabDay.Controls.Add(this.Label5[tabDayIndex]);
			tabDay.Controls.Add(this.Label6[tabDayIndex]);
			tabDay.Controls.Add(PicArrow[tabDayIndex]);
			// Only rows created above are added; existing rows are already on the tab.
			for(int i = 0; i <= VALMEMEXCalendar.GLOB_iTodo; i++) {
				if(tabDay.Contains(todo[tabDayIndex,i].RunNum) != true) {
					tabDay.Controls.Add(todo[tabDayIndex,i].RunNum);
					tabDay.Controls.Add(todo[tabDayIndex,i].InpCap);
					tabDay.Controls.Add(todo[tabDayIndex,i].InpMov);
					tabDay.Controls.Add(todo[tabDayIndex,i].ShowDate);
					tabDay.Controls.Add(todo[tabDayIndex,i].ChkVis);
				}
			}
			tabDay.ResumeLayout();

			// Rows above the current count are disposed, which takes them off the tab, and their
			// fields nulled, so a later call with more rows creates them anew.
			for(int i = VALMEMEXCalendar.GLOB_iTodo + 1; i < GLOB_iTodoSum; i++) {
				if(tabDay.Contains(todo[tabDayIndex,i].RunNum)) {
					todo[tabDayIndex,i].RunNum.Dispose();
					todo[tabDayIndex,i].RunNum = null;
					todo[tabDayIndex,i].InpCap.Dispose();
					todo[tabDayIndex,i].InpCap = null;
					todo[tabDayIndex,i].InpMov.Dispose();
					todo[tabDayIndex,i].InpMov = null;
					todo[tabDayIndex,i].ShowDate.Dispose();
					todo[tabDayIndex,i].ShowDate = null;
					todo[tabDayIndex,i].ChkVis.Dispose();
					todo[tabDayIndex,i].ChkVis = null;
				}
			}
		}

		/// <summary>
		/// Creates the seven weekday labels for each row that lacks them and adds them to the tab,
		/// then disposes the labels of rows above GLOB_iTodo.
		/// </summary>
		private void BuildCheckFields(TabPage tabDay, int tabDayIndex) {
			int iChkDistanceWidth = 4;
			int iChkDistanceHeight = 4;
			int X0, Y0, iChkWidth, iChkHeight, i2, i3;
			int iRadioX, iRadioY;
			Point point;
			point  = lblCheck.Location;	X0 = point.X;
			Y0 = lblCheck.Location.Y;
			iChkWidth  = lblCheck.Width;
			iChkHeight = lblCheck.Height;

//this is not to set defaults but instead something ampty (often used for not known error correction - we have no error, but we may need this one day?
iRadioX = X0;
iRadioY = Y0;
			tabDay.SuspendLayout();
			for(int i = 0; i <= VALMEMEXCalendar.GLOB_iTodo; i++) {
				if(tabDay.Contains(ChkLbl[tabDayIndex,i,1])	!= true) {
					// Labels start at lblCheck X 272 and step 16 + 4 = 20, so Monday is at 272 and
					// Sunday at 392.
					for(iRadioX = X0, i2 = 1; i2 < 8; iRadioX += iChkWidth + iChkDistanceWidth, i2++) {
						ChkLbl[tabDayIndex,i,i2] = new Label();
						ChkLbl[tabDayIndex,i,i2].Height = iChkHeight;
						ChkLbl[tabDayIndex,i,i2].Width = iChkWidth;
						ChkLbl[tabDayIndex,i,i2].Location = new Point(iRadioX, iRadioY);
						ChkLbl[tabDayIndex,i,i2].FlatStyle = System.Windows.Forms.FlatStyle.Popup;
						ChkLbl[tabDayIndex,i,i2].BorderStyle = BorderStyle.None;
						ChkLbl[tabDayIndex,i,i2].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
						ChkLbl[tabDayIndex,i,i2].BackColor = cInactiv;
						// MouseDown is used, not Click, because Chk_Click needs the mouse button.
						ChkLbl[tabDayIndex,i,i2].MouseDown += new System.Windows.Forms.MouseEventHandler(this.Chk_Click);
						ChkChk[tabDayIndex,i,i2].iDay = tabDayIndex;
						ChkChk[tabDayIndex,i,i2].iTodo = i;
						ChkChk[tabDayIndex,i,i2].iClickDay = i2;
						ChkChk[tabDayIndex,i,i2].iStatus = 0;
						// Assigning the struct to Tag boxes a copy; its later iStatus changes are
						// not seen through Tag, only its fixed coordinates are.
						ChkLbl[tabDayIndex,i,i2].Tag = ChkChk[tabDayIndex,i,i2];
						switch(i2) {
							case 1: ChkLbl[tabDayIndex,i,i2].Text = "M"; break; // Monday
							case 2: ChkLbl[tabDayIndex,i,i2].Text = "T"; break; // Tuesday
							case 3: ChkLbl[tabDayIndex,i,i2].Text = "W"; break; // Wednesday
							case 4: ChkLbl[tabDayIndex,i,i2].Text = "T"; break; // Thursday
							case 5: ChkLbl[tabDayIndex,i,i2].Text = "F"; break; // Friday
							case 6: ChkLbl[tabDayIndex,i,i2].Text = "S"; break; // Saturday
							case 7: ChkLbl[tabDayIndex,i,i2].Text = "S"; break; // Sunday
						}
					}
				}
				iRadioX = X0;
				// y advances for existing rows as well, keeping new rows aligned with their text
				// fields.
				iRadioY += iChkHeight + iChkDistanceHeight;
			}
			tabDay.ResumeLayout();
			tabDay.SuspendLayout();
			for(int i = 0; i <= VALMEMEXCalendar.GLOB_iTodo; i++) {
				if(tabDay.Contains(ChkLbl[tabDayIndex,i,1])	!= true) {
					for(i3 = 1; i3 < 8; i3++) {
						tabDay.Controls.Add(ChkLbl[tabDayIndex,i,i3]);
					}
				}
			}
			tabDay.ResumeLayout();

			for(int i = VALMEMEXCalendar.GLOB_iTodo + 1; i < GLOB_iTodoSum; i++) {
				if(tabDay.Contains(ChkLbl[tabDayIndex,i,1])) {
					for(i3 = 1; i3 < 8; i3++) {
						ChkLbl[tabDayIndex,i,i3].Dispose();
						ChkLbl[tabDayIndex,i,i3] = null;
					}
				}
			}
		}

		/// <summary>
		/// Moves a row's date to the clicked weekday within the same week. Example: the date falls
		/// on Wednesday (3) with shift 1; clicking Friday (5) gives 1 + 5 - 3 = 3. Other mouse
		/// buttons are ignored.
		/// </summary>
		private void Chk_Click(object sender, MouseEventArgs mea) {
			Label pLabel = (Label)sender;
			Chk pTag = (Chk)pLabel.Tag;
			int iDay = pTag.iDay;
			int iTodo = pTag.iTodo;
			int iCurrentDay = pTag.iClickDay;
			int iOldDay = 0;
			int i;
			MouseButtons button = mea.Button;
			if(button == MouseButtons.Left) {
				for(i = 1; i < 8; i++) {
					if(ChkChk[iDay,iTodo,i].iStatus == 1) {iOldDay = i;}
				}
				CalcDate(iDay, iTodo, todo[iDay,iTodo].iMovOld + iCurrentDay - iOldDay);
			}
		}

		/// <summary>
		/// Enter in a shift box applies the typed shift; text that is not a number, or out of
		/// range, becomes 0.
		/// </summary>
		private void InpMov_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(e.KeyChar == '\r')	{
				// Marks Enter as handled so it goes no further into the text box.
				e.Handled = true;
				TextBox pText = (TextBox)sender;
				string sTag = pText.Tag.ToString();
				string sText = pText.Text;
				int iMov,iDay,iTodo;
				string[] sCoord = sTag.Split(',');
				iDay = Convert.ToInt32(sCoord[0]);
				iTodo = Convert.ToInt32(sCoord[1]);
				try {
					iMov = Convert.ToInt32(sText);
				} catch (FormatException) {
					iMov = 0;
				} catch (OverflowException) {
					iMov = 0;
				}
				CalcDate(iDay, iTodo, iMov);
			}
		}

		/// <summary>
		/// Leaving a shift box applies the shift just as Enter does.
		/// </summary>
		private void InpMov_LostFocus(object sender, System.EventArgs e) {
			TextBox pText = (TextBox)sender;
			string sTag = pText.Tag.ToString();
			string sText = pText.Text;
			int iMov,iDay,iTodo;
			string[] sCoord = sTag.Split(',');
			iDay = Convert.ToInt32(sCoord[0]);
			iTodo = Convert.ToInt32(sCoord[1]);
			try {
				iMov = Convert.ToInt32(sText);
			} catch (FormatException) {
				iMov = 0;
			} catch (OverflowException) {
				iMov = 0;
			}
			CalcDate(iDay, iTodo, iMov);
		}

		/// <summary>
		/// Central update for one row: it computes event date plus shift and moves a drawn calendar
		/// entry when the shift changed. It then refreshes the shift text, iMovOld, date label and
		/// weekday highlight, and re-evaluates whether the checkbox can be used.
		/// </summary>
		private void CalcDate(int iDay, int iTodo, int iMov) {
			DateTime dtTemp = new DateTime();
			DateTime dtTempOld = new DateTime();
			
			dtTemp = ((DateTime)VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct][iDay]).Date;
			// iMovOld is the shift last applied, so for a drawn row this is the cell that
			// currently holds its drawing.
			dtTempOld = dtTemp.AddDays(todo[iDay,iTodo].iMovOld);

			dtTemp = dtTemp.AddDays(iMov);
			// Only a drawn row whose shift changed touches the calendar: the old cell is cleared,
			// and the new one is drawn only if its layer 3 is empty; otherwise the row is
			// unchecked.
			if(todo[iDay,iTodo].ChkVis.Checked == true && todo[iDay,iTodo].iMovOld != iMov) {
				ResetDay(dtTempOld.Month,dtTempOld.Day);
				if(VALMEMEXCalendar.GetFix(dtTemp.Month, dtTemp.Day, 3) == (int)VALMEMEXCalendar.Fix.eEmpty) {
					SetDay(dtTemp.Month, dtTemp.Day, iDay, iTodo);
				} else {todo[iDay,iTodo].ChkVis.Checked = false;}
			}
			todo[iDay,iTodo].InpMov.Text = iMov.ToString();
			todo[iDay,iTodo].iMovOld = iMov;
			todo[iDay,iTodo].ShowDate.Text = dtTemp.Date.ToString("dd/MM/");
			// DayOfWeek counts Sunday as 0; it is mapped to 7 so that Monday 1 to Sunday 7 match
			// the label indices.
			int Radio = (int)dtTemp.DayOfWeek;
			if(Radio == 0) {Radio = 7;}
			for(int i = 1; i < 8; i++) {
				ChkChk[iDay,iTodo,i].iStatus = 0;
				ChkLbl[iDay,iTodo,i].BackColor = cInactiv;
			}
			ChkChk[iDay,iTodo,Radio].iStatus = 1;
			ChkLbl[iDay,iTodo,Radio].BackColor = cActiv;

			// Visible Enabled Disabled
			ChkVisChanged(iDay, iTodo, iMov);
			// Set on every call, including the resets done while loading.
			VALMEMEXCalendar.bDataChanged = true;
		}

		/// <summary>
		/// Clicking a checkbox toggles Checked before Click is raised, so Checked already holds the
		/// new state here.
		/// </summary>
		private void Visible_Click(object sender, System.EventArgs e) {
			CheckBox pCheck = (CheckBox)sender;
			string sTag = pCheck.Tag.ToString();
			string[] sCoord = sTag.Split(',');
			int iDay = Convert.ToInt32(sCoord[0]);
			int iTodo = Convert.ToInt32(sCoord[1]);
			int iMov;
			DateTime dtTemp = new DateTime();
			dtTemp = ((DateTime)VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct][iDay]).Date;
			try {
				iMov = Convert.ToInt32(todo[iDay,iTodo].InpMov.Text);
			} catch (FormatException) {
				iMov = 0;
				todo[iDay,iTodo].InpMov.Text = "0";
			}
			dtTemp = dtTemp.AddDays(iMov);
			// No emptiness check here; an unchecked box is disabled by ChkVisChanged when its
			// target cell is taken or outside GLOB_iYear.
			if(pCheck.Checked == true) {
				SetDay(dtTemp.Month, dtTemp.Day, iDay, iTodo);
			} else {
				ResetDay(dtTemp.Month, dtTemp.Day);
			}

			// Drawing or erasing changes which cells are free, so every row on every tab has its
			// checkbox state re-evaluated.
			for(int i = 0; i < GLOB_iDay; i++) {
				for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
					try {
						iMov = Convert.ToInt32(todo[i,x].InpMov.Text);
					} catch (FormatException) {
						iMov = 0;
					}
					ChkVisChanged(i, x, iMov);
				}
			}
		}

		/// <summary>
		/// Enables the checkbox when event date plus shift falls in GLOB_iYear and that day's layer
		/// 3 is empty. Otherwise it disables the checkbox, unless the box is checked, which keeps a
		/// drawn row able to be unchecked even though its own drawing fills the cell.
		/// </summary>
		private void ChkVisChanged(int iDay, int iTodo, int iMov) {
			// Visible Enabled Disabled
			DateTime dtTemp = new DateTime();
			dtTemp = ((DateTime)VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct][iDay]).Date;
			dtTemp = dtTemp.AddDays(iMov);
			if(dtTemp.Year == VALMEMEXCalendar.GLOB_iYear) {
				if(VALMEMEXCalendar.GetFix(dtTemp.Month, dtTemp.Day, 3) == (int)VALMEMEXCalendar.Fix.eEmpty) {
					todo[iDay,iTodo].ChkVis.Enabled = true;
				} else {
					if(todo[iDay,iTodo].ChkVis.Checked == false) {
						todo[iDay,iTodo].ChkVis.Enabled = false;
					}
				}
			} else {
				if(todo[iDay,iTodo].ChkVis.Checked == false) {
					todo[iDay,iTodo].ChkVis.Enabled = false;
				}
			}
		}

		private void InpCap_Leave(object sender, System.EventArgs e) {
			TextBox pTodo = (TextBox)sender;
			// Drops the selection and puts the caret at the start when the caption box loses
			// focus.
			pTodo.Select(0, 0);
		}

		/// <summary>
		/// Draws a row into layer 3 of a calendar day: its caption, the activity's fix value and
		/// the activity colour.
		/// </summary>
		private void SetDay(int dtMonth, int dtDay, int iDay, int iTodo) {
			VALMEMEXCalendar.SetCap(dtMonth, dtDay, 3, todo[iDay,iTodo].InpCap.Text, "");
			// The fix value is offset by the activity index: eVar is activity 0, activity i is 7+i.
			VALMEMEXCalendar.SetFix(dtMonth, dtDay, 3, (int)VALMEMEXCalendar.Fix.eVar + GLOB_iCurrentAct);
			VALMEMEXCalendar.SetColor(dtMonth, dtDay, 3, VALMEMEXCalendar.colorVar[GLOB_iCurrentAct]);
		}

		/// <summary>
		/// Clears layer 3 of a calendar day: empty caption, fix eEmpty and the colour call without
		/// a colour argument.
		/// </summary>
		private void ResetDay(int dtMonth, int dtDay) {
			VALMEMEXCalendar.SetCap(dtMonth, dtDay, 3, "", "");
			VALMEMEXCalendar.SetFix(dtMonth, dtDay, 3, VALMEMEXCalendar.Fix.eEmpty);
			VALMEMEXCalendar.SetColor(dtMonth, dtDay, 3);
		}

		/// <summary>
		/// Unchecks every saved row of one activity in the model; captions and shifts stay.
		/// </summary>
		public void ResetTodoVisible(int iActivity) {
			for(int i = 0; i < GLOB_iDaySum; i++)  {
				for(int x = 0; x < GLOB_iTodoSum; x++) {
					model[iActivity, i, x].bVisible = false;
				}
			}
		}

		/// <summary>
		/// bAll true clears every model day of the activity and cancels copy mode. False keeps day
		/// 0 and sets copy mode, so the next ReadTodoList spreads nothing by date and loads day 0
		/// into the first tab.
		/// </summary>
		public void ModelClear(int iCurrentAct, bool bAll) {
			int i;
			if(bAll) {
				i = 0;
				bCopyNew[iCurrentAct] = false;
			} else {
				i = 1;
				bCopyNew[iCurrentAct] = true;
			}
			for(; i < GLOB_iDaySum; i++)  {
				for(int x = 0; x < GLOB_iTodoSum; x++) {
					model[iCurrentAct, i, x].bVisible = false;
					model[iCurrentAct, i, x].sCap = "";
					model[iCurrentAct, i, x].iMov =  0;
				}
			}
		}

		/// <summary>
		/// Clears rows 0 to iTodo on the first iDay tabs. Unchecking before CalcDate means CalcDate
		/// only refreshes labels and leaves the calendar alone.
		/// </summary>
		private void ResetTodoList(int iDay, int iTodo) {
			for(int i = 0; i < iDay; i++)  {
				for(int x = 0; x <= iTodo; x++) {
					todo[i,x].ChkVis.Enabled = true;
					todo[i,x].ChkVis.Checked = false;
					todo[i,x].InpCap.Text = "";
					todo[i,x].InpMov.Text = "0";
					todo[i,x].iMovOld = 0;
					CalcDate(i, x, 0);
				}
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
			WriteTodoList();
			// Close raises Closed, which also runs RestoreOldValues; after OK the model already
			// holds the values just written.
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			RestoreOldValues();
			Close();
		}

		private void TodoList_Closed(object sender, System.EventArgs e) {
			RestoreOldValues();
		}

		/// <summary>
		/// Makes the form and the calendar match the model again for every tab and row: it restores
		/// captions and shifts, and erases or redraws entries whose checkbox differs from the saved
		/// state.
		/// </summary>
		private void RestoreOldValues() {
			DateTime dtTemp = new DateTime();
			DateTime dtTempAct = new DateTime();
			int		iMov;

			for(int i = 0; i < GLOB_iDay; i++)  {
				dtTemp = ((DateTime)VALMEMEXCalendar.DayListTodo[GLOB_iCurrentAct][i]).Date;
				for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
					dtTempAct = dtTemp;
					iMov = model[GLOB_iCurrentAct, i, x].iMov;
					dtTempAct = dtTempAct.AddDays(iMov);
					todo[i,x].InpCap.Text = model[GLOB_iCurrentAct, i, x].sCap;
					todo[i,x].InpMov.Text = iMov.ToString();
					todo[i,x].ChkVis.Enabled = true;
					// Only a checkbox that differs from the saved state changes the calendar: a
					// drawn item is erased where it is drawn, an undrawn one is drawn again.
					if(todo[i,x].ChkVis.Checked != model[GLOB_iCurrentAct, i, x].bVisible) {
						if(todo[i,x].ChkVis.Checked == true) {
							dtTempAct = dtTemp.AddDays(todo[i,x].iMovOld);
							ResetDay(dtTempAct.Month,dtTempAct.Day);
							todo[i,x].ChkVis.Checked = false;
						} else {
							SetDay(dtTempAct.Month, dtTempAct.Day, i, x);
							todo[i,x].ChkVis.Checked = true;
							todo[i,x].iMovOld = iMov;
						}
					}
					// An item drawn again above has the saved shift in iMovOld, so CalcDate leaves
					// its drawing alone; one that stayed drawn keeps the shift it is drawn at, so
					// CalcDate moves its drawing back to the saved shift.
					CalcDate(i, x, model[GLOB_iCurrentAct, i, x].iMov);
				}
			}
		}

		/// <summary>
		/// Copies the captions and shifts of tab 0 to every tab of this activity, tab 0 included.
		/// Checkbox states are not copied.
		/// </summary>
		private void btnOne_Click(object sender, System.EventArgs e) {
			for(int i = 0; i < GLOB_iDay; i++)  {
				for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
					todo[i,x].InpCap.Text = todo[0,x].InpCap.Text;
					todo[i,x].InpMov.Text = todo[0,x].InpMov.Text;
					try {
						// Since iMovOld is set to the new shift first, CalcDate sees no change of
						// shift and moves no calendar drawings.
						todo[i,x].iMovOld = Convert.ToInt32(todo[0,x].InpMov.Text);
					} catch(FormatException) {
						todo[i,x].iMovOld = 0;
					}
					CalcDate(i, x, todo[i,x].iMovOld);
				}
			}
			// write into status!
			status.WriteStatus(lblStatus, "todo's shared to this activity!", Color.LimeGreen);
		}

		/// <summary>
		/// Copies tab 0's captions and shifts into every activity 0 to GLOB_iActivity. It updates
		/// the form only for the current activity, but writes the model for all of them.
		/// </summary>
		private void btnAll_Click(object sender, System.EventArgs e) {
			for(int j = 0; j <= VALMEMEXCalendar.GLOB_iActivity; j++) {
				// Each activity's saved dates are reset to its current dates, so model day i lines
				// up with date i.
				VALMEMEXCalendar.DayListBack[j].Clear();
				// Capped at GLOB_iDaySum like the tab count.
				for(int i = 0; i < VALMEMEXCalendar.DayListTodo[j].Count && i < GLOB_iDaySum; i++) {
					VALMEMEXCalendar.DayListBack[j].Add(VALMEMEXCalendar.DayListTodo[j][i]);
					for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
						if(j == GLOB_iCurrentAct) {
							todo[i,x].InpCap.Text = todo[0,x].InpCap.Text;
							todo[i,x].InpMov.Text = todo[0,x].InpMov.Text;
							try {
								CalcDate(i, x, Convert.ToInt32(todo[0,x].InpMov.Text));
							} catch(FormatException) {
								CalcDate(i, x, 0);
							}
						}
						// The model is written directly, so Cancel afterwards restores these
						// copied values. Visibility flags are left as they were.
						model[j, i, x].sCap = todo[0,x].InpCap.Text;
						try {
							model[j, i, x].iMov = Convert.ToInt32(todo[0,x].InpMov.Text);
						} catch (FormatException) {
							model[j, i, x].iMov = 0;
						}
					}
				}
			}
			// write into status!
			status.WriteStatus(lblStatus, "todo's shared to all activities!", Color.LimeGreen);
		}

		private void btnFrom_Click(object sender, System.EventArgs e) {
			TodoListFrom frmTODList = new TodoListFrom();
			int iFromAct = frmTODList.GetSelectedActivity(GLOB_iCurrentAct);
			if(iFromAct < 0) {
				// write into status!
				status.WriteStatus(lblStatus, "ESC pressed. nothing changed!", Color.LimeGreen);
				return;
			}
			for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
				todo[0,x].ChkVis.Enabled = true;
				todo[0,x].InpCap.Text = model[iFromAct, 0, x].sCap;
				todo[0,x].InpMov.Text = model[iFromAct, 0, x].iMov.ToString();
				CalcDate(0, x, model[iFromAct, 0, x].iMov);
			}
			// write into status!
			status.WriteStatus(lblStatus, "todo's shared from selected activity!", Color.LimeGreen);
		}

		private void btnReset_Click(object sender, System.EventArgs e) {
			// Tabs are added in date order, so the selected index is the day index.
			int iActDay = tabCtrl.SelectedIndex;
			for(int x = 0; x <= VALMEMEXCalendar.GLOB_iTodo; x++) {
				todo[iActDay,x].ChkVis.Enabled = true;
				todo[iActDay,x].InpCap.Text = "";
				todo[iActDay,x].InpMov.Text = "0";
				CalcDate(iActDay, x, 0);
			}
		}

		/// <summary>
		/// Sorts the rows of the selected tab by shift, ascending and descending on alternate
		/// clicks, swapping model entries and row controls together. Zero shifts get placeholders
		/// of about ±9500 so they end up last, and are set back to 0 at the end. Example,
		/// ascending: 3, 0, -2 becomes 3, 9500, -2, which sorts to -2, 3, 9500 and ends as -2, 3,
		/// 0.
		/// </summary>
		private void Mov_Click(object sender, System.EventArgs e) {
			int iDay, iTempMov = 0, iMov = 0;
			iDay = tabCtrl.SelectedIndex;
			bool bCheck, bTemp;
			int iTempModel;
			string sTemp;

			int iNull;
			if(bSort) {
				iNull = -9500;
			} else {
				iNull = 9500;
			}
			// Placeholders count down from the bottom row, so zero rows get distinct values.
			for(int x = VALMEMEXCalendar.GLOB_iTodo; x >= 0; x--) {
				try {
					iMov = Convert.ToInt32(todo[iDay, x].InpMov.Text);
				} catch (FormatException) { iMov = 0;} catch (OverflowException) { iMov = 0;}
				if(iMov == 0) {
					todo[iDay, x].InpMov.Text = (iNull--).ToString();
				}
			}
			if(bSort) {
				do {
					bCheck = true;
					// Bubble pass from the bottom; a pass without swaps ends the loop.
					for(int x = VALMEMEXCalendar.GLOB_iTodo; x > 0; x--) {
						try {
							iMov = Convert.ToInt32(todo[iDay, x].InpMov.Text);
						} catch (FormatException) { iMov = 0;}
						try {
							iTempMov = Convert.ToInt32(todo[iDay, x - 1].InpMov.Text);
						} catch (FormatException) { iTempMov = 0;}
						if(iMov > iTempMov) {
							bCheck = false;
							// model
							sTemp = model[GLOB_iCurrentAct, iDay, x - 1].sCap;
							model[GLOB_iCurrentAct, iDay, x - 1].sCap = model[GLOB_iCurrentAct, iDay, x].sCap;
							model[GLOB_iCurrentAct, iDay, x].sCap = sTemp;
							iTempModel = model[GLOB_iCurrentAct, iDay, x - 1].iMov;
							model[GLOB_iCurrentAct, iDay, x - 1].iMov = model[GLOB_iCurrentAct, iDay, x].iMov;
							model[GLOB_iCurrentAct, iDay, x].iMov = iTempModel;
							bTemp = model[GLOB_iCurrentAct, iDay, x - 1].bVisible;
							model[GLOB_iCurrentAct, iDay, x - 1].bVisible = model[GLOB_iCurrentAct, iDay, x].bVisible;
							model[GLOB_iCurrentAct, iDay, x].bVisible = bTemp;
							// todo
							sTemp = todo[iDay,x - 1].InpCap.Text;
							todo[iDay,x - 1].InpCap.Text = todo[iDay, x].InpCap.Text;
							todo[iDay,x].InpCap.Text = sTemp;
							sTemp = todo[iDay,x - 1].InpMov.Text;
							todo[iDay,x - 1].InpMov.Text = todo[iDay, x].InpMov.Text;
							todo[iDay,x].InpMov.Text = sTemp;
							iTempModel = todo[iDay,x - 1].iMovOld;
							todo[iDay,x - 1].iMovOld = todo[iDay, x].iMovOld;
							todo[iDay,x].iMovOld = iTempModel;
							bTemp = todo[iDay,x - 1].ChkVis.Checked;
							todo[iDay,x - 1].ChkVis.Checked = todo[iDay, x].ChkVis.Checked;
							todo[iDay,x].ChkVis.Checked = bTemp;
							bTemp = todo[iDay,x - 1].ChkVis.Enabled;
							todo[iDay,x - 1].ChkVis.Enabled = todo[iDay, x].ChkVis.Enabled;
							todo[iDay,x].ChkVis.Enabled = bTemp;
							// After the swap, row x - 1 holds the former row x with shift iMov,
							// and row x holds the shift iTempMov.
							CalcDate(iDay, x - 1, iMov);
							CalcDate(iDay, x, iTempMov);
						}
					}
				} while(bCheck != true);
			} else {
				do {
					bCheck = true;
					for(int x = VALMEMEXCalendar.GLOB_iTodo; x > 0; x--) {
						try {
							iMov = Convert.ToInt32(todo[iDay, x].InpMov.Text);
						} catch (FormatException) { iMov = 0;}
						try {
							iTempMov = Convert.ToInt32(todo[iDay, x - 1].InpMov.Text);
						} catch (FormatException) { iTempMov = 0;}
						if(iMov < iTempMov) {
							bCheck = false;
							// model
							sTemp = model[GLOB_iCurrentAct, iDay, x - 1].sCap;
							model[GLOB_iCurrentAct, iDay, x - 1].sCap = model[GLOB_iCurrentAct, iDay, x].sCap;
							model[GLOB_iCurrentAct, iDay, x].sCap = sTemp;
							iTempModel = model[GLOB_iCurrentAct, iDay, x - 1].iMov;
							model[GLOB_iCurrentAct, iDay, x - 1].iMov = model[GLOB_iCurrentAct, iDay, x].iMov;
							model[GLOB_iCurrentAct, iDay, x].iMov = iTempModel;
							bTemp = model[GLOB_iCurrentAct, iDay, x - 1].bVisible;
							model[GLOB_iCurrentAct, iDay, x - 1].bVisible = model[GLOB_iCurrentAct, iDay, x].bVisible;
							model[GLOB_iCurrentAct, iDay, x].bVisible = bTemp;
							// todo
							sTemp = todo[iDay,x - 1].InpCap.Text;
							todo[iDay,x - 1].InpCap.Text = todo[iDay, x].InpCap.Text;
							todo[iDay,x].InpCap.Text = sTemp;
							sTemp = todo[iDay,x - 1].InpMov.Text;
							todo[iDay,x - 1].InpMov.Text = todo[iDay, x].InpMov.Text;
							todo[iDay,x].InpMov.Text = sTemp;
							iTempModel = todo[iDay,x - 1].iMovOld;
							todo[iDay,x - 1].iMovOld = todo[iDay, x].iMovOld;
							todo[iDay,x].iMovOld = iTempModel;
							bTemp = todo[iDay,x - 1].ChkVis.Checked;
							todo[iDay,x - 1].ChkVis.Checked = todo[iDay, x].ChkVis.Checked;
							todo[iDay,x].ChkVis.Checked = bTemp;
							bTemp = todo[iDay,x - 1].ChkVis.Enabled;
							todo[iDay,x - 1].ChkVis.Enabled = todo[iDay, x].ChkVis.Enabled;
							todo[iDay,x].ChkVis.Enabled = bTemp;
							CalcDate(iDay, x - 1, iMov);
							CalcDate(iDay, x, iTempMov);
						}
					}
				} while(bCheck != true);
			}
			// Values beyond ±9000 can only be placeholders; they are reset to 0.
			for(int x = VALMEMEXCalendar.GLOB_iTodo; x >= 0; x--) {
				try {
					iMov = Convert.ToInt32(todo[iDay,x].InpMov.Text);
				} catch (FormatException) { iMov = 0;}
				if(iMov < -9000 || iMov > 9000) {
					todo[iDay,x].InpMov.Text = "0";
					CalcDate(iDay, x, 0);
				}
			}
			if(bSort) {
				bSort = false;
			} else {
				bSort = true;
			}
		}

		/// <summary>
		/// Replaces captions with localized texts; an empty lookup keeps the designer text.
		/// </summary>
		private void ChangeLanguage() {
			string sText;
			Language language = new Language();
			if((sText = language.ChangeLanguage("TOD_HEADER")) != "") {this.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_ACTIVITY")) != "") {lblActivity.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_TODO")) != "") {lbl1.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_LABEL")) != "") {lbl2.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_MOVE")) != "") {lbl3.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_DOW")) != "") {lbl4.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_DATE")) != "") {lbl5.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_DRAW")) != "") {lbl6.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_STATUS")) != "") {lblStatus.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_COPY")) != "") {lblCopy.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_RESET")) != "") {btnReset.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_OK")) != "") {btnOk.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_ONE")) != "") {btnOne.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_ALL")) != "") {btnAll.Text = sText;}
			if((sText = language.ChangeLanguage("TOD_FROM")) != "") {btnFrom.Text = sText;}
		}
		
		/// <summary>
		/// Tag data of one weekday label: tab, row, weekday 1 to 7, and whether it is the row's
		/// current weekday.
		/// </summary>
		private struct Chk {
			internal int iDay;
			internal int iTodo;
			internal int iClickDay;
			internal int iStatus;
		}

		/// <summary>
		/// The dimensions are activity, day and row, sized like GLOB_iActivitySum, GLOB_iDaySum and
		/// GLOB_iTodoSum.
		/// </summary>
		internal static Model[,,] model = new Model[VALMEMEXCalendar.GLOB_iActivitySum, GLOB_iDaySum, GLOB_iTodoSum]; // last one (30) would be overwritting pro activ-exit todo.
		/// <summary>
		/// Saved state of one row: drawn flag, caption and shift in days.
		/// </summary>
		internal struct Model {
			internal bool bVisible;
			internal string sCap;
			internal int iMov;
		}

		/// <summary>
		/// The controls of one row and the shift last applied to it.
		/// </summary>
		internal struct Todo {
			/// <summary>
			/// Shift used at the last CalcDate; a drawn row's calendar entry sits at event date
			/// plus this value.
			/// </summary>
			internal int iMovOld;
			internal Label RunNum;
			internal CheckBox ChkVis;
			internal TextBox InpCap;
			internal TextBox InpMov;
			internal Label ShowDate;
		}
	}
}

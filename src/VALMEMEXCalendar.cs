using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;
using Moon;

namespace VALMEMEX
{
	/////////////////////////////////////////////////
	//  This is the main class
	/////////////////////////////////////////////////
	public class VALMEMEXCalendar : System.Windows.Forms.Form
	{
		/// <summary>
		/// One cell of the calendar model; each day has four, sub-field 0 for the weekday letter, 1
		/// for the day number, 2 for the week number or moon image and 3 for the main caption. iFix
		/// takes a Fix value, or Fix.eVar plus the row index for an activity date.
		/// </summary>
		internal struct Cal
		{
			internal int iMonth;	// month position inside the array
			internal int iDay;	// day position inside the array
			internal bool bTodo;	// todo flag
			internal int iFix;	// identifier what kind of date is stored there (empty, holiday, activity etc.)
			internal int iGroup;	// the divider index for the color use
			internal string sCap;	// the text which is shown on screen
			internal Color cFore;	// the foreground color
			internal Color cBack;	// the background color
		}

		/// <summary>
		/// Model and label grids share the index order [month 1..12, day 1..31, sub-field 0..3];
		/// index 0 of month and day is never used, and dates a month lacks keep Fix.eNoexist and a
		/// hidden label.
		/// </summary>
		internal static Cal[,,] CalMem=new Cal[13,32,4];
		/// <summary>
		/// Created once in BuildCal and reused for every year; DefineAllDays only refills them.
		/// </summary>
		internal static Label[,,] CalFld=new Label[13,32,4];
		/// <summary>
		/// One ToolTip serves all day labels; SetCap gives each main field its full caption as tip,
		/// since the label itself shows at most four characters.
		/// </summary>
		internal static ToolTip toolTip=new ToolTip();

		/// <summary>
		/// State of one weekday box of an activity row: iActivity is the row, iDay runs 1..7 from
		/// Monday to Sunday, and iStatus is 0 for off, 1 for a further day and 2 for the first day
		/// of the frame GoButton_Click places.
		/// </summary>
		private struct Chk
		{
			internal int iActivity;
			internal int iDay;
			internal int iStatus;
		}

		// private const
		const string CRLF="\r\n";

		// internal const
		// constants which does not change their values during the program
		internal const int GLOB_iActivitySum=53;
		// for color selection
		const int GLOB_RGB_Limit=380;
		/// <summary>
		/// Both limits decide the text colour in ChangeForeColor: white text only when R+G+B is
		/// below 380 and green is below 200, black otherwise.
		/// </summary>
		const int GLOB_G_Limit=200;
		// the first color seen in each activity
		private Color cVarFirst=Color.FromArgb(255,204,153);
		// the color of an unselected weekday
		private Color cInactiv=Color.White;
		// the color of a further selected weekday
		private Color cActiv=Color.SteelBlue;
		// the color of the first selected weekday
		private Color cFirst=Color.LightCoral;
		private Color cWaterMark=Color.FromArgb(0,0,200);
		/// <summary>
		/// Default backgrounds for plain weekday and weekend cells, chosen by the SetColor overload
		/// that takes no colour.
		/// </summary>
		internal static Color cCalFldNormal=Color.FromArgb(219,228,240);
		internal static Color cCalFldWeekend=Color.FromArgb(193,208,230);
		Color cHeader=Color.LightSteelBlue;
		/// <summary>
		/// Static, unlike the other holiday colours, and changed by the colour dialog and by a
		/// loaded 'fixcol' record.
		/// </summary>
		internal static Color colorFix=Color.FromArgb(255,0,0);
		Color colorPers=Color.FromArgb(255,153,204);
		Color colorBirth=Color.FromArgb(255,255,153);
		Color colorKid1=Color.FromArgb(153,204,0);
		Color colorKid2=Color.FromArgb(51,204,204);
		// default activity colors
		internal static Color[] colorVar=new Color[GLOB_iActivitySum];

		//// internal static
		internal static TextBox[] InpText=new TextBox[GLOB_iActivitySum];
		/// <summary>
		/// Shared helpers: status writes messages into lblStatus, and log receives the trace lines
		/// written throughout this class.
		/// </summary>
		internal static Status status=new Status();
		internal static Log log=new Log();

		/// <summary>
		/// Kind of a day cell. Activity dates go past the last member: row i is stored as eVar+i,
		/// so row 0 is 7 and row 52 is 59, and a test of iFix&gt;=eVar means any activity.
		/// </summary>
		internal enum Fix
		{
			eNoexist=0,		// no data at this cal pos
			eEmpty=1,		// empty date
			eHoliFix=2,		// holiday
			eHoliPers=3,		// holiday
			eHoliBirth=4,		// holiday
			eHoliKid1=5,		// holiday
			eHoliKid2=6,		// holiday
			eVar=7			// variable date
		}

		/// <summary>
		/// Copy of a day's main field kept while personal or birthday holidays are switched off:
		/// SaveHoli fills it and LoadHoli writes it back into free cells.
		/// </summary>
		private struct BackupData
		{
			internal int iFix;
			internal string sCap;
		}

		/// <summary>
		/// First byte of every save record. After it come the record name, then the indices the
		/// type implies and the value; the ...3 types carry three indices, eInt2 and eString2 two,
		/// eInt1 and eString1 one. LoadBin switches on the same numbers, so existing values must
		/// keep their numbers for saved files to load.
		/// </summary>
		internal enum SaveType
		{
			eBool=21,
			eBool3=22,
			eByte=23,
			eChar=24,
			eInt=25,
			eInt1=26,
			eInt2=27,
			eInt3=28,
			eLong=29,
			eDouble=30,
			eString=31,
			eString1=32,
			eString3=33,
			eArrayList=34,
			eString2=35,
		}

		/// <summary>
		/// One date of the frame being built in GoButton_Click; objStore uses positions 1 to 7, one
		/// for each switched-on weekday box.
		/// </summary>
		private struct Sav
		{
			internal int iMonth;
			internal int iDay;
		}

		// constants which does not change their values during the program
		internal const string	GLOB_HolidayDir="\\Holiday";
		/// <summary>
		/// File and folder names are appended to GLOB_AppDir, so each starts with a backslash.
		/// </summary>
		internal const string	GLOB_HolidayFn="\\fix-holiday.txt";
		private const string	GLOB_SchoolFn="\\school-";
		private const string	GLOB_SchoolEx=".txt";
		private const string	GLOB_ManualDir="\\Manual";
		internal const string	GLOB_SaveDir="\\Save";
		internal const string	GLOB_ReportDir="\\Report";
		internal const string	GLOB_LanguageDir="\\Language";
		internal const string	GLOB_ModulDir="\\Modul";
		/// <summary>
		/// Registry subkey under HKEY_CURRENT_USER where cmbLanguage_SelectionChangeCommitted
		/// stores the chosen language and GetLanguage reads it back.
		/// </summary>
		private const string	VALMEMEXKey="SOFTWARE\\zenroTia\\VALMEMEXManager";

		// to define the path where the program is running
		internal static string GLOB_AppDir;

		// declare private controls
		private Panel panelTop;

		// this should hold the current year
		internal static int GLOB_iYear;
		/// <summary>
		/// Text form of GLOB_iYear, kept in step with it and used in the school holiday file name
		/// and the screenshot name.
		/// </summary>
		private string GLOB_sYear;
		// the highest activity index in use
		internal static int GLOB_iActivity;
		// the highest todo index in use
		internal static int GLOB_iTodo;
		// which text field last got the focus
		private int GLOB_iLastTextFocus;
		// the selected language
		internal static string GLOB_sLanguage;

		// these are the DateTime arrays
		// no especial order in it
		internal static System.Collections.ArrayList[] DayListTodo=new ArrayList[GLOB_iActivitySum];
		internal static System.Collections.ArrayList[] DayListBack=new ArrayList[GLOB_iActivitySum];

		// defines the status of last saved value
		internal static bool bDataChanged;

		// attention! this are the labels. no textboxes
		Label[] lblHeader=new Label[13];
		/// <summary>
		/// Per row: the week to start in, the cycle in weeks and the number of frames to place, all
		/// read as integers by GoButton_Click.
		/// </summary>
		TextBox[] InpWeek=new TextBox[GLOB_iActivitySum];
		TextBox[] InpCycl=new TextBox[GLOB_iActivitySum];
		TextBox[] InpSum=new TextBox[GLOB_iActivitySum];
		// the weekday fields of each activity
		Label[,] ChkLbl=new Label[GLOB_iActivitySum,8];
		/// <summary>
		/// Live weekday state. Each box label's Tag holds a boxed copy made when the row was built,
		/// so handlers take only the row and day from the tag and read and write iStatus here.
		/// </summary>
		Chk[,] ChkChk=new Chk[GLOB_iActivitySum,8];
		Button[] GoBtn=new Button[GLOB_iActivitySum];
		Button[] TodoBtn=new Button[GLOB_iActivitySum];
		TodoList todo=new TodoList();

		// these are the buttons which represent the colors
		FancyColorDialog.ColorButton ColBtnFix=new FancyColorDialog.ColorButton();
		FancyColorDialog.ColorButton ColBtnPers=new FancyColorDialog.ColorButton();
		FancyColorDialog.ColorButton ColBtnBirth=new FancyColorDialog.ColorButton();
		FancyColorDialog.ColorButton ColBtnKid1=new FancyColorDialog.ColorButton();
		FancyColorDialog.ColorButton ColBtnKid2=new FancyColorDialog.ColorButton();
		/// <summary>
		/// Colour buttons of the activity rows, created in BuildInputFields; the five single
		/// buttons above belong to the holiday kinds and are placed by AddColorButtons.
		/// </summary>
		FancyColorDialog.ColorButton[] ColBtn=new FancyColorDialog.ColorButton[GLOB_iActivitySum];
		// declare private variables
		// this backup is for the holidays
		BackupData[,] Backup=new BackupData[13,32];
		private System.Windows.Forms.ComboBox comboKid2;
		private System.Windows.Forms.ComboBox comboKid1;
		private System.Windows.Forms.Label lblColorFix;
		private System.Windows.Forms.Label lblColorKid2;
		private System.Windows.Forms.Label lblColorKid1;
		private System.Windows.Forms.Label lblColorPers;
		private System.Windows.Forms.TextBox txtPers;
		private System.Windows.Forms.Label lblBut;
		private System.Windows.Forms.Label lblCheck;
		private System.Windows.Forms.Label lblCycl;
		private System.Windows.Forms.Label lblWeek;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Label lblYear;
		private System.Windows.Forms.Label lblSum;
        private System.Windows.Forms.Label lblColorBirth;
		private System.Windows.Forms.TextBox txtBirth;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.ComboBox cboActivity;
		private System.Windows.Forms.ComboBox cboTodo;
		private System.Windows.Forms.Label lblTodo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.LinkLabel linkzenrotia;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.OpenFileDialog binLoad;
		private System.Windows.Forms.SaveFileDialog binSave;
		private System.Windows.Forms.ComboBox comboFix;
		private System.Windows.Forms.TabPage tabFix;
		private System.Windows.Forms.TabPage tabVar;
		private System.Windows.Forms.TabPage tabSystem;
		private System.Windows.Forms.TabPage tabModul;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnLanguage;
		private System.Windows.Forms.GroupBox groupInfo;
		private System.Windows.Forms.Button btnInfo;
		private System.Windows.Forms.GroupBox groupBuy;
		private System.Windows.Forms.Button btnBuy;
		private System.Windows.Forms.GroupBox groupReports;
		private System.Windows.Forms.Button btnReport;
		private System.Windows.Forms.Button btnViewReport;
		private System.Windows.Forms.Button btnScreenshot;
		private System.Windows.Forms.GroupBox groupFiles;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox groupManual;
		private System.Windows.Forms.Button btnManual;
		private System.Windows.Forms.ComboBox cmbLanguage;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.Button btnSchool;
		private System.Windows.Forms.Button btnHoliday;
		private System.Windows.Forms.CheckBox chkBirth;
		private System.Windows.Forms.Label lblBirth;
		private System.Windows.Forms.Label lblKid2;
		private System.Windows.Forms.CheckBox chkKid2;
		private System.Windows.Forms.CheckBox chkPers;
		private System.Windows.Forms.CheckBox chkFix;
		private System.Windows.Forms.Label lblFix;
		private System.Windows.Forms.Label lblKid1;
		private System.Windows.Forms.Label lblPers;
		private System.Windows.Forms.Label lblSumTodo;
		private System.Windows.Forms.Label lblSumAct;
		private System.Windows.Forms.Label lblTodoBut;
		private System.Windows.Forms.Label lblGoBut;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.Label lblCyclus;
		private System.Windows.Forms.Label lblWeeknum;
		private System.Windows.Forms.Label lblTxt;
		private System.Windows.Forms.Label lblCol;
		private System.Windows.Forms.Label lblMoon;
		private System.Windows.Forms.CheckBox chkMoon;
		private System.Windows.Forms.CheckBox chkKid1;
		private System.Windows.Forms.Label lblDOW;
		private System.ComponentModel.IContainer components = null;
		// setting the constructor
		public VALMEMEXCalendar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Turns on buffered painting for the form to reduce flicker while the hundreds of day
			// labels redraw.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();
			// load splashscreen
			Splash splash = new Splash();
			// The splash screen is up before the long build steps below start.
			splash.ShowSplashScreen(this);

			// init the program
			Init();
			// BuildCal must create and fill the day labels before AddHolidays and AddKids mark any
			// day, since every Set helper writes into CalFld as well as CalMem.
			AddColorButtons();
			BuildCal(GLOB_iYear);

			AddHolidays(GLOB_iYear);
			AddKids();
			GetLanguage();
			// Building the grid went through the Set helpers, which raise the flag, so it is
			// cleared once the start state is complete.
			bDataChanged=false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The closing log lines are written before the components are released.
			log.WriteLog("Ende =========================== "); 
			log.WriteLog(System.DateTime.Now.ToString()+CRLF); 
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code generated by the Windows Form Designer
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALMEMEXCalendar));
            this.panelTop = new System.Windows.Forms.Panel();
            this.tabFix = new System.Windows.Forms.TabPage();
            this.btnSchool = new System.Windows.Forms.Button();
            this.btnHoliday = new System.Windows.Forms.Button();
            this.comboFix = new System.Windows.Forms.ComboBox();
            this.chkBirth = new System.Windows.Forms.CheckBox();
            this.txtBirth = new System.Windows.Forms.TextBox();
            this.lblColorBirth = new System.Windows.Forms.Label();
            this.lblBirth = new System.Windows.Forms.Label();
            this.lblKid2 = new System.Windows.Forms.Label();
            this.comboKid2 = new System.Windows.Forms.ComboBox();
            this.comboKid1 = new System.Windows.Forms.ComboBox();
            this.chkKid2 = new System.Windows.Forms.CheckBox();
            this.chkKid1 = new System.Windows.Forms.CheckBox();
            this.chkPers = new System.Windows.Forms.CheckBox();
            this.chkFix = new System.Windows.Forms.CheckBox();
            this.lblColorFix = new System.Windows.Forms.Label();
            this.lblFix = new System.Windows.Forms.Label();
            this.lblColorKid2 = new System.Windows.Forms.Label();
            this.lblColorKid1 = new System.Windows.Forms.Label();
            this.lblKid1 = new System.Windows.Forms.Label();
            this.lblPers = new System.Windows.Forms.Label();
            this.lblColorPers = new System.Windows.Forms.Label();
            this.txtPers = new System.Windows.Forms.TextBox();
            this.tabVar = new System.Windows.Forms.TabPage();
            this.lblSumTodo = new System.Windows.Forms.Label();
            this.lblSumAct = new System.Windows.Forms.Label();
            this.lblTodo = new System.Windows.Forms.Label();
            this.lblTodoBut = new System.Windows.Forms.Label();
            this.cboTodo = new System.Windows.Forms.ComboBox();
            this.lblGoBut = new System.Windows.Forms.Label();
            this.cboActivity = new System.Windows.Forms.ComboBox();
            this.lblBut = new System.Windows.Forms.Label();
            this.lblCheck = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.lblCycl = new System.Windows.Forms.Label();
            this.lblWeek = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.lblCyclus = new System.Windows.Forms.Label();
            this.lblWeeknum = new System.Windows.Forms.Label();
            this.lblTxt = new System.Windows.Forms.Label();
            this.lblCol = new System.Windows.Forms.Label();
            this.lblDOW = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSystem = new System.Windows.Forms.TabPage();
            this.btnLanguage = new System.Windows.Forms.Button();
            this.groupInfo = new System.Windows.Forms.GroupBox();
            this.btnInfo = new System.Windows.Forms.Button();
            this.groupBuy = new System.Windows.Forms.GroupBox();
            this.btnBuy = new System.Windows.Forms.Button();
            this.groupReports = new System.Windows.Forms.GroupBox();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.btnScreenshot = new System.Windows.Forms.Button();
            this.groupFiles = new System.Windows.Forms.GroupBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupManual = new System.Windows.Forms.GroupBox();
            this.btnManual = new System.Windows.Forms.Button();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.tabModul = new System.Windows.Forms.TabPage();
            this.lblMoon = new System.Windows.Forms.Label();
            this.chkMoon = new System.Windows.Forms.CheckBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.binLoad = new System.Windows.Forms.OpenFileDialog();
            this.panelRight = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.linkzenrotia = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.binSave = new System.Windows.Forms.SaveFileDialog();
            this.tabFix.SuspendLayout();
            this.tabVar.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabSystem.SuspendLayout();
            this.groupInfo.SuspendLayout();
            this.groupBuy.SuspendLayout();
            this.groupReports.SuspendLayout();
            this.groupFiles.SuspendLayout();
            this.groupManual.SuspendLayout();
            this.tabModul.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.BackColor = System.Drawing.Color.Linen;
            this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelTop.Name = "panelTop";
            // 
            // tabFix
            // 
            this.tabFix.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabFix.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabFix.Controls.Add(this.btnSchool);
            this.tabFix.Controls.Add(this.btnHoliday);
            this.tabFix.Controls.Add(this.comboFix);
            this.tabFix.Controls.Add(this.chkBirth);
            this.tabFix.Controls.Add(this.txtBirth);
            this.tabFix.Controls.Add(this.lblColorBirth);
            this.tabFix.Controls.Add(this.lblBirth);
            this.tabFix.Controls.Add(this.lblKid2);
            this.tabFix.Controls.Add(this.comboKid2);
            this.tabFix.Controls.Add(this.comboKid1);
            this.tabFix.Controls.Add(this.chkKid2);
            this.tabFix.Controls.Add(this.chkKid1);
            this.tabFix.Controls.Add(this.chkPers);
            this.tabFix.Controls.Add(this.chkFix);
            this.tabFix.Controls.Add(this.lblColorFix);
            this.tabFix.Controls.Add(this.lblFix);
            this.tabFix.Controls.Add(this.lblColorKid2);
            this.tabFix.Controls.Add(this.lblColorKid1);
            this.tabFix.Controls.Add(this.lblKid1);
            this.tabFix.Controls.Add(this.lblPers);
            this.tabFix.Controls.Add(this.lblColorPers);
            this.tabFix.Controls.Add(this.txtPers);
            resources.ApplyResources(this.tabFix, "tabFix");
            this.tabFix.Name = "tabFix";
            // 
            // btnSchool
            // 
            this.btnSchool.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnSchool, "btnSchool");
            this.btnSchool.Name = "btnSchool";
            this.btnSchool.UseVisualStyleBackColor = false;
            this.btnSchool.Click += new System.EventHandler(this.btnSchool_Click);
            // 
            // btnHoliday
            // 
            this.btnHoliday.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHoliday, "btnHoliday");
            this.btnHoliday.Name = "btnHoliday";
            this.btnHoliday.UseVisualStyleBackColor = false;
            this.btnHoliday.Click += new System.EventHandler(this.btnHoliday_Click);
            // 
            // comboFix
            // 
            this.comboFix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboFix, "comboFix");
            this.comboFix.Name = "comboFix";
            this.comboFix.SelectedIndexChanged += new System.EventHandler(this.comboFix_SelectedIndexChanged);
            // 
            // chkBirth
            // 
            this.chkBirth.Checked = true;
            this.chkBirth.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBirth, "chkBirth");
            this.chkBirth.Name = "chkBirth";
            this.chkBirth.Click += new System.EventHandler(this.chkBirth_Click);
            this.chkBirth.CheckedChanged += new System.EventHandler(this.chkBirth_CheckedChanged);
            // 
            // txtBirth
            // 
            resources.ApplyResources(this.txtBirth, "txtBirth");
            this.txtBirth.Name = "txtBirth";
            this.txtBirth.Enter += new System.EventHandler(this.txtBirth_Enter);
            // 
            // lblColorBirth
            // 
            this.lblColorBirth.BackColor = System.Drawing.Color.Transparent;
            this.lblColorBirth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblColorBirth, "lblColorBirth");
            this.lblColorBirth.Name = "lblColorBirth";
            // 
            // lblBirth
            // 
            this.lblBirth.BackColor = System.Drawing.Color.Transparent;
            this.lblBirth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblBirth, "lblBirth");
            this.lblBirth.Name = "lblBirth";
            // 
            // lblKid2
            // 
            this.lblKid2.BackColor = System.Drawing.Color.Transparent;
            this.lblKid2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblKid2, "lblKid2");
            this.lblKid2.Name = "lblKid2";
            // 
            // comboKid2
            // 
            this.comboKid2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboKid2, "comboKid2");
            this.comboKid2.Name = "comboKid2";
            this.comboKid2.SelectedIndexChanged += new System.EventHandler(this.comboKid2_SelectedIndexChanged);
            // 
            // comboKid1
            // 
            this.comboKid1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboKid1, "comboKid1");
            this.comboKid1.Name = "comboKid1";
            this.comboKid1.SelectedIndexChanged += new System.EventHandler(this.comboKid1_SelectedIndexChanged);
            // 
            // chkKid2
            // 
            this.chkKid2.Checked = true;
            this.chkKid2.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkKid2, "chkKid2");
            this.chkKid2.Name = "chkKid2";
            this.chkKid2.CheckedChanged += new System.EventHandler(this.chkKid2_CheckedChanged);
            // 
            // chkKid1
            // 
            this.chkKid1.Checked = true;
            this.chkKid1.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkKid1, "chkKid1");
            this.chkKid1.Name = "chkKid1";
            this.chkKid1.CheckedChanged += new System.EventHandler(this.chkKid1_CheckedChanged);
            // 
            // chkPers
            // 
            this.chkPers.Checked = true;
            this.chkPers.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkPers, "chkPers");
            this.chkPers.Name = "chkPers";
            this.chkPers.Click += new System.EventHandler(this.chkPers_Click);
            this.chkPers.CheckedChanged += new System.EventHandler(this.chkPers_CheckedChanged);
            // 
            // chkFix
            // 
            this.chkFix.Checked = true;
            this.chkFix.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkFix, "chkFix");
            this.chkFix.Name = "chkFix";
            this.chkFix.CheckedChanged += new System.EventHandler(this.chkFix_CheckedChanged);
            // 
            // lblColorFix
            // 
            this.lblColorFix.BackColor = System.Drawing.Color.Transparent;
            this.lblColorFix.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblColorFix, "lblColorFix");
            this.lblColorFix.Name = "lblColorFix";
            // 
            // lblFix
            // 
            this.lblFix.BackColor = System.Drawing.Color.Transparent;
            this.lblFix.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblFix, "lblFix");
            this.lblFix.Name = "lblFix";
            // 
            // lblColorKid2
            // 
            this.lblColorKid2.BackColor = System.Drawing.Color.Transparent;
            this.lblColorKid2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblColorKid2, "lblColorKid2");
            this.lblColorKid2.Name = "lblColorKid2";
            // 
            // lblColorKid1
            // 
            this.lblColorKid1.BackColor = System.Drawing.Color.Transparent;
            this.lblColorKid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblColorKid1, "lblColorKid1");
            this.lblColorKid1.Name = "lblColorKid1";
            // 
            // lblKid1
            // 
            this.lblKid1.BackColor = System.Drawing.Color.Transparent;
            this.lblKid1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblKid1, "lblKid1");
            this.lblKid1.Name = "lblKid1";
            // 
            // lblPers
            // 
            this.lblPers.BackColor = System.Drawing.Color.Transparent;
            this.lblPers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPers, "lblPers");
            this.lblPers.Name = "lblPers";
            // 
            // lblColorPers
            // 
            this.lblColorPers.BackColor = System.Drawing.Color.Transparent;
            this.lblColorPers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblColorPers, "lblColorPers");
            this.lblColorPers.Name = "lblColorPers";
            // 
            // txtPers
            // 
            resources.ApplyResources(this.txtPers, "txtPers");
            this.txtPers.Name = "txtPers";
            this.txtPers.Enter += new System.EventHandler(this.txtPers_Enter);
            // 
            // tabVar
            // 
            resources.ApplyResources(this.tabVar, "tabVar");
            this.tabVar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabVar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabVar.Controls.Add(this.lblSumTodo);
            this.tabVar.Controls.Add(this.lblSumAct);
            this.tabVar.Controls.Add(this.lblTodo);
            this.tabVar.Controls.Add(this.lblTodoBut);
            this.tabVar.Controls.Add(this.cboTodo);
            this.tabVar.Controls.Add(this.lblGoBut);
            this.tabVar.Controls.Add(this.cboActivity);
            this.tabVar.Controls.Add(this.lblBut);
            this.tabVar.Controls.Add(this.lblCheck);
            this.tabVar.Controls.Add(this.lblSum);
            this.tabVar.Controls.Add(this.lblCycl);
            this.tabVar.Controls.Add(this.lblWeek);
            this.tabVar.Controls.Add(this.lblText);
            this.tabVar.Controls.Add(this.lblAmount);
            this.tabVar.Controls.Add(this.lblCyclus);
            this.tabVar.Controls.Add(this.lblWeeknum);
            this.tabVar.Controls.Add(this.lblTxt);
            this.tabVar.Controls.Add(this.lblCol);
            this.tabVar.Controls.Add(this.lblDOW);
            this.tabVar.Controls.Add(this.lblColor);
            this.tabVar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabVar.Name = "tabVar";
            // 
            // lblSumTodo
            // 
            this.lblSumTodo.BackColor = System.Drawing.Color.Transparent;
            this.lblSumTodo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblSumTodo, "lblSumTodo");
            this.lblSumTodo.Name = "lblSumTodo";
            // 
            // lblSumAct
            // 
            this.lblSumAct.BackColor = System.Drawing.Color.Transparent;
            this.lblSumAct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblSumAct, "lblSumAct");
            this.lblSumAct.Name = "lblSumAct";
            // 
            // lblTodo
            // 
            this.lblTodo.BackColor = System.Drawing.Color.Transparent;
            this.lblTodo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblTodo, "lblTodo");
            this.lblTodo.Name = "lblTodo";
            // 
            // lblTodoBut
            // 
            this.lblTodoBut.BackColor = System.Drawing.Color.Transparent;
            this.lblTodoBut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTodoBut, "lblTodoBut");
            this.lblTodoBut.Name = "lblTodoBut";
            // 
            // cboTodo
            // 
            this.cboTodo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboTodo, "cboTodo");
            this.cboTodo.Name = "cboTodo";
            this.cboTodo.SelectedIndexChanged += new System.EventHandler(this.cboTodo_SelectedIndexChanged);
            // 
            // lblGoBut
            // 
            this.lblGoBut.BackColor = System.Drawing.Color.Transparent;
            this.lblGoBut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblGoBut, "lblGoBut");
            this.lblGoBut.Name = "lblGoBut";
            // 
            // cboActivity
            // 
            this.cboActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboActivity, "cboActivity");
            this.cboActivity.Name = "cboActivity";
            this.cboActivity.SelectedIndexChanged += new System.EventHandler(this.cboActivity_SelectedIndexChanged);
            // 
            // lblBut
            // 
            this.lblBut.BackColor = System.Drawing.Color.Transparent;
            this.lblBut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblBut, "lblBut");
            this.lblBut.Name = "lblBut";
            // 
            // lblCheck
            // 
            this.lblCheck.BackColor = System.Drawing.Color.Transparent;
            this.lblCheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblCheck, "lblCheck");
            this.lblCheck.Name = "lblCheck";
            // 
            // lblSum
            // 
            this.lblSum.BackColor = System.Drawing.Color.Transparent;
            this.lblSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSum, "lblSum");
            this.lblSum.Name = "lblSum";
            // 
            // lblCycl
            // 
            this.lblCycl.BackColor = System.Drawing.Color.Transparent;
            this.lblCycl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblCycl, "lblCycl");
            this.lblCycl.Name = "lblCycl";
            // 
            // lblWeek
            // 
            this.lblWeek.BackColor = System.Drawing.Color.Transparent;
            this.lblWeek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblWeek, "lblWeek");
            this.lblWeek.Name = "lblWeek";
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // lblAmount
            // 
            this.lblAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAmount, "lblAmount");
            this.lblAmount.Name = "lblAmount";
            // 
            // lblCyclus
            // 
            this.lblCyclus.BackColor = System.Drawing.Color.Transparent;
            this.lblCyclus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblCyclus, "lblCyclus");
            this.lblCyclus.Name = "lblCyclus";
            // 
            // lblWeeknum
            // 
            this.lblWeeknum.BackColor = System.Drawing.Color.Transparent;
            this.lblWeeknum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblWeeknum, "lblWeeknum");
            this.lblWeeknum.Name = "lblWeeknum";
            // 
            // lblTxt
            // 
            this.lblTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblTxt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTxt, "lblTxt");
            this.lblTxt.Name = "lblTxt";
            // 
            // lblCol
            // 
            this.lblCol.BackColor = System.Drawing.Color.Transparent;
            this.lblCol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblCol, "lblCol");
            this.lblCol.Name = "lblCol";
            // 
            // lblDOW
            // 
            this.lblDOW.BackColor = System.Drawing.Color.Transparent;
            this.lblDOW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblDOW, "lblDOW");
            this.lblDOW.Name = "lblDOW";
            // 
            // lblColor
            // 
            this.lblColor.BackColor = System.Drawing.Color.Transparent;
            this.lblColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSystem);
            this.tabControl.Controls.Add(this.tabFix);
            this.tabControl.Controls.Add(this.tabVar);
            this.tabControl.Controls.Add(this.tabModul);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabSystem
            // 
            this.tabSystem.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabSystem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabSystem.Controls.Add(this.btnLanguage);
            this.tabSystem.Controls.Add(this.groupInfo);
            this.tabSystem.Controls.Add(this.groupBuy);
            this.tabSystem.Controls.Add(this.groupReports);
            this.tabSystem.Controls.Add(this.groupFiles);
            this.tabSystem.Controls.Add(this.groupManual);
            this.tabSystem.Controls.Add(this.cmbLanguage);
            this.tabSystem.Controls.Add(this.lblLanguage);
            resources.ApplyResources(this.tabSystem, "tabSystem");
            this.tabSystem.Name = "tabSystem";
            // 
            // btnLanguage
            // 
            resources.ApplyResources(this.btnLanguage, "btnLanguage");
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
            // 
            // groupInfo
            // 
            this.groupInfo.Controls.Add(this.btnInfo);
            resources.ApplyResources(this.groupInfo, "groupInfo");
            this.groupInfo.Name = "groupInfo";
            this.groupInfo.TabStop = false;
            // 
            // btnInfo
            // 
            this.btnInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.UseVisualStyleBackColor = false;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // groupBuy
            // 
            this.groupBuy.Controls.Add(this.btnBuy);
            resources.ApplyResources(this.groupBuy, "groupBuy");
            this.groupBuy.Name = "groupBuy";
            this.groupBuy.TabStop = false;
            // 
            // btnBuy
            // 
            this.btnBuy.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnBuy, "btnBuy");
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.UseVisualStyleBackColor = false;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // groupReports
            // 
            this.groupReports.Controls.Add(this.btnReport);
            this.groupReports.Controls.Add(this.btnViewReport);
            this.groupReports.Controls.Add(this.btnScreenshot);
            resources.ApplyResources(this.groupReports, "groupReports");
            this.groupReports.Name = "groupReports";
            this.groupReports.TabStop = false;
            // 
            // btnReport
            // 
            this.btnReport.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnReport, "btnReport");
            this.btnReport.Name = "btnReport";
            this.btnReport.UseVisualStyleBackColor = false;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnViewReport
            // 
            this.btnViewReport.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnViewReport, "btnViewReport");
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.UseVisualStyleBackColor = false;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // btnScreenshot
            // 
            this.btnScreenshot.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnScreenshot, "btnScreenshot");
            this.btnScreenshot.Name = "btnScreenshot";
            this.btnScreenshot.UseVisualStyleBackColor = false;
            this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
            // 
            // groupFiles
            // 
            this.groupFiles.Controls.Add(this.btnLoad);
            this.groupFiles.Controls.Add(this.btnSave);
            resources.ApplyResources(this.groupFiles, "groupFiles");
            this.groupFiles.Name = "groupFiles";
            this.groupFiles.TabStop = false;
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = System.Drawing.Color.Orange;
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.UseVisualStyleBackColor = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupManual
            // 
            this.groupManual.Controls.Add(this.btnManual);
            resources.ApplyResources(this.groupManual, "groupManual");
            this.groupManual.Name = "groupManual";
            this.groupManual.TabStop = false;
            // 
            // btnManual
            // 
            this.btnManual.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnManual, "btnManual");
            this.btnManual.Name = "btnManual";
            this.btnManual.UseVisualStyleBackColor = false;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.SelectionChangeCommitted += new System.EventHandler(this.cmbLanguage_SelectionChangeCommitted);
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // lblLanguage
            // 
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // tabModul
            // 
            this.tabModul.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabModul.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabModul.Controls.Add(this.lblMoon);
            this.tabModul.Controls.Add(this.chkMoon);
            resources.ApplyResources(this.tabModul, "tabModul");
            this.tabModul.Name = "tabModul";
            // 
            // lblMoon
            // 
            this.lblMoon.BackColor = System.Drawing.Color.Transparent;
            this.lblMoon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblMoon, "lblMoon");
            this.lblMoon.Name = "lblMoon";
            // 
            // chkMoon
            // 
            resources.ApplyResources(this.chkMoon, "chkMoon");
            this.chkMoon.Name = "chkMoon";
            this.chkMoon.CheckedChanged += new System.EventHandler(this.VALMEMEX_chkMoon_CheckedChanged);
            // 
            // lblYear
            // 
            this.lblYear.BackColor = System.Drawing.Color.White;
            this.lblYear.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblYear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.ForeColor = System.Drawing.Color.Black;
            this.lblYear.Name = "lblYear";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.LightGray;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStatus.Name = "lblStatus";
            // 
            // binLoad
            // 
            this.binLoad.DefaultExt = "valmemex";
            resources.ApplyResources(this.binLoad, "binLoad");
            this.binLoad.RestoreDirectory = true;
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelRight.Controls.Add(this.btnDown);
            this.panelRight.Controls.Add(this.btnUp);
            this.panelRight.Controls.Add(this.linkzenrotia);
            this.panelRight.Controls.Add(this.pictureBox1);
            this.panelRight.Controls.Add(this.lblYear);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.TabStop = false;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.TabStop = false;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // linkzenrotia
            // 
            this.linkzenrotia.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.linkzenrotia, "linkzenrotia");
            this.linkzenrotia.Name = "linkzenrotia";
            this.linkzenrotia.TabStop = true;
            this.linkzenrotia.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkzenrotia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkzenrotia_LinkClicked);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // binSave
            // 
            this.binSave.DefaultExt = "valmemex";
            resources.ApplyResources(this.binSave, "binSave");
            this.binSave.RestoreDirectory = true;
            // 
            // VALMEMEXCalendar
            // 
            this.AcceptButton = this.btnInfo;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Beige;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "VALMEMEXCalendar";
            this.tabFix.ResumeLayout(false);
            this.tabVar.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabSystem.ResumeLayout(false);
            this.groupInfo.ResumeLayout(false);
            this.groupBuy.ResumeLayout(false);
            this.groupReports.ResumeLayout(false);
            this.groupFiles.ResumeLayout(false);
            this.groupManual.ResumeLayout(false);
            this.tabModul.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region "...generated by class VALMEMEX.Global"
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// path fetching
			GLOB_AppDir=Application.StartupPath;
			// Write the log file
			log.WriteLog("Start ========================== "); 
			log.WriteLog(System.DateTime.Now.ToString()+CRLF); 
			// Visual styles are enabled before the first control is created, so every control
			// picks them up.
			Application.EnableVisualStyles();
			Application.DoEvents();
			// The form is built completely before the licence check, so the check only switches on
			// buttons that Init left disabled.
			VALMEMEXCalendar cal=new VALMEMEXCalendar();
			// The licence is asked once at start. Only a valid one enables save, report and
			// screenshot; otherwise the program stays a demo.
			if (new License().AskForLicense())
			{
				cal.btnSave.Enabled=true;
				cal.btnReport.Enabled=true;
				cal.btnScreenshot.Enabled=true;
			}
			// Runs the message loop until the form closes; Dispose then writes the closing log
			// lines.
			Application.Run(cal);
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Init"
		///////////////////////////////////////////////
		//
		//	Dynamic section
		//
		///////////////////////////////////////////////
		// this method inits the programm at startup
		private void Init()
		{
			// The calendar starts on the current year from the system clock.
			GLOB_iYear=System.DateTime.Now.Year;
			GLOB_sYear=GLOB_iYear.ToString();

			lblYear.Text=GLOB_sYear;
			Text="VALMEMEX Manager";

			// these buttons wait for a valid licence, see Main
			btnSave.Enabled=false;
			btnReport.Enabled=false;
			btnScreenshot.Enabled=false;
			// Row 0 is built directly below; selecting index 2 in cboActivity then runs
			// ActivityIndexChanged, which adds rows 1 and 2, and index 5 of cboTodo sets
			// GLOB_iTodo to 5.
			btnBuy.Visible=true;
			groupBuy.Visible=true;
			// add comboitems
			BuildActivityList();
			// add textboxes
			BuildInputFields(0,0);
			// add chkbox
			BuildCheckFields(0,0);
			// lock at this comp by default
			cboActivity.SelectedIndex=2;
			// add comboitems
			BuildTodoList();
			// lock on this comp by default
			cboTodo.SelectedIndex=5;
			// this method inits the whole arrays
			InitArrays();
		}

		// activity limitation
		private void BuildActivityList()
		{
			// Item text is the count and item index the count minus one, so SelectedIndex gives
			// the highest row index kept in GLOB_iActivity; 53 items allow rows 0 to 52.
			for (int i=1;i<=GLOB_iActivitySum;i++)
			{
				cboActivity.Items.Add(i.ToString());
			}
		}
		
		private void BuildTodoList()
		{
			for (int i=1;i<=TodoList.GLOB_iTodoSum;i++)
			{
				cboTodo.Items.Add(i.ToString());
			}
		}

		// this method add the dynamic controls at runtime by input from cboActivity
		// here we do the calculations
		// and we add an event listener
		private void BuildInputFields( int iBegin,int iEnd) 
		{
			// value for additional position calculation

			int iDist=4;
			// Each new row copies the positions and sizes of the column header labels, so its
			// controls line up under the designer-placed titles.
			int iXcol;
			int iXbut;
			int iXtodo;
			int iXtext;
			int iXweek;
			int iXcycl;
			int iXsum;
			int iYbase;
			int iWtext;
			int iWweek;
			int iWcycl;
			int iWsum;
			int iHt;
			int iYpos;
			iXcol=lblColor.Location.X;
			iXbut=lblBut.Location.X;
			iXtodo=lblTodo.Location.X;
			iXtext=lblText.Location.X;
			iXweek=lblWeek.Location.X;
			iXcycl=lblCycl.Location.X;
			iXsum=lblSum.Location.X;
            iYbase = lblText.Location.Y;
			iWtext=lblText.Width;
			iWweek=lblWeek.Width;
			iWcycl=lblCycl.Width;
			iWsum=lblSum.Width;
			iHt=lblText.Height;
            // Rows below iBegin already exist, so the first new row starts iBegin row heights
            // lower; with lblText at y 40, height 20 and gap 4, row 3 starts at 40+3*24=112.
            iYpos = iYbase + iBegin * (iHt + iDist);
			// Controls are created in one pass and added to the tab in a second pass, each inside
			// a suspended layout.
			this.tabVar.SuspendLayout();
			for (int i=iBegin;i<=iEnd;i++)
			{
				// A rebuilt row starts again with the default activity colour, whatever colour the
				// removed row had.
				colorVar[i]=cVarFirst;
				// add the button itself
				ColBtn[i]=new FancyColorDialog.ColorButton();
				ColBtn[i].Size=lblColor.Size;
				ColBtn[i].Location=new Point(iXcol,iYpos);
				ColBtn[i].Click+=new EventHandler(ColorButton_Click);
				ColBtn[i].BackColor=Color.WhiteSmoke;
				// generic color
				ColBtn[i].CenterColor=colorVar[i];
				ColBtn[i].BorderStyle=BorderStyle.FixedSingle;
				ColBtn[i].Tag = (int)Fix.eVar+i;
				// add the textbox
				InpText[i]=new TextBox();
				InpText[i].Width=iWtext;
				InpText[i].Height=iHt;
				InpText[i].Location=new Point(iXtext,iYpos);			
				InpText[i].AutoSize=false;
				// The activity text is capped at 50 characters, though only four of them fit in a
				// day label.
				InpText[i].MaxLength=50;
				InpText[i].TextAlign=HorizontalAlignment.Left;
				InpText[i].Tag = (int)Fix.eVar+i;
				// Entering the text box makes this row the target of later left clicks on the
				// calendar.
				InpText[i].Enter+=new EventHandler(InpText_Enter);
				InpText[i].Leave+=new EventHandler(InpText_Leave);
				// add the week
				InpWeek[i]=new TextBox();
				InpWeek[i].Width=iWweek;
				InpWeek[i].Height=iHt;
				InpWeek[i].Location=new Point(iXweek,iYpos);			
				InpWeek[i].AutoSize=false;
				// Two digits are enough for week numbers up to 53; cycle and amount get the same
				// limit.
				InpWeek[i].MaxLength=2;
				InpWeek[i].TextAlign=HorizontalAlignment.Left;
				// add the cycle
				InpCycl[i]=new TextBox();
				InpCycl[i].Width=iWcycl;
				InpCycl[i].Height=iHt;
				InpCycl[i].Location=new Point(iXcycl,iYpos);			
				InpCycl[i].AutoSize=false;
				InpCycl[i].MaxLength=2;
				InpCycl[i].TextAlign=HorizontalAlignment.Left;
				// add the amount
				InpSum[i]=new TextBox();
				InpSum[i].Width=iWsum;
				InpSum[i].Height=iHt;
				InpSum[i].Location=new Point(iXsum,iYpos);			
				InpSum[i].AutoSize=false;
				InpSum[i].MaxLength=2;
				InpSum[i].TextAlign=HorizontalAlignment.Left;
				// add the Gobutton
				GoBtn[i]=new Button();
				GoBtn[i].Size=lblBut.Size;
				// Buttons sit two pixels higher than the text boxes of their row.
				GoBtn[i].Location=new Point(iXbut,iYpos-2);
				// The caption is the 1-based row number, while the arrays use the 0-based index.
				GoBtn[i].Text=(i+1).ToString();
				GoBtn[i].Click+=new EventHandler(GoButton_Click);
				GoBtn[i].FlatStyle=FlatStyle.System;
				GoBtn[i].Tag = (int)Fix.eVar+i;
				// add the Todobutton
				TodoBtn[i]=new Button();
				TodoBtn[i].Size=lblTodo.Size;
				TodoBtn[i].Location=new Point(iXtodo,iYpos-2);
				TodoBtn[i].Text=(i+1).ToString();
				TodoBtn[i].Click+=new EventHandler(TodoButton_Click);
				TodoBtn[i].FlatStyle=FlatStyle.System;
				TodoBtn[i].Tag = (int)Fix.eVar+i;
				// Next row: one control height plus the gap lower.
				iYpos+=iHt+iDist;

			}
			// Adding happens after creation, so each row's seven controls join the tab together.
			this.tabVar.ResumeLayout();
			// finaly add it to the form
			this.tabVar.SuspendLayout();
			for (int i=iBegin;i<=iEnd;i++)
			{
				// add the button
				tabVar.Controls.Add(ColBtn[i]);
				// add the textbox
				tabVar.Controls.Add(InpText[i]);
				// add the week
				tabVar.Controls.Add(InpWeek[i]);
				// add the cycle
				tabVar.Controls.Add(InpCycl[i]);
				// add the amount
				tabVar.Controls.Add(InpSum[i]);
				// add the goBtn
				tabVar.Controls.Add(GoBtn[i]);
				// add the todoBtn
				tabVar.Controls.Add(TodoBtn[i]);
			}
			tabVar.ResumeLayout();
		}

		// adds the weekday fields of the activities
		private void BuildCheckFields( int iBegin,int iEnd) 
		{
			// value for additional position calculation
			int iDist=4;
			// The seven weekday boxes start at lblCheck and step right by its width plus 4; rows
			// step down by its height plus 4, offset by iBegin rows as in BuildInputFields.
			int iDist2=4;
			int iX;
			int iY;
			int iXl;
			int iYl;
			int iXv;
			iX=lblCheck.Location.X;
			iY=lblCheck.Location.Y;
			iXl=lblCheck.Width;
			iYl=lblCheck.Height;
			iXv=iX;
			iY+=iBegin*(iYl+iDist2);
			this.tabVar.SuspendLayout();
			for (int i=iBegin;i<=iEnd;i++) 
			{
				// Day index 1..7 runs Monday to Sunday; index 0 stays unused, so the letters below
				// follow that order.
				for(int ii=1;ii<8;ii++) 
				{
					// full width offset x
					ChkLbl[i,ii]=new Label();
					ChkLbl[i,ii].Height=iYl;
					ChkLbl[i,ii].Width=iXl;
					ChkLbl[i,ii].Location=new Point(iXv,iY);
					ChkLbl[i,ii].FlatStyle=FlatStyle.Popup;
					ChkLbl[i,ii].BorderStyle=BorderStyle.None;
					ChkLbl[i,ii].TextAlign=ContentAlignment.MiddleCenter;
					ChkLbl[i,ii].BackColor=cInactiv;
					// MouseDown rather than Click, because Chk_Click must tell the left from the
					// right button.
					ChkLbl[i,ii].MouseDown+=new System.Windows.Forms.MouseEventHandler(this.Chk_Click);
					ChkChk[i,ii].iActivity=i;
					ChkChk[i,ii].iDay=ii;
					// A new row starts with no weekday switched on.
					ChkChk[i,ii].iStatus=0;
					// The Tag takes a boxed copy of the struct; only its row and day are read
					// later.
					ChkLbl[i,ii].Tag=ChkChk[i,ii];
					switch(ii) 
					{
						case 1:
							ChkLbl[i,ii].Text="M";
							break;
						case 2:
							ChkLbl[i,ii].Text="T";
							break;
						case 3: 
							ChkLbl[i,ii].Text="W";
							break;
						case 4:
							ChkLbl[i,ii].Text="T";
							break;
						case 5:
							ChkLbl[i,ii].Text="F";
							break;
						case 6:
							ChkLbl[i,ii].Text="S";
							break;
						case 7:
							ChkLbl[i,ii].Text="S";
							break;
					}
					iXv+=iXl+iDist;
				}
				// Back to the first column for the next row.
				iXv=iX;
				iY+=iYl+iDist2;
			}
			this.tabVar.ResumeLayout();
			for (int i=iBegin;i<=iEnd;i++)
			{
				for(int ii=1;ii<8;ii++)
				{					
					// add it to the form
					tabVar.Controls.Add(ChkLbl[i,ii]);
				}
			}
		}
		
		// this method just toggles the weekday boxes
		private void Chk_Click(object sender, System.Windows.Forms.MouseEventArgs mea)
		{
			// A left click toggles one box: a box switched on becomes the first day (2) only when
			// no other box of the row is on, otherwise a further day (1). Switching off the first
			// day promotes the lowest further day. A right click makes the clicked box the first
			// day and demotes the old one, so clicks keep one first day in a row that has boxes
			// on.
			int found=0;
			Label lblControl = (Label)sender;
			Chk ChkControl=(Chk)lblControl.Tag;
			int i=ChkControl.iActivity;
			int ii=ChkControl.iDay;
			// The state is read from ChkChk, not from the tag copy, which still holds the status
			// from when the row was built.
			int check=ChkChk[i,ii].iStatus;
			switch (mea.Button)
			{
				case MouseButtons.Left:
					switch (check)
					{
						case 0:
							// Count the boxes of this row that are already on.
							for (int iii=1;iii<8;iii++)
							{
								if (ChkChk[i,iii].iStatus>0)
								{
									found++;
								}
							}
							if (found==0)
							{
								ChkChk[i,ii].iStatus=2;
								ChkLbl[i,ii].BackColor=cFirst;
							}
							else
							{
								ChkChk[i,ii].iStatus=1;
								ChkLbl[i,ii].BackColor=cActiv;
							}
							break;
						case 1:
							ChkChk[i,ii].iStatus=0;
							ChkLbl[i,ii].BackColor=cInactiv;
							break;
						case 2:
							ChkChk[i,ii].iStatus=0;
							ChkLbl[i,ii].BackColor=cInactiv;
							// Scan Monday to Sunday; the first further day found becomes the new
							// first day. Example: first Tuesday, further Thursday and Saturday;
							// switching off Tuesday makes Thursday first.
							for (int iii=1;iii<8;iii++)
							{
								if (ChkChk[i,iii].iStatus==1)
								{
									ChkChk[i,iii].iStatus=2;
									ChkLbl[i,iii].BackColor=cFirst;
									break;
								}
							}	
							break;
					}
					break;
				case MouseButtons.Right:
					// Any previous first day becomes a further day, whatever state the clicked box
					// had; a box that was off is switched on as first.
					for (int iii=1;iii<8;iii++)
					{
						if (ChkChk[i,iii].iStatus==2)
						{
							ChkChk[i,iii].iStatus=1;
							ChkLbl[i,iii].BackColor=cActiv;
						}
					}
					ChkChk[i,ii].iStatus=2;
					ChkLbl[i,ii].BackColor=cFirst;
					break;
			}
		}

		// the user chooses the number of activities
		private void cboActivity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box=(ComboBox)sender;
			// The selected index is the new highest row index.
			ActivityIndexChanged(box.SelectedIndex);
		}

		// this method adds or deletes input areas
		private void ActivityIndexChanged(int iIndexNew)
		{
			// Growing builds only the rows between the old and new highest index; shrinking
			// removes the rows above the new one from the top down.
			int iIndexOld;
			iIndexOld=GLOB_iActivity;
			GLOB_iActivity=iIndexNew;
			// Focus moves to row 0, which exists from Init on and is never removed here.
			InpText[0].Focus();
			// Auto-scroll is off while controls are added or removed and back on at the end.
			tabVar.AutoScroll=false;
			if (iIndexNew>iIndexOld)
			{
				BuildInputFields(iIndexOld+1,iIndexNew);
				BuildCheckFields(iIndexOld+1,iIndexNew);
			}
			if (iIndexNew<iIndexOld)
			{
				for (int i=iIndexOld;i>iIndexNew;i--)
				{
					ResetFix((int)Fix.eVar+i);
					todo.ModelClear(i,true);
					ColBtn[i].Dispose();
					GoBtn[i].Dispose();
					TodoBtn[i].Dispose();
					InpText[i].Dispose();
					InpWeek[i].Dispose();
					InpCycl[i].Dispose();
					InpSum[i].Dispose();
					for (int ii=1;ii<8;ii++)
					{
						ChkLbl[i,ii].Dispose();
						// Zeroed so a rebuilt row does not inherit the old weekday choice.
						ChkChk[i,ii].iStatus=0;
					}
				}
			}
			tabVar.AutoScroll=true;
		}

		// the user chooses the length of the todo list
		private void cboTodo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box=(ComboBox)sender;
			TodoIndexChanged(box.SelectedIndex);
		}

		private void TodoIndexChanged(int iIndexNew)
		{
			GLOB_iTodo=iIndexNew;
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.ColorButton"
		// this inits the arraylists of all activities
		private void InitArrays()
		{
			// Creates missing lists and empties all of them, for all 53 activities regardless of
			// how many rows exist, so the lists can be used later without a null check.
			for(int i=0;i<GLOB_iActivitySum;i++)
			{
				// look if the array is filled with at least empty memory (not null)
				if (DayListBack[i]==null)
				{
					DayListBack[i]=new ArrayList();
				}
				if (DayListTodo[i]==null)
				{
					DayListTodo[i]=new ArrayList();
				}
				DayListBack[i].Clear();
				DayListTodo[i].Clear();
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.DefineDays"
		///////////////////////////////////////////////
		//
		//	Dynamic section
		//
		///////////////////////////////////////////////

		// this method adds the colorbuttons to the tab
		private void AddColorButtons()
		{

			// Each holiday colour button takes the place and size of its designer label and is
			// tagged with its Fix kind, which ColorButton_Click switches on.
			tabControl.SuspendLayout();
			// add the button itself
			ColBtnFix.Size=lblColorFix.Size;
			ColBtnFix.Location=lblColorFix.Location;
			ColBtnFix.Click+=new EventHandler(ColorButton_Click);
			ColBtnFix.BackColor=Color.WhiteSmoke;
			// generic color
			ColBtnFix.CenterColor=colorFix;
			ColBtnFix.BorderStyle=BorderStyle.FixedSingle;
			ColBtnFix.Tag=(int)Fix.eHoliFix;
			// add the button itself
			ColBtnPers.Size=lblColorPers.Size;
			ColBtnPers.Location=lblColorPers.Location;
			ColBtnPers.Click+=new EventHandler(ColorButton_Click);
			ColBtnPers.BackColor=Color.WhiteSmoke;
			// generic color
			ColBtnPers.CenterColor=colorPers;
			ColBtnPers.BorderStyle=BorderStyle.FixedSingle;
			ColBtnPers.Tag=(int)Fix.eHoliPers;
			// add the button itself
			ColBtnBirth.Size=lblColorBirth.Size;
			ColBtnBirth.Location=lblColorBirth.Location;
			ColBtnBirth.Click+=new EventHandler(ColorButton_Click);
			ColBtnBirth.BackColor=Color.WhiteSmoke;
			// generic color
			ColBtnBirth.CenterColor=colorBirth;
			ColBtnBirth.BorderStyle=BorderStyle.FixedSingle;
			ColBtnBirth.Tag=(int)Fix.eHoliBirth;
			// add the button itself
			ColBtnKid1.Size=lblColorKid1.Size;
			ColBtnKid1.Location=lblColorKid1.Location;
			ColBtnKid1.Click+=new EventHandler(ColorButton_Click);
			ColBtnKid1.BackColor=Color.WhiteSmoke;
			// generic color
			ColBtnKid1.CenterColor=colorKid1;
			ColBtnKid1.BorderStyle=BorderStyle.FixedSingle;
			ColBtnKid1.Tag=(int)Fix.eHoliKid1;
			// add the button itself
			ColBtnKid2.Size=lblColorKid2.Size;
			ColBtnKid2.Location=lblColorKid2.Location;
			ColBtnKid2.Click+=new EventHandler(ColorButton_Click);
			ColBtnKid2.BackColor=Color.WhiteSmoke;
			// generic color
			ColBtnKid2.CenterColor=colorKid2;
			ColBtnKid2.BorderStyle=BorderStyle.FixedSingle;
			ColBtnKid2.Tag=(int)Fix.eHoliKid2;
			tabControl.ResumeLayout();
			tabFix.Controls.Add(ColBtnFix);
			tabFix.Controls.Add(ColBtnPers);
			tabFix.Controls.Add(ColBtnBirth);
			tabFix.Controls.Add(ColBtnKid1);
			tabFix.Controls.Add(ColBtnKid2);
		}

		// this method changes the color for an activity
		private void ColorButton_Click(object sender, System.EventArgs e)
		{
			FancyColorDialog.ColorButton button=(FancyColorDialog.ColorButton)sender;
			System.Drawing.Point point;
			// The palette opens at the right edge of the button and 120 pixels above it, offset by
			// the location of the button's grandparent, the tab control, and then mapped to screen
			// coordinates.
			point=new Point(button.Parent.Parent.Location.X+button.Location.X+button.Width,button.Parent.Parent.Location.Y+button.Location.Y-120);
			point=PointToScreen(point);
			FancyColorDialog.ColorPaletteDialog palette=new FancyColorDialog.ColorPaletteDialog(point.X,point.Y);
			palette.ShowDialog();
			// A cancelled dialog changes nothing; the button is still redrawn and the palette
			// disposed.
			if (palette.DialogResult==DialogResult.OK)
			{
				button.CenterColor=palette.Color;
				// The tag picks the colour variable to change; RepaintBack then recolours every
				// cell holding that kind.
				switch((int)button.Tag)
				{
					case (int)Fix.eHoliFix:
						log.WriteLog("color HoliFix click\r\n");
						colorFix=palette.Color;
						RepaintBack((int)Fix.eHoliFix,colorFix);
						txtPers.Focus();
						break;
					case (int)Fix.eHoliPers:
						log.WriteLog("color HoliPers click\r\n");
						colorPers=palette.Color;
						RepaintBack((int)Fix.eHoliPers,colorPers);
						txtPers.Focus();
						break;
					case (int)Fix.eHoliBirth:
						log.WriteLog("color HoliBirth click\r\n");
						colorBirth=palette.Color;
						RepaintBack((int)Fix.eHoliBirth,colorBirth);
						txtBirth.Focus();
						break;
					case (int)Fix.eHoliKid1:
						log.WriteLog("color HoliKid1 click\r\n");
						colorKid1=palette.Color;
						RepaintBack((int)Fix.eHoliKid1,colorKid1);
						txtPers.Focus();
						break;
					case (int)Fix.eHoliKid2:
						log.WriteLog("color HoliKid2 click\r\n");
						colorKid2=palette.Color;
						RepaintBack((int)Fix.eHoliKid2,colorKid2);
						txtPers.Focus();
						break;
					default:
						int i;
						// Activity buttons carry Fix.eVar+i, so the row is the tag minus 7; tag 10
						// is row 3.
						i=(int)button.Tag-(int)Fix.eVar;
						log.WriteLog("color activity "+i.ToString()+" click\r\n");
						colorVar[i]=palette.Color;
						InpText[i].Focus();
						// The row's text box gets focus, so its Enter handler makes it the target
						// of later calendar clicks.
						RepaintBack((int)Fix.eVar+i, colorVar[i]);
						break;
				}
			}
			//  force update
			button.Invalidate();
			palette.Dispose();
		}

		private void BuildCal(int iYear)
		{
			int	iSub;				

			// Spacing in pixels: iDist between month columns, iDista between day rows, iDista2 as
			// left margin, and iYpos as the top of the first day row below the month headers.
			int iDist=6;
			int iDista=3;
			int iDista2=5;
			int iYpos=23;

			int	iWidth;
			int	iHeight;
			int iSubXpos;
			int iYform;
			int iXform;

			int iCalWidthA;
			int iCalWidthB;

			Font fnt,fntHea;

			Size size=panelTop.Size;
			// calculate the cal size
			iWidth=(size.Width-iDista2-13*iDist)/12;
			iHeight=(size.Height-iYpos-32*iDista)/31;	
			// store initial pos stuff
			iXform=iDista2;
			iYform=iYpos;
			// The three small sub-fields get 20% of the month width and the caption 40%: 76 gives
			// 15, 15, 15 and 30, so truncation leaves about a pixel unused per month.
			iCalWidthA=(int)(iWidth*0.2);
			iCalWidthB=(int)(iWidth*0.4);

			fnt=new Font ("Microsoft Sans Serif",8);
			fntHea=new Font ("Tahoma",7);


			// Labels are made for all 31 days of every month; DefineAllDays hides the dates a
			// month lacks, so a year change never needs new labels.
			panelTop.SuspendLayout();
			for (int iii = 1;iii<13;iii++)
			{
				// 1. prepare the label
				lblHeader[iii]=new Label();
				lblHeader[iii].Name="VALMEMEX_Header["+iii.ToString()+"]";
				// apply style
				lblHeader[iii].Width=iWidth;
				lblHeader[iii].Height=15;
				lblHeader[iii].Location=new Point(iXform,5);
				lblHeader[iii].FlatStyle=FlatStyle.System;
				lblHeader[iii].BorderStyle=	BorderStyle.Fixed3D;
				lblHeader[iii].Font=fnt;
				lblHeader[iii].TextAlign=ContentAlignment.MiddleCenter;
				lblHeader[iii].BackColor=cHeader;
				for (int i=1; i<32;i++)
				{
					// Remember the month's left edge; the four sub-fields of a day are laid out
					// left to right from it.
					iSubXpos=iXform;
					for(iSub=0 ;iSub<4;iSub++) 
					{
						CalFld[iii,i,iSub]=new Label();
						// apply style
						CalFld[iii,i,iSub].Height=iHeight;
						CalFld[iii,i,iSub].Location=new Point(iXform,iYform);						
						CalFld[iii,i,iSub].Font=fntHea;
						switch(iSub)
						{
							case 0:
							case 1:
								CalFld[iii,i,iSub].Width=iCalWidthA;
								CalFld[iii,i,iSub].TextAlign=ContentAlignment.MiddleLeft;
								iXform+=iCalWidthA;
								break;	
							case 2:
								CalFld[iii,i,iSub].Width=iCalWidthA;
								CalFld[iii,i,iSub].TextAlign=ContentAlignment.MiddleLeft;
								// Only sub-field 2 paints an image, the moon phase SetModul puts
								// there.
								CalFld[iii,i,iSub].Paint+=new PaintEventHandler(VALMEMEXCalendar_ModulPaint);
								iXform+=iCalWidthA;
								break;	
							case 3:
								CalFld[iii,i,iSub].Width=iCalWidthB;
								CalFld[iii,i,iSub].TextAlign=ContentAlignment.MiddleRight;
								iXform+=iCalWidthB;
								break;	
						}
						// All four labels of a day share the same mouse handlers, and each handler
						// acts on the whole day through the tag's month and day.
						CalFld[iii,i,iSub].MouseEnter+=new EventHandler(this.OnMouseEnterPanel);
						CalFld[iii,i,iSub].MouseLeave+=new EventHandler(this.OnMouseLeavePanel);
						CalFld[iii,i,iSub].MouseDown+=new MouseEventHandler(this.OnMouseDownPanel);
						CalFld[iii,i,iSub].MouseUp+=new MouseEventHandler(OnMouseUpPanel);
					}
					// go x back and move y one dayline
					iXform=iSubXpos;
					iYform+=iHeight+iDista;
				}
				// go x right and reset y to zero as the base
				iXform+=iWidth+iDist;
				iYform=iYpos;
			}
			// add the texts, first header
			lblHeader[1].Text="January";
			lblHeader[2].Text="February";
			lblHeader[3].Text="March";
			lblHeader[4].Text="April";
			lblHeader[5].Text="May";
			lblHeader[6].Text="June";
			lblHeader[7].Text="July";
			lblHeader[8].Text="August";
			lblHeader[9].Text="September";
			lblHeader[10].Text="October";
			lblHeader[11].Text="November";
			lblHeader[12].Text="December";
			// first run: only calendar fields
			panelTop.ResumeLayout();
			// DefineAllDays fills captions, colours and tags before the labels are added to the
			// panel.
			DefineAllDays(iYear);
			panelTop.SuspendLayout();
			// add it to the form
			for (int iii = 1;iii<13;iii++)
			{
				panelTop.Controls.Add(lblHeader[iii]);
				for (int i = 1;i<32;i++)
				{
					for(iSub=0 ;iSub<4;iSub++) 
					{
						panelTop.Controls.Add(CalFld[iii,i,iSub]);
					}
				}
			}
			panelTop.ResumeLayout();
		}

		// switch back border
		private void OnMouseLeavePanel(object sender, System.EventArgs e)
		{
			// All four labels of the day lose the raised border drawn on entry.
			Label lbl=(Label)sender;
			Cal cal=(Cal)lbl.Tag;
			int iDay=cal.iDay;
			int iMonth=cal.iMonth;
			for (int iSub=0;iSub<4;iSub++)
			{
				DrawPanel(CalFld[iMonth,iDay,iSub],0);
			}
		}

		// switch the border
		private void OnMouseEnterPanel(object sender, System.EventArgs e)
		{
			// Entering any sub-field raises the border of the whole day row.
			Label lbl=(Label)sender;
			Cal cal=(Cal)lbl.Tag;
			int iDay=cal.iDay;
			int iMonth=cal.iMonth;
			for (int iSub=0;iSub<4;iSub++)
			{
				DrawPanel(CalFld[iMonth,iDay,iSub],1);
			}
		}

		// left click sets a holiday or opens the activity menu, right click opens the delete menu
		private void OnMouseDownPanel(object sender, System.Windows.Forms.MouseEventArgs mea)
		{
			Label lbl=(Label)sender;
			Cal cal=(Cal)lbl.Tag;
			// The menu built for the previous click is disposed before a new one is attached.
			if (lbl.ContextMenu!=null)
			{
				lbl.ContextMenu.Dispose();
			}
			MenuItem menuDelete;
			MenuItem menuEsc;
			MenuItem menuNormal;
			MenuItem menuTodo;
			ContextMenu menu;
			int iDay=cal.iDay;
			int iMonth=cal.iMonth;
			if (mea.Button==MouseButtons.Left)
			{
				if (GLOB_iLastTextFocus==(int)Fix.eHoliPers)
				{
					log.WriteLog("leftclick holipers "+iDay.ToString()+"."+iMonth.ToString()+".\r\n");
					if (chkPers.Checked)
					{
						// Only free cells are marked, from the main field down to sub-field 0;
						// cells that already hold a holiday or activity keep it, and only the main
						// field gets the caption.
						for (int iSub=3;iSub>=0;iSub--)
						{
							if (GetFix(iMonth,iDay,iSub)==(int)Fix.eEmpty)
							{
								if (iSub==3)
								{
									SetCap(iMonth,iDay,iSub,txtPers.Text,"");
								}
								SetFix(iMonth,iDay,iSub,(int)Fix.eHoliPers);
								SetColor(iMonth,iDay,iSub,colorPers);
							}
						}
					}
				}
				if (GLOB_iLastTextFocus==(int)Fix.eHoliBirth)
				{
					log.WriteLog("leftclick holibirth "+iDay.ToString()+"."+iMonth.ToString()+".\r\n");
					if (chkBirth.Checked)
					{
						for (int iSub=3;iSub>=0;iSub--)
						{
							if (GetFix(iMonth,iDay,iSub)==(int)Fix.eEmpty)
							{
								if (iSub==3)
								{
									SetCap(iMonth,iDay,iSub,txtBirth.Text,"");
								}
								SetFix(iMonth,iDay,iSub,(int)Fix.eHoliBirth);
								SetColor(iMonth,iDay,iSub,colorBirth);
							}
						}
					}
				}
				// Any value from Fix.eVar up means an activity row had focus.
				if (GLOB_iLastTextFocus>=(int)Fix.eVar)
				{
					menuNormal=new MenuItem("normal");
					menuTodo=new MenuItem("todo");
					menuEsc=new MenuItem("ESC");
					menuNormal.Click+=new EventHandler(menuNormal_Click);
					menuTodo.Click+=new EventHandler(menuTodo_Click);
					if (GetFix(iMonth,iDay,3)!=(int)Fix.eEmpty)
					{
						menuNormal.Enabled=false;
						menuTodo.Enabled=false;
						if (GetFix(iMonth,iDay,3)>=(int)Fix.eVar)
						{
							if (GetTodo(iMonth,iDay,3))
							{
								menuTodo.Checked=true;
							}
							else
							{
								menuNormal.Checked=true;
							}
						}
					}
					// The menu is attached to the label so the menu handlers can find the day
					// through SourceControl.
					menu=new ContextMenu();
					lbl.ContextMenu=menu;
					menu.MenuItems.Add(menuNormal);
					menu.MenuItems.Add(menuTodo);
					menu.MenuItems.Add(menuEsc);
					menu.Show(lbl,new Point(0,0));
				}
			}
			else if (mea.Button==MouseButtons.Right)
			{
				menuDelete=new MenuItem("delete");
				menuEsc=new MenuItem("ESC");
				menuDelete.Click+=new EventHandler(menuDelete_Click);
				menu=new ContextMenu();
				lbl.ContextMenu=menu;
				menu.MenuItems.Add(menuDelete);
				menu.MenuItems.Add(menuEsc);
				menu.Show(lbl,new Point(0,0));
			}
			// The raised border is removed after the click; OnMouseUpPanel draws it again.
			for (int iSub=0;iSub<4;iSub++)
			{
				DrawPanel(CalFld[iMonth,iDay,iSub],0);
			}
		}

		// sets the day as a normal date of the focused activity
		private void menuNormal_Click(object sender, System.EventArgs e)
		{
			MenuItem item=(MenuItem)sender;
			ContextMenu menu=item.GetContextMenu();
			// The clicked label comes back through the menu's SourceControl, and the day through
			// its tag.
			Label lbl=(Label)menu.SourceControl;
			Cal cal=(Cal)lbl.Tag;
			int iDay=cal.iDay;
			int iMonth=cal.iMonth;
			// The row is the one whose text box last had focus.
			int iAct=GLOB_iLastTextFocus-(int)Fix.eVar;
			log.WriteLog("linksclick normal activity "+iAct.ToString()+" "+iDay.ToString()+"."+iMonth.ToString()+".\r\n");
			for (int iSub=3;iSub>=0;iSub--)
			{
				if (GetFix(iMonth,iDay,iSub)==(int)Fix.eEmpty)
				{
					SetTodo(iMonth,iDay,iSub,false);
					if (iSub==3)
					{
						SetCap(iMonth,iDay,iSub,InpText[iAct].Text,"");
					}
					SetFix(iMonth,iDay,iSub,(int)Fix.eVar+iAct);
					SetColor(iMonth,iDay,iSub,colorVar[iAct]);
				}
			}
		}

		// sets the day as a todo date of the focused activity
		private void menuTodo_Click(object sender, System.EventArgs e)
		{
			MenuItem item=(MenuItem)sender;
			ContextMenu menu=item.GetContextMenu();
			Label lbl=(Label)menu.SourceControl;
			Cal cal=(Cal)lbl.Tag;
			int iDay=cal.iDay;
			int iMonth=cal.iMonth;
			int iAct=GLOB_iLastTextFocus-(int)Fix.eVar;
			log.WriteLog("linksclick todo activity "+iAct.ToString()+" "+iDay.ToString()+"."+iMonth.ToString()+".\r\n");
			for (int iSub=3;iSub>=0;iSub--)
			{
				SetTodo(iMonth,iDay,iSub,true);
				if (GetFix(iMonth,iDay,iSub)==(int)Fix.eEmpty)
				{
					if (iSub==3)
					{
						SetCap(iMonth,iDay,iSub,InpText[iAct].Text,"");
					}
					SetFix(iMonth,iDay,iSub,(int)Fix.eVar+iAct);
					SetColor(iMonth,iDay,iSub,colorVar[iAct]);
				}
			}
		}

		// removes the day and the todo entries which depend on it
		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			MenuItem item=(MenuItem)sender;
			ContextMenu menu=item.GetContextMenu();
			Label lbl=(Label)menu.SourceControl;
			Cal cal=(Cal)lbl.Tag;
			System.DateTime dt;
			System.DateTime dtMov;
			int iDay=cal.iDay;
			int iMonth=cal.iMonth;
			if (GetTodo(iMonth,iDay,3))
			{
				log.WriteLog("rightclick main todo field "+iDay.ToString()+"."+iMonth.ToString()+".\r\n");
				dt=new System.DateTime(GLOB_iYear,iMonth,iDay);
				for (int i=0;i<=GLOB_iActivity;i++)
				{
					for (int ii=0;ii<DayListBack[i].Count;ii++)
					{
						if (Object.Equals(dt.Date,DayListBack[i][ii]))
						{
							for (int iii=0;iii<=GLOB_iTodo;iii++)
							{
								if (TodoList.model[i,ii,iii].bVisible)
								{
									// The moved date may fall in another month; its month and day
									// index the grid of the shown year.
									dtMov=dt.AddDays(TodoList.model[i,ii,iii].iMov);
									SetCap(dtMov.Month,dtMov.Day,3,"","");
									SetFix(dtMov.Month,dtMov.Day,3,(int)Fix.eEmpty);
									SetColor(dtMov.Month,dtMov.Day,3);
								}
								TodoList.model[i,ii,iii].bVisible=false;
								TodoList.model[i,ii,iii].sCap="";
								TodoList.model[i,ii,iii].iMov=0;
							}
						}
					}
				}
			}
			if (GetFix(iMonth,iDay,2)==(int)Fix.eEmpty)
			{
				log.WriteLog("rightclick sub todo field "+iDay.ToString()+"."+iMonth.ToString()+".\r\n");
				dt=new System.DateTime(GLOB_iYear,iMonth,iDay);
				for (int i=0;i<=GLOB_iActivity;i++)
				{
					for (int ii=0;ii<DayListBack[i].Count;ii++)
					{
						for (int iii=0;iii<=GLOB_iTodo;iii++)
						{
							dtMov=((System.DateTime)DayListBack[i][ii]).Date;
							dtMov=dtMov.AddDays(TodoList.model[i,ii,iii].iMov);
							if (Object.Equals(dt.Date,dtMov.Date))
							{
								TodoList.model[i,ii,iii].bVisible=false;
							}
						}
					}
				}
			}
			log.WriteLog("rightclick normal field "+iDay.ToString()+"."+iMonth.ToString()+".\r\n");
			for (int iSub=3;iSub>=0;iSub--)
			{
				SetTodo(iMonth,iDay,iSub,false);
				if (iSub==3)
				{
					SetCap(iMonth,iDay,iSub,"","");
				}
				if (GetFix(iMonth,iDay,iSub)!=(int)Fix.eHoliKid1 && GetFix(iMonth,iDay,iSub)!=(int)Fix.eHoliKid2)
				{
					SetFix(iMonth,iDay,iSub,(int)Fix.eEmpty);
					SetColor(iMonth,iDay,iSub);
				}
			}
		}

		// switch the border again
		private void OnMouseUpPanel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Restores the raised border OnMouseDownPanel removed, as the pointer is still on the
			// day.
			Label lbl=(Label)sender;
			Cal cal=(Cal)lbl.Tag;
			int iDay=cal.iDay;
			int iMonth=cal.iMonth;
			for (int iSub=0;iSub<4;iSub++)
			{
				DrawPanel(CalFld[iMonth,iDay,iSub],1);
			}
		}

		// draws a raised border (state 1) or removes it (state 0)
		private void DrawPanel(object sender,int state)
		{
			// State 0 overdraws the border in the label's own back colour, erasing it; state 1
			// draws light top and left edges and dark right and bottom edges for a raised look.
			// The lines go straight to the screen through CreateGraphics, so the label's next
			// repaint removes them.
			Label lbl=(Label)sender;
			lbl.SuspendLayout();
			Graphics g=lbl.CreateGraphics();
			Pen penLight;
			Pen penDark;
			if (state==0)
			{
				penLight=new Pen(lbl.BackColor);
				penDark=new Pen(lbl.BackColor);
			}
			else
			{
				penLight=new Pen(SystemColors.ControlLightLight);
				penDark=new Pen(SystemColors.ControlDarkDark);
			}
			Rectangle rect=lbl.ClientRectangle;
			Point ptTopLeft=new Point(rect.Left,rect.Top);
			Point ptTopRight=new Point(rect.Right-1,rect.Top);
			Point ptBottomLeft=new Point(rect.Left,rect.Bottom-1);
			Point ptBottomRight=new Point(rect.Right-1,rect.Bottom-1);
			g.DrawLine(penLight,ptTopLeft,ptTopRight);
			g.DrawLine(penLight,ptTopLeft,ptBottomLeft);
			g.DrawLine(penDark,ptTopRight,ptBottomRight);
			g.DrawLine(penDark,ptBottomLeft,ptBottomRight);
			// Graphics and pens are created per call and disposed here.
			g.Dispose();
			penLight.Dispose();
			penDark.Dispose();
			lbl.ResumeLayout();
		}

		// this method fills all days of the given year
		private void DefineAllDays(int iYear)
		{
			this.panelTop.SuspendLayout();
			// this index marks the absolut start to the first day
			System.DateTime DTindex;
			for (int iii = 1;iii<13;iii++)
			{
				for (int i = 1; i<32;i++)
				{
					// Clearing the backups keeps switched-off personal and birthday holidays from
					// carrying over into another year.
					Backup[iii,i].iFix=(int)Fix.eEmpty;
					Backup[iii,i].sCap="";
					for(int ii=0 ;ii<4;ii++)
					{
						CalMem[iii,i,ii].iMonth=iii;
						CalMem[iii,i,ii].iDay=i;
						// All 31 slots of every month are cleared first, including those this year
						// lacks.
						SetTodo(iii,i,ii,false);
						SetCap(iii,i,ii,"","");
						// a moon image belongs to the dates of the year it was drawn for
						CalFld[iii,i,ii].Image=null;
					}
				}
			}
			// Dates no month has get Fix.eNoexist and a hidden label. February 29 is among them
			// and comes back below in a leap year, because the date loop visits only real dates
			// and makes those empty and visible.
			for(int ii=0 ;ii<4;ii++)
			{
				SetFix(2,29,ii,(int)Fix.eNoexist);
				CalFld[2,29,ii].Visible=false;
				SetFix(2,30,ii,(int)Fix.eNoexist);
				CalFld[2,30,ii].Visible=false;
				SetFix(2,31,ii,(int)Fix.eNoexist);
				CalFld[2,31,ii].Visible=false;
				SetFix(4,31,ii,(int)Fix.eNoexist);
				CalFld[4,31,ii].Visible=false;
				SetFix(6,31,ii,(int)Fix.eNoexist);
				CalFld[6,31,ii].Visible=false;
				SetFix(9,31,ii,(int)Fix.eNoexist);
				CalFld[9,31,ii].Visible=false;
				SetFix(11,31,ii,(int)Fix.eNoexist);
				CalFld[11,31,ii].Visible=false;
			}
			int iWeek; 
			// Week numbers follow the de-DE culture's week rule and first weekday, the same as in
			// GoButton_Click.
			CultureInfo myCI = new CultureInfo("de-DE");
			CalendarWeekRule myCWR = myCI.DateTimeFormat.CalendarWeekRule;
			Calendar myCal = myCI.Calendar;
			DayOfWeek myFirstDOW = myCI.DateTimeFormat.FirstDayOfWeek;
			// Walks every real date of iYear, 365 or 366 passes.
			for (DTindex=new System.DateTime(iYear,1,1); iYear == DTindex.Year; DTindex=DTindex.AddDays(1))
			{
				int iMonat,iTag,iSub;
				iMonat=DTindex.Month;
				iTag=DTindex.Day;
				for(iSub=0;iSub<4;iSub++)
				{
					SetFix(iMonat,iTag,iSub,(int)Fix.eEmpty);
					switch(iSub)
					{
						case 0:
							// DayOfWeek.ToString gives the English name, which SetCap cuts to its
							// first letter: Monday becomes M.
							SetCap(iMonat,iTag,iSub,DTindex.DayOfWeek.ToString(),"");
							break;
						case 1:
							SetCap(iMonat,iTag,iSub,"","");
							break;
						case 2:
							// The week number appears once per week, on the Wednesday row; other
							// days keep sub-field 2 empty. It is right-aligned in two places, so
							// week 5 shows as ' 5'.
							if (DTindex.DayOfWeek == System.DayOfWeek.Wednesday)
							{
 								iWeek=myCal.GetWeekOfYear(DTindex, myCWR, myFirstDOW);
								SetCap(iMonat,iTag,iSub,String.Format("{0,2}",iWeek.ToString()),"");
							}
							break;
						case 3:
							SetCap(iMonat,iTag,iSub,"","");
							break;
					}
					// Weekday or weekend background, which also sets the text colour.
					SetColor(iMonat,iTag,iSub);
					// The tag is a boxed snapshot taken after month and day were filled; the mouse
					// handlers read only those two values from it.
					CalFld[iMonat,iTag,iSub].Tag=CalMem[iMonat,iTag,iSub];
					if (CalFld[iMonat,iTag,iSub].Visible==false)
					{
						CalFld[iMonat,iTag,iSub].Visible=true;
					}
				}
			}
			this.panelTop.ResumeLayout();
		}

		// this function draws the image of the modul
		// after the painting of the control
		private void VALMEMEXCalendar_ModulPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Runs after the label's own paint and stretches the image over the whole label.
			Label obj=(Label)sender;
			if (obj.Image!=null)
			{
				e.Graphics.DrawImage (obj.Image,0,0,obj.Size.Width,obj.Size.Height);
			}
		}

		// this method sets a new color on all fields of the given kind
		private void RepaintBack(int iFix ,Color cColor)
		{
			// Scans all 12x31x4 cells and recolours only those whose kind equals iFix.
			for (int iMonat=1;iMonat<13;iMonat++)
			{
				for (int iTag=1;iTag<32;iTag++)
				{
					for (int iSub=0;iSub<4;iSub++)
					{
						if (GetFix(iMonat,iTag,iSub)==iFix)
						{
							SetColor(iMonat,iTag,iSub,cColor);
						}
					}
				}
			}
		}

		// this method removes all fields of the given kind
		// the fields get the state of the field on their right
		internal static void ResetFix(int iFix)
		{
			// if its true the main field was cleared
			bool bVar=false;
			// Per day, sub-fields are checked from the main field down. If the main field holds
			// the kind, it is cleared and bVar is set, and matching sub-fields copy its now empty
			// kind and colour; while bVar is unset, matching sub-fields copy sub-field 2. Example:
			// a kid-1 holiday in sub-field 0 with an empty sub-field 2 becomes empty in sub-field
			// 2's colour.
			for (int iMonat=1;iMonat<13;iMonat++)
			{
				for (int iTag=1;iTag<32;iTag++)
				{
					for (int iSub=3;iSub>=0;iSub--)
					{
						if (GetFix(iMonat,iTag,iSub)==iFix)
						{
							if (iSub==3)
							{
								bVar=true;
								SetCap(iMonat,iTag,iSub,"","");
								SetTodo(iMonat,iTag,iSub,false);
								SetFix(iMonat,iTag,iSub,(int)Fix.eEmpty);
								SetColor(iMonat,iTag,iSub);
							}
							if (bVar)
							{
								SetFix(iMonat,iTag,iSub,GetFix(iMonat,iTag,3));	
								SetColor(iMonat,iTag,iSub,GetColor(iMonat,iTag,3));	
							}
							else
							{
								SetFix(iMonat,iTag,iSub,GetFix(iMonat,iTag,2));	
								SetColor(iMonat,iTag,iSub,GetColor(iMonat,iTag,2));	
							}
						}
					}
				}
			}
		}

		// this method resets the whole program on a year change
		private void ResetAll(int iYear, bool bKeepRules)
		{
			// reset the frame
			chkFix.Checked=true;
			// The holiday boxes are ticked again and the colour buttons show the current colours,
			// which are kept; ticking a box that was off runs its CheckedChanged handler. The
			// personal text is cleared, while the birthday box and text stay as they are.
			ColBtnFix.CenterColor=colorFix;
			ColBtnFix.Invalidate();
			chkPers.Checked=true;
			txtPers.Text="";
			ColBtnPers.CenterColor=colorPers;
			ColBtnPers.Invalidate();
			chkKid1.Checked=true;
			ColBtnKid1.CenterColor=colorKid1;
			ColBtnKid1.Invalidate();
			chkKid2.Checked=true;
			ColBtnKid2.CenterColor=colorKid2;
			ColBtnKid2.Invalidate();
			// keep the control state?
			if (bKeepRules==false)
			{
				// reset controls
				for (int i=0;i<=GLOB_iActivity;i++)
				{
					colorVar[i]=cVarFirst;
					ColBtn[i].CenterColor=cVarFirst;
					ColBtn[i].Invalidate();
					InpText[i].Text="";
					InpWeek[i].Text="";
					InpCycl[i].Text="";
					InpSum[i].Text="";
					// now do the weekdays
					for(int ii=1;ii<8;ii++)
					{
						ChkLbl[i,ii].BackColor=cInactiv;
						ChkChk[i,ii].iStatus=0;
					}
				}
				for (int i=0;i<GLOB_iActivitySum;i++)
				{
					todo.ModelClear(i,true);
				}
			}
			else
			{
				// With kept rules the rows stay, and ModelClear runs with false for the rows in
				// use.
				for (int i=0;i<=GLOB_iActivity;i++)
				{
					todo.ModelClear(i,false);
				}
			}

			// redefine the calendar
			DefineAllDays(iYear);
			// a ticked moon box shows the phases of the new year
			VALMEMEX_chkMoon_CheckedChanged(chkMoon,System.EventArgs.Empty);
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Holiday"
		/////////////////////////////////////////////
		// Holidays
		/////////////////////////////////////////////

		private void AddHolidays(int iYear)
		{
			// The country list from Holidays is bound to comboFix.
			Holidays objHoli=new Holidays();
			comboFix.DataSource=objHoli.GetCountry();
		}

		// ComboBox for Holidays
		private void comboFix_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Holidays objHoli=new Holidays();
			// The selected country name goes to Holidays.CountryChanged; chkFix_CheckedChanged
			// calls this handler again when public holidays are switched back on.
			objHoli.CountryChanged((string)comboFix.SelectedItem);
			log.WriteLog("land geändert "+comboFix.SelectedItem.ToString()+CRLF);
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Kids"
		/////////////////////////////////////////////
		// Kids
		/////////////////////////////////////////////

		private void AddKids()
		{
			// Both kid lists start with '<empty>' at index 0, followed by every line without a
			// comma in the current year's school file; those lines name the sections whose
			// 'day,month' lines the kid handlers read. Without the file only '<empty>' is offered.
			string sText;
			string sTrennString=",";
			ArrayList objKid1 = new ArrayList();
			ArrayList objKid2 = new ArrayList();
			objKid1.Add("<empty>");
			objKid2.Add("<empty>");

			// The file name is 'school-' plus the year plus '.txt' in the Holiday folder, so each
			// year needs its own file.
			if(System.IO.File.Exists(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx))
			{
				System.IO.StreamReader sr = System.IO.File.OpenText(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx);
				while ((sText =sr.ReadLine())!=null)
				{
					// if sTrennString found - skip the row
					if (sText.IndexOf(sTrennString)==-1)
					{
						objKid1.Add(sText);	
						objKid2.Add(sText);	
					}			
				}
				sr.Close();
			}
			
			comboKid1.DataSource=objKid1;
			comboKid2.DataSource=objKid2;
		}

		private void comboKid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Lines without a comma open a section, and bFound is true while inside the section
			// whose name equals the selection. Lines with a comma after position 0 are 'day,month'
			// pairs; those of the chosen section colour sub-field 0 of their day. Example: below
			// the matching section line, '28,10' marks 28 October.
			log.WriteLog("kid1 geändert "+comboKid1.SelectedItem.ToString()+CRLF);
			if(System.IO.File.Exists(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx))
			{
				// return var
				string sText;
				string sTrennString=",";
				char[] oTrenner=sTrennString.ToCharArray() ;
				string[] sMonatsSub=null;
				bool bFound=false;
				int iDay;
				int iMon;
				// Old kid-1 marks are removed before the file is read again, so a new selection
				// replaces them.
				ResetFix((int)Fix.eHoliKid1);
				System.IO.StreamReader sr = System.IO.File.OpenText(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx);
				while ((sText =sr.ReadLine())!=null)
				{
					// if sTrennString found - skip the row
					if (sText.IndexOf(sTrennString)==-1)
					{
						// Choosing '<empty>' matches no section unless the file has a line with
						// that text, so it only clears.
						if (sText.CompareTo(comboKid1.SelectedItem)==0)
						{
							bFound=true;
						}
						else
						{
							bFound=false;
						}			
					}
					if (sText.IndexOf(sTrennString)>0)
					{
						if (bFound)
						{
							// Split at the first comma only: '28,10,x' leaves '10,x' as month,
							// which fails to convert and is reported.
							sMonatsSub=sText.Split(oTrenner,2);
							iDay=0;
							iMon=0;
							//catch errors
							try
							{
								iDay=System.Convert.ToInt32(sMonatsSub[0]);
								iMon=System.Convert.ToInt32(sMonatsSub[1]);
								// Dates the year lacks are skipped. Text that is no number and
								// numbers outside the array bounds raise an error, which is logged
								// and shown.
								if(GetFix(iMon,iDay,0)!=(int)Fix.eNoexist)
								{
									// Kid-1 holidays use sub-field 0 and kid-2 holidays sub-field
									// 1, so both can show on one day; the mark overwrites whatever
									// the cell held.
									SetFix(iMon,iDay,0,(int)Fix.eHoliKid1);
									SetColor(iMon,iDay,0,colorKid1);
								}
							}
							catch (Exception ex)
							{
								log.WriteLog("kid1 Exception "+ex.ToString()+CRLF);
								string sAllg;
								sAllg="Country\t: "+comboKid1.SelectedItem+"\n";
								sAllg+="Month\t: "+iMon.ToString()+"\n";
								sAllg+="Day\t: "+iDay.ToString()+"";
								System.Windows.Forms.MessageBox.Show(sAllg,"Format Error in Holidays", 
									System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1);
							}
						}
					}			
				}
				sr.Close();
			}
		}

		private void comboKid2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same file walk as comboKid1_SelectedIndexChanged, for the second list and sub-field
			// 1.
			log.WriteLog("kid2 geändert "+comboKid2.SelectedItem.ToString()+CRLF);
			if(System.IO.File.Exists(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx))
			{
				// return var
				string sText;
				string sTrennString=",";
				char[] oTrenner=sTrennString.ToCharArray() ;
				string[] sMonatsSub=null;
				bool bFound=false;
				int iDay;
				int iMon;
				ResetFix((int)Fix.eHoliKid2);
				System.IO.StreamReader sr = System.IO.File.OpenText(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx);
				while ((sText =sr.ReadLine())!=null)
				{
					// if sTrennString found - skip the row
					if (sText.IndexOf(sTrennString)==-1)
					{
						if (sText.CompareTo(comboKid2.SelectedItem)==0)
						{
							bFound=true;
						}
						else
						{
							bFound=false;
						}			
					}
					if (sText.IndexOf(sTrennString)>0)
					{
						if (bFound)
						{
							sMonatsSub=sText.Split(oTrenner,2);
							iDay=0;
							iMon=0;
							//catch errors
							try
							{
								iDay=System.Convert.ToInt32(sMonatsSub[0]);
								iMon=System.Convert.ToInt32(sMonatsSub[1]);
								// Dates the year lacks are skipped here as well.
								if(GetFix(iMon,iDay,1)!=(int)Fix.eNoexist)
								{
									SetFix(iMon,iDay,1,(int)Fix.eHoliKid2);
									SetColor(iMon,iDay,1,colorKid2);
								}
							}
							catch (Exception ex)
							{
								log.WriteLog("kid2 Exception "+ex.ToString()+CRLF);
								string sAllg;
								sAllg="Country\t: "+comboKid2.SelectedItem+"\n";
								sAllg+="Month\t: "+iMon.ToString()+"\n";
								sAllg+="Day\t: "+iDay.ToString()+"";
								System.Windows.Forms.MessageBox.Show(sAllg,"Format Error in Holidays", 
									System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error, 
									System.Windows.Forms.MessageBoxDefaultButton.Button1);
							}
						}
					}			
				}
				sr.Close();
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Checkbox"
		/////////////////////////////////////////////
		// checkbox
		/////////////////////////////////////////////

		private void chkFix_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ticking enables the colour button and country list and redraws the public holidays;
			// unticking greys them and removes every public holiday mark.
			if (chkFix.Checked)
			{
				log.WriteLog("chkFix geändert ein\r\n");
				ColBtnFix.Enabled=true;
				ColBtnFix.BackColor=Color.WhiteSmoke;
				comboFix.Enabled=true;
				// The country handler runs again, because unchecking removed the public holidays
				// with ResetFix(Fix.eHoliFix).
				comboFix_SelectedIndexChanged(comboFix,System.EventArgs.Empty);
			}
			else
			{
				log.WriteLog("chkFix geändert aus\r\n");
				ColBtnFix.Enabled=false;
				ColBtnFix.BackColor=Color.LightGray;
				comboFix.Enabled=false;
				ResetFix((int)Fix.eHoliFix);
			}

		}

		/// <summary>
		/// The Click handlers move the data: unticking backs up the personal holidays into Backup
		/// and then removes them, ticking writes the backup into free cells. The CheckedChanged
		/// handlers below only switch the controls, so setting Checked from code, as SetVariable
		/// does, moves no holiday data.
		/// </summary>
		private void chkPers_Click(object sender, System.EventArgs e)
		{
			if (chkPers.Checked)
			{
				log.WriteLog("chkPers geändert ein\r\n");
				LoadHoli((int)Fix.eHoliPers);
			}
			else
			{
				log.WriteLog("chkPers geändert aus\r\n");

				// The backup must come first, since ResetFix clears the fields SaveHoli reads.
				SaveHoli((int)Fix.eHoliPers);
				ResetFix((int)Fix.eHoliPers);
			}
		}
		/// <summary>
		/// Same as chkPers_Click, for birthdays.
		/// </summary>
		private void chkBirth_Click(object sender, System.EventArgs e)
		{
			if (chkBirth.Checked)
			{
				log.WriteLog("chkBirth geändert ein\r\n");
				LoadHoli((int)Fix.eHoliBirth);
			}
			else
			{
				log.WriteLog("chkBirth geändert aus\r\n");

				SaveHoli((int)Fix.eHoliBirth);
				ResetFix((int)Fix.eHoliBirth);
			}
		}

		private void chkPers_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkPers.Checked)
			{
				ColBtnPers.Enabled=true;
				ColBtnPers.BackColor=Color.WhiteSmoke;
				txtPers.Enabled=true;
			}
			else
			{
				ColBtnPers.Enabled=false;
				ColBtnPers.BackColor=Color.LightGray;
				txtPers.Enabled=false;
			}
		}
		private void chkBirth_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkBirth.Checked)
			{
				ColBtnBirth.Enabled=true;
				ColBtnBirth.BackColor=Color.WhiteSmoke;
				txtBirth.Enabled=true;
			}
			else
			{
				ColBtnBirth.Enabled=false;
				ColBtnBirth.BackColor=Color.LightGray;
				txtBirth.Enabled=false;
			}
		}
		/// <summary>
		/// Ticking rereads the school file for the selected section; unticking removes all kid-1
		/// marks.
		/// </summary>
		private void chkKid1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkKid1.Checked)
			{
				log.WriteLog("chkKid1 geändert ein\r\n");
				ColBtnKid1.Enabled=true;
				ColBtnKid1.BackColor=Color.WhiteSmoke;
				comboKid1.Enabled=true;
				comboKid1_SelectedIndexChanged(comboKid1,System.EventArgs.Empty);
			}
			else
			{
				log.WriteLog("chkKid1 geändert aus\r\n");
				ColBtnKid1.Enabled=false;
				ColBtnKid1.BackColor=Color.LightGray;
				comboKid1.Enabled=false;
				ResetFix((int)Fix.eHoliKid1);
			}
		}

		private void chkKid2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkKid2.Checked)
			{
				log.WriteLog("chkKid2 geändert ein\r\n");
				ColBtnKid2.Enabled=true;
				ColBtnKid2.BackColor=Color.WhiteSmoke;
				comboKid2.Enabled=true;
				comboKid2_SelectedIndexChanged(comboKid2,System.EventArgs.Empty);
			}
			else
			{
				log.WriteLog("chkKid2 geändert aus\r\n");
				ColBtnKid2.Enabled=false;
				ColBtnKid2.BackColor=Color.LightGray;
				comboKid2.Enabled=false;
				ResetFix((int)Fix.eHoliKid2);
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Focus"
		private void InpText_Leave(object sender, System.EventArgs e)
		{
			TextBox txt=(TextBox)sender;
			txt.Select(0,0);
		}
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 0 matches no holiday kind and is below Fix.eVar, so after a tab change left clicks
			// on the calendar do nothing until a text box is entered again.
			GLOB_iLastTextFocus=0;
		}
		private void txtPers_Enter(object sender, System.EventArgs e)
		{
			GLOB_iLastTextFocus=(int)Fix.eHoliPers;
		}
		private void txtBirth_Enter(object sender, System.EventArgs e)
		{
			GLOB_iLastTextFocus=(int)Fix.eHoliBirth;
		}
		private void InpText_Enter(object sender, System.EventArgs e)
		{
			TextBox txt=(TextBox)sender;
			// The row tag Fix.eVar+i becomes the focus value, so menuNormal_Click and
			// menuTodo_Click recover the row by subtracting Fix.eVar.
			GLOB_iLastTextFocus=(int)txt.Tag;
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.CalcStart"
		///////////////////////////////////////////////
		//
		//
		//	Event Go-Calc section
		//
		//
		///////////////////////////////////////////////
		// this is the main start for each calculation process
		// the dates of the activity are distributed by weekday, week number, cycle and amount
		private void GoButton_Click(object sender, System.EventArgs e)
		{
			// The row's weekday boxes define a frame: the first-day box in the target week opens
			// it and the further-day boxes on the following dates complete it. A frame is placed
			// only when all its main fields are free; then the target moves on by the cycle,
			// otherwise by one week, until the amount is used up or the year ends.
			Button button=(Button)sender;
			string[] sName = new String[GLOB_iActivitySum];
			int[] iWeek = new int[GLOB_iActivitySum];
			int[] iCycl = new int[GLOB_iActivitySum];
			int[] iSum = new int[GLOB_iActivitySum];
			int[] iChk=new int[7];
			Sav[] objStore = new Sav[8];
			int i;
			int iActFix;
			int iDateWeek;
			int iTargetWeek;
			int iChkSum;
			int iDow;
			int iActSum;
			bool bInter;
			System.DateTime mLocalDate;
			// Same de-DE week numbering as DefineAllDays, so the target week matches the number
			// shown on the Wednesday rows.
			CultureInfo myCI = new CultureInfo("de-DE");
			CalendarWeekRule myCWR = myCI.DateTimeFormat.CalendarWeekRule;
			Calendar myCal = myCI.Calendar;
			DayOfWeek myFirstDOW = myCI.DateTimeFormat.FirstDayOfWeek;
			iActFix=(int)button.Tag;
			i=iActFix-(int)Fix.eVar;
			log.WriteLog("Go click "+i.ToString()+CRLF);
			// Focusing the row's text box also makes it the target of later calendar clicks.
			InpText[i].Focus();
			bool bCancel=false;
			// are there already entries of this activity?
			for(int iMon=1;iMon<13;iMon++)
			{
				for (int iTag=1;iTag<32;iTag++)
				{
					// Only main fields are checked; one existing date of this row is enough to
					// ask.
					if (GetFix(iMon,iTag,3)==iActFix)
					{
						bCancel=true;
					}
					if (bCancel)
					{
						break;
					}
				}
				if(bCancel)
				{
					break;
				}
			}
			if  (bCancel)
			{
				System.Windows.Forms.DialogResult rtn=MessageBox.Show(this,"all entrys of this activity will be erased!\ndo you want to do this?","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				if(rtn==DialogResult.No)
				{
					return;
				}
			}
			ResetFix(iActFix);
			todo.ResetTodoVisible(i);
			iChkSum=0;
			iDow=0;
			iActSum=0;
			bInter=false;
			// activity name
			sName[i]=InpText[i].Text;
			try
			{
				// Text that is not a number falls back to week 1, cycle 0 or amount 0, and the box
				// shows the value used.
				iWeek[i]=System.Convert.ToInt32(InpWeek[i].Text);
			}
			catch(System.FormatException) 
			{
				iWeek[i]=1;
				InpWeek[i].Text="1";
			}
			try
			{
				iCycl[i]=System.Convert.ToInt32(InpCycl[i].Text);
			}
			catch(System.FormatException) 
			{
				iCycl[i]=0;
				InpCycl[i].Text="0";
			}
			try
			{
				iSum[i]=System.Convert.ToInt32(InpSum[i].Text);
			}
			catch(System.FormatException) 
			{
				iSum[i]=0;
				InpSum[i].Text="0";
			}
			// the week to start with
			iTargetWeek=iWeek[i];
			// the weekdays, sunday first
			iChk[0]=ChkChk[i,7].iStatus;
			// iChk is indexed like DayOfWeek, with Sunday at 0, so the Sunday box (day 7) goes to
			// index 0 and Monday to Saturday keep 1 to 6.
			for (int ii=1;ii<7;ii++)
			{
				iChk[ii]=ChkChk[i,ii].iStatus;
			}
			// number of selected weekdays
			for(int ii=0;ii<7;ii++)
			{
				// iChkSum is the frame size, the number of boxes switched on; with no first-day
				// box no frame ever opens.
				if (iChk[ii]!=0)
				{
					iChkSum++;
				}
			}
			for(int iMon=1;iMon<13;iMon++)
			{
				for(int iTag=1;iTag<32;iTag++)
				{
					// Hidden dates are skipped, and every real date is visited once in calendar
					// order.
					if (GetFix(iMon,iTag,3)!=(int)Fix.eNoexist)
					{
						mLocalDate=new System.DateTime(GLOB_iYear,iMon,iTag);
						iDateWeek=myCal.GetWeekOfYear(mLocalDate, myCWR, myFirstDOW);
						// the first weekday in the wanted week starts the frame
						if (iChk[(int)mLocalDate.DayOfWeek]==2 && iDateWeek==iTargetWeek)
						{
							// A first day in the target week opens the frame; a taken main field
							// still joins the frame but does not count in iActSum.
							bInter=true;
							iDow++;
							objStore[iDow].iMonth=iMon;
							objStore[iDow].iDay=iTag;
							if (GetFix(iMon,iTag,3)==(int)Fix.eEmpty)
							{
								iActSum++;
							}
						}
						// the further weekdays follow the first one
						if (iChk[(int)mLocalDate.DayOfWeek]==1)
						{
							// Further days join only once the frame is open, in date order and
							// with no week check: with Wednesday first and Monday further, the
							// frame is the target week's Wednesday plus the next Monday.
							if (bInter)
							{
								iDow++;
								objStore[iDow].iMonth=iMon;
								objStore[iDow].iDay=iTag;
								if (GetFix(iMon,iTag,3)==(int)Fix.eEmpty)
								{
									iActSum++;
								}
							}
						}
						// The frame is complete when it holds one date per switched-on box.
						if (iChkSum==iDow)
						{
							// then add it to the calendar, if all days are free
							if (iChkSum==iActSum && iSum[i]>0)
							{
								// Every main field of the frame was free and some amount is left,
								// so each date of the frame is filled.
								for(int ii=1;ii<=iDow;ii++)
								{
									for(int iii=0;iii<4;iii++)
									{
										if (ii==1 && iii==3)
										{
											SetTodo(objStore[ii].iMonth,objStore[ii].iDay,iii,true);
										}
										// Cells taken by holidays keep them; free cells take the
										// row's kind and colour.
										if (GetFix(objStore[ii].iMonth,objStore[ii].iDay,iii)==(int)Fix.eEmpty)
										{
											SetFix(objStore[ii].iMonth,objStore[ii].iDay,iii,iActFix);
											SetColor(objStore[ii].iMonth,objStore[ii].iDay,iii,colorVar[i]);
										}
									}
									// Every main field of the frame gets the caption.
									SetCap(objStore[ii].iMonth,objStore[ii].iDay,3,InpText[i].Text,"");
								}
								bInter=false;
								iDow=0;
								iActSum=0;
								// After a placed frame the target advances by the cycle. Example:
								// week 10, cycle 2, amount 3 places frames in weeks 10, 12 and 14.
								if((--iSum[i])>0)
								{
									iTargetWeek+=iCycl[i];
									// Targets beyond 53, the value of GLOB_iActivitySum, are
									// reported as not fully distributed.
									if (iTargetWeek>GLOB_iActivitySum)
									{
										status.WriteStatus(lblStatus,"not all dates distributed!",Color.Yellow);
									}
								}
								else
								{
									status.WriteStatus(lblStatus,"distribution ok!",Color.LimeGreen);
								}
							}
							else
							{
								// forget this week and try the next one
								bInter=false;
								// A frame with a taken day is dropped and the search moves one
								// week on; the cycle then counts from that week. Example: with
								// cycle 2, if week 12 is taken after week 10, the frames go to 13
								// and then 15.
								iDow=0;
								iActSum=0;
								if (iTargetWeek<GLOB_iActivitySum)
								{
									iTargetWeek++;
								}
								else
								{
									status.WriteStatus(lblStatus,"not all dates distributed!",Color.Yellow);
								}
							}
						}
					}
				}
			}
			// Any amount left after the last date of the year means some frames found no room.
			if (iSum[i]>0)
			{
				status.WriteStatus(lblStatus,"not all dates distributed!",Color.Yellow);
			}
		}
		#endregion 

		#region "...generated by VALMEMEXCalendar.Todo"
		///////////////////////////////////////////////
		//
		//
		//	Event Todo-Button click section
		//
		//
		///////////////////////////////////////////////

		private void TodoButton_Click(object sender, System.EventArgs e)
		{
			int i;
			int iTag;
			Button obj=(Button)sender;
			iTag=(int)obj.Tag;
			i=iTag-(int)Fix.eVar;
			log.WriteLog("Todo click "+i.ToString()+CRLF);
			InpText[i].Focus();
			// now get a list and its items to fill the combobox with			
			FillArrayListTodo();
			if (DayListTodo[i].Count==0)
			{
				status.WriteStatus(lblStatus,"no dates for todo list!",Color.Yellow);
			}
			else
			{
				todo.ReadTodoList(i);
				todo.ShowDialog();
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Laden"
		///////////////////////////////////////////////
		//
		//	Event Load-Save-Button section
		//
		///////////////////////////////////////////////
		// if the user clicks button load
		// show the contents of the savedir in the load dialog
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			// The save folder is created when missing so the dialog can start in it; btnSave_Click
			// does the same.
			DirectoryInfo di=new DirectoryInfo(GLOB_AppDir+GLOB_SaveDir);
			if (!di.Exists)
			{
				di.Create();
			}
			binLoad.InitialDirectory=GLOB_AppDir+GLOB_SaveDir;
			if (binLoad.ShowDialog()==DialogResult.OK)
			{
				LoadBin(binLoad.FileName);
			}
		}
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			DirectoryInfo di=new DirectoryInfo(GLOB_AppDir+GLOB_SaveDir);
			if (!di.Exists)
			{
				di.Create();
			}
			binSave.InitialDirectory=GLOB_AppDir+GLOB_SaveDir;
			if (binSave.ShowDialog()==DialogResult.OK)
			{
				SaveBin(binSave.FileName);
			}
		}
		// this method gets a file name, tests if the file is found
		// reads it and finally closes it
		///////////////////////////////////////////////
		//
		//	Dynamic section
		//
		///////////////////////////////////////////////

		private void LoadBin(string fn)
		{
			// Reads records until PeekChar reports the end of the stream. Each record is
			// dispatched on its type byte to the SetVariable overload of the same shape, which
			// acts on the record name; names it does not know are read and ignored.
			log.WriteLog("Load click\r\n");
			if(System.IO.File.Exists(fn))
			{
				System.IO.FileStream fs=null;
				try
				{
					// init some values
					byte Art;
					string sIdent;
					bool bVal;
					byte nVal;
					char cVal;
					int iVal;
					int iVal1;
					int iVal2;
					int iVal3;
					long lVal;
					double dVal;
					string sVal;
					// An exception anywhere, such as a truncated file, closes the stream and is
					// reported; records applied before it stay in effect.
					fs= new System.IO.FileStream(fn,System.IO.FileMode.Open, System.IO.FileAccess.Read);
					System.IO.BinaryReader r= new System.IO.BinaryReader(fs);
					// look if there is a next char
					while(r.PeekChar()>-1)
					{
						Art=r.ReadByte();
						sIdent=r.ReadString();
						switch(Art)
						{
							case (int)SaveType.eBool:
								bVal=r.ReadBoolean();
								SetVariable(sIdent,bVal);
								break;
							case (int)SaveType.eBool3:
								iVal1=r.ReadInt32();
								iVal2=r.ReadInt32();
								iVal3=r.ReadInt32();
								bVal=r.ReadBoolean();
								SetVariable(sIdent,iVal1,iVal2,iVal3,bVal);
								break;
							case (int)SaveType.eByte:
								nVal=r.ReadByte();
								SetVariable(sIdent,nVal);
								break;
							case (int)SaveType.eChar:
								cVal=r.ReadChar();
								SetVariable(sIdent,cVal);
								break;
							case (int)SaveType.eInt:
								iVal=r.ReadInt32();
								SetVariable(sIdent,iVal);
								break;
							case (int)SaveType.eInt1:
								iVal1=r.ReadInt32();
								iVal=r.ReadInt32();
								SetVariable(sIdent,iVal1,iVal);
								break;
							case (int)SaveType.eInt2:
								iVal1=r.ReadInt32();
								iVal2=r.ReadInt32();
								iVal=r.ReadInt32();
								SetVariable(sIdent,iVal1,iVal2,iVal);
								break;
							case (int)SaveType.eInt3:
								iVal1=r.ReadInt32();
								iVal2=r.ReadInt32();
								iVal3=r.ReadInt32();
								iVal=r.ReadInt32();
								SetVariable(sIdent,iVal1,iVal2,iVal3,iVal);
								break;
							case (int)SaveType.eLong:
								lVal=r.ReadInt64();
								SetVariable(sIdent,lVal);
								break;
							case (int)SaveType.eDouble:
								dVal=r.ReadDouble();
								SetVariable(sIdent,dVal);
								break;
							case (int)SaveType.eString:
								sVal=r.ReadString();
								SetVariable(sIdent,sVal);
								break;
							case (int)SaveType.eString1:
								iVal1=r.ReadInt32();
								sVal=r.ReadString();
								SetVariable(sIdent,iVal1,sVal);
								break;
							case (int)SaveType.eString2:
								iVal1=r.ReadInt32();
								iVal2=r.ReadInt32();
								sVal=r.ReadString();
								SetVariable(sIdent,iVal1,iVal2,sVal);
								break;
							case (int)SaveType.eString3:
								iVal1=r.ReadInt32();
								iVal2=r.ReadInt32();
								iVal3=r.ReadInt32();
								sVal=r.ReadString();
								SetVariable(sIdent,iVal1,iVal2,iVal3,sVal);
								break;
							case (int)SaveType.eArrayList:
								SetVariable(r,sIdent);
								break;
							default:
								// An unknown type byte leaves the rest of the stream unreadable,
								// so loading stops there with the records read so far applied.
								r.Close();
								fs.Close();
								string sAllg="load failure bType:"+Art.ToString()+" sIdent:"+sIdent+CRLF;
								log.WriteLog(sAllg);
								status.WriteStatus(lblStatus, "Load failed! Unknown type.",Color.OrangeRed );
								return;
						}
					}
					r.Close();
					fs.Close();
					// Replaying the records went through the Set helpers, which raise
					// bDataChanged, so it is cleared after a complete load.
					bDataChanged=false;
					status.WriteStatus(lblStatus, "Load ok!",Color.LimeGreen );
					log.WriteLog("File "+fn+CRLF);
					log.WriteLog("load ok\r\n");
				}
				catch (Exception E)
				{
					if (fs!=null)
					{
						fs.Close();
					}
					log.WriteLog("File "+fn+CRLF);
					log.WriteLog("load Exception "+E.ToString()+CRLF);
					status.WriteStatus(lblStatus, "Load failed!",Color.OrangeRed );
					MessageBox.Show(E.Message,"Load failed!");
				}
			}
		}
		/// <summary>
		/// Restores the checkbox states; each change runs the CheckedChanged handler, which for the
		/// public and kid boxes also redraws or removes their marks.
		/// </summary>
		private void SetVariable(string sIdent,bool nVal)
		{
			if (sIdent=="fixchk")
			{
				chkFix.Checked=nVal;
			}
			if (sIdent=="perchk")
			{
				chkPers.Checked=nVal;
			}
			if (sIdent=="birchk")
			{
				chkBirth.Checked=nVal;
			}
			if (sIdent=="kid1chk")
			{
				chkKid1.Checked=nVal;
			}
			if (sIdent=="kid2chk")
			{
				chkKid2.Checked=nVal;
			}
		}
		private void SetVariable(string sIdent,int i1,int i2, int i3,bool nVal)
		{
			if (sIdent=="todovis")
			{
				TodoList.model[i1,i2,i3].bVisible=nVal;
			}
			if (sIdent=="caltod")
			{
				SetTodo(i1,i2,i3,nVal);
			}
		}
		private void SetVariable(string sIdent,byte nVal)
		{
		}
		private void SetVariable(string sIdent,char nVal)
		{
		}
		private void SetVariable(string sIdent,int nVal)
		{
			if (sIdent=="year")
			{
				GLOB_iYear=nVal;
				GLOB_sYear=GLOB_iYear.ToString();
				lblYear.Text=GLOB_sYear;
				ResetAll(GLOB_iYear,false);
				AddHolidays(GLOB_iYear);
				AddKids();
				bDataChanged=false;
			}
			if (sIdent=="activ")
			{
				// Selecting an index runs ActivityIndexChanged, which builds or removes rows; the
				// row records that follow need those rows.
				cboActivity.SelectedIndex=nVal;
			}
			if (sIdent=="todo")
			{
				cboTodo.SelectedIndex=nVal;
			}
			if (sIdent=="fixind")
			{
				// A stored index beyond the current list falls back to the first entry.
				try
				{
					comboFix.SelectedIndex=nVal;
				}
				catch (System.ArgumentOutOfRangeException)
				{
					comboFix.SelectedIndex=0;
				}
			}
			if (sIdent=="fixcol")
			{
				// Colours are stored as ARGB integers from Color.ToArgb.
				colorFix=Color.FromArgb(nVal);
				ColBtnFix.CenterColor=colorFix;
			}
			if (sIdent=="percol")
			{
				colorPers=Color.FromArgb(nVal);
				ColBtnPers.CenterColor=colorPers;
			}
			if (sIdent=="bircol")
			{
				colorBirth=Color.FromArgb(nVal);
				ColBtnBirth.CenterColor=colorBirth;
			}
			if (sIdent=="kid1ind")
			{
				try
				{
					comboKid1.SelectedIndex=nVal;
				}
				catch (System.ArgumentOutOfRangeException)
				{
					comboKid1.SelectedIndex=0;
				}
			}
			if (sIdent=="kid1col")
			{
				colorKid1=Color.FromArgb(nVal);
				ColBtnKid1.CenterColor=colorKid1;
			}
			if (sIdent=="kid2ind")
			{
				try
				{
					comboKid2.SelectedIndex=nVal;
				}
				catch (System.ArgumentOutOfRangeException)
				{
					comboKid2.SelectedIndex=0;
				}
			}
			if (sIdent=="kid2col")
			{
				colorKid2=Color.FromArgb(nVal);
				ColBtnKid2.CenterColor=colorKid2;
			}
		}
		private void SetVariable(string sIdent,int i1,int nVal)
		{
			// check col arrays
			if (sIdent=="actcol")
			{
				// The row must already exist, so the 'activ' record has to precede this one.
				colorVar[i1]=Color.FromArgb(nVal);
				ColBtn[i1].CenterColor=colorVar[i1];
			}
		}
		private void SetVariable(string sIdent,int i1, int i2,int nVal)
		{
			if (sIdent=="actday")
			{
				// The stored status is applied and the box coloured to match; a value other than
				// 0, 1 or 2 is kept but leaves the colour unchanged.
				ChkChk[i1,i2].iStatus=nVal;
				switch(ChkChk[i1,i2].iStatus)
				{
					case 0:
						ChkLbl[i1,i2].BackColor=cInactiv;
						break;
					case 1:
						ChkLbl[i1,i2].BackColor=cActiv;
						break;
					case 2:
						ChkLbl[i1,i2].BackColor=cFirst;
						break;
				}
			}
			if (sIdent=="bakfix")
			{
				// Backup records restore what LoadHoli later writes back.
				Backup[i1,i2].iFix=nVal;
			}
		}
		private void SetVariable(string sIdent,int i1,int i2, int i3,int nVal)
		{
			if (sIdent=="todomov")
			{
				TodoList.model[i1,i2,i3].iMov=nVal;
			}
			if (sIdent=="calfix")
			{
				SetFix(i1,i2,i3,nVal);
			}
			if (sIdent=="calcol")
			{
				SetColor(i1,i2,i3,Color.FromArgb(nVal));
			}
		}
		private void SetVariable(string sIdent,long nVal)
		{
		}
		private void SetVariable(string sIdent,double nVal)
		{
		}
		private void SetVariable(string sIdent,string nVal)
		{
			if (sIdent=="pertxt")
			{
				txtPers.Text=nVal;
			}
			if (sIdent=="birtxt")
			{
				txtBirth.Text=nVal;
			}
		}
		private void SetVariable(string sIdent,int i1,string nVal)
		{
			if (sIdent=="acttxt")
			{
				InpText[i1].Text=nVal;
			}
			if (sIdent=="actwek")
			{
				InpWeek[i1].Text=nVal;
			}
			if (sIdent=="actcyc")
			{
				InpCycl[i1].Text=nVal;
			}
			if (sIdent=="actsum")
			{
				InpSum[i1].Text=nVal;
			}
		}
		private void SetVariable(string sIdent,int i1,int i2,string nVal)
		{
			if (sIdent=="baktxt")
			{
				Backup[i1,i2].sCap=nVal;
			}
		}
		private void SetVariable(string sIdent,int i1,int i2, int i3,string nVal)
		{
			if (sIdent=="todocap")
			{
				TodoList.model[i1,i2,i3].sCap=nVal;
			}
			if (sIdent=="caltxt")
			{
				// For sub-field 1 the text is ignored and the day number shown again.
				SetCap(i1,i2,i3,nVal,"");
			}
			// The tip follows the caption record, because SetCap sets the main field's tip to its
			// caption and this record then puts back the saved tip.
			if (sIdent=="caltip")
			{
				toolTip.SetToolTip(CalFld[i1,i2,i3],nVal);
			}
		}
		/// <summary>
		/// Reads one count and that many year, month and day triples for each row 0 to
		/// GLOB_iActivity, the number of lists SaveBin wrote, provided the 'activ' record set the
		/// same row count first.
		/// </summary>
		private void SetVariable(System.IO.BinaryReader r, string sIdent)
		{
			// read the date lists
			if (sIdent=="daylst")
			{
				int anz;
				int iyear;
				int imonth;
				int iday;
				System.DateTime dt=new DateTime();
				for(int ii=0;ii<=GLOB_iActivity;ii++)
				{
					// clear array
					DayListBack[ii].Clear();
					// read items
					anz=r.ReadInt32();
					for (int i=0;i<anz;i++)
					{
						iyear=r.ReadInt32();
						imonth=r.ReadInt32();
						iday=r.ReadInt32();
						// create date
						dt=new DateTime(iyear,imonth,iday);
						// add it 
						DayListBack[ii].Add(dt.Date);
					}
				}
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Speichern"
		///////////////////////////////////////////////
		//
		//	Dynamic section
		//
		///////////////////////////////////////////////
		private void SaveBin(string fn)
		{
			log.WriteLog("Save click\r\n");
			try
			{
				// FileMode.Create replaces an existing file of that name; an exception while
				// writing is logged and reported.
				System.IO.FileStream fs= new System.IO.FileStream(fn,System.IO.FileMode.Create, System.IO.FileAccess.Write);
				System.IO.BinaryWriter w= new System.IO.BinaryWriter(fs);
				// The year resets the calendar and the row count builds the rows, so both come
				// first. The calendar fields come after the holiday settings, which mark fields.
				WriteBin(w,"year",GLOB_iYear);
				WriteBin(w,"activ",GLOB_iActivity);
				WriteBin(w,"todo",GLOB_iTodo);
				WriteBin(w,"fixind",comboFix.SelectedIndex);
				WriteBin(w,"fixchk",chkFix.Checked);
				WriteBin(w,"fixcol",colorFix.ToArgb());
				WriteBin(w,"perchk",chkPers.Checked);
				WriteBin(w,"pertxt",txtPers.Text);
				WriteBin(w,"percol",colorPers.ToArgb());
				WriteBin(w,"birchk",chkBirth.Checked);
				WriteBin(w,"birtxt",txtBirth.Text);
				WriteBin(w,"bircol",colorBirth.ToArgb());
				WriteBin(w,"kid1ind",comboKid1.SelectedIndex);
				WriteBin(w,"kid1chk",chkKid1.Checked);
				WriteBin(w,"kid1col",colorKid1.ToArgb());
				WriteBin(w,"kid2ind",comboKid2.SelectedIndex);
				WriteBin(w,"kid2chk",chkKid2.Checked);
				WriteBin(w,"kid2col",colorKid2.ToArgb());
				// Per row: colour, texts and the seven weekday states.
				for (int i=0;i<=GLOB_iActivity;i++)
				{
					WriteBin(w,"actcol",i,colorVar[i].ToArgb());
					WriteBin(w,"acttxt",i,InpText[i].Text);
					WriteBin(w,"actwek",i,InpWeek[i].Text);
					WriteBin(w,"actcyc",i,InpCycl[i].Text);
					WriteBin(w,"actsum",i,InpSum[i].Text);
					for (int ii=1;ii<8;ii++)
					{
						WriteBin(w,"actday",i,ii,ChkChk[i,ii].iStatus);
					}
				}
				for (int iMon=1;iMon<13;iMon++)
				{
					for (int iTag=1;iTag<32;iTag++)
					{
						// Backups are written for all 31 slots of each month, cells only for dates
						// the year has.
						WriteBin(w,"bakfix",iMon,iTag,Backup[iMon,iTag].iFix);
						WriteBin(w,"baktxt",iMon,iTag,Backup[iMon,iTag].sCap);
						for (int iSub=0;iSub<4;iSub++)
						{
							// dates the year lacks stay as the year record built them
							if (GetFix(iMon,iTag,iSub)!=(int)Fix.eNoexist)
							{
								WriteBin(w,"calfix",iMon,iTag,iSub,GetFix(iMon,iTag,iSub));
								WriteBin(w,"calcol",iMon,iTag,iSub,GetColor(iMon,iTag,iSub).ToArgb());
								WriteBin(w,"caltxt",iMon,iTag,iSub,GetCap(iMon,iTag,iSub));
								WriteBin(w,"caltip",iMon,iTag,iSub,toolTip.GetToolTip(CalFld[iMon,iTag,iSub]));
								WriteBin(w,"caltod",iMon,iTag,iSub,GetTodo(iMon,iTag,iSub));
							}
						}
					}
				}
				// The year record clears the todo model, so only the entries in use are written.
				for (int i=0;i<=GLOB_iActivity;i++)
				{
					for (int ii=0;ii<TodoList.GLOB_iDaySum;ii++)
					{
						for (int iii=0;iii<TodoList.GLOB_iTodoSum;iii++)
						{
							if (TodoList.model[i,ii,iii].bVisible || TodoList.model[i,ii,iii].iMov!=0 || TodoList.model[i,ii,iii].sCap!="")
							{
								WriteBin(w,"todovis",i,ii,iii,TodoList.model[i,ii,iii].bVisible);
								WriteBin(w,"todomov",i,ii,iii,TodoList.model[i,ii,iii].iMov);
								WriteBin(w,"todocap",i,ii,iii,TodoList.model[i,ii,iii].sCap);
							}
						}
					}
				}
				// The date lists come last and only for rows 0 to GLOB_iActivity, which is what
				// the loader reads back.
				WriteBin(w,"daylst",DayListBack);
				w.Close();
				fs.Close();
				bDataChanged=false;
				status.WriteStatus(lblStatus, "Save ok!",Color.LimeGreen );
				log.WriteLog("File "+fn+CRLF);
				log.WriteLog("save ok\r\n");
			}
			catch (Exception E)
			{
				log.WriteLog("File "+fn+CRLF);
				log.WriteLog("save Exception "+E.ToString()+CRLF);
				status.WriteStatus(lblStatus, "Save failed!",Color.OrangeRed );
				MessageBox.Show(E.Message,"Save failed!");
			}
		}
		private void SaveBak(string fn)
		{
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName,bool nVal)
		{
			// Every record starts with its type byte and name; BinaryWriter prefixes the name with
			// its length, which ReadString reads back.
			w.Write((byte)SaveType.eBool);
			w.Write(sName);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w,string sName,int i1, int i2,int i3,bool nVal)
		{
			w.Write((byte)SaveType.eBool3);
			w.Write(sName);
			// Indices come before the value in every indexed record, in the order LoadBin reads
			// them.
			w.Write(i1);
			w.Write(i2);
			w.Write(i3);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName,byte nVal)
		{
			w.Write((byte)SaveType.eByte);
			w.Write(sName);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName,char nVal)
		{
			w.Write((byte)SaveType.eChar);
			w.Write(sName);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName,int nVal)
		{
			w.Write((byte)SaveType.eInt);
			w.Write(sName);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w,string sName, int i1,int nVal)
		{
			w.Write((byte)SaveType.eInt1);
			w.Write(sName);
			w.Write(i1);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w,string sName, int i1, int i2,int nVal)
		{
			w.Write((byte)SaveType.eInt2);
			w.Write(sName);
			w.Write(i1);
			w.Write(i2);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w,string sName, int i1, int i2, int i3,int nVal)
		{
			w.Write((byte)SaveType.eInt3);
			w.Write(sName);
			w.Write(i1);
			w.Write(i2);
			w.Write(i3);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName, long nVal)
		{
			w.Write((byte)SaveType.eLong);
			w.Write(sName);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName, double nVal)
		{
			w.Write((byte)SaveType.eDouble);
			w.Write(sName);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w, string sName, string nVal)
		{
			w.Write((byte)SaveType.eString);
			w.Write(sName);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w, string sName, int i1, string nVal)
		{
			w.Write((byte)SaveType.eString1);
			w.Write(sName);
			w.Write(i1);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName, int i1, int i2, string nVal)
		{
			w.Write((byte)SaveType.eString2);
			w.Write(sName);
			w.Write(i1);
			w.Write(i2);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w ,string sName, int i1, int i2, int i3, string nVal)
		{
			w.Write((byte)SaveType.eString3);
			w.Write(sName);
			w.Write(i1);
			w.Write(i2);
			w.Write(i3);
			w.Write(nVal);
		}
		private void WriteBin(System.IO.BinaryWriter w, string sName, System.Collections.ArrayList[] lVal)
		{
			// Writes one count per row followed by year, month and day of each date; a missing
			// list is written as an empty one, so the reader still finds a count for every row.
			int iAnz=0;
			w.Write((byte)SaveType.eArrayList);
			w.Write(sName);
			for (int i=0;i<=GLOB_iActivity;i++)
			{
				if (lVal[i]!=null)
				{
					w.Write(lVal[i].Count);
					for (int ii=0;ii<lVal[i].Count;ii++)
					{
						w.Write(((DateTime)lVal[i][ii]).Year);
						w.Write(((DateTime)lVal[i][ii]).Month);
						w.Write(((DateTime)lVal[i][ii]).Day);
					}
				}
				else
				{
					w.Write(iAnz);
				}
			}
		}			
		#endregion

		#region "...generated by VALMEMEXCalendar.HF-Holiday"
		///////////////////////////////////////////////
		//
		//	Dynamic section
		//
		///////////////////////////////////////////////

		// this method restores the backed up holidays
		private void LoadHoli(int iFix)
		{
			// Every day whose backup holds the given kind gets it back in its free cells, with the
			// backed-up caption in the main field; taken cells are left alone. Only the personal
			// and birthday kinds are handled.
			for (int iMon=1;iMon<13;iMon++)
			{
				for (int iTag=1;iTag<32;iTag++)
				{
					if (Backup[iMon,iTag].iFix==iFix)
					{
						for (int iSub=3;iSub>=0;iSub--)
						{
							if (GetFix(iMon,iTag,iSub)==(int)Fix.eEmpty)
							{
								switch(iFix)
								{
									case (int)Fix.eHoliPers:
										if (iSub==3)
										{
											SetCap(iMon,iTag,iSub,Backup[iMon,iTag].sCap,"");
										}
										SetFix(iMon,iTag,iSub,(int)Fix.eHoliPers);
										SetColor(iMon,iTag,iSub,colorPers);
										break;
									case (int)Fix.eHoliBirth:
										if (iSub==3)
										{
											SetCap(iMon,iTag,iSub,Backup[iMon,iTag].sCap,"");
										}
										SetFix(iMon,iTag,iSub,(int)Fix.eHoliBirth);
										SetColor(iMon,iTag,iSub,colorBirth);
										break;
								}
							}
						}
					}
				}
			}
		}

		// this method backs up the holidays of the given kind
		private void SaveHoli(int iFix)
		{
			// Records each day whose main field holds the kind; entries are only added here, and
			// DefineAllDays clears them.
			for (int iMon=1;iMon<13;iMon++)
			{
				for (int iTag=1;iTag<32;iTag++)
				{
 					if (GetFix(iMon,iTag,3)==iFix)
					{
						Backup[iMon,iTag].iFix=iFix;
						Backup[iMon,iTag].sCap=GetCap(iMon,iTag,3);
					}
				}
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Function-YEAR"
		///////////////////////////////////////////////
		//
		//	ChangeYear function section
		//
		///////////////////////////////////////////////
		// up
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			log.WriteLog("year click ++\r\n");
			GLOB_iYear++;
			GLOB_sYear=GLOB_iYear.ToString();
			lblYear.Text=GLOB_sYear;
			System.Windows.Forms.DialogResult rtn=MessageBox.Show(this,"keep existing rules ?","new year",MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if (rtn==DialogResult.Yes)
			{
				ResetAll(GLOB_iYear,true);
			}
			else
			{
				ResetAll(GLOB_iYear,false);
			}
			// The holiday lists are rebound for the new year, which also picks that year's school
			// file.
			AddHolidays(GLOB_iYear);
			AddKids();
			// The rebuild raised bDataChanged through the Set helpers, so it is cleared again.
			bDataChanged=false;
		}
		// down
		private void btnDown_Click(object sender, System.EventArgs e)
		{
			// Same as btnUp_Click, one year back.
			log.WriteLog("year click --\r\n");
			GLOB_iYear--;
			GLOB_sYear=GLOB_iYear.ToString();
			lblYear.Text=GLOB_sYear;
			System.Windows.Forms.DialogResult rtn=MessageBox.Show(this,"keep existing rules ?","new year",MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if (rtn==DialogResult.Yes)
			{
				ResetAll(GLOB_iYear,true);
			}
			else
			{
				ResetAll(GLOB_iYear,false);
			}
			AddHolidays(GLOB_iYear);
			AddKids();
			bDataChanged=false;
		}
		#endregion 

		#region "...generated by VALMEMEXCalendar.Get-Set=Calendar"
		// get the current fix number
		internal static int GetFix(int iMonth,int iDay,int iSub)
		{
			// No range check: month must be 1..12, day 1..31 and sub-field 0..3, or the array
			// access throws IndexOutOfRangeException.
			return CalMem[iMonth,iDay,iSub].iFix;
		}
		internal static void SetFix(int iMonth,int iDay,int iSub,object iFix)
		{
			// Callers pass (int)Fix values: the cast unboxes, so a boxed Fix member would throw
			// InvalidCastException.
			CalMem[iMonth,iDay,iSub].iFix=(int)iFix;
			// Every change marks the data as unsaved.
			bDataChanged=true;
		}
		internal static bool GetTodo(int iMonth, int iDay, int iSub)
		{
				return CalMem[iMonth,iDay,iSub].bTodo;
		}
		internal static void SetTodo(int iMonth,int iDay, int iSub, object bTodo)
		{
			CalMem[iMonth,iDay,iSub].bTodo=(bool)bTodo;
			bDataChanged=true;
		}
		internal static int GetGroup(int iMonth,int iDay,int iSub)
		{
				return CalMem[iMonth,iDay,iSub].iGroup;
		}
		internal static void SetGroup(int iMonth,int iDay, int iSub,object iGroup)
		{
			// Unlike the other setters, this one leaves bDataChanged untouched.
			CalMem[iMonth,iDay,iSub].iGroup=(int)iGroup;
		}
		// the background color
		internal static Color GetColor(int iMonth,int iDay,int iSub)
		{
			return CalMem[iMonth,iDay,iSub].cBack;
		}
		internal static void SetColor(int iMonth,int iDay,int iSub,Color cColor)
		{
			// The colour goes to the model and the label, and the text colour is then derived from
			// it.
			CalMem[iMonth,iDay,iSub].cBack=cColor;
			CalFld[iMonth,iDay,iSub].BackColor=cColor;
			ChangeForeColor(iMonth, iDay, iSub);
			bDataChanged=true;
		}
		internal static void SetColor(int iMonth,int iDay,int iSub)
		{
			// Needs a date that exists in GLOB_iYear, or the DateTime constructor throws; Saturday
			// and Sunday get the weekend colour.
			DateTime dt=new DateTime(GLOB_iYear,iMonth,iDay);
			if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
			{
				CalMem[iMonth,iDay,iSub].cBack=cCalFldWeekend;
				CalFld[iMonth,iDay,iSub].BackColor=cCalFldWeekend;
			}
			else
			{
				CalMem[iMonth,iDay,iSub].cBack=cCalFldNormal;
				CalFld[iMonth,iDay,iSub].BackColor=cCalFldNormal;
			}
			ChangeForeColor(iMonth, iDay, iSub);
			bDataChanged=true;
		}
		// the caption of the field
		internal static string GetCap(int iMonth,int iDay,int iSub)
		{
			return CalMem[iMonth,iDay,iSub].sCap;
		}
		internal static void SetCap(int iMonth,int iDay,int iSub,string sCap,string sToolTip)
		{
			// Each sub-field treats the text differently: 0 keeps texts of up to four characters
			// and cuts longer ones to the first letter, 1 ignores it and shows the day number, 2
			// keeps it, and 3 stores it whole but shows at most four characters, with the full
			// text as tooltip unless sToolTip is given.
			switch (iSub)
			{
				case 0:
					if (sCap.Length>4)
					{
						// 'Tuesday' becomes 'T', while 'Mo' is kept.
						CalMem[iMonth,iDay,iSub].sCap=sCap.Substring(0,1);
					}
					else
					{
						CalMem[iMonth,iDay,iSub].sCap=sCap;
					}
					CalFld[iMonth,iDay,iSub].Text=CalMem[iMonth,iDay,iSub].sCap;
					break;
				case 1:
					// Right-aligned in two places: day 7 becomes ' 7'.
					CalMem[iMonth,iDay,iSub].sCap=String.Format("{0,2}",iDay);
					CalFld[iMonth,iDay,iSub].Text=CalMem[iMonth,iDay,iSub].sCap;
					break;
				case 2:
					CalMem[iMonth,iDay,iSub].sCap=sCap;
					CalFld[iMonth,iDay,iSub].Text=CalMem[iMonth,iDay,iSub].sCap;
					break;
				case 3:
					CalMem[iMonth,iDay,iSub].sCap=sCap;
					if (sToolTip!="")
					{
						toolTip.SetToolTip(CalFld[iMonth,iDay,3],sToolTip);
					}
					else
					{
						toolTip.SetToolTip(CalFld[iMonth,iDay,3],sCap);
					}
					// 'Dentist' is stored whole, shown as 'Dent' and given whole as tooltip.
					if (sCap.Length>4)
					{
						CalFld[iMonth,iDay,iSub].Text=sCap.Substring(0,4);
					}
					else
					{
						CalFld[iMonth,iDay,iSub].Text=CalMem[iMonth,iDay,iSub].sCap;
					}
					break;
			}
			bDataChanged=true;
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Get-Set=ColorActions"
		// shows the image of a moon phase
		internal static void SetModul(int iMonth,int iDay,int iMoon)
		{
			// The text is cleared so the image is not covered. RemoveMoon restores it from CalMem.
			// Image.FromFile throws when the file is missing. It gets the path as it is, so the
			// path takes the system's separator.
			string sDir=(GLOB_AppDir+GLOB_ModulDir).Replace('\\',Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar;
			CalFld[iMonth,iDay,2].Text="";
			CalFld[iMonth,iDay,2].ImageAlign=ContentAlignment.MiddleCenter;
			// Phase values 0 to 3 pick NewMoon, FirstMoon, FullMoon and LastMoon.gif; any other
			// value leaves the cell without text and with its old image.
			switch (iMoon)
			{
				case 0:
					CalFld[iMonth,iDay,2].Image=System.Drawing.Image.FromFile(sDir+"NewMoon.gif");
					break;
				case 1:
					CalFld[iMonth,iDay,2].Image=System.Drawing.Image.FromFile(sDir+"FirstMoon.gif");
					break;
				case 2:
					CalFld[iMonth,iDay,2].Image=System.Drawing.Image.FromFile(sDir+"FullMoon.gif");
					break;
				case 3:
					CalFld[iMonth,iDay,2].Image=System.Drawing.Image.FromFile(sDir+"LastMoon.gif");
					break;
			}
		}
		// this method picks the foreground from the background color
		internal static void ChangeForeColor(int iMonth,int iDay,int iSub)
		{
			// Examples: the normal cell colour 219,228,240 sums to 687 and gets black text; pure
			// red 255,0,0 sums to 255 with green 0 and gets white; 153,204,0 sums to 357, but its
			// green of 204 keeps the text black.
			int red=CalMem[iMonth,iDay,iSub].cBack.R;
			int green=CalMem[iMonth,iDay,iSub].cBack.G;
			int blue=CalMem[iMonth,iDay,iSub].cBack.B;
			if ((red+green+blue)<GLOB_RGB_Limit && green<GLOB_G_Limit)
			{
				CalMem[iMonth,iDay,iSub].cFore=Color.White;
				CalFld[iMonth,iDay,iSub].ForeColor=Color.White;
			}
			else
			{
				CalMem[iMonth,iDay,iSub].cFore=Color.Black;
				CalFld[iMonth,iDay,iSub].ForeColor=Color.Black;
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.TimeConnect"
		// open the link of the label
		private void linkzenrotia_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.LinkLabel lnk=(LinkLabel)sender;
			string sUrl=lnk.Text;
			// The label's text is handed to Process.Start, which opens it with the shell's default
			// handler.
			System.Diagnostics.Process.Start(sUrl);
		}
		///////////////////////////////////////////////
		//
		//
		//	Date Calculator section
		//
		//
		///////////////////////////////////////////////
		// this method collects the todo dates of each activity
		internal static void FillArrayListTodo()
		{
			System.DateTime dt;
			// All 53 lists are cleared, also those of rows not in use.
			for (int i=0;i<GLOB_iActivitySum;i++)
			{
				DayListTodo[i].Clear();
			}
			for (int iMon=1;iMon<13;iMon++)
			{
				for(int iTag=1;iTag<32;iTag++)
				{
					if (GetTodo(iMon,iTag,3))
					{
						for(int ii=0;ii<=GLOB_iActivity;ii++)
						{
							// only if match try to convert
							if ((GetFix(iMon,iTag,2)-(int)Fix.eVar)==ii)
							{
								dt=new System.DateTime(GLOB_iYear,iMon,iTag);
								// insert it into the arraylist
								DayListTodo[ii].Add(dt.Date);
							}
						}
					}
				}
			}
		}
		#endregion

		#region "...generated by VALMEMEXCalendar.Menu"
		// info button clicked
		private void btnInfo_Click(object sender, System.EventArgs e)
		{
			Info info=new Info();
			info.ShowDialog();
		}
		// report button clicked
		private void btnReport_Click(object sender, System.EventArgs e)
		{
			// Reachable only after the licence check in Main enabled the button.
			Report report=new Report();
			report.ShowDialog();
		}
		// screenshot button clicked
		private void btnScreenshot_Click(object sender, System.EventArgs e)
		{
			// The report folder is created when missing, and the image is named after the shown
			// year.
			DirectoryInfo di=new DirectoryInfo(GLOB_AppDir+GLOB_ReportDir);
			if (!di.Exists)
			{
				di.Create();
			}
			// The image saver gets the path as it is, so it takes the system's separator.
			string sFn=(GLOB_AppDir+GLOB_ReportDir+"\\VALMEMEX_"+GLOB_sYear+".bmp").Replace('\\',Path.DirectorySeparatorChar);
			ScreenCap cap=new ScreenCap();
			cap.ObjectCapture(panelTop,sFn);
			log.WriteLog("screenshot "+sFn+CRLF);
			status.WriteStatus(lblStatus,"Screenshot saved!",Color.LimeGreen);
		}
		// manual button clicked
		private void btnManual_Click(object sender, System.EventArgs e)
		{
			string sFn;
			// Any language other than German, compared trimmed and case-insensitively, opens the
			// English manual.
			if (GLOB_sLanguage.ToLower().Trim()=="german")
			{
				sFn="\\VALMEMEX_manual_german_2_0.pdf";
			}
			else
			{
				sFn="\\VALMEMEX_manual_english_2_0.pdf";
			}
			// A missing manual is reported in the status line instead of starting a process.
			if(System.IO.File.Exists(GLOB_AppDir+GLOB_ManualDir+sFn))
			{
				System.Diagnostics.Process.Start(GLOB_AppDir+GLOB_ManualDir+sFn);
			}
			else
			{
				status.WriteStatus(lblStatus,"Manual not found!",Color.Yellow);
			}
		}	
		// viewreport button clicked
		private void btnViewReport_Click(object sender, System.EventArgs e)
		{
			if(System.IO.Directory.Exists(GLOB_AppDir+GLOB_ReportDir))
			{
				// Process.Start with a folder path opens it in the shell's file browser.
				System.Diagnostics.Process.Start(GLOB_AppDir+GLOB_ReportDir);
			}
			else
			{
				status.WriteStatus(lblStatus,"Reports not found!",Color.Yellow);
			}
		}	
		private void btnHoliday_Click(object sender, System.EventArgs e)
		{
			if(System.IO.File.Exists(GLOB_AppDir+GLOB_HolidayDir+GLOB_HolidayFn))
			{
				// The file is opened with the shell's handler for its type; btnSchool_Click does
				// the same for the current year's school file.
				System.Diagnostics.Process.Start(GLOB_AppDir+GLOB_HolidayDir+GLOB_HolidayFn);
			}
			else
			{
				status.WriteStatus(lblStatus,GLOB_HolidayFn+" not found!",Color.Yellow);
			}
		}
		private void btnSchool_Click(object sender, System.EventArgs e)
		{
			if(System.IO.File.Exists(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx))
			{
				System.Diagnostics.Process.Start(GLOB_AppDir+GLOB_HolidayDir+GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx);
			}
			else
			{
				status.WriteStatus(lblStatus,GLOB_SchoolFn+GLOB_sYear+GLOB_SchoolEx+" not found!",Color.Yellow);
			}
		}
		// buy button clicked
		private void btnBuy_Click(object sender, System.EventArgs e)
		{
			// The fixed address is handed to Process.Start, like the link label.
			string sUrl="http:\\\\shop.zenrotia.de";
			System.Diagnostics.Process.Start(sUrl);
		}

		#endregion

		#region "...generated by VALMEMEXCalendar.Language"
		// loads the languages and selects the one stored in the registry
		private void GetLanguage()
		{		
			// Binds the language files to cmbLanguage, then selects the name stored in the
			// registry; with no key or an empty value the list keeps its own selection.
			string slang="";
			Language objLang = new Language();
			// copy all language files into the comboBox
			cmbLanguage.DataSource=objLang.GetLanguageFiles();
			// opening it
			Microsoft.Win32.RegistryKey regKey= Microsoft.Win32.Registry.CurrentUser.OpenSubKey(VALMEMEXKey,false);
			// OpenSubKey returns null when the key does not exist.
			if (regKey!=null)
			{
				slang=(String)regKey.GetValue("Language","");
				regKey.Close();
			}
			if (slang!="")
			{
				cmbLanguage.SelectedItem=slang;
			}
		}

		// change selected
		private void cmbLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// my local value
			GLOB_sLanguage=(string)cmbLanguage.SelectedItem;
			// Every selection change applies the new strings at once; only a committed user choice
			// is written to the registry.
			btnInfo.Focus();
			LanguageChangeVALMEMEXCal();
		}


		// write the current language into the registry
		private void cmbLanguage_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// global value of this program
			GLOB_sLanguage=(string)cmbLanguage.SelectedItem;
			// CreateSubKey opens the key or creates it, so the first choice also sets up the key.
			Microsoft.Win32.RegistryKey regKey= Microsoft.Win32.Registry.CurrentUser.CreateSubKey(VALMEMEXKey);
			regKey.SetValue("Language",GLOB_sLanguage);
			regKey.Close();
		}
		// this method changes visible strings
		private void LanguageChangeVALMEMEXCal()
		{
			// Each key is looked up in the selected language; an empty result leaves the control's
			// current text, so a partial language file falls back to the earlier strings.
			string sRes;
			Language objLang=new Language();
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_SYSTEM"))!="")
			{
				tabSystem.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_FIX"))!="")
			{
				tabFix.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_VAR"))!="")
			{
				tabVar.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_MODUL"))!="")
			{
				tabModul.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_STATUS"))!="")
			{
				lblStatus.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_JAN"))!="")
			{
				lblHeader[1].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_FEB"))!="")
			{
				lblHeader[2].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_MAR"))!="")
			{
				lblHeader[3].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_APR"))!="")
			{
				lblHeader[4].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_MAY"))!="")
			{
				lblHeader[5].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_JUN"))!="")
			{
				lblHeader[6].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_JUL"))!="")
			{
				lblHeader[7].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_AUG"))!="")
			{
				lblHeader[8].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_SEP"))!="")
			{
				lblHeader[9].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_OCT"))!="")
			{
				lblHeader[10].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_NOV"))!="")
			{
				lblHeader[11].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_GEN_DEC"))!="")
			{
				lblHeader[12].Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BOX_FILES"))!="")
			{
				groupFiles.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BOX_REPORTS"))!="")
			{
				groupReports.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BOX_MANUAL"))!="")
			{
				groupManual.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BOX_INFO"))!="")
			{
				groupInfo.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BOX_BUY"))!="")
			{
				groupBuy.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_LOAD"))!="")
			{
				btnLoad.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_SAVE"))!="")
			{
				btnSave.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_REPORT"))!="")
			{
				btnReport.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_SCREENSHOT"))!="")
			{
				btnScreenshot.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_VIEWREPORT"))!="")
			{
				btnViewReport.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_MANUAL"))!="")
			{
				btnManual.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_INFO"))!="")
			{
				btnInfo.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_BUY"))!="")
			{
				btnBuy.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_LANGUAGE"))!="")
			{
				lblLanguage.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_SYS_BTN_LANGUAGE"))!="")
			{
				btnLanguage.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_LBL_FIX"))!="")
			{
				lblFix.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_CHK_FIX"))!="")
			{
				chkFix.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_BTN_HOLIDAY"))!="")
			{
				btnHoliday.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_LBL_PERS"))!="")
			{
				lblPers.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_CHK_PERS"))!="")
			{
				chkPers.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_LBL_BIRTH"))!="")
			{
				lblBirth.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_CHK_BIRTH"))!="")
			{
				chkBirth.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_LBL_KID1"))!="")
			{
				lblKid1.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_CHK_KID1"))!="")
			{
				chkKid1.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_LBL_KID2"))!="")
			{
				lblKid2.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_CHK_KID2"))!="")
			{
				chkKid2.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_FIX_BTN_SCHOOL"))!="")
			{
				btnSchool.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_SUMACT"))!="")
			{
				lblSumAct.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_COLOR"))!="")
			{
				lblCol.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_TEXT"))!="")
			{
				lblTxt.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_DOW"))!="")
			{
				lblDOW.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_WEEKNUM"))!="")
			{
				lblWeeknum.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_CYCLUS"))!="")
			{
				lblCyclus.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_AMOUNT"))!="")
			{
				lblAmount.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_GO"))!="")
			{
				lblGoBut.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_TODO"))!="")
			{
				lblTodoBut.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_VAR_SUMTODO"))!="")
			{
				lblSumTodo.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_MOD_LBL_MOON"))!="")
			{
				lblMoon.Text=sRes;
			}
			if ((sRes=objLang.ChangeLanguage("VALMEMEX_MOD_CHK_MOON"))!="")
			{
				chkMoon.Text=sRes;
			}
		}
		private void btnLanguage_Click(object sender, System.EventArgs e)
		{
			// Language files are named after the language with the '.txt' extension shared with
			// the school files.
			if(System.IO.File.Exists(GLOB_AppDir+GLOB_LanguageDir+"\\"+GLOB_sLanguage+GLOB_SchoolEx))
			{
				System.Diagnostics.Process.Start(GLOB_AppDir+GLOB_LanguageDir+"\\"+GLOB_sLanguage+GLOB_SchoolEx);
			}
			else
			{
				status.WriteStatus(lblStatus,"no languages found!",Color.Yellow);
			}
		}
		#endregion

		#region "...public namespace Modul"
		private void CheckAvailModules()
		{
			// A FileNotFoundException while creating a Moonphase disables the moon option.
			try
			{
				Moon.Moonphase MoonPhase=new Moon.Moonphase();
				chkMoon.Enabled=true;
			}
			catch(System.IO.FileNotFoundException)
			{
				chkMoon.Enabled=false;
			}
		}
		private void VALMEMEX_chkMoon_CheckedChanged(object sender, System.EventArgs e)
		{
			// Phase dates are computed for GLOB_iYear on every call, and ResetAll calls this
			// handler after a year change, so the images follow the shown year.
			System.Collections.ArrayList MoonDates;
			Moon.Moonphase MoonPhase=new Moon.Moonphase();
			MoonDates=MoonPhase.CalcMoonDates(GLOB_iYear);
			if (chkMoon.Checked)
			{
				DisplayMoon(MoonDates);
			}
			else
			{
				RemoveMoon(MoonDates);
			}
		}
		private void DisplayMoon(System.Collections.ArrayList MoonDates)
		{
			// The list holds pairs, a date followed by its phase number, hence the step of 2.
			for(int i=0;i<MoonDates.Count;i+=2)
			{
				System.DateTime MoonDate=(DateTime) MoonDates[i];
				int CurrentMoon=(int) MoonDates[i+1];
				SetModul(MoonDate.Month,MoonDate.Day,CurrentMoon);
			}
		}
		private void RemoveMoon(System.Collections.ArrayList MoonDates)
		{
			for (int i=0;i<MoonDates.Count;i+=2)
			{
				System.DateTime MoonDate=(DateTime) MoonDates[i];
				// The image is detached before it is disposed, and the caption kept in CalMem, the
				// week number or nothing, is shown again.
				System.Drawing.Image MoonImage=CalFld[MoonDate.Month,MoonDate.Day,2].Image;
				CalFld[MoonDate.Month,MoonDate.Day,2].Image=null;
				if (MoonImage!=null)
				{
					MoonImage.Dispose();
				}
				CalFld[MoonDate.Month,MoonDate.Day,2].Text=CalMem[MoonDate.Month,MoonDate.Day,2].sCap;
			}
		}
		#endregion
	}
}

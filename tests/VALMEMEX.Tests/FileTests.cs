using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALMEMEX;
using Xunit;

public class FileTests
{
	static string Temp(string name)
	{
		// The name in the temp folder is fixed; deleting it first keeps a file from an earlier run
		// from letting a test pass.
		string path = Path.Combine(Path.GetTempPath(), "valmemex-" + name);
		File.Delete(path);
		return path;
	}

	// a plan with holidays, school days, a personal day, activities and todos
	static VALMEMEXCalendar Plan()
	{
		VALMEMEXCalendar cal = Ui.Start(2026);
		Ui.Get<ComboBox>(cal, "comboFix").SelectedItem = "Germany";
		Ui.Get<ComboBox>(cal, "comboKid1").SelectedItem = "Berlin";
		Ui.Get<TextBox>(cal, "txtPers").Text = "Urlaub";
		Ui.Click(cal, "txtPers_Enter", cal);
		Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[7, 20, 3], MouseButtons.Left);
		// Yoga takes week 10, cycle 1 and amount 3 on Mondays, so weeks 10 to 12. Lauf takes week
		// 30, cycle 2 and amount 2 on Tuesdays and Thursdays, so weeks 30 and 32.
		ActivityTests.Rule(cal, 0, "Yoga", "10", "1", "3", 1);
		ActivityTests.Go(cal, 0);
		ActivityTests.Rule(cal, 1, "Lauf", "30", "2", "2", 2, 4);
		ActivityTests.Go(cal, 1);
		TodoList todo = Ui.Get<TodoList>(cal, "todo");
		VALMEMEXCalendar.FillArrayListTodo();
		todo.ReadTodoList(0);
		TodoList.Todo[,] rows = Ui.Get<TodoList.Todo[,]>(todo, "todo");
		rows[0, 0].InpCap.Text = "Matte";
		rows[0, 0].InpMov.Text = "-1";
		// Enter in the move box commits -1, one day before each activity day. The visible box also
		// goes through its click handler, because setting Checked does not raise Click.
		Ui.Call(todo, "InpMov_KeyPress", rows[0, 0].InpMov, new KeyPressEventArgs('\r'));
		rows[0, 0].ChkVis.Checked = true;
		Ui.Click(todo, "Visible_Click", rows[0, 0].ChkVis);
		// Row 1 gets only a caption, with no move and no visible flag.
		rows[1, 0].InpCap.Text = "Tasche";
		Ui.Click(todo, "btnOk_Click", todo);
		return cal;
	}

	static string[] Cells()
	{
		return (from m in Enumerable.Range(1, 12)
				from d in Enumerable.Range(1, 31)
				from s in Enumerable.Range(0, 4)
				where VALMEMEXCalendar.GetFix(m, d, s) != 0
				select string.Join("|", m, d, s, VALMEMEXCalendar.GetFix(m, d, s), VALMEMEXCalendar.GetCap(m, d, s),
					VALMEMEXCalendar.GetColor(m, d, s).ToArgb(), VALMEMEXCalendar.GetTodo(m, d, s),
					VALMEMEXCalendar.toolTip.GetToolTip(VALMEMEXCalendar.CalFld[m, d, s]))).ToArray();
	}

	static string[] Rows(VALMEMEXCalendar cal)
	{
		// Covers rows 0 to GLOB_iActivity; the colour names of weekday boxes 1 to 7 record which
		// days are chosen and which is first.
		return Enumerable.Range(0, VALMEMEXCalendar.GLOB_iActivity + 1).Select(i => string.Join("|",
			VALMEMEXCalendar.InpText[i].Text, Ui.Get<TextBox[]>(cal, "InpWeek")[i].Text, Ui.Get<TextBox[]>(cal, "InpCycl")[i].Text,
			Ui.Get<TextBox[]>(cal, "InpSum")[i].Text, VALMEMEXCalendar.colorVar[i].ToArgb(),
			string.Join(",", Enumerable.Range(1, 7).Select(d => Ui.Get<Label[,]>(cal, "ChkLbl")[i, d].BackColor.Name)))).ToArray();
	}

	static string[] Todos()
	{
		return (from a in Enumerable.Range(0, 3)
				from d in Enumerable.Range(0, 53)
				from r in Enumerable.Range(0, 30)
				let m = TodoList.model[a, d, r]
				select string.Join("|", m.bVisible, m.iMov, m.sCap)).Concat(
				VALMEMEXCalendar.DayListBack.Take(3).SelectMany(l => l.Cast<DateTime>().Select(t => t.ToString("s")))).ToArray();
	}

	[Fact]
	public void SavedPlanLoadsBackIntoAFreshWindow()
	{
		string file = Temp("plan.valmemex");
		string[] cells, rows, todos;
		using (VALMEMEXCalendar cal = Plan())
		{
			cells = Cells();
			rows = Rows(cal);
			todos = Todos();
			Assert.Contains("3|1|3|7|Matte|" + Color.FromArgb(255, 204, 153).ToArgb() + "|False|Matte", cells);
			// The Save folder is removed first; after saving, the save dialog's InitialDirectory
			// points at it again.
			Directory.Delete(Path.Combine(Ui.AppDir, "Save"), true);
			Ui.Answer(cal, Ui.FileDialog(file, "Save"));
			Ui.Click(cal, "btnSave_Click", cal);
			Assert.Equal("Save ok!", Ui.Status(cal));
			// The backslashes are replaced because the expected path is compared with '/'
			// separators.
			Assert.Equal(Path.Combine(Ui.AppDir, "Save"), Ui.Get<SaveFileDialog>(cal, "binSave").InitialDirectory.Replace('\\', '/'));
		}
		// No year is given, so the year and everything else must come from the file.
		using (VALMEMEXCalendar cal = Ui.Start())
		{
			Ui.Answer(cal, Ui.FileDialog(file, "Open"));
			Ui.Click(cal, "btnLoad_Click", cal);
			Assert.Equal("Load ok!", Ui.Status(cal));
			Assert.Equal(2026, VALMEMEXCalendar.GLOB_iYear);
			Assert.Equal("Germany", Ui.Get<ComboBox>(cal, "comboFix").SelectedItem);
			Assert.Equal("Urlaub", Ui.Get<TextBox>(cal, "txtPers").Text);
			Assert.Equal(cells, Cells());
			Assert.Equal(rows, Rows(cal));
			Assert.Equal(todos, Todos());
			// A plan that was just loaded counts as unchanged.
			Assert.False(VALMEMEXCalendar.bDataChanged);
		}
	}

	/// <summary>
	/// Records are laid out as BinaryWriter writes them: a type byte, a length-prefixed name, then
	/// the payload.
	/// </summary>
	static void Write(string file, Action<BinaryWriter> records)
	{
		using (BinaryWriter w = new BinaryWriter(File.Create(file)))
			records(w);
	}

	[Fact]
	public void LoadReadsRecordByRecordAndStopsAtAnUnknownType()
	{
		string file = Temp("records.valmemex");
		Write(file, w =>
		{
			w.Write((byte)25); w.Write("year"); w.Write(2027);
			w.Write((byte)25); w.Write("activ"); w.Write(1);
			w.Write((byte)32); w.Write("acttxt"); w.Write(1); w.Write("Lauf");
			w.Write((byte)27); w.Write("actday"); w.Write(1); w.Write(3); w.Write(2);
			w.Write((byte)28); w.Write("calfix"); w.Write(3); w.Write(3); w.Write(3); w.Write(8);
			w.Write((byte)33); w.Write("caltxt"); w.Write(3); w.Write(3); w.Write(3); w.Write("Lauf");
			w.Write((byte)22); w.Write("caltod"); w.Write(3); w.Write(3); w.Write(3); w.Write(true);
			// Type 99 is unknown, so loading stops here: all records before it take effect, and
			// the personal text after it is never read.
			w.Write((byte)99); w.Write("next");
			w.Write((byte)31); w.Write("pertxt"); w.Write("nie");
		});
		using (VALMEMEXCalendar cal = Ui.Start())
		{
			Ui.Call(cal, "LoadBin", file);
			Assert.Equal("Load failed! Unknown type.", Ui.Status(cal));
			Assert.Equal(2027, VALMEMEXCalendar.GLOB_iYear);
			Assert.Equal(1, VALMEMEXCalendar.GLOB_iActivity);
			Assert.Equal("Lauf", VALMEMEXCalendar.InpText[1].Text);
			Assert.Equal(Color.LightCoral, Ui.Get<Label[,]>(cal, "ChkLbl")[1, 3].BackColor);
			Assert.Equal(8, VALMEMEXCalendar.GetFix(3, 3, 3));
			Assert.Equal("Lauf", VALMEMEXCalendar.GetCap(3, 3, 3));
			Assert.True(VALMEMEXCalendar.GetTodo(3, 3, 3));
			Assert.Equal("", Ui.Get<TextBox>(cal, "txtPers").Text);

			// a file that ends inside a record fails as a whole
			Write(file, w => { w.Write((byte)25); w.Write("year"); });
			Ui.Answer(cal, Ui.Press("OK"));
			Ui.Call(cal, "LoadBin", file);
			Assert.Equal("Load failed!", Ui.Status(cal));
		}
	}

	[Fact]
	public void ReportExportsActivitiesDrawnTodosAndTodos()
	{
		string txt = Temp("report.txt"), csv = Temp("report.csv"), vcs = Temp("report.vcs");
		string name = "Wochenmarkt am Winterfeldtplatz";
		using (VALMEMEXCalendar cal = Plan())
		{
			VALMEMEXCalendar.InpText[2].Text = name;
			// The report window's checks run while it is open. The three file names answer the
			// text, CSV and vcs exports in the order they are clicked.
			Ui.Answer(cal, Ui.On<Report>(r =>
			{
				Ui.NamesFit(r, "lblLabel", "Yoga", 2, name);
				CheckBox[] act = Ui.Get<CheckBox[]>(r, "chkAct"), dra = Ui.Get<CheckBox[]>(r, "chkDra"), tod = Ui.Get<CheckBox[]>(r, "chkTod");
				Assert.False(act[2].Enabled);
				Assert.False(dra[1].Enabled);
				Ui.Get<CheckBox>(r, "chkAllAct").Checked = true;
				Assert.True(act[1].Checked);
				dra[0].Checked = true;
				Assert.False(tod[0].Enabled);
				dra[0].Checked = false;
				Assert.True(tod[0].Enabled);
				Ui.Click(r, "btnText_Click", r);
				dra[0].Checked = true;
				tod[0].Checked = true;
				Ui.Click(r, "btnExcel_Click", r);
				Ui.Click(r, "btnOutlook_Click", r);
				Assert.Equal("Outlook file saved!", Ui.Status(r));
				r.Close();
			}), Ui.FileDialog(txt, "Save"), Ui.FileDialog(csv, "Save"), Ui.FileDialog(vcs, "Save"));
			Ui.Click(cal, "btnReport_Click", cal);
		}
		// ToShortDateString follows the current culture, as the dates in the exports do.
		Func<int, int, string> day = (m, d) => new DateTime(2026, m, d).ToShortDateString();
		string[] text = File.ReadAllLines(txt);
		Assert.Equal("date,day,event,todo", text[0]);
		Assert.Equal(new[] { day(3, 2) + ",Mon,Yoga-0,", day(3, 9) + ",Mon,Yoga-0,", day(3, 16) + ",Mon,Yoga-0," }, text.Skip(1).Take(3));
		Assert.Contains(day(7, 21) + ",Tue,Lauf-0,", text);
		Assert.Contains(day(8, 6) + ",Thu,Lauf-0,", text);
		string ls = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
		string[] sheet = File.ReadAllLines(csv);
		Assert.Equal(day(3, 1) + ls + "Sun" + ls + "Yoga-1" + ls + "Matte", sheet[1]);
		Assert.Equal(day(3, 1) + ls + "Sun" + ls + "Yoga-1" + ls + "Matte", sheet[2]);
		Assert.Contains(day(3, 9) + ls + "Mon" + ls + "Yoga-2" + ls + "Tasche", sheet);
		string cal2 = File.ReadAllText(vcs);
		Assert.StartsWith("BEGIN:VCALENDAR", cal2);
		string nl = Environment.NewLine;
		Assert.Contains("BEGIN:VEVENT" + nl + "CATEGORIES:VALMEMEX" + nl + "SUMMARY:Yoga-2 Tasche" + nl + "DESCRIPTION:Yoga-2 Tasche" + nl + "DTSTART:20260309T090000" + nl + "DTEND:20260309T093000" + nl + "END:VEVENT", cal2);
		Assert.EndsWith("END:VCALENDAR" + nl, cal2);
	}

	[Fact]
	public void ScreenshotIsABitmapOfTheCalendarPanel()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			// The screenshot goes to the Report folder under a name that includes the year, so the
			// file is deleted first.
			string file = Path.Combine(Ui.AppDir, "Report", "VALMEMEX_2026.bmp");
			File.Delete(file);
			Ui.Click(cal, "btnScreenshot_Click", cal);
			Assert.Equal("Screenshot saved!", Ui.Status(cal));
			// A BMP file starts with the byte 'B' of its "BM" signature.
			Assert.Equal((byte)'B', File.ReadAllBytes(file)[0]);
			using (Bitmap bmp = new Bitmap(file))
			{
				Assert.Equal(Ui.Get<Panel>(cal, "panelTop").Size, bmp.Size);
			}
		}
	}
}

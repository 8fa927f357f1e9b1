/*
 * Checks what the calendar shows right after a start in the current year, and what Main does when
 * no licence is stored. The first test reads the captions, visibility and colours of fields
 * through the form's static accessors, then selects each tab in turn and checks that no two
 * visible controls overlap. The second test clears the log and the licence key and lets Ui.Answer
 * refuse the licence and close the window. It then checks the recorded button states and the log.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using VALMEMEX;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartShowsThisYearsCalendarAndLists()
	{
		using (VALMEMEXCalendar cal = Ui.Start())
		{
			int year = DateTime.Now.Year;
			Assert.Equal(year, VALMEMEXCalendar.GLOB_iYear);
			Assert.Equal(year.ToString(), Ui.Get<Label>(cal, "lblYear").Text);
			DateTime jan1 = new DateTime(year, 1, 1);
			// Column 0 shows the first letter of the English day name, for example "T" when 1
			// January is a Thursday, as in 2026.
			Assert.Equal(jan1.DayOfWeek.ToString().Substring(0, 1), VALMEMEXCalendar.GetCap(1, 1, 0));
			// Day numbers are padded to two characters.
			Assert.Equal(" 9", VALMEMEXCalendar.CalFld[1, 9, 1].Text);
			// (target - weekday + 7) % 7 counts the days to the first Wednesday. For 2026, where 1
			// January is a Thursday, (3 - 4 + 7) % 7 = 6 gives 7 January, which is week 2 under
			// the ISO rule.
			DateTime wed = jan1.AddDays(((int)DayOfWeek.Wednesday - (int)jan1.DayOfWeek + 7) % 7);
			int week = new CultureInfo("de-DE").Calendar.GetWeekOfYear(wed, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
			Assert.Equal(week, int.Parse(VALMEMEXCalendar.GetCap(1, wed.Day, 2)));
			Assert.Equal("", VALMEMEXCalendar.GetCap(1, wed.Day + 1, 2));
			Assert.Equal(DateTime.IsLeapYear(year), VALMEMEXCalendar.CalFld[2, 29, 0].Visible);
			Assert.False(VALMEMEXCalendar.CalFld[4, 31, 3].Visible);
			DateTime sat = jan1.AddDays(((int)DayOfWeek.Saturday - (int)jan1.DayOfWeek + 7) % 7);
			Assert.Equal(VALMEMEXCalendar.cCalFldWeekend, VALMEMEXCalendar.GetColor(1, sat.Day, 3));
			// sat.Day + 2 is the Monday after, at most 9 January, so it stays within January.
			Assert.Equal(VALMEMEXCalendar.cCalFldNormal, VALMEMEXCalendar.GetColor(1, sat.Day + 2, 3));
			Assert.Equal(new[] { "English", "German" }, Ui.Get<ComboBox>(cal, "cmbLanguage").Items.Cast<string>());
			Assert.Equal(new[] { "<empty>", "Germany", "United Kingdom" }, Ui.Get<ComboBox>(cal, "comboFix").Items.Cast<string>());
			string school = Path.Combine(Ui.AppDir, "Holiday", "school-" + year + ".txt");
			// The kid list holds one fixed entry plus one for each line without a comma in that
			// year's school holiday file. It holds only that one entry when the file is missing.
			int entries = File.Exists(school) ? File.ReadAllLines(school).Count(l => !l.Contains(",")) : 0;
			Assert.Equal(1 + entries, Ui.Get<ComboBox>(cal, "comboKid1").Items.Count);
			Assert.False(VALMEMEXCalendar.bDataChanged);

			// the window fits a 1280x960 screen and no control covers another
			Assert.True(cal.Width <= 1280 && cal.Height <= 960);
			TabControl tabs = Ui.Get<TabControl>(cal, "tabControl");
			foreach (TabPage page in tabs.TabPages)
			{
				tabs.SelectedTab = page;
				// Overlap is checked only among siblings of one parent, because bounds are
				// relative to the parent.
				foreach (Control parent in new Control[] { cal, page, Ui.Get<Panel>(cal, "panelRight") }.Concat(page.Controls.OfType<GroupBox>()))
				{
					Control[] shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
					foreach (Control a in shown)
						Assert.DoesNotContain(shown, b => b != a && b.Bounds.IntersectsWith(a.Bounds));
				}
			}
		}
	}

	[Fact]
	public void MainAsksForTheLicenceAndARefusalStaysDemo()
	{
		string log = Path.Combine(Ui.AppDir, "Save", "valmemex.log");
		File.Delete(log);
		// Removing the key takes away any stored licence, so Main has to show the licence form;
		// false keeps an absent key from throwing.
		Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\zenroTia\VALMEMEXManager", false);
		bool[] enabled = null;
		Ui.Fresh();
		using (Form anchor = new Form())
		{
			// The steps answer in order: they submit the empty form, confirm the message box, then
			// record the buttons and close the calendar so that Main returns.
			Ui.Answer(anchor,
				Ui.On<License>(f => Ui.Get<Button>(f, "LIC_btnSubmit").PerformClick()),
				Ui.Press("OK"),
				Ui.On<VALMEMEXCalendar>(f =>
				{
					enabled = new[] { "btnSave", "btnReport", "btnScreenshot" }.Select(b => Ui.Get<Button>(f, b).Enabled).ToArray();
					f.Close();
				}));
			Ui.Call(typeof(VALMEMEXCalendar), "Main");
		}
		// GLOB_AppDir is set back to the test directory for the tests that follow.
		VALMEMEXCalendar.GLOB_AppDir = Ui.AppDir;
		Assert.Equal(new[] { false, false, false }, enabled);
		string text = File.ReadAllText(Path.Combine(Application.StartupPath, "Save", "valmemex.log"));
		Assert.Contains("Start ==", text);
		Assert.Contains("Ende ==", text);
	}
}

/*
 * Checks how the calendar is built and marked for each year. Stepping the year rebuilds every day
 * cell and asks whether the activity rules stay. Country holidays fill all four sub-fields.
 * Personal days and birthdays can be hidden and restored, and each of two children's school
 * holidays uses its own sub-field. Easter is checked directly against known dates. Files written
 * into the application folder are deleted again so that later tests do not see them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALMEMEX;
using Xunit;

public class CalendarTests
{
	const int Empty = (int)VALMEMEXCalendar.Fix.eEmpty;

	[Fact]
	public void YearUpAndDownRebuildTheCalendarAndKeepRulesAsAnswered()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2027))
		{
			VALMEMEXCalendar.InpText[0].Text = "Yoga";
			// One entry for no selection plus two school holiday sets exist for 2027; 2028 has no
			// set, so only "<empty>" is left after the switch.
			Assert.Equal(1 + 2, Ui.Get<ComboBox>(cal, "comboKid1").Items.Count);
			// No drops the rules, so row 0's text is empty in 2028.
			Ui.Answer(cal, Ui.Press("No"));
			Ui.Click(cal, "btnUp_Click", cal);
			Assert.Equal(2028, VALMEMEXCalendar.GLOB_iYear);
			Assert.Equal("2028", Ui.Get<Label>(cal, "lblYear").Text);
			// Sub-field 0 shows the weekday letter: the first day of the year is a Saturday in
			// 2028 and a Friday in 2027.
			Assert.Equal("S", VALMEMEXCalendar.GetCap(1, 1, 0));
			// The leap day is Empty and visible in 2028, then eNoexist and hidden after the step
			// back to 2027.
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(2, 29, 3));
			Assert.True(VALMEMEXCalendar.CalFld[2, 29, 3].Visible);
			Assert.Equal("", VALMEMEXCalendar.InpText[0].Text);
			Assert.Equal(new[] { "<empty>" }, Ui.Get<ComboBox>(cal, "comboKid1").Items.Cast<string>());
			Assert.Equal(3, Ui.Get<ComboBox>(cal, "comboFix").Items.Count);

			VALMEMEXCalendar.InpText[0].Text = "Lauf";
			// kept rules keep the first todo list of each activity, the last row's too, and clear the others
			Assert.Equal(2, VALMEMEXCalendar.GLOB_iActivity);
			TodoList.model[2, 0, 0].sCap = "Matte";
			TodoList.model[2, 1, 0].sCap = "alt";
			Ui.Answer(cal, Ui.Press("Yes"));
			Ui.Click(cal, "btnDown_Click", cal);
			Assert.Equal(2027, VALMEMEXCalendar.GLOB_iYear);
			Assert.Equal("F", VALMEMEXCalendar.GetCap(1, 1, 0));
			Assert.Equal((int)VALMEMEXCalendar.Fix.eNoexist, VALMEMEXCalendar.GetFix(2, 29, 3));
			Assert.False(VALMEMEXCalendar.CalFld[2, 29, 3].Visible);
			Assert.Equal("Lauf", VALMEMEXCalendar.InpText[0].Text);
			Assert.Equal("Matte", TodoList.model[2, 0, 0].sCap);
			Assert.Equal("", TodoList.model[2, 1, 0].sCap);
			Assert.Equal(3, Ui.Get<ComboBox>(cal, "comboKid1").Items.Count);
		}
	}

	[Fact]
	public void CountryMarksFixedEasterAndRuleHolidaysAndCheckBoxRemovesThem()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			// Germany brings fixed-date holidays, Easter-based ones and rule-based ones such as
			// the Wednesday Buss- und Bettag and the first Advent Sunday.
			Ui.Get<ComboBox>(cal, "comboFix").SelectedItem = "Germany";
			Assert.Equal("Neujahr", VALMEMEXCalendar.GetCap(1, 1, 3));
			// The cell text is cut to four characters; the tooltip keeps the full name.
			Assert.Equal("Neuj", VALMEMEXCalendar.CalFld[1, 1, 3].Text);
			Assert.Equal("Neujahr", VALMEMEXCalendar.toolTip.GetToolTip(VALMEMEXCalendar.CalFld[1, 1, 3]));
			Assert.Equal("Karfreitag", VALMEMEXCalendar.GetCap(4, 3, 3));
			Assert.Equal("Pfingstmontag", VALMEMEXCalendar.GetCap(5, 25, 3));
			Assert.Equal("Buss- und Bettag", VALMEMEXCalendar.GetCap(11, 18, 3));
			Assert.Equal("1. Advent", VALMEMEXCalendar.GetCap(11, 29, 3));
			for (int sub = 0; sub < 4; sub++)
			{
				// A holiday writes fix 2 and colorFix into all four sub-fields.
				Assert.Equal(2, VALMEMEXCalendar.GetFix(12, 25, sub));
				Assert.Equal(VALMEMEXCalendar.colorFix, VALMEMEXCalendar.GetColor(12, 25, sub));
			}
			Ui.Get<ComboBox>(cal, "comboFix").SelectedItem = "United Kingdom";
			// Changing the country removes the earlier country's holidays before marking the new
			// ones, so the day that only Germany keeps is empty.
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(11, 18, 3));
			Assert.Equal("Spring Bank Holiday", VALMEMEXCalendar.GetCap(5, 25, 3));
			Assert.Equal("Summer Bank Holiday", VALMEMEXCalendar.GetCap(8, 31, 3));

			CheckBox chkFix = Ui.Get<CheckBox>(cal, "chkFix");
			// Unchecking clears the fix and the caption in every sub-field; checking again brings
			// them back.
			chkFix.Checked = false;
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(12, 26, 3));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(12, 26, 0));
			Assert.Equal("", VALMEMEXCalendar.GetCap(12, 26, 3));
			chkFix.Checked = true;
			Assert.Equal("Boxing Day", VALMEMEXCalendar.GetCap(12, 26, 3));
		}
	}

	[Theory]
	[InlineData(2024, 3, 31)]
	[InlineData(2025, 4, 20)]
	[InlineData(2038, 4, 25)]
	[InlineData(1981, 4, 19)]
	[InlineData(1954, 4, 18)]
	[InlineData(2285, 3, 22)]
	public void EasterSundayMatchesPublishedDates(int year, int month, int day)
	{
		// The cases cover results in March and in April, and years from 1954 to 2285.
		Assert.Equal(new DateTime(year, month, day), Ui.Call(new Holidays(), "EasterSunday", year));
	}

	[Fact]
	public void PersonalHolidaysAndBirthdaysAreSetBackedUpAndRestored()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			Ui.Get<TextBox>(cal, "txtPers").Text = "Urlaub";
			// After entering the personal text box, a day click writes a personal day, fix 3;
			// after entering the birthday box, it writes a birthday, fix 4, in all sub-fields.
			Ui.Click(cal, "txtPers_Enter", cal);
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[7, 20, 1], MouseButtons.Left);
			Ui.Get<TextBox>(cal, "txtBirth").Text = "Anna";
			Ui.Click(cal, "txtBirth_Enter", cal);
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[8, 3, 3], MouseButtons.Left);
			for (int sub = 0; sub < 4; sub++)
			{
				Assert.Equal(3, VALMEMEXCalendar.GetFix(7, 20, sub));
				Assert.Equal(4, VALMEMEXCalendar.GetFix(8, 3, sub));
			}
			Assert.Equal("Urlaub", VALMEMEXCalendar.GetCap(7, 20, 3));
			Assert.Equal("Anna", VALMEMEXCalendar.GetCap(8, 3, 3));

			CheckBox chkPers = Ui.Get<CheckBox>(cal, "chkPers");
			chkPers.Checked = false;
			// Setting Checked does not raise Click, so the handler is called as well. Turning
			// personal days off clears them and disables their text box, but birthdays stay.
			Ui.Click(cal, "chkPers_Click", chkPers);
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(7, 20, 3));
			Assert.Equal("", VALMEMEXCalendar.GetCap(7, 20, 3));
			Assert.False(Ui.Get<TextBox>(cal, "txtPers").Enabled);
			Assert.Equal(4, VALMEMEXCalendar.GetFix(8, 3, 3));
			// a day taken while the box is off keeps its new entry
			Ui.Click(cal, "txtBirth_Enter", cal);
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[7, 20, 3], MouseButtons.Left);
			chkPers.Checked = true;
			Ui.Click(cal, "chkPers_Click", chkPers);
			Assert.Equal(4, VALMEMEXCalendar.GetFix(7, 20, 3));
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[7, 21, 3], MouseButtons.Left);

			CheckBox chkBirth = Ui.Get<CheckBox>(cal, "chkBirth");
			chkBirth.Checked = false;
			Ui.Click(cal, "chkBirth_Click", chkBirth);
			// Turning birthdays off clears them; turning them on again restores fix 4 and the
			// stored caption.
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(8, 3, 3));
			chkBirth.Checked = true;
			Ui.Click(cal, "chkBirth_Click", chkBirth);
			Assert.Equal(4, VALMEMEXCalendar.GetFix(8, 3, 0));
			Assert.Equal("Anna", VALMEMEXCalendar.GetCap(8, 3, 3));
		}
	}

	[Fact]
	public void SchoolHolidaysOfTwoChildrenUseTheirOwnSubFields()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			Ui.Get<ComboBox>(cal, "comboKid1").SelectedItem = "Berlin";
			Ui.Get<ComboBox>(cal, "comboKid2").SelectedItem = "Bayern";
			// Child 1 writes fix 5 into sub-field 0 and child 2 writes fix 6 into sub-field 1,
			// leaving sub-field 3 untouched; a day in both sets holds both.
			Assert.Equal(5, VALMEMEXCalendar.GetFix(7, 9, 0));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(7, 9, 1));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(7, 9, 3));
			Assert.Equal(6, VALMEMEXCalendar.GetFix(9, 14, 1));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(9, 14, 0));
			Assert.Equal(5, VALMEMEXCalendar.GetFix(4, 1, 0));
			Assert.Equal(6, VALMEMEXCalendar.GetFix(4, 1, 1));
			Assert.Equal(Color.FromArgb(153, 204, 0), VALMEMEXCalendar.GetColor(4, 1, 0));

			CheckBox chkKid1 = Ui.Get<CheckBox>(cal, "chkKid1");
			// Unchecking child 1 clears only sub-field 0.
			chkKid1.Checked = false;
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(4, 1, 0));
			Assert.Equal(6, VALMEMEXCalendar.GetFix(4, 1, 1));
			chkKid1.Checked = true;
			Assert.Equal(5, VALMEMEXCalendar.GetFix(4, 1, 0));
			// Choosing another set for child 1 replaces its old days.
			Ui.Get<ComboBox>(cal, "comboKid1").SelectedItem = "Bayern";
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(7, 9, 0));
			Assert.Equal(5, VALMEMEXCalendar.GetFix(9, 14, 0));
		}

		// a date line that is no number shows the format error and the reading goes on
		string file = Path.Combine(Ui.AppDir, "Holiday", "school-2031.txt");
		// The first line is the set's name, which is then selectable in the combo boxes.
		File.WriteAllText(file, "Test\n1,x\n5,1\n");
		try
		{
			using (VALMEMEXCalendar cal = Ui.Start(2031))
			{
				// Each selection reads the file again and runs into the bad line, so one OK answer
				// is set up before each selection.
				Ui.Answer(cal, Ui.Press("OK"));
				Ui.Get<ComboBox>(cal, "comboKid1").SelectedItem = "Test";
				Ui.Answer(cal, Ui.Press("OK"));
				Ui.Get<ComboBox>(cal, "comboKid2").SelectedItem = "Test";
				// The valid line still marks its day for both children.
				Assert.Equal(5, VALMEMEXCalendar.GetFix(1, 5, 0));
				Assert.Equal(6, VALMEMEXCalendar.GetFix(1, 5, 1));
				// the file is closed again
				using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
			}
		}
		finally
		{
			// Deleting the file in finally keeps the 2031 set out of other tests, even when an
			// assertion fails.
			File.Delete(file);
		}
	}
}

/*
 * Checks how activity rows become calendar days. Each row's rule of weekdays, start week, week
 * cycle and amount is distributed by its Go button and read back through the calendar's static
 * per-day accessors. Row n writes fix 7 + n, so row 0 gives 7 and row 4 gives 11, and sub-field 3
 * carries the caption. Rule and Go are reused by FileTests to build plans. Each test opens its
 * window for 2026 in a using block, because the state it asserts on is static and shared with the
 * tests that follow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALMEMEX;
using Xunit;

public class ActivityTests
{
	/// <summary>
	/// Fix of a day with no entry; taken from the enum rather than written as a literal.
	/// </summary>
	const int Empty = (int)VALMEMEXCalendar.Fix.eEmpty;

	/// <summary>
	/// Weekday indexes run from 1 for Monday to 7 for Sunday, so the days 1 and 3 used below are
	/// Monday and Wednesday. The first index given becomes the row's first day.
	/// </summary>
	internal static void Rule(VALMEMEXCalendar cal, int row, string text, string week, string cycle, string amount, params int[] weekdays)
	{
		VALMEMEXCalendar.InpText[row].Text = text;
		Ui.Get<TextBox[]>(cal, "InpWeek")[row].Text = week;
		Ui.Get<TextBox[]>(cal, "InpCycl")[row].Text = cycle;
		Ui.Get<TextBox[]>(cal, "InpSum")[row].Text = amount;
		foreach (int day in weekdays)
			Ui.Mouse(cal, "Chk_Click", Ui.Get<Label[,]>(cal, "ChkLbl")[row, day], MouseButtons.Left);
	}

	internal static void Go(VALMEMEXCalendar cal, int row)
	{
		Ui.Click(cal, "GoButton_Click", Ui.Get<Button[]>(cal, "GoBtn")[row]);
	}

	[Fact]
	public void GoPlacesFramesByWeekdaysWeekCycleAndAmount()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			// Start week 10, cycle 2 and amount 3 give the weeks 10, 12 and 14, each on Monday and
			// Wednesday, so six days in all.
			Rule(cal, 0, "Yoga", "10", "2", "3", 1, 3);
			Go(cal, 0);
			// Monday and Wednesday of the weeks 10, 12 and 14
			foreach (DateTime day in new[] { new DateTime(2026, 3, 2), new DateTime(2026, 3, 4), new DateTime(2026, 3, 16), new DateTime(2026, 3, 18), new DateTime(2026, 3, 30), new DateTime(2026, 4, 1) })
			{
				Assert.Equal(7, VALMEMEXCalendar.GetFix(day.Month, day.Day, 3));
				// The fix fills all four sub-fields, not only sub-field 3, which holds the
				// caption.
				Assert.Equal(7, VALMEMEXCalendar.GetFix(day.Month, day.Day, 0));
				Assert.Equal("Yoga", VALMEMEXCalendar.GetCap(day.Month, day.Day, 3));
				Assert.Equal(day.DayOfWeek == DayOfWeek.Monday, VALMEMEXCalendar.GetTodo(day.Month, day.Day, 3));
			}
			// The Monday of the off-cycle week 11 and the Monday of week 16, which comes after the
			// amount of 3 is used up, stay empty.
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(3, 9, 3));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(4, 13, 3));
			Assert.Equal(Color.FromArgb(255, 204, 153), VALMEMEXCalendar.GetColor(3, 2, 3));
			Assert.Equal("distribution ok!", Ui.Status(cal));

			// a second Go asks first; No keeps the dates, Yes distributes anew
			Ui.Get<TextBox[]>(cal, "InpWeek")[0].Text = "20";
			// The answer is set up before Go because Go asks its question while it runs.
			Ui.Answer(cal, Ui.Press("No"));
			Go(cal, 0);
			Assert.Equal(7, VALMEMEXCalendar.GetFix(3, 2, 3));
			Ui.Answer(cal, Ui.Press("Yes"));
			Go(cal, 0);
			// Yes removes the week-10 days before placing weeks 20, 22 and 24, so the old Monday
			// is empty and the Monday of week 20 holds fix 7.
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(3, 2, 3));
			Assert.Equal(7, VALMEMEXCalendar.GetFix(5, 11, 3));
		}
	}

	[Fact]
	public void GoSkipsFramesOnHolidaysAndReportsDatesLeftOver()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			Ui.Get<ComboBox>(cal, "comboFix").SelectedItem = "Germany";
			// week 15 starts on Easter Monday, so the frames move to the weeks 16 and 17
			Rule(cal, 1, "Kurs", "15", "1", "2", 1);
			// Row 1 writes fix 8; weeks 16 and 17 use up the amount of 2, so the Monday of week 18
			// stays empty.
			Go(cal, 1);
			Assert.Equal("Ostermontag", VALMEMEXCalendar.GetCap(4, 6, 3));
			Assert.Equal(8, VALMEMEXCalendar.GetFix(4, 13, 3));
			Assert.Equal(8, VALMEMEXCalendar.GetFix(4, 20, 3));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(4, 27, 3));
			Assert.Equal("distribution ok!", Ui.Status(cal));

			Rule(cal, 2, "Spaet", "50", "2", "5", 1);
			// Weeks 50 and 52 fit, but the next cycle week lies past the end of the year. Three of
			// the five dates are left, and row 2's fix 9 sits on two Mondays only.
			Go(cal, 2);
			Assert.Equal(9, VALMEMEXCalendar.GetFix(12, 7, 3));
			Assert.Equal(9, VALMEMEXCalendar.GetFix(12, 21, 3));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(12, 28, 3));
			Assert.Equal("not all dates distributed!", Ui.Status(cal));

			// empty fields fall back to week 1, cycle 0 and amount 0, which places nothing
			Rule(cal, 0, "Leer", "", "", "", 2);
			// Go writes the fallback values back into the three boxes, which the next assertion
			// reads.
			Go(cal, 0);
			Assert.Equal(new[] { "1", "0", "0" }, new[] { Ui.Get<TextBox[]>(cal, "InpWeek")[0].Text, Ui.Get<TextBox[]>(cal, "InpCycl")[0].Text, Ui.Get<TextBox[]>(cal, "InpSum")[0].Text });
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(1, 6, 3));
		}
	}

	[Fact]
	public void WeekdayBoxesKeepOneFirstDay()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			// LightCoral marks the first day, SteelBlue the other chosen days and White a day that
			// is not chosen.
			Label[,] box = Ui.Get<Label[,]>(cal, "ChkLbl");
			Ui.Mouse(cal, "Chk_Click", box[0, 2], MouseButtons.Left);
			Ui.Mouse(cal, "Chk_Click", box[0, 4], MouseButtons.Left);
			Assert.Equal(Color.LightCoral, box[0, 2].BackColor);
			Assert.Equal(Color.SteelBlue, box[0, 4].BackColor);
			// removing the first day promotes the next selected one
			Ui.Mouse(cal, "Chk_Click", box[0, 2], MouseButtons.Left);
			Assert.Equal(Color.White, box[0, 2].BackColor);
			Assert.Equal(Color.LightCoral, box[0, 4].BackColor);
			// a right click makes its day the first one
			Ui.Mouse(cal, "Chk_Click", box[0, 1], MouseButtons.Right);
			Assert.Equal(Color.LightCoral, box[0, 1].BackColor);
			Assert.Equal(Color.SteelBlue, box[0, 4].BackColor);
			// After the right click, day 4 is an ordinary chosen day, so a left click unchooses it
			// and it turns White.
			Ui.Mouse(cal, "Chk_Click", box[0, 4], MouseButtons.Left);
			Assert.Equal(Color.White, box[0, 4].BackColor);
		}
	}

	[Fact]
	public void FewerActivityRowsRemoveTheirDates()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			ComboBox rows = Ui.Get<ComboBox>(cal, "cboActivity");
			// GLOB_iActivity holds the highest row index, so index 4 means the rows 0 to 4.
			rows.SelectedIndex = 4;
			Assert.Equal(4, VALMEMEXCalendar.GLOB_iActivity);
			Rule(cal, 4, "Fuenf", "2", "1", "1", 5);
			Go(cal, 4);
			Assert.Equal(11, VALMEMEXCalendar.GetFix(1, 9, 3));
			// Cutting back to index 1 disposes row 4's controls and clears its days, here fix 11
			// on the Friday of week 2, while row 1 stays.
			rows.SelectedIndex = 1;
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(1, 9, 3));
			Assert.True(VALMEMEXCalendar.InpText[4].IsDisposed);
			Assert.False(VALMEMEXCalendar.InpText[1].IsDisposed);
		}
	}

	[Fact]
	public void DayMenusSetNormalAndTodoDaysAndDeleteClearsDrawnTodos()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			VALMEMEXCalendar.InpText[0].Text = "Zahnarzt";
			// Entering row 0's text box makes its text the caption of the days set from the day
			// menu.
			Ui.Click(cal, "InpText_Enter", VALMEMEXCalendar.InpText[0]);
			Ui.Answer(cal, Ui.Menu(VALMEMEXCalendar.CalFld[5, 5, 3], "normal"));
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[5, 5, 3], MouseButtons.Left);
			Ui.Answer(cal, Ui.Menu(VALMEMEXCalendar.CalFld[5, 6, 1], "todo"));
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[5, 6, 1], MouseButtons.Left);
			for (int sub = 0; sub < 4; sub++)
			{
				Assert.Equal(7, VALMEMEXCalendar.GetFix(5, 5, sub));
				Assert.False(VALMEMEXCalendar.GetTodo(5, 5, sub));
				Assert.True(VALMEMEXCalendar.GetTodo(5, 6, sub));
			}
			Assert.Equal("Zahnarzt", VALMEMEXCalendar.GetCap(5, 6, 3));

			// a todo drawn two days after the todo day goes with it
			VALMEMEXCalendar.DayListBack[0].Add(new DateTime(2026, 5, 6));
			TodoList.model[0, 0, 0].bVisible = true;
			TodoList.model[0, 0, 0].iMov = 2;
			TodoList.model[0, 0, 0].sCap = "prep";
			VALMEMEXCalendar.SetCap(5, 8, 3, "prep", "");
			VALMEMEXCalendar.SetFix(5, 8, 3, 7);
			Ui.Answer(cal, Ui.Menu(VALMEMEXCalendar.CalFld[5, 6, 0], "delete"));
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[5, 6, 0], MouseButtons.Right);
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(5, 6, 3));
			Assert.False(VALMEMEXCalendar.GetTodo(5, 6, 3));
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(5, 8, 3));
			Assert.Equal("", VALMEMEXCalendar.GetCap(5, 8, 3));
			Assert.False(TodoList.model[0, 0, 0].bVisible);
			Assert.Equal("", TodoList.model[0, 0, 0].sCap);
			Assert.Equal(7, VALMEMEXCalendar.GetFix(5, 5, 3));
		}
	}
}

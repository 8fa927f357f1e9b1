using System;
using System.Linq;
using System.Windows.Forms;
using VALMEMEX;
using Xunit;

public class TodoTests
{
	/// <summary>
	/// Value that GetFix returns for a field holding nothing.
	/// </summary>
	const int Empty = (int)VALMEMEXCalendar.Fix.eEmpty;

	// Mondays of the weeks 10, 11 and 12 of 2026 become todo days of activity 0
	static VALMEMEXCalendar WithTodoDays()
	{
		VALMEMEXCalendar cal = Ui.Start(2026);
		ActivityTests.Rule(cal, 0, "Yoga", "10", "1", "3", 1);
		ActivityTests.Go(cal, 0);
		return cal;
	}

	// the todo list as the Todo button fills it, without showing it
	static TodoList Open(VALMEMEXCalendar cal, int activity)
	{
		TodoList todo = Ui.Get<TodoList>(cal, "todo");
		VALMEMEXCalendar.FillArrayListTodo();
		todo.ReadTodoList(activity);
		return todo;
	}

	static TodoList.Todo Row(TodoList todo, int day, int row)
	{
		// The dialog's private grid of row controls: the first index is the date tab and the
		// second the row.
		return Ui.Get<TodoList.Todo[,]>(todo, "todo")[day, row];
	}

	static void Shift(TodoList todo, int day, int row, int shift)
	{
		TextBox box = Row(todo, day, row).InpMov;
		box.Text = shift.ToString();
		// The shift is taken over when Enter reaches the KeyPress handler, as it does when a user
		// types it.
		Ui.Call(todo, "InpMov_KeyPress", box, new KeyPressEventArgs('\r'));
	}

	static void Draw(TodoList todo, int day, int row, bool on)
	{
		CheckBox box = Row(todo, day, row).ChkVis;
		box.Checked = on;
		// The box is set first, then its click handler is called the way a real click on the box
		// would call it.
		Ui.Click(todo, "Visible_Click", box);
	}

	[Fact]
	public void TodoButtonEditsTheListAndOkKeepsIt()
	{
		using (VALMEMEXCalendar cal = WithTodoDays())
		{
			Ui.Answer(cal, Ui.On<TodoList>(f =>
			{
				Assert.Equal(3, Ui.Get<TabControl>(f, "tabCtrl").TabCount);
				Row(f, 0, 0).InpCap.Text = "Matte";
				// A shift of -1 moves the first date, Monday 2 March, to Sunday 1 March, where the
				// drawn caption shows below.
				Shift(f, 0, 0, -1);
				Draw(f, 0, 0, true);
				Ui.Get<Button>(f, "btnOk").PerformClick();
			}));
			Ui.Click(cal, "TodoButton_Click", Ui.Get<Button[]>(cal, "TodoBtn")[0]);
			Assert.Equal("Matte", TodoList.model[0, 0, 0].sCap);
			Assert.Equal(-1, TodoList.model[0, 0, 0].iMov);
			Assert.True(TodoList.model[0, 0, 0].bVisible);
			Assert.Equal(3, VALMEMEXCalendar.DayListBack[0].Count);
			Assert.Equal(7, VALMEMEXCalendar.GetFix(3, 1, 3));
			Assert.Equal("Matte", VALMEMEXCalendar.GetCap(3, 1, 3));

			Ui.Click(cal, "TodoButton_Click", Ui.Get<Button[]>(cal, "TodoBtn")[1]);
			Assert.Equal("no dates for todo list!", Ui.Status(cal));
		}
	}

	[Fact]
	public void ShiftWeekdayAndDrawFollowTheDate()
	{
		using (VALMEMEXCalendar cal = WithTodoDays())
		{
			TodoList todo = Open(cal, 0);
			Shift(todo, 0, 0, 3);
			// A shift of 3 from Monday 2 March gives Thursday 5 March, and the date label shows
			// its day and month.
			Assert.Equal(new DateTime(2026, 3, 5).ToString("dd/MM/"), Row(todo, 0, 0).ShowDate.Text);
			Label[,,] week = Ui.Get<Label[,,]>(todo, "ChkLbl");
			// Index 4 of the week strip lights up for Thursday, which puts Sunday at index 0.
			Assert.Equal(System.Drawing.Color.LightCoral, week[0, 0, 4].BackColor);
			// a click on Tuesday moves the shift by the distance to Thursday
			Ui.Mouse(todo, "Chk_Click", week[0, 0, 2], MouseButtons.Left);
			Assert.Equal("1", Row(todo, 0, 0).InpMov.Text);

			Row(todo, 0, 0).InpCap.Text = "Einkauf";
			Draw(todo, 0, 0, true);
			Assert.Equal("Einkauf", VALMEMEXCalendar.GetCap(3, 3, 3));
			// a drawn todo moves with its shift, and is taken off where the field is taken
			Shift(todo, 0, 0, 2);
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(3, 3, 3));
			Assert.Equal(7, VALMEMEXCalendar.GetFix(3, 4, 3));
			Shift(todo, 0, 0, 7);
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(3, 4, 3));
			Assert.Equal("Yoga", VALMEMEXCalendar.GetCap(3, 9, 3));
			Assert.False(Row(todo, 0, 0).ChkVis.Checked);
			Assert.False(Row(todo, 0, 0).ChkVis.Enabled);
		}
	}

	[Fact]
	public void CopyInsideOverAllAndFromAnotherActivity()
	{
		using (VALMEMEXCalendar cal = WithTodoDays())
		{
			// The name is long enough that the From dialog has to shorten it.
			string name = "Lauf am Landwehrkanal bis zur Oberbaumbrücke";
			// every Thursday of the year and one day menu: 54 todo dates, one more than a list holds
			ActivityTests.Rule(cal, 1, name, "1", "1", "53", 4);
			ActivityTests.Go(cal, 1);
			Ui.Click(cal, "InpText_Enter", VALMEMEXCalendar.InpText[1]);
			Ui.Answer(cal, Ui.Menu(VALMEMEXCalendar.CalFld[3, 3, 3], "todo"));
			Ui.Mouse(cal, "OnMouseDownPanel", VALMEMEXCalendar.CalFld[3, 3, 3], MouseButtons.Left);
			TodoList todo = Open(cal, 0);
			Row(todo, 0, 0).InpCap.Text = "A";
			Shift(todo, 0, 0, 1);
			Row(todo, 0, 1).InpCap.Text = "B";
			Shift(todo, 0, 1, 2);

			// Copies the rows of date tab 0, with caption and shift, onto every date of the same
			// activity.
			Ui.Click(todo, "btnOne_Click", todo);
			Assert.Equal("B", Row(todo, 2, 1).InpCap.Text);
			Assert.Equal("2", Row(todo, 2, 1).InpMov.Text);
			Assert.Equal("todo's shared to this activity!", Ui.Status(todo));

			// Copies to every activity as well; activity 1 holds rows only for its first 53 dates,
			// and index 52 is the last of them.
			Ui.Click(todo, "btnAll_Click", todo);
			Assert.Equal("A", TodoList.model[1, 0, 0].sCap);
			Assert.Equal(2, TodoList.model[1, 0, 1].iMov);
			Assert.Equal("A", TodoList.model[0, 2, 0].sCap);
			Assert.Equal("A", TodoList.model[1, 52, 0].sCap);
			Assert.Equal(53, VALMEMEXCalendar.DayListBack[1].Count);

			// The change is made in the model directly, so the copy below can only come from
			// activity 1.
			TodoList.model[1, 0, 0].sCap = "von Lauf";
			Ui.Answer(cal, Ui.On<TodoListFrom>(f =>
			{
				// The current activity cannot be its own source, so its button is hidden.
				Assert.False(Ui.Get<Button[]>(f, "btnAct")[0].Visible);
				// "Yoga" fits whole, while the long name is cut to fit the column.
				Ui.NamesFit(f, "lblText", "Yoga", 1, name);
				Ui.Click(f, "ActButton_Click", Ui.Get<Button[]>(f, "btnAct")[1]);
			}));
			Ui.Click(todo, "btnFrom_Click", todo);
			Assert.Equal("von Lauf", Row(todo, 0, 0).InpCap.Text);
			Assert.Equal("todo's shared from selected activity!", Ui.Status(todo));

			Ui.Answer(cal, Ui.On<TodoListFrom>(f => Ui.Call(f, "ProcessDialogKey", Keys.Escape)));
			Ui.Click(todo, "btnFrom_Click", todo);
			Assert.Equal("ESC pressed. nothing changed!", Ui.Status(todo));
		}
	}

	[Fact]
	public void SortPutsEmptyShiftsLastAndResetClearsTheDay()
	{
		using (VALMEMEXCalendar cal = WithTodoDays())
		{
			// opened a second time, the list reuses its header, and a click sorts once
			Open(cal, 0);
			TodoList todo = Open(cal, 0);
			string[] caps = { "a", "b", "c", "d" };
			// A shift of 0 counts as empty, so the first sort orders -2, 3, 5 and puts b last.
			int[] shifts = { 5, 0, -2, 3 };
			for (int i = 0; i < 4; i++)
			{
				Row(todo, 0, i).InpCap.Text = caps[i];
				Shift(todo, 0, i, shifts[i]);
			}
			Label header = Ui.Get<Label[]>(todo, "Label3")[0];
			Ui.Call(header, "OnClick", EventArgs.Empty);
			Assert.Equal(new[] { "c", "d", "a", "b" }, Enumerable.Range(0, 4).Select(i => Row(todo, 0, i).InpCap.Text));
			Assert.Equal(new[] { "-2", "3", "5", "0" }, Enumerable.Range(0, 4).Select(i => Row(todo, 0, i).InpMov.Text));
			// A second click gives a different order: a, d and c by falling shift, then two empty
			// rows, then b in row 5.
			Ui.Call(header, "OnClick", EventArgs.Empty);
			Assert.Equal(new[] { "a", "d", "c", "", "", "b" }, Enumerable.Range(0, 6).Select(i => Row(todo, 0, i).InpCap.Text));

			Row(todo, 1, 0).InpCap.Text = "x";
			// Reset clears only the current tab, date 0, so row 0 of tab 1 keeps "x".
			Ui.Click(todo, "btnReset_Click", todo);
			Assert.Equal("", Row(todo, 0, 0).InpCap.Text);
			Assert.Equal("0", Row(todo, 0, 0).InpMov.Text);
			Assert.Equal("x", Row(todo, 1, 0).InpCap.Text);
		}
	}

	[Fact]
	public void EscapeRestoresTheListAndTheCalendar()
	{
		using (VALMEMEXCalendar cal = WithTodoDays())
		{
			// Values set before the dialog opens are the state that Escape has to return to.
			TodoList.model[0, 0, 0].sCap = "alt";
			VALMEMEXCalendar.DayListBack[0].Add(new DateTime(2026, 3, 2));
			Ui.Answer(cal, Ui.On<TodoList>(f =>
			{
				Assert.Equal("alt", Row(f, 0, 0).InpCap.Text);
				Row(f, 0, 0).InpCap.Text = "neu";
				Shift(f, 0, 0, 1);
				Draw(f, 0, 0, true);
				// Drawing reaches the calendar at once, before OK or Escape.
				Assert.Equal("neu", VALMEMEXCalendar.GetCap(3, 3, 3));
				Ui.Call(f, "ProcessDialogKey", Keys.Escape);
			}));
			Ui.Click(cal, "TodoButton_Click", Ui.Get<Button[]>(cal, "TodoBtn")[0]);
			// After Escape the model again holds "alt", undrawn, and 3 March is empty.
			Assert.Equal("alt", TodoList.model[0, 0, 0].sCap);
			Assert.False(TodoList.model[0, 0, 0].bVisible);
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(3, 3, 3));
			Assert.Equal("", VALMEMEXCalendar.GetCap(3, 3, 3));

			// a todo saved drawn, then moved: Escape draws it back where it was saved
			Ui.Answer(cal, Ui.On<TodoList>(f =>
			{
				Shift(f, 0, 0, 1);
				Draw(f, 0, 0, true);
				Ui.Get<Button>(f, "btnOk").PerformClick();
			}));
			Ui.Click(cal, "TodoButton_Click", Ui.Get<Button[]>(cal, "TodoBtn")[0]);
			Ui.Answer(cal, Ui.On<TodoList>(f =>
			{
				// A shift of 2 moves the drawing to 4 March while the dialog is still open.
				Shift(f, 0, 0, 2);
				Assert.Equal(7, VALMEMEXCalendar.GetFix(3, 4, 3));
				Ui.Call(f, "ProcessDialogKey", Keys.Escape);
			}));
			Ui.Click(cal, "TodoButton_Click", Ui.Get<Button[]>(cal, "TodoBtn")[0]);
			Assert.Equal(Empty, VALMEMEXCalendar.GetFix(3, 4, 3));
			Assert.Equal(7, VALMEMEXCalendar.GetFix(3, 3, 3));
			Assert.Equal("alt", VALMEMEXCalendar.GetCap(3, 3, 3));
			TodoList todo = Ui.Get<TodoList>(cal, "todo");
			Assert.Equal("1", Row(todo, 0, 0).InpMov.Text);
			Assert.True(Row(todo, 0, 0).ChkVis.Checked);
		}
	}
}

using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using VALMEMEX;
using Xunit;

public class LanguageTests
{
	static void Choose(VALMEMEXCalendar cal, string language)
	{
		ComboBox box = Ui.Get<ComboBox>(cal, "cmbLanguage");
		box.SelectedItem = language;
		// SelectionChangeCommitted is raised only by changes the user makes, so the handler is
		// called directly.
		Ui.Click(cal, "cmbLanguage_SelectionChangeCommitted", box);
	}

	[Fact]
	public void GermanChangesAllTextsAndIsKeptForTheNextStart()
	{
		try
		{
			using (VALMEMEXCalendar cal = Ui.Start(2026))
			{
				Assert.Equal("Holidays", Ui.Get<TabPage>(cal, "tabFix").Text);
				Choose(cal, "German");
				Assert.Equal("Feiertage", Ui.Get<TabPage>(cal, "tabFix").Text);
				Assert.Equal("März", Ui.Get<Label[]>(cal, "lblHeader")[3].Text);
				Assert.Equal("speichern", Ui.Get<Button>(cal, "btnSave").Text);
				Assert.Equal("Mondphasen", Ui.Get<Label>(cal, "lblMoon").Text);
				using (Report report = new Report())
					Assert.Equal("Bericht", report.Text);
				using (TodoListFrom from = new TodoListFrom())
					Assert.Equal("Aktivität wählen", from.Text);
				TodoList todo = Ui.Get<TodoList>(cal, "todo");
				todo.ReadTodoList(0);
				Assert.Equal("Aufgabenliste", todo.Text);
				// the language file is not held open, so it can be edited
				using (new FileStream(Path.Combine(Ui.AppDir, "Language", "German.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
				Assert.Equal("German", Registry.CurrentUser.OpenSubKey(@"SOFTWARE\zenroTia\VALMEMEXManager").GetValue("Language"));
			}
			using (VALMEMEXCalendar cal = Ui.Start())
			{
				Assert.Equal("German", Ui.Get<ComboBox>(cal, "cmbLanguage").SelectedItem);
				Assert.Equal("Feiertage", Ui.Get<TabPage>(cal, "tabFix").Text);
			}
		}
		finally
		{
			using (VALMEMEXCalendar cal = Ui.Start())
				Choose(cal, "English");
		}
	}
}

/*
 * Covers the info box, the messages of buttons whose file is missing, the timer that resets the
 * status colour and the licence check against a registry key. The licence test writes the key,
 * runs AskForLicense through the helper Ask, which fills in and submits the form inside a modal
 * loop, and deletes the key again at the end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using VALMEMEX;
using Xunit;

public class SystemTests
{
	/// <summary>
	/// Registry key under the current user that holds the name, mail and code values.
	/// </summary>
	const string Key = @"SOFTWARE\zenroTia\VALMEMEXManager";

	[Fact]
	public void InfoShowsTheAssemblyVersion()
	{
		using (Info info = new Info())
		{
			info.Show();
			Assert.Equal("Version: 2.0 build 0", Ui.Get<Label>(info, "lblVersion").Text);
		}
	}

	[Fact]
	public void ButtonsThatOpenAFileSayWhenItIsMissing()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2030))
		{
			Ui.Click(cal, "btnManual_Click", cal);
			Assert.Equal("Manual not found!", Ui.Status(cal));
			// 2030 has no school file, so the status names the file that is missing.
			Ui.Click(cal, "btnSchool_Click", cal);
			Assert.Equal("\\school-2030.txt not found!", Ui.Status(cal));
			// Creating the folder and then deleting it makes sure it is absent, whatever an
			// earlier run left behind.
			Directory.CreateDirectory(Path.Combine(Ui.AppDir, "Report"));
			Directory.Delete(Path.Combine(Ui.AppDir, "Report"), true);
			Ui.Click(cal, "btnViewReport_Click", cal);
			Assert.Equal("Reports not found!", Ui.Status(cal));
			// A language name with no matching entry leaves the language button nothing to list.
			VALMEMEXCalendar.GLOB_sLanguage = "Klingon";
			Ui.Click(cal, "btnLanguage_Click", cal);
			Assert.Equal("no languages found!", Ui.Status(cal));
			VALMEMEXCalendar.GLOB_AppDir = Path.GetTempPath().TrimEnd('/');
			Ui.Click(cal, "btnHoliday_Click", cal);
			Assert.Equal("\\fix-holiday.txt not found!", Ui.Status(cal));
		}
		// Fresh puts the test directory back into GLOB_AppDir.
		Ui.Fresh();
	}

	static void Wait(int milliseconds)
	{
		// Sleeps in short slices and pumps messages in between, so form timers on this thread can
		// tick; a single Sleep would hold them back.
		DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
		while (DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
	}

	[Fact]
	public void StatusColourGoesBackOnTheWindowsThreadAfterTwoSeconds()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			Label status = Ui.Get<Label>(cal, "lblStatus");
			int thread = Thread.CurrentThread.ManagedThreadId;
			bool other = false;
			// Records whether any colour change comes from a thread other than the test's thread.
			status.BackColorChanged += (s, e) => other |= Thread.CurrentThread.ManagedThreadId != thread;
			Ui.Click(cal, "TodoButton_Click", Ui.Get<Button[]>(cal, "TodoBtn")[0]);
			Assert.Equal(Color.Yellow, status.BackColor);
			Wait(2600);
			Assert.Equal(Color.LightGray, status.BackColor);
			Assert.False(other);
		}
	}

	static bool Ask(string name, string mail, string code)
	{
		using (Form anchor = new Form())
		{
			Ui.Answer(anchor, Ui.On<License>(f =>
			{
				Ui.Get<TextBox>(f, "txtName").Text = name;
				Ui.Get<TextBox>(f, "txtMail").Text = mail;
				for (int i = 0; i < 4; i++)
					Ui.Get<TextBox>(f, "txtPass" + (i + 1)).Text = code.Length >= 4 * i + 4 ? code.Substring(4 * i, 4) : "";
				Ui.Get<Button>(f, "LIC_btnSubmit").PerformClick();
			}), Ui.Press("OK"));
			// AskForLicense runs on a new License; the steps still find its form because they
			// match any visible License.
			return (bool)Ui.Call(new License(), "AskForLicense");
		}
	}

	[Fact]
	public void LicenceRefusesEmptyAndWrongEntriesAndClearsTheStoredCode()
	{
		Registry.CurrentUser.DeleteSubKeyTree(Key, false);
		Assert.False(Ask("", "", ""));
		using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
		{
			key.SetValue("Name", "Anna Muster");
			key.SetValue("Mail", "anna@example.org");
			key.SetValue("Pass", "A1B2C3D4E5F6G7H8");
		}
		// the letters of a code alternate with digits, so this one never fits
		Assert.False(Ask("Anna Muster", "anna@example.org", "ABCDABCDABCDABCD"));
		// After a refused code, the stored code is emptied.
		Assert.Equal("", Registry.CurrentUser.OpenSubKey(Key).GetValue("Pass"));
		Assert.False(Ask("Anna Muster", "cd", "ABCDABCDABCDAB00"));
		// The key is deleted so that later starts find no stored licence.
		Registry.CurrentUser.DeleteSubKeyTree(Key, false);
	}
}

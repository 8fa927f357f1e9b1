/*
 * Drives the moon-phase and colour features of the calendar form through its own handlers and
 * compares the result with Moonphase, with the GIF files beside the tests and with the palette
 * dialog. CalcMoonDates yields a flat list of date and phase index pairs, and the index picks one
 * of the four image names, in the order new, first quarter, full, last quarter. Each test starts
 * the form through Ui.Start and reads its static fields. The colour test puts a static colour back
 * afterwards so that later tests start from the same state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FancyColorDialog;
using Moon;
using VALMEMEX;
using Xunit;

public class ModulTests
{
	[Fact]
	public void MoonBoxShowsThePhaseImagesAndGivesBackTheWeekNumbers()
	{
		using (VALMEMEXCalendar cal = Ui.Start(2026))
		{
			ArrayList dates = new Moonphase().CalcMoonDates(2026);
			string[] files = { "NewMoon", "FirstMoon", "FullMoon", "LastMoon" };
			CheckBox box = Ui.Get<CheckBox>(cal, "chkMoon");
			box.Checked = true;
			// Entries alternate: an even index holds the DateTime and the next one its phase index
			// 0 to 3, so the loop steps by two.
			for (int i = 0; i < dates.Count; i += 2)
			{
				DateTime day = (DateTime)dates[i];
				// Index 2 is the field column that otherwise carries the week number; a phase
				// image replaces its text.
				Label field = VALMEMEXCalendar.CalFld[day.Month, day.Day, 2];
				Assert.Equal("", field.Text);
				using (Bitmap file = new Bitmap(Path.Combine(Ui.AppDir, "Modul", files[(int)dates[i + 1]] + ".gif")))
					Assert.Equal(file.GetPixel(0, 0), ((Bitmap)field.Image).GetPixel(0, 0));
			}
			// 2026-01-07 is a Wednesday without a phase
			Assert.Null(VALMEMEXCalendar.CalFld[1, 7, 2].Image);
			// Without a phase the field shows the week number padded to two characters, here week
			// 2.
			Assert.Equal(" 2", VALMEMEXCalendar.CalFld[1, 7, 2].Text);
			// week numbers stand on Wednesdays, so one under an image comes back below
			Assert.Contains(dates.OfType<DateTime>(), day => day.DayOfWeek == DayOfWeek.Wednesday);
			// a new year shows its own phases only
			Ui.Call(cal, "SetVariable", "year", 2027);
			// The box stays checked across the year change, so the form must redraw: a 2027 field
			// has an image exactly when its day is a 2027 phase date, and no 2026 image may
			// remain. ArrayList.Contains compares the boxed DateTime by value.
			ArrayList next = new Moonphase().CalcMoonDates(2027);
			for (int m = 1; m < 13; m++)
				for (int d = 1; d <= DateTime.DaysInMonth(2027, m); d++)
					Assert.Equal(next.Contains(new DateTime(2027, m, d)), VALMEMEXCalendar.CalFld[m, d, 2].Image != null);
			dates = next;
			// Unchecking removes every image and gives each field back the caption GetCap reports
			// for it, such as the week number on a Wednesday.
			box.Checked = false;
			foreach (DateTime day in dates.OfType<DateTime>())
			{
				Assert.Null(VALMEMEXCalendar.CalFld[day.Month, day.Day, 2].Image);
				Assert.Equal(VALMEMEXCalendar.GetCap(day.Month, day.Day, 2), VALMEMEXCalendar.CalFld[day.Month, day.Day, 2].Text);
			}
		}
	}

	[Fact]
	public void MoonPhasesMatchPublishedDatesOf2024()
	{
		ArrayList list = new Moonphase().CalcMoonDates(2024);
		// Each pair becomes "MM-dd:phase", so "01-11:0" reads as a new moon on 11 January.
		var phases = Enumerable.Range(0, list.Count / 2).Select(i => ((DateTime)list[2 * i]).ToString("MM-dd") + ":" + list[2 * i + 1]).ToArray();
		Assert.Equal(new[] { "01-04:3", "01-11:0", "01-18:1", "01-25:2", "02-02:3", "02-09:0", "02-16:1", "02-24:2", "03-03:3", "03-10:0", "03-17:1", "03-25:2" }, phases.Take(12));
		// full moon 23:49 UTC, last quarter 22:18 UTC, new moon 22:27 UTC
		Assert.Contains("04-23:2", phases);
		Assert.Contains("12-22:3", phases);
		Assert.Equal("12-30:0", phases.Last());
		// The total count shows that no phase of the year is lost or counted twice.
		Assert.Equal(50, phases.Length);
	}

	[Fact]
	public void ColourButtonRecoloursItsKindFromThePalette()
	{
		// colorFix is static, so its old value is restored in finally even when an assertion
		// fails; otherwise later tests would see the new colour.
		Color before = VALMEMEXCalendar.colorFix;
		try
		{
			using (VALMEMEXCalendar cal = Ui.Start(2026))
			{
				// Selecting the German fixed holidays gives the fix colour days to paint, among
				// them 1 January and 26 December, which are checked below.
				Ui.Get<ComboBox>(cal, "comboFix").SelectedItem = "Germany";
				ColorButton button = Ui.Get<ColorButton>(cal, "ColBtnFix");
				// The palette is expected at the button's right edge and 120 pixels above its top,
				// both offset by the tab control and turned into screen coordinates.
				Point at = cal.PointToScreen(new Point(Ui.Get<TabControl>(cal, "tabControl").Left + button.Right, Ui.Get<TabControl>(cal, "tabControl").Top + button.Top - 120));
				Color chosen = Color.Empty;
				// Answer is queued before ColorButton_Click because the click blocks in the
				// dialog's modal loop, and the step runs inside that loop.
				Ui.Answer(cal, Ui.On<ColorPaletteDialog>(p =>
				{
					Assert.Equal(at, p.Location);
					// Swatch 13 in control order is the pure blue that is checked after the click.
					Label swatch = p.Controls.OfType<Label>().ElementAt(13);
					chosen = swatch.BackColor;
					Ui.Click(p, "Swatch_Click", swatch);
				}));
				Ui.Click(cal, "ColorButton_Click", button);
				Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), chosen.ToArgb());
				Assert.Equal(chosen, VALMEMEXCalendar.GetColor(1, 1, 3));
				Assert.Equal(chosen, VALMEMEXCalendar.GetColor(12, 26, 0));
				// A holiday field on the blue gets white text, while 2 January, which is no
				// holiday, keeps the normal colour.
				Assert.Equal(Color.White, VALMEMEXCalendar.CalFld[1, 1, 3].ForeColor);
				Assert.Equal(chosen, button.CenterColor);
				Assert.Equal(VALMEMEXCalendar.cCalFldNormal, VALMEMEXCalendar.GetColor(1, 2, 3));

				// Escape changes nothing
				Ui.Answer(cal, Ui.On<ColorPaletteDialog>(p => Ui.Call(p, "ProcessDialogKey", Keys.Escape)));
				// The Escape case uses the first variable colour button, whose colour keeps its
				// value.
				Ui.Click(cal, "ColorButton_Click", Ui.Get<ColorButton[]>(cal, "ColBtn")[0]);
				Assert.Equal(Color.FromArgb(255, 204, 153), VALMEMEXCalendar.colorVar[0]);
			}
		}
		finally
		{
			VALMEMEXCalendar.colorFix = before;
		}
	}

	[Fact]
	public void PaletteGivesTheSwatchOnClickAndCancelOnEscape()
	{
		// The anchor form only gives Answer a window handle, so the queued steps run on this
		// thread while ShowDialog pumps messages.
		using (Form anchor = new Form())
		using (ColorPaletteDialog palette = new ColorPaletteDialog(40, 60))
		{
			Label[] swatches = palette.Controls.OfType<Label>().ToArray();
			// The constructor arguments become the dialog's location, and the palette holds 40
			// swatch labels, the last of which, at index 39, is white.
			Assert.Equal(40, swatches.Length);
			Ui.Answer(anchor, Ui.On<ColorPaletteDialog>(p => Ui.Click(p, "Swatch_Click", swatches[39])));
			Assert.Equal(DialogResult.OK, palette.ShowDialog());
			Assert.Equal(new Point(40, 60), palette.Location);
			Assert.Equal(Color.White.ToArgb(), palette.Color.ToArgb());
			// The same dialog object is shown a second time, and Escape now ends it with Cancel.
			Ui.Answer(anchor, Ui.On<ColorPaletteDialog>(p => Ui.Call(p, "ProcessDialogKey", Keys.Escape)));
			Assert.Equal(DialogResult.Cancel, palette.ShowDialog());
		}
	}
}

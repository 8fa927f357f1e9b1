using System;
using System.Drawing;
using System.Windows.Forms;

namespace FancyColorDialog
{
	/// <summary>
	/// Borderless palette of 40 swatches that opens at a screen point. A swatch click gives OK and
	/// its colour, Escape gives Cancel.
	/// </summary>
	public class ColorPaletteDialog : Form
	{
		Color color;
		// the zero-size button is the CancelButton, so Esc closes the palette
		Button btnESC = new Button();

		static readonly int[] rgb = {
			0x000000, 0x993300, 0x333300, 0x003300, 0x003366, 0x000080, 0x333399, 0x333333,
			0x800000, 0xFF6600, 0x808000, 0x008000, 0x008080, 0x0000FF, 0x666699, 0x808080,
			0xFF0000, 0xFF9900, 0x99CC00, 0x339966, 0x33CCCC, 0x3366FF, 0x800080, 0x999999,
			0xFF00FF, 0xFFCC00, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x00CCFF, 0x993366, 0xC0C0C0,
			0xFF99CC, 0xFFCC99, 0xFFFF99, 0xCCFFCC, 0xCCFFFF, 0x99CCFF, 0xCC99FF, 0xFFFFFF };

		public ColorPaletteDialog(int x, int y)
		{
			byte size = 18;
			byte gap = 4;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			Location = new Point(x, y);
			ShowInTaskbar = false;
			BackColor = Color.WhiteSmoke;
			ClientSize = new Size(8 * (size + gap) + gap, 5 * (size + gap) + gap);
			btnESC.Size = new Size(0, 0);
			btnESC.DialogResult = DialogResult.Cancel;
			Controls.Add(btnESC);
			CancelButton = btnESC;
			for (int i = 0; i < rgb.Length; i++)
			{
				Label swatch = new Label();
				swatch.BorderStyle = BorderStyle.FixedSingle;
				swatch.BackColor = Color.FromArgb(255, Color.FromArgb(rgb[i]));
				swatch.Size = new Size(size, size);
				swatch.Location = new Point(gap + (i % 8) * (size + gap), gap + (i / 8) * (size + gap));
				swatch.Click += new EventHandler(Swatch_Click);
				Controls.Add(swatch);
			}
		}

		public Color Color
		{
			get { return color; }
		}

		private void Swatch_Click(object sender, EventArgs e)
		{
			color = ((Label)sender).BackColor;
			// setting the result closes the modal palette
			DialogResult = DialogResult.OK;
		}
	}
}

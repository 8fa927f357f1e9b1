/*
 * Makes a Label act as a color-swatch button. The Paint handler fills a rectangle with
 * CenterColor, outlines it, and draws a small down-arrow and an etched separator in a strip on the
 * right. The mouse enter, leave and down handlers draw a one-pixel edge straight onto the control
 * through CreateGraphics. That hover or pressed edge is kept in no field, so Paint does not redraw
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FancyColorDialog
{
	public class ColorButton : Label
	{
		/// <summary>
		/// Read only by ButtonPaint; the setter does not invalidate, so a new color appears on the
		/// next paint.
		/// </summary>
		Color centerColor;

		public ColorButton()
		{
			this.MouseLeave += new EventHandler(OnMouseLeave);
			this.MouseEnter += new EventHandler(OnMouseEnter);
			this.MouseDown += new MouseEventHandler(OnMouseDown);
			this.Paint += new PaintEventHandler(ButtonPaint);
		}

		public Color CenterColor
		{
			get { return centerColor; }
			set { centerColor = value; }
		}

		private void OnMouseLeave(object sender, System.EventArgs e)
		{
			DrawLabel(sender, 0);
		}

		private void OnMouseEnter(object sender, System.EventArgs e)
		{
			DrawLabel(sender, 1);
		}

		private void OnMouseDown(object sender, MouseEventArgs me)
		{
			DrawLabel(sender, 2);
		}

		/// <summary>
		/// State 1 is hover (all orange) and 2 is pressed; any other value gives the plain
		/// WhiteSmoke edge. pArea draws the top and left edges and pBg the right and bottom, so
		/// pressed gives dark top-left and light bottom-right.
		/// </summary>
		private void DrawLabel(object sender, byte state)
		{
			Label thisIL = (Label)sender;
			Pen pArea, pBg;
			if (state == 1)
			{
				pArea = new Pen(Color.Orange);
				pBg = new Pen(Color.Orange);
			}
			else if (state == 2)
			{
				pArea = new Pen(SystemColors.ControlDark);
				pBg = new Pen(SystemColors.ControlLightLight);
			}
			else
			{
				pArea = new Pen(Color.WhiteSmoke);
				pBg = new Pen(Color.WhiteSmoke);
			}
			// Right and Bottom are exclusive, hence the minus one: an 80x24 control gives corners
			// (0,0), (79,0), (0,23) and (79,23).
			Rectangle r = thisIL.ClientRectangle;
			Point pTop = new Point(r.Left, r.Top);
			Point pRight = new Point(r.Right - 1, r.Top);
			Point pLeft = new Point(r.Left, r.Bottom - 1);
			Point pBottom = new Point(r.Right - 1, r.Bottom - 1);
			Graphics offScreen = thisIL.CreateGraphics();
			offScreen.DrawLine(pArea, pTop, pRight);
			offScreen.DrawLine(pArea, pTop, pLeft);
			offScreen.DrawLine(pBg, pRight, pBottom);
			offScreen.DrawLine(pBg, pLeft, pBottom);
			offScreen.Dispose();
			pArea.Dispose();
			pBg.Dispose();
		}

		private void ButtonPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = this.ClientRectangle;
			byte brdWidth = 3;
			byte triWidth = 15;
			// For 80x24: the square starts at (3,3) and is 61x17. The outline reaches x=64,
			// leaving the right strip for the arrow.
			Rectangle square = new Rectangle(r.Left + brdWidth, r.Top + brdWidth, r.Width - brdWidth - triWidth - 1, r.Height - brdWidth * 2 - 1);
			SolidBrush br = new SolidBrush(centerColor);
			g.FillRectangle(br, square);
			br.Dispose();
			Pen p = new Pen(Color.DodgerBlue);
			g.DrawRectangle(p, square);
			// The rows are 5 and 3 pixels wide, then a 2-pixel stub, forming a downward triangle
			// centered on x = Width - 7.
			Point s = new Point(r.Width - 9, r.Height / 2 - 1);
			Point e2 = new Point(r.Width - 5, r.Height / 2 - 1);
			g.DrawLine(p, s, e2);
			s = new Point(r.Width - 8, r.Height / 2);
			e2 = new Point(r.Width - 6, r.Height / 2);
			g.DrawLine(p, s, e2);
			s = new Point(r.Width - 7, r.Height / 2);
			e2 = new Point(r.Width - 7, (r.Height / 2) + 1);
			g.DrawLine(p, s, e2);
			p.Dispose();
			// A dark line at Width-12 beside a light one at Width-11 gives an etched divider,
			// inset 4 pixels from the top and 5 from the bottom.
			p = new Pen(SystemColors.ControlDark);
			s = new Point(r.Width - 12, 4);
			e2 = new Point(r.Width - 12, r.Height - 5);
			g.DrawLine(p, s, e2);
			p.Dispose();
			p = new Pen(SystemColors.ControlLightLight);
			s = new Point(r.Width - 11, 4);
			e2 = new Point(r.Width - 11, r.Height - 5);
			g.DrawLine(p, s, e2);
			p.Dispose();
		}
	}
}

/*
 * Saves an image of a panel as it appears on screen, after stamping the current year and today's
 * date into a framed box beside one calendar field. The stamp is drawn straight onto the panel's
 * live surface. Those screen pixels are then copied with GDI BitBlt into an in-memory bitmap,
 * which is written as a BMP file. Finally the panel is repainted, and the repaint replaces the
 * stamp. The box position is taken from VALMEMEXCalendar.CalFld, so that array must already hold
 * the field controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;


namespace VALMEMEX
{
	// A helper class to create a screen image and save to disk

	internal class ScreenCap
	{
        /// <summary>
        /// Native GDI block transfer, used to copy pixels from the panel's device context into the
        /// bitmap's device context.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

		public ScreenCap()
		{
		}
		
		//*************************************************************************
		//
		// METHOD		: ObjectCapture()
		//
        // DESCRIPTION	: Create an image of calendar and save it to disk
		//
		// RETURN	    : 
		//
		//*************************************************************************
        internal void ObjectCapture(Panel pnl, string sFileName)
        {
            Bitmap memoryImage = null;

            // Drawing here goes to the visible panel, not to a buffer, so the stamp is part of
            // what BitBlt copies below.
            Graphics gGraphic = pnl.CreateGraphics();
            String sYear = VALMEMEXCalendar.GLOB_iYear.ToString();
            String sDat = DateTime.Now.ToShortDateString();
            Font oHeaderFont = new System.Drawing.Font("Arial", 14, FontStyle.Bold);
            Font oFooterFont = new System.Drawing.Font("Arial", 8, FontStyle.Regular);
            SolidBrush oBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            // The box starts 6 pixels right of and 3 pixels below field CalFld[1,29,3]. Its width
            // is five times and its height twice the size of CalFld[1,29,0], plus 4 pixels.
            float fLeft = VALMEMEXCalendar.CalFld[1, 29, 3].Location.X + VALMEMEXCalendar.CalFld[1, 29, 3].Width + 6;
            float fTop = VALMEMEXCalendar.CalFld[1, 29, 3].Location.Y + VALMEMEXCalendar.CalFld[1, 29, 3].Height + 3;
            float fWidth = VALMEMEXCalendar.CalFld[1, 29, 0].Width * 5;
            float fHeight = VALMEMEXCalendar.CalFld[1, 29, 0].Height * 2 + 4;
            RectangleF oRectangleF = new RectangleF(fLeft, fTop, fWidth, fHeight);

            Pen blackPen = new Pen(Color.Black);
            gGraphic.DrawRectangle(blackPen, fLeft, fTop, fWidth, fHeight);
            StringFormat oHeaderFormat = new StringFormat();
            oHeaderFormat.Alignment = StringAlignment.Center;
            oHeaderFormat.LineAlignment = StringAlignment.Near;
            StringFormat oFooterFormat = new StringFormat();
            oFooterFormat.Alignment = StringAlignment.Center;
            oFooterFormat.LineAlignment = StringAlignment.Far;
            // The year is centered at the top of the box and the date at its bottom, both in the
            // same rectangle.
            gGraphic.DrawString(sYear, oHeaderFont, oBrush, oRectangleF, oHeaderFormat);
            gGraphic.DrawString(sDat, oFooterFont, oBrush, oRectangleF, oFooterFormat);
            oHeaderFont.Dispose();
            oFooterFont.Dispose();
            oBrush.Dispose();
            blackPen.Dispose();
            oHeaderFormat.Dispose();
            oFooterFormat.Dispose();

            //-----------------------------------------------------------

            IntPtr dc1 = gGraphic.GetHdc();

            // The bitmap has the panel's full size, so the copy below covers the whole panel from
            // its top-left corner.
            memoryImage = new Bitmap(pnl.Width, pnl.Height);
            Graphics gMem = Graphics.FromImage(memoryImage);
            IntPtr dc2 = gMem.GetHdc();

            // SourceCopy copies the source pixels unchanged.
            BitBlt(dc2, 0, 0, pnl.Width, pnl.Height, dc1, 0, 0, (int)CopyPixelOperation.SourceCopy);

            // Both contexts are released before their Graphics objects are disposed. This order is
            // required, because disposing a Graphics that still holds its HDC is not allowed.
            gGraphic.ReleaseHdc(dc1);
            gMem.ReleaseHdc(dc2);

            gGraphic.Dispose();
            gMem.Dispose();

            memoryImage.Save(sFileName, ImageFormat.Bmp);
            memoryImage.Dispose();

            // Invalidates and redraws the panel, which removes the stamp drawn through
            // CreateGraphics.
            pnl.Refresh();    //  pnl has no child object which needs update

        }// END: ObjectCapture ************************************************************************


    }// END class ScreenCap
}

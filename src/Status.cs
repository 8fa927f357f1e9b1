using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;


namespace VALMEMEX
{
    // A helper class to output the left status text and set the status color for 2 sec.

	internal class Status
	{
        private static Label Glob_Label = null;

        public Status()
		{
		}

        //*************************************************************************
        //
        // METHOD		: WriteStatus()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    : nothing
        //
        //*************************************************************************
        public void WriteStatus(Label sender, String sText, Color cColor)
        {
            // Only the most recent label is kept, so a timer started by an earlier call resets the
            // color of whichever label was passed last.
            Glob_Label = sender;
            sender.BackColor = cColor;
            sender.Text = sText;
            // This is a one-shot timer: with AutoReset false, Elapsed fires once, 2000 ms after
            // Enabled is set. Only the color is reset afterwards; the text stays.
            System.Timers.Timer oTimer = new System.Timers.Timer(2000);
            oTimer.Elapsed += new ElapsedEventHandler(OnTimeEvent2sec);
            oTimer.AutoReset = false;
            oTimer.Enabled = true;
        }

        //*************************************************************************
        //
        // METHOD		: OnTimeEvent2sec()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    : nothing
        //
        //*************************************************************************
        private static void OnTimeEvent2sec(object source, ElapsedEventArgs e)
        {
            // The label goes back to light gray whatever color it had before WriteStatus.
            Glob_Label.BackColor = Color.LightGray;
        }
	}
}

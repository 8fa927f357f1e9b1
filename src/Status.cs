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
        // one timer for all calls, so a later status gets its full 2 sec
        private static System.Timers.Timer Glob_Timer = null;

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
            // Only the most recent label is kept, and a call within 2 sec starts the 2 sec anew for
            // it.
            Glob_Label = sender;
            sender.BackColor = cColor;
            sender.Text = sText;
            // This is a one-shot timer: with AutoReset false, Elapsed fires once, 2000 ms after
            // Enabled is set, on the label's own thread. Only the color is reset afterwards; the
            // text stays.
            if (Glob_Timer == null)
            {
                Glob_Timer = new System.Timers.Timer(2000);
                Glob_Timer.Elapsed += new ElapsedEventHandler(OnTimeEvent2sec);
                Glob_Timer.AutoReset = false;
            }
            Glob_Timer.SynchronizingObject = sender;
            Glob_Timer.Stop();
            Glob_Timer.Enabled = true;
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

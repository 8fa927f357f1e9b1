/*
 * Builds a modal picker with one row per activity, for indexes 0 through
 * VALMEMEXCalendar.GLOB_iActivity. Each row shows the activity's color, its text trimmed to the
 * header column's width, and a numbered button. Row positions and sizes are copied from the three
 * header labels that InitializeComponent lays out, so moving or resizing a header moves its
 * column. A button is disabled when no GetFix lookup returns that activity's code.
 * GetSelectedActivity hides the current activity's button, shows the dialog, and returns the
 * clicked row's index. It returns -1 when the dialog closes any other way, such as Escape through
 * the zero-size cancel button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
namespace VALMEMEX {
	public class TodoListFrom : System.Windows.Forms.Form {
		/// <summary>
		/// Result of GetSelectedActivity: reset to -1 before each showing and set from the clicked
		/// button's Tag.
		/// </summary>
		private int iSelectedActivity;
		/// <summary>
		/// Fixed at 53 rows, so VALMEMEXCalendar.GLOB_iActivity must stay at or below 52 for the loops
		/// below.
		/// </summary>
		private System.Windows.Forms.Label[] ColorLabel = new Label[VALMEMEXCalendar.GLOB_iActivitySum];
		private System.Windows.Forms.Label[] TextLabel = new Label[VALMEMEXCalendar.GLOB_iActivitySum];
		private System.Windows.Forms.Button[] btnAct = new Button[VALMEMEXCalendar.GLOB_iActivitySum];
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblActivity;
		private System.ComponentModel.Container components = null;

		public TodoListFrom() {
			int iGap = 4;
			int l_ColorLeft, l_TextLeft, l_ActLeft, l_Top, l_Width_Color, l_Width_Text, l_Width_Act, 
				l_Height, l_Next;
			string l_Text;
			int i;
			int l_Fix;
			bool b_Assigned;
			int j, k;

			InitializeComponent();

			l_ColorLeft = lblColor.Location.X;
			l_TextLeft = lblText.Location.X;
			l_ActLeft = lblActivity.Location.X;
			l_Top = lblText.Location.Y;
			l_Width_Color = lblColor.Width;
			l_Width_Text = lblText.Width;
			l_Width_Act = lblActivity.Width;
			l_Height = lblText.Height;
			// Top of the first row: the header's top plus its height plus the gap. With lblText at
			// Y 16 and height 16, the first row starts at 36 and the second at 56.
			l_Next = l_Top + l_Height + iGap;

			ChangeLanguage();
			SuspendLayout();
			for (i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++) {
				// create lblColor
				ColorLabel[i] = new Label();
				ColorLabel[i].Location = new Point(l_ColorLeft, l_Next);
				ColorLabel[i].Size = new Size(l_Width_Color, l_Height);
				ColorLabel[i].BorderStyle = BorderStyle.FixedSingle;
				ColorLabel[i].BackColor = VALMEMEXCalendar.colorVar[i];

				// create lblText
				TextLabel[i] = new Label();
				TextLabel[i].Location = new Point(l_TextLeft, l_Next);
				TextLabel[i].Size = new Size(l_Width_Text, l_Height);
				TextLabel[i].BorderStyle = BorderStyle.None;

				l_Text = VALMEMEXCalendar.InpText[i].Text;
				// PreferredWidth follows the text, so the loop trims one character at a time
				// until it fits the header column.
				TextLabel[i].AutoSize = true;
				TextLabel[i].Text = l_Text;
				while (TextLabel[i].PreferredWidth > l_Width_Text) {
					l_Text = l_Text.Substring(0, l_Text.Length -1);
					TextLabel[i].Text = l_Text;
				}
				// With AutoSize off, the width is pinned to the trimmed text's preferred width.
				TextLabel[i].AutoSize = false;
				TextLabel[i].Width = TextLabel[i].PreferredWidth;

				// create lblActivity
				btnAct[i] = new Button();
				btnAct[i].Width = l_Width_Act;
				btnAct[i].Height = l_Height + 4;
				// The button is 4 pixels taller than the row and raised by 2, so it stays centered
				// on the row's labels.
				btnAct[i].Location = new Point(l_ActLeft, l_Next - 2);
				// The caption is 1-based, while Tag keeps the 0-based index that the dialog
				// returns.
				btnAct[i].Text = (i + 1).ToString();
				btnAct[i].Click += new EventHandler(this.ActButton_Click);
				btnAct[i].FlatStyle = FlatStyle.System;
				btnAct[i].Tag = i;

				// An activity's code is its row index offset by Fix.eVar. The loops compare that
				// code with GetFix for j 1–12 and k 1–31, with a third argument of 3.
				l_Fix = i + (int)VALMEMEXCalendar.Fix.eVar;
				b_Assigned = false;
				for (j = 1; j < 13; j++) {
					for (k = 1; k < 32; k++) {
						if (VALMEMEXCalendar.GetFix(j, k, 3) == l_Fix) {
							b_Assigned = true;
						}
					}
				}
				if (!b_Assigned) {
					btnAct[i].Enabled = false;
				}

				l_Next = l_Next + l_Height + iGap;
			}
			ResumeLayout();
			for (i = 0; i <= VALMEMEXCalendar.GLOB_iActivity; i++) {
				Controls.Add(ColorLabel[i]);
				Controls.Add(TextLabel[i]);
				Controls.Add(btnAct[i]);
			}
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.lblColor = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.lblActivity = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblColor
			// 
			this.lblColor.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lblColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblColor.Location = new System.Drawing.Point(16, 16);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(40, 16);
			this.lblColor.TabIndex = 1;
			this.lblColor.Text = "color";
			this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblText
			// 
			this.lblText.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lblText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblText.Location = new System.Drawing.Point(72, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(128, 16);
			this.lblText.TabIndex = 2;
			this.lblText.Text = "label";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblActivity
			// 
			this.lblActivity.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lblActivity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblActivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblActivity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblActivity.Location = new System.Drawing.Point(216, 16);
			this.lblActivity.Name = "lblActivity";
			this.lblActivity.Size = new System.Drawing.Size(32, 16);
			this.lblActivity.TabIndex = 3;
			this.lblActivity.Text = "select";
			this.lblActivity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(0, 0);
			this.btnCancel.TabIndex = 4;
			// 
			// TodoListFrom
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(0, 16);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(282, 256);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.lblActivity,
																		  this.lblText,
																		  this.lblColor});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TodoListFrom";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "select activity";
			this.ResumeLayout(false);

		}

		public int GetSelectedActivity(int iCurrentActivity) {
			// iCurrentActivity must be an index of a built row; hiding its button leaves only the
			// other activities to choose.
			btnAct[iCurrentActivity].Visible = false;
			iSelectedActivity = -1;
			this.ShowDialog();
			return iSelectedActivity;
		}

		private void ActButton_Click(object sender, EventArgs e) {
			Button l_Button = (Button)sender;
			// Tag holds the row index set in the constructor, so the result is between 0 and
			// GLOB_iActivity.
			iSelectedActivity = (int)l_Button.Tag;
			this.Close();
		}

		/// <summary>
		/// A header text is replaced only when Language returns a non-empty string; otherwise the
		/// designer text stays.
		/// </summary>
		private void ChangeLanguage() {
			string l_Text;
			Language Lang = new Language();
		
			l_Text = Lang.ChangeLanguage("TLF_HEADER");
			if (l_Text != "") {
				this.Text = l_Text;
			}
			l_Text = Lang.ChangeLanguage("TLF_COLOR");
			if (l_Text != "") {
				lblColor.Text = l_Text;
			}
			l_Text = Lang.ChangeLanguage("TLF_TEXT");
			if (l_Text != "") {
				lblText.Text = l_Text;
			}
			l_Text = Lang.ChangeLanguage("TLF_ACTIVITY");
			if (l_Text != "") {
				lblActivity.Text = l_Text;
			}
		}
	}
}

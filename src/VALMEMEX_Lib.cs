/*
 * Holds two dialog forms: a license check that validates a name, mail and 16-character password
 * stored under the current user's registry, and an info box showing the assembly version and a
 * link. AskForLicense reads the stored values and recomputes the expected password. If the result
 * differs, it blanks the stored password, shows the license form modally for new input, and checks
 * once more. All three values are written back only on success. The expected password is derived
 * from name and mail, or, when the mail is "cd" in any letter case, from the entered password's
 * own checksum. The four password boxes pass focus forward as each one fills.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Timers;
using System.Net.Sockets;
using System.Diagnostics;
using Moon;

namespace VALMEMEX
{
    //*************************************************************************
    //*
    //*************************************************************************
    public class License : System.Windows.Forms.Form
    {
        /// <summary>
        /// Registry path below HKEY_CURRENT_USER where the three values Name, Mail and Pass are
        /// kept.
        /// </summary>
        private const String VALMEMEXKey = @"SOFTWARE\zenroTia\VALMEMEXManager";
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.PictureBox picTV;
        private System.Windows.Forms.TextBox txtPass1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtPass2;
        private System.Windows.Forms.TextBox txtPass3;
        private System.Windows.Forms.Label LIC_lblName;
        private System.Windows.Forms.Label LIC_lblMail;
        private System.Windows.Forms.Label LIC_lblPass;
        private System.Windows.Forms.Button LIC_btnSubmit;
        private System.Windows.Forms.Label LIC_lblHeader;
        private System.Windows.Forms.TextBox txtPass4;
        /// <summary>
        /// Name and mail codes are repeated or cut to this length. The literal 10 in the Substring
        /// calls of CreatePassword must stay equal to it.
        /// </summary>
        private int NAMELEN = 10;
        /// <summary>
        /// A valid password has exactly this many characters, matching the four input boxes of four
        /// characters each.
        /// </summary>
        private int PASSLEN = 16;

        //*************************************************************************
        //
        // METHOD		: License()
        //
        // DESCRIPTION	: For license check, have to fill in data readable from reg
        //                 Name and Mail invariable, cannot be changed
        //                 Pswd = CheckFunction(Name, Mail)
        //                 CD-Version (mail "cd"): Pswd is checked by its own checksum
        //
        // RETURN	    :   
        //
        //************************************************************************* 
        /// <summary>
        /// Constructor.
        /// </summary>
        public License()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        //*************************************************************************
        //
        // METHOD		: Dispose()
        //
        // DESCRIPTION	: Clean up any resources being used.
        //
        // RETURN	    :   
        //
        //************************************************************************* 
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed when called from Dispose(); the base class
            // handles the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        //*************************************************************************
        //
        // METHOD		: InitializeComponent()
        //
        // DESCRIPTION	: Required method for Designer support - do not modify
        //                the contents of this method with the code editor.
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(License));
            this.LIC_lblName = new System.Windows.Forms.Label();
            this.LIC_lblMail = new System.Windows.Forms.Label();
            this.LIC_lblPass = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.LIC_btnSubmit = new System.Windows.Forms.Button();
            this.LIC_lblHeader = new System.Windows.Forms.Label();
            this.picTV = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPass4 = new System.Windows.Forms.TextBox();
            this.txtPass3 = new System.Windows.Forms.TextBox();
            this.txtPass2 = new System.Windows.Forms.TextBox();
            this.txtPass1 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // LIC_lblName
            // 
            this.LIC_lblName.Location = new System.Drawing.Point(2, 24);
            this.LIC_lblName.Name = "LIC_lblName";
            this.LIC_lblName.Size = new System.Drawing.Size(78, 22);
            this.LIC_lblName.TabIndex = 0;
            this.LIC_lblName.Text = "user name";
            this.LIC_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LIC_lblMail
            // 
            this.LIC_lblMail.Location = new System.Drawing.Point(2, 56);
            this.LIC_lblMail.Name = "LIC_lblMail";
            this.LIC_lblMail.Size = new System.Drawing.Size(78, 22);
            this.LIC_lblMail.TabIndex = 2;
            this.LIC_lblMail.Text = "email address";
            this.LIC_lblMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LIC_lblPass
            // 
            this.LIC_lblPass.Location = new System.Drawing.Point(2, 88);
            this.LIC_lblPass.Name = "LIC_lblPass";
            this.LIC_lblPass.Size = new System.Drawing.Size(78, 22);
            this.LIC_lblPass.TabIndex = 4;
            this.LIC_lblPass.Text = "password";
            this.LIC_lblPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new System.Drawing.Point(88, 24);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(264, 21);
            this.txtName.TabIndex = 1;
            this.txtName.Text = "";
            this.txtName.WordWrap = false;
            // 
            // txtMail
            // 
            this.txtMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMail.Location = new System.Drawing.Point(88, 56);
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(264, 21);
            this.txtMail.TabIndex = 3;
            this.txtMail.Text = "";
            this.txtMail.WordWrap = false;
            // 
            // LIC_btnSubmit
            // 
            this.LIC_btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.LIC_btnSubmit.Location = new System.Drawing.Point(28, 88);
            this.LIC_btnSubmit.Name = "LIC_btnSubmit";
            this.LIC_btnSubmit.Size = new System.Drawing.Size(88, 24);
            this.LIC_btnSubmit.TabIndex = 1;
            this.LIC_btnSubmit.Text = "enter";
            this.LIC_btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // LIC_lblHeader
            // 
            this.LIC_lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LIC_lblHeader.Location = new System.Drawing.Point(8, 24);
            this.LIC_lblHeader.Name = "LIC_lblHeader";
            this.LIC_lblHeader.Size = new System.Drawing.Size(128, 56);
            this.LIC_lblHeader.TabIndex = 0;
            this.LIC_lblHeader.Text = "please fill in the fields below and press <enter>";
            this.LIC_lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picTV
            // 
            this.picTV.BackColor = System.Drawing.Color.White;
            this.picTV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picTV.Image = ((System.Drawing.Image)(resources.GetObject("picTV.Image")));
            this.picTV.Location = new System.Drawing.Point(11, 10);
            this.picTV.Name = "picTV";
            this.picTV.Size = new System.Drawing.Size(211, 136);
            this.picTV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTV.TabIndex = 8;
            this.picTV.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LIC_btnSubmit);
            this.groupBox1.Controls.Add(this.LIC_lblHeader);
            this.groupBox1.Location = new System.Drawing.Point(235, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(144, 136);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtPass4);
            this.groupBox2.Controls.Add(this.txtPass3);
            this.groupBox2.Controls.Add(this.txtPass2);
            this.groupBox2.Controls.Add(this.txtPass1);
            this.groupBox2.Controls.Add(this.txtMail);
            this.groupBox2.Controls.Add(this.txtName);
            this.groupBox2.Controls.Add(this.LIC_lblName);
            this.groupBox2.Controls.Add(this.LIC_lblMail);
            this.groupBox2.Controls.Add(this.LIC_lblPass);
            this.groupBox2.Location = new System.Drawing.Point(11, 154);
            this.groupBox2.Name = "groupBox2";

            this.groupBox2.Size = new System.Drawing.Size(368, 120);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // txtPass4
            // 
            this.txtPass4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPass4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPass4.Location = new System.Drawing.Point(304, 88);
            this.txtPass4.MaxLength = 4;
            this.txtPass4.Name = "txtPass4";
            this.txtPass4.Size = new System.Drawing.Size(48, 21);
            this.txtPass4.TabIndex = 8;
            this.txtPass4.Text = "";
            this.txtPass4.WordWrap = false;
            this.txtPass4.TextChanged += new System.EventHandler(this.txtPass4_TextChanged);
            // 
            // txtPass3
            // 
            this.txtPass3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPass3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPass3.Location = new System.Drawing.Point(232, 88);
            this.txtPass3.MaxLength = 4;
            this.txtPass3.Name = "txtPass3";
            this.txtPass3.Size = new System.Drawing.Size(48, 21);
            this.txtPass3.TabIndex = 7;
            this.txtPass3.Text = "";
            this.txtPass3.WordWrap = false;
            this.txtPass3.TextChanged += new System.EventHandler(this.txtPass3_TextChanged);
            // 
            // txtPass2
            // 
            this.txtPass2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPass2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPass2.Location = new System.Drawing.Point(160, 88);
            this.txtPass2.MaxLength = 4;
            this.txtPass2.Name = "txtPass2";
            this.txtPass2.Size = new System.Drawing.Size(48, 21);
            this.txtPass2.TabIndex = 6;
            this.txtPass2.Text = "";
            this.txtPass2.WordWrap = false;
            this.txtPass2.TextChanged += new System.EventHandler(this.txtPass2_TextChanged);
            // 
            // txtPass1
            // 
            this.txtPass1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPass1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPass1.Location = new System.Drawing.Point(88, 88);
            this.txtPass1.MaxLength = 4;
            this.txtPass1.Name = "txtPass1";
            this.txtPass1.Size = new System.Drawing.Size(48, 21);
            this.txtPass1.TabIndex = 5;
            this.txtPass1.Text = "";
            this.txtPass1.WordWrap = false;
            this.txtPass1.TextChanged += new System.EventHandler(this.txtPass1_TextChanged);
            // 
            // License
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.ClientSize = new System.Drawing.Size(390, 284);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.picTV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "License";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VALMEMEX license check";
            this.Activated += new System.EventHandler(this.License_Activated);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        // START: AskForLicense ****************************************************
        //*************************************************************************
        //
        // METHOD		: AskForLicense()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        /// <summary>
        /// custom function AskForLicense.
        /// </summary>
        public bool AskForLicense()
        {
            String sUserName = "";
            String sUserMail = "";
            String sPassword = "";
            String sRegname = "";

            // If the key is missing, all three values stay empty. Empty input makes either
            // CreatePassword return "??", which never equals the empty password, so the dialog is
            // shown.
            ReadRegistry(ref sUserName, ref sUserMail, ref sPassword);
            // The "cd" mail value switches to the checksum rule, which needs only the password and
            // ignores the name.
            if (sUserMail.ToLower() == "cd")
            {
                sRegname = CreatePassword(sPassword);
            }
            else
            {
                sRegname = CreatePassword(sUserName, sUserMail);
            }
            // String equality is by value here, so the stored password must match the computed one
            // exactly, including case.
            if (Object.Equals(sPassword, sRegname))
            {
                return true;
            }

            // The old password is blanked before asking. A failed attempt therefore leaves no
            // stored password behind.
            ReplacePasswordFromReg();
            // Blocks until the form closes and then returns whatever the user typed.
            InputNewPassword(ref sUserName, ref sUserMail, ref sPassword);
            // The same rule selection as above, now applied to the newly typed values.
            if (sUserMail.ToLower() == "cd")
            {
                sRegname = CreatePassword(sPassword);
            }
            else
            {
                sRegname = CreatePassword(sUserName, sUserMail);
            }

            if (Object.Equals(sPassword, sRegname))
            {
                // Only a triple that passed the check is stored, so the next start succeeds at the
                // first comparison.
                WriteRegistry(sUserName, sUserMail, sPassword); // store valid license
                return true;
            }
            MessageBox.Show(this, "We are sorry!\nNo valid license information entered.\nPlease restart VALMEMEXManager\nand enter your valid registration.\nIf this error appears again,\nplease contact www.vendor.example.",
                "License error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            // There is a single retry per call; the caller receives false after the message.
            return false;
        }

        //*************************************************************************
        //
        // METHOD		: ReadRegistry()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        void ReadRegistry(ref String sUserName, ref String sUserMail, ref String sPassword)
        {
            // The key is opened read-only. Missing values default to empty strings.
            RegistryKey nregKEY = Registry.CurrentUser.OpenSubKey(VALMEMEXKey, false);
            if (nregKEY != null)
            {
                sUserName = (String)nregKEY.GetValue("Name", "");
                sUserMail = (String)nregKEY.GetValue("Mail", "");
                sPassword = (String)nregKEY.GetValue("Pass", "");
                nregKEY.Close();
            }
        }

        //*************************************************************************
        //
        // METHOD		: WriteRegistry()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        void WriteRegistry(String sUserName, String sUserMail, String sPassword)
        {
            // CreateSubKey opens the key or creates it, so this also works when the key does not
            // exist yet.
            RegistryKey nregKEY = Registry.CurrentUser.CreateSubKey(VALMEMEXKey);

            nregKEY.SetValue("Name", sUserName);
            nregKEY.SetValue("Mail", sUserMail);
            nregKEY.SetValue("Pass", sPassword);
            nregKEY.Close();
        }

        //*************************************************************************
        //
        // METHOD		: ReplacePasswordFromReg()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        void ReplacePasswordFromReg()
        {
            // The key is opened writable. If it does not exist, nothing is changed.
            RegistryKey nregKEY = Registry.CurrentUser.OpenSubKey(VALMEMEXKey, true);
            if (nregKEY != null)
            {
                nregKEY.SetValue("Pass", "");
                nregKEY.Close();
            }
        }

        //*************************************************************************
        //
        // METHOD		: InputNewPassword()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        void InputNewPassword(ref String sUserName, ref String sUserMail, ref String sPassword)
        {
            // Name and mail are prefilled from the registry. The password boxes keep whatever text
            // they already hold.
            txtName.Text = sUserName;
            txtMail.Text = sUserMail;

            // Returns when btnSubmit_Click calls Close or the window is closed in any other way;
            // the fields are read in either case.
            ShowDialog();

            sUserName = txtName.Text;
            sUserMail = txtMail.Text;
            // Joins the four boxes. CharacterCasing.Upper has already uppercased the input, and
            // each box holds at most four characters.
            sPassword = txtPass1.Text + txtPass2.Text + txtPass3.Text + txtPass4.Text;
        }

        //*************************************************************************
        //
        // METHOD		: btnSubmit_Click()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // Closing ends ShowDialog in InputNewPassword. No validation is done here.
            Close();
        }

        //*************************************************************************
        //
        // METHOD		: CreatePassword()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        String CreatePassword(String sUserName, String sUserMail)
        {
            String sNameCode = "", sMailCode = "";
            // A name needs at least 3 characters and a mail at least 7, with '@' at index 3 or
            // later. Otherwise "??" is returned, which no 16-character entry can equal.
            if (sUserName.Length < 3 || sUserMail.Length < 7 || sUserMail.IndexOf("@") < 3)
                return "??";

            // The name is uppercased, umlauts and ß are spelled out, and digits, '-' and '_' are
            // removed. Spaces stay in the name.
            sUserName = sUserName.ToUpper();
            sUserName = sUserName.Replace("Ä", "AE");
            sUserName = sUserName.Replace("Ö", "OE");
            sUserName = sUserName.Replace("Ü", "UE");
            sUserName = sUserName.Replace("ß", "SS");
            sUserName = sUserName.Replace("0", "");
            sUserName = sUserName.Replace("1", "");
            sUserName = sUserName.Replace("2", "");
            sUserName = sUserName.Replace("3", "");
            sUserName = sUserName.Replace("4", "");
            sUserName = sUserName.Replace("5", "");
            sUserName = sUserName.Replace("6", "");
            sUserName = sUserName.Replace("7", "");
            sUserName = sUserName.Replace("8", "");
            sUserName = sUserName.Replace("9", "");
            sUserName = sUserName.Replace("-", "");
            sUserName = sUserName.Replace("_", "");
            // A name consisting only of removed characters, such as "123", ends up empty here.
            if (sUserName.Length == 0)
                return "??";

            // blow up name to minimum 10 chars
            while (sNameCode.Length < NAMELEN)
            {
                // The name is repeated until it has at least 10 characters, then cut. For example,
                // "ANNA" becomes "ANNAANNAANNA" and then "ANNAANNAAN".
                sNameCode = sNameCode + sUserName;
            }
            sNameCode = sNameCode.Substring(0, 10);

            sUserMail = sUserMail.ToUpper();
            sUserMail = sUserMail.Replace("Ä", "AE");
            sUserMail = sUserMail.Replace("Ö", "OE");
            sUserMail = sUserMail.Replace("Ü", "UE");
            sUserMail = sUserMail.Replace("ß", "SS");
            // In the mail, digits map to letters instead of being dropped, and '@', '.', '-', '_'
            // and spaces are removed.
            sUserMail = sUserMail.Replace("0", "A");
            sUserMail = sUserMail.Replace("1", "B");
            sUserMail = sUserMail.Replace("2", "C");
            sUserMail = sUserMail.Replace("3", "D");
            sUserMail = sUserMail.Replace("4", "E");
            sUserMail = sUserMail.Replace("5", "F");
            sUserMail = sUserMail.Replace("6", "G");
            sUserMail = sUserMail.Replace("7", "H");
            sUserMail = sUserMail.Replace("8", "K");
            sUserMail = sUserMail.Replace("9", "L");
            sUserMail = sUserMail.Replace("@", "");
            sUserMail = sUserMail.Replace(".", "");
            sUserMail = sUserMail.Replace("-", "");
            sUserMail = sUserMail.Replace("_", "");
            sUserMail = sUserMail.Replace(" ", "");
            if (sUserMail.Length == 0)
                return "??";

            // blow up mail to minimum 10 chars
            while (sMailCode.Length < NAMELEN)
            {
                // Same repeat-and-cut as for the name, giving exactly 10 characters.
                sMailCode = sMailCode + sUserMail;
            }
            sMailCode = sMailCode.Substring(0, 10);

            // convert string to bytearray
            int ii;
            // Only the first 10 bytes of each array are read below.
            byte[] Name1 = System.Text.Encoding.UTF8.GetBytes(sNameCode);
            byte[] Mail1 = System.Text.Encoding.UTF8.GetBytes(sMailCode);
            String sNameAsc = "";
            String sMailAsc = "";
            String sInpChar = "";

            for (ii = 0; ii < NAMELEN; ii++)
            {
                // Each byte is appended as a decimal number. Uppercase letters (65..90) and spaces
                // (32) give two digits each, so typical input yields 20 digits. For example, 'A'
                // gives "65".
                sNameAsc = sNameAsc + Name1[ii];
                sMailAsc = sMailAsc + Mail1[ii];
            }

            String sMailTmp = sMailAsc;
            sMailAsc = "";
            // Reverses the first 20 digits of the mail string.
            for (ii = NAMELEN * 2 - 1; ii >= 0; ii--)
            {
                sMailAsc = sMailAsc + sMailTmp[ii];
            }

            for (ii = 0; ii < NAMELEN * 2; ii++)
            {
                // Interleaves the two digit strings, one name digit then one mail digit, giving 40
                // digits.
                sInpChar = sInpChar + sNameAsc[ii] + sMailAsc[ii];
            }

            String sRetVal = "";
            // Reads the first 16 digits as 8 two-digit numbers. Each number becomes a letter from
            // A to Z, followed by its own second digit, so the result alternates letter and digit
            // over 16 characters.
            for (ii = 0; ii < PASSLEN; ii += 2)
            {
                // Values below 65 are raised in steps of 17, and values above 90 are lowered in
                // steps of 21. For example, "48" becomes 65 ('A') plus '8', giving "A8"; "99"
                // becomes 78 ('N') plus '9'.
                byte bVal = Convert.ToByte(sInpChar.Substring(ii, 2));
                while (bVal < 65) bVal += 17;
                while (bVal > 90) bVal -= 21;
                sRetVal = sRetVal + Convert.ToChar(bVal);
                sRetVal = sRetVal + sInpChar[ii + 1];
            }

            return sRetVal;
        }

        //*************************************************************************
        //
        // METHOD		: CreatePassword()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        String CreatePassword(String sPWRead)
        {
            int iChecksum, ii;
            String sRetVal = "";

            // Only an input of exactly 16 characters can produce a match.
            if (sPWRead.Length != PASSLEN)
                return "??";

            // Starting from 70, XORs the character codes of the first 14 characters and appends
            // the result as uppercase hex. AskForLicense accepts the entry only when its last two
            // characters equal this hex text.
            iChecksum = 70;
            for (ii = 0; ii < PASSLEN - 2; ii++)
            {
                iChecksum = iChecksum ^ sPWRead[ii];
                sRetVal = sRetVal + sPWRead[ii];
            }
            sRetVal = sRetVal + iChecksum.ToString("x").ToUpper();
            return sRetVal;
        }

        //*************************************************************************
        //
        // METHOD		: txtPass1_TextChanged()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void txtPass1_TextChanged(object sender, System.EventArgs e)
        {
            // Each box has MaxLength 4, so reaching four characters moves focus on to the next
            // box.
            if (txtPass1.Text.Length == 4)
                txtPass2.Focus();
        }

        //*************************************************************************
        //
        // METHOD		: txtPass2_TextChanged()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void txtPass2_TextChanged(object sender, System.EventArgs e)
        {
            if (txtPass2.Text.Length == 4)
                txtPass3.Focus();
        }

        //*************************************************************************
        //
        // METHOD		: txtPass3_TextChanged()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void txtPass3_TextChanged(object sender, System.EventArgs e)
        {
            if (txtPass3.Text.Length == 4)
                txtPass4.Focus();
        }

        //*************************************************************************
        //
        // METHOD		: txtPass4_TextChanged()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void txtPass4_TextChanged(object sender, System.EventArgs e)
        {
            // The last box passes focus to the submit button.
            if (txtPass4.Text.Length == 4)
                LIC_btnSubmit.Focus();
        }

        //*************************************************************************
        //
        // METHOD		: License_Activated()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void License_Activated(object sender, System.EventArgs e)
        {
            // When the form is activated, focus goes to the first incomplete field in this order:
            // name, password boxes 1 to 4, then submit. The mail box is not checked.
            if (txtName.Text.Length == 0)
                txtName.Focus();
            else if (txtPass1.Text.Length < 4)
                txtPass1.Focus();
            else if (txtPass2.Text.Length < 4)
                txtPass2.Focus();
            else if (txtPass3.Text.Length < 4)
                txtPass3.Focus();
            else if (txtPass4.Text.Length < 4)
                txtPass4.Focus();
            else
                LIC_btnSubmit.Focus();
        }
    }

    // CLASS Info ********************************************************************************
    //*************************************************************************
    //*
    //*************************************************************************
    /// <summary>
    /// Summary description for Info.
    /// </summary>
    public class Info : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox picTV;
        private System.Windows.Forms.Label lblAdress;
        private System.Windows.Forms.LinkLabel linkzenrotia;
        /// <summary>
        /// btnESC has zero size and is the form's CancelButton, so pressing Escape closes the
        /// dialog with DialogResult.Cancel.
        /// </summary>
        private System.Windows.Forms.Button btnESC;
        private System.Windows.Forms.Label lblVersion;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Info()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Info));
            this.picTV = new System.Windows.Forms.PictureBox();
            this.lblAdress = new System.Windows.Forms.Label();
            this.linkzenrotia = new System.Windows.Forms.LinkLabel();
            this.btnESC = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picTV)).BeginInit();
            this.SuspendLayout();
            // 
            // picTV
            // 
            this.picTV.BackColor = System.Drawing.Color.White;
            this.picTV.Image = ((System.Drawing.Image)(resources.GetObject("picTV.Image")));
            this.picTV.InitialImage = null;
            this.picTV.Location = new System.Drawing.Point(8, 48);
            this.picTV.Name = "picTV";
            this.picTV.Size = new System.Drawing.Size(211, 136);
            this.picTV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTV.TabIndex = 9;
            this.picTV.TabStop = false;
            // 
            // lblAdress
            // 
            this.lblAdress.BackColor = System.Drawing.Color.White;
            this.lblAdress.Location = new System.Drawing.Point(8, 200);
            this.lblAdress.Name = "lblAdress";
            this.lblAdress.Size = new System.Drawing.Size(211, 100);
            this.lblAdress.TabIndex = 10;
            this.lblAdress.Text = "Vendor Limited\r\n1 Sample Street\r\nAB1 2CD Sampletown\r\nUnited Kingdom\r\nIncorporated in England and Wales\r\nCompany No. 0000000\r\n©copyright Vendor Ltd.";
            this.lblAdress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkzenrotia
            // 
            this.linkzenrotia.BackColor = System.Drawing.Color.White;
            this.linkzenrotia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkzenrotia.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.linkzenrotia.Location = new System.Drawing.Point(8, 316);
            this.linkzenrotia.Name = "linkzenrotia";
            this.linkzenrotia.Size = new System.Drawing.Size(211, 26);
            this.linkzenrotia.TabIndex = 11;
            this.linkzenrotia.TabStop = true;
            this.linkzenrotia.Text = "www.vendor.example";
            this.linkzenrotia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkzenrotia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkzenrotia_LinkClicked);
            // 
            // btnESC
            // 
            this.btnESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnESC.Location = new System.Drawing.Point(416, 0);
            this.btnESC.Name = "btnESC";
            this.btnESC.Size = new System.Drawing.Size(0, 0);
            this.btnESC.TabIndex = 12;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(8, 16);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(54, 16);
            this.lblVersion.TabIndex = 13;
            this.lblVersion.Text = "Version";
            // 
            // Info
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnESC;
            this.ClientSize = new System.Drawing.Size(224, 355);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnESC);
            this.Controls.Add(this.linkzenrotia);
            this.Controls.Add(this.lblAdress);
            this.Controls.Add(this.picTV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Info";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VALMEMEX Info";
            this.Load += new System.EventHandler(this.Info_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picTV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //*************************************************************************
        //
        // METHOD		: linkzenrotia_LinkClicked()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void linkzenrotia_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel lnk = (LinkLabel)sender;
            String strUrl = lnk.Text;
            // The link's displayed text is handed to Process.Start, which opens it with the
            // shell's default handler.
            System.Diagnostics.Process.Start(strUrl);
        }

        //*************************************************************************
        //
        // METHOD		: Info_Load()
        //
        // DESCRIPTION	:   
        //
        // RETURN	    :   
        //
        //*************************************************************************
        private void Info_Load(object sender, System.EventArgs e)
        {
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // Shows the assembly version's major, minor and build parts; version 2.1.345 appears
            // as "Version: 2.1 build 345".
            lblVersion.Text = "Version: " + ver.Major + "." + ver.Minor + " build " + ver.Build;
        }
    }
}

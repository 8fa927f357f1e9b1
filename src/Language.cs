/*
 * Lists the language files in a language directory under the application directory and looks up
 * one translated text by key in the selected file. Both methods build their paths from static
 * fields of VALMEMEXCalendar, so those fields must be set before either method is called.
 * ChangeLanguage opens and scans the file again on every call and stops at the first matching key.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;


namespace VALMEMEX
{
	// A helper class to get the menu text depend on active language

	public class Language
	{

		public Language()
		{
		}


		//*************************************************************************
		//
		// METHOD		: GetLanguageFiles()
		//
        // DESCRIPTION	: Get all files with extension .txt in directory ./Language
		//
		// RETURN	    : 
		//
		//*************************************************************************
        internal ArrayList GetLanguageFiles()
        {
            string sDefLang;

            ArrayList oList = new ArrayList();
            DirectoryInfo oDir = new DirectoryInfo(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_LanguageDir);
            // A missing directory yields an empty list.
            if (oDir.Exists)
            {
                FileInfo[] aMyFile = oDir.GetFiles("*.txt");
                foreach (FileInfo myFile in aMyFile)
                {
                    sDefLang = myFile.Name;
                    // Removes the last four characters, the ".txt" extension, so "English.txt"
                    // becomes "English". This is the form ChangeLanguage expects in
                    // GLOB_sLanguage, since it appends ".txt" again.
                    sDefLang = sDefLang.Remove(sDefLang.Length - 4, 4);
                    oList.Add(sDefLang);
                }
                // The list is sorted with the default comparer.
                oList.Sort();
            }
            return oList;
        }

		//*************************************************************************
		//
		// METHOD		: ChangeLanguage()
		//
        // DESCRIPTION	: Read the selected language file (.txt) and return the
        //                menu item depend on input name (== prog id's)
		//
		// RETURN	    : 
		//
		//*************************************************************************
        internal String ChangeLanguage(String sName)
        {
            string sFilename, sLine;
            char[] cSplit = "=".ToCharArray();
            String sDelimiter = "=";
            string[] sArrStr = null;

            sFilename = VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_LanguageDir + "\\" + VALMEMEXCalendar.GLOB_sLanguage + ".txt";
            if (File.Exists(sFilename))
            {
                String sCorrName;
                String sCorrText;

                StreamReader objLang = File.OpenText(sFilename);
                while ((sLine = objLang.ReadLine()) != null)
                {
                    // Skips empty lines and lines starting with ';' or '#'. Requiring IndexOf > 0
                    // also drops lines with no '=' and lines whose '=' is the first character,
                    // which would have an empty key.
                    if (sLine != "" && sLine[0] != ';' && sLine[0] != '#' && sLine.IndexOf(sDelimiter) > 0)
                    {
                        // A limit of two parts keeps any later '=' inside the text. For example,
                        // "Save = A=B" gives the key "Save" and the text "A=B".
                        sArrStr = sLine.Split(cSplit, 2);
                        sCorrName = sArrStr[0].Trim();
                        sCorrText = sArrStr[1].Trim();   
                        // Keys are compared case-sensitively after trimming. If a key appears more
                        // than once, the first line wins.
                        if (sName == sCorrName)
                        {
                            objLang.Close();
                            return sCorrText;
                        }
                    }
                }
                objLang.Close();
            }
            // Reached when the file does not exist or no line has the key.
            return "";
        }
    }// END class Language
}

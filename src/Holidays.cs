/*
 * Loads public holidays for one country from a text file and marks them in the calendar state
 * shared through VALMEMEXCalendar. In the file, a line without a comma names a country and the
 * comma lines after it are that country's holidays: a fixed "day,month,text", an
 * "easter,offset,text", or a "rule" line. GetCountry lists the country names. CountryChanged first
 * computes Easter for GLOB_iYear into the Easter field, which GetEasterModified and GetSpecialRule
 * then read, clears the old holiday marks, and marks each holiday of the chosen country.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace VALMEMEX
{
	internal class Holidays
	{
		private DateTime Easter;

		internal Holidays()
		{
		}

		/// <summary>
		/// Picks the century constants nBase and nSunday by year range; a year outside 1582–2499
		/// leaves both at zero. For 2024: M=10, B=0, C=1, D=(190+24)%30=4, E=(0+4+24+5)%7=5, and
		/// 22+4+5=31 gives 31 March.
		/// </summary>
		private DateTime EasterSunday(int iYear)
		{
			long nBase = 0;
			long nSunday = 0;

			if (iYear >= 1582 && iYear <= 1699)
			{
				nBase = 22;
				nSunday = 2;
			}
			if (iYear >= 1700 && iYear <= 1799)
			{
				nBase = 23;
				nSunday = 3;
			}
			if (iYear >= 1800 && iYear <= 1899)
			{
				nBase = 23;
				nSunday = 4;
			}
			if (iYear >= 1900 && iYear <= 2099)
			{
				nBase = 24;
				nSunday = 5;
			}
			if (iYear >= 2100 && iYear <= 2199)
			{
				nBase = 24;
				nSunday = 6;
			}
			if (iYear >= 2200 && iYear <= 2299)
			{
				nBase = 25;
				nSunday = 0;
			}
			if (iYear >= 2300 && iYear <= 2399)
			{
				nBase = 26;
				nSunday = 1;
			}
			if (iYear >= 2400 && iYear <= 2499)
			{
				nBase = 25;
				nSunday = 1;
			}
			long M = (iYear % 19);
			long B = (iYear % 4);
			long C = (iYear % 7);
			long D = (19 * M + nBase) % 30;
			long E = (2 * B + 4 * C + 6 * D + nSunday) % 7;
			DateTime d;
			// A sum past 31 runs into April, so the day there is 22+D+E-31, written as D+E-9.
			if (22 + D + E > 31)
			{
				d = new DateTime(iYear, 4, System.Convert.ToInt32(D + E - 9));
			}
			else
			{
				d = new DateTime(iYear, 3, System.Convert.ToInt32(22 + D + E));
			}
			// These two corrections pull back the latest dates the formula can produce, such as 26
			// April from D=29 and E=6.
			if (d.Day == 26 && d.Month == 4)
			{
				d = new DateTime(iYear, 4, 19);
			}
			if (d.Day == 25 && d.Month == 4 && D == 28 && M > 10)
			{
				d = new DateTime(iYear, 4, 18);
			}
			return d;
		}

		#region "External used Procedures"
		/// <summary>
		/// The list always starts with the "&lt;empty&gt;" placeholder, followed by every non-empty
		/// line that has no comma. If the file is absent, only the placeholder is returned.
		/// </summary>
		internal ArrayList GetCountry()
		{
			string sLine;
			string sTrennString = ",";
			ArrayList arryCountry = new ArrayList();
			arryCountry.Add("<empty>");
			if (System.IO.File.Exists(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_HolidayDir + VALMEMEXCalendar.GLOB_HolidayFn) == true)
			{
				StreamReader objFile1 = System.IO.File.OpenText(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_HolidayDir + VALMEMEXCalendar.GLOB_HolidayFn);
				while ((sLine = objFile1.ReadLine()) != null)
				{
					if (sLine.IndexOf(sTrennString) < 0 && sLine != "")
					{
						arryCountry.Add(sLine);
					}
				}
				objFile1.Close();
			}
			return arryCountry;
		}

		/// <summary>
		/// If the file is missing, nothing changes: Easter keeps its old value and the old marks
		/// stay.
		/// </summary>
		internal void CountryChanged(string sCountry)
		{
			if (System.IO.File.Exists(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_HolidayDir + VALMEMEXCalendar.GLOB_HolidayFn) == true)
			{
				string sLine;
				string sTrennString = ",";
				char[] oTrenner = sTrennString.ToCharArray();
				string[] oHelpStr = null;
				bool bCountryRead = false;

				// Calculate the days for Easter Sunday
				Easter = EasterSunday(VALMEMEXCalendar.GLOB_iYear);

				// reset all fix holidays
				VALMEMEXCalendar.ResetFix((int)VALMEMEXCalendar.Fix.eHoliFix);

				DateTime dt;
				int dt_day;
				int dt_month;
				string sText;

				StreamReader objFile = System.IO.File.OpenText(VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_HolidayDir + VALMEMEXCalendar.GLOB_HolidayFn);
				while ((sLine = objFile.ReadLine()) != null)
				{
					// The split stops at six parts, so only the text of a rule line keeps any
					// further commas.
					oHelpStr = sLine.Split(oTrenner, 6);
					// A country line turns reading on only for an exact, case-sensitive match.
					// Holiday lines before the first country line are ignored, because
					// bCountryRead starts false.
					if (sLine.IndexOf(sTrennString) < 0)
					{
						if (sLine.CompareTo(sCountry) == 0)
						{
							bCountryRead = true;
						}
						else
						{
							bCountryRead = false;
						}
					}
					// A line that begins with a comma has its comma at index 0 and is skipped.
					if (sLine.IndexOf(sTrennString) > 0)
					{
						if (bCountryRead == true)
						{
							dt_day = 0;
							dt_month = 0;
							sText = "";
							// A line whose numbers or weekday do not convert shows the format error
							// below, and the reading goes on.
							try
							{
								if (oHelpStr[0].ToLower().Trim() == "easter")
								{
									dt = GetEasterModified(System.Convert.ToInt32(oHelpStr[1]));
									dt_day = dt.Day;
									dt_month = dt.Month;
									sText = oHelpStr[2].Trim();
								}
								else
								{
									if (oHelpStr[0].ToLower() == "rule")
									{
										dt = GetSpecialRule(System.Convert.ToInt32(oHelpStr[1]), System.Convert.ToInt32(oHelpStr[2]), oHelpStr[3], System.Convert.ToInt32(oHelpStr[4]));
										dt_day = dt.Day;
										dt_month = dt.Month;
										sText = oHelpStr[5].Trim();
									}
									else
									{
										dt_day = System.Convert.ToInt32(oHelpStr[0]);
										dt_month = System.Convert.ToInt32(oHelpStr[1]);
										sText = oHelpStr[2].Trim();
									}
								}
								// A date is marked only if slot 3 is free. The loop then gives
								// every empty slot from 3 down to 0 the holiday mark and colour,
								// but the caption goes only into slot 3.
								if (VALMEMEXCalendar.GetFix(dt_month, dt_day, 3) == (int)VALMEMEXCalendar.Fix.eEmpty)
								{
									for (int x = 3; x >= 0; x--)
									{
										if (VALMEMEXCalendar.GetFix(dt_month, dt_day, x) == (int)VALMEMEXCalendar.Fix.eEmpty)
										{
											if (x == 3)
											{
												VALMEMEXCalendar.SetCap(dt_month, dt_day, x, sText, sText);
											}
											VALMEMEXCalendar.SetFix(dt_month, dt_day, x, VALMEMEXCalendar.Fix.eHoliFix);
											VALMEMEXCalendar.SetColor(dt_month, dt_day, x, VALMEMEXCalendar.colorFix);
										}
									}
								}
							}
							catch (Exception)
							{
								string sMsg = "Country\t: " + sCountry + "\n";
								sMsg += "Month\t: " + dt_month.ToString() + "\n";
								sMsg += "Day\t: " + dt_day.ToString() + "\n";
								sMsg += "Descr.\t: " + sText;
								MessageBox.Show(sMsg, "Format Error in public Holidays", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
						}
					}
				}
				objFile.Close();
			}
		}

		#endregion "External used Procedures"
		#region "Internal used Procedures"
		/// <summary>
		/// Reads the Easter field, so CountryChanged must set it first. A negative iAdd gives a day
		/// before Easter, e.g. -2 gives the Friday.
		/// </summary>
		private DateTime GetEasterModified(int iAdd)
		{
			DateTime dt = new DateTime(Easter.Year, Easter.Month, Easter.Day);
			dt = dt.AddDays(iAdd);

			return dt;
		}

		/// <summary>
		/// Starts at the given day and month in Easter's year and steps forward until the English
		/// weekday name matches sRule, compared case-insensitively; then it adds iAdd. Starting on
		/// Wednesday 1 May 2024 with "monday" gives 6 May.
		/// </summary>
		private DateTime GetSpecialRule(int iDayBeg, int iMonthBeg, string sRule, int iAdd)
		{
			DateTime dt = new DateTime(Easter.Year, iMonthBeg, iDayBeg);
			while (sRule.ToLower().Trim().CompareTo(dt.DayOfWeek.ToString().ToLower()) != 0)
			{
				dt = dt.AddDays(1);
			}
			dt = dt.AddDays(iAdd);

			return dt;
		}
		#endregion "Internal used Procedures"
	}
}

/*
 * Appends text to valmemex.log in a folder built from two static VALMEMEXCalendar fields, creating
 * that folder first if missing.
 */
using System;
using System.IO;

namespace VALMEMEX
{
	/// <summary>
	/// ログファイル書き込み.
	/// </summary>
	class Log
	{
		public Log()
		{
		}

		#region ログ書き込み

		public void WriteLog( String sLog )
		{
			DirectoryInfo dir = new DirectoryInfo( VALMEMEXCalendar.GLOB_AppDir + VALMEMEXCalendar.GLOB_SaveDir );
			if( false == dir.Exists )
			{
				dir.Create();
			}
			// Adds no newline, so callers must supply their own line breaks.
			string filePath = dir.FullName + "\\valmemex.log";
			using( StreamWriter writer = new StreamWriter( filePath, true ) )
			{
				writer.Write( sLog );
			}
		}
		#endregion
	}
}

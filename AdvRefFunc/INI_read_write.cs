namespace AdvRefFunc
{
	using System;
	using System.IO;
	using System.Text;

	/// <summary>
	/// 用于读写INI文件的函数
	/// </summary>
	public class INI_read_write
	{
		/// <summary>
		/// Reads the value of strEntry in section strSection from the file at strIniPath into
		/// strEntryValue. Returns false when any argument is empty, the file is absent, or the
		/// section or entry is missing; strEntryValue is then left unchanged.
		/// </summary>
		public static bool   GetProfileStringEx ( string   strSection,   
			string   strEntry,   ref   string   strEntryValue,   string   strIniPath)   
		{   
			string   strIni   =   "";   
			Stream   FS   =   null;   
			StreamReader   SR   =   null;   

			if(		(strIniPath==   ""   )		|| (strSection       ==   ""   )		|| (strEntry         ==   ""	 ))   
				return   false;   

			try   
			{   
				if   (File.Exists(strIniPath)   ==   false)   
					return   false;   

				FS   =   File.Open(strIniPath,   FileMode.Open,   FileAccess.ReadWrite,   FileShare.ReadWrite);   
			}   
			catch(FileNotFoundException   e)   
			{   
				string   res   =   e.Message;   
			}   

			SR   =   new   StreamReader(FS);   
			try   
			{   
				strIni                =   SR.ReadToEnd()   ;   
			}   
			catch(IOException   e)   
			{   
				string   res   =   e.Message;   
			}   

			if   (strIni.Length   ==   0)   
			{   
				SR.Close();   
				return   false;   
			}   
			// The last line counts as ended even without its line break.
			if   (!strIni.EndsWith("\r\n"))   strIni   +=   "\r\n";   

			int   sectionStart   =   strIni.IndexOf("["   +   strSection   +   "]");   
			if(sectionStart   ==   -1   )   
			{   
				SR.Close();   
				return   false;   
			}   

			int   entryStart,   nextSection,   lineEnd;   
			// Skips the header and its line break. For section "AB" found at sectionStart=0,
			// "[AB]\r\n" is 6 chars, so pos = 0+4+2 = 6.
			int   pos=sectionStart+   4   +   strSection.Length;   
			entryStart   =   strIni.IndexOf(strEntry   +   "=",   pos);   
			// Only a match at the start of a line is the entry; "DllName=" is no match for "Name".
			while   (entryStart   >   0   &&   strIni[entryStart   -   1]   !=   '\n')   entryStart   =   strIni.IndexOf(strEntry   +   "=",   entryStart   +   1);   
			nextSection   =   strIni.IndexOf("[",   pos);   
			// A match beyond the next '[' belongs to a later section, so the entry counts as
			// absent here.
			if(nextSection   !=   -1   &&   entryStart   >   nextSection   )   
			{   
				SR.Close();   
				return   false;   
			}   
			if   (entryStart   ==   -1   )   
			{   
				SR.Close();   
				return   false;   
			}   
			lineEnd   =   strIni.IndexOf("\r\n",   entryStart   +   1);   
			if   (lineEnd   ==   -1   )   
			{   
				SR.Close();   
				return   false;   
			}   
			// The value starts just past '=' and runs up to the CRLF at lineEnd. For entry "Speed" at
			// entryStart=10, pos = 10+1+5 = 16.
			pos=entryStart+   1   +   strEntry.Length;   
			SR.Close();   
			strEntryValue   =   strIni.Substring(pos,   lineEnd   -   pos);   
			return   true;   

		}   



		/// <summary>
		/// Sets strEntry in strSection to strValue. The file must already exist, because the first
		/// open uses FileMode.Open. It is read whole, then rewritten as UTF-16.
		/// </summary>
		public   static   bool   WriteProfileStringEx(   string   strSection,   
			string   strEntry,   string   strValue,   string   strIniPath)   
		{   
			string   strIni   =   "";   
			Stream   FS   =   null;   
			StreamWriter   SW   =   null;   
			StreamReader   SR   =   null;   

			if(		(strIniPath==   ""   )		|| (strSection       ==   ""   )		|| (strEntry         ==   ""	 ))   
				return   false;   

			int   sectionStart   ,entryStart,   nextSection,   lineEnd;   

			try     
			{   
				FS   =   File.Open(strIniPath,   FileMode.Open,   FileAccess.ReadWrite,   FileShare.ReadWrite);   
			}   
			catch(   System.Exception   )     
			{   
				return   false;   
			}   

			SR   =   new   StreamReader(FS);   
			try     
			{   
				strIni=   SR.ReadToEnd()   ;   
				// The reader is closed before the file is reopened with FileMode.Create, which
				// truncates it.
				SR.Close();   
			}   
			catch(   System.Exception   )     
			{   
				return   false;   
			}   

			try     
			{   
				if   (File.Exists(strIniPath)   ==   false)   
					return   false;   

				FS   =   File.Open(strIniPath,   FileMode.Create,   FileAccess.Write,   FileShare.Write);   
			}   
			catch(   System.Exception   )     
			{   
				return   false;   
			}   

			SW   =   new   StreamWriter(FS,   System.Text.Encoding.Unicode);   

			try     
			{   
				// An empty file receives just the new section and entry.
				if   (strIni.Length   ==   0)   
				{   
					SW.Write("["   +   strSection   +   "]\r\n"   +   strEntry   +   "="   +   strValue   +   "\r\n");   
					SW.Close();   
					return   true;   
				}   
			}   
			catch(   System.Exception   )     
			{   
				return   false;   
			}   

			// The last line counts as ended even without its line break, so an entry or header
			// there is found whole.
			if   (!strIni.EndsWith("\r\n"))   strIni   +=   "\r\n";   
			sectionStart   =   strIni.IndexOf("["   +   strSection   +   "]");   
			if(sectionStart   ==   -1   )   
			{   
				// A missing section is added at the very start of the file.
				strIni   =   strIni.Insert(0,   "["   +   strSection   +   "]\r\n"+strEntry+"="+strValue+"\r\n");   
				SW.Write(strIni);   
				SW.Close();   
				return   true;;   
			}   

			int   pos=sectionStart+   4   +   strSection.Length;   
			entryStart   =   strIni.IndexOf   (strEntry   +   "=",   pos);   
			while   (entryStart   >   0   &&   strIni[entryStart   -   1]   !=   '\n')   entryStart   =   strIni.IndexOf(strEntry   +   "=",   entryStart   +   1);   
			nextSection   =   strIni.IndexOf("[",   pos);   
			if   (   (   entryStart   ==   -1   )   ||( (nextSection   !=   -1   )&&(entryStart   >   nextSection)))   
			{   
				// An entry absent from the section is inserted directly after the header line,
				// using the same header length the reader assumes.
				strIni   =   strIni.Insert(pos,   strEntry   +   "="   +   strValue   +   "\r\n");   
				SW.Write(strIni);   
				SW.Close();   
				return   true;   
			}   
			lineEnd           =   strIni.IndexOf("\r\n",   entryStart   +   1)   ;   
			if(lineEnd   ==   -1   )   
			{   
				SW.Close();   
				return   false;   
			}   

			// Only the old text between '=' and the CRLF is replaced; the rest of the file keeps
			// its content.
			pos=entryStart+   1   +   strEntry.Length;   
			strIni   =   strIni.Remove(   pos,   (lineEnd   -   pos));   
			strIni   =   strIni.Insert   (   pos,   strValue);   
			SW.Write(strIni);   
			SW.Close();   
			return   true;   
		}   
	}
}

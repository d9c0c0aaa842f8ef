/*
 * Provides static helpers for startup, key=value settings, translated text lookup, path strings
 * and compression. InitApplication stores the arguments, fills the settings list from the
 * executable's path and a config file next to it, and then parses options into pAppData and the
 * option list. The language table is filled in two passes over the same sources, one to count the
 * entries and one to store them, and _Text only translates once a load has finished. The compress
 * and decompress routines use GZipStream for single byte arrays and SharpZipLib zip streams for
 * folders. The attribute at the end holds a build-date string on the assembly.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace DorbeRex
{
    class SYS
    {
        #region Common routines and environment handling
		internal const string SLASH = @"\";
		internal const char SLASH_CH = '\\';

		/// <summary>
		/// Caps the settings list: SetEnvironment refuses an entry once _env_count+1 reaches this
		/// value, so at most 127 entries are stored.
		/// </summary>
		static readonly int MAX_ENVIRONMENT = 128;
        /// <summary>
        /// Stays 0 until InitEnvironment runs, and while it is 0 SetEnvironment ignores input and
        /// GetEnvironment returns null.
        /// </summary>
        static int _env_init = 0;
        static int _env_count = 0;
        /// <summary>
        /// Holds raw "NAME=value" strings in insertion order, and _env_count is the number of them
        /// in use.
        /// </summary>
        static List<string> _env_values;

        /// <summary>
        /// Settings are loaded before any option is parsed, and the four mode flags are reset to 0
        /// each time. ParValues is only created, and the arguments only scanned, when pOptions has
        /// at least one entry.
        /// </summary>
        internal static void InitApplication(string pExePath,int pArgc,string[] pArgv,APP_DATA pAppData,List<APP_OPTION> pOptions)
        {
            pAppData.ArgC = pArgc;
            pAppData.ArgV = pArgv;

            InitEnvironment(pExePath);

            pAppData.VerbosePrint = 0;
            pAppData.BatchMode = 0;
            pAppData.SkipMenu  = 0; 
            pAppData.WinMode = 0;

            if(pOptions.Count>0)
            {
                pAppData.ParValues = new List<string>(pArgc);
                ScanArguments(pAppData,pOptions);
            }
        }

        /// <summary>
        /// Searches the list in order with a case-insensitive name match and returns the first hit.
        /// An entry with an empty Name ends the search, so entries after it are never matched.
        /// </summary>
        internal static APP_OPTION GetFromAppOptions(string pName,List<APP_OPTION> pAppOption)
        {
			APP_OPTION app_opt=null;

            for(int i=0;i<pAppOption.Count;i++)
            {
                app_opt = pAppOption[i];

                if(app_opt.Name.Length==0)
                {
                    break;
                }

                if(pName.Equals(app_opt.Name,StringComparison.OrdinalIgnoreCase)) return(app_opt);
            }

            return(null);
        }

		/// <summary>
		/// Element 0 of ArgV is skipped. Each argument that starts with '-' is first matched
		/// against the five built-in switches, and a match there is not looked up in pOptions.
		/// Anything that does not start with '-' goes into ParValues and raises ParCount.
		/// </summary>
		internal static void ScanArguments(APP_DATA pAppData,List<APP_OPTION> pOptions)
		{
			APP_OPTION opt;
			List<APP_OPTION> options = new List<APP_OPTION>();

			options.Add(new APP_OPTION("-V"));
			options.Add(new APP_OPTION("-H"));
			options.Add(new APP_OPTION("-B"));
			options.Add(new APP_OPTION("-R"));
			options.Add(new APP_OPTION("-W"));
            pAppData.ParCount = 0;

			for(int i=1;i<pAppData.ArgC;i++)
			{
                string argStr = pAppData.ArgV[i];

                if(argStr[0]=='-')
                {
                    // option

                    opt = GetFromAppOptions(argStr,options);

                    if(opt!=null)
                    {
                        opt.Values.Add(1);
                        opt.Status = 1;
                    }
                    else
                    {
                        opt = GetFromAppOptions(argStr,pOptions);
                        if(opt!=null)
                        {
                            // Type 0 is a plain flag. Types 1, 2 and 3 consume up to NoValues
                            // following arguments as int, float or string. For example, Type 1
                            // with NoValues 2 and the arguments "-N 3 4" gives Values {3,4} and
                            // moves i past both numbers.
                            if(opt.Type==0)
                            {
                                opt.Values.Add(1);
                                opt.Status = 1;
                            }
                            else
                            {
                                for(int j=0;j<opt.NoValues;j++)
                                {
                                    // Missing trailing values are tolerated; i advances once per
                                    // value read. int.Parse and float.Parse use the
                                    // current culture and throw on bad input.
                                    if(i+1>=pAppData.ArgC) break;
                                    string arg1Str = pAppData.ArgV[i+1];
                                    switch(opt.Type)
                                    {
    						    	    case 1: opt.Values.Add(int.Parse(arg1Str));   opt.Status=1; break;
						    		    case 2: opt.Values.Add(float.Parse(arg1Str)); opt.Status=1; break;
						    		    case 3: opt.Values.Add(arg1Str);              opt.Status=1; break;
                                    }
                                    i++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // names
                    pAppData.ParValues.Add(pAppData.ArgV[i]);
                    pAppData.ParCount++;
                }
            }
        }

        /// <summary>
        /// Stores the pair as "pName=pValue", and the name is kept with its case unchanged.
        /// </summary>
        internal static void SetEnvironment(string pName,string pValue)
        {
            if(_env_init==0) return;

            SetEnvironment(pName + "=" + pValue);
        }

        internal static void SetEnvironment(string pValue)
        {
            if(_env_init==0) return;

            // A value that begins with '#' is dropped, so it never reaches the list.
            if(pValue[0]=='#') return;

            if((_env_count+1)==MAX_ENVIRONMENT) return;

            _env_values.Add(pValue);
			_env_count++;
        }

		/// <summary>
		/// "EXE" is stored first, so GetEnvironment, which returns the first match, never lets a
		/// config line named EXE override it. The config file sits in the same folder as pExePath.
		/// </summary>
		internal static void InitEnvironment(string pExePath)
		{
            _env_values = new List<string>(MAX_ENVIRONMENT);

			_env_init = 1;

            SetEnvironment("EXE",pExePath);
            
            string cfgPath = SYS.AddFilename(pExePath,"BYCADWIN.CFG");

			if(File.Exists(cfgPath))
			{
                StreamReader stream = new StreamReader(cfgPath);

                while(true)
                {
                    string dst = stream.ReadLine();
                    if(dst==null) break;
     
                    if(dst.Length == 0) continue; /* empty line */
                    
                    if(dst[0]=='#') continue; /* comment */

                    // Every stored config line is upper-cased, so lookups must use upper-case
                    // names. For example, "path=c:\x" is stored as "PATH=C:\X", and
                    // GetEnvironment("PATH") returns "C:\X".
                    dst = dst.ToUpper();

                    if(dst.Equals(@"<EOF>")) break; /* end of file */

                    SetEnvironment(dst);
                }
                stream.Close();
			}
		}

        /// <summary>
        /// Scans from the front and returns the text after "=" for the first entry whose name is
        /// exactly pName. An entry that only starts with pName, such as "PATHX=..." when looking up
        /// "PATH", fails the '=' check at slen and is passed over.
        /// </summary>
        internal static string GetEnvironment(string pName)
        {
            if(_env_init==0) return(null);

			int slen = pName.Length;

		    for(int i=0;i<_env_count;i++)
		    {
                string dst = _env_values[i];
                if(dst.StartsWith(pName))
                {
                    if(dst[slen]=='=')
                    {
                        return(dst.Substring(slen+1));
                    }
                }
		    }

            return(null);
		}

        #endregion

        #region Language

        /// <summary>
        /// IdLen caches Id's length, the index of the first '|', so _Text can reject an entry by
        /// length before it compares strings.
        /// </summary>
        struct _lang_value
        {
            internal int IdLen;
            internal string Id;
            internal string Value;
        }

        /// <summary>
        /// Set to 1 only after a full two-pass load; any later InitLanguage, InitEnLanguage or
        /// _lang_load_file call then returns at once.
        /// </summary>
        static int _lang_init = 0;
        static int _lang_count = 0;
        static List<_lang_value> _lang_values;

        /// <summary>
        /// Reads the file as windows-1251 text. Lines starting with '/' are comments. '#' lines
        /// change state (1 means include): "#ifdef X" includes when X matches AppId, "#ifndef X"
        /// does the opposite, "#else" flips the state and "#endif" resets it to 1, so directives do
        /// not nest. With pCountOnly set, the method only counts the included lines. Otherwise it
        /// writes them into the slots that were allocated beforehand.
        /// </summary>
        internal static int _lang_load_file(string pTxtFile,int pCountOnly,APP_DATA pAppData)
        {
            if(_lang_init==1) return(0);

            StreamReader stream = new StreamReader(pTxtFile,System.Text.Encoding.GetEncoding("windows-1251"));

            if(stream==null)
            {
                return(0);
            }

			int count = 0;
			int state = 1;

            while(true)
            {
                string dst = stream.ReadLine();
                if(dst==null) break;

                int slen = dst.Length;
                
                if(slen == 0)
                {
                    /* empty line */
                }
				else 
				if(dst[0]=='/')
				{
					/* comment */
				}
				else
				if(dst[0]=='#')
				{
					// AppId is compared at a fixed offset, 7 here ("#ifdef " plus one space) and 8
					// for "#ifndef ", so exactly one space is expected after the keyword.
					if(string.Compare(dst,1,"ifdef",0,5)==0)
					{
						if(string.Compare(dst,7,pAppData.AppId,0,pAppData.AppId.Length)==0) state = 1; else state = 0;
					}
					else 
					if(string.Compare(dst,1,"ifndef",0,6)==0)
					{
						if(string.Compare(dst,8,pAppData.AppId,0,pAppData.AppId.Length)==0) state = 0; else state = 1;
					}
					else 
					if(string.Compare(dst,1,"else",0,4)==0)
					{
						state = (state==1)? 0: 1;
					}
					else 
					if(string.Compare(dst,1,"endif",0,4)==0)
					{
						state = 1;
					}
				}
				else
				{
					if(state==0) continue;

					// The counting pass counts every included line, but this pass stores only
					// lines that contain '|', so some allocated slots can stay empty; _lang_count
					// bounds lookups to the filled ones.
					if(pCountOnly==0)
					{
                        _lang_value value = _lang_values[_lang_count];
                        int indx = dst.IndexOf('|');

                        if(indx!=-1)
                        {
                            // The split is limited to 2 parts, so only the first '|' separates Id
                            // from Value. For example, "OK|Yes|No" gives Id "OK" and Value
                            // "Yes|No".
                            string[] strs = dst.Split(new char[]{'|'},2);
                            value.IdLen = indx;
                            value.Id = strs[0];
                            value.Value = strs[1];
                            _lang_values[_lang_count] = value;
					        _lang_count++;
                        }
					}
					count++;
				}
            }
            stream.Close();

       		return(count);
       	}

		/// <summary>
		/// Replaces the file name of pPath with pCode\pName. For example, "C:\app\x.exe", "RU" and
		/// "a.txt" give "C:\app\RU\a.txt".
		/// </summary>
		internal static string _make_lang_name(string pPath,string pCode,string pName)
		{
			pPath = RemFilename(pPath);
			pPath += SLASH_CH + pCode + SLASH_CH + pName;
			return(pPath);
		}

		/// <summary>
		/// Reads pTexts from index 0 until it reaches the first empty string, which must be
		/// present. Entries after that string are never read.
		/// </summary>
		internal static int _lang_load_array(List<string> pTexts,int pCountOnly)
		{
			int count=0;
			int i = 0;

			for(;;)
			{
				string dst = pTexts[i];
				int slen = dst.Length;

				if(slen==0)
				{
					/* empty line */
					break;
				}

		        if(pCountOnly==0)
		        {
                    _lang_value value = _lang_values[_lang_count];
                    int indx = dst.IndexOf('|');

                    if(indx!=-1)
                    {
                        string[] strs = dst.Split(new char[]{'|'},2);
                        value.IdLen = indx;
                        value.Id = strs[0];
                        value.Value = strs[1];
                        _lang_values[_lang_count] = value;
                        _lang_count++;
                    }
		        }
				count++;

				i++;
			}

       		return(count);
       	}

		/// <summary>
		/// LangFile is a comma-separated list of files under the pCode folder. Both passes must
		/// walk the same list with the same AppId so that the filled entries fit the slots
		/// allocated from the first pass's count.
		/// </summary>
		internal static void InitLanguage(string pExePath,string pCode,APP_DATA pAppData)
		{
            if(_lang_init==1) return;

			int i;
			string lang_name;
			int cnt = 0;

			string[] lang_arr = pAppData.LangFile.Split(new char[]{','});
			cnt = lang_arr.Length;

			int countOnly = 1;
			int lang_count=0;

			for(i=0;i<cnt;i++)
			{
				string src = lang_arr[i];
				int winmode = pAppData.WinMode;

				// A "(D)" prefix is stripped from the file name, and WinMode is set to 0 while
				// that file loads and then restored.
				if(src.StartsWith("(D)"))
				{
					lang_name = _make_lang_name(pExePath,pCode,src.Substring(3));
					pAppData.WinMode = 0;
				}
				else
				{
					lang_name = _make_lang_name(pExePath,pCode,src);
				}
				lang_count += _lang_load_file(lang_name,countOnly,pAppData);
				if(src.StartsWith("(D)"))
				{
					pAppData.WinMode = winmode;
				}
			}

            _lang_values = new List<_lang_value>();
            for(i=0;i<lang_count;i++) _lang_values.Add(new _lang_value());
            _lang_count = 0;

			countOnly = 0;

			for(i=0;i<cnt;i++)
			{
				string src = lang_arr[i];
				int winmode = pAppData.WinMode;

				if(src.StartsWith("(D)"))
				{
					lang_name = _make_lang_name(pExePath,pCode,src.Substring(3));
					pAppData.WinMode = 0;
				}
				else
				{
					lang_name = _make_lang_name(pExePath,pCode,src);
				}
				_lang_load_file(lang_name,countOnly,pAppData);
				if(src.StartsWith("(D)"))
				{
					pAppData.WinMode = winmode;
				}
			}

			_lang_init = 1;
		}

		/// <summary>
		/// Loads the same way as InitLanguage, but from an in-memory list that ends at an empty
		/// string, and with no "#" directives.
		/// </summary>
		internal static void InitEnLanguage(List<string> pTexts)
		{
			if(_lang_init==1) return;

            int countOnly = 1;

			int lang_count = _lang_load_array(pTexts,countOnly);

            _lang_values = new List<_lang_value>(lang_count);
            for(int i=0;i<lang_count;i++) _lang_values.Add(new _lang_value());
            _lang_count = 0;

			countOnly = 0;
			_lang_load_array(pTexts,countOnly);

			_lang_init = 1;
		}

        /// <summary>
        /// Returns pText itself when loading has not finished or no entry matches. Otherwise it
        /// returns the Value of the first entry whose Id equals pText.
        /// </summary>
        internal static string _Text(string pText)
        {
            if(_lang_init==0) return(pText);
            if(pText==null) return(null);

			int textLen = pText.Length;

		    for(int i=0;i<_lang_count;i++)
		    {
                _lang_value value = _lang_values[i];

				if(value.IdLen != textLen) continue;
                if(string.Compare(value.Id,pText)==0) return(value.Value);
		    }
            return(pText);
        }
        #endregion

        #region File naming
        /// <summary>
        /// Keeps everything up to and including the last backslash, then appends pFileName. With no
        /// backslash the index is -1, so the result is pFileName alone.
        /// </summary>
        internal static string AddFilename(string pPathName,string pFileName)
        {
            int indx = pPathName.LastIndexOf(SYS.SLASH_CH);
            pPathName = pPathName.Substring(0,indx+1);
            pPathName += pFileName;
			return(pPathName);
        }

        /// <summary>
        /// Drops the last backslash and everything after it, so pPathName must contain a backslash.
        /// </summary>
        internal static string RemFilename(string pPathName)
        {
            int indx = pPathName.LastIndexOf(SYS.SLASH_CH);
            pPathName = pPathName.Substring(0,indx);
			return(pPathName);
        }

        internal static string AddExtension(string pPathName,string pExt)
        {
            pPathName += pExt;
			return(pPathName);
        }

        /// <summary>
        /// Cuts at the last '.', so pPathName must contain one.
        /// </summary>
        internal static string RemExtension(string pPathName)
        {
            int indx = pPathName.LastIndexOf('.');
            pPathName = pPathName.Substring(0,indx);
			return(pPathName);
        }

        /// <summary>
        /// Treats '/', '\' and ':' as separators. For example, "C:file.txt" gives "file.txt", and a
        /// name with no separator comes back unchanged.
        /// </summary>
        internal static string GetFilename(string pPathName)
        {
            int indx = pPathName.LastIndexOfAny(new char[] {'/',SLASH_CH,':'});
            
            if(indx==-1) return(pPathName);

			return(pPathName.Substring(indx+1));
        }
        #endregion

        #region Decompress routines
        /// <summary>
        /// The decompressed bytes are decoded with the cp866 code page.
        /// </summary>
        internal static string DecompressToString(byte[] inpBytes)
        {
            byte[] bts = DecompressToBytes(inpBytes);
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("cp866");
            return(enc.GetString(bts));
        }

        internal static void DecompressToFile(byte[] inpBytes,string fileName)
        {
            byte[] outBytes = DecompressToBytes(inpBytes);
            File.WriteAllBytes(fileName,outBytes);
        }

        /// <summary>
        /// Copies the decompressed stream in 1024-byte chunks. MemoryStream.ToArray still returns
        /// the data after Close.
        /// </summary>
        internal static byte[] DecompressToBytes(byte[] inpBytes)
        {
            MemoryStream inp = new MemoryStream(inpBytes);
            MemoryStream outp = new MemoryStream();
            System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(inp,System.IO.Compression.CompressionMode.Decompress);
            byte[] buffer = new byte[1024];
            int bytes = 0;
            while((bytes = gzip.Read(buffer,0,buffer.Length))>0)
            {
                outp.Write(buffer,0,bytes);
            }
            outp.Flush();
            outp.Close();
            inp.Close();
            gzip.Close();
            return(outp.ToArray());
        }

        /// <summary>
        /// Returns the number of file entries written under outPath, and folder entries and skipped
        /// entries are not counted.
        /// </summary>
        internal static int   DecompressToPath(byte[] inpBytes,string outPath)
        {
            int count = 0;
            
            MemoryStream zipInput = new MemoryStream(inpBytes);
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(zipInput);
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = null;
            byte[] buffer = new byte[4096];
            string basePath = System.IO.Path.GetFullPath(outPath + SLASH);
            while((entry = zipStream.GetNextEntry())!=null)
            {
                long size = entry.Size;
                string filePath = System.IO.Path.GetFullPath(outPath + SLASH + entry.Name);
                // The entry name is resolved to a full path, and the entry is skipped unless that
                // path lies under outPath. For example, with outPath "C:\out", the entry
                // "..\x.txt" resolves to "C:\x.txt" and is skipped.
                if(!filePath.StartsWith(basePath,StringComparison.OrdinalIgnoreCase)) continue;
                string dirPath = System.IO.Path.GetDirectoryName(filePath);
                if(!Directory.Exists(dirPath)) Directory.CreateDirectory(dirPath);
                // A folder entry ("name/") has no data: its folder is made above and nothing is
                // written or counted.
                if(entry.IsDirectory) continue;
                // Any existing file at the target path is deleted, so the entry replaces it
                // completely.
                if(File.Exists(filePath)) File.Delete(filePath);
                FileStream zipExport = File.OpenWrite(filePath);
                for(long i=0;i<size || size<0;i++)
                {
                    // Copies one byte per loop, Size times; an entry whose Size is unknown
                    // (negative) is copied until its data ends.
                    if(zipStream.Read(buffer,0,1)<1) break;
                    zipExport.Write(buffer,0,1);
                }
                zipExport.Close();
                count++;
            }
            zipStream.Close();
            return(count);
        }
        #endregion

        #region Compress routines
        internal static byte[] CompressFromFile(string fileName)
        {
            byte[] fileByte = File.ReadAllBytes(fileName);
            return(CompressFromBytes(fileByte));
        }

        /// <summary>
        /// The gzip stream is closed before ToArray so that its final block and trailer are in the
        /// output.
        /// </summary>
        internal static byte[] CompressFromBytes(byte[] inpBytes)
        {
            MemoryStream outp = new MemoryStream();
            System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(outp,System.IO.Compression.CompressionMode.Compress);
            gzip.Write(inpBytes,0,inpBytes.Length);
            gzip.Flush();
            gzip.Close();
            outp.Close();
            return(outp.ToArray());
        }

        /// <summary>
        /// When tempFileName is null, a new temp file is used. keepTempFile only decides whether
        /// the zip file stays on disk after its bytes are read.
        /// </summary>
        internal static byte[] CompressFromPath(string pathName,string tempFileName,bool keepTempFile)
        {
            if(tempFileName==null) tempFileName = System.IO.Path.GetTempFileName();
            CompressFolder(pathName,"*",tempFileName);
            byte[] bytes = File.ReadAllBytes(tempFileName);
            if(!keepTempFile) File.Delete(tempFileName);
            return(bytes);
        }

        /// <summary>
        /// Like CompressFromPath but takes a pattern list, and the temp zip is always deleted.
        /// </summary>
        internal static byte[] CompressFilesFromPath(string pathName,string searchPattern)
        {
            string tempFileName = System.IO.Path.GetTempFileName();
            CompressFolder(pathName,searchPattern,tempFileName);
            byte[] bytes = File.ReadAllBytes(tempFileName);
            File.Delete(tempFileName);
            return(bytes);
        }

        /// <summary>
        /// A pattern of "*" takes every file in every subfolder. Any other pattern is split on '|',
        /// for example "*.txt|*.cfg", and each part searches only the top folder. Returns the
        /// number of files added.
        /// </summary>
        internal static int CompressFolder(string folderName,string searchPattern,string zipFileName)
        {
            int count = 0;
            string[] fileNames = null;

            if(searchPattern.Equals("*"))
            {
                fileNames = Directory.GetFiles(folderName,searchPattern,SearchOption.AllDirectories);
            }
            else
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                string[] strs = searchPattern.Split(new char[] {'|'},StringSplitOptions.RemoveEmptyEntries);
                foreach(string str in strs)
                {
                    list.AddRange(Directory.GetFiles(folderName,str,SearchOption.TopDirectoryOnly));
                }
                fileNames = (string[])list.ToArray(typeof(string));
            }

            using(ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipOutput = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zipFileName)))
            {
                // Level 9 is the highest deflate compression SharpZipLib offers.
                zipOutput.SetLevel(9);
     
                byte[] buffer = new byte[4096];
                
                foreach(string fileName in fileNames)
                {
                    // Entry names are made relative by removing folderName from the front of
                    // the full path. With "C:\data" and "C:\data\sub\a.txt" the entry becomes
                    // "sub\a.txt".
                    string newFileName = fileName.Substring(folderName.Length);
                    if(newFileName.StartsWith(SLASH)) newFileName = newFileName.Substring(1);
                    ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(newFileName);
                    zipEntry.DateTime = DateTime.Now;
                    // Entries are stamped with the current time, and IsUnicodeText marks their
                    // names as UTF-8.
                    zipEntry.IsUnicodeText = true;
                    zipOutput.PutNextEntry(zipEntry);

                    using(System.IO.FileStream fileInput = File.OpenRead(fileName))
                    {
                        int bytes;
                        do
                        {
                            bytes = fileInput.Read(buffer,0,buffer.Length);
                            // The loop ends only after a read returns 0, and writing those 0 bytes
                            // adds nothing to the entry.
                            zipOutput.Write(buffer,0,bytes);
                        }
                        while(bytes>0);
                    }
                    count++;
                }
                zipOutput.Finish();
                zipOutput.Close();
            }
            return(count);
        }

        #endregion
    }
}

/// <summary>
/// An assembly-level attribute that carries a build-date string, which can only be set through the
/// constructor.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
public class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate {get;private set;}
    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }
}

/*
 * Converts one font file at a time by writing a script for the bundled fontforge.exe, running it
 * as a child process and reporting the outcome to the MainWindow in commandDelegate. convertFont
 * builds the script from the FXStatus names and the shared target, platform and encoding fields.
 * saveScriptData writes it to a single cache file, and runFFScript runs it. runFFScript then turns
 * the generated .ttf into EOT or WOFF2 with two more bundled tools, patches SVG output and writes
 * test HTML pages. Tool output is gathered into responseData, errorData and gotCorruptedFile,
 * which each run resets and reads back, so conversions must run one after another.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace FontXChange
{
	/// <summary>
	/// Holds the options for the current conversion in public fields that callers set before
	/// calling convertFont or convertWebFontsAll; every method reads them at call time.
	/// </summary>
	class FFManager
	{		
		/// <summary>
		/// Receives commandFailed and commandDidFinish for every conversion and supplies the
		/// progress window and the font table used when deciding whether to open a test page; only
		/// the finish callback checks it for null, so the other paths need it set.
		/// </summary>
		public MainWindow commandDelegate;

		//outputs
		public ConversionType conversionTarget;
		/// <summary>
		/// Read by convertFont, getOutputTargetPath, getEncodingName and runFFScript, so it must be
		/// set before convertFont; convertWebFontsAll overwrites it and leaves it at kWebFontEOT.
		/// </summary>
		public ConversionPlatform conversionPlatform;
		/// <summary>
		/// Values ordered after kEncodingKeepOriginal add a Reencode step for non-CID fonts, and
		/// getEncodingName maps the value to the script's encoding name.
		/// </summary>
		public ConversionEncoding conversionEncoding;
		/// <summary>
		/// While false, log writes nothing at all.
		/// </summary>
		public bool doLogging;
		/// <summary>
		/// The first logged message of the session deletes the old log file and clears this flag,
		/// so later messages append.
		/// </summary>
		public bool isFirstRun = true;
		public List<FXFontFile> fontFileItems = new List<FXFontFile>();
		/// <summary>
		/// One entry per test page held back because several fonts were checked, always with the
		/// keys path and fontFileName, which generateTableHTMLFile reads back.
		/// </summary>
		public List<Dictionary<string, string>> htmlDocsList = new List<Dictionary<string, string>>();
		
		//private
		private const int WEB_FONTS_COUNT = 4;
		private bool isConvertingAllWebFonts;
		/// <summary>
		/// One fixed script file shared by every conversion: saveScriptData replaces it,
		/// fontforge.exe reads it and cleanUpScriptFiles deletes it, so two conversions running at
		/// once would overwrite each other's script.
		/// </summary>
		private string scriptFilePath = FileManager.AllUsersDataFolder + "cache";
		/// <summary>
		/// Supplies overwriteExisting, useFontName, generateAFM, generatePFB, generateHTMLfile and
		/// showHTMLfile.
		/// </summary>
		private FXSettings settings = new FXSettings();
		/// <summary>
		/// When true, Reencode is written with a second argument of 1.
		/// </summary>
		private bool forceEncoding;
		
		//command tracking for response
		private String commandName;
		/// <summary>
		/// Collects every stdout and stderr line of fontforge.exe with no separators; on failure it
		/// is cleaned and passed to commandFailed.
		/// </summary>
		private String responseData;
		/// <summary>
		/// Cleared at the start of each conversion and of each makeEOT or makeWOFF2 run; those two
		/// treat any non-empty value as failure.
		/// </summary>
		private String errorData;
		/// <summary>
		/// Set when a line of tool output contains Corrupted; it picks the failure message in
		/// runFFScript.
		/// </summary>
		private bool gotCorruptedFile = false;

		/// <summary>
		/// Builds the whole script as text, one command per line, then saves and runs it;
		/// runFFScript waits for every child process, so this returns only after the outcome has
		/// been reported through commandFailed or commandDidFinish.
		/// </summary>
		public void convertFont(FXStatus fontStatus, String toFolderPath)
		{
			// Resets the per-run state that the output handlers and runFFScript read back; without
			// it a previous run's text or corrupted flag would leak into this one.
			commandName = "convertFont";
			responseData = "";
			errorData = "";
			gotCorruptedFile = false;
			
			String cmd = "";
			// Family starts as the full PSname; the CID names below use that value before it is
			// trimmed further down.
			String Family = fontStatus.PSname;
			String style = fontStatus.fontStyle;
			// A null style becomes empty so the script strings and the SetMacStyle check work with
			// it.
			if(style == null) style = "";
			String outputFile = getOutputTargetPath(fontStatus, toFolderPath);
			String ext = System.IO.Path.GetExtension(outputFile);
			// GetExtension sees only the last suffix, so for a name like Foo.ttf.bin ext is
			// widened to .ttf.bin and names rebuilt below keep both parts.
			if(ext == ".bin"){
				if(outputFile.Contains(".ttf.bin")){
					ext = ".ttf.bin";
				}
			}

			// The script needs the forward-slash form, for example C:\Fonts\A.ttf becomes
			// /C/Fonts/A.ttf.
			String Input = windowsToPOSIXpath(fontStatus.fontPath); //cygwin path is special!

			if (fontStatus.fontType == FontType.TrueType || fontStatus.fontType == FontType.TrueTypeCollection) 
			{
				// For a face inside a collection, index N is appended to the input as (N) so the
				// script opens that face, and the style goes into the output name, for example
				// Foo.ttf becomes Foo (Bold).ttf, so faces of one collection don't share a file;
				// index 0 leaves both names unchanged.
				if(fontStatus.index > 0){
					Input = Input + "(" + fontStatus.index.ToString() + ")";
					outputFile = Directory.GetParent(outputFile).FullName + "\\" + Path.GetFileNameWithoutExtension(outputFile) + " (" + fontStatus.fontStyle + ")" + ext;
				}
			}
			
			//check options when saving with the same name, if the file already exists, append numbers to the name
			if (!settings.overwriteExisting) 
			{
				// Tries numbered names in the same folder until one is free, for example Foo.ttf,
				// then Foo1.ttf, then Foo2.ttf; the number is always appended to the original base
				// name.
				if(System.IO.File.Exists(outputFile))
				{
					int i = 1;
					String dir = Directory.GetParent(outputFile).FullName;
					String tempfname = Path.GetFileNameWithoutExtension(outputFile);
					while(System.IO.File.Exists(outputFile)){
						outputFile = dir + "\\" + tempfname + i.ToString() + ext;
						i++;
					}
				}
			}

			// addLine puts a newline before each later command, so this Open call stays the
			// script's first line.
			StringBuilder script = new StringBuilder("Open(\"" + Input + "\",1)"); //1=toslide/hints nothing

			if (fontStatus.fontType == FontType.OpenType || fontStatus.fontType == FontType.WebOpenType || 
				fontStatus.fontType == FontType.TrueType) 
			{
				// The CID block runs only when the opened font reports a CID family name; it runs
				// CIDFlatten and sets the CID names before the general names below.
				addLine("if (Strlen($cidfamilyname) != 0)", script);
				addLine(" CIDFlatten()", script);
				
				if (fontStatus.modifiedFontName != null) {
					cmd = "CIDSetFontNames(\"" + escapeScriptString(fontStatus.modifiedPSname) + "\",\"" + escapeScriptString(fontStatus.modifiedFamilyName) + "\"," +
									"\"" + escapeScriptString(fontStatus.modifiedFontName) + "\",\"" + escapeScriptString(fontStatus.modifiedFontStyle) + "\"," +
									"\"" + escapeScriptString(fontStatus.modifiedCopyright) + "\",\"" + escapeScriptString(fontStatus.modifiedFontVersion) + "\")";
				}else{
					cmd = "CIDSetFontNames(\"" + escapeScriptString(fontStatus.PSname) + "\",\"" + escapeScriptString(Family) + "\",\"" + escapeScriptString(fontStatus.fontName) + "\",\"" + escapeScriptString(style) + "\",\"\",\"" + escapeScriptString(fontStatus.fontVersion) + "\")";
				}

				addLine(cmd, script);
				addLine("endif", script);
			}

			// Family is cut to the part of PSname before the first hyphen, for example
			// Helvetica-Bold gives Helvetica, and fixedFamily keeps that value for the name
			// records; without a hyphen both stay the full PSname.
			String fixedFamily = Family;
			if (fontStatus.PSname.Contains("-"))
			{
				int index = fontStatus.PSname.IndexOf("-");
				Family = fontStatus.PSname.Substring(0, index);
				fixedFamily = Family;
			}else{
				Family = fontStatus.PSname;
			}

			// The same name set as the CID block, written for every font type and now with the
			// trimmed Family.
			if (fontStatus.modifiedFontName != null) {
				cmd = "SetFontNames(\"" + escapeScriptString(fontStatus.modifiedPSname) + "\",\"" + escapeScriptString(fontStatus.modifiedFamilyName) + "\""
						+ ",\"" + escapeScriptString(fontStatus.modifiedFontName) + "\",\"" + escapeScriptString(fontStatus.modifiedFontStyle) + "\",\"" + escapeScriptString(fontStatus.modifiedCopyright) + "\",\"" + escapeScriptString(fontStatus.modifiedFontVersion) + "\")";
			}else{
				cmd = "SetFontNames(\"" + escapeScriptString(fontStatus.PSname) + "\",\"" + escapeScriptString(Family) + "\""
						+ ",\"" + escapeScriptString(fontStatus.fontName) + "\",\"" + escapeScriptString(style) + "\",\"\",\"" + escapeScriptString(fontStatus.fontVersion) + "\")";
			}

			addLine(cmd, script);

			if(fontStatus.modifiedCopyright != null) {
				cmd = "SetTTFName(0x409,0,\"" + escapeScriptString(fontStatus.modifiedCopyright) + "\")";
				addLine(cmd, script);
			}

			// With useFontName, record 1 gets fontName alone when it differs from the trimmed
			// family, else fontName plus style, for example name Arial with family Arial and style
			// Bold gives Arial Bold; without it record 1 gets the family, or the edited family
			// when names were changed.
			if(settings.useFontName){
				if(fontStatus.fontName != fixedFamily){
					if(fontStatus.modifiedFontName != null){
						cmd = "SetTTFName(0x409,1,\"" + escapeScriptString(fontStatus.modifiedFontName) + "\")";
					}else{
						cmd = "SetTTFName(0x409,1,\"" + escapeScriptString(fontStatus.fontName) + "\")";
					}
				}else{
					if(fontStatus.modifiedFontName != null){
						cmd = "SetTTFName(0x409,1,\"" + escapeScriptString(fontStatus.modifiedFontName) + " " + escapeScriptString(fontStatus.modifiedFontStyle) + "\")";
					}else{
						cmd = "SetTTFName(0x409,1,\"" + escapeScriptString(fontStatus.fontName) + " " + escapeScriptString(fontStatus.fontStyle) + "\")";
					}
				}
				addLine(cmd, script);
			}else{
				if(fontStatus.modifiedFontName != null){
					cmd = "SetTTFName(0x409,1,\"" + escapeScriptString(fontStatus.modifiedFamilyName) + "\")";
				}else{
					cmd = "SetTTFName(0x409,1,\"" + escapeScriptString(fixedFamily) + "\")";
				}
				addLine(cmd, script);
			}

			// Record 3 gets the local current time in the general G format plus a fixed suffix, so
			// each run writes a different value.
			DateTime today = DateTime.Now;
			string dateStr = today.ToString("G") + " FontXChange for Windows";
			cmd = "SetTTFName(0x409,3,\"" + dateStr + "\")";
			
			addLine(cmd, script);

			// Records 4, 5 and 6 take the edited value when present and the original otherwise;
			// record 4 tests modifiedFontName while 5 and 6 test their own modified fields.
			if(fontStatus.modifiedFontName != null) {
				cmd = "SetTTFName(0x409,4,\"" + escapeScriptString(fontStatus.modifiedFontName) + "\")";
			}else{
				cmd = "SetTTFName(0x409,4,\"" + escapeScriptString(fontStatus.fontName) + "\")";
			}
			
			addLine(cmd, script);

			if(fontStatus.modifiedFontVersion != null) {
				cmd = "SetTTFName(0x409,5,\"" + escapeScriptString(fontStatus.modifiedFontVersion) + "\")";
			}else{
				cmd = "SetTTFName(0x409,5,\"" + escapeScriptString(fontStatus.fontVersion) + "\")";
			}
			
			addLine(cmd, script);

			if(fontStatus.modifiedPSname != null) {
				cmd = "SetTTFName(0x409,6,\"" + escapeScriptString(fontStatus.modifiedPSname) + "\")";
			}else{
				cmd = "SetTTFName(0x409,6,\"" + escapeScriptString(fontStatus.PSname) + "\")";
			}
			
			addLine(cmd, script);

			// An edited style wins, the original style is used only when non-empty, and with
			// neither no SetMacStyle line is written.
			if(fontStatus.modifiedFontStyle != null){
				cmd = "SetMacStyle(\"" + escapeScriptString(fontStatus.modifiedFontStyle) + "\")";
				addLine(cmd, script);
			}else if(style != ""){
				cmd = "SetMacStyle(\"" + escapeScriptString(style) + "\""+ ")";
				addLine(cmd, script);
			}

			//set the fond name for legacy mac applications (they need a valid filename for this)
			addLine("if (Strlen($cidfamilyname) == 0)", script);
			
			// Spaces become hyphens, for example My Font gives My-Font; with edited names the
			// edited PSname is used as it is.
			String monolithicName = fontStatus.PSname.Replace(" ", "-");
			if(fontStatus.modifiedFontName != null) monolithicName = fontStatus.modifiedPSname;
			cmd = "SetFondName(\"" + escapeScriptString(monolithicName) + "\")";
			addLine(cmd, script);
			// Reencode sits inside the same non-CID block, so CID fonts keep their encoding
			// whatever was chosen.
			if(conversionEncoding > ConversionEncoding.kEncodingKeepOriginal){
				String encName = getEncodingName(conversionEncoding);
				String encCmd;
				if (forceEncoding)
				{
					encCmd = "Reencode(\"" + encName + "\", 1)";
				}else{
					encCmd = "Reencode(\"" + encName + "\")";
				}
				addLine(encCmd, script);
			}
			// Closes the block opened before SetFondName; the Reencode step must stay before this
			// line.
			addLine("endif", script);

			// In this mode the glyphs at one set of five code points are copied over five other
			// code points, once for each of two groups, so the output differs from the source
			// font.
			if (Program.isWindowCacheMode) 
			{
				addLine("SelectSingletons(68, 69, 77, 79, 32)", script); //specifically DEMO!
				addLine("Copy()", script);
				addLine("SelectSingletons(65, 66, 67, 68, 69)", script);
				addLine("Paste()", script);
				addLine("SelectSingletons(100, 101, 109, 111, 32)", script); //specifically DEMO!
				addLine("Copy()", script);
				addLine("SelectSingletons(97, 98, 99, 100, 101)", script);
				addLine("Paste()", script);
			}
			
			//adjust for cygwin
			String unixPathFile = outputFile;
			// unixPathFile keeps the Windows form for the existence check and post-processing in
			// runFFScript, while the script gets the POSIX form.
			outputFile = windowsToPOSIXpath(outputFile); //Cygwin (POSIX) style path!

			// The Generate call depends on target and platform: Type 1 for Macintosh marks bitmaps
			// available and generates twice, first with the bin option; Type 1 for Windows uses
			// flag 3 or 2 by generateAFM; OpenType and TrueType use flag 0; web fonts and anything
			// else use the bare call, where the extension from getOutputTargetPath is the only
			// format hint.
			if (conversionTarget == ConversionType.kTargetType1 && conversionPlatform == ConversionPlatform.kMacintosh)
			{
				addLine("a = Array(1)", script);
				addLine("a[0] = 12", script);
				addLine("BitmapsAvail(a)", script);
				cmd = "Generate(\"" + outputFile + "\",\"bin\",8)";
				addLine(cmd, script);
				cmd = "Generate(\"" + outputFile + "\")";
				addLine(cmd, script);

			} else if (conversionTarget == ConversionType.kTargetType1 && conversionPlatform == ConversionPlatform.kWindows)
			{
				if (settings.generateAFM)
				{
					cmd = "Generate(\"" + outputFile + "\", \"\", 3)";
				}else{
					cmd = "Generate(\"" + outputFile + "\", \"\", 2)";
				}
				addLine(cmd, script);

			}else if (conversionTarget == ConversionType.kTargetOpenType || conversionTarget == ConversionType.kTargetTrueType) {

				cmd = "Generate(\"" + outputFile + "\", \"\", 0)";
				addLine(cmd, script);

			}else{

				cmd = "Generate(\"" + outputFile + "\")";
				addLine(cmd, script);

			}

			addLine("Close()", script);

			// Nothing runs if the script can't be saved, since saveScriptData has already reported
			// the failure; the list order (status, Windows output path, EOT flag, WOFF2 flag) is
			// what runFFScript reads back by index.
			if (saveScriptData(script.ToString(), fontStatus.fontPath))
			{
				bool isWebFontEOT = conversionPlatform == ConversionPlatform.kWebFontEOT;
				bool isWebFontWOFF2 = conversionPlatform == ConversionPlatform.kWebFontWOFF2;
				List<Object> paramList = new List<Object>{fontStatus, unixPathFile, isWebFontEOT, isWebFontWOFF2};
				log("convertFont", script.ToString());
				runFFScript(paramList);
			}
		}
	
		/// <summary>
		/// Adds a leading slash, turns backslashes into slashes and drops every colon, so
		/// C:\a\b.ttf gives /C/a/b.ttf; a network path such as \\srv\x first gives ///srv/x and the
		/// extra slash is cut to //srv/x, while inputs shorter than three characters skip that
		/// check.
		/// </summary>
		String windowsToPOSIXpath(String inPath)
		{
			String outPath = "/" + inPath.Replace("\\", "/"); //most systems can use / in addition to \\
			outPath = outPath.Replace(":", "");

			if((outPath.Length > 2) && (outPath.Substring(0, 3) == "///"))
				outPath = outPath.Substring(1, outPath.Length - 1);
			
			return outPath;
		}

		/// <summary>
		/// Puts the newline before the text, so the script never ends with a newline and its first
		/// line is whatever the builder was created with.
		/// </summary>
		void addLine(String lineStr, StringBuilder scriptStr)
		{
			scriptStr.Append("\n" + lineStr);
		}

		/// <summary>
		/// Prepares a value for a double-quoted script string: backslashes are doubled first so the
		/// escapes added after them aren't doubled again, quotes get a backslash, carriage returns
		/// are dropped and line feeds become \n, for example 5"x\y becomes 5\"x\\y; null gives an
		/// empty string, so missing modified fields can be passed directly.
		/// </summary>
		private static String escapeScriptString(String value)
		{
			if (value == null) return "";
			return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n");
		}
		
		/// <summary>
		/// Serialized on the instance because each call opens, appends to and closes the same file.
		/// Certain fixed words in the message are replaced with # before writing, and the log lives
		/// in the user's Personal folder.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)] //the stdout and stderr handlers log on separate threads
		void log(String functionName, String message)
		{
			if (doLogging)
			{
				string logMessage = message.Replace("FontForge", "#");
				logMessage = logMessage.Replace("fontforge", "#");
				logMessage = logMessage.Replace("George Williams", "#");
				
				string sPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\FontXChange_Log.txt";
				
				if (isFirstRun)
				{
					if (System.IO.File.Exists(sPath))
					{
						System.IO.File.Delete(sPath);
					}
					isFirstRun = false;
				}
				
				StreamWriter logFile = System.IO.File.AppendText(sPath);
				logFile.WriteLine("{0} {1} [{2}]", System.DateTime.Now.ToLongTimeString(), System.DateTime.Now.ToLongDateString(), functionName);
				logFile.WriteLine(logMessage);
				logFile.WriteLine("-------------------------------");
				logFile.Close();
			}
		}

		/// <summary>
		/// Runs four full conversions of the same font with the web font target, one per format;
		/// each convertFont call waits for its tools, so they run in order without sharing the
		/// script file at once. EOT must come last because runFFScript writes the HTML page only on
		/// that pass, after the other three files exist. conversionTarget and conversionPlatform
		/// stay at kTargetWebFont and kWebFontEOT afterwards.
		/// </summary>
		public void convertWebFontsAll(FXStatus font, String toFolderPath){
			isConvertingAllWebFonts = true;
			conversionTarget = ConversionType.kTargetWebFont;
			for(int i = 0; i < WEB_FONTS_COUNT; i++){
				switch(i){
					case 0:
						conversionPlatform = ConversionPlatform.kWebFontWOFF;
						break;
					case 1:
						conversionPlatform = ConversionPlatform.kWebFontWOFF2;
						break;
					case 2:
						conversionPlatform = ConversionPlatform.kWebFontSVG;
						break;
					case 3:
						conversionPlatform = ConversionPlatform.kWebFontEOT; //last item is important for html generation
						break;
				}				
				convertFont(font, toFolderPath);
			}
			isConvertingAllWebFonts = false;
		}
		
		/// <summary>
		/// Turns the intermediate .ttf from the script into an .eot with the same base name in the
		/// same folder, for example C:\out\Foo.ttf gives C:\out\Foo.eot, using the bundled
		/// ttf2eot.exe. The .ttf is then deleted, so an EOT pass leaves only the .eot. Any stderr
		/// line counts as failure and is reported.
		/// </summary>
		public void makeEOT(String trueTypeFilePath)
		{
			log("makeEOT", trueTypeFilePath);
			
			string exePath = Path.Combine("Resources", "cygwin", "bin", "ttf2eot.exe");
			
			string eotPath = Directory.GetParent(trueTypeFilePath).FullName + "\\" + Path.GetFileNameWithoutExtension(trueTypeFilePath) + ".eot";
			
			//make sure the original file does not mess up the output directory
			File.SetAttributes(trueTypeFilePath, File.GetAttributes(trueTypeFilePath) | FileAttributes.Hidden);
			
			// Cleared so that only this tool's stderr decides failure below.
			errorData = "";
    		Process proc = new Process();
    		proc.StartInfo.FileName = exePath;
    		proc.StartInfo.UseShellExecute = false;
    		proc.StartInfo.RedirectStandardInput = true;
    		proc.StartInfo.RedirectStandardOutput = true;
    		proc.StartInfo.RedirectStandardError = true;
			proc.StartInfo.Arguments = "\"" + trueTypeFilePath + "\" \"" + eotPath + "\""; 
    		proc.StartInfo.CreateNoWindow = true;
			proc.StartInfo.Verb = "runas";
    		proc.EnableRaisingEvents = true;
			
			proc.OutputDataReceived += new DataReceivedEventHandler(makeEOT_OutputDataReceived);
			proc.ErrorDataReceived += new DataReceivedEventHandler(makeEOT_ErrorDataReceived);
			proc.Exited += new System.EventHandler(makeEOT_Exited);
			
			proc.Start();
			// PriorityClass can be set only once the process has started.
			proc.PriorityClass = ProcessPriorityClass.High;
			proc.BeginErrorReadLine();
			proc.BeginOutputReadLine();
			// Parameterless WaitForExit after asynchronous reads also waits for the redirected
			// streams to drain, so errorData is complete when checked.
			proc.WaitForExit();
			proc.Close();
			
			if(errorData != "") commandDelegate.commandFailed(commandName, responseData, errorData, trueTypeFilePath);
			
			if(File.Exists(trueTypeFilePath)) File.Delete(trueTypeFilePath);
		}
		
		void makeEOT_Exited(object sender, System.EventArgs e)
		{
			
		}
		
		void makeEOT_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
		{
			if (e.Data != null) log("makeEOT_OutputDataReceived", e.Data);
		}
		
		/// <summary>
		/// Keeps only the latest stderr line; makeEOT treats any line as an error.
		/// </summary>
		void makeEOT_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
		{
			if (e.Data != null){
				log("makeEOT_ErrorDataReceived", e.Data);
				errorData = e.Data;
			}
		}
		
		/// <summary>
		/// Follows the same flow as makeEOT with woff2_compress.exe, which gets only the .ttf path;
		/// the .ttf is hidden first and deleted afterwards whatever the tool wrote.
		/// </summary>
		public void makeWOFF2(String trueTypeFilePath)
		{
			log("makeWOFF2", trueTypeFilePath);
			
			//https://github.com/google/woff2
			
			string exePath = Path.Combine("Resources", "cygwin", "bin", "woff2_compress.exe");
			
			//make sure the original file does not mess up the output directory
			File.SetAttributes(trueTypeFilePath, File.GetAttributes(trueTypeFilePath) | FileAttributes.Hidden);
			
			errorData = "";
    		Process proc = new Process();
    		proc.StartInfo.FileName = exePath;
    		proc.StartInfo.UseShellExecute = false;
    		proc.StartInfo.RedirectStandardInput = true;
    		proc.StartInfo.RedirectStandardOutput = true;
    		proc.StartInfo.RedirectStandardError = true;
			proc.StartInfo.Arguments = "\"" + trueTypeFilePath + "\""; 
    		proc.StartInfo.CreateNoWindow = true;
			proc.StartInfo.Verb = "runas";
    		proc.EnableRaisingEvents = true;
			
			proc.OutputDataReceived += new DataReceivedEventHandler(makeWOFF2_OutputDataReceived);
			proc.ErrorDataReceived += new DataReceivedEventHandler(makeWOFF2_ErrorDataReceived);
			proc.Exited += new System.EventHandler(makeWOFF2_Exited);
			
			proc.Start();
			proc.PriorityClass = ProcessPriorityClass.High;
			proc.BeginErrorReadLine();
			proc.BeginOutputReadLine();
			proc.WaitForExit();
			proc.Close();
			
			if(errorData != "") commandDelegate.commandFailed(commandName, responseData, errorData, trueTypeFilePath);
			
			if(File.Exists(trueTypeFilePath)) File.Delete(trueTypeFilePath);
		}
		
		void makeWOFF2_Exited(object sender, System.EventArgs e)
		{
			
		}
		
		void makeWOFF2_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
		{
			if (e.Data != null) log("makeWOFF2_OutputDataReceived", e.Data);
		}
		
		/// <summary>
		/// The latest stderr line wins, and any line makes makeWOFF2 report a failure.
		/// </summary>
		void makeWOFF2_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
		{
			if (e.Data != null){
				log("makeWOFF2_ErrorDataReceived", e.Data);
				errorData = e.Data;
			}
		}
		
		/// <summary>
		/// Writes webfonts_TOC.html in the given folder with one link per htmlDocsList entry in
		/// insertion order, then opens it with the default handler. Any exception, including a
		/// missing key, is only logged, and the list is not cleared here.
		/// </summary>
		public void generateTableHTMLFile(string theOutFolder)
		{
			string outFile = theOutFolder + "\\webfonts_TOC.html";
			
			try
			{
				StreamWriter htmlWriter = File.CreateText(outFile);
				string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				htmlWriter.WriteLine("<!-- Generated by FontXChange for Macintosh v"+ version +"-- >\n"+
			                         "<!-- www.QuaveRel.example -->\n\n<html>"+
			                         "\n  <head>\n    <title>Web Fonts</title><body style='font-family: Helvetica, Arial, Sans-Serif;'>Converted Web Fonts:<br>");
				string thePath = "";
				string theFontName = "";
				foreach(Dictionary<string, string> htmlItem in htmlDocsList){
					thePath = htmlItem["path"];
					theFontName = htmlItem["fontFileName"];
					htmlWriter.WriteLine("<p style='text-indent:20px;'><a href=\"" + thePath + "\">" + theFontName + "</a>");
				}
				htmlWriter.WriteLine("</body>\n</html>");
				htmlWriter.Close();

				Process.Start(outFile);
			}catch(Exception e){
				log("generateTableHTMLFile", e.Message);
			}
		}

		/// <summary>
		/// Replaces the shared script file with the new script; on any I/O error it reports
		/// commandFailed with the exception message and returns false so convertFont runs nothing.
		/// </summary>
		bool saveScriptData(String script, String fontInputPath)
		{
			try
			{
				if (File.Exists(scriptFilePath))
				{
					File.Delete(scriptFilePath);
				}
				File.WriteAllText(scriptFilePath, script);
				
			}catch(Exception excp){
				responseData = excp.Message;
				errorData = excp.Message;
				commandDelegate.commandFailed(commandName, responseData, errorData, fontInputPath);
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Reads the four parameters by position as convertFont packed them; dynamic lets each go
		/// into its typed local without a cast. Runs fontforge.exe on the saved script and waits,
		/// and judges success only by whether the expected output file exists afterwards, not by
		/// the exit code.
		/// </summary>
		void runFFScript(List<dynamic> paramList)
		{			
			FXStatus fontData =  paramList[0];
			string fontFilePath = paramList[1];
			bool isWebFontEOT = paramList[2];
			bool isWebFontWOFF2 = paramList[3];
			
			string exePath = Path.Combine("Resources", "cygwin", "bin", "fontforge.exe");
			
			Process proc = new Process();
    		proc.StartInfo.FileName = exePath;
    		proc.StartInfo.UseShellExecute = false;
    		proc.StartInfo.RedirectStandardInput = true;
    		proc.StartInfo.RedirectStandardOutput = true;
    		proc.StartInfo.RedirectStandardError = true;
			//-lang=ff - the script language
			//-script script.ff - execute the script
			proc.StartInfo.Arguments = "-lang=ff" + " -script " + windowsToPOSIXpath(scriptFilePath);
    		proc.StartInfo.CreateNoWindow = true;
			proc.StartInfo.Verb = "runas";
    		proc.EnableRaisingEvents = true;
			proc.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
			// Standard error goes to the same handler as standard output, so both streams land in
			// responseData and the engine's messages never reach errorData.
			proc.ErrorDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
			proc.Exited += new System.EventHandler(process_Exited);
			
			proc.Start();
			proc.PriorityClass = ProcessPriorityClass.High;
			proc.BeginErrorReadLine();
			proc.BeginOutputReadLine();
			// Returns after the process exits and both streams are drained, so responseData and
			// gotCorruptedFile are final for the checks below.
			proc.WaitForExit();
			proc.Close();
			
			if (!File.Exists(fontFilePath)) //if we get 0 bytes generated, stderr will have last words of ff before it crashed
			{
				string replaceMe = "Copyright (c) 2000-2014 by George Williams. " +
				                    "See AUTHORS for Contributors. " +
				                    "License GPLv3+: GNU GPL version 3 or later <http://gnu.org/licenses/gpl.html> " +
				                    "with many parts BSD <http://fontforge.org/license.html>. "+
				                    "Please read LICENSE. "+
				                    "Based on sources from 03:53 JST 21-Jan-2015-ML-TtfDb-D. "+
				                    "Based on source from git with hash: ";
				// A fixed banner the tool prints is removed and the tool's name is replaced before
				// the text goes to commandFailed.
				responseData = responseData.Replace(replaceMe, "");
				responseData = responseData.Replace("FontForge", "FontXChange");
				responseData = responseData.Replace("fontforge", "FontXChange");
				
				// The corrupted flag from the output handler selects the more specific message.
				if(gotCorruptedFile)
				{
					errorData = "Font file contains corrupted data and could not be converted.";
				}else{
					errorData = "Font file could not be converted (data error)";
				}
				
				commandDelegate.commandFailed(commandName, responseData, errorData, fontData.fontPath);
				
			}else{
				
				// On a 64-bit process the EOT and WOFF2 steps switch the progress bar to marquee
				// with a message, then restore it. Both changes are posted with BeginInvoke to the
				// UI thread in order, so the restoring lambda runs after the one that stored
				// savedVal and savedTitle in these captured locals.
				int savedVal = 0;
				string savedTitle = "";
				if (IntPtr.Size == 8 && (isWebFontEOT || isWebFontWOFF2))
				{
					 commandDelegate.BeginInvoke(new Action(() => {
				       commandDelegate.progressWindow.progressBar.Style = ProgressBarStyle.Marquee;
				       savedVal = commandDelegate.progressWindow.progressBar.Value;
				       savedTitle = commandDelegate.progressWindow.progressLabel.Text;
				       commandDelegate.progressWindow.progressBar.Value = 0;
				       commandDelegate.progressWindow.progressLabel.Text = "Converting Web Fonts in Windows 32-Bit Mode (please wait)...";
				   }));
				}

				//special WebFonts handling for EOT and WOFF2
				if (isWebFontEOT) {
					// Each of these steps consumes and deletes the .ttf at fontFilePath.
					makeEOT(fontFilePath); //1. EOT
				}
				
				if (isWebFontWOFF2) {
					makeWOFF2(fontFilePath); //2. WOFF2
				}

				//restore progress
				if (IntPtr.Size == 8 && (isWebFontEOT || isWebFontWOFF2))
				{
					 commandDelegate.BeginInvoke(new Action(() => {
				       commandDelegate.progressWindow.progressBar.Style = ProgressBarStyle.Continuous;
				       commandDelegate.progressWindow.progressBar.Value = savedVal;
				       commandDelegate.progressWindow.progressLabel.Text = savedTitle;
				   }));
				}

				// Web font runs get their SVG text patched and a test page; kWebFontAll is
				// accepted here as well.
				if(conversionPlatform == ConversionPlatform.kWebFontWOFF || 
				   conversionPlatform == ConversionPlatform.kWebFontWOFF2 || 
				   conversionPlatform == ConversionPlatform.kWebFontSVG || 
				   conversionPlatform == ConversionPlatform.kWebFontEOT || 
				   conversionPlatform == ConversionPlatform.kWebFontAll) {
					
					if (conversionPlatform == ConversionPlatform.kWebFontSVG) {
						fixSVGData(fontFilePath); //3. SVG
					}
					
					if (settings.generateHTMLfile) { //to generate only on the last call to avoid multiple duplicates (when converting all)
						if (isConvertingAllWebFonts) {
							if (conversionPlatform == ConversionPlatform.kWebFontEOT) {
								// fontName titles the page; on EOT passes the file name still ends
								// in .ttf, and generateHTML uses only its base name there.
								generateHTML(fontData.fontName, Path.GetFileName(fontFilePath), Directory.GetParent(fontFilePath).FullName);
							}
						}else{
							generateHTML(fontData.fontName, Path.GetFileName(fontFilePath), Directory.GetParent(fontFilePath).FullName);
						}
					}
				}
				
				//callback reporting complete
				if (commandDelegate != null) commandDelegate.commandDidFinish(commandName, responseData, errorData, fontData.fontPath); //done!
				
			}
			
			// Runs on both the success and failure paths, so the shared script file is removed
			// after each conversion.
			cleanUpScriptFiles();
		}
		
		void process_Exited(object sender, System.EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Appends each line to responseData with no separator and flags a corrupted file when a
		/// line contains Corrupted, case-sensitive; a null Data marks the end of a stream and is
		/// skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)] //both stdout and stderr come here, each on its own thread
		void process_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
		{
			if (e.Data != null){
				log("process_OutputDataReceived", e.Data);
				responseData += e.Data;
				if (e.Data.Contains("Corrupted")) gotCorruptedFile = true;
			}
		}
		
		void process_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
		{
			if (e.Data != null){
				log("process_ErrorDataReceived", e.Data);
				errorData += e.Data + " ";
			}
		}

		/// <summary>
		/// Rewrites the SVG in place: an exact match of the root svg tag gains width and height of
		/// 100%, and the tool's name in the text is replaced; if the tag text differs in any way
		/// the first replacement does nothing, and missing or empty files are left alone.
		/// </summary>
		void fixSVGData(string filePath)
		{
			if (File.Exists(filePath))
			{
				string fullText = File.ReadAllText(filePath);
				
				if(fullText.Length > 0)
				{
					fullText = fullText.Replace("<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"1.1\">", 
					                            "<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"1.1\" width=\"100%\" height=\"100%\">");
					
					fullText = fullText.Replace("FontForge", "FontXChange");
					
					File.WriteAllText(filePath, fullText);
				}
			}
		}

		//generate a test html file with the converted web font
		void generateHTML(string theFontName, string theFontFileName, string theOutFolder)
		{
			// Stays empty unless an SVG is read; then it becomes # plus the font element id, for
			// example #Foo-Bold, appended to the SVG src url.
			string fontID = "";
			
			//read the SVG file if generated, to get the ID attribute, so we can using #ID attribute (otherwise it does not work)
			if (conversionPlatform == ConversionPlatform.kWebFontSVG || isConvertingAllWebFonts)
			{
				// The SVG path comes from the base file name, so in the all-formats run it is read
				// on the EOT pass, after the SVG pass wrote that file.
				string svgPath = theOutFolder + "\\" + Path.GetFileNameWithoutExtension(theFontFileName) + ".svg";
				fontID = "#" + getSVGfontID(svgPath);
			}
			
			// The page follows the font's base name, for example Foo.woff gives Foo.html in the
			// same folder, so a later conversion with the same base name overwrites it.
			string outFile = theOutFolder + "\\" + Path.GetFileNameWithoutExtension(theFontFileName) + ".html";
			
			try
			{
				StreamWriter htmlWriter = File.CreateText(outFile);
				string theFontFile = Path.GetFileNameWithoutExtension(theFontFileName);
				string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				string htmlString = "<!-- Generated by FontXChange for Windows v"+ version +"-- >\n"+
			                         "<!-- www.QuaveRel.example -->\n\n<html>"+
			                         "\n  <head>\n    <title>" + theFontName +"</title>"+
			                         "\n    <style type=\"text/css\" media=\"screen, print\">"+
			                         "\n        @font-face {"+
			                         "\n          font-family: " + "'" + theFontName + "';";
				htmlWriter.WriteLine(htmlString);
				
				// A single-format run lists only that format's src, with two lines for EOT and
				// none for any other platform; the all-formats run lists EOT, EOT with iefix,
				// WOFF2, WOFF and SVG in one rule.
				if(! isConvertingAllWebFonts)
				{
					switch(conversionPlatform)
					{
						case ConversionPlatform.kWebFontWOFF:
							htmlWriter.WriteLine("          src: url('" + theFontFile +".woff') format('woff');");
							break;
						case ConversionPlatform.kWebFontWOFF2:
							htmlWriter.WriteLine("          src: url('" + theFontFile +".woff2') format('woff2');");
							break;
						case ConversionPlatform.kWebFontSVG:
							htmlWriter.WriteLine("          src: url('" + theFontFileName + fontID +"') format('svg');");
							break;
						case ConversionPlatform.kWebFontEOT:
							htmlWriter.WriteLine("          src: url('" + theFontFile + ".eot');" + 
							                 "\n          src: url('" + theFontFile + ".eot?#iefix') format('embedded-opentype');\n");
							break;
					}
					
					htmlWriter.WriteLine("          font-weight: normal;\n          font-style: normal; }");
				}else{
					htmlString = "          src: url('" + theFontFile + ".eot');" +
			                     "\n          src: url('" + theFontFile + ".eot?#iefix') format('embedded-opentype'),"+
								 "\n          url('" + theFontFile + ".woff2') format('woff2'),"+
								 "\n          url('" + theFontFile + ".woff') format('woff'),"+
			                     "\n          url('" + theFontFile + ".svg" + fontID + "') format('svg');" +
			                     "\n          font-weight: normal;\n          font-style: normal; }";
					htmlWriter.WriteLine(htmlString);
				}
				
				htmlWriter.WriteLine("          h1 { font-family: '" + theFontName + "', serif }");
				htmlWriter.WriteLine("          h2 { font-family: '" + theFontName + "', serif }");
				htmlWriter.WriteLine("          h3 { font-family: '" + theFontName + "', serif }");
				htmlWriter.WriteLine("          h4 { font-family: '" + theFontName + "', serif }");
				htmlWriter.WriteLine("          h5 { font-family: '" + theFontName + "', serif }");
				htmlWriter.WriteLine("          h6 { font-family: '" + theFontName + "', serif }");
				htmlWriter.WriteLine("\n          body { font-family: 'Arial' , serif}\n\n    </style>\n  </head>\n<body>");
				htmlWriter.WriteLine("<p>This is an example of the \"" + theFontName + "\" web font file.<br>");
				
				// A fixed sample string is used in cache mode and the font name otherwise.
				string sampleString = "abcde";
				if (!Program.isWindowCacheMode) sampleString = theFontName;
				
				htmlWriter.WriteLine("<h1>" + sampleString +"</h1>\n" +
				                 "<h2>" + sampleString +"</h2>\n" +
				                 "<h3>" + sampleString +"</h3>\n" +
				                 "<h4>" + sampleString +"</h4>\n" +  
				                 "<h5>" + sampleString +"</h5>\n" +
				                 "<h6>" + sampleString +"</h6>\n");
				
				if (Program.isWindowCacheMode) 
				{
					htmlWriter.WriteLine("<p style='color:red; font-size:12px;'>*These fonts where converted with FontXChange in the <b>Demonstration Mode</b> and should not be used on live websites because the fonts are incomplete. The full version of FontXChange does not have this limitation.</p>");
				}
				
				htmlWriter.WriteLine("<p><strong>Note: Web Fonts may not work with all web browsers.</strong><br>\n" +
				                 "Please check your web browser documentation for Web Font support.\n</body>\n</html>");
				htmlWriter.Close();
				
				//Open the test file in the default browser
				if(settings.showHTMLfile)
				{
					//only proceed if only 1 file is checked in the table, otherwise we have to open them all (so we can support links between pages)
					if(commandDelegate.tableDataSource.Count > 1)
					{
						// With more than one font listed, the checked count decides: exactly one
						// checked opens the page now, otherwise it is queued for the table of
						// contents; counting stops once a second checked font is found.
						int checkedCount = 0;
						foreach(FXFontFile fxFontItem in commandDelegate.tableDataSource){
							if(fxFontItem.isChecked){
								checkedCount++;
								if(checkedCount > 1) break;
							}
						}
						
						if(checkedCount == 1)
						{
							Process.Start(outFile);
						}else{
							// Skips a page already queued with the same path and base file name,
							// so repeated passes over one font add it once.
							bool notYetAdded = true;
							if(htmlDocsList.Count > 0){
								string thePath = "";
								string theListedFontFileName = "";
								foreach(Dictionary<string, string> htmlItem in htmlDocsList){
									thePath = htmlItem["path"];
									theListedFontFileName = htmlItem["fontFileName"];
									if(thePath == outFile && theListedFontFileName == Path.GetFileNameWithoutExtension(theFontFileName))
									{
										notYetAdded = false;
										break;
									}
								}
							}
							
							if(notYetAdded){
								Dictionary<string, string> htmlItem = new Dictionary<string, string>{
									{"path", outFile},
									{"fontFileName", Path.GetFileNameWithoutExtension(theFontFileName)}
								};
								htmlDocsList.Add(htmlItem);
							}
						}
					}else{
						// With at most one listed font the page opens at once.
						Process.Start(outFile);
					}
				}
			}catch(Exception e){
				// Any write or open error is only logged; nothing is reported to commandDelegate.
				log("generateHTML", e.Message);
			}
		}

		/// <summary>
		/// Finds the first &lt;font id= tag, takes its text up to the closing &gt;, reads the quote
		/// character after id= and returns what lies before the next matching quote; for &lt;font
		/// id="Foo-Bold" horiz-adv-x="1000"&gt; the result is Foo-Bold, and single quotes work the
		/// same way. Returns empty when the file is missing or empty, or when the tag isn't found
		/// after the first character.
		/// </summary>
		string getSVGfontID(string filePath)
		{
			string theID = "";
			
			if (File.Exists(filePath))
			{
				string fullText = File.ReadAllText(filePath);
				
				if(fullText.Length > 0)
				{
					//get the header ID value (always lowercase only?)
					string theIDKey = "<font id=";
					
					//always add the quotes
					int pos1 = fullText.IndexOf(theIDKey);
					if(pos1 > 0)
					{
						int pos2 = fullText.IndexOf(">", pos1);
						string fullIDtag = fullText.Substring(pos1, (pos2 - pos1) + 1);
						pos1 = fullIDtag.IndexOf(theIDKey) + theIDKey.Length;
						string theQuote = fullIDtag.Substring(pos1, 1);
						string justTheID = fullIDtag.Substring(pos1 + 1);
						pos2 = justTheID.IndexOf(theQuote);
						theID = justTheID.Substring(0, pos2);
					}
				}
			}
			
			return theID;
		}

		/// <summary>
		/// Deletes only the shared script file; output fonts and HTML pages stay.
		/// </summary>
		void cleanUpScriptFiles()
		{
			//delete the cache file (this has been used by the font)
			if (File.Exists(scriptFilePath)) {
				File.Delete(scriptFilePath);	
			}
		}

		/// <summary>
		/// Maps the chosen encoding to the name passed to Reencode. Automatic depends on the shared
		/// fields: latin0 for OpenType targets and WOFF or SVG web fonts, mac for the Macintosh
		/// platform and win otherwise, so TrueType for Windows gives win. Values without a case
		/// return an empty string.
		/// </summary>
		string getEncodingName(ConversionEncoding encodingType)
		{	
			string theName = "";
			
			switch(encodingType)
			{
				case ConversionEncoding.kEncodingKeepOriginal:
					theName = "<unchanged>";
					break;
				case ConversionEncoding.kEncodingAutomatic:
					//select for WEB FONTS the default type for their formats
					if (conversionTarget == ConversionType.kTargetOpenType || conversionPlatform == ConversionPlatform.kWebFontWOFF || conversionPlatform == ConversionPlatform.kWebFontSVG)
					{
						theName = "latin0"; //iso8859-1
					}else if (conversionPlatform == ConversionPlatform.kMacintosh) {
						theName = "mac";
					}else{
						theName = "win";
					}
					break;
				case ConversionEncoding.kEncodingAdobeStandard:
					theName = "AdobeStandardEncoding";
					break;
				case ConversionEncoding.kEncodingMacStandard:
					theName = "mac";
					break;
				case ConversionEncoding.kEncodingWindowsStandard:
					theName = "win";
					break;
				case ConversionEncoding.kEncodingUnicode:
					theName = "iso10646-1";				
					break;
				case ConversionEncoding.kEncodingLatin1:
					theName = "latin0";
					break;
				case ConversionEncoding.kEncodingLatin2:
					theName = "iso8859-2";
					break;
				case ConversionEncoding.kEncodingLatin3:
					theName = "iso8859-3";
					break;
				case ConversionEncoding.kEncodingLatin4:
					theName = "iso8859-4";
					break;
				case ConversionEncoding.kEncodingLatin5:
					theName = "iso8859-9";
					break;
				case ConversionEncoding.kEncodingLatin6:
					theName = "iso8859-10";
					break;
				case ConversionEncoding.kEncodingLatin7:
					theName = "iso8859-13";
					break;
				case ConversionEncoding.kEncodingLatin8:
					theName = "iso8859-14";
					break;
				case ConversionEncoding.kEncodingCrylic:
					theName = "iso8859-5";
					break;
				case ConversionEncoding.kEncodingArabic:
					theName = "iso8859-6";
					break;
				case ConversionEncoding.kEncodingGreek:
					theName = "iso8859-7";
					break;
				case ConversionEncoding.kEncodingHebrew:
					theName = "iso8859-8";				
					break;
				case ConversionEncoding.kEncodingThai:
					theName = "iso8859-11";
					break;
				case ConversionEncoding.kEncodingKOI8:
					theName = "koi8-r";
					break;
				case ConversionEncoding.kEncodingSymbol:
					theName = "symbol";
					break;
				case ConversionEncoding.kEncodingTextBase:
					theName = "TeX-Base-Encoding";
					break;
			}
			
			return theName;
		}
		
		/// <summary>
		/// Builds folderPath\base plus extension from the source file's base name; for example
		/// C:\Fonts\My Font.otf to WOFF gives folder\MyFont.woff, since web targets drop spaces and
		/// slashes. EOT and WOFF2 get .ttf because they are made from that file later. Mac TrueType
		/// gives .ttf.bin, Mac Type 1 gives .bin, Windows Type 1 gives .pfb or .pfa by generatePFB,
		/// and a target without a case gets no extension.
		/// </summary>
		String getOutputTargetPath(FXStatus fontStatus, String folderPath)
		{
			String extStr = "";
			String outputFile = Path.GetFileName(fontStatus.fontPath);
			outputFile = Path.GetFileNameWithoutExtension(outputFile);
			
			//set the extension by type
			switch(conversionTarget)
			{
				case ConversionType.kTargetOpenType:
					extStr = ".otf";
					break;
				case ConversionType.kTargetWebFont:
					if(conversionPlatform == ConversionPlatform.kWebFontWOFF) {
						extStr = ".woff";
					}else if(conversionPlatform == ConversionPlatform.kWebFontSVG) {
						extStr = ".svg";
					}else{
						extStr = ".ttf"; //EOT and WOFF2 are made from the TrueType file
					}
					
					//we need to create filenames without spaces or slashes
					outputFile = outputFile.Replace("/", "");
					outputFile = outputFile.Replace(" ", "");
					break;
				case ConversionType.kTargetTrueType:
					if(conversionPlatform == ConversionPlatform.kMacintosh) {
						extStr = ".ttf.bin";
					}else{
						extStr = ".ttf";
					}
					break;
				case ConversionType.kTargetType1:
					if(conversionPlatform == ConversionPlatform.kMacintosh) {
						extStr = ".bin";
					}else{
						if(settings.generatePFB) {
							extStr = ".pfb";
						}else{
							extStr = ".pfa";
						}
					}
					break;
			}
			
			return folderPath + @"\" + outputFile + extStr;
		}
	}
}

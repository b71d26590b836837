/*
 * Turns Google Takeout photo exports into dated media files in one Windows Forms window, with
 * settings kept as strings under HKEY_CURRENT_USER\Software\ProcessTakeout and every control
 * change written straight back there. "Process" first runs ProcessZipFiles to extract each zip in
 * the zip folder into the input folder, then ProcessFiles; "Process from Files" runs ProcessFiles
 * alone. ProcessFiles reads every JSON sidecar, works out its media file name and taken time,
 * applies the Include and Exclude filters, then copies or edits the media and sets its modified
 * date and optional shell properties. Both long loops pump messages with Application.DoEvents so
 * the Stop button can set bStop, which each loop checks and clears. Messages are appended to a log
 * file in the TEMP folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Microsoft.WindowsAPICodePack.Shell;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using GeoTimeZone;
using TimeZoneConverter;
using System.IO.Compression;
using System.Globalization;

namespace WindowsFormsApp1
{
    public partial class SetDatesFromJSON : Form
    {
        /// <summary>
        /// Writable handle to HKEY_CURRENT_USER\Software, kept only to create or open the settings
        /// subkey below.
        /// </summary>
        RegistryKey key;
        /// <summary>
        /// The ProcessTakeout settings key; every setting is read and written through it as a
        /// string value, booleans as "True" or "False".
        /// </summary>
        RegistryKey key1;
        /// <summary>
        /// One shared tooltip for all controls, so the MouseMove handler can look up the text that
        /// SetTooltips gave a control.
        /// </summary>
        ToolTip _toolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// The disabled control whose tooltip is being shown by the MouseMove handler, or null when
        /// none is shown.
        /// </summary>
        Control _currentToolTipControl = null;

        public SetDatesFromJSON()
        {

            // Must run first: it creates the controls and wires their change handlers, which the
            // settings load below then triggers.
            InitializeComponent();
            lblStatus.Text = "";

            
            // Opened with write access because CreateSubKey below, and every later SetValue on
            // key1, need a writable parent.
            key = Registry.CurrentUser.OpenSubKey("Software", true);
            
            // CreateSubKey opens the key if it already exists, so settings persist between runs.
            key1 = key.CreateSubKey("ProcessTakeout");
            // Each text value is only copied to its box when present; a missing value leaves the
            // box empty.
            if (key1.GetValue("InputFolder") != null)
                this.txtInputFolder.Text = key1.GetValue("InputFolder").ToString();
            if (key1.GetValue("OutputFolder") != null)
                this.txtOutputFolder.Text = key1.GetValue("OutputFolder").ToString();
            if (key1.GetValue("ExcludePath") != null)
                this.txtExclude.Text = key1.GetValue("ExcludePath").ToString();
            // Boolean settings get a default written before they are read, so Convert.ToBoolean
            // never sees a null value.
            if (key1.GetValue("Exclude") == null)
                key1.SetValue("Exclude", "False", RegistryValueKind.String);
            if (key1.GetValue("IncludePath") != null)
                this.txtInclude.Text = key1.GetValue("IncludePath").ToString();
            if (key1.GetValue("Include") == null)
                key1.SetValue("Include", "False", RegistryValueKind.String);

            // Setting this text fires txtTakeoutZip_TextChanged, which replaces the input folder
            // loaded above with the zip folder plus "\Takeout" and writes that back to the
            // registry.
            if (key1.GetValue("txtTakeoutZip") != null)
                this.txtTakeoutZip.Text = key1.GetValue("txtTakeoutZip").ToString();
          
            // Setting Checked fires chkExclude_CheckedChanged; when it turns true it unchecks
            // Include and stores "False" for it, so the next line then reads False and the two
            // stay mutually exclusive.
            this.chkExclude.Checked = Convert.ToBoolean(key1.GetValue("Exclude").ToString());
            this.chkInclude.Checked = Convert.ToBoolean(key1.GetValue("Include").ToString());

            // In-place processing defaults to on when no setting exists yet.
            if (key1.GetValue("InPlace") == null)
                key1.SetValue("InPlace", "True", RegistryValueKind.String);
            // Fires chkInPlace_CheckedChanged, which can show its warning box during construction
            // when in-place and a filter are both stored as checked.
            this.chkInPlace.Checked = Convert.ToBoolean(key1.GetValue("InPlace").ToString());
           
            // Output folder, its Browse button and album folders only matter when copying, so they
            // are disabled while in-place is checked; the handler keeps this in step later.
            this.txtOutputFolder.Enabled = !this.chkInPlace.Checked;
            this.cmdOutputFolder.Enabled = !this.chkInPlace.Checked;
            this.chkAlbumFolders.Enabled = !this.chkInPlace.Checked;

            if (key1.GetValue("IncludeLive") == null)
                key1.SetValue("IncludeLive", "False", RegistryValueKind.String);
            this.chkIncludeLive.Checked = Convert.ToBoolean(key1.GetValue("IncludeLive").ToString());
            if (key1.GetValue("chkCopyPeople") == null)
                key1.SetValue("chkCopyPeople", "False", RegistryValueKind.String);
            this.chkCopyPeople.Checked = Convert.ToBoolean(key1.GetValue("chkCopyPeople").ToString());
            if (key1.GetValue("chkAlbumFolders") == null)
                key1.SetValue("chkAlbumFolders", "False", RegistryValueKind.String);
            this.chkAlbumFolders.Checked = Convert.ToBoolean(key1.GetValue("chkAlbumFolders").ToString());
            
            // Clearing the log at run start defaults to on.
            if (key1.GetValue("clearAtRunStart") == null)
                key1.SetValue("clearAtRunStart", "True", RegistryValueKind.String);
            clearAtRunStartToolStripMenuItem.Checked = Convert.ToBoolean(key1.GetValue("clearAtRunStart").ToString());

            // Runs last so every control it references already exists.
            SetTooltips();
        }

        /// <summary>
        /// Assigns the help text for each input control; the same texts are shown for disabled
        /// controls by SetDatesFromJSON_MouseMove.
        /// </summary>
        void SetTooltips()
        {
            _toolTip.SetToolTip(this.txtTakeoutZip, "Path to folder containing Takeout zip files");
            _toolTip.SetToolTip(this.cmdBrowseZip, "Browse for folder containing Takeout zip files");
            _toolTip.SetToolTip(this.txtInputFolder, "Path to  folder containing extracted files from Takeout zip files");
            _toolTip.SetToolTip(this.cmdBrowse, "Browse for folder containing extracted files from Takeout zip files");
            _toolTip.SetToolTip(this.txtExclude, "Exclude files containing strings or before or after date from processing if checkbox checked" +
                Environment.NewLine + "Items  separated by pipe (|) symbol");
            _toolTip.SetToolTip(this.chkExclude, "Check to exclude files meeting exclude criteria from processing");
            _toolTip.SetToolTip(this.txtInclude, "Include only files containing strings or before or after date from processing if checkbox checked" +
                Environment.NewLine + "Items  separated by pipe (|) symbol");
            _toolTip.SetToolTip(this.chkInclude, "Check to include only files meeting include criteria from processing");
            _toolTip.SetToolTip(this.chkInPlace, "Check to process files within extracted data folder." +
                Environment.NewLine + "If unchecked, Output Folder, Create Album Folders and Browse controls are enabled");

            
            _toolTip.SetToolTip(this.chkIncludeLive, "Check to process video files from Live or Motion photos." +
                Environment.NewLine + " If unchecked, Live or Motion videos will not be processed");
            _toolTip.SetToolTip(this.chkCopyPeople, "Check to add Windows tags (or keywords) from people data " +
                Environment.NewLine + " added in Google photos.");
            _toolTip.SetToolTip(this.txtOutputFolder, "Path to folder containing processed files." +
                Environment.NewLine + "Only enabled if Check In-place unchecked");
            _toolTip.SetToolTip(this.cmdOutputFolder, "Browse for output folder containing processed files");
            
            _toolTip.SetToolTip(this.chkAlbumFolders, "Create album sub-folders in output folder and fill with album items");

            
            _toolTip.SetToolTip(this.cmdProcess, "Extract files from Takeout Zip File(s) " +
                Environment.NewLine + "to Takeout Files Folder and process");
            _toolTip.SetToolTip(this.cmdProcessFromFolder, "Process files from Takeout Files folder");
             _toolTip.SetToolTip(this.cmdStop, "Click twice to stop Processing");

        }
        /// <summary>
        /// Set by the Stop button and polled by the extraction and processing loops; each loop that
        /// finishes or stops resets it to false.
        /// </summary>
        private bool bStop = false;
        /// <summary>
        /// Writes one shell property (Tags, Title or Company) to a file through the Windows API
        /// Code Pack, keeping the file's modified date; any other PropertyType writes nothing.
        /// Failures are logged, never thrown.
        /// </summary>
        public static void SetFileProperties(string sFile, string sValue, string PropertyType = "Tags")
        {
            try
            {
                // Saved first because writing shell properties rewrites the file and moves its
                // modified date, which the last step restores.
                DateTime time = System.IO.File.GetLastWriteTime(sFile);
                switch (PropertyType)
                {
                    case "Tags":

                        ShellFile shellFile = ShellFile.FromFilePath(sFile);
                        // Tags arrive as one ';'-joined string, e.g. "Ann;Ben" becomes the two
                        // keywords "Ann" and "Ben".
                        string[] arr = sValue.Split(';');

                        // Lets the shell store the keyword list even when it must shorten it,
                        // instead of refusing the write.
                        shellFile.Properties.System.Keywords.AllowSetTruncatedValue = true;
                        shellFile.Properties.System.Keywords.Value = arr;
                        shellFile.Dispose();
                        break;
                    case "Title":
                        ShellFile shellFile1 = ShellFile.FromFilePath(sFile);

                        shellFile1.Properties.System.Title.Value = sValue;
                        shellFile1.Dispose();
                        break;
                    case "Company":
                        ShellFile shellFile2 = ShellFile.FromFilePath(sFile);

                        shellFile2.Properties.System.Company.Value = sValue;
                        shellFile2.Dispose();
                        break;
                }
                // Puts back the modified date saved before the write, which ProcessFiles set to
                // the taken time.
                System.IO.File.SetLastWriteTime(sFile, time);
            }
            catch (Exception e) { LogMessageToFile("SetTagsWithShellFile Error = " + e.Message); }
        }
        /// <summary>
        /// Stores the chosen folder both in the box and in the registry; cancelling changes
        /// nothing.
        /// </summary>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Browse for takeout folder";
            if (System.Windows.Forms.DialogResult.OK == this.folderBrowserDialog1.ShowDialog())
            {
                this.txtInputFolder.Text = folderBrowserDialog1.SelectedPath;
                key1.SetValue("InputFolder", this.txtInputFolder.Text, RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Extract-then-process entry point: validates the folders, optionally clears the output
        /// folder or confirms a partial in-place run, clears the log if set, then unzips and, when
        /// unzipping finishes normally, processes the JSON files.
        /// </summary>
        void cmdProcess_Click(object sender, EventArgs e)
        {

            // The zip folder is required here, unlike for Process from Files.
            if (this.txtTakeoutZip.Text == null || txtTakeoutZip.Text == "")
            {
                MessageBox.Show("No Takeout Zip folder selected. Select folder containing Takeout zip files", "No Zip file folder selected");
                return;
            }
            if (this.txtInputFolder.Text == null || txtInputFolder.Text == "")
            {
                MessageBox.Show("No input folder selected. Select input folder and check that Takeout zip file have been extracted to this folder.", "Input folder not found");
                return;
            }
            // An output folder is only needed when files are copied rather than processed in
            // place.
            if (((this.txtOutputFolder.Text == null || txtOutputFolder.Text == "") && (!(this.chkInPlace.Checked))))
            {
                MessageBox.Show("No output folder selected. Select output folder or check Process In Place", " No output folder");
                return;
            }
            
            if (!(this.chkInPlace.Checked))
            {
                if (!(System.IO.Directory.Exists(this.txtOutputFolder.Text)))
                {
                    MessageBox.Show("Output  folder " + this.txtOutputFolder.Text + " not found.", "Folder not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Only files directly inside the output folder are counted, so a folder holding
                // only subfolders passes without the prompt.
                if (System.IO.Directory.GetFiles(this.txtOutputFolder.Text).Count() != 0)
                {
                    // Answering No keeps the content; later copies then meet existing names and
                    // are resolved by size or numbered names.
                    var dr = MessageBox.Show("Destination folder not empty. Delete content?", "Destination folder not empty", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        ClearFolder(this.txtOutputFolder.Text);
                    }
                }
            }
            else
            {
                // In-place runs with a filter touch only part of the tree, so the user must
                // confirm before continuing.
                if (chkExclude.Checked || chkInclude.Checked)
                {
                    var dr = MessageBox.Show("Using Exclude or Include will only process some of the files in the Takeout folder tree. Proceed?", "Not all files will be processed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return;
                }
            }
            if (clearAtRunStartToolStripMenuItem.Checked)
                ClearLogFile();
            // ProcessZipFiles returns true when it stopped early, found nothing to do or failed,
            // and false only when extraction and JSON cleanup finished, so only the false path
            // goes on to ProcessFiles.
            if (this.ProcessZipFiles(this.txtTakeoutZip.Text))
                this.bStop = false;
            else
            {
                this.cmdStop.Enabled = false;
                // Checked after extraction, since extraction itself creates the input folder.
                if (!(System.IO.Directory.Exists(this.txtInputFolder.Text)))
                {
                    MessageBox.Show("Input folder " + this.txtInputFolder.Text + " not found. Check that Takeout zips have been extracted to this folder.", "Folder not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.ProcessFiles();

            }
        }
        /// <summary>
        /// Empties a folder recursively: deletes its files, then each subfolder's content and the
        /// subfolder itself. Items that cannot be deleted are silently left in place, and the
        /// folder itself is kept.
        /// </summary>
        private void ClearFolder(string FolderName)
        {
            lblStatus.Text = "Clearing " + FolderName + "...";
            lblStatus.Refresh();

            DirectoryInfo dir = new DirectoryInfo(FolderName);

            foreach (FileInfo fi in dir.GetFiles())
            {
                try
                {
                    fi.Delete();
                }

                catch (Exception) { }
            }

            // Subfolders are cleared before deletion because DirectoryInfo.Delete() without
            // recursion needs an empty folder.
            foreach (DirectoryInfo di in dir.GetDirectories())
            {
                ClearFolder(di.FullName);
                try
                {
                    di.Delete();
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Returns the text after the first occurrence of start and before the last occurrence of
        /// end. Example: "IMG_1(2).jpg.json" with "(" and ")." gives "2". A missing start reads
        /// from index 0 and a missing end reads to the end, so "IMG_1.jpg" gives the whole string
        /// back.
        /// </summary>
        public static string ExtractBetween(string text, string start, string end)
        {
            int iStart = text.IndexOf(start);
            iStart = (iStart == -1) ? 0 : iStart + start.Length;
            int iEnd = text.LastIndexOf(end);
            if (iEnd == -1)
            {
                iEnd = text.Length;
            }
            int len = iEnd - iStart;

            return text.Substring(iStart, len);
        }
        /// <summary>
        /// Ends every running process whose name matches sProc, ignoring case.
        /// </summary>
        private static void KillProc(string sProc)
        {
            System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process proc in procs)
            {
                if (proc.ProcessName.ToLower() == sProc.ToLower())
                {
                    proc.Kill();
                }
            }
        }

       
        /// <summary>
        /// Returns the CreateDate tag of a media file as read by ExifTool.exe, expected next to the
        /// program's entry assembly. Every failure, including a missing tool or file, error output
        /// or an unparsable date, yields DateTime.MinValue, which callers treat as no date.
        /// </summary>
        public static DateTime GetCreatedDate(string sSourceFile, bool bShowError = true )
        {
            bShowError = true;
            string sStdOut = "";
            string sStdErr = "";
            string sAttributes = "";
            try
            {
                string p = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                string sETpath = p + "\\ExifTool.exe"; 
                if (!System.IO.File.Exists(sETpath))
                    throw new System.ArgumentException("ExifTool.exe not found at " + sETpath);
                if (!System.IO.File.Exists(sSourceFile))
                    throw new System.ArgumentException("Source file " + sSourceFile + " not found.");
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = new System.Diagnostics.ProcessStartInfo(sETpath);
                process.StartInfo.Verb = "open";
                // The path is quoted so ExifTool receives a path with spaces as one argument.
                sAttributes =  "-CreateDate " + "\"" + sSourceFile+ "\"";
                
                    

                process.StartInfo.Arguments = sAttributes;

                // Redirecting the output streams requires UseShellExecute to be false.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                // both of these are important
                // std out is the regular message queue
                // std error is the error message queue

                process.Start();
                // Standard output is read to the end before standard error and before WaitForExit,
                // so the call blocks until the tool closes its output.
                sStdOut = process.StandardOutput.ReadToEnd();
                sStdErr = process.StandardError.ReadToEnd();

                process.WaitForExit();

                // Waits until the ExifTool process this call started has ended.
                while (!process.HasExited)
                {
                    System.Threading.Thread.Sleep(100);
                }
                process.Dispose();
                // With no error output the single output line is parsed; anything on standard
                // error takes the else branch.
                if (sStdErr == "")
                {
                    Cursor.Current = Cursors.Default;
                    KillProc("ExifTool");
                    // ExifTool prints "Create Date : 2020:01:02 03:04:05"; splitting on ": "
                    // (colon plus space) gives "2020:01:02 03:04:05" as s[1], because the date's
                    // own colons have no following space. Empty output leaves no s[1], and the
                    // exception is caught below.
                    string[] s = sStdOut.Split(new[] { ": " }, StringSplitOptions.None);
                    DateTime DT;
                    // If parsing fails, DT keeps the default DateTime.MinValue, so the caller
                    // leaves the file's date alone.
                    DateTime.TryParseExact(s[1].TrimEnd(), "yyyy:MM:dd HH:mm:ss",
                                          System.Globalization.CultureInfo.InvariantCulture,
                                          DateTimeStyles.None,
                                          out DT);
                    return DT;
                    
                    
                }
                else
                {
                    // A warning-only result with output still returns MinValue below; other error
                    // text and empty output throw into the catch, which also returns MinValue.
                    if (!sStdErr.StartsWith("Warning"))
                        throw new System.ArgumentException("Error output from ExifTool");

                    if (sStdOut == "")
                        throw new System.ArgumentException("No output from  ExifTool");

                    KillProc("ExifTool");

                    return DateTime.MinValue;

                }

            
            }
            catch (Exception ex)
            {
                KillProc("ExifTool");

                return DateTime.MinValue;

            }
        
          
        }
 
        /// <summary>
        /// Fallback when no JSON sidecars exist: for each .jpeg, .jpg, .heic, .mov and .mp4 file in
        /// the whole tree, sets its modified date to the ExifTool CreateDate. Files without a
        /// readable date are left unchanged.
        /// </summary>
        private void SetModifiedDates(string sFolder)
        {
            // Extensions are compared in lower case, so "IMG.JPG" and "clip.MOV" are included.
            IEnumerable<string> files = Directory.EnumerateFiles(sFolder, "*.*", SearchOption.AllDirectories).Where(
         s => s.ToLower().EndsWith(".jpeg") ||  s.ToLower().EndsWith(".jpg") || s.ToLower().EndsWith(".heic") || s.ToLower().EndsWith(".mov") || s.ToLower().EndsWith(".mp4"));

            Cursor.Current = Cursors.WaitCursor;
            int iN = 0;
            cmdStop.Enabled = true;
            foreach (var item in files)
            {
                // Stop is checked before each file; the check sees a click because DoEvents below
                // lets the click handler run.
                if (bStop)
                {
                    break;

                }
                iN++;
                lblStatus.Text = "Setting mod date for file " + iN.ToString() + " of " + files.Count().ToString();
                lblStatus.Refresh();
                // Lets the status label repaint and the Stop button be clicked during this long
                // synchronous loop.
                Application.DoEvents();
                DateTime dt =  GetCreatedDate(item);
                if (dt != DateTime.MinValue)
                {
                    File.SetLastWriteTime(item, dt);
                }

            }
            // Resets the stop state so the next run starts clean.
            cmdStop.Enabled = false;
            bStop = false;
            Cursor.Current = Cursors.Default;
            lblStatus.Text = "Finished setting mod dates for " + files.Count().ToString() +" files";
        }

        
        /// <summary>
        /// Main pass over every JSON sidecar under the input folder: parses the Include/Exclude
        /// filters, maps each JSON to its media file and taken time, then copies or edits the
        /// media, sets its modified date and optionally writes people tags and a title. Counts
        /// processed items, errors and files without a date, and reports them at the end.
        /// </summary>
        private void ProcessFiles()
        {

            Cursor.Current = Cursors.WaitCursor;
            LogMessageToFile("Processing Image and Video files started");
            lblStatus.Text = "Getting JSON files..";
            lblStatus.Refresh();
            
            string[] files;
            // Searches all subfolders, so sidecars in every album folder are processed.
            files = System.IO.Directory.GetFiles(this.txtInputFolder.Text, "*.json", SearchOption.AllDirectories);

            // Without sidecars the only dates available are the files' own, so the user may fall
            // back to the ExifTool date pass.
            if (files.Length == 0)
            {

                DialogResult dr = MessageBox.Show("No JSON files found. Set Modified dates of Image and Video files to date created (UTC)?", "No JSON Files in selected directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                    return;
                SetModifiedDates(this.txtInputFolder.Text);
            }
            else
            {
                int itemsCopied = 0;
                int iN = 0;
                int iErr = 0;
                int iNoDate = 0;

                cmdStop.Enabled = true;
                // Entries are split on "|". An entry holding "<" or ">" is a date filter, and the
                // text after the symbol is parsed by ParseFilterDate under the current culture.
                string[] saExclude = this.txtExclude.Text.Split('|');
                // Defaults far in the past and future stand in until a date entry is parsed; they
                // only take effect once the matching Supplied flag is set.
                DateTime dtExclBefore = DateTime.Now.AddYears(-200);
                DateTime dtExclAfter = DateTime.Now.AddYears(200);

                Boolean bBeforeSupplied = false;
                Boolean bAfterSupplied = false;

                // Each entry is checked for both symbols; an entry such as "<2020-01-01" sets the
                // before date, one such as ">2020-01-01" the after date.
                for (int i = 0; i < saExclude.Length; i++)
                {
                    string s = saExclude[i];
                    if (s.Contains("<"))
                    {
                        var parts2 = s.Split('<');
                        string sDat = parts2[1];
                        if (!ParseFilterDate(sDat, "Exclude", out dtExclBefore))
                            return;
                        bBeforeSupplied = true;
                    }
                    if (s.Contains(">"))
                    {
                        var parts2 = s.Split('>');
                        string sDat = parts2[1];
                        if (!ParseFilterDate(sDat, "Exclude", out dtExclAfter))
                            return;
                        bAfterSupplied = true;
                    }
                    // Checked after every entry, so the run stops as soon as both a before and an
                    // after date have been given.
                    if (bAfterSupplied && bBeforeSupplied)
                    {
                        MessageBox.Show("Both < and > included in Exclude string. Only one of < and > can be present", "Bad Exclude string");
                        return;
                    }
                }

                // Parsed the same way as the Exclude entries, with its own dates and flags.
                string[] saInclude = this.txtInclude.Text.Split('|');
                DateTime dtInclBefore = DateTime.Now.AddYears(-200);
                DateTime dtInclAfter = DateTime.Now.AddYears(200);

                Boolean bBeforeSuppliedIncl = false;
                Boolean bAfterSuppliedIncl = false;
                for (int i = 0; i < saInclude.Length; i++)
                {
                    string s = saInclude[i];
                    if (s.Contains("<"))
                    {
                        var parts2 = s.Split('<');
                        string sDat = parts2[1];
                        if (!ParseFilterDate(sDat, "Include", out dtInclBefore))
                            return;
                        bBeforeSuppliedIncl = true;
                    }
                    if (s.Contains(">"))
                    {
                        var parts2 = s.Split('>');
                        string sDat = parts2[1];
                        if (!ParseFilterDate(sDat, "Include", out dtInclAfter))
                            return;
                        bAfterSuppliedIncl = true;
                    }
                    if (bAfterSuppliedIncl && bBeforeSuppliedIncl)
                    {
                        MessageBox.Show("Both < and > included in Include string. Only one of < and > can be present", "Bad Include string");
                        return;
                    }
                }


                // For each sidecar the string filters run first, then, once the taken time is
                // known, the date filters.
                for (int i = 0; i < files.Length; i++)
                {
                    string sFile = files[i];
                    // The name of the folder holding the JSON, used as the album folder name when
                    // copying into album folders.
                    string sFolder = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetDirectoryName(sFile));
                    bool bSkip = false;

                    if (chkExclude.Checked)
                    {
                        // Exclude skips the file when its path contains any string entry; date
                        // entries are left for later. Matching is ordinal and case-sensitive.
                        for (int j = 0; j < saExclude.Length; j++)
                        {

                            if (!saExclude[j].Contains("<") && !saExclude[j].Contains(">"))
                            {
                                if (sFile.Contains(saExclude[j]))
                                {
                                    bSkip = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!bSkip && chkInclude.Checked)
                    {

                        // Include skips the file when its path lacks any one string entry, so
                        // every string entry must appear in the path.
                        for (int j = 0; j < saInclude.Length; j++)
                        {

                            if (!saInclude[j].Contains("<") && !saInclude[j].Contains(">"))
                            {
                                if (!sFile.Contains(saInclude[j]))
                                {
                                    bSkip = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Parse errors and file errors anywhere in the block below are caught per
                    // file, counted and logged, and the loop goes on.
                    if (!bSkip)
                    {
                        try
                        {
                            string sCaptionTags = "";
                            string sDescription = "";
                            string sText = System.IO.File.ReadAllText(sFile);
                            // Parsed as dynamic so fields can be read by name without a fixed
                            // schema; a missing field reads as null.
                            dynamic JSONSource = JsonConvert.DeserializeObject(sText);

                            // SerializeObject turns the title back into JSON text, so a title
                            // arrives quoted, e.g. "\"IMG_1.jpg\"".
                            string sFileName = JsonConvert.SerializeObject(JSONSource["title"]);
                            // Only titles with a dot, i.e. with an extension, name a media file;
                            // others are skipped without being counted.
                            if (sFileName.Contains("."))
                            {
                                // Removes the surrounding JSON quotes: "\"IMG_1.jpg\"" becomes
                                // "IMG_1.jpg".
                                sFileName = sFileName.Substring(1, sFileName.Length - 2);

                                // Reads a copy number from the JSON path, e.g. "IMG_1.jpg(2).json"
                                // yields "2" and so "(2)".
                                string sValue = ExtractBetween(sFile, "(", ").");
                                int n;
                                string sNumber1 = "";
                                bool isNumeric1 = int.TryParse(sValue, out n);
                                if (isNumeric1)
                                {
                                    sNumber1 = "(" + n.ToString() + ")";
                                }




                                string sNumber2 = "";
                                // Reads a copy number from the title itself, if it carries one.
                                sValue = ExtractBetween(sFileName, "(", ").");
                                bool isNumeric2 = int.TryParse(sValue, out n);
                                if (isNumeric2)
                                {
                                    sNumber2 = "(" + n.ToString() + ")";
                                }
                                // Only when the JSON path has a number and the title does not is
                                // the number moved into the name: title "IMG_1.jpg" with "(2)"
                                // gives "IMG_1(2).jpg".
                                if (!isNumeric2 && isNumeric1)
                                    sFileName = System.IO.Path.GetFileNameWithoutExtension(sFileName) + sNumber1 + System.IO.Path.GetExtension(sFileName);


                                // Apostrophes in the title are replaced with "_" before the name
                                // is used on disk.
                                sFileName = sFileName.Replace("'", "_");
                                // Long names keep their extension and lose stem characters to 51
                                // in total: a 60-character name ending in ".jpg" keeps its first
                                // 47 characters plus ".jpg".
                                if (sFileName.Length > 51)
                                {
                                    string sE = System.IO.Path.GetExtension(sFileName);
                                    sFileName = sFileName.Substring(0, 51 - sE.Length) + sE;

                                }

                                sDescription = JsonConvert.SerializeObject(JSONSource["description"]);
                                // A missing description serialises as "null", and an empty or
                                // blank one as quotes only. In both cases no Title is written;
                                // otherwise the JSON quotes are removed as for the title.
                                if (sDescription == "null" || sDescription.Replace(" ", "") == "\"\"")
                                    sDescription = "";
                                else
                                    sDescription = sDescription.Substring(1, sDescription.Length - 2);

                                // People names are joined with ';' because SetFileProperties
                                // splits the Tags value on that character.
                                if (JSONSource["people"] != null)
                                {
                                    string sPeople = JsonConvert.SerializeObject(JSONSource["people"]);
                                    List<PeopleProps> people = JsonConvert.DeserializeObject<List<PeopleProps>>(sPeople);
                                    foreach (PeopleProps person in people)
                                    {
                                        sCaptionTags = sCaptionTags + person.name + ";";
                                    }
                                    // Removes the trailing ';' left by the loop; an empty list
                                    // leaves no tags.
                                    if (people.Count > 0)
                                        sCaptionTags = sCaptionTags.Substring(0, sCaptionTags.Length - 1);
                                }

                                string sPhotoTakenTime = JsonConvert.SerializeObject(JSONSource["photoTakenTime"]);
                                // A missing photoTakenTime deserialises to null, which sends the
                                // file to the no-date count below.
                                photoTakenTime pt = JsonConvert.DeserializeObject<photoTakenTime>(sPhotoTakenTime);


                                if (pt != null)
                                {
                                    // timestamp counts seconds from the Unix epoch, so dtTaken holds
                                    // the taken time in UTC.
                                    DateTime dtTaken = new DateTime(1970, 1, 1, 0, 0, 0, 0);

                                    // Example: timestamp 1577836800 gives 2020-01-01 00:00:00.
                                    dtTaken = dtTaken.AddSeconds(pt.timestamp);
                                    string sGeoData = JsonConvert.SerializeObject(JSONSource["geoData"]);
                                    geoData geo = JsonConvert.DeserializeObject<geoData>(sGeoData);
                                    
                                    if (geo != null)
                                    {
                                        // A latitude or longitude of exactly 0 is taken as no
                                        // location, and the time then stays in UTC.
                                        if (geo.latitude != 0 && geo.longitude != 0)
                                        {
                                            // Looks up the time zone name at the photo's
                                            // coordinates, converts it to a TimeZoneInfo and adds
                                            // its offset at that moment, daylight saving included:
                                            // a +10:00 zone turns 00:00 UTC into 10:00 local.
                                            string sTZ = GeoTimeZone.TimeZoneLookup.GetTimeZone
                                                (geo.latitude, geo.longitude).Result;
                                            TimeZoneInfo tzi = TZConvert.GetTimeZoneInfo(sTZ);
                                            TimeSpan ts = tzi.GetUtcOffset(dtTaken);
                                            dtTaken = dtTaken.Add(ts);
                                        }

                                    }
                                    // Exclude "<date" skips photos taken before the date and
                                    // Exclude ">date" skips those taken after it; Include "<date"
                                    // skips photos taken after the date and Include ">date" those
                                    // taken before it. Each applies only while its checkbox is
                                    // ticked.
                                    if (bBeforeSupplied && dtTaken < dtExclBefore && chkExclude.Checked)
                                        bSkip = true;
                                    if (bAfterSupplied && dtTaken > dtExclAfter && chkExclude.Checked)
                                        bSkip = true;
                                    if (bBeforeSuppliedIncl && dtTaken > dtInclBefore && chkInclude.Checked)
                                        bSkip = true;
                                    if (bAfterSuppliedIncl && dtTaken < dtInclAfter && chkInclude.Checked)
                                        bSkip = true;

                                    if (!bSkip)
                                    {
                                        string sOldLiveMov = "";
                                        // The media file is expected beside its JSON under the
                                        // derived name.
                                        string sOldFile = System.IO.Path.GetDirectoryName(sFile) + "\\" + sFileName;
                                        // "_MP." marks a motion photo whose video sits beside it
                                        // under the image name without extension; it is only
                                        // handled when Include Live is checked.
                                        if (sFileName.Contains("_MP."))
                                        {
                                            if (chkIncludeLive.Checked)
                                                sOldLiveMov = System.IO.Path.GetDirectoryName(sFile) + "\\" + System.IO.Path.GetFileNameWithoutExtension(sOldFile);
                                        }
                                        string sNewFile1 = "";
                                        // Target path: the output folder, or its album subfolder
                                        // named after the JSON's folder, or the original file when
                                        // processing in place.
                                        if (!(this.chkInPlace.Checked))
                                        {
                                            if (chkAlbumFolders.Checked)
                                            {
                                                string sPath = this.txtOutputFolder.Text + "\\" + sFolder;
                                                if (!(Directory.Exists(sPath)))
                                                    Directory.CreateDirectory(sPath);
                                                sNewFile1 = sPath + "\\" + sFileName;
                                                
                                                


                                            }
                                            else
                                                sNewFile1 = this.txtOutputFolder.Text + "\\" + sFileName;
                                           
                                        }
                                        else
                                            sNewFile1 = sOldFile;

                                        if (!(this.chkInPlace.Checked))
                                        {
                                            // A name clash with a file of the same size replaces
                                            // that file; a different size gets the next free
                                            // numbered name from getNextFileName.
                                            if (!System.IO.File.Exists(sNewFile1))
                                                System.IO.File.Copy(sOldFile, sNewFile1);
                                            else
                                            {
                                                // Check size of file and delete if same else get next file name
                                                long len1 = GetFileSize(sNewFile1);
                                                long len2 = GetFileSize(sOldFile);
                                                if (len1 == len2)
                                                    System.IO.File.Delete(sNewFile1);
                                                else
                                                    sNewFile1 = getNextFileName(sNewFile1);
                                                System.IO.File.Copy(sOldFile, sNewFile1);
                                            }
                                        }

                                        // The modified date becomes the taken time, in local time
                                        // when coordinates were present.
                                        System.IO.File.SetLastWriteTime(sNewFile1, dtTaken);

                                       
                                        // The extensionless motion video is renamed in the source
                                        // folder by appending ".mp4", whether or not files are
                                        // copied.
                                        if (sOldLiveMov != "" && System.IO.File.Exists(sOldLiveMov))
                                        {
                                            System.IO.File.Move(sOldLiveMov, sOldLiveMov + ".mp4");
                                            System.IO.File.SetLastWriteTime(sOldLiveMov + ".mp4", dtTaken);
                                            if (!(this.chkInPlace.Checked))
                                            {
                                                // The video gets its own target name, so sNewFile1
                                                // stays the image's for the tags and title below.
                                                string sNewMov = sNewFile1 + ".mp4";
                                                if (!System.IO.File.Exists(sNewMov))
                                                    System.IO.File.Copy(sOldLiveMov + ".mp4", sNewMov);
                                                else
                                                {
                                                    long len1 = GetFileSize(sNewMov);
                                                    long len2 = GetFileSize(sOldLiveMov + ".mp4");
                                                    if (len1 == len2)
                                                        System.IO.File.Delete(sNewMov);
                                                    else
                                                        sNewMov = getNextFileName(sNewMov);
                                                    System.IO.File.Copy(sOldLiveMov + ".mp4", sNewMov);
                                                }
                                                System.IO.File.SetLastWriteTime(sNewMov, dtTaken);
                                                // A copied motion video is counted as an item of its
                                                // own, besides the image counted below.
                                                itemsCopied++;
                                            }
                                        }

                                        // People tags are written only when Copy People is
                                        // checked; the title comes from the description whenever
                                        // there is one.
                                        if (sCaptionTags != "" & chkCopyPeople.Checked)
                                            SetFileProperties(sNewFile1, sCaptionTags, "Tags");
                                        if (sDescription != "")
                                            SetFileProperties(sNewFile1, sDescription, "Title");
                                        

                                        itemsCopied++;
                                    }
                                }

                                else
                                {
                                    iNoDate++;
                                }
                            }


                        }
                        catch (Exception ex)
                        {
                            // Logs the stack trace from its first ":line" on; if the text is
                            // absent, IndexOf gives -1 and the whole trace is logged.
                            string sStackTrace = ex.StackTrace;
                            int pos = sStackTrace.IndexOf(":line");
                            string sLine = sStackTrace.Substring(pos + 1);
                            LogMessageToFile(ex.Message + " at " + sLine + " for JSON file " + sFile);
                            iErr++;
                        }
                    }
                    // Every sidecar counts towards the read total, skipped or not.
                    iN++;
                    // Status updates, message pumping and the stop check happen every third
                    // sidecar, so Stop takes effect at the next multiple of three.
                    if (iN % 3 == 0)
                    {
                        
                        lblStatus.Text = "Read " + iN.ToString() + " of " + files.Length.ToString() + " JSON files " + itemsCopied.ToString() + " processed. " + iErr.ToString() + " errors.";
                        lblStatus.Refresh();
                        Application.DoEvents();
                        if (bStop)
                        {

                            break;
                        }
                    }


                }
                Cursor.Current = Cursors.Default;
                LogMessageToFile("Processing Image and Video files finished");
                // The stop state is reset whether the loop ended or was stopped.
                this.cmdStop.Enabled = false;
                this.bStop = false;
                string sMsg = "Set Modified date for " + itemsCopied.ToString() + " files";
                if (!this.chkInPlace.Checked)
                    sMsg += " and copied them to " + this.txtOutputFolder.Text;
                sMsg += ". " + iErr.ToString() + " errors.";
                sMsg += " " +  iNoDate.ToString() + " files without photo dates.";
                // When there were errors, the user may open the log in Notepad.
                if (iErr == 0)
                    MessageBox.Show(sMsg, "Finished");
                else
                {
                    sMsg = sMsg + " Show Error details?";
                    DialogResult dr = MessageBox.Show(sMsg, "Errors", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        string spath1 = GetTempPath() + "ProcessTakeout Log.txt";

                        System.Diagnostics.Process.Start("notepad.exe", spath1);
                    }
                }
            }
        }
        /// <summary>
        /// Parses the date of an Exclude or Include date entry. Text that is not a date is
        /// reported, the run's Stop button and cursor are reset, and false tells the caller to
        /// return.
        /// </summary>
        private bool ParseFilterDate(string sDat, string sFilter, out DateTime dt)
        {
            if (DateTime.TryParse(sDat, out dt))
                return true;
            MessageBox.Show("Date " + sDat + " in " + sFilter + " string is not a valid date", "Bad " + sFilter + " string");
            cmdStop.Enabled = false;
            Cursor.Current = Cursors.Default;
            return false;
        }
        /// <summary>
        /// Returns -1 when the folder of the path does not exist, 0 when the file does not exist,
        /// and the byte length otherwise; the callers compare two such sizes to tell a duplicate
        /// copy.
        /// </summary>
        private long GetFileSize(string FilePath)
        {
            if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                /* inform the user and return whatever value you wish to indicate
                 * that the file wasn't there, or the user didn't have permissions.
                 */
                Debug.Write("Permission denied");
                return -1;
            }

            if (File.Exists(FilePath))
            {
                /* only if it's sure that the file really exists. */
                FileInfo fi = new FileInfo(FilePath);
                return fi.Length;
            }

            /* this part is reached only when the file doesn't exist */
            return 0;
        }

        /// <summary>
        /// Stores the chosen output folder in the box and registry and logs the choice.
        /// </summary>
        private void cmdOutputFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Browse for folder for output files";
            if (System.Windows.Forms.DialogResult.OK == this.folderBrowserDialog1.ShowDialog())
            {
                this.txtOutputFolder.Text = folderBrowserDialog1.SelectedPath;
                LogMessageToFile("Folder " + this.txtOutputFolder.Text + " for output files selected.");
                key1.SetValue("OutputFolder", this.txtOutputFolder.Text, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Finds a free name by inserting a counter before the extension: if "a.jpg" exists,
        /// "a(1).jpg" is tried, then "a(2).jpg", and so on. A non-empty sExt first swaps the
        /// extension for sExt. The loop stops early if a replacement leaves the name unchanged.
        /// </summary>
        public string getNextFileName(string fileName, string sExt = "")
        {
            string extension = Path.GetExtension(fileName);
            if (sExt != "")
            {
                fileName = Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName) + sExt;
                extension = sExt;
            }
            string orgfileName = fileName;
            int i = 0;
            while (File.Exists(fileName))
            {
                //if file exists, try with next name
                if (i == 0)
                    fileName = fileName.Replace(extension, "(" + ++i + ")" + extension);
                //if fileName2 exists, try with next number
                else
                    fileName = fileName.Replace("(" + i + ")" + extension, "(" + ++i + ")" + extension);


                if (fileName == orgfileName)
                {
                    break;
                }
            }
            return fileName;

        }

        /// <summary>
        /// Only raises the flag; the running loop ends itself at its next check.
        /// </summary>
        private void cmdStop_Click(object sender, EventArgs e)
        {
            this.bStop = true;

        }

        /// <summary>
        /// Each edit of the Exclude text is saved at once, so the next start restores it.
        /// </summary>
        private void txtExclude_TextChanged(object sender, EventArgs e)
        {
            key1.SetValue("ExcludePath", this.txtExclude.Text, RegistryValueKind.String);
        }

        /// <summary>
        /// Checking Exclude unchecks Include, whose handler then saves it as false; the two filters
        /// are never both active.
        /// </summary>
        private void chkExclude_CheckedChanged(object sender, EventArgs e)
        {
            key1.SetValue("Exclude", this.chkExclude.Checked.ToString(), RegistryValueKind.String);
            if (this.chkExclude.Checked)
                this.chkInclude.Checked = false;
        }

        /// <summary>
        /// Saves the choice, enables the copy-only controls only when not in place, and warns when
        /// a filter will leave part of the tree unprocessed.
        /// </summary>
        private void chkInPlace_CheckedChanged(object sender, EventArgs e)
        {
            key1.SetValue("InPlace", this.chkInPlace.Checked.ToString(), RegistryValueKind.String);
            this.txtOutputFolder.Enabled = !this.chkInPlace.Checked;
            this.cmdOutputFolder.Enabled = !this.chkInPlace.Checked;
            this.chkAlbumFolders.Enabled = !this.chkInPlace.Checked;
            if (this.chkInPlace.Checked && (chkExclude.Checked || chkInclude.Checked))
            {
                MessageBox.Show("Using Exclude or Include will only process some of the files in the Takeout folder tree", "Not all files will be processed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Appends one line, "&lt;current date and time in general format&gt;: &lt;msg&gt;.", to
        /// the log file in the TEMP folder, opening and closing the file on every call.
        /// </summary>
        public static void LogMessageToFile(string msg)
        {
            StreamWriter LogFile = System.IO.File.AppendText(GetTempPath() + "ProcessTakeout Log.txt");
            try
            {
                //place the message (log) in the file
                var logLine = String.Format("{0:G}: {1}.", System.DateTime.Now, msg);
                LogFile.WriteLine(logLine);
            }
            finally
            {
                // Closed in finally so the file is released even when the write fails.
                LogFile.Close();
            }
        }
        /// <summary>
        /// Returns the TEMP environment folder with a trailing backslash, so callers can append a
        /// file name directly.
        /// </summary>
        public static string GetTempPath()
        {
            string path = System.Environment.GetEnvironmentVariable("TEMP");
            if (!path.EndsWith("\\")) path += "\\";
            return path;
        }

        private void SetDatesFromJSON_Load(object sender, EventArgs e)
        {

        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the about box without blocking the main window.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetDateFromJSON.AboutBox1 dlg = new SetDateFromJSON.AboutBox1();
            dlg.Show();
        }

        /// <summary>
        /// Opens the contact web page with the system's default handler.
        /// </summary>
        private void contactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.contact.example/index.php/contact/");
        }

        private void chkIncludeLive_CheckedChanged(object sender, EventArgs e)
        {
            key1.SetValue("IncludeLive", this.chkIncludeLive.Checked.ToString(), RegistryValueKind.String);
        }

        private void chkCopyPeople_CheckedChanged(object sender, EventArgs e)
        {
            key1.SetValue("chkCopyPeople", this.chkCopyPeople.Checked.ToString(), RegistryValueKind.String);
        }

        /// <summary>
        /// Opens the log file in Notepad; the path matches the one LogMessageToFile writes.
        /// </summary>
        private void logFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string spath1 = GetTempPath() + "ProcessTakeout Log.txt";

            System.Diagnostics.Process.Start("notepad.exe", spath1);
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manual is expected beside the program's entry assembly.
            string spath1 = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\ProcessTakeout User Manual.pdf";
            if (!File.Exists(spath1))
            { 
                MessageBox.Show("Manual not found at " + spath1, "Manual file not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            System.Diagnostics.Process.Start(spath1);
        }

        private void unzipToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Unzip();
        }

        /// <summary>
        /// Lets the user pick the zip folder, starting from the stored one, and saves it to the
        /// registry only; the text box is not updated.
        /// </summary>
        private void Unzip()
        {
            
            folderBrowserDialog1.Description = "Browse for  folder containing Zip files";
            folderBrowserDialog1.ShowNewFolderButton = false;
            if (key1.GetValue("txtTakeoutZip") != null)
                folderBrowserDialog1.SelectedPath = key1.GetValue("txtTakeoutZip").ToString();

            if (System.Windows.Forms.DialogResult.OK == this.folderBrowserDialog1.ShowDialog())
            {
                string sPath = folderBrowserDialog1.SelectedPath;
                key1.SetValue("txtTakeoutZip", sPath, RegistryValueKind.String);
                

            }
        }

        /// <summary>
        /// Extracts every zip directly in sFolder into the input folder, skipping files that
        /// already exist, then deletes JSON files whose media file is missing. Returns false only
        /// after both steps finish; true means the folder was missing or held no zips, the user
        /// stopped, or an error occurred, and the caller then skips processing.
        /// </summary>
        private bool ProcessZipFiles(string sFolder)
        {

            // A missing folder or no zips are reported here and return true, so the caller does no
            // further work.
            if (!(System.IO.Directory.Exists(sFolder)))
            {
                MessageBox.Show("Zip file folder " + sFolder + " not found.", "Folder not found");
                return true;
            }

            string[]  files = System.IO.Directory.GetFiles(sFolder, "*.zip", SearchOption.TopDirectoryOnly);
            string sCurrentZip = "";
            if (files.Count() == 0)
            {

                MessageBox.Show("No zip files found in " + sFolder + ". Select a different folder", " No zip files");
                return true;
            }
            else
            {
            
            try
            {
                LogMessageToFile("Processing Zip files started");
                Cursor.Current = Cursors.WaitCursor;
                Int32 iZip = 0;
                Int32 iN = 0;
                Int32 iCount = 0;
                DateTime startTime = DateTime.Now;
                cmdStop.Enabled = true;
                    string sDest = "";
                    // The trailing separator makes the prefix test match whole folder names only.
                    // With base "C:\X\Takeout\", a resolved "C:\X\Takeout2\a.jpg" fails the test.
                    string sBaseDir = System.IO.Path.GetFullPath(this.txtInputFolder.Text);
                    // The trailing separator makes the prefix test below match whole folder names
                    // only. With base "C:\X\Takeout\", a resolved "C:\X\Takeout2\a.jpg" fails the
                    // test.
                    if (!sBaseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                        sBaseDir += System.IO.Path.DirectorySeparatorChar;
                    foreach (var item in files)
                {
                        LogMessageToFile("Processing Zip file " + item);
                        sCurrentZip=item;
                        iZip++;
                        using (ZipArchive archive = ZipFile.OpenRead(item))
                    {
                            var i = 0;
                            foreach (ZipArchiveEntry entry in archive.Entries)
                            {
                                i++;
                                iCount++;
                                // Zip entries use "/" as separator; converting and resolving with
                                // GetFullPath turns any ".." parts into a real path before the
                                // folder test.
                                sDest = System.IO.Path.GetFullPath(this.txtInputFolder.Text + "\\" + entry.FullName.Replace("/", "\\"));
                                // Entries that resolve outside the input folder are logged and not
                                // extracted.
                                if (!sDest.StartsWith(sBaseDir, StringComparison.OrdinalIgnoreCase))
                                {
                                    LogMessageToFile("Skipped zip entry " + entry.FullName + " outside folder " + sBaseDir);
                                    continue;
                                }
                                string sDestDir = System.IO.Path.GetDirectoryName(sDest);
                                // Files already on disk are left as they are, which lets an
                                // interrupted extraction be rerun and only counts new files as
                                // unique.
                                if (!(File.Exists(sDest)))
                                {
                                    lblStatus.Text = "Unzipping entry " + i.ToString() + " of " + archive.Entries.Count().ToString() + " from Takeout zip " + iZip.ToString() + " of " + files.Count().ToString() + ".";
                                    lblStatus.Refresh();
                                    // Parent folders are created before extraction, since
                                    // ExtractToFile does not create them.
                                    if (!(System.IO.Directory.Exists(sDestDir)))
                                        System.IO.Directory.CreateDirectory(sDestDir);
                                    // A folder entry, whose name ends in "/", only needs its folder.
                                    if (entry.Name == "")
                                        continue;
                                    entry.ExtractToFile(sDest);
                                    iN++;
                                    // Lets the Stop click be handled between entries.
                                    Application.DoEvents();
                                    

                                    // Stopping returns true, so the caller does not go on to
                                    // processing.
                                    if (bStop)
                                    {
                                        cmdStop.Enabled = false;
                                        Cursor.Current = Cursors.Default;
                                        lblStatus.Text = "Stopped after extraction of " + iN.ToString() + " unique files from zip(s).";
                                        lblStatus.Refresh();

                                        return true;

                                    }


                                }
                            }

                        }
                    }


                    DateTime endTime = DateTime.Now;
                    TimeSpan diff = endTime - startTime;
                    // Minutes are rounded to the nearest whole number, so a run under 30 seconds
                    // reports 0 min.
                    string sMsg1 = "Finished extraction of " + iN.ToString() + " unique files from zip(s) in " + Convert.ToInt32(diff.TotalMinutes).ToString() + " min.";
                    lblStatus.Text = sMsg1;
                    LogMessageToFile(sMsg1);
                    lblStatus.Refresh();
                    int iC = 0;
                    string[] jSONfiles;
                    // Searches the zip folder's whole tree for JSON files.
                    jSONfiles = System.IO.Directory.GetFiles(sFolder, "*.json", SearchOption.AllDirectories);
                    foreach (string sFile in jSONfiles)
                    {
                        iC++;
                        // The media path is the JSON path without its last 5 characters, i.e.
                        // without ".json": "a.jpg.json" gives "a.jpg".
                        string sMediaFile = sFile.Substring(0, sFile.Length - 5);
                        // For names containing "supplemental", the last 27 characters are dropped
                        // instead.
                        if (sMediaFile.Contains("supplemental"))
                            sMediaFile = sFile.Substring(0, sFile.Length - 27);
                        // A JSON is deleted only when its media file is missing and the derived
                        // media path is shorter than 51 characters.
                        if (!(File.Exists(sMediaFile)) && sMediaFile.Length < 51)
                        {
                            File.Delete(sFile);
                        }
                        // The status label is refreshed every tenth JSON.
                        if (iC % 10 == 0)
                        {
                            lblStatus.Text = "Removed " + iC.ToString() + " of " + jSONfiles.Length.ToString() + " JSON files referring to non-existent files ";
                            lblStatus.Refresh();
                        }
                    }
                    LogMessageToFile("Processing Zip files finished");
                    lblStatus.Text = "Finished removing JSONs referring to non-existent files";
                    lblStatus.Refresh();

                    Cursor.Current = Cursors.Default;
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message + " unzipping file " + sCurrentZip);
                return true;
            }
        }
        }

        /// <summary>
        /// Deletes the log file after confirmation; a missing log is only reported.
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string spath1 = GetTempPath() + "ProcessTakeout Log.txt";

            if (!(File.Exists(spath1)))
                MessageBox.Show("Log  file not present - no need to clear.", "Log file not present");
            else
            {
                var dr = MessageBox.Show("Clear log file " + spath1 + "?", "Clear Log File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    File.Delete( spath1);
                    MessageBox.Show("Log  file  cleared.", "Log file cleared", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            
        }
        /// <summary>
        /// Deletes the log file without asking; called at the start of a run when Clear at Run
        /// Start is checked.
        /// </summary>
        void ClearLogFile()
        {
            string spath1 = GetTempPath() + "ProcessTakeout Log.txt";

            if (!(File.Exists(spath1)))
                return;

            File.Delete(spath1);

        }

        /// <summary>
        /// Mirror of chkExclude_CheckedChanged: checking Include unchecks Exclude.
        /// </summary>
        private void chkInclude_CheckedChanged(object sender, EventArgs e)
        {
            key1.SetValue("Include", this.chkInclude.Checked.ToString(), RegistryValueKind.String);
            if (this.chkInclude.Checked)
                this.chkExclude.Checked = false;

        }

        private void txtInclude_TextChanged(object sender, EventArgs e)
        {
            key1.SetValue("IncludePath", this.txtInclude.Text, RegistryValueKind.String);
        }

        /// <summary>
        /// Picks the zip folder, starting from the stored one, then updates the box and derives the
        /// input folder as its "Takeout" subfolder.
        /// </summary>
        private void cmdBrowseZip_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Browse for  folder containing Zip files";
            folderBrowserDialog1.ShowNewFolderButton = false;
            if (key1.GetValue("txtTakeoutZip") != null)
                folderBrowserDialog1.SelectedPath = key1.GetValue("txtTakeoutZip").ToString();
            
            if (System.Windows.Forms.DialogResult.OK == this.folderBrowserDialog1.ShowDialog())
            {
                string sPath = folderBrowserDialog1.SelectedPath;
                LogMessageToFile("Folder " + sPath + " containing zip files selected.");
                key1.SetValue("txtTakeoutZip", sPath, RegistryValueKind.String);
                // Setting the text also fires txtTakeoutZip_TextChanged, which stores the same
                // registry value and input folder again.
                this.txtTakeoutZip.Text = sPath;
                this.txtInputFolder.Text = this.txtTakeoutZip.Text + "\\Takeout";
               
            }
        }

        /// <summary>
        /// Same checks and preparation as cmdProcess_Click, minus the zip folder, then processes
        /// the already extracted files.
        /// </summary>
        private void cmdProcessFromFolder_Click(object sender, EventArgs e)
        {
             if (this.txtInputFolder.Text == null || txtInputFolder.Text == "")
            {
                MessageBox.Show("No input folder selected. Select input folder", "No input folder");
                return;
            }
            // Here the input folder must exist up front, since nothing is extracted first.
            if (!(System.IO.Directory.Exists(this.txtInputFolder.Text)))
            {
                MessageBox.Show("Input  folder " + this.txtInputFolder.Text + " not found. Check that Takeout zips have been extracted to this folder.", "Folder not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (((this.txtOutputFolder.Text == null || txtOutputFolder.Text == "") && (!(this.chkInPlace.Checked))))
            {
                MessageBox.Show("No output folder selected. Select output folder or check Process In Place", "No output folder");
                return;
            }
            
            if (!(this.chkInPlace.Checked))
            {
                if (!(System.IO.Directory.Exists(this.txtOutputFolder.Text)))
                {
                    MessageBox.Show("Output  folder " + this.txtOutputFolder.Text + " not found.", "Folder not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (System.IO.Directory.GetFiles(this.txtOutputFolder.Text).Count() != 0)
                {
                    var dr = MessageBox.Show("Destination folder not empty. Delete content?", "Destination folder not empty", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                        ClearFolder(this.txtOutputFolder.Text);
                }
            }
            else
            {
                if (chkExclude.Checked || chkInclude.Checked)
                {
                    var dr = MessageBox.Show("Using Exclude or Include will only process some of the files in the Takeout folder tree. Proceed?", "Not all files will be processed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return;
                }
            }
            if (clearAtRunStartToolStripMenuItem.Checked)
                ClearLogFile();


            this.ProcessFiles();

        }

        /// <summary>
        /// Every change of the zip folder, typed or set in code, resets the input folder to its
        /// "Takeout" subfolder.
        /// </summary>
        private void txtTakeoutZip_TextChanged(object sender, EventArgs e)
        {
            key1.SetValue("txtTakeoutZip", this.txtTakeoutZip.Text, RegistryValueKind.String);
            this.txtInputFolder.Text = this.txtTakeoutZip.Text + "\\Takeout";
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void chkAlbumFolders_CheckedChanged(object sender, EventArgs e)
        {
            key1.SetValue("chkAlbumFolders", this.chkAlbumFolders.Checked.ToString(), RegistryValueKind.String);
        }

        /// <summary>
        /// The menu item toggles its own check mark on click, so Checked already holds the new
        /// state when it is saved.
        /// </summary>
        private void clearAtRunStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            key1.SetValue("clearAtRunStart", this.clearAtRunStartToolStripMenuItem.Checked.ToString(), RegistryValueKind.String);
        }

        private void txtOutputFolder_TextChanged(object sender, EventArgs e)
        {
            key1.SetValue("OutputFolder", this.txtOutputFolder.Text, RegistryValueKind.String);
        }

        /// <summary>
        /// A disabled control receives no mouse events, so the form's mouse move shows its tooltip
        /// instead. Only direct children of the form are found here, so controls inside the Filter
        /// group are seen as the group box.
        /// </summary>
        private void SetDatesFromJSON_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = this.GetChildAtPoint(e.Location);
            if (control != null)
            {
                // The tooltip is shown once per disabled control and stays until the pointer is
                // over no child at all.
                if (!(control.Enabled) && _currentToolTipControl == null)
                {
                    // Disabled control and no tooltip displayed for it yet.
                    string sTip = _toolTip.GetToolTip(control);
                    _toolTip.Show(sTip, control, control.Width / 2, control.Height / 2);
                    _currentToolTipControl = control;
                }
            }
            else
            {
                // Leaving all controls hides the shown tooltip and allows the next one.
                if (_currentToolTipControl != null)
                    _toolTip.Hide(_currentToolTipControl);
                _currentToolTipControl = null;
            }
        }

        /// <summary>
        /// After a Yes, builds a donation web address from fixed values and opens it with the
        /// default handler.
        /// </summary>
        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dr = MessageBox.Show("If you like ProcessTakeout would you like to donate to Lantatia Consulting?", "Donate", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
                return;
            string payPalLink = "";
            string email = "donations@contact.example";
            string itemName = "Donation";
            string country = "AU";
            string currency = "AUD";

            payPalLink += "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business="
               + email + "&lc=" + country + "&item_name=" + itemName + "&currency_code="
               + currency + "&bn=PP%2dDonationsBF";

            Process.Start(payPalLink);
        }
    }
}

// Stand-in for the Windows API Code Pack's ShellFile, which wraps Windows' shell property store
// (not on this machine). It keeps only the members SetFileProperties calls, and setting a value
// writes it into the file's metadata with exiftool (Debian's libimage-exiftool-perl):
// Keywords to XMP-dc:Subject (one entry per keyword), Title to XMP-dc:Title and Company to
// XMP-dc:Publisher.
using System;
using System.Diagnostics;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public class ShellFile : IDisposable
    {
        public ShellProperties Properties { get; private set; }

        public static ShellFile FromFilePath(string path)
        {
            // The program builds its paths with backslashes; exiftool needs the Unix form.
            string file = path.Replace('\\', '/');
            return new ShellFile { Properties = new ShellProperties(file) };
        }

        public void Dispose()
        {
        }
    }

    public class ShellProperties
    {
        public SystemProperties System { get; private set; }

        public ShellProperties(string file)
        {
            System = new SystemProperties(file);
        }
    }

    public class SystemProperties
    {
        public ShellProperty<string[]> Keywords { get; private set; }
        public ShellProperty<string> Title { get; private set; }
        public ShellProperty<string> Company { get; private set; }

        public SystemProperties(string file)
        {
            Keywords = new ShellProperty<string[]>(file, "XMP-dc:Subject", v => v);
            Title = new ShellProperty<string>(file, "XMP-dc:Title", v => new[] { v });
            Company = new ShellProperty<string>(file, "XMP-dc:Publisher", v => new[] { v });
        }
    }

    public class ShellProperty<T>
    {
        readonly string file;
        readonly string tag;
        readonly Func<T, string[]> entries;

        public ShellProperty(string file, string tag, Func<T, string[]> entries)
        {
            this.file = file;
            this.tag = tag;
            this.entries = entries;
        }

        /// <summary>Kept for the caller; exiftool writes the whole value.</summary>
        public bool AllowSetTruncatedValue { get; set; }

        public T Value
        {
            set
            {
                // The arguments go through exiftool's standard input, one a line, so that names
                // and paths need no quoting. Several assignments of a list tag in one call
                // replace its old entries with all of them.
                string args = "-overwrite_original\n";
                foreach (string entry in entries(value))
                    args += "-" + tag + "=" + entry + "\n";
                args += file + "\n";
                ProcessStartInfo startInfo = new ProcessStartInfo("exiftool", "-@ -");
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardInput = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                using (Process process = Process.Start(startInfo))
                {
                    process.StandardInput.Write(args);
                    process.StandardInput.Close();
                    process.StandardOutput.ReadToEnd();
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException("exiftool: " + error.Trim());
                }
            }
        }
    }
}

// Stand-in for the GeoTimeZone package, which NuGet does not serve here. It keeps the one call
// the program makes, TimeZoneLookup.GetTimeZone(latitude, longitude).Result, and hands the
// lookup on to the npm package @photostructure/tz-lookup (stubs/package.json), run with node.
// The build copies that package's tz.js beside the program.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace GeoTimeZone
{
    public class TimeZoneResult
    {
        /// <summary>The IANA time zone name, such as "Australia/Sydney".</summary>
        public string Result { get; set; }
    }

    public static class TimeZoneLookup
    {
        public static TimeZoneResult GetTimeZone(double latitude, double longitude)
        {
            string script = Path.Combine(Path.GetDirectoryName(typeof(TimeZoneLookup).Assembly.Location),
                "node_modules", "@photostructure", "tz-lookup", "tz.js");
            string call = "require(process.argv[1])(" + latitude.ToString("R", CultureInfo.InvariantCulture) + ","
                + longitude.ToString("R", CultureInfo.InvariantCulture) + ")";
            ProcessStartInfo startInfo = new ProcessStartInfo("node", "-p \"" + call + "\" \"" + script + "\"");
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0 || output == "")
                    throw new InvalidOperationException("Time zone lookup failed: " + error);
                return new TimeZoneResult { Result = output };
            }
        }
    }
}

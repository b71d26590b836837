/*
 * Runs end-to-end tests that drive the real window's click handlers through TakeoutWindow against
 * real files under Root. Each test first builds its input folders and zips with Files, Zip, Jpeg
 * and Sidecar, then invokes a handler. It then checks file modified times, XMP tags read back with
 * exiftool, the log text and the message boxes that were recorded. Sidecars carry their taken time
 * as UTC seconds, so with no geoData the expected modified time is the value passed to Sidecar.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ProcessTakeout.Tests
{
    public class ProcessingTests : TakeoutTestBase
    {
        /// <summary>
        /// This is the taken time most sidecars use. Without geoData, the tests expect it back
        /// unchanged from File.GetLastWriteTime.
        /// </summary>
        static readonly DateTime May1 = new DateTime(2019, 5, 1, 10, 0, 0);

        /// <summary>
        /// Writes a new archive at Root/path. Each entry's content is either raw bytes or a string
        /// stored as UTF-8, and a name ending in "/" with empty content is a folder entry.
        /// </summary>
        void Zip(string path, params (string name, object content)[] entries)
        {
            using (ZipArchive archive = ZipFile.Open(Root + "/" + path, ZipArchiveMode.Create))
                foreach (var entry in entries)
                    using (Stream stream = archive.CreateEntry(entry.name).Open())
                    {
                        // Content that is neither a byte[] nor a string fails this cast.
                        byte[] data = entry.content as byte[] ?? System.Text.Encoding.UTF8.GetBytes((string)entry.content);
                        stream.Write(data, 0, data.Length);
                    }
        }

        /// <summary>
        /// The first click, with no zip folder set, must raise exactly one box. The second click
        /// extracts both zips and dates the two images. The "../evil.txt" entry would land outside
        /// the target and is expected to be skipped and logged.
        /// </summary>
        [Fact]
        public void Process_ExtractsTheZipsThenDatesTheFiles()
        {
            Directory.CreateDirectory(Root + "/z");
            // Zips may hold explicit folder entries, which only make their folder.
            Zip("z/takeout-1.zip", ("Takeout/", ""), ("Takeout/Google Photos/Trip/", ""), ("Takeout/Google Photos/Trip/IMG.jpg", Jpeg()),
                ("Takeout/Google Photos/Trip/IMG.jpg.json", Sidecar("IMG.jpg", May1)), ("../evil.txt", "x"));
            Zip("z/takeout-2.zip", ("Takeout/Google Photos/Trip/IMG2.jpg", Jpeg()),
                ("Takeout/Google Photos/Trip/IMG2.jpg.json", Sidecar("IMG2.jpg", May1)), ("Takeout/gone.jpg.json", Sidecar("gone.jpg", May1)));
            using (TakeoutWindow window = new TakeoutWindow())
            {
                window.Click("cmdProcess_Click");
                Assert.StartsWith("No Zip file folder selected", window.Messages.Single());

                window.Set("txtTakeoutZip", Root + "/z").Click("cmdProcess_Click");
                // Takeout appears twice: once for the extraction folder under z, and once for the
                // archive's own top-level Takeout folder.
                string trip = Root + "/z/Takeout/Takeout/Google Photos/Trip/";
                Assert.Equal(May1, File.GetLastWriteTime(trip + "IMG.jpg"));
                Assert.Equal(May1, File.GetLastWriteTime(trip + "IMG2.jpg"));
                Assert.False(File.Exists(Root + "/z/evil.txt"));
                Assert.Contains("Skipped zip entry ../evil.txt", Log);
                // The JSON whose media file is missing is removed before the JSON pass.
                Assert.False(File.Exists(Root + "/z/Takeout/Takeout/gone.jpg.json"));
                // Last, because the earlier "no folder" box is also in Messages.
                Assert.StartsWith("Finished: Set Modified date for 2 files. 0 errors.", window.Messages.Last());
            }
        }

        /// <summary>
        /// IMG2(1).jpg is paired with IMG2.jpg(1).json, where the "(1)" sits after ".jpg". Its
        /// sidecar date is May1 plus one day, which shows the pairing used that sidecar. out/Trip
        /// already holds an IMG.jpg of a different size (Jpeg(32)) and a PXL_MP.jpg.mp4 with other
        /// content, so both copies are expected under "(1)" names.
        /// </summary>
        [Fact]
        public void ProcessFromFiles_CopiesToAlbumFoldersWithPeopleAndDescription()
        {
            Files(("in/Google Photos/Trip/IMG.jpg", Jpeg()),
                ("in/Google Photos/Trip/IMG.jpg.json", Sidecar("IMG.jpg", May1,
                    ", \"description\": \"Beach day\", \"people\": [{\"name\": \"Ann\"}, {\"name\": \"Bob\"}]")),
                ("in/Google Photos/Trip/IMG2(1).jpg", Jpeg()),
                ("in/Google Photos/Trip/IMG2.jpg(1).json", Sidecar("IMG2.jpg", May1.AddDays(1), ", \"people\": []")),
                ("in/Google Photos/Trip/PXL_MP.jpg", Jpeg()), ("in/Google Photos/Trip/PXL_MP", "video"),
                ("in/Google Photos/Trip/PXL_MP.jpg.json", Sidecar("PXL_MP.jpg", May1, ", \"description\": \"Waves\"")),
                ("out/Trip/IMG.jpg", Jpeg(32)), ("out/Trip/PXL_MP.jpg.mp4", "older video"));
            using (TakeoutWindow window = new TakeoutWindow())
            {
                // The album folder "Trip" is expected to be recreated under out. With Include Live
                // checked, the extensionless PXL_MP video is expected to be copied as
                // PXL_MP.jpg.mp4.
                window.Set("txtInputFolder", Root + "/in").Set("chkInPlace", false).Set("txtOutputFolder", Root + "/out")
                    .Set("chkAlbumFolders", true).Set("chkCopyPeople", true).Set("chkIncludeLive", true).Click("cmdProcessFromFolder_Click");
                Assert.StartsWith("Finished: Set Modified date for 4 files and copied them", window.Messages.Single());
            }
            // A different file of the same name was already there.
            string copy = Root + "/out/Trip/IMG(1).jpg";
            Assert.Equal(May1, File.GetLastWriteTime(copy));
            // exiftool -s3 prints a list tag's entries joined by ", ", so both people must have
            // been written as separate keywords.
            Assert.Equal("Ann, Bob", ExifTool("-s3", "-XMP-dc:Subject", copy));
            Assert.Equal("Beach day", ExifTool("-s3", "-XMP-dc:Title", copy));
            // An empty people array must not stop the date being set.
            Assert.Equal(May1.AddDays(1), File.GetLastWriteTime(Root + "/out/Trip/IMG2(1).jpg"));
            // A different video of the same name was there; the description still goes to the photo.
            Assert.Equal("video", File.ReadAllText(Root + "/out/Trip/PXL_MP.jpg(1).mp4"));
            Assert.Equal("Waves", ExifTool("-s3", "-XMP-dc:Title", Root + "/out/Trip/PXL_MP.jpg"));
        }

        /// <summary>
        /// Only the Jan and Jul sidecars carry geoData. Each timestamp is midnight UTC, so the
        /// expected local clock time in Sydney is 11:00 in January and 10:00 in July.
        /// missing.jpg.json has no media file and is expected to count as the single error. Jan,
        /// Jul and PXL_MP make the three dated files.
        /// </summary>
        [Fact]
        public void ProcessFromFiles_InPlace_UsesLocalTimeOfThePlaceAndBringsMotionVideo()
        {
            string sydney = ", \"geoData\": {\"latitude\": -33.86, \"longitude\": 151.2, \"altitude\": 0.0}";
            Files(("in/Trip/Jan.jpg", Jpeg()), ("in/Trip/Jan.jpg.json", Sidecar("Jan.jpg", new DateTime(2020, 1, 15), sydney)),
                ("in/Trip/Jul.jpg", Jpeg()), ("in/Trip/Jul.jpg.json", Sidecar("Jul.jpg", new DateTime(2020, 7, 15), sydney)),
                ("in/Trip/PXL_MP.jpg", Jpeg()), ("in/Trip/PXL_MP", "video"),
                ("in/Trip/PXL_MP.jpg.json", Sidecar("PXL_MP.jpg", May1)),
                ("in/Trip/missing.jpg.json", Sidecar("missing.jpg", May1)));
            using (TakeoutWindow window = new TakeoutWindow())
            {
                window.Set("txtInputFolder", Root + "/in").Set("chkIncludeLive", true);
                // "Show Error details?" is answered Yes, which opens the log with notepad.exe.
                window.Click("cmdProcessFromFolder_Click", "Yes");
                Assert.Equal("Errors: Set Modified date for 3 files. 1 errors. 0 files without photo dates. Show Error details?",
                    window.Messages.Single());
            }
            // Sydney is UTC+11 in January (daylight saving) and UTC+10 in July.
            Assert.Equal(new DateTime(2020, 1, 15, 11, 0, 0), File.GetLastWriteTime(Root + "/in/Trip/Jan.jpg"));
            Assert.Equal(new DateTime(2020, 7, 15, 10, 0, 0), File.GetLastWriteTime(Root + "/in/Trip/Jul.jpg"));
            // In place, the extensionless motion video is expected to gain ".mp4" and take its
            // photo's date.
            Assert.Equal(May1, File.GetLastWriteTime(Root + "/in/Trip/PXL_MP.mp4"));
            Assert.Contains("for JSON file", Log);
        }

        /// <summary>
        /// The folder has no sidecars, so after the "No JSON Files" prompt is answered Yes, a.jpg
        /// is expected to be dated from its embedded CreateDate. b.mp3 holds no photo data and must
        /// keep its old modified time.
        /// </summary>
        [Fact]
        public void ProcessFromFiles_WithoutJson_DatesFromEmbeddedCreateDate()
        {
            Files(("in/a.jpg", Jpeg()), ("in/b.mp3", "not a photo"));
            // Writes the embedded date that the run is expected to copy to the file's modified
            // time, with no time-zone shift: 2018:03:04 05:06:07 becomes 2018-03-04 05:06:07.
            ExifTool("-overwrite_original", "-CreateDate=2018:03:04 05:06:07", Root + "/in/a.jpg");
            DateTime before = File.GetLastWriteTime(Root + "/in/b.mp3");
            // GetCreatedDate runs ExifTool.exe from the entry assembly's folder: here the test host's.
            string exifTool = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "/ExifTool.exe";
            // Overwrites any earlier copy. The finally block removes it so later tests run without
            // it.
            File.Copy(Path.GetDirectoryName(typeof(ProcessingTests).Assembly.Location) + "/ExifTool.exe", exifTool, true);
            try
            {
                using (TakeoutWindow window = new TakeoutWindow())
                {
                    window.Set("txtInputFolder", Root + "/in").Click("cmdProcessFromFolder_Click", "Yes");
                    Assert.StartsWith("No JSON Files in selected directory", window.Messages.Single());
                }
            }
            finally
            {
                File.Delete(exifTool);
            }
            Assert.Equal(new DateTime(2018, 3, 4, 5, 6, 7), File.GetLastWriteTime(Root + "/in/a.jpg"));
            Assert.Equal(before, File.GetLastWriteTime(Root + "/in/b.mp3"));
        }

        /// <summary>
        /// Excluding "Skip" leaves a and c, which gives 2 files. Then including only
        /// "&gt;2020-01-01", with the exclude still on, leaves c alone (2021-06-01), which gives 1.
        /// An exclude string holding both "&lt;" and "&gt;", or an unparsable date, must be refused
        /// before any work starts. One Yes is queued per run, and answers left over carry into
        /// later clicks.
        /// </summary>
        [Fact]
        public void Filters_ExcludeText_IncludeDate_AndBothDirectionsRefused()
        {
            Files(("in/Keep/a.jpg", Jpeg()), ("in/Keep/a.jpg.json", Sidecar("a.jpg", May1)),
                ("in/Skip/b.jpg", Jpeg()), ("in/Skip/b.jpg.json", Sidecar("b.jpg", May1)),
                ("in/Keep/c.jpg", Jpeg()), ("in/Keep/c.jpg.json", Sidecar("c.jpg", new DateTime(2021, 6, 1))));
            using (TakeoutWindow window = new TakeoutWindow())
            {
                window.Set("txtInputFolder", Root + "/in").Set("txtExclude", "Skip").Set("chkExclude", true)
                    .Click("cmdProcessFromFolder_Click", "Yes");
                Assert.StartsWith("Finished: Set Modified date for 2 files.", window.Messages.Last());
                Assert.Equal(May1, File.GetLastWriteTime(Root + "/in/Keep/a.jpg"));
                Assert.NotEqual(May1, File.GetLastWriteTime(Root + "/in/Skip/b.jpg"));

                window.Set("txtInclude", ">2020-01-01").Set("chkInclude", true).Click("cmdProcessFromFolder_Click", "Yes");
                Assert.StartsWith("Finished: Set Modified date for 1 files.", window.Messages.Last());

                window.Set("txtExclude", "<2019-01-01|>2020-01-01").Set("chkExclude", true).Click("cmdProcessFromFolder_Click", "Yes");
                Assert.StartsWith("Bad Exclude string: Both < and >", window.Messages.Last());

                window.Set("txtExclude", "<someday").Click("cmdProcessFromFolder_Click", "Yes");
                Assert.Equal("Bad Exclude string: Date someday in Exclude string is not a valid date", window.Messages.Last());
                // After a refused filter, the Stop button is expected to stay disabled.
                Assert.False(window.Get<Button>("cmdStop").Enabled);
            }
        }

        /// <summary>
        /// Stop is clicked before each run, and the tests expect that request to persist into the
        /// run that follows. Extraction is expected to stop after one of the three zip entries,
        /// updating only the status label and showing no box. Processing is expected to finish with
        /// 3 of the 6 sidecar pairs.
        /// </summary>
        [Fact]
        public void Stop_HaltsExtractionAndProcessing()
        {
            Directory.CreateDirectory(Root + "/z");
            Zip("z/takeout.zip", ("Takeout/a.jpg", Jpeg()), ("Takeout/b.jpg", Jpeg()), ("Takeout/c.jpg", Jpeg()));
            for (int i = 0; i < 6; i++)
                Files(("in/" + i + ".jpg", Jpeg()), ("in/" + i + ".jpg.json", Sidecar(i + ".jpg", May1)));
            using (TakeoutWindow window = new TakeoutWindow())
            {
                window.Set("txtTakeoutZip", Root + "/z").Click("cmdStop_Click");
                window.Click("cmdProcess_Click");
                Assert.Single(Directory.GetFiles(Root + "/z/Takeout", "*", SearchOption.AllDirectories));
                Assert.StartsWith("Stopped after extraction of 1 unique files", window.Get<Label>("lblStatus").Text);
                Assert.Empty(window.Messages);

                window.Set("txtInputFolder", Root + "/in").Click("cmdStop_Click");
                window.Click("cmdProcessFromFolder_Click");
                Assert.StartsWith("Finished: Set Modified date for 3 files.", window.Messages.Single());
            }
        }
    }
}

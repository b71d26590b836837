/*
 * Tests how the window loads and saves its settings under HKCU\Software\ProcessTakeout, the log
 * file menu items, and Help > About. Each test shares that registry key, the TEMP variable and
 * Application.OpenForms with every other test, so the assembly attribute turns off parallel runs.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using WindowsFormsApp1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProcessTakeout.Tests
{
    public class WindowTests : TakeoutTestBase
    {
        [Fact]
        public void Start_ShowsTheSettingsSavedBeforeIt()
        {
            // Settings are stored as strings, with booleans written as "False" or "True".
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\ProcessTakeout"))
            {
                key.SetValue("ExcludePath", "Screenshots", RegistryValueKind.String);
                key.SetValue("InPlace", "False", RegistryValueKind.String);
            }
            using (TakeoutWindow window = new TakeoutWindow())
            {
                Assert.Equal("Screenshots", window.Get<TextBox>("txtExclude").Text);
                Assert.False(window.Get<CheckBox>("chkInPlace").Checked);
                // Turning In Place off is expected to enable the output folder box.
                Assert.True(window.Get<TextBox>("txtOutputFolder").Enabled);
                // Written on a first start.
                Assert.True(window.Get<ToolStripMenuItem>("clearAtRunStartToolStripMenuItem").Checked);
            }
        }

        [Fact]
        public void Settings_PersistAcrossStarts()
        {
            using (TakeoutWindow window = new TakeoutWindow())
            {
                // Each Set is expected to save its value at once, because the second window reads
                // them back from the registry.
                window.Set("txtTakeoutZip", "/photos").Set("txtInclude", "2019").Set("chkExclude", true)
                    .Set("chkInclude", true).Set("chkInPlace", false).Set("txtOutputFolder", "/sorted").Set("chkIncludeLive", true)
                    .Set("chkCopyPeople", true).Set("chkAlbumFolders", true);
                // Checking Exclude is expected not to stick here.
                Assert.False(window.Get<CheckBox>("chkExclude").Checked);
                // This click toggles "clear at run start" off, which the second window must then
                // show.
                window.Get<ToolStripMenuItem>("clearAtRunStartToolStripMenuItem").PerformClick();
            }
            using (TakeoutWindow window = new TakeoutWindow())
            {
                // The input folder is expected to be derived from the zip folder plus "\Takeout",
                // with a backslash even on "/" paths.
                Assert.Equal("/photos\\Takeout", window.Get<TextBox>("txtInputFolder").Text);
                Assert.Equal("2019", window.Get<TextBox>("txtInclude").Text);
                Assert.Equal("/sorted", window.Get<TextBox>("txtOutputFolder").Text);
                Assert.True(window.Get<CheckBox>("chkInclude").Checked);
                Assert.False(window.Get<CheckBox>("chkExclude").Checked);
                Assert.False(window.Get<CheckBox>("chkInPlace").Checked);
                // Album Folders is expected to be enabled because In Place was saved off.
                Assert.True(window.Get<CheckBox>("chkAlbumFolders").Enabled);
                Assert.True(window.Get<CheckBox>("chkIncludeLive").Checked);
                Assert.True(window.Get<CheckBox>("chkCopyPeople").Checked);
                Assert.True(window.Get<CheckBox>("chkAlbumFolders").Checked);
                Assert.False(window.Get<ToolStripMenuItem>("clearAtRunStartToolStripMenuItem").Checked);
            }
        }

        [Fact]
        public void LogFile_ViewAndClear()
        {
            using (TakeoutWindow window = new TakeoutWindow())
            {
                window.Click("clearToolStripMenuItem_Click");
                // The doubled space in the text is expected exactly as shown.
                Assert.Equal("Log file not present: Log  file not present - no need to clear.", window.Messages.Single());
                // Writes a line, so that the log file exists for the view and clear steps.
                SetDatesFromJSON.LogMessageToFile("Run started");
                // notepad.exe comes from PATH; Process.Start throws when it is not there.
                window.Click("logFileToolStripMenuItem_Click");
                // Yes confirms the clear, after which the log file must be gone.
                window.Click("clearToolStripMenuItem_Click", "Yes");
                Assert.False(File.Exists(Root + "/ProcessTakeout Log.txt"));
                Assert.StartsWith("Log file cleared", window.Messages.Last());
            }
        }

        [Fact]
        public void HelpAbout_ShowsTheAssemblyDetails()
        {
            using (TakeoutWindow window = new TakeoutWindow())
            {
                window.Click("aboutToolStripMenuItem_Click");
                // Click has returned with the About box still open, so the handler is expected to
                // show it modelessly. The timer closes only message boxes, so a modal box would
                // block. Disposing the box closes it.
                using (Form about = Application.OpenForms.Cast<Form>().Single(f => f is SetDateFromJSON.AboutBox1))
                {
                    string text = string.Join("|", about.Controls.Cast<Control>().Select(c => c.Text));
                    // Joins every control's text in order, from the five labels to the OK button.
                    // The title goes to the caption and is not among them.
                    Assert.Contains("ProcessTakeout|Version 1.0.0.0|Copyright", text);
                    Assert.Contains("Lantatia Consulting", text);
                }
            }
        }
    }
}

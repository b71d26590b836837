using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProcessTakeout.Tests
{
    public class WindowTests : TakeoutTestBase
    {
        [Fact]
        public void Start_ShowsTheSettingsSavedBeforeIt()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\ProcessTakeout"))
            {
                key.SetValue("ExcludePath", "Screenshots", RegistryValueKind.String);
                key.SetValue("InPlace", "False", RegistryValueKind.String);
            }
            using (TakeoutWindow window = new TakeoutWindow())
            {
                Assert.Equal("Screenshots", window.Get<TextBox>("txtExclude").Text);
                Assert.False(window.Get<CheckBox>("chkInPlace").Checked);
                Assert.True(window.Get<TextBox>("txtOutputFolder").Enabled);
                // Written on a first start.
                Assert.True(window.Get<ToolStripMenuItem>("clearAtRunStartToolStripMenuItem").Checked);
            }
        }
    }
}

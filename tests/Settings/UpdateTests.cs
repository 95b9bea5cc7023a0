using System.IO;
using System.Linq;
using JuLIStage;
using Xunit;
using static Tests.Settings.MainWindow;

namespace Tests.Settings
{
    /// <summary>The software update from a file, on its own main window: it releases the device and restarts the program.</summary>
    public class SoftwareUpdateTests : IClassFixture<MainWindow>
    {
        readonly MainWindow main;

        public SoftwareUpdateTests(MainWindow main) => this.main = main;

        // btnSWUpdate_MouseUp → SoftwareUpdate: the program's own exe picked is refused (the picked path has '/');
        // the exe picked then replaces the program's, the old one is kept under the backup name, the new one
        // started and this one told to exit.
        [Fact]
        public void UpdateReplacesTheProgramAndStartsIt()
        {
            string exe = Restart.Script(Path.Combine(main.Folder, "JuLIStage.exe"), "old");
            FormSystemSetting settings = main.OpenSettings();
            using (Restart restart = new Restart(main))
            {
                main.Pick = exe;
                main.Press(settings, "btnSWUpdate_MouseUp");
                Assert.Contains(main.Form.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_SERVERERROR01), main.Alerts);
                Assert.False(File.Exists(Path.Combine(main.Folder, "JuLIStage_old.exe")));
                main.Pick = Restart.Script(Path.Combine(TestFolder.Make(), "New.exe"), "new");
                main.Press(settings, "btnSWUpdate_MouseUp");
                Wait(() => File.Exists(exe + ".started"));
                Assert.True(restart.Exited);
            }
            Assert.Contains("# new", File.ReadAllText(exe));
            Assert.Contains("# old", File.ReadAllText(Path.Combine(main.Folder, "JuLIStage_old.exe")));
            Assert.Contains(main.Form.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_COMPLETE_RESTART), main.Alerts);
            Assert.False(main.Form.m_Serial.GetSerialStatus());
        }
    }
}

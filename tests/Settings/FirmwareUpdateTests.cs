using System.IO;
using System.Linq;
using JuLIStage;
using Xunit;
using static Tests.Settings.MainWindow;

namespace Tests.Settings
{
    /// <summary>The firmware update from a .hex file, on its own main window: the device reboots into its loader.</summary>
    public class FirmwareUpdateTests : IClassFixture<MainWindow>
    {
        readonly MainWindow main;

        public FirmwareUpdateTests(MainWindow main) => this.main = main;

        /// <summary>An Intel hex data record.</summary>
        internal static string Record(int address, params byte[] data)
        {
            byte[] r = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, 0 }.Concat(data).ToArray();
            return ":" + string.Concat(r.Concat(new[] { (byte)-r.Sum(b => b) }).Select(b => b.ToString("X2")));
        }

        /// <summary>Sends a .hex file of the given number of data records and the end record through the settings
        /// tab's update, and waits for the completion notice and for the device to count every line.</summary>
        internal static void Update(MainWindow main, int records)
        {
            string hex = Path.Combine(TestFolder.Make(), "main.hex");
            File.WriteAllLines(hex, Enumerable.Range(0, records).Select(i => Record(i * 4, (byte)i, 1, 2, 3)).Concat(new[] { ":00000001FF" }));
            main.Pick = hex;
            FormSystemSetting settings = main.OpenSettings();
            Wait(() => Get<ushort>(Get<object>(settings, "m_DeviceParam"), "LongDistance") != 0);
            using (new Restart(main))
            {
                main.Press(settings, "btnFWUpdate_MouseUp", false);
                string done = main.Form.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_COMPLETE_RESTART);
                Wait(() => { lock (main.Alerts) return main.Alerts.Contains(done); }, 90, "the completion notice");
            }
            // The stand-in's own log line reaches the test through its output pipe, after the program has seen the end.
            string count = "firmware download complete: " + (records + 1) + " records";
            Wait(() => { lock (main.Device) return main.Device.Contains(count); }, 10, "the device's record count");
        }

        // btnFWUpdate_MouseUp → FirmwareDownload → FWDownloadProcess: the device's settings read, the reboot
        // asked, each line of the file sent on the loader's '!' until its '.', then the completion notice.
        [Fact]
        public void HexFileIsSentLineByLine()
        {
            // 30 data records and the end record (the progress steps are a 25th of the line count).
            Update(main, 30);
            Assert.True(File.Exists(Path.Combine(main.Folder, "main.hex")));
        }
    }

    /// <summary>The firmware update of a short file, on a main window and device of its own (an update leaves the
    /// device in its loader for a while).</summary>
    public class ShortFirmwareUpdateTests : IClassFixture<MainWindow>
    {
        readonly MainWindow main;

        public ShortFirmwareUpdateTests(MainWindow main) => this.main = main;

        // A file of fewer than 25 lines (progress step under 1) is sent to the end as well.
        [Fact]
        public void ShortHexFileIsSent() => FirmwareUpdateTests.Update(main, 9);
    }
}

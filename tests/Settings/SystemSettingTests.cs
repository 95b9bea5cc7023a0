using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using static Tests.Settings.MainWindow;
using Global = Information;

namespace Tests.Settings
{
    /// <summary>The settings tab, opened from the main window's settings button, driven through its handlers.</summary>
    public class SystemSettingTests : IClassFixture<MainWindow>
    {
        readonly MainWindow main;
        readonly FormSystemSetting settings;

        public SystemSettingTests(MainWindow main)
        {
            this.main = main;
            settings = main.OpenSettings();
        }

        // FormThreadOption_VisibleChanged: serial number, firmware and heater versions, zero points,
        // filter strokes and distances read over the serial link, and the data drive's space.
        [Fact]
        public void ShowsTheDeviceReadingsOnOpen()
        {
            string unknown = main.Form.GetCaption(ClassLanguagePack.KEY.CAPTION_UNKNOWN);
            foreach (string label in new[] { "lblFWVersion2", "lblSetSerialNo", "lblFWVersion1" })
                Wait(() => main.Ui(() => Get<Label>(settings, label).Text) is string t && t != "UnKnown" && t != unknown);
            Assert.Equal("F1.00", main.Ui(() => Get<Label>(settings, "lblFWVersion2").Text).Trim());
            Assert.Equal("SIM0001", main.Ui(() => Get<Label>(settings, "lblSetSerialNo").Text).Trim('\0'));
            Assert.Equal("F1.00.035", main.Ui(() => Get<Label>(settings, "lblFWVersion1").Text).Trim());
            object param = Get<object>(settings, "m_DeviceParam");
            Wait(() => Get<ushort>(param, "LongDistance") != 0);
            Assert.Equal((ushort)1000, Get<ushort>(param, "ShortDistance"));
            Assert.EndsWith("MByte", main.Ui(() => Get<Label>(settings, "txtDiskSpace1").Text));
        }

        // btnSetDataPath_MouseUp: the folder chosen is stored and gets the data folders.
        [Fact]
        public void DataPathTakesTheChosenFolder()
        {
            main.Pick = TestFolder.Make();
            main.Press(settings, "btnSetDataPath_MouseUp");
            Assert.Equal(main.Pick, main.Form.m_databasepath);
            Assert.Equal(main.Pick, main.Saved("datapath"));
            Assert.True(Directory.Exists(Path.Combine(main.Pick, "TIMELAPSE")));
            Assert.Equal(main.Pick, main.Ui(() => Get<Label>(settings, "txtDataPath").Text));
        }

        // radioButton3 then btnLensSetting_MouseUp: X20 stored, the maps of the old objective removed, the scan rebuilt.
        [Fact]
        public void LensSettingStoresTheObjectiveAndDropsTheMaps()
        {
            string map = Path.Combine(main.Folder, "MAP", "WELL6");
            Directory.CreateDirectory(map);
            File.WriteAllText(Path.Combine(map, "MAPINFO.XML"), "<MAPINFO/>");
            SCANINFO scan = main.Form.m_ScanInfo;
            main.Press(settings, "radioButton3_CheckedChanged");
            main.Press(settings, "btnLensSetting_MouseUp");
            Assert.Equal(Global.MAGNIFICATION.X20, main.Saved("Magnification"));
            Assert.Empty(Directory.GetFileSystemEntries(map));
            Assert.NotSame(scan, main.Form.m_ScanInfo);
        }

        // mouseType_MouseUp, chkVersionCheck_MouseUp, radioButton11_MouseUp: each choice stored in SYSTEMINFO.XML.
        [Fact]
        public void MouseTypeVersionCheckAndDisplayTimeAreStored()
        {
            bool mouse = main.Form.m_bMouseControlInverse, check = main.Form.m_bVersionCheck, time = main.Form.m_bDisplayTime;
            main.Press(settings, "mouseType_MouseUp");
            main.Press(settings, "chkVersionCheck_MouseUp");
            main.Press(settings, time ? "radioButton11_MouseUp" : "radioButton10_MouseUp");
            Assert.Equal(!mouse, main.Saved("bMouseInverse"));
            Assert.Equal(!check, main.Saved("bVersionCheck"));
            Assert.Equal(!time, main.Saved("bDisplayTime"));
        }

        // btnActivation_MouseUp: the dongle check fails here, so the button still offers activation.
        [Fact]
        public void ActivationStaysOfferedWithoutTheDongle()
        {
            ControlButton button = Get<ControlButton>(settings, "btnScratchSTATActivation");
            main.Ui(() => Call(settings, "btnActivation_MouseUp", button, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Assert.Equal(main.Form.GetCaption(ClassLanguagePack.KEY.CAPTION_ACTIVATION), main.Ui(() => button.Text));
            Assert.False(Get<bool>(main.Form, "m_bScratchModeEnable"));
        }

        // btnUVSterilization_MouseUp: UV on for the set time, then off, the date stored in DEVICEUVINFO.XML;
        // chkSterilizationAlarmOff_MouseUp stores the alarm off.
        [Fact]
        public void UvSterilisationRunsTheSetTimeAndStoresTheDate()
        {
            main.Form.m_UVRunningTime = 2;
            DateTime start = DateTime.Now;
            main.Press(settings, "btnUVSterilization_MouseUp", false);
            Wait(() => main.Frames("LS").Length >= 2, 15);
            Assert.Equal(new[] { "<- LS 31", "<- LS 00" }, main.Frames("LS").Select(l => l.Trim()).Take(2));
            Assert.InRange((DateTime.Now - start).TotalSeconds, 1.5, 6);
            string uv = File.ReadAllText(Path.Combine(main.Folder, "DEVICEUVINFO.XML"));
            main.Press(settings, "chkSterilizationAlarmOff_MouseUp");
            Assert.Contains("<UVSTERILIZATION_ALARM>False", File.ReadAllText(Path.Combine(main.Folder, "DEVICEUVINFO.XML")), StringComparison.OrdinalIgnoreCase);
            Assert.Contains("UVSTERILIZATION_TIME", uv);
        }

        // btnFTPSWCheck_MouseUp → FTPCheckThread: VersionInfo.xml fetched through ClassFTP from the update
        // server the setting names (one on this machine), its versions shown and the update buttons enabled.
        [Fact]
        public void OnlineCheckShowsTheServersVersions()
        {
            string info = "<VERSIONINFO><INFO NUMBER=\"1\"><INFO1 NAME=\"JuLIStage\"><SOFTWARE VERSION=\"2.1.0\" FILENAME=\"JuLIStage.exe\"/>" +
                "<FIRMWARE VERSION=\"F1.00.040\" FILENAME=\"main.hex\"/></INFO1></INFO></VERSIONINFO>";
            using (FtpServer ftp = new FtpServer(new System.Collections.Generic.Dictionary<string, byte[]> { ["Update/VersionInfo.xml"] = System.Text.Encoding.UTF8.GetBytes(info) }))
            {
                Environment.SetEnvironmentVariable("JULISTAGE_UPDATE_SERVER", ftp.Address);
                main.Press(settings, "btnFTPSWCheck_MouseUp", false);
                Wait(() => main.Ui(() => Get<Label>(settings, "lblFWUpdateVersion").Text) == "F1.00.040", 20);
                Assert.Equal("2.1.0", main.Ui(() => Get<Label>(settings, "lblSWUpdateVersion").Text));
                Assert.True(main.Ui(() => Get<ControlButton>(settings, "btnFTPSWUpdate").Enabled));
                Assert.Contains(ftp.Commands, c => c.StartsWith("RETR"));
                Environment.SetEnvironmentVariable("JULISTAGE_UPDATE_SERVER", null);
            }
        }

        // btnSetFilterHolder_MouseUp → MoveSystemInitPosition: the filter turned to RFP ('G'), then the stage
        // sent to the holder position (X 151909, Z 500; Y within the travel limits). The tab's readings are let reach it and the device fall quiet first:
        // the tab's reading handlers wait on the window's thread, which the filter change holds while it waits for the device.
        [Fact]
        public void FilterHolderSendsTheStageToItsPosition()
        {
            Wait(() => Get<ushort>(Get<object>(settings, "m_DeviceParam"), "LongDistance") != 0);
            string unknown = main.Form.GetCaption(ClassLanguagePack.KEY.CAPTION_UNKNOWN);
            Wait(() => main.Ui(() => Get<Label>(settings, "lblFWVersion2").Text) is string t && t != "UnKnown" && t != unknown);
            main.Quiet();
            int filters = main.Frames("FM").Length, moves = main.Frames("EB").Length;
            main.Press(settings, "btnSetFilterHolder_MouseUp", false);
            Wait(() => main.Frames("EB").Length > moves && main.Form.m_Serial.m_StagePosition.Z == 500, 30, "the stage move");
            Assert.StartsWith("<- FM 47", main.Frames("FM").Skip(filters).First());
            Assert.Equal(151909, main.Form.m_Serial.m_StagePosition.X);
        }

        // The start's DEVICEUVINFO.XML step (LoadDeviceUVInfo, behind the licence check): the last
        // sterilisation and the alarm choice stored for this device are what the program then holds.
        [Fact]
        public void UvInfoIsLoadedFromItsFile()
        {
            Wait(() => main.Form.m_Serial.m_DeviceSerial != null);
            double date = new DateTime(2026, 1, 2).ToOADate();
            main.Form.m_DeviceUVXml.DeviceUVFileCreate(main.Form.m_Serial.m_DeviceSerial, date, false);
            main.Form.m_bUVSterilizationAlarm = true;
            main.Ui(() => main.Form.LoadDeviceUVInfo());
            Assert.Equal(date, main.Form.m_UVSterilizationTime);
            Assert.False(main.Form.m_bUVSterilizationAlarm);
        }

        // btnSelectLanguage_MouseUp: the pack chosen is stored in LANGUAGEINFO.XML and the program restarts
        // itself. On this first start the list holds the default entry and the pack the start wrote.
        [Fact]
        public void LanguageChoiceIsStoredAndRestarts()
        {
            string exe = Restart.Script(Path.Combine(main.Folder, "JuLIStage.exe"), "program");
            ComboBox list = Get<ComboBox>(settings, "cmbLanguages");
            Assert.Equal(new[] { main.Form.GetCaption(ClassLanguagePack.KEY.CAPTION_DEFAULT), "ENGLISH" }, main.Ui(() => list.Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            using (Restart restart = new Restart(main))
            {
                main.Ui(() => list.SelectedIndex = 0);
                main.Press(settings, "btnSelectLanguage_MouseUp");
                Wait(() => File.Exists(exe + ".started"));
                Assert.True(restart.Exited);
            }
            Assert.Equal(main.Form.GetCaption(ClassLanguagePack.KEY.CAPTION_DEFAULT), main.Form.m_LanguageXml.LanguagePackLanguageRead());
            Assert.Contains(main.Form.GetCaption(ClassLanguagePack.KEY.DETAIL_UPDATE_LANGUAGE), main.Alerts);
        }
    }
}

/*
 * Recreates start-up work of the main program in a temporary folder and reads the results back:
 * the system, plate and language XML files are made with defaults and reloaded the way an existing
 * file is read. It also checks the four-channel image merge on one fluorescence or brightfield
 * image, including a width whose rows are not a multiple of 4 bytes. Last, it checks that the log
 * thread writes system lines to the day's file, even when 300 lines arrive at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.Main
{
    public class MainProgramTests
    {
        // The settings file as InitializeThread makes it when it is missing, read back as it reads it.
        [Fact]
        public void SystemInfoIsCreatedWithDefaultsAndReadBack()
        {
            string folder = TestFolder.Make();
            // ClassXml is given the full file name; the folder is joined with a backslash, as the
            // program builds it.
            ClassXml xml = new ClassXml(folder + "\\SYSTEMINFO.XML");
            // The file is created first; each setter that follows writes one part of the settings
            // into it.
            xml.SystemFileCreate();
            xml.SetSystemSetting(Global.MAGNIFICATION.X10, Global.VESSELTYPE.WELL96);
            // A negative Y is used so the read-back shows that the sign survives the round trip.
            xml.SetSystemZeroPoint(new Point(3404, -148943));
            xml.SetSystemVersionCheck(true);
            xml.SetSystemMouseType(false);
            xml.SetSystemComName("COM3");
            // Three scales in the order X04, X10, X20; x10 below must come back as the second,
            // 1748 x 1300.
            xml.SetSystemScale(new Size(4370, 3250), new Size(1748, 1300), new Size(874, 650));
            xml.AddCameraValue(new PREVIEWMODEINFO());
            xml.SetSystemMotorProfile(new MOTORPROFILE());
            xml.SetSystemMatchingParam(new IMAGEMATCHPARAM());
            xml.SetSystemDatapath(folder);
            xml.SetSystemCameraErrorAlert(50);
            xml.SetSystemCameraErrorSystemAlert(100);
            xml.SetSystemCameraResetSleep(30);
            xml.SetSystemDisplayTime(true);
            xml.SetSystemZaxisMemory(true);

            Assert.True(File.Exists(Path.Combine(folder, "SYSTEMINFO.XML")));
            Assert.Equal("1.09", xml.SystemFileVersionRead());
            // LoadSystemInfo returns true on a readable file and hands every setting back through
            // out parameters; only those set above are checked.
            Assert.True(xml.LoadSystemInfo(out PREVIEWMODEINFO camera, out string datapath, out Point zero, out Size x04, out Size x10, out Size x20,
                out MOTORPROFILE motor, out IMAGEMATCHPARAM match, out Global.MAGNIFICATION mag, out Global.VESSELTYPE vessel, out string com,
                out bool zMemory, out bool mouseInverse, out bool versionCheck, out bool initPositionUse, out int cameraAlarm, out int cameraSystemAlarm,
                out int uvAlarm, out int uvTime, out int resetSleep, out int heating, out int heating2, out bool displayTime, out string[] keys));
            Assert.Equal(folder, datapath);
            Assert.Equal(new Point(3404, -148943), zero);
            Assert.Equal(new Size(1748, 1300), x10);
            Assert.Equal(Global.MAGNIFICATION.X10, mag);
            Assert.Equal(Global.VESSELTYPE.WELL96, vessel);
            Assert.Equal("COM3", com);
            Assert.True(zMemory);
            Assert.True(versionCheck);
            Assert.False(mouseInverse);
            Assert.Equal(50, cameraAlarm);
            Assert.Equal(100, cameraSystemAlarm);
            Assert.Equal(30, resetSleep);
            Assert.True(displayTime);
        }

        // The plate file as InitializeThread makes it when it is missing (one default plate), read back as it reads an existing one.
        [Fact]
        public void PlateInfoIsCreatedWithTheDefaultPlateAndReadBack()
        {
            string folder = TestFolder.Make();
            ClassXml xml = new ClassXml(folder + "\\PLATEINFO.XML");
            xml.PlateFileCreate();
            // One PLATEINFO with its default values, as start-up adds when the file is missing.
            List<PLATEINFO> created = new List<PLATEINFO> { new PLATEINFO() };
            xml.AddPlateInfo(created);

            Assert.Equal("1.05", xml.PlateFileVersionRead());
            List<PLATEINFO> plates = new List<PLATEINFO>();
            Assert.True(xml.LoadPlateInfo(ref plates));
            Assert.Single(plates);
            Assert.Equal("costar", plates[0].Vender);
            Assert.NotNull(plates[0].GetPlateInfoByPlateType(Global.VESSELTYPE.FLUIDIGM_HT));
            // Each vessel type in the plate carries its own offset; WELL96's default must survive
            // the write and the read.
            Assert.Equal(new Point(28600, 22400), plates[0].GetPlateInfoByPlateType(Global.VESSELTYPE.WELL96).m_OffSet);
        }

        // The language file as the FormMain constructor makes it, then read back the way it reads an existing one.
        [Fact]
        public void LanguageInfoIsCreatedWithTheDefaultLanguageAndReadBack()
        {
            string folder = TestFolder.Make();
            ClassXml xml = new ClassXml(folder + "\\LANGUAGEINFO.XML");
            ClassLanguagePack pack = new ClassLanguagePack();
            // The file is created, and then the default language from GetDefaultLanguage is added
            // as the selected one.
            xml.LanguagePackCreate();
            pack.GetDefaultLanguage();
            xml.LanguagePackAdd(pack.SelectedLanguage);

            // A fresh pack loads every language in the file and then selects the stored one, so
            // its captions come only from the file.
            ClassLanguagePack read = new ClassLanguagePack();
            Assert.Equal("1.013", xml.LanguagePackVersionRead());
            string language = xml.LanguagePackLanguageRead();
            xml.LanguagePackAllLanguageRead(read);
            read.SetLanguage(language);
            Assert.Equal("Information", read.GetCaption(ClassLanguagePack.KEY.CAPTION_INFORMATION));
            Assert.Equal(pack.GetCaption(ClassLanguagePack.KEY.CAPTION_FIRMWARE_INFORMATION), read.GetCaption(ClassLanguagePack.KEY.CAPTION_FIRMWARE_INFORMATION));
        }

        // The merge the data tab and the time-lapse view show: a GFP image alone comes out green.
        [Fact]
        public void ImageMergePutsTheGfpImageInTheGreenPlane()
        {
            Size size = new Size(8, 4);
            // Three bytes per pixel: 8 x 4 pixels give 96 bytes, and byte 1 of each pixel is set
            // to 200.
            byte[] gfp = new byte[size.Width * size.Height * 3];
            for (int p = 0; p < gfp.Length; p += 3) gfp[p + 1] = 200;
            // Slot 0 holds the brightfield image and slot 1 the GFP image, matching the flag array
            // in the call below.
            byte[][] images = { null, gfp, null, null };

            // All four levels are 100 and all four doubles are 0; only the GFP flag is set.
            byte[] merged = ClassFunctions.ImageMerge(size, 1, images, new byte[] { 100, 100, 100, 100 }, new double[4], new[] { false, true, false, false });

            Assert.NotNull(merged);
            Assert.Equal(0, merged[0]);
            // The first pixel comes out as 0, 200, 0: the GFP value stays in the middle byte and
            // the other planes stay empty.
            Assert.Equal(200, merged[1]);
            Assert.Equal(0, merged[2]);
        }

        // A merge whose rows are not a multiple of 4 bytes (5 pixels): a GFP image alone and a brightfield image
        // alone each come out pixel for pixel.
        [Fact]
        public void ImageMergeKeepsEachPixelOfAnOddWidthImage()
        {
            Size size = new Size(5, 3);
            // 5 pixels x 3 bytes = 15 bytes per row. This is not a multiple of 4, so a padded row
            // layout would shift every row after the first.
            byte[] gfp = new byte[size.Width * size.Height * 3], bright = new byte[gfp.Length];
            for (int p = 0; p < gfp.Length; p += 3)
            {
                // With p up to 42 (15 pixels), green runs from 10 to 10 + 210 = 220, and grey from
                // 200 down to 200 - 168 = 32. Every pixel differs and fits in a byte.
                gfp[p + 1] = (byte)(10 + p * 5);
                bright[p] = bright[p + 1] = bright[p + 2] = (byte)(200 - p * 4);
            }
            byte[] levels = { 100, 100, 100, 100 };

            byte[] green = ClassFunctions.ImageMerge(size, 1, new[] { null, gfp, null, null }, levels, new double[4], new[] { false, true, false, false });
            byte[] grey = ClassFunctions.ImageMerge(size, 1, new[] { bright, null, null, null }, levels, new double[4], new[] { true, false, false, false });

            Assert.NotNull(green);
            // Comparing the whole arrays shows that every byte lands where it started: no padding
            // and no shift between rows.
            Assert.Equal(gfp, green);
            Assert.Equal(bright, grey);
        }

        // The main program's log start and a system log line written to the day's file.
        [Fact]
        public void ClassLogWritesTheSystemLog()
        {
            string folder = TestFolder.Make();
            ClassLog log = new ClassLog();
            log.StartLogThread(folder, folder + "\\LOG\\\\Log.db", false);
            log.PrintLog(null, folder, "stage init");
            // The system log file is named after the current day, so the test looks for today's
            // file in the LOG folder.
            string file = Path.Combine(folder, "LOG", string.Format("{0:yyyyMMdd}_System.log", DateTime.Now));
            // Polls for up to 200 x 20 ms = 4 s for the file to appear, then waits 50 ms more for
            // the line to be written before stopping the thread.
            for (int i = 0; i < 200 && !File.Exists(file); i++) Thread.Sleep(20);
            Thread.Sleep(50);
            log.StopLogThread();
            Assert.Contains(": stage init", File.ReadAllText(file));
        }

        // 300 lines logged at once, faster than the writer drains them: the buffer's first 200 all reach the file.
        [Fact]
        public void ClassLogKeepsTheLinesOfAFullBuffer()
        {
            string folder = TestFolder.Make();
            ClassLog log = new ClassLog();
            log.StartLogThread(folder, folder + "\\LOG\\\\Log.db", false);
            // All 300 lines are queued in one burst, with no pause for the writer.
            for (int i = 0; i < 300; i++) log.PrintLog(null, folder, "line " + i + ".");
            string file = Path.Combine(folder, "LOG", string.Format("{0:yyyyMMdd}_System.log", DateTime.Now));
            string text = "";
            for (int i = 0; i < 1000 && !text.Contains(": line 199."); i++)
            {
                Thread.Sleep(20);
                if (File.Exists(file))
                    using (FileStream s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) text = new StreamReader(s).ReadToEnd();
            }
            log.StopLogThread();
            for (int i = 0; i < 200; i++) Assert.Contains(": line " + i + ".", text);
        }
    }
}

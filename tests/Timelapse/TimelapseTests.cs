using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.Timelapse
{
    [Collection("MainWindow")]
    public class TimelapseTests
    {
        readonly MainWindow.MainWindow w;
        public TimelapseTests(MainWindow.MainWindow w) { this.w = w; }

        // Job 11: the image protocol of 2 cycles on one position runs from the start button to its end:
        // the project folder holds PROJECTINFO.XML, the capture times and both cycles' images.
        [Fact]
        public void ImageProtocolWritesTheProjectAndBothCycles()
        {
            string dir = Start("TL_IMAGE");
            MainWindow.MainWindow.Wait(() => !Running && File.Exists(Path.Combine(dir, "CaptureTimeInfo.osl")), 120);
            Assert.Contains("<CYCLE>2</CYCLE>", File.ReadAllText(Path.Combine(dir, "PROJECTINFO.XML")));
            Assert.Equal(new[] { "00000.JPG", "00001.JPG" }, Directory.GetFiles(Path.Combine(dir, "A01", "POINT 00001", "BRIGHT")).Select(Path.GetFileName).OrderBy(f => f));
        }

        FormProgressForTimelapse Progress
        {
            get
            {
                FormProgressForTimelapse form = null;
                w.Ui(() => form = w.Form.Controls.OfType<FormProgressForTimelapse>().FirstOrDefault(f => f.Visible));
                return form;
            }
        }

        /// <summary>A press on a control of a form, as the user makes it (its MouseUp).</summary>
        void Press(Form form, string control, int x = 5, int y = 5)
        {
            Control c = (Control)Field(form, control);
            w.Ui(() => typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) }));
        }

        static object Field(object o, string name) =>
            o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(o);

        bool Running => (bool)w["m_bTimelapseThread"];

        PROJECTINFO Info => w.Form.m_TimelapseInfo;

        /// <summary>Option mode with one position of well A1, 2 cycles 1 s apart, bright field in JPEG;
        /// then the start button.</summary>
        string Start(string name, Action<PROJECTINFO> setup = null)
        {
            w.Click("btnOptionMode");
            w.Ui(() =>
            {
                PROJECTINFO info = Info;
                info.m_Cycle = 2;
                info.m_Interval = 1;
                info.m_bAutoFocus = info.m_bManualFocus = info.m_bScan = info.m_bZStack = info.m_bRealAVIRecord = false;
                info.m_ImageFormat = Global.IMAGEFORMAT.JPEG;
                setup?.Invoke(info);
                w.Control<Label>("txtName").Text = name;
                var points = (List<PLATEPOINT>)w["m_PlateOptionPoint"];
                points.Clear();
                PLATEPOINT point = ((List<PLATEPOINT>)w["m_PlateDefaultPoint"])[0].Clone() as PLATEPOINT;
                point.bSelected = true;
                points.Add(point);
            });
            w.Click("btnTimelapseStart");
            MainWindow.MainWindow.Wait(() => Progress != null, 30);
            Press(Progress, "picPlay");
            return Path.Combine(w.Dir, "TIMELAPSE", name);
        }
    }
}

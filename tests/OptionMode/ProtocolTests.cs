using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using static STATLibrary.Activation.ClassActivation;
using Global = Information;

namespace Tests.OptionMode
{
    [Collection("MainWindow")]
    public class ProtocolTests
    {
        readonly MainWindow.MainWindow w;
        public ProtocolTests(MainWindow.MainWindow w) { this.w = w; }

        PROJECTINFO Protocol => w.Form.m_TimelapseInfo;

        // Job 10, protocol settings: z-stack, scan and real-time movie exclude each other; autofocus shows its panel.
        [Fact]
        public void ProtocolOptionsExcludeEachOther()
        {
            w.Option();
            try
            {
                w.Click("chkZStack");
                Assert.True(Protocol.m_bZStack);
                w.Click("chkScan");
                Assert.Equal((true, false, Global.PROJECTMODE.SCAN), (Protocol.m_bScan, Protocol.m_bZStack, Protocol.m_ProjectMode));
                w.Click("chkRealMovie");
                Assert.Equal((true, false), (Protocol.m_bRealAVIRecord, Protocol.m_bScan));
                w.Click("chkRealMovie");
                Assert.False(Protocol.m_bRealAVIRecord);
                bool autofocus = Protocol.m_bAutoFocus;
                w.Click("chkAutoFocus");
                Assert.Equal(!autofocus, Protocol.m_bAutoFocus);
                Assert.Equal(!autofocus, w.Control<Control>("panAFOption").Visible);
                w.Click("chkAutoFocus");
            }
            finally
            {
                w.Click("btnPreviewMode");
            }
        }

        // Job 10: the name typed on FormKeyboard (spaces cut, an all-space name to nothing), the interval from FormSetTime
        // and the cycle count typed on FormNumPad come back into the protocol; the end time can't be set while the interval
        // is 0 (the code's alert), and an interval of 0 set after the end time keeps it.
        [Fact]
        public void NameIntervalAndCycleComeBackFromTheirPads()
        {
            w.Option();
            try
            {
                TypeName("  cells ");
                Assert.Equal("cells", Protocol.m_ProjectName);
                TypeName("   ");
                Assert.Equal("", Protocol.m_ProjectName);

                SetInterval(0, 0);
                Assert.Equal(0, Protocol.m_Interval);
                Func<string> refused = w.Alert();
                w.Click("btnNumPadOpen0");
                Assert.Equal(w.Call("GetCaption", ClassLanguagePack.KEY.DETAIL_OPTION_INTERVALERROR), refused());

                SetInterval(1, 30);
                Assert.Equal(5400, Protocol.m_Interval);
                w.Answer("FormNumPad", f =>
                {
                    foreach (string key in new[] { "btnNum1", "btnNum2" })
                        f.GetType().GetMethod("Button_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(f, new[] { Dialogs.Get(f, key), EventArgs.Empty });
                    MainWindow.MainWindow.Press(f, "btnOK_MouseUp");
                });
                w.Click("txtnCycle");
                Assert.Equal((12, 5400 * 12), (Protocol.m_Cycle, (int)Protocol.m_TotalTime));
                Assert.Equal("12", w.Control<Control>("txtnCycle").Text);

                // With the end time fixed last, an interval of 0 leaves the cycle count and the total, and the next
                // interval still keeps the total.
                SetInterval(1, 30);
                w.Answer("FormSetTime", f =>
                {
                    ((DateTimePicker)Dialogs.Get(f, "dtpEndTime")).Value = DateTime.Now.AddHours(3).AddMinutes(1);
                    MainWindow.MainWindow.Press(f, "btnOK_MouseUp");
                });
                w.Click("btnNumPadOpen0");
                Assert.Equal((2, 10800), (Protocol.m_Cycle, (int)Protocol.m_TotalTime));
                SetInterval(0, 0);
                Assert.Equal((0, 2, 10800), (Protocol.m_Interval, Protocol.m_Cycle, (int)Protocol.m_TotalTime));
                SetInterval(1, 0);
                Assert.Equal((3, 10800), (Protocol.m_Cycle, (int)Protocol.m_TotalTime));
            }
            finally
            {
                w.Click("btnPreviewMode");
            }
        }

        void TypeName(string name)
        {
            w.Answer("FormKeyboard", f =>
            {
                ((TextBox)Dialogs.Get(f, "txtEditBox")).Text = name;
                MainWindow.MainWindow.Press(f, "btnOK_Click");
            });
            w.Click("txtName");
        }

        void SetInterval(int hour, int min)
        {
            w.Answer("FormSetTime", f =>
            {
                ((NumericUpDown)Dialogs.Get(f, "numHour")).Value = hour;
                ((NumericUpDown)Dialogs.Get(f, "numMin")).Value = min;
                MainWindow.MainWindow.Press(f, "btnOK_MouseUp");
            });
            w.Click("txtnInterval");
        }

        // Job 10, save protocol: with "save protocol" on, the time-lapse start writes OPTIONPARAM\<name>.XML (read back by
        // the program's own reader: the cycle count and the position) and the point list (.osl) beside it.
        [Fact]
        public void StartWithSaveProtocolWritesItUnderOptionParam()
        {
            Tests.Timelapse.Run run = new Tests.Timelapse.Run(w);
            try
            {
                run.Start("TL_PROTOCOL", 1, 1, info => w.Click("chkSaveProtocol"));
                run.End();
            }
            finally
            {
                if (w.Control<ControlButton2>("chkSaveProtocol").m_bLock) w.Click("chkSaveProtocol");
            }
            string file = Path.Combine(w.Dir, "OPTIONPARAM", Protocol.m_ProjectName);
            Assert.True(File.Exists(file + ".osl"));
            Assert.True(new ClassXml(file + ".XML").LoadProjectInfo(out PROJECTINFO saved, out PREVIEWMODEINFO camera, out List<PLATEPOINT> points, w.Form.m_PlateInfo[0]));
            Assert.Equal(1, saved.m_Cycle);
            Assert.Equal((run.Point(0).X, run.Point(0).Y), (points.Single().X, points.Single().Y));
        }

        // Job 10, load protocol: a protocol saved under OPTIONPARAM\ as the time-lapse start saves it (PROJECTINFO XML and
        // its encrypted point list .osl) is picked in FormOptionParameter; the points come back with their focus, and the
        // interval and cycle count with them.
        [Fact]
        public void SavedProtocolLoadsItsPointsAndSettings()
        {
            List<PLATEPOINT> points = w.Form.m_PlateDefaultPoint.Take(2).Select(p => (PLATEPOINT)p.Clone()).ToList();
            points[0].Z = 4800;
            points[1].Z = 5100;
            PROJECTINFO saved = new PROJECTINFO
            {
                m_ProjectName = "protocol", m_ProjectPath = Path.Combine(w.Dir, "TIMELAPSE", "protocol"), m_Interval = 600, m_Cycle = 7,
                m_VesselType = w.Form.m_PreviewVesselInfo.m_VesselInfo.VesselType, m_MagnificationInfo = w.Form.m_MagnificationInfo, m_ImageResolution = CAMERA.CameraResolution,
            };
            saved.m_bChannelSave[0] = true;
            string file = Path.Combine(w.Dir, "OPTIONPARAM", "protocol");
            ClassXml xml = new ClassXml(file + ".XML");
            xml.ProjectFileCreate();
            xml.SetProjectInfo(saved, w.Form.m_CameraSetInfo, w.Form.m_PreviewVesselInfo.m_VesselInfo, points);
            File.WriteAllText(file + ".osl", Crypt.DESEncrypt(SerializeObject.SerializeToString(points)), System.Text.Encoding.Default);

            w.Option();
            try
            {
                w.Answer("FormOptionParameter", f =>
                {
                    ListBox list = (ListBox)Dialogs.Get(f, "ProtocolList");
                    list.SelectedIndex = list.Items.IndexOf("protocol");
                    MainWindow.MainWindow.Press(f, "btnOK_MouseUp");
                });
                Func<string> question = w.Alert();
                w.Click("btnLoadOptioParameter");
                Assert.Contains("focus information", question());
                List<PLATEPOINT> loaded = (List<PLATEPOINT>)w["m_PlateOptionPoint"];
                Assert.Equal(points.Select(p => (p.X, p.Y, p.Z)), loaded.Select(p => (p.X, p.Y, p.Z)));
                Assert.Equal((600, 7, Global.VIEWMODE.OPTION), (Protocol.m_Interval, Protocol.m_Cycle, w.Form.m_ViewMode));
            }
            finally
            {
                w.Click("btnPreviewMode");
            }
        }
    }
}

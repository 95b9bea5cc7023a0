using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Window = Tests.MainWindow.MainWindow;

namespace Tests.Timelapse
{
    /// <summary>
    /// FormProgressForTimelapse as FormMain opens it for a running time-lapse: each job once the first cycle is
    /// taken (2 cycles 10 minutes apart), then the run is stopped.
    /// </summary>
    [Collection("MainWindow")]
    public class ProgressPanelTests : IDisposable
    {
        readonly Run run;
        public ProgressPanelTests(Window w) { run = new Run(w); }

        FormProgressForTimelapse form;

        void Start(string name, int wells = 1, Action<PROJECTINFO> setup = null)
        {
            run.Start(name, 2, 600, setup, wells: wells);
            run.FirstCycle();
            form = run.Progress;
        }

        public void Dispose()
        {
            if (form == null) return;
            run.Stop();
            run.End();
        }

        T Get<T>(string name) => (T)Run.Field(form, name);

        /// <summary>The viewer's image as it is now.</summary>
        Bitmap View()
        {
            Bitmap image = null;
            run.W.Ui(() => image = (Bitmap)Get<PictureBox>("picView").Image?.Clone());
            return image;
        }

        /// <summary>Runs a press and waits for the viewer's next image.</summary>
        Bitmap NewView(Action press)
        {
            Image before = null;
            run.W.Ui(() => before = Get<PictureBox>("picView").Image);
            press();
            Window.Wait(() => { Image now = null; run.W.Ui(() => now = Get<PictureBox>("picView").Image); return now != null && now != before; }, 20);
            return View();
        }

        /// <summary>A click on well A01 of the panel's plate: its position's image is shown.</summary>
        Bitmap ShowA01()
        {
            VESSELINFO vessel = Get<VESSELINFO>("m_VesselInfo");
            return NewView(() => run.Press("picPlate", (int)(vessel.DrawPlateArea.X + vessel.DrawHorizonDistance / 2), (int)(vessel.DrawPlateArea.Y + vessel.DrawVerticalDistance / 2)));
        }

        static bool Same(Bitmap a, Bitmap b, Rectangle area)
        {
            for (int y = area.Top; y < area.Bottom; y += 2)
                for (int x = area.Left; x < area.Right; x += 2)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
            return true;
        }

        // The cycle box opens the number pad; the count typed there is the run's and PROJECTINFO.XML's.
        [Fact]
        public void CycleCountIsChangedOnTheNumPad()
        {
            Start("PP_CYCLE");
            string applied = null;
            run.W.Answer("FormNumPad", pad =>
            {
                pad.GetType().GetMethod("Button_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pad, new[] { Run.Field(pad, "btnNum5"), EventArgs.Empty });
                pad.GetType().GetMethod("btnOK_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pad, new object[] { null, null });
            });
            run.W.Answer("FormAlertMessage", f => { applied = ((FormAlertMessage)f).m_Message; Window.Press(f, "btnOK_Click"); });
            run.Press("txtCycle");
            Assert.Equal("The cycle you entered will be applied.", applied);
            Assert.Equal(5, run.W.Form.m_TimelapseInfo.m_Cycle);
            Assert.Contains("<CYCLE>5</CYCLE>", File.ReadAllText(run.File("PROJECTINFO.XML")));
        }

        // A cycle count not above the cycles already taken is refused.
        [Fact]
        public void CycleCountBelowTheTakenCyclesIsRefused()
        {
            Start("PP_CYCLE0");
            string refused = null;
            run.W.Answer("FormNumPad", pad =>
            {
                pad.GetType().GetMethod("Button_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pad, new[] { Run.Field(pad, "btnNum0"), EventArgs.Empty });
                pad.GetType().GetMethod("btnOK_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pad, new object[] { null, null });
            });
            run.W.Answer("FormAlertMessage", f => { refused = ((FormAlertMessage)f).m_Message; Window.Press(f, "btnOK_Click"); });
            run.Press("txtCycle");
            Assert.NotNull(refused);
            Assert.Equal(2, run.W.Form.m_TimelapseInfo.m_Cycle);
        }

        // Play runs the slide show of the selected position through the run's cycles.
        [Fact]
        public void PlayShowsTheCyclesInTurn()
        {
            Start("PP_PLAY");
            ShowA01();
            run.Press("btnPlay");
            Window.Wait(() => !Get<bool>("m_bShowTimelapseImagesThread") && Get<ControlMovieSlider>("SliderMovie").Value == 2, 20);
            Assert.NotNull(View());
        }

        // The all-image view draws the plate of the run's positions in place of the single image.
        [Fact]
        public void AllImageShowsThePlate()
        {
            Start("PP_ALL");
            Bitmap single = ShowA01();
            Bitmap all = NewView(() => run.Press("chkAllImage"));
            Assert.True(Get<bool>("m_bAllImageLoad"));
            Assert.False(Same(single, all, new Rectangle(0, 0, all.Width, all.Height)));
        }

        // The scale bar is drawn at the bottom left of the image.
        [Fact]
        public void ScaleBarIsDrawn()
        {
            Start("PP_SCALE");
            Bitmap plain = ShowA01();
            Bitmap bar = NewView(() => run.Press("btnScaleBar"));
            Assert.False(Same(plain, bar, new Rectangle(20, bar.Height - 70, 200, 40)));
        }

        // The time stamp is drawn at the bottom right of the image.
        [Fact]
        public void TimeStampIsDrawn()
        {
            Start("PP_STAMP");
            Bitmap plain = ShowA01();
            Bitmap stamp = NewView(() => run.Press("btnTimeStamp"));
            Assert.False(Same(plain, stamp, new Rectangle(stamp.Width - 200, stamp.Height - 40, 170, 20)));
        }

        // The chip move shows the well picked by column and row: A02 of a run on A01 and A02.
        [Fact]
        public void ChipMoveShowsThePickedWell()
        {
            Start("PP_CHIP", wells: 2);
            run.W.Ui(() =>
            {
                Get<ComboBox>("cmbFluidgmX").SelectedIndex = 1;
                Get<ComboBox>("cmbFluidgmY").SelectedIndex = 0;
            });
            run.Press("btnFluidigmMove");
            Assert.Equal(run.Point(1).WellIndex - 1, form.m_nSelectWellIndex);
        }

        // The well map zooms in (x2: twice its size) and out.
        [Fact]
        public void WellMapZoomsInAndOut()
        {
            Start("PP_ZOOM");
            Size size = Get<PictureBox>("picWell").Size;
            run.Press("picWellZoomIn");
            Assert.Equal(("x2", new Size(size.Width * 2, size.Height * 2)), (Get<Label>("lblPicWellZoomLevel").Text, Get<PictureBox>("picWell").Size));
            run.Press("picWellZoomOut");
            Assert.Equal(size, Get<PictureBox>("picWell").Size);
        }

        // The label list shows the run's labels by name (its drawing changes with the name); "go to" shows the
        // position the label lies in (A02).
        [Fact]
        public void GoToLabelShowsItsPosition()
        {
            var labels = (List<PLATEPOINT>)run.W["m_MemoryPoint"];
            PLATEPOINT label = run.Point(1).Clone() as PLATEPOINT;
            label.m_Name = "cells";
            label.MoveIndex = 1;
            labels.Add(label);
            try
            {
                Start("PP_LABEL", wells: 2);
            }
            finally { labels.Remove(label); }
            run.Press("btnLabelList");
            Assert.True(Get<Panel>("panLabelList").Visible);
            ListBox list = Get<ListBox>("LabelList");
            run.W.Ui(() => list.SelectedIndex = 0);
            run.Press("btnGotoLabel");
            Assert.Equal(run.Point(1).WellIndex - 1, form.m_nSelectWellIndex);
            Bitmap named = Drawn(list);
            ((FOLDERLISTINFO.PATH)list.Items[0]).m_Name = "";
            Assert.False(Same(named, Drawn(list), new Rectangle(0, 0, list.Width, list.ItemHeight)));
        }

        /// <summary>The control as it draws itself now.</summary>
        Bitmap Drawn(Control control)
        {
            Bitmap image = new Bitmap(control.Width, control.Height);
            run.W.Ui(() => control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size)));
            return image;
        }

        // The z-stack panel lists the slices of a z-stack run (each the camera's frame of the position, the slices
        // one step apart); a slice picked is shown.
        [Fact]
        public void ZStackSliceIsShown()
        {
            Start("PP_ZSTACK", setup: info =>
            {
                info.m_bZStack = true;
                info.m_nZStackRange = info.m_nZStackDepth = 1;
            });
            ShowA01();
            run.Press("btnZStack");
            ListBox slices = Get<ListBox>("ZStackList");
            Window.Wait(() => slices.Items.Count == 3);
            Bitmap slice = NewView(() => run.W.Ui(() => slices.SelectedIndex = 1));
            Assert.Equal(1, Get<int>("m_nZStackSelectIndex"));
            Assert.NotNull(slice);
            byte[] frame = run.Frame(run.Point(0).X, run.Point(0).Y);
            foreach (string file in Directory.GetFiles(Path.Combine(run.Bright(), "STACK_00000")))
                Assert.InRange(Run.Difference(file, frame), 0, 1);
        }

        // The wheel zooms the image in (x2) around the cursor.
        [Fact]
        public void WheelZoomsTheImage()
        {
            Start("PP_WHEEL");
            Bitmap whole = ShowA01();
            Bitmap zoomed = NewView(() => run.Raise(Get<PictureBox>("picView"), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 400, 300, 120)));
            Assert.Equal(2.0, Get<PREVIEWINFO>("m_SnapImageInfo").ZoomLevel);
            Assert.False(Same(whole, zoomed, new Rectangle(0, 0, 200, 150)));
        }

        // A channel button switches that channel of the shown images off, and on again.
        [Fact]
        public void ChannelButtonSwitchesItsChannelOffAndOn()
        {
            Start("PP_CHANNEL");
            ShowA01();
            bool[] modes = run.W.Form.m_TimelapseStatusInfo.m_PreviewMode;
            bool on = modes[(int)Information.CHANNEL.BRIGHT];
            foreach (bool now in new[] { !on, on })
            {
                run.Press("chkTimelapseBright");
                Assert.Equal((now, now), (modes[(int)Information.CHANNEL.BRIGHT], Get<ControlButton>("chkTimelapseBright").m_bLock));
            }
        }
    }
}

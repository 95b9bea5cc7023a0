using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JuLIStage;
using Global = Information;

namespace Tests.DataTab
{
    /// <summary>
    /// The data tab as FormMain opens it (ShowDataTab), over project folders laid out the way the
    /// time-lapse writes them (ReadyTimelapseThread, ImageProtocolFunction).
    /// </summary>
    static class DataTab
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>A handler with (sender, e): a left click for mouse handlers unless e is given.</summary>
        public static void Click(object form, string method, object sender = null, EventArgs e = null) =>
            Call(form, method, sender, e ?? (method.Contains("Mouse") || method.Contains("Menu") ? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) : EventArgs.Empty));

        public static object Call(object form, string method, params object[] args) =>
            form.GetType().GetMethod(method, Any).Invoke(form, args);

        public static T Get<T>(object form, string field) => (T)form.GetType().GetField(field, Any).GetValue(form);

        public static void Set(object form, string field, object value) => form.GetType().GetField(field, Any).SetValue(form, value);

        /// <summary>FormMain as Program makes it, with the plate file InitializeThread writes and reads.</summary>
        public static FormMain MakeMain(string folder)
        {
            FormMain main = new FormMain(folder, folder, folder);
            ClassXml plateXml = new ClassXml(folder + "\\PLATEINFO.XML");
            plateXml.PlateFileCreate();
            main.m_PlateInfo.Add(new PLATEINFO());
            plateXml.AddPlateInfo(main.m_PlateInfo);
            plateXml.LoadPlateInfo(ref main.m_PlateInfo);
            return main;
        }

        /// <summary>
        /// The data button (btnDataMode_MouseUp, which calls ShowDataTab). FormMain stays hidden
        /// (its start needs the device), so its alerts and progress dialogs answer without
        /// showing; the tab is made again with the DELEGATE ShowDataTab handed it and shown on its
        /// own, which lists the projects. prepare may answer the tab's alerts as a user would.
        /// </summary>
        public static FormData Open(FormMain main, Action<Global.DELEGATE> prepare = null)
        {
            Click(main, "btnDataMode_MouseUp");
            FormData hosted = main.Controls.OfType<FormData>().Single();
            Global.DELEGATE given = Get<Global.DELEGATE>(hosted, "m_Delegate");
            prepare?.Invoke(given);
            FormData data = new FormData(main, given);
            data.Show();
            // A test ends with FormMain's Dispose: the tab's preview thread is stopped, the pool
            // threads it started (plate drawing, reads) are let finish, then the tab is closed.
            main.Disposed += (s, e) =>
            {
                Set(data, "m_bPreviewShowThread", false);
                Wait(() =>
                {
                    System.Threading.ThreadPool.GetAvailableThreads(out int free, out int _);
                    System.Threading.ThreadPool.GetMaxThreads(out int max, out int _);
                    return free == max;
                }, 1000);
                data.Close();
            };
            Wait(() => false, 300);
            return data;
        }

        /// <summary>
        /// A project under data\TIMELAPSE (or IMAGE, SCAN) with points 1..points in well A01, the
        /// given channels and cycles, PNG images of a level that grows with the cycle.
        /// </summary>
        public static string MakeProject(FormMain main, Global.PROJECTMODE mode, string name, int points, int cycles, bool[] channels, Size size, int zStackRange = 0, bool video = false)
        {
            string folder = mode == Global.PROJECTMODE.IMAGE ? "IMAGE" : mode == Global.PROJECTMODE.SCAN ? "SCAN" : "TIMELAPSE";
            string path = Directory.CreateDirectory(Path.Combine(main.m_databasepath, folder, name)).FullName;
            PROJECTINFO info = new PROJECTINFO
            {
                m_ProjectPath = path, m_ProjectMode = mode, m_ImageFormat = Global.IMAGEFORMAT.PNG, m_ImageResolution = size,
                m_MagnificationInfo = new VIEWRESOLUTIONBYMAGNIFICATION(Global.CAMERATYPEMODE.LT365, new Size(4370, 3250), new Size(1718, 1297), new Size(870, 660)) { Magnification = Global.MAGNIFICATION.X10 },
                m_bChannelSave = channels, m_Cycle = cycles, m_bZStack = zStackRange > 0, m_nZStackRange = zStackRange, m_nZStackDepth = 10, m_nZStackMethod = Global.ZSTACK_METHOD.UP,
                m_VesselType = Global.VESSELTYPE.WELL96, m_bRealAVIRecord = video, m_nEncodingFPS = 10,
                m_bScan = mode == Global.PROJECTMODE.SCAN, m_nScanX = 2, m_nScanY = 1,
            };
            VESSELINFO vessel = ClassFunctions.GetVesselPreviewInfo(main.m_PlateInfo[0], info.m_ZeroPoint, Global.VESSELTYPE.WELL96, new Point(0, 0), new Size(300, 200), new Point(0, 0), new Size(200, 200));
            List<PLATEPOINT> pointList = Enumerable.Range(1, points).Select(p => new PLATEPOINT(vessel.Center.X + p * 100, vessel.Center.Y, 0, p, vessel, 1, "A01")).ToList();
            ClassXml xml = new ClassXml(path + "\\PROJECTINFO.XML");
            xml.ProjectFileCreate();
            xml.SetProjectInfo(info, new PREVIEWMODEINFO(), vessel, pointList);
            File.Copy(main.m_softwarepath + "\\PLATEINFO.XML", path + "\\PLATEINFO.XML", true);
            foreach (PLATEPOINT point in pointList)
                for (int ch = 0; ch < 4; ch++)
                {
                    if (!channels[ch]) continue;
                    string dir = Directory.CreateDirectory(path + "\\A01\\POINT " + point.MoveIndex.ToString("00000") + ClassFunctions.GetChannelDirectory((Global.CHANNEL)ch)).FullName;
                    for (int c = 0; c < cycles; c++)
                    {
                        if (mode == Global.PROJECTMODE.SCAN)
                            // A scan keeps its fields as <CH>\SCAN <cycle + 1>\<field>, left to right.
                            for (int f = 1; f <= 2; f++)
                                using (Bitmap image = Plain(size, f == 1 ? 50 : 150))
                                    image.Save(Directory.CreateDirectory(Path.Combine(dir, "SCAN " + (c + 1).ToString("00000"))).FullName + "/" + f.ToString("00000") + ".PNG", ImageFormat.Png);
                        else if (video)
                            File.WriteAllBytes(Path.Combine(dir, c.ToString("00000") + ".AVI"), AviHeader(100000, 20));
                        else
                            using (Bitmap image = Plain(size, 40 + 40 * c + 10 * point.MoveIndex))
                                image.Save(Path.Combine(dir, c.ToString("00000") + ".PNG"), ImageFormat.Png);
                        for (int z = 0; zStackRange > 0 && z < zStackRange * 2 + 1; z++)
                            using (Bitmap image = z == 1 ? Checker(size) : Plain(size, 5 + z))
                                image.Save(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "STACK_" + c.ToString("00000"))).FullName, z.ToString("00000") + ".PNG"), ImageFormat.Png);
                        xml.SetProjectElapseImageIndex("A01", point.MoveIndex, ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch), c + 1);
                    }
                }
            return path;
        }

        /// <summary>The head of an AVI file: RIFF, hdrl and the main header with frame time and count.</summary>
        static byte[] AviHeader(int microSecondsPerFrame, int frames)
        {
            byte[] head = new byte[88];
            System.Text.Encoding.ASCII.GetBytes("RIFF\0\0\0\0AVI LIST\0\0\0\0hdrlavih").CopyTo(head, 0);
            BitConverter.GetBytes(56).CopyTo(head, 28);
            BitConverter.GetBytes(microSecondsPerFrame).CopyTo(head, 32);
            BitConverter.GetBytes(frames).CopyTo(head, 48);
            return head;
        }

        public static object Property(object owner, string name) => owner.GetType().GetProperty(name).GetValue(owner);

        /// <summary>A sharp slice: 8-pixel squares of 0 and 200.</summary>
        static Bitmap Checker(Size size)
        {
            Bitmap bitmap = Plain(size, 0);
            for (int y = 0; y < size.Height; y++)
                for (int x = 0; x < size.Width; x++)
                    if ((x / 8 + y / 8) % 2 == 1) bitmap.SetPixel(x, y, Color.FromArgb(200, 200, 200));
            return bitmap;
        }

        public static Bitmap Plain(Size size, int level)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.FromArgb(level, level, level));
            return bitmap;
        }

        /// <summary>Lets pool threads and Invoke calls run until done() or the time runs out.</summary>
        public static bool Wait(Func<bool> done, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            return done();
        }
    
        /// <summary>A left click on a row of the project list, through the list's own mouse handling as Mono runs it.</summary>
        public static void ClickRow(FormData data, int row)
        {
            DataGridView list = Get<DataGridView>(data, "FolderList");
            Rectangle cell = list.GetCellDisplayRectangle(0, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
            Call(list, "OnMouseDown", e);
            Call(list, "OnMouseUp", e);
        }

        /// <summary>Clicks well A01 on the plate view (picDish_MouseUp) and waits for the new picture.</summary>
        public static Bitmap PickA01(FormData data)
        {
            VESSELINFO vessel = Get<VESSELINFO>(data, "m_VesselInfo");
            Point a01 = new Point((int)(vessel.DrawPlateArea.X + vessel.DrawHorizonDistance / 2), (int)(vessel.DrawPlateArea.Y + vessel.DrawVerticalDistance / 2));
            return NewView(data, () => Click(data, "picDish_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, a01.X, a01.Y, 0)));
        }

        /// <summary>Waits until the viewer's centre shows the colour; returns the colour shown last.</summary>
        public static Color Shown(FormData data, Color expected)
        {
            PictureBox view = Get<PictureBox>(data, "picView");
            Color shown = Color.Empty;
            Wait(() => { lock (view) if (view.Image != null) using (Bitmap b = new Bitmap(view.Image)) shown = b.GetPixel(b.Width / 2, b.Height / 2); return shown.ToArgb() == expected.ToArgb(); }, 8000);
            return Color.FromArgb(shown.ToArgb());
        }

        /// <summary>Runs the action and waits until the viewer shows a new picture; returns a copy.</summary>
        public static Bitmap NewView(FormData data, Action action)
        {
            PictureBox view = Get<PictureBox>(data, "picView");
            Image before = view.Image;
            action();
            Wait(() => view.Image != null && view.Image != before && !Get<bool>(data, "m_bPreviewImage"));
            Wait(() => false, 100);
            lock (view) return view.Image == null ? null : new Bitmap(view.Image);
        }
    }
}

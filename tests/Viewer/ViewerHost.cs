using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.STATLibrary;
using TestProject = Tests.STATLibrary.TestProject;

namespace Tests.Viewer
{
    /// <summary>
    /// The data viewer as its start creates it (global::STATLibrary.Common.FormMain on a data folder),
    /// with its window handle made but not shown, so that its dialogs answer OK by themselves;
    /// reaches the window's members and handlers by name.
    /// </summary>
    public static class ViewerHost
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A data folder with one time-lapse project: BRIGHT and RFP images of the given
        /// size (grey level 40 + 30 per cycle, red 100) for every point and cycle.</summary>
        public static string DataFolder(string name, int points, int cycles, Size size)
        {
            string root = TestFolder.Make();
            AddProject(root, name, points, cycles, size);
            return root;
        }

        public static string AddProject(string root, string name, int points, int cycles, Size size)
        {
            string project = TestProject.Make(root, name, points, cycles, size);
            for (int c = 0; c < cycles; c++)
                for (int p = 1; p <= points; p++)
                {
                    using (Bitmap b = TestProject.Plain(size, 40 + 30 * c)) TestProject.SaveImage(project, p, "BRIGHT", c, b);
                    using (Bitmap b = TestProject.Plain(size, 100)) TestProject.SaveImage(project, p, "RFP", c, b);
                }
            return project;
        }

        /// <summary>Adds well A02 to a project: one point (move index 2) whose BRIGHT and RFP
        /// images have the given grey level.</summary>
        public static void AddSecondWell(string project, int cycles, Size size, int level)
        {
            string xml = System.IO.Path.Combine(project, "PROJECTINFO.XML");
            System.IO.File.WriteAllText(xml, System.IO.File.ReadAllText(xml).Replace("<A02 USED=\"FALSE\" NUMBER=\"0\"/>",
                "<A02 USED=\"TRUE\" NUMBER=\"1\"><POINT1 X=\"900\" Y=\"0\" Z=\"0\" MOVEINDEX=\"2\"/></A02>"));
            foreach (string channel in new[] { "BRIGHT", "RFP" })
                for (int c = 0; c < cycles; c++)
                    using (Bitmap b = TestProject.Plain(size, level))
                        b.Save(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(project, "A02", "POINT 00002", channel)).FullName + "/" + c.ToString("00000") + ".PNG");
        }

        /// <summary>The viewer on the data folder; shown, it asks its questions, and every one
        /// is answered OK.</summary>
        public static global::STATLibrary.Common.FormMain Open(string root, bool show = false)
        {
            var form = new global::STATLibrary.Common.FormMain(Information.ViewerInfo.ViewerType.STAT, root);
            IntPtr handle = form.Handle;
            if (show)
            {
                form.Show();
                var answer = new Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form alert in Application.OpenForms.OfType<global::STATLibrary.Message.FormAlertMessage>().ToArray()) alert.DialogResult = DialogResult.OK;
                };
                answer.Start();
                form.Disposed += (s, e) => answer.Dispose();
            }
            return form;
        }

        /// <summary>Clicks well A01 (or A02, … for a later column) of a plate picture (a grid of nX
        /// by nY wells under a header row and column).</summary>
        public static void ClickWell(Control plate, int nX, int nY, int column = 1)
        {
            int x = plate.ClientSize.Width / (nX + 1) * (2 * column + 1) / 2, y = plate.ClientSize.Height / (nY + 1) * 3 / 2;
            typeof(Control).GetMethod("OnMouseUp", Any).Invoke(plate, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Any).GetValue(form);
        }

        public static object Call(object form, string name, params object[] args)
        {
            foreach (MethodInfo m in form.GetType().GetMethods(Any))
                if (m.Name == name && m.GetParameters().Length == args.Length)
                    return m.Invoke(form, args);
            throw new MissingMethodException(name);
        }

        public static void Click(object form, string handler, object sender = null)
        {
            Call(form, handler, sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>Runs the window's messages until done() holds (or the time is up).</summary>
        public static bool Until(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }
    }
}

using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JuLIStage;
using Xunit;

namespace Tests.OptionMode
{
    /// <summary>Drives a dialog that a FormMain button opens: the button's handler runs on the window's UI thread while the
    /// test works the dialog through its own handlers.</summary>
    static class Dialogs
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Option mode, on a new protocol (after a time-lapse the window would offer the last run's positions).</summary>
        public static void Option(this MainWindow.MainWindow w)
        {
            ((System.Collections.Generic.List<PLATEPOINT>)w["m_PlateLastOptionPoint"]).Clear();
            w.Click("btnOptionMode");
        }

        /// <summary>Starts a button's MouseUp on the UI thread without waiting for it (its dialog stays open).</summary>
        public static IAsyncResult Begin(this MainWindow.MainWindow w, string control, MouseButtons button = MouseButtons.Left) =>
            w.Form.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnMouseUp", All)
                .Invoke(w.Control<Control>(control), new object[] { new MouseEventArgs(button, 1, 5, 5, 0) })));

        /// <summary>Waits for the button's handler to return.</summary>
        public static void End(this MainWindow.MainWindow w, IAsyncResult r) =>
            Assert.True(r.AsyncWaitHandle.WaitOne(30000), "the handler did not return");

        /// <summary>The open, visible dialog of that type.</summary>
        public static T Open<T>(this MainWindow.MainWindow w) where T : Form
        {
            T form = null;
            MainWindow.MainWindow.Wait(() => { w.Ui(() => form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)); return form != null; }, 20);
            w.Idle();
            return form;
        }

        /// <summary>Waits until no progress window is open: it is modal, so the user can do nothing before it goes (its own
        /// thread closes it some 250 ms after the work). A test that acts before then opens a dialog above it; under Mono a
        /// modal form disposed while another runs above it never ends its own loop, and the button's handler never returns.</summary>
        public static void Idle(this MainWindow.MainWindow w)
        {
            bool busy = true;
            MainWindow.MainWindow.Wait(() => { w.Ui(() => busy = Application.OpenForms.OfType<FormProgress>().Any()); return !busy; }, 20);
        }

        /// <summary>A dialog's own handler, run on the UI thread (and what it starts, up to its progress window closing).</summary>
        public static void Run(this MainWindow.MainWindow w, Form form, string handler, EventArgs e = null)
        {
            w.Ui(() => form.GetType().GetMethod(handler, All).Invoke(form, new object[] { null, e ?? new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));
            w.Idle();
        }

        public static object Get(object form, string field) => form.GetType().GetField(field, All).GetValue(form);

        /// <summary>Answers the next alert with OK (or Cancel) and keeps its text.</summary>
        public static Func<string> Alert(this MainWindow.MainWindow w, bool ok = true)
        {
            string text = null;
            w.Answer("FormAlertMessage", f =>
            {
                text = ((Control)Get(f, "txtMessage")).Text;
                MainWindow.MainWindow.Press(f, ok ? "btnOK_Click" : "btnCancel_Click");
            });
            return () => { MainWindow.MainWindow.Wait(() => text != null); return text; };
        }
    }
}

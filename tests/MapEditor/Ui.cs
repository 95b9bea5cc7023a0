using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.MapEditor
{
    /// <summary>Calls a form's handlers and answers the modal dialogs they open, on the test's thread.</summary>
    public static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static object Call(object target, string method, params object[] args)
        {
            try { return target.GetType().GetMethod(method, Any).Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Click(object form, string handler) =>
            Call(form, handler, null, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

        public static T Get<T>(object target, string field) => (T)FindField(target.GetType(), field).GetValue(target);

        public static void Set(object target, string field, object value) => FindField(target.GetType(), field).SetValue(target, value);

        static FieldInfo FindField(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f;
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Runs answer on the next modal window of type T (a Form, or the CommonDialog behind Mono's dialog form).</summary>
        public static void Answer<T>(Action<T> answer) where T : class
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form modal in Application.OpenForms.Cast<Form>().Reverse())
                {
                    if (!modal.Modal || !modal.Visible) continue;
                    FieldInfo owner = modal.GetType().GetField("owner", Any);
                    T dialog = (owner != null ? owner.GetValue(modal) : modal) as T;
                    if (dialog == null) continue;
                    timer.Stop();
                    timer.Dispose();
                    answer(dialog);
                    return;
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next Save/Open file dialog with path (and the file type of the filter's 1-based index, when one is given).</summary>
        public static void FileName(string path, int type = 0) => Answer<FileDialog>(d =>
        {
            if (type > 0) Get<ComboBox>(d, "fileTypeComboBox").SelectedIndex = type - 1;
            Get<ComboBox>(d, "fileNameComboBox").Text = path;
            Get<Button>(d, "openSaveButton").PerformClick();
        });

        /// <summary>Answers the next folder dialog with path.</summary>
        public static void Folder(string path) => Answer<FolderBrowserDialog>(d =>
        {
            Set(d, "selectedPath", path);
            Form form = Get<Form>(d, "form");
            form.DialogResult = DialogResult.OK;
        });
    }
}

/*
 * Opens the admin password, set-time, option-parameter and locate-view dialogs directly and fires
 * their private handlers through reflection, as a click would. The assertions check what each
 * dialog leaves in DialogResult or in its public result fields. A fake DELEGATE stands in for the
 * main program: captions are the key names, and alerts are recorded and not shown.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.Forms
{
    /// <summary>
    /// The dialogs the main window and the settings tab open: created with the arguments their
    /// callers pass, driven through their own handlers.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Holds the text of the most recent alert the dialog raised. It is never reset, so it
        /// stays set once any earlier alert has fired.
        /// </summary>
        string m_Alert;

        /// <summary>
        /// GetCaption returns the key's name, so an alert can be compared with a KEY's ToString.
        /// ShowAlertMessage records the text and answers OK without showing a window.
        /// </summary>
        Global.DELEGATE Delegate() => new Global.DELEGATE
        {
            GetCaption = key => key.ToString(),
            ShowAlertMessage = (text, a, b, c, d, e, f, g, ok, cancel, abort) => { m_Alert = text; return DialogResult.OK; },
        };

        /// <summary>
        /// Reads a private instance field, such as a designer control, by name. A wrong name makes
        /// GetField return null, and the call then throws.
        /// </summary>
        static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Calls a private MouseUp handler with a null sender and a single left click at (0, 0),
        /// the arguments a real click would pass.
        /// </summary>
        static void Press(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });

        // FormSystemSetting.btnAdminSetting_MouseUp hands over Resources.AdminPassword, which holds no value here.
        [Fact]
        public void AdminPasswordFromResourcesLetsNothingPass()
        {
            // Resources.AdminPassword is internal and static, so it is read through reflection; it
            // may be null, hence the ?? "" below.
            string password = (string)typeof(FormAdminPassword).Assembly.GetType("JuLIStage.Properties.Resources")
                .GetProperty("AdminPassword", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Tries an empty entry, a common guess and the resource value itself; each gets a new
            // dialog given the same resource value.
            foreach (string typed in new[] { "", "admin", password ?? "" })
                using (FormAdminPassword form = new FormAdminPassword(null, Delegate(), password))
                {
                    Field<TextBox>(form, "txtPassword").Text = typed;
                    Press(form, "btnOK_MouseUp");
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    Assert.NotNull(m_Alert);
                }
        }

        [Fact]
        public void AdminPasswordPassesOnlyTheTextItIsGiven()
        {
            using (FormAdminPassword form = new FormAdminPassword(null, Delegate(), "given"))
            {
                // The entry differs from "given" only in case, so this checks that the comparison
                // is case-sensitive.
                Field<TextBox>(form, "txtPassword").Text = "Given";
                Press(form, "btnOK_MouseUp");
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Field<TextBox>(form, "txtPassword").Text = "given";
                Press(form, "btnOK_MouseUp");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        // FormMain.txtnInterval_MouseUp: the interval is m_SetTime.Min * 60 + m_SetTime.Hour * 3600.
        [Fact]
        public void SetTimeReturnsTheIntervalChosen()
        {
            // The dialog opens with 1 and 30 as its starting values, in INTERVAL mode.
            using (FormSetTime form = new FormSetTime(null, FormSetTime.TIMESETMODE.INTERVAL, 1, 30, Delegate()))
            {
                Field<NumericUpDown>(form, "numMin").Value = 45;
                Press(form, "btnOK_MouseUp");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // With the minutes changed to 45 and the hour left at 1, the caller's formula
                // gives 45 * 60 + 1 * 3600 = 2700 + 3600 = 6300 seconds.
                Assert.Equal(6300, form.m_SetTime.Min * 60 + form.m_SetTime.Hour * 3600);
            }
        }

        // FormMain.txtnTotal_MouseUp builds the end time from m_SetTime.
        [Fact]
        public void SetTimeReturnsTheEndTimeChosen()
        {
            using (FormSetTime form = new FormSetTime(null, FormSetTime.TIMESETMODE.ENDTIME, 2, 0, Delegate()))
            {
                // The picker value is read back field by field through m_SetTime, so each part of
                // the chosen end time must reach SETTIME unchanged.
                Field<DateTimePicker>(form, "dtpEndTime").Value = new System.DateTime(2030, 4, 5, 6, 7, 0);
                Press(form, "btnOK_MouseUp");
                FormSetTime.SETTIME t = form.m_SetTime;
                Assert.Equal(new[] { 2030, 4, 5, 6, 7 }, new[] { t.Year, t.Month, t.Day, t.Hour, t.Min });
            }
        }

        // FormMain.btnLoadOptioParameter_MouseUp opens it on OPTIONPARAM and loads m_selectPath.
        [Fact]
        public void OptionParameterListsSavedProtocolsAndReturnsTheChosenOne()
        {
            string folder = TestFolder.Make();
            // The files are written out of alphabetical order, and a non-XML file is added. The
            // list must be sorted and must hold only the .XML protocols, named without the
            // extension.
            File.WriteAllText(Path.Combine(folder, "B.XML"), "<PROJECTINFO/>");
            File.WriteAllText(Path.Combine(folder, "A.XML"), "<PROJECTINFO/>");
            File.WriteAllText(Path.Combine(folder, "A.osl"), "");
            using (FormOptionParameter form = new FormOptionParameter(null, folder, Delegate()))
            {
                ListBox list = Field<ListBox>(form, "ProtocolList");
                Assert.Equal(new object[] { "A", "B" }, new object[] { list.Items[0], list.Items[1] });
                Assert.Equal(2, list.Items.Count);

                // With nothing selected, OK must leave m_selectPath null and raise the load-error
                // alert, whose text is the key name because of the fake GetCaption.
                Press(form, "btnOK_MouseUp");
                Assert.Null(form.m_selectPath);
                Assert.Equal(ClassLanguagePack.KEY.DETAIL_PARAMETER_LOAD_ERROR01.ToString(), m_Alert);

                // Index 1 is "B", so the full path of B.XML in the given folder must come back.
                list.SelectedIndex = 1;
                Press(form, "btnOK_MouseUp");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(Path.Combine(folder, "B.XML"), form.m_selectPath);
            }
        }

        // FormAdminSystemSetting.btnCalcRotate_MouseUp: two points on a saved image give its tilt.
        [Fact]
        public void LocateViewMeasuresTheAngleBetweenTwoPoints()
        {
            // The blank 800 x 600 image has plain content, so the measurement depends only on the
            // two clicks.
            string file = Path.Combine(TestFolder.Make(), "image.png");
            using (Bitmap bitmap = new Bitmap(800, 600)) bitmap.Save(file);
            using (FormLocateView form = new FormLocateView(Path.GetDirectoryName(file)))
            {
                form.LoadImage(file);
                MethodInfo up = typeof(FormLocateView).GetMethod("picView_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
                // The clicks at (100, 100) and (200, 200) differ by 100 in x and 100 in y, and
                // atan(100 / 100) = 45 degrees; the check allows 6 decimal places.
                up.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0) });
                up.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 200, 200, 0) });
                Assert.Equal(45.0, form.m_Angle, 6);
            }
        }
    }
}

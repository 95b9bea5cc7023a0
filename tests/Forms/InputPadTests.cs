/*
 * Checks the on-screen keyboard and number pad the way FormMain uses them. Button presses are sent
 * by calling the private Click handlers with the designer's own button fields as sender, so each
 * handler can tell which key was pressed. The result is then read from m_string, from DialogResult
 * or from the pad's events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.Forms
{
    /// <summary>The on-screen keyboard and number pad, opened as FormMain opens them.</summary>
    public class InputPadTests
    {
        /// <summary>
        /// Calls a private handler by name with the given sender and event arguments. A wrong name
        /// gives a null MethodInfo, and the call throws.
        /// </summary>
        static void Invoke(object form, string method, object sender, EventArgs e) =>
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, e });

        /// <summary>
        /// Returns a private field, here a designer button, so it can be passed as the sender of
        /// Button_Click.
        /// </summary>
        static object Control(object form, string name) =>
            form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        // FormMain.txtName_MouseUp: the project name typed on the keyboard comes back in m_string.
        [Fact]
        public void KeyboardTypesTheProjectName()
        {
            using (FormKeyboard keyboard = new FormKeyboard(new Point(42, 227), true))
            {
                // The text starts as "run", so pressing 7 must append to it and give "run7", not
                // replace it.
                keyboard.m_string = "run";
                keyboard.Show();
                Invoke(keyboard, "Button_Click", Control(keyboard, "btnNum7"), EventArgs.Empty);
                Invoke(keyboard, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, keyboard.DialogResult);
                Assert.Equal("run7", keyboard.m_string);
            }
        }

        // btnOK_Click keeps the keyboard open on an empty name.
        [Fact]
        public void KeyboardRefusesAnEmptyName()
        {
            using (FormKeyboard keyboard = new FormKeyboard(new Point(42, 227), true))
            {
                // An empty starting text with no key pressed is the empty-name case the OK handler
                // rejects.
                keyboard.m_string = "";
                keyboard.Show();
                Invoke(keyboard, "btnOK_Click", null, EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, keyboard.DialogResult);
            }
        }

        // FormMain.txtnCycle_MouseUp: each digit goes to NumPadTextChange, OK calls CloseNumPad.
        [Fact]
        public void NumPadSendsTheCycleDigits()
        {
            List<string> sent = new List<string>();
            bool closed = false;
            using (Form owner = new Form())
            using (FormNumPad numpad = new FormNumPad(owner))
            {
                // Records each value sent; the bool returned depends on the append flag and on the
                // tag being OPTIONCYCLE.
                numpad.NumPadTextChange += (tag, value, append) => { sent.Add(value); return append && tag == Global.NUMPADTAG.OPTIONCYCLE; };
                numpad.CloseNumPad += () => closed = true;
                // The tag is set before any press, because it is what the pad passes back as the
                // first argument of NumPadTextChange.
                numpad.Tag = Global.NUMPADTAG.OPTIONCYCLE;
                Invoke(numpad, "Button_Click", Control(numpad, "btnNum1"), EventArgs.Empty);
                Invoke(numpad, "Button_Click", Control(numpad, "btnNum2"), EventArgs.Empty);
                Invoke(numpad, "btnOK_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // Each event carries only the digit just pressed ("1", then "2"), while m_string
                // builds up the whole entry "12".
                Assert.Equal(new[] { "1", "2" }, sent);
                Assert.Equal("12", numpad.m_string);
                Assert.True(closed);
            }
        }
    }
}

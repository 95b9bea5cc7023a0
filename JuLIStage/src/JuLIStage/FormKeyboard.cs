/*
 * Runs a borderless, always-on-top on-screen keyboard that edits one string, m_string, which the
 * caller presets and then reads back. The constructor builds three tables (digits, letters,
 * symbols), each pairing a button with its lower- and upper-case text, and stores each entry's
 * position in its button's Tag as 100, 200 or 300 plus the index. Pressing a key decodes that tag,
 * re-reads the text box into m_string, inserts at the caret and writes the result back. Physical
 * typing goes straight into the text box, and ProcessKeyPreview only mirrors Shift, Caps Lock and
 * the pressed key onto the buttons. The shared m_bUpper flag decides the case for both paths, and
 * BackTimer repeats backspace while its button is held.
 */
namespace JuLIStage
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Modal on-screen keyboard dialog. The caller may preset m_string, shows the form, and reads
    /// m_string back after it returns OK.
    /// </summary>
    public class FormKeyboard : Form
    {
        /// <summary>
        /// The order matches the indices of the alpabet array, whose tags are 200 + index.
        /// </summary>
        public enum ALPABET
        {
            /// <summary>
            /// A is 0, so for example (int)ALPABET.C is 2, which is the index of btnC in alpabet
            /// and gives it tag 202.
            /// </summary>
            A,
            B,
            C,
            D,
            E,
            F,
            G,
            H,
            I,
            J,
            K,
            L,
            M,
            N,
            O,
            P,
            Q,
            R,
            S,
            T,
            U,
            V,
            W,
            X,
            Y,
            Z
        }

        /// <summary>
        /// Pairs one on-screen button with the text it inserts in lower and upper case. Digits and
        /// symbols use the same text for both.
        /// </summary>
        public class ButtonControl
        {
            /// <summary>
            /// The key this entry belongs to. Its Tag is set in the constructor and is the only way
            /// a press finds its way back to this entry.
            /// </summary>
            public ControlButton Button;

            /// <summary>
            /// Inserted while m_bUpper is false.
            /// </summary>
            public string text_under;

            /// <summary>
            /// Inserted while m_bUpper is true. Only letters differ from text_under.
            /// </summary>
            public string text_upper;
        }

        /// <summary>
        /// The order matches the indices of the symbol array, whose tags are 300 + index.
        /// </summary>
        public enum SYMBOL
        {
            /// <summary>
            /// SPACE is 0, so btnSpace carries tag 300 and POINT carries tag 303.
            /// </summary>
            SPACE,
            UNDER,
            MINUS,
            POINT
        }

        /// <summary>
        /// Holds the text being edited. It is shown on Load and is re-synced from the text box
        /// before each edit.
        /// </summary>
        public string m_string;

        /// <summary>
        /// Shared case state. It is set by the on-screen toggle, by Shift and by Caps Lock, and
        /// read when a key inserts text and when a physical keystroke is upper-cased.
        /// </summary>
        private bool m_bUpper;

        /// <summary>
        /// Owns BackTimer, because the timer is built with this container, so Dispose releases the
        /// timer through it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Holds the live text. m_string is copied from it before each edit and written back after,
        /// so the two only agree between handlers.
        /// </summary>
        private ControlTextBox txtEditBox;

        private ControlButton btnNum1;

        private ControlButton btnNum2;

        private ControlButton btnNum3;

        private ControlButton btnNum4;

        private ControlButton btnNum8;

        private ControlButton btnNum7;

        private ControlButton btnNum6;

        private ControlButton btnNum5;

        private ControlButton btnNum0;

        private ControlButton btnNum9;

        private ControlButton btnO;

        private ControlButton btnI;

        private ControlButton btnU;

        private ControlButton btnY;

        private ControlButton btnT;

        private ControlButton btnR;

        private ControlButton btnE;

        private ControlButton btnW;

        private ControlButton btnQ;

        private ControlButton btnP;

        private ControlButton btnL;

        private ControlButton btnK;

        private ControlButton btnJ;

        private ControlButton btnH;

        private ControlButton btnG;

        private ControlButton btnF;

        private ControlButton btnD;

        private ControlButton btnS;

        private ControlButton btnA;

        private ControlButton btnM;

        private ControlButton btnN;

        private ControlButton btnB;

        private ControlButton btnV;

        private ControlButton btnC;

        private ControlButton btnX;

        private ControlButton btnZ;

        private ControlButton btnMinus;

        private ControlButton btnUnder;

        private ControlButton btnBack;

        private ControlButton btnUpper;

        private ControlButton btnOK;

        private ControlButton btnSpace;

        private ControlButton btnCancel;

        private ControlButton btnPoint;

        /// <summary>
        /// Drives backspace auto-repeat while btnBack is held. MouseUp, OK and Cancel stop it.
        /// </summary>
        private Timer BackTimer;

        /// <summary>
        /// Hidden when the constructor is called with bAll set to false.
        /// </summary>
        private ControlButton btnTimeStamp;

        private ControlButton btnClear;

        private Label txtLabel;

        /// <summary>
        /// Docked to fill the form. It holds OK, Cancel, Time Stamp and the point key, and every
        /// other control sits directly on the form.
        /// </summary>
        private Panel panel1;

        /// <summary>
        /// Indexed by digit value, so number[i] always inserts i.ToString().
        /// </summary>
        private FormKeyboard.ButtonControl[] number = new FormKeyboard.ButtonControl[10];

        /// <summary>
        /// Indexed by letter position from 0 for A to 25 for Z, which matches both ALPABET and the
        /// key codes 65–90 minus 65.
        /// </summary>
        private FormKeyboard.ButtonControl[] alpabet = new FormKeyboard.ButtonControl[26];

        /// <summary>
        /// Indexed in SYMBOL order: space, underscore, minus, point.
        /// </summary>
        private FormKeyboard.ButtonControl[] symbol = new FormKeyboard.ButtonControl[4];

        /// <summary>
        /// When bAll is false, the label reads "Key" and the time stamp button is hidden.
        /// </summary>
        public FormKeyboard(Point location, bool bAll = true)
        {
            // Must run first, because the wiring below reads the button fields that this call
            // creates.
            this.InitializeComponent();
            // Takes effect because InitializeComponent sets StartPosition to Manual.
            this.Location = location;
            ClassFunctions.ChangeButtonStyle(this);
            int i = 0;
            // Digits have no case, so both texts are the same, for example "7" for index 7.
            for (i = 0; i < this.number.Length; i++)
            {
                this.number[i] = new FormKeyboard.ButtonControl();
                this.number[i].text_under = i.ToString();
                this.number[i].text_upper = i.ToString();
            }
            for (i = 0; i < this.alpabet.Length; i++)
            {
                this.alpabet[i] = new FormKeyboard.ButtonControl();
                // 97 and 65 are the character codes of 'a' and 'A'. For example, i = 2 gives "c"
                // and "C". The array must stay in A–Z order because the key preview indexes it by
                // key code - 65.
                this.alpabet[i].text_under = Convert.ToChar(97 + i).ToString();
                this.alpabet[i].text_upper = Convert.ToChar(65 + i).ToString();
            }
            // Only creates the entries. Their texts are set one by one below because the symbols
            // follow no code pattern.
            for (i = 0; i < this.symbol.Length; i++)
            {
                this.symbol[i] = new FormKeyboard.ButtonControl();
            }
            // The order of these four must match SYMBOL and the btnSpace, btnUnder, btnMinus,
            // btnPoint wiring further down.
            this.symbol[0].text_under = " ";
            this.symbol[0].text_upper = " ";
            this.symbol[1].text_under = "_";
            this.symbol[1].text_upper = "_";
            this.symbol[2].text_under = "-";
            this.symbol[2].text_upper = "-";
            this.symbol[3].text_under = ".";
            this.symbol[3].text_upper = ".";
            // The array index has to equal the digit on the button. Pairing number[7] with any
            // button other than btnNum7 would insert the wrong digit.
            this.number[0].Button = this.btnNum0;
            this.number[1].Button = this.btnNum1;
            this.number[2].Button = this.btnNum2;
            this.number[3].Button = this.btnNum3;
            this.number[4].Button = this.btnNum4;
            this.number[5].Button = this.btnNum5;
            this.number[6].Button = this.btnNum6;
            this.number[7].Button = this.btnNum7;
            this.number[8].Button = this.btnNum8;
            this.number[9].Button = this.btnNum9;
            // Must follow A–Z order, since ProcessKeyPreview lights alpabet[keyCode - 65]. For
            // example, key C (67) lights alpabet[2], which is btnC.
            this.alpabet[0].Button = this.btnA;
            this.alpabet[1].Button = this.btnB;
            this.alpabet[2].Button = this.btnC;
            this.alpabet[3].Button = this.btnD;
            this.alpabet[4].Button = this.btnE;
            this.alpabet[5].Button = this.btnF;
            this.alpabet[6].Button = this.btnG;
            this.alpabet[7].Button = this.btnH;
            this.alpabet[8].Button = this.btnI;
            this.alpabet[9].Button = this.btnJ;
            this.alpabet[10].Button = this.btnK;
            this.alpabet[11].Button = this.btnL;
            this.alpabet[12].Button = this.btnM;
            this.alpabet[13].Button = this.btnN;
            this.alpabet[14].Button = this.btnO;
            this.alpabet[15].Button = this.btnP;
            this.alpabet[16].Button = this.btnQ;
            this.alpabet[17].Button = this.btnR;
            this.alpabet[18].Button = this.btnS;
            this.alpabet[19].Button = this.btnT;
            this.alpabet[20].Button = this.btnU;
            this.alpabet[21].Button = this.btnV;
            this.alpabet[22].Button = this.btnW;
            this.alpabet[23].Button = this.btnX;
            this.alpabet[24].Button = this.btnY;
            this.alpabet[25].Button = this.btnZ;
            this.symbol[0].Button = this.btnSpace;
            this.symbol[1].Button = this.btnUnder;
            this.symbol[2].Button = this.btnMinus;
            this.symbol[3].Button = this.btnPoint;
            // Letter buttons start in lower case, so this replaces the upper-case captions the
            // designer assigns.
            this.m_bUpper = false;
            for (i = 0; i < this.number.Length; i++)
            {
                // Inserting on MouseDown rather than Click makes the character appear as the
                // button is pressed. The tag is the only link back to this array entry, so its
                // base must match the decoding in the click handler.
                this.number[i].Button.MouseDown += new MouseEventHandler(Button_Click);
                // For example, btnNum7 gets tag 107, which Button_Click decodes back to number[7].
                this.number[i].Button.Tag = 100 + i;
            }
            for (i = 0; i < this.alpabet.Length; i++)
            {
                this.alpabet[i].Button.MouseDown += new MouseEventHandler(Button_Click);
                // For example, btnC gets tag 202.
                this.alpabet[i].Button.Tag = 200 + i;
                // m_bUpper was just set to false, so this takes the else branch and shows
                // lower-case captions.
                if (this.m_bUpper)
                {
                    this.alpabet[i].Button.Text = this.alpabet[i].text_upper;
                }
                else
                {
                    this.alpabet[i].Button.Text = this.alpabet[i].text_under;
                }
            }
            for (i = 0; i < this.symbol.Length; i++)
            {
                this.symbol[i].Button.MouseDown += new MouseEventHandler(Button_Click);
                // For example, btnPoint gets tag 303.
                this.symbol[i].Button.Tag = 300 + i;
            }
            // Starts empty, so Load still works if the caller never sets it. A caller's value has
            // to be assigned between construction and showing the form.
            this.m_string = "";
            this.txtEditBox.BorderStyle = BorderStyle.None;
            this.txtEditBox.TextAlign = HorizontalAlignment.Left;
            this.txtEditBox.bmyCaret = true;
            // Syncs the toggle's lock image with the initial lower-case state.
            this.btnUpper.SetImageLock(this.m_bUpper);
            // Changes the label and hides the time stamp button for key entry.
            if (!bAll)
            {
                this.txtLabel.Text = "Key";
                this.btnTimeStamp.Visible = false;
            }
            // Sets the fixed captions of the non-character buttons.
            ApplyLanguagePack();
        }

        /// <summary>
        /// Overwrites the designer captions with fixed English text. The point caption matches the
        /// "." that symbol[3] inserts.
        /// </summary>
        private void ApplyLanguagePack()
        {
            this.btnClear.Text = "Clear";
            this.btnTimeStamp.Text = "Time Stamp";
            this.btnPoint.Text = ".";
            this.btnOK.Text = "OK";
            this.btnSpace.Text = "Space";
            this.btnCancel.Text = "Cancel";
        }

        /// <summary>
        /// Raises the form above other windows, switches the input layout, then loads the caller's
        /// text. This runs before the user can type, so the first keystroke already sees m_string.
        /// </summary>
        private void Keyboard_Load(object sender, EventArgs e)
        {
            base.TopMost = true;
            this.Focus();
            this.BringToFront();
            // Walks every installed layout. Nothing changes when none is named "US".
            InputLanguageCollection installedInputLanguages = InputLanguage.InstalledInputLanguages;
            // There is no break, so the last installed layout named "US" becomes the input
            // language. If none is found, the language is left unchanged.
            foreach (InputLanguage inputLanguage in installedInputLanguages)
            {
                if (inputLanguage.LayoutName == "US")
                {
                    InputLanguage.CurrentInputLanguage = inputLanguage;
                }
            }
            // Replaces the designer's placeholder text with the caller's string and puts the caret
            // at its end.
            this.txtEditBox.Text = this.m_string;
            this.txtEditBox.SelectionStart = this.m_string.Length;
            this.txtEditBox.Focus();
        }

        /// <summary>
        /// Filters raw keyboard messages before the text box sees them: 256 and 257 are the Win32
        /// key-down and key-up messages. Passing every message on to the base keeps normal typing
        /// into the edit box working, so this only mirrors key state onto the on-screen buttons.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Key-down. Only Shift, Caps Lock, letters, numeric-keypad digits and space are acted
            // on. Top-row digits (48–57) and other keys pass through untouched.
            if (m.Msg == 256)
            {
                // WParam carries the virtual-key code. For example, 65 is Keys.A and 96 is
                // Keys.NumPad0.
                Keys keys = (Keys)(int)m.WParam;
                // Holding Shift forces upper case until it is released, whatever Caps Lock says.
                if (keys == Keys.ShiftKey)
                {
                    this.m_bUpper = true;
                    this.btnUpper.SetImageLock(this.m_bUpper);
                }
                else if (keys == Keys.Capital)
                {
                    // Reads the lock state reported when this key-down is handled.
                    this.m_bUpper = Control.IsKeyLocked(Keys.Capital);
                    this.btnUpper.SetImageLock(this.m_bUpper);
                }
                else if ((Int32)m.WParam >= 65 && (Int32)m.WParam <= 90 || (Int32)m.WParam >= 96 && (Int32)m.WParam <= 105 || (Int32)m.WParam == 32)
                {
                    // Holding Shift has already set upper case, so Caps Lock is only consulted
                    // when Shift has not.
                    if (!this.m_bUpper)
                    {
                        // Without Shift, the case follows Caps Lock on every letter, digit or
                        // space keystroke, so a toggled Caps Lock is picked up even if its own
                        // key-down was missed.
                        this.m_bUpper = Control.IsKeyLocked(Keys.Capital);
                    }
                    this.btnUpper.SetImageLock(this.m_bUpper);
                    // Keeps m_string close to the box, since physical typing edits only the box.
                    this.m_string = this.txtEditBox.Text;
                    if ((Int32)m.WParam >= 65 && (Int32)m.WParam <= 90)
                    {
                        // For example, key Z (90) gives index 25, which is btnZ.
                        this.alpabet[(Int32)m.WParam - 65].Button.SetImageLock(true);
                    }
                    else if ((Int32)m.WParam >= 96 && (Int32)m.WParam <= 105)
                    {
                        // For example, NumPad5 (101) gives index 5, which is btnNum5.
                        this.number[(Int32)m.WParam - 96].Button.SetImageLock(true);
                    }
                    else if ((Int32)m.WParam == 32)
                        this.btnSpace.SetImageLock(true);
                }
            }
            else if (m.Msg == 257)
            {
                // Key-up undoes the highlight set on key-down and handles Enter and Shift.
                Keys keys2 = (Keys)(int)m.WParam;
                // Enter acts on release, so OK runs once per keystroke. It still refuses to close
                // while the text is empty.
                if (keys2 == Keys.Return)
                {
                    // btnOK_Click ignores its arguments, so passing nulls is enough. It still
                    // refuses empty text.
                    this.btnOK_Click(null, null);
                }
                else if (keys2 == Keys.ShiftKey)
                {
                    // Releasing Shift always returns to lower case, even if Caps Lock is on.
                    this.m_bUpper = false;
                    this.btnUpper.SetImageLock(this.m_bUpper);
                }
                else if ((Int32)m.WParam >= 65 && (Int32)m.WParam <= 90 || (Int32)m.WParam >= 96 && (Int32)m.WParam <= 105 || (Int32)m.WParam == 32)
                {
                    // By key-up the text box has already taken the character, so this copy
                    // includes it.
                    this.m_string = this.txtEditBox.Text;
                    // Keeps focus in the edit box and drops any selection after each physical
                    // keystroke.
                    this.txtEditBox.Focus();
                    this.txtEditBox.SelectionLength = 0;
                    if ((Int32)m.WParam >= 65 && (Int32)m.WParam <= 90)
                    {
                        this.alpabet[(Int32)m.WParam - 65].Button.SetImageLock(false);
                    }
                    else if ((Int32)m.WParam >= 96 && (Int32)m.WParam <= 105)
                    {
                        this.number[(Int32)m.WParam - 96].Button.SetImageLock(false);
                    }
                    else if ((Int32)m.WParam == 32)
                        this.btnSpace.SetImageLock(false);
                }
            }
            // Always defers to the base, so the message reaches the text box whatever happened
            // above.
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Attached to MouseDown of every character key. The sender must be a ControlButton
        /// carrying an int Tag, or the casts throw.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            ControlButton controlButton = (ControlButton)sender;
            FormKeyboard.ButtonControl buttonControl = null;
            // Tags are assigned in the constructor as 100 + digit, 200 + letter index and 300 +
            // symbol index, so the ranges must be tested from the highest down. A tag below 100 is
            // not a character key and is ignored.
            if ((int)controlButton.Tag >= 300)
            {
                buttonControl = this.symbol[(int)controlButton.Tag - 300];
            }
            else if ((int)controlButton.Tag >= 200)
            {
                buttonControl = this.alpabet[(int)controlButton.Tag - 200];
            }
            else
            {
                if ((int)controlButton.Tag < 100)
                {
                    return;
                }
                buttonControl = this.number[(int)controlButton.Tag - 100];
            }
            // Physical typing changes the text box without touching m_string, so the box is
            // re-read before inserting.
            this.m_string = this.txtEditBox.Text;
            // With no selection the character goes in at the caret. For example, "ab" with the
            // caret at 1 and a lower-case C becomes "acb" with the caret at 2.
            int num = this.txtEditBox.SelectionStart;
            if (this.txtEditBox.SelectionLength > 0)
            {
                string selectedText = this.txtEditBox.SelectedText;
                if (this.m_bUpper)
                {
                    this.m_string += buttonControl.text_upper;
                }
                else
                {
                    this.m_string += buttonControl.text_under;
                }
            }
            else
            {
                // A caret outside the text would make Insert throw, so the press is dropped
                // instead.
                if (num < 0 || num > this.m_string.Length)
                {
                    return;
                }
                if (this.m_bUpper)
                {
                    this.m_string = this.m_string.Insert(num, buttonControl.text_upper);
                }
                else
                {
                    this.m_string = this.m_string.Insert(num, buttonControl.text_under);
                }
                // Every key string is one character long, so the caret moves past it by exactly
                // one.
                num++;
            }
            // Writing Text resets the caret, so the saved position is put back right after.
            this.txtEditBox.Text = this.m_string;
            this.txtEditBox.SelectionStart = num;
            this.txtEditBox.Focus();
            this.txtEditBox.SelectionLength = 0;
            // Repaints the pressed key at once.
            controlButton.Refresh();
        }

        /// <summary>
        /// Decodes the tag and inserts the same way as Button_Click. Unlike Button_Click, it works
        /// on m_string as it was last stored and does not re-read the text box first.
        /// </summary>
        private void DoubleButton_Click(object sender, EventArgs e)
        {
            ControlButton controlButton = (ControlButton)sender;
            FormKeyboard.ButtonControl buttonControl = null;
            if ((int)controlButton.Tag >= 300)
            {
                buttonControl = this.symbol[(int)controlButton.Tag - 300];
            }
            else if ((int)controlButton.Tag >= 200)
            {
                buttonControl = this.alpabet[(int)controlButton.Tag - 200];
            }
            else
            {
                if ((int)controlButton.Tag < 100)
                {
                    return;
                }
                buttonControl = this.number[(int)controlButton.Tag - 100];
            }
            int num = this.txtEditBox.SelectionStart;
            if (this.txtEditBox.SelectionLength > 0)
            {
                string selectedText = this.txtEditBox.SelectedText;
                if (this.m_bUpper)
                {
                    this.m_string += buttonControl.text_upper;
                }
                else
                {
                    this.m_string += buttonControl.text_under;
                }
            }
            else
            {
                if (num < 0 || num > this.m_string.Length)
                {
                    return;
                }
                if (this.m_bUpper)
                {
                    this.m_string = this.m_string.Insert(num, buttonControl.text_upper);
                }
                else
                {
                    this.m_string = this.m_string.Insert(num, buttonControl.text_under);
                }
                num++;
            }
            this.txtEditBox.Text = this.m_string;
            this.txtEditBox.SelectionStart = num;
            this.txtEditBox.Focus();
            this.txtEditBox.SelectionLength = 0;
            controlButton.Refresh();
        }

        private void txtEditBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Letters typed on a physical keyboard follow the same case as the on-screen caps
            // state.
            if (this.m_bUpper)
            {
                // Upper-cases with the current culture and keeps only the first character of the
                // result. Digits and symbols come back unchanged.
                e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0];
            }
        }

        /// <summary>
        /// Flips the case and relabels all 26 letter buttons to match.
        /// </summary>
        private void btnUpper_Click(object sender, EventArgs e)
        {
            // Only this toggle relabels the letter buttons. Shift and Caps Lock change the case
            // without relabelling.
            this.m_bUpper = !this.m_bUpper;
            this.btnUpper.SetImageLock(this.m_bUpper);
            for (int i = 0; i < this.alpabet.Length; i++)
            {
                if (this.m_bUpper)
                {
                    this.alpabet[i].Button.Text = this.alpabet[i].text_upper;
                }
                else
                {
                    this.alpabet[i].Button.Text = this.alpabet[i].text_under;
                }
            }
        }

        /// <summary>
        /// Called once on MouseDown and again on each BackTimer tick, so holding the button deletes
        /// repeatedly through this one path.
        /// </summary>
        private void BackSpaceClick()
        {
            // Nothing is deleted from an empty string, which also keeps Remove from being called
            // with index -1.
            this.m_string = this.txtEditBox.Text;
            if (this.m_string.Length > 0)
            {
                // Used both as the start of the selection and as the caret for a single delete.
                int selectionStart = this.txtEditBox.SelectionStart;
                if (this.txtEditBox.SelectionLength > 0)
                {
                    string selectedText = this.txtEditBox.SelectedText;
                    // The range at the caret is removed only if it still matches the selected
                    // text. Otherwise every occurrence of the selected text is stripped from the
                    // string.
                    if (selectionStart + selectedText.Length <= this.m_string.Length && string.CompareOrdinal(this.m_string, selectionStart, selectedText, 0, selectedText.Length) == 0)
                    {
                        this.m_string = this.m_string.Remove(selectionStart, selectedText.Length);
                    }
                    else
                    {
                        this.m_string = this.m_string.Replace(selectedText, "");
                    }
                }
                else
                {
                    // A caret at the very start has nothing to its left, so the text and caret
                    // stay as they are.
                    if (selectionStart == 0)
                    {
                        return;
                    }
                    // Deletes the character left of the caret. For example, "abc" with the caret
                    // at 2 becomes "ac" with the caret at 1. A caret at or past the end removes
                    // the last character and parks the caret at the new end.
                    if (selectionStart >= 1 && selectionStart < this.m_string.Length)
                    {
                        this.m_string = this.m_string.Remove(selectionStart - 1, 1);
                        selectionStart--;
                    }
                    else
                    {
                        this.m_string = this.m_string.Remove(this.m_string.Length - 1, 1);
                        // For example, "abc" with the caret at 3 becomes "ab" with the caret at 2.
                        selectionStart = this.m_string.Length;
                    }
                }
                // Writing Text moves the caret, so selectionStart is restored after it.
                this.txtEditBox.Text = this.m_string;
                this.txtEditBox.SelectionStart = selectionStart;
                this.txtEditBox.Focus();
                this.txtEditBox.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Also reached from ProcessKeyPreview on Enter release, with null arguments.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.m_string = this.txtEditBox.Text;
            // Empty text keeps the dialog open, so OK can never return an empty string.
            if (this.m_string == "" || this.m_string == null)
            {
                return;
            }
            // Stops a held backspace from ticking after the dialog result has been set.
            if (this.BackTimer.Enabled)
            {
                this.BackTimer.Enabled = false;
            }
            // Setting DialogResult on a form shown modally closes it and returns OK to the caller,
            // who then reads m_string.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Leaves m_string as it was last synced. The caller tells it apart from OK by the returned
        /// result.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.BackTimer.Enabled)
            {
                this.BackTimer.Enabled = false;
            }
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Resets the interval to 300 ms on every press, because a previous hold left it at 150 ms.
        /// </summary>
        private void btnBack_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.BackTimer.Enabled)
            {
                this.BackTimer.Enabled = false;
            }
            // The first character is deleted immediately. After a 300 ms hold the timer starts
            // repeating, and the tick shortens the interval to 150 ms until MouseUp stops it.
            this.BackTimer.Interval = 300;
            this.BackTimer.Enabled = true;
            this.BackSpaceClick();
        }

        /// <summary>
        /// Ends the repeat, so only a continuous hold keeps deleting.
        /// </summary>
        private void btnBack_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.BackTimer.Enabled)
            {
                this.BackTimer.Enabled = false;
            }
        }

        /// <summary>
        /// The first tick fires 300 ms after MouseDown. Every later tick uses 150 ms.
        /// </summary>
        private void BackTimer_Tick(object sender, EventArgs e)
        {
            this.BackTimer.Interval = 150;
            // Turning the timer off around the deletion and back on afterwards restarts the 150 ms
            // interval from the end of each deletion.
            if (this.BackTimer.Enabled)
            {
                this.BackTimer.Enabled = false;
            }
            this.BackSpaceClick();
            this.BackTimer.Enabled = true;
        }

        /// <summary>
        /// Empties the text and puts the caret at 0. OK will then refuse to close until something
        /// is typed.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.m_string = "";
            this.txtEditBox.Text = this.m_string;
            this.txtEditBox.SelectionStart = 0;
            this.txtEditBox.Focus();
            this.txtEditBox.SelectionLength = 0;
        }

        private void btnTimeStamp_Click(object sender, EventArgs e)
        {
            // Local time of the click.
            DateTime now = DateTime.Now;
            // Appends 11 characters: two-digit year, month and day, an underscore, then the
            // 24-hour hour and minute. It is always added at the end, whatever the caret position.
            string str = now.ToString("yyMMdd_HHmm");
            this.m_string = this.txtEditBox.Text;
            this.m_string += str;
            this.txtEditBox.Text = this.m_string;
            this.txtEditBox.SelectionStart = this.m_string.Length;
            this.txtEditBox.Focus();
            this.txtEditBox.SelectionLength = 0;
        }

        /// <summary>
        /// Registered for FormClosed but does nothing.
        /// </summary>
        private void JuLIKeyboard_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Disposing components also disposes BackTimer, since the timer was created inside that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, but wires only the timer, the non-character buttons,
        /// the text box's KeyPress and the form's Load and FormClosed. Character keys get their
        /// MouseDown handlers and tags in the constructor. The upper-case letter captions and the
        /// edit box text set here are placeholders that the constructor and Load replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.BackTimer = new Timer(this.components);
            this.btnClear = new ControlButton();
            this.btnTimeStamp = new ControlButton();
            this.btnPoint = new ControlButton();
            this.btnOK = new ControlButton();
            this.btnSpace = new ControlButton();
            this.btnCancel = new ControlButton();
            this.btnUpper = new ControlButton();
            this.btnBack = new ControlButton();
            this.btnMinus = new ControlButton();
            this.btnUnder = new ControlButton();
            this.btnM = new ControlButton();
            this.btnN = new ControlButton();
            this.btnB = new ControlButton();
            this.btnV = new ControlButton();
            this.btnC = new ControlButton();
            this.btnX = new ControlButton();
            this.btnZ = new ControlButton();
            this.btnL = new ControlButton();
            this.btnK = new ControlButton();
            this.btnJ = new ControlButton();
            this.btnH = new ControlButton();
            this.btnG = new ControlButton();
            this.btnF = new ControlButton();
            this.btnD = new ControlButton();
            this.btnS = new ControlButton();
            this.btnA = new ControlButton();
            this.btnP = new ControlButton();
            this.btnO = new ControlButton();
            this.btnI = new ControlButton();
            this.btnU = new ControlButton();
            this.btnY = new ControlButton();
            this.btnT = new ControlButton();
            this.btnR = new ControlButton();
            this.btnE = new ControlButton();
            this.btnW = new ControlButton();
            this.btnQ = new ControlButton();
            this.btnNum0 = new ControlButton();
            this.btnNum9 = new ControlButton();
            this.btnNum8 = new ControlButton();
            this.btnNum7 = new ControlButton();
            this.btnNum6 = new ControlButton();
            this.btnNum5 = new ControlButton();
            this.btnNum4 = new ControlButton();
            this.btnNum3 = new ControlButton();
            this.btnNum2 = new ControlButton();
            this.btnNum1 = new ControlButton();
            this.txtEditBox = new ControlTextBox();
            this.txtLabel = new Label();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.BackTimer.Tick += new EventHandler(BackTimer_Tick);
            this.btnClear.BackColor = Color.FromArgb(0, 161, 222);
            this.btnClear.Cursor = Cursors.Hand;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.Font = new Font("Segoe UI", 14f);
            this.btnClear.ForeColor = Color.White;
            this.btnClear.Location = new Point(899, 23);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 48);
            this.btnClear.SubTag = null;
            this.btnClear.TabIndex = 49;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(btnClear_Click);
            this.btnTimeStamp.BackColor = Color.FromArgb(0, 161, 222);
            this.btnTimeStamp.Cursor = Cursors.Hand;
            this.btnTimeStamp.FlatAppearance.BorderSize = 0;
            this.btnTimeStamp.FlatStyle = FlatStyle.Flat;
            this.btnTimeStamp.Font = new Font("Segoe UI", 14f);
            this.btnTimeStamp.ForeColor = Color.White;
            this.btnTimeStamp.Location = new Point(977, 21);
            this.btnTimeStamp.Name = "btnTimeStamp";
            this.btnTimeStamp.Size = new Size(156, 48);
            this.btnTimeStamp.SubTag = null;
            this.btnTimeStamp.TabIndex = 48;
            this.btnTimeStamp.TabStop = false;
            this.btnTimeStamp.Text = "Time Stamp";
            this.btnTimeStamp.UseVisualStyleBackColor = false;
            this.btnTimeStamp.Click += new EventHandler(btnTimeStamp_Click);
            this.btnPoint.BackColor = Color.FromArgb(0, 161, 222);
            this.btnPoint.Cursor = Cursors.Hand;
            this.btnPoint.FlatAppearance.BorderSize = 0;
            this.btnPoint.FlatStyle = FlatStyle.Flat;
            this.btnPoint.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnPoint.ForeColor = Color.White;
            this.btnPoint.Location = new Point(1058, 263);
            this.btnPoint.Name = "btnPoint";
            this.btnPoint.Size = new Size(75, 48);
            this.btnPoint.SubTag = null;
            this.btnPoint.TabIndex = 46;
            this.btnPoint.TabStop = false;
            this.btnPoint.Text = ".";
            this.btnPoint.UseVisualStyleBackColor = false;
            this.btnOK.BackColor = Color.FromArgb(0, 161, 222);
            this.btnOK.Cursor = Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(895, 354);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(235, 48);
            this.btnOK.SubTag = null;
            this.btnOK.TabIndex = 45;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnSpace.BackColor = Color.FromArgb(0, 161, 222);
            this.btnSpace.Cursor = Cursors.Hand;
            this.btnSpace.FlatAppearance.BorderSize = 0;
            this.btnSpace.FlatStyle = FlatStyle.Flat;
            this.btnSpace.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnSpace.ForeColor = Color.White;
            this.btnSpace.Location = new Point(127, 265);
            this.btnSpace.Name = "btnSpace";
            this.btnSpace.Size = new Size(598, 48);
            this.btnSpace.SubTag = null;
            this.btnSpace.TabIndex = 44;
            this.btnSpace.TabStop = false;
            this.btnSpace.Text = "Space";
            this.btnSpace.UseVisualStyleBackColor = false;
            this.btnCancel.BackColor = Color.FromArgb(0, 161, 222);
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(654, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(235, 48);
            this.btnCancel.SubTag = null;
            this.btnCancel.TabIndex = 43;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.btnUpper.BackColor = Color.FromArgb(0, 161, 222);
            this.btnUpper.Cursor = Cursors.Hand;
            this.btnUpper.FlatAppearance.BorderSize = 0;
            this.btnUpper.FlatStyle = FlatStyle.Flat;
            this.btnUpper.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnUpper.ForeColor = Color.White;
            this.btnUpper.Location = new Point(30, 202);
            this.btnUpper.Name = "btnUpper";
            this.btnUpper.Size = new Size(75, 48);
            this.btnUpper.SubTag = null;
            this.btnUpper.TabIndex = 42;
            this.btnUpper.TabStop = false;
            this.btnUpper.Text = "↑";
            this.btnUpper.UseVisualStyleBackColor = false;
            this.btnUpper.Click += new EventHandler(btnUpper_Click);
            this.btnBack.BackColor = Color.FromArgb(0, 161, 222);
            this.btnBack.Cursor = Cursors.Hand;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = FlatStyle.Flat;
            this.btnBack.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnBack.ForeColor = Color.White;
            this.btnBack.Location = new Point(764, 23);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(85, 48);
            this.btnBack.SubTag = null;
            this.btnBack.TabIndex = 41;
            this.btnBack.TabStop = false;
            this.btnBack.Text = "←";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.MouseDown += new MouseEventHandler(btnBack_MouseDown);
            this.btnBack.MouseUp += new MouseEventHandler(btnBack_MouseUp);
            this.btnMinus.BackColor = Color.FromArgb(0, 161, 222);
            this.btnMinus.Cursor = Cursors.Hand;
            this.btnMinus.FlatAppearance.BorderSize = 0;
            this.btnMinus.FlatStyle = FlatStyle.Flat;
            this.btnMinus.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnMinus.ForeColor = Color.White;
            this.btnMinus.Location = new Point(750, 202);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new Size(75, 48);
            this.btnMinus.SubTag = null;
            this.btnMinus.TabIndex = 38;
            this.btnMinus.TabStop = false;
            this.btnMinus.Text = "-";
            this.btnMinus.UseVisualStyleBackColor = false;
            this.btnUnder.BackColor = Color.FromArgb(0, 161, 222);
            this.btnUnder.Cursor = Cursors.Hand;
            this.btnUnder.FlatAppearance.BorderSize = 0;
            this.btnUnder.FlatStyle = FlatStyle.Flat;
            this.btnUnder.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnUnder.ForeColor = Color.White;
            this.btnUnder.Location = new Point(670, 202);
            this.btnUnder.Name = "btnUnder";
            this.btnUnder.Size = new Size(75, 48);
            this.btnUnder.SubTag = null;
            this.btnUnder.TabIndex = 37;
            this.btnUnder.TabStop = false;
            this.btnUnder.Text = "_";
            this.btnUnder.UseVisualStyleBackColor = false;
            this.btnM.BackColor = Color.FromArgb(0, 161, 222);
            this.btnM.Cursor = Cursors.Hand;
            this.btnM.FlatAppearance.BorderSize = 0;
            this.btnM.FlatStyle = FlatStyle.Flat;
            this.btnM.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnM.ForeColor = Color.White;
            this.btnM.Location = new Point(590, 202);
            this.btnM.Name = "btnM";
            this.btnM.Size = new Size(75, 48);
            this.btnM.SubTag = null;
            this.btnM.TabIndex = 36;
            this.btnM.TabStop = false;
            this.btnM.Text = "M";
            this.btnM.UseVisualStyleBackColor = false;
            this.btnN.BackColor = Color.FromArgb(0, 161, 222);
            this.btnN.Cursor = Cursors.Hand;
            this.btnN.FlatAppearance.BorderSize = 0;
            this.btnN.FlatStyle = FlatStyle.Flat;
            this.btnN.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnN.ForeColor = Color.White;
            this.btnN.Location = new Point(510, 202);
            this.btnN.Name = "btnN";
            this.btnN.Size = new Size(75, 48);
            this.btnN.SubTag = null;
            this.btnN.TabIndex = 35;
            this.btnN.TabStop = false;
            this.btnN.Text = "N";
            this.btnN.UseVisualStyleBackColor = false;
            this.btnB.BackColor = Color.FromArgb(0, 161, 222);
            this.btnB.Cursor = Cursors.Hand;
            this.btnB.FlatAppearance.BorderSize = 0;
            this.btnB.FlatStyle = FlatStyle.Flat;
            this.btnB.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnB.ForeColor = Color.White;
            this.btnB.Location = new Point(430, 202);
            this.btnB.Name = "btnB";
            this.btnB.Size = new Size(75, 48);
            this.btnB.SubTag = null;
            this.btnB.TabIndex = 34;
            this.btnB.TabStop = false;
            this.btnB.Text = "B";
            this.btnB.UseVisualStyleBackColor = false;
            this.btnV.BackColor = Color.FromArgb(0, 161, 222);
            this.btnV.Cursor = Cursors.Hand;
            this.btnV.FlatAppearance.BorderSize = 0;
            this.btnV.FlatStyle = FlatStyle.Flat;
            this.btnV.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnV.ForeColor = Color.White;
            this.btnV.Location = new Point(350, 202);
            this.btnV.Name = "btnV";
            this.btnV.Size = new Size(75, 48);
            this.btnV.SubTag = null;
            this.btnV.TabIndex = 33;
            this.btnV.TabStop = false;
            this.btnV.Text = "V";
            this.btnV.UseVisualStyleBackColor = false;
            this.btnC.BackColor = Color.FromArgb(0, 161, 222);
            this.btnC.Cursor = Cursors.Hand;
            this.btnC.FlatAppearance.BorderSize = 0;
            this.btnC.FlatStyle = FlatStyle.Flat;
            this.btnC.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnC.ForeColor = Color.White;
            this.btnC.Location = new Point(270, 202);
            this.btnC.Name = "btnC";
            this.btnC.Size = new Size(75, 48);
            this.btnC.SubTag = null;
            this.btnC.TabIndex = 32;
            this.btnC.TabStop = false;
            this.btnC.Text = "C";
            this.btnC.UseVisualStyleBackColor = false;
            this.btnX.BackColor = Color.FromArgb(0, 161, 222);
            this.btnX.Cursor = Cursors.Hand;
            this.btnX.FlatAppearance.BorderSize = 0;
            this.btnX.FlatStyle = FlatStyle.Flat;
            this.btnX.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnX.ForeColor = Color.White;
            this.btnX.Location = new Point(190, 202);
            this.btnX.Name = "btnX";
            this.btnX.Size = new Size(75, 48);
            this.btnX.SubTag = null;
            this.btnX.TabIndex = 31;
            this.btnX.TabStop = false;
            this.btnX.Text = "X";
            this.btnX.UseVisualStyleBackColor = false;
            this.btnZ.BackColor = Color.FromArgb(0, 161, 222);
            this.btnZ.Cursor = Cursors.Hand;
            this.btnZ.FlatAppearance.BorderSize = 0;
            this.btnZ.FlatStyle = FlatStyle.Flat;
            this.btnZ.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnZ.ForeColor = Color.White;
            this.btnZ.Location = new Point(110, 202);
            this.btnZ.Name = "btnZ";
            this.btnZ.Size = new Size(75, 48);
            this.btnZ.SubTag = null;
            this.btnZ.TabIndex = 30;
            this.btnZ.TabStop = false;
            this.btnZ.Text = "Z";
            this.btnZ.UseVisualStyleBackColor = false;
            this.btnL.BackColor = Color.FromArgb(0, 161, 222);
            this.btnL.Cursor = Cursors.Hand;
            this.btnL.FlatAppearance.BorderSize = 0;
            this.btnL.FlatStyle = FlatStyle.Flat;
            this.btnL.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnL.ForeColor = Color.White;
            this.btnL.Location = new Point(708, 149);
            this.btnL.Name = "btnL";
            this.btnL.Size = new Size(75, 48);
            this.btnL.SubTag = null;
            this.btnL.TabIndex = 29;
            this.btnL.TabStop = false;
            this.btnL.Text = "L";
            this.btnL.UseVisualStyleBackColor = false;
            this.btnK.BackColor = Color.FromArgb(0, 161, 222);
            this.btnK.Cursor = Cursors.Hand;
            this.btnK.FlatAppearance.BorderSize = 0;
            this.btnK.FlatStyle = FlatStyle.Flat;
            this.btnK.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnK.ForeColor = Color.White;
            this.btnK.Location = new Point(628, 149);
            this.btnK.Name = "btnK";
            this.btnK.Size = new Size(75, 48);
            this.btnK.SubTag = null;
            this.btnK.TabIndex = 28;
            this.btnK.TabStop = false;
            this.btnK.Text = "K";
            this.btnK.UseVisualStyleBackColor = false;
            this.btnJ.BackColor = Color.FromArgb(0, 161, 222);
            this.btnJ.Cursor = Cursors.Hand;
            this.btnJ.FlatAppearance.BorderSize = 0;
            this.btnJ.FlatStyle = FlatStyle.Flat;
            this.btnJ.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnJ.ForeColor = Color.White;
            this.btnJ.Location = new Point(548, 149);
            this.btnJ.Name = "btnJ";
            this.btnJ.Size = new Size(75, 48);
            this.btnJ.SubTag = null;
            this.btnJ.TabIndex = 27;
            this.btnJ.TabStop = false;
            this.btnJ.Text = "J";
            this.btnJ.UseVisualStyleBackColor = false;
            this.btnH.BackColor = Color.FromArgb(0, 161, 222);
            this.btnH.Cursor = Cursors.Hand;
            this.btnH.FlatAppearance.BorderSize = 0;
            this.btnH.FlatStyle = FlatStyle.Flat;
            this.btnH.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnH.ForeColor = Color.White;
            this.btnH.Location = new Point(468, 149);
            this.btnH.Name = "btnH";
            this.btnH.Size = new Size(75, 48);
            this.btnH.SubTag = null;
            this.btnH.TabIndex = 26;
            this.btnH.TabStop = false;
            this.btnH.Text = "H";
            this.btnH.UseVisualStyleBackColor = false;
            this.btnG.BackColor = Color.FromArgb(0, 161, 222);
            this.btnG.Cursor = Cursors.Hand;
            this.btnG.FlatAppearance.BorderSize = 0;
            this.btnG.FlatStyle = FlatStyle.Flat;
            this.btnG.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnG.ForeColor = Color.White;
            this.btnG.Location = new Point(388, 149);
            this.btnG.Name = "btnG";
            this.btnG.Size = new Size(75, 48);
            this.btnG.SubTag = null;
            this.btnG.TabIndex = 25;
            this.btnG.TabStop = false;
            this.btnG.Text = "G";
            this.btnG.UseVisualStyleBackColor = false;
            this.btnF.BackColor = Color.FromArgb(0, 161, 222);
            this.btnF.Cursor = Cursors.Hand;
            this.btnF.FlatAppearance.BorderSize = 0;
            this.btnF.FlatStyle = FlatStyle.Flat;
            this.btnF.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnF.ForeColor = Color.White;
            this.btnF.Location = new Point(308, 149);
            this.btnF.Name = "btnF";
            this.btnF.Size = new Size(75, 48);
            this.btnF.SubTag = null;
            this.btnF.TabIndex = 24;
            this.btnF.TabStop = false;
            this.btnF.Text = "F";
            this.btnF.UseVisualStyleBackColor = false;
            this.btnD.BackColor = Color.FromArgb(0, 161, 222);
            this.btnD.Cursor = Cursors.Hand;
            this.btnD.FlatAppearance.BorderSize = 0;
            this.btnD.FlatStyle = FlatStyle.Flat;
            this.btnD.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnD.ForeColor = Color.White;
            this.btnD.Location = new Point(228, 149);
            this.btnD.Name = "btnD";
            this.btnD.Size = new Size(75, 48);
            this.btnD.SubTag = null;
            this.btnD.TabIndex = 23;
            this.btnD.TabStop = false;
            this.btnD.Text = "D";
            this.btnD.UseVisualStyleBackColor = false;
            this.btnS.BackColor = Color.FromArgb(0, 161, 222);
            this.btnS.Cursor = Cursors.Hand;
            this.btnS.FlatAppearance.BorderSize = 0;
            this.btnS.FlatStyle = FlatStyle.Flat;
            this.btnS.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnS.ForeColor = Color.White;
            this.btnS.Location = new Point(148, 149);
            this.btnS.Name = "btnS";
            this.btnS.Size = new Size(75, 48);
            this.btnS.SubTag = null;
            this.btnS.TabIndex = 22;
            this.btnS.TabStop = false;
            this.btnS.Text = "S";
            this.btnS.UseVisualStyleBackColor = false;
            this.btnA.BackColor = Color.FromArgb(0, 161, 222);
            this.btnA.Cursor = Cursors.Hand;
            this.btnA.FlatAppearance.BorderSize = 0;
            this.btnA.FlatStyle = FlatStyle.Flat;
            this.btnA.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnA.ForeColor = Color.White;
            this.btnA.Location = new Point(68, 149);
            this.btnA.Name = "btnA";
            this.btnA.Size = new Size(75, 48);
            this.btnA.SubTag = null;
            this.btnA.TabIndex = 21;
            this.btnA.TabStop = false;
            this.btnA.Text = "A";
            this.btnA.UseVisualStyleBackColor = false;
            this.btnP.BackColor = Color.FromArgb(0, 161, 222);
            this.btnP.Cursor = Cursors.Hand;
            this.btnP.FlatAppearance.BorderSize = 0;
            this.btnP.FlatStyle = FlatStyle.Flat;
            this.btnP.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnP.ForeColor = Color.White;
            this.btnP.Location = new Point(750, 96);
            this.btnP.Name = "btnP";
            this.btnP.Size = new Size(75, 48);
            this.btnP.SubTag = null;
            this.btnP.TabIndex = 20;
            this.btnP.TabStop = false;
            this.btnP.Text = "P";
            this.btnP.UseVisualStyleBackColor = false;
            this.btnO.BackColor = Color.FromArgb(0, 161, 222);
            this.btnO.Cursor = Cursors.Hand;
            this.btnO.FlatAppearance.BorderSize = 0;
            this.btnO.FlatStyle = FlatStyle.Flat;
            this.btnO.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnO.ForeColor = Color.White;
            this.btnO.Location = new Point(670, 96);
            this.btnO.Name = "btnO";
            this.btnO.Size = new Size(75, 48);
            this.btnO.SubTag = null;
            this.btnO.TabIndex = 19;
            this.btnO.TabStop = false;
            this.btnO.Text = "O";
            this.btnO.UseVisualStyleBackColor = false;
            this.btnI.BackColor = Color.FromArgb(0, 161, 222);
            this.btnI.Cursor = Cursors.Hand;
            this.btnI.FlatAppearance.BorderSize = 0;
            this.btnI.FlatStyle = FlatStyle.Flat;
            this.btnI.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnI.ForeColor = Color.White;
            this.btnI.Location = new Point(590, 96);
            this.btnI.Name = "btnI";
            this.btnI.Size = new Size(75, 48);
            this.btnI.SubTag = null;
            this.btnI.TabIndex = 18;
            this.btnI.TabStop = false;
            this.btnI.Text = "I";
            this.btnI.UseVisualStyleBackColor = false;
            this.btnU.BackColor = Color.FromArgb(0, 161, 222);
            this.btnU.Cursor = Cursors.Hand;
            this.btnU.FlatAppearance.BorderSize = 0;
            this.btnU.FlatStyle = FlatStyle.Flat;
            this.btnU.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnU.ForeColor = Color.White;
            this.btnU.Location = new Point(510, 96);
            this.btnU.Name = "btnU";
            this.btnU.Size = new Size(75, 48);
            this.btnU.SubTag = null;
            this.btnU.TabIndex = 17;
            this.btnU.TabStop = false;
            this.btnU.Text = "U";
            this.btnU.UseVisualStyleBackColor = false;
            this.btnY.BackColor = Color.FromArgb(0, 161, 222);
            this.btnY.Cursor = Cursors.Hand;
            this.btnY.FlatAppearance.BorderSize = 0;
            this.btnY.FlatStyle = FlatStyle.Flat;
            this.btnY.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnY.ForeColor = Color.White;
            this.btnY.Location = new Point(430, 96);
            this.btnY.Name = "btnY";
            this.btnY.Size = new Size(75, 48);
            this.btnY.SubTag = null;
            this.btnY.TabIndex = 16;
            this.btnY.TabStop = false;
            this.btnY.Text = "Y";
            this.btnY.UseVisualStyleBackColor = false;
            this.btnT.BackColor = Color.FromArgb(0, 161, 222);
            this.btnT.Cursor = Cursors.Hand;
            this.btnT.FlatAppearance.BorderSize = 0;
            this.btnT.FlatStyle = FlatStyle.Flat;
            this.btnT.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnT.ForeColor = Color.White;
            this.btnT.Location = new Point(350, 96);
            this.btnT.Name = "btnT";
            this.btnT.Size = new Size(75, 48);
            this.btnT.SubTag = null;
            this.btnT.TabIndex = 15;
            this.btnT.TabStop = false;
            this.btnT.Text = "T";
            this.btnT.UseVisualStyleBackColor = false;
            this.btnR.BackColor = Color.FromArgb(0, 161, 222);
            this.btnR.Cursor = Cursors.Hand;
            this.btnR.FlatAppearance.BorderSize = 0;
            this.btnR.FlatStyle = FlatStyle.Flat;
            this.btnR.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnR.ForeColor = Color.White;
            this.btnR.Location = new Point(270, 96);
            this.btnR.Name = "btnR";
            this.btnR.Size = new Size(75, 48);
            this.btnR.SubTag = null;
            this.btnR.TabIndex = 14;
            this.btnR.TabStop = false;
            this.btnR.Text = "R";
            this.btnR.UseVisualStyleBackColor = false;
            this.btnE.BackColor = Color.FromArgb(0, 161, 222);
            this.btnE.Cursor = Cursors.Hand;
            this.btnE.FlatAppearance.BorderSize = 0;
            this.btnE.FlatStyle = FlatStyle.Flat;
            this.btnE.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnE.ForeColor = Color.White;
            this.btnE.Location = new Point(190, 96);
            this.btnE.Name = "btnE";
            this.btnE.Size = new Size(75, 48);
            this.btnE.SubTag = null;
            this.btnE.TabIndex = 13;
            this.btnE.TabStop = false;
            this.btnE.Text = "E";
            this.btnE.UseVisualStyleBackColor = false;
            this.btnW.BackColor = Color.FromArgb(0, 161, 222);
            this.btnW.Cursor = Cursors.Hand;
            this.btnW.FlatAppearance.BorderSize = 0;
            this.btnW.FlatStyle = FlatStyle.Flat;
            this.btnW.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnW.ForeColor = Color.White;
            this.btnW.Location = new Point(110, 96);
            this.btnW.Name = "btnW";
            this.btnW.Size = new Size(75, 48);
            this.btnW.SubTag = null;
            this.btnW.TabIndex = 12;
            this.btnW.TabStop = false;
            this.btnW.Text = "W";
            this.btnW.UseVisualStyleBackColor = false;
            this.btnQ.BackColor = Color.FromArgb(0, 161, 222);
            this.btnQ.Cursor = Cursors.Hand;
            this.btnQ.FlatAppearance.BorderSize = 0;
            this.btnQ.FlatStyle = FlatStyle.Flat;
            this.btnQ.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnQ.ForeColor = Color.White;
            this.btnQ.Location = new Point(30, 96);
            this.btnQ.Name = "btnQ";
            this.btnQ.Size = new Size(75, 48);
            this.btnQ.SubTag = null;
            this.btnQ.TabIndex = 11;
            this.btnQ.TabStop = false;
            this.btnQ.Text = "Q";
            this.btnQ.UseVisualStyleBackColor = false;
            this.btnNum0.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum0.Cursor = Cursors.Hand;
            this.btnNum0.FlatAppearance.BorderSize = 0;
            this.btnNum0.FlatStyle = FlatStyle.Flat;
            this.btnNum0.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum0.ForeColor = Color.White;
            this.btnNum0.Location = new Point(899, 265);
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Size = new Size(155, 48);
            this.btnNum0.SubTag = null;
            this.btnNum0.TabIndex = 10;
            this.btnNum0.TabStop = false;
            this.btnNum0.Text = "0";
            this.btnNum0.UseVisualStyleBackColor = false;
            this.btnNum9.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum9.Cursor = Cursors.Hand;
            this.btnNum9.FlatAppearance.BorderSize = 0;
            this.btnNum9.FlatStyle = FlatStyle.Flat;
            this.btnNum9.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum9.ForeColor = Color.White;
            this.btnNum9.Location = new Point(1059, 96);
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Size = new Size(75, 48);
            this.btnNum9.SubTag = null;
            this.btnNum9.TabIndex = 9;
            this.btnNum9.TabStop = false;
            this.btnNum9.Text = "9";
            this.btnNum9.UseVisualStyleBackColor = false;
            this.btnNum8.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum8.Cursor = Cursors.Hand;
            this.btnNum8.FlatAppearance.BorderSize = 0;
            this.btnNum8.FlatStyle = FlatStyle.Flat;
            this.btnNum8.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum8.ForeColor = Color.White;
            this.btnNum8.Location = new Point(979, 96);
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Size = new Size(75, 48);
            this.btnNum8.SubTag = null;
            this.btnNum8.TabIndex = 8;
            this.btnNum8.TabStop = false;
            this.btnNum8.Text = "8";
            this.btnNum8.UseVisualStyleBackColor = false;
            this.btnNum7.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum7.Cursor = Cursors.Hand;
            this.btnNum7.FlatAppearance.BorderSize = 0;
            this.btnNum7.FlatStyle = FlatStyle.Flat;
            this.btnNum7.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum7.ForeColor = Color.White;
            this.btnNum7.Location = new Point(899, 96);
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Size = new Size(75, 48);
            this.btnNum7.SubTag = null;
            this.btnNum7.TabIndex = 7;
            this.btnNum7.TabStop = false;
            this.btnNum7.Text = "7";
            this.btnNum7.UseVisualStyleBackColor = false;
            this.btnNum6.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum6.Cursor = Cursors.Hand;
            this.btnNum6.FlatAppearance.BorderSize = 0;
            this.btnNum6.FlatStyle = FlatStyle.Flat;
            this.btnNum6.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum6.ForeColor = Color.White;
            this.btnNum6.Location = new Point(1059, 149);
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Size = new Size(75, 48);
            this.btnNum6.SubTag = null;
            this.btnNum6.TabIndex = 6;
            this.btnNum6.TabStop = false;
            this.btnNum6.Text = "6";
            this.btnNum6.UseVisualStyleBackColor = false;
            this.btnNum5.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum5.Cursor = Cursors.Hand;
            this.btnNum5.FlatAppearance.BorderSize = 0;
            this.btnNum5.FlatStyle = FlatStyle.Flat;
            this.btnNum5.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum5.ForeColor = Color.White;
            this.btnNum5.Location = new Point(979, 149);
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Size = new Size(75, 48);
            this.btnNum5.SubTag = null;
            this.btnNum5.TabIndex = 5;
            this.btnNum5.TabStop = false;
            this.btnNum5.Text = "5";
            this.btnNum5.UseVisualStyleBackColor = false;
            this.btnNum4.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum4.Cursor = Cursors.Hand;
            this.btnNum4.FlatAppearance.BorderSize = 0;
            this.btnNum4.FlatStyle = FlatStyle.Flat;
            this.btnNum4.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum4.ForeColor = Color.White;
            this.btnNum4.Location = new Point(899, 149);
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Size = new Size(75, 48);
            this.btnNum4.SubTag = null;
            this.btnNum4.TabIndex = 4;
            this.btnNum4.TabStop = false;
            this.btnNum4.Text = "4";
            this.btnNum4.UseVisualStyleBackColor = false;
            this.btnNum3.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum3.Cursor = Cursors.Hand;
            this.btnNum3.FlatAppearance.BorderSize = 0;
            this.btnNum3.FlatStyle = FlatStyle.Flat;
            this.btnNum3.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum3.ForeColor = Color.White;
            this.btnNum3.Location = new Point(1059, 202);
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Size = new Size(75, 48);
            this.btnNum3.SubTag = null;
            this.btnNum3.TabIndex = 3;
            this.btnNum3.TabStop = false;
            this.btnNum3.Text = "3";
            this.btnNum3.UseVisualStyleBackColor = false;
            this.btnNum2.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum2.Cursor = Cursors.Hand;
            this.btnNum2.FlatAppearance.BorderSize = 0;
            this.btnNum2.FlatStyle = FlatStyle.Flat;
            this.btnNum2.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum2.ForeColor = Color.White;
            this.btnNum2.Location = new Point(979, 202);
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Size = new Size(75, 48);
            this.btnNum2.SubTag = null;
            this.btnNum2.TabIndex = 2;
            this.btnNum2.TabStop = false;
            this.btnNum2.Text = "2";
            this.btnNum2.UseVisualStyleBackColor = false;
            this.btnNum1.BackColor = Color.FromArgb(0, 161, 222);
            this.btnNum1.Cursor = Cursors.Hand;
            this.btnNum1.FlatAppearance.BorderSize = 0;
            this.btnNum1.FlatStyle = FlatStyle.Flat;
            this.btnNum1.Font = new Font("Segoe UI", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNum1.ForeColor = Color.White;
            this.btnNum1.Location = new Point(899, 202);
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Size = new Size(75, 48);
            this.btnNum1.SubTag = null;
            this.btnNum1.TabIndex = 1;
            this.btnNum1.TabStop = false;
            this.btnNum1.Text = "1";
            this.btnNum1.UseVisualStyleBackColor = false;
            this.txtEditBox.BackAlpha = 255;
            this.txtEditBox.BackColor = Color.FromArgb(255, 255, 255);
            this.txtEditBox.BorderStyle = BorderStyle.None;
            this.txtEditBox.Font = new Font("Segoe UI", 24f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtEditBox.ForeColor = Color.FromArgb(29, 29, 29);
            this.txtEditBox.Location = new Point(111, 28);
            this.txtEditBox.Name = "txtEditBox";
            this.txtEditBox.Size = new Size(647, 43);
            this.txtEditBox.TabIndex = 0;
            this.txtEditBox.Tag = "L2";
            this.txtEditBox.Text = "1111111";
            this.txtEditBox.KeyPress += new KeyPressEventHandler(txtEditBox_KeyPress);
            this.txtLabel.BackColor = Color.FromArgb(234, 234, 234);
            this.txtLabel.Font = new Font("Segoe UI", 26f);
            this.txtLabel.ForeColor = Color.Black;
            this.txtLabel.Location = new Point(21, 25);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new Size(85, 47);
            this.txtLabel.TabIndex = 50;
            this.txtLabel.Text = "Title";
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnTimeStamp);
            this.panel1.Controls.Add(this.btnPoint);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(1, 1);
            this.panel1.Margin = new Padding(1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1155, 429);
            this.panel1.TabIndex = 51;
            this.panel1.Tag = "P1";
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(234, 234, 234);
            base.ClientSize = new Size(1157, 431);
            base.Controls.Add(this.txtLabel);
            base.Controls.Add(this.btnClear);
            base.Controls.Add(this.btnSpace);
            base.Controls.Add(this.btnUpper);
            base.Controls.Add(this.btnBack);
            base.Controls.Add(this.btnMinus);
            base.Controls.Add(this.btnUnder);
            base.Controls.Add(this.btnM);
            base.Controls.Add(this.btnN);
            base.Controls.Add(this.btnB);
            base.Controls.Add(this.btnV);
            base.Controls.Add(this.btnC);
            base.Controls.Add(this.btnX);
            base.Controls.Add(this.btnZ);
            base.Controls.Add(this.btnL);
            base.Controls.Add(this.btnK);
            base.Controls.Add(this.btnJ);
            base.Controls.Add(this.btnH);
            base.Controls.Add(this.btnG);
            base.Controls.Add(this.btnF);
            base.Controls.Add(this.btnD);
            base.Controls.Add(this.btnS);
            base.Controls.Add(this.btnA);
            base.Controls.Add(this.btnP);
            base.Controls.Add(this.btnO);
            base.Controls.Add(this.btnI);
            base.Controls.Add(this.btnU);
            base.Controls.Add(this.btnY);
            base.Controls.Add(this.btnT);
            base.Controls.Add(this.btnR);
            base.Controls.Add(this.btnE);
            base.Controls.Add(this.btnW);
            base.Controls.Add(this.btnQ);
            base.Controls.Add(this.btnNum0);
            base.Controls.Add(this.btnNum9);
            base.Controls.Add(this.btnNum8);
            base.Controls.Add(this.btnNum7);
            base.Controls.Add(this.btnNum6);
            base.Controls.Add(this.btnNum5);
            base.Controls.Add(this.btnNum4);
            base.Controls.Add(this.btnNum3);
            base.Controls.Add(this.btnNum2);
            base.Controls.Add(this.btnNum1);
            base.Controls.Add(this.txtEditBox);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormKeyboard";
            base.Padding = new Padding(1);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Keyboard";
            base.TopMost = true;
            base.FormClosed += new FormClosedEventHandler(JuLIKeyboard_FormClosed);
            base.Load += new EventHandler(Keyboard_Load);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

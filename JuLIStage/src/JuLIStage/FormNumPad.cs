/*
 * Shows a borderless numeric keypad whose digit, backspace and clear actions are reported to the
 * owner through NumPadTextChange, while m_string keeps the running text. Digits come from
 * mouse-down on the ten keypad buttons or from key messages seen in ProcessKeyPreview. The form's
 * Tag, a Global.NUMPADTAG, sets the panel position, the bright capture strip, and whether mouse
 * digits wait for the owner's answer. On load a thread-pool worker starts polling a flag that
 * SetBackgrounImage raises. Each time the flag is up, the worker marshals a redraw to the UI
 * thread: the owner window is captured and dimmed, one strip stays bright, and the result becomes
 * this form's background. OK calls CloseNumPad and then sets DialogResult; closing the form ends
 * the worker loop.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace JuLIStage
{
    public class FormNumPad : Form
    {
        /// <summary>
        /// Callback for every edit. With bAppend true, value is one digit to add; with false, it is
        /// the whole text that replaces the owner's value. Mouse digits in UNKNOWN and OPTIONCYCLE
        /// modes reach m_string only when this returns true.
        /// </summary>
        public delegate bool DelegateNumPadTextChange(Global.NUMPADTAG tag, string value, bool bAppend);
        /// <summary>
        /// In UNKNOWN and OPTIONCYCLE modes Button_Click calls this directly, without a null check,
        /// so it must be assigned before a digit button is pressed in those modes.
        /// </summary>
        public DelegateNumPadTextChange NumPadTextChange;
        public delegate void DelegateCloseNumPad();
        /// <summary>
        /// Optional; btnOK_MouseUp calls it, when set, before DialogResult is assigned.
        /// </summary>
        public DelegateCloseNumPad CloseNumPad;
        /// <summary>
        /// The index equals the digit, and both the mouse path (Tag - 100) and the key path (key
        /// code minus the 0 key) index into it.
        /// </summary>
        ButtonControl[] number = new ButtonControl[10];

        /// <summary>
        /// Win32 message ids, compared with Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        
        /// <summary>
        /// Digits entered so far. Set it before Load to seed the hidden edit box; backspace trims
        /// it and sends the rest back to the owner.
        /// </summary>
        public String m_string;
        /// <summary>
        /// Owner is set here and later captured through Owner.Handle, so the form must be built
        /// with a non-null owner.
        /// </summary>
        public FormNumPad(Form owner)
        {
            InitializeComponent();
            ClassFunctions.ChangeButtonStyle(this);
            Owner = owner;
            
            this.panNumber.BackgroundImage = global::JuLIStage.Properties.Resources.numPad;

            // Both texts hold the digit as a string; only text_under is read in this class.
            for(int i = 0; i < number.Length; i++)
            {
                number[i] = new ButtonControl();
                number[i].text_under = i.ToString();
                number[i].text_upper = i.ToString();
                
            }
            // Each slot must get the button whose face shows the same digit, or keys, tags and
            // highlights would point at the wrong button.
            number[0].Button = btnNum0;
            number[1].Button = btnNum1;
            number[2].Button = btnNum2;
            number[3].Button = btnNum3;
            number[4].Button = btnNum4;
            number[5].Button = btnNum5;
            number[6].Button = btnNum6;
            number[7].Button = btnNum7;
            number[8].Button = btnNum8;
            number[9].Button = btnNum9;
            
            for(int i = 0; i < number.Length; i++)
            {
                // Hooked to MouseDown so a digit counts on touch, not on release.
                number[i].Button.MouseDown += new MouseEventHandler(Button_Click);
                // Button_Click gets the digit back as Tag - 100, so tag 107 is digit 7. Tags below
                // 100 are ignored.
                number[i].Button.Tag = 100 + i;
                number[i].Button.InitColorButton(ControlButton.ButtonType.PKI2, 1, 0);
            }
            // This reset runs during construction, so any seed text must be assigned after the
            // constructor returns.
            this.m_string = "";
        }
        /// <summary>
        /// Keeps the worker loop running; set by the worker itself and cleared by FormClosed.
        /// </summary>
        private bool m_bSetBackgroundThread;
        /// <summary>
        /// Redraw request. Several requests raised before the worker's next pass collapse into one
        /// redraw.
        /// </summary>
        private bool m_bSetBackground;

        private void Keyboard_Load(object sender, EventArgs e)
        {
            // Tag must hold a Global.NUMPADTAG before the form loads, or the cast throws. Other
            // modes keep the designer position of the panel.
            if((Global.NUMPADTAG)this.Tag == Global.NUMPADTAG.OPTIONCYCLE)
            {
                // Coordinates are in this form's client area and place the keypad beside the owner
                // field being edited.
                panNumber.Location = new Point(931, 657);
            }
            else if((Global.NUMPADTAG)this.Tag == Global.NUMPADTAG.TIMELAPSECYCLE)
            {
                panNumber.Location = new Point(1080, 657);
            }
            // The worker starts polling before the flag is set. The first redraw still happens,
            // because the loop reads the flag on every pass.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SetBackgroundThread), null);
            // Raises the flag for the first capture; the worker does the drawing.
            SetBackgrounImage();
            this.txtEditBox.Text = m_string;
            // Puts the caret after the seeded text.
            this.txtEditBox.SelectionStart = m_string.Length;
            txtEditBox.Focus();
        }
        private void SetBackgroundThread(object objects)
        {
            m_bSetBackgroundThread = true;
            while(m_bSetBackgroundThread)
            {
                // Polls about every millisecond until FormClosed clears m_bSetBackgroundThread.
                Thread.Sleep(1);
                if(m_bSetBackground)
                {
                    // This call waits while the redraw runs on the UI thread, because Invoke is
                    // synchronous.
                    DelegateSetBackgrounImage();
                    // Cleared only after the redraw returns.
                    m_bSetBackground = false;
                }
            }
        }
        /// <summary>
        /// May be called from any thread; it re-enters itself on the UI thread when needed.
        /// </summary>
        public void DelegateSetBackgrounImage()
        {
            // Capture and BackgroundImage must be set on the UI thread, so calls from the worker
            // are marshalled here.
            if(this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                                              {
                                                  DelegateSetBackgrounImage();
                                              }));
                return;
            }
            // Strip of the owner's capture, in owner pixels, that stays at full brightness while
            // the rest is drawn at 35% opacity. The strip depends on Tag.
            Rectangle cropRect = new Rectangle(new Point(1232, 978), new Size(573, 36));
            if((Global.NUMPADTAG) this.Tag == Global.NUMPADTAG.OPTIONCYCLE)
            {
                cropRect = new Rectangle(new Point(1232, 970), new Size(573, 36));
            }
            else if((Global.NUMPADTAG) this.Tag == Global.NUMPADTAG.TIMELAPSECYCLE)
            {
                cropRect = new Rectangle(new Point(1380, 905), new Size(425, 36));
            }

            // Flushes the owner's pending paints so the capture shows the value just sent through
            // NumPadTextChange.
            if(Owner.InvokeRequired == true)
            {
                Owner.Invoke(new MethodInvoker( () =>
                {
                    Owner.Update();
                }));
            }
            else
            {
                Owner.Update();
            }

            using(Image image = ClassFunctions.CaptureWindow(Owner.Handle))
            {
                // Holds a 1:1 copy of the strip, for example 573 by 36 pixels in the default case.
                using(Bitmap target = new Bitmap(cropRect.Width, cropRect.Height))
                {
                    using(Graphics g = Graphics.FromImage(target))
                    {
                        // Copies the strip at cropRect out of the capture into the target's
                        // top-left corner.
                        g.DrawImage(image
                            , new Rectangle(0, 0, cropRect.Width, cropRect.Height)
                            , cropRect
                            , GraphicsUnit.Pixel);
                    }

                    // The result is cast to Bitmap, so SetImageOpacity must return one for this
                    // line to work.
                    Bitmap bitmap = (Bitmap) ClassFunctions.SetImageOpacity(image, 0.35f);
                    using(Graphics g = Graphics.FromImage(bitmap))
                    {
                        // Draws the saved strip back at its place over the dimmed copy. For the
                        // default rectangle this covers x 1232 to 1804 and y 978 to 1013.
                        g.DrawImage(target, cropRect, new Rectangle(0, 0, cropRect.Width, cropRect.Height),
                            GraphicsUnit.Pixel);
                    }
                    this.BackgroundImage = bitmap;
                }
            }
        }
        /// <summary>
        /// Only raises the flag; the polling thread does the capture.
        /// </summary>
        public void SetBackgrounImage()
        {
            m_bSetBackground = true;
        }
        [DllImport("user32.dll")]
        static extern bool SetCursorPos(int X, int Y);
        /// <summary>
        /// Number-pad and top-row digits map to the same button. For example, NumPad7 is 0x67, and
        /// 0x67 - 0x60 gives index 7; D7 is 0x37, and 0x37 - 0x30 also gives 7. Digits act on key
        /// down and release their highlight on key up. Enter, Backspace and Delete act only on key
        /// up.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if(m.Msg == WM_KEYDOWN)
            {
                int data = (int) m.WParam;
                // The range is NumPad0 (0x60) to NumPad9 (0x69).
                if((int) m.WParam >= (int) Keys.NumPad0 && (int) m.WParam <= (int) Keys.NumPad9)
                {
                    // Holds the pressed look until the matching WM_KEYUP.
                    number[(int) m.WParam - (int) Keys.NumPad0].Button.SetImageLock(true);
                    // Unlike the mouse path in UNKNOWN and OPTIONCYCLE modes, the owner's answer
                    // is ignored here, so the digit is always added to m_string.
                    this.NumPadTextChange?.Invoke((Global.NUMPADTAG)this.Tag, number[(int) m.WParam - (int) Keys.NumPad0].text_under, true);
                    this.m_string += number[(int) m.WParam - (int) Keys.NumPad0].text_under;
                }
                else if((int) m.WParam >= (int) Keys.D0 && (int) m.WParam <= (int) Keys.D9)
                {
                    number[(int)m.WParam - (int) Keys.D0].Button.SetImageLock(true);
                    this.NumPadTextChange?.Invoke((Global.NUMPADTAG)this.Tag, number[(int) m.WParam - (int) Keys.D0].text_under, true);
                    this.m_string += number[(int) m.WParam - (int) Keys.D0].text_under;
                }
               
            }
            else if(m.Msg == WM_KEYUP)
            {
                int data = (int) m.WParam;
                // WParam carries the virtual key code without modifier bits, so it compares
                // directly with Keys.Enter, Keys.Back and Keys.Delete.
                switch((Keys) data)
                {
                    case Keys.Enter:
                        // Handlers are called with null arguments, which they never read.
                        btnOK_MouseUp(null, null); break;
                    case Keys.Back:
                        btnBack_Click(null, null); break;
                    case Keys.Delete:
                        btnClear_Click(null, null); break;
                }

                // Releases the highlight that the matching key-down locked.
                if((int) m.WParam >= (int) Keys.NumPad0 && (int) m.WParam <= (int) Keys.NumPad9)
                {
                    number[(int) m.WParam - (int) Keys.NumPad0].Button.SetImageLock(false);
                }
                else if((int) m.WParam >= (int) Keys.D0 && (int) m.WParam <= (int) Keys.D9)
                {
                    number[(int) m.WParam - (int) Keys.D0].Button.SetImageLock(false);
                }
            }
            // Every message goes on to the base preview, whether or not it was acted on above.
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Wired to MouseDown, so sender must be a ControlButton whose Tag holds a boxed int.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            ControlButton button = (ControlButton) sender;
            ButtonControl btnControl = null;
            bool bResult = false;
            if(((int) button.Tag) >= 100)
            {
                btnControl = number[(int) button.Tag - 100];
                // Only a true answer from the owner lets the digit into m_string. A rejected digit
                // therefore leaves nothing for backspace to remove later.
                if((Global.NUMPADTAG) this.Tag == Global.NUMPADTAG.UNKNOWN || (Global.NUMPADTAG) this.Tag == Global.NUMPADTAG.OPTIONCYCLE)
                {
                    bResult = this.NumPadTextChange((Global.NUMPADTAG)this.Tag, btnControl.text_under, true);
                }
                else if((Global.NUMPADTAG)this.Tag == Global.NUMPADTAG.TIMELAPSECYCLE)
                {
                    // In this mode the digit is appended whatever the owner answers; bResult stays
                    // false, so the digit is not appended a second time below.
                    this.NumPadTextChange?.Invoke((Global.NUMPADTAG)this.Tag, btnControl.text_under, true);
                    m_string += btnControl.text_under;
                }
            }
            else
            {
                return;
            }
            // In modes other than UNKNOWN, OPTIONCYCLE and TIMELAPSECYCLE, bResult is still false,
            // so a mouse digit has no effect.
            if(bResult)
            {
                m_string += btnControl.text_under;
            }
        }

        /// <summary>
        /// Wired to the Clear button's Click and to the Delete key-up.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            m_string = "";
            // An empty string with bAppend false clears the owner's value.
            this.NumPadTextChange?.Invoke((Global.NUMPADTAG)this.Tag, "", false);
            // Recaptures so the bright strip shows the cleared value.
            SetBackgrounImage();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // On empty input nothing is removed, but the empty text is still sent.
            if(m_string.Length > 0)
            {
                m_string = m_string.Remove(m_string.Length - 1, 1);
            }
            // Sends the full remaining text, so the owner replaces its value rather than trimming
            // it.
            this.NumPadTextChange?.Invoke((Global.NUMPADTAG)this.Tag, m_string, false);
            SetBackgrounImage();
        }

        private void JuLIKeyboard_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bSetBackgroundThread = false;
        }

        /// <summary>
        /// Wired to MouseUp on OK and also called for the Enter key-up.
        /// </summary>
        private void btnOK_MouseUp(object sender, MouseEventArgs e)
        {
            if(CloseNumPad != null)
            {
                CloseNumPad();
            }
            // Setting DialogResult closes the form when it was shown modally. CloseNumPad runs
            // first.
            this.DialogResult = DialogResult.OK;
        }

        private void FormNumPad_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the form's top-left corner to the client-relative mouse point. A form at (100,
            // 50) with the mouse at (10, 20) gives (110, 70).
            Point currentPoint = new Point(this.Location.X + e.Location.X, this.Location.Y + e.Location.Y);
            if(e.Location.X < e.Location.X)
            {
                currentPoint.X = e.Location.X;
            }

            if(e.Location.X > e.Location.X + this.Size.Width)
            {
                currentPoint.X = this.Size.Width;
            }

            // Sets the Y value to the nearer bound when the client Y falls below 0 or above the
            // form height.
            if(e.Location.Y < 0)
            {
                currentPoint.Y = 0;
            }
            if(e.Location.Y > this.Size.Height)
            {
                currentPoint.Y = this.Size.Height;
            }
        }
        /// <summary>
        /// Pairs a keypad button with its digit. text_under is the text sent to the owner.
        /// </summary>
        public class ButtonControl
        {
            /// <summary>
            /// The keypad button whose Tag and highlight this entry drives.
            /// </summary>
            public ControlButton Button;
            public string text_under;
            public string text_upper;
        }
        /// <summary>
        /// Disposes designer components; the polling worker stops only through FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClear = new JuLIStage.ControlButton();
            this.btnOK = new JuLIStage.ControlButton();
            this.btnBack = new JuLIStage.ControlButton();
            this.btnNum0 = new JuLIStage.ControlButton();
            this.btnNum9 = new JuLIStage.ControlButton();
            this.btnNum8 = new JuLIStage.ControlButton();
            this.btnNum7 = new JuLIStage.ControlButton();
            this.btnNum6 = new JuLIStage.ControlButton();
            this.btnNum5 = new JuLIStage.ControlButton();
            this.btnNum4 = new JuLIStage.ControlButton();
            this.btnNum3 = new JuLIStage.ControlButton();
            this.btnNum2 = new JuLIStage.ControlButton();
            this.btnNum1 = new JuLIStage.ControlButton();
            this.txtEditBox = new JuLIStage.ControlTextBox();
            this.panNumber = new System.Windows.Forms.Panel();
            this.panNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnClear.ForeColor = System.Drawing.Color.White;
            this.btnClear.Location = new System.Drawing.Point(152, 22);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(123, 62);
            this.btnClear.SubTag = null;
            this.btnClear.TabIndex = 49;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(192, 325);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 61);
            this.btnOK.SubTag = null;
            this.btnOK.TabIndex = 46;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOK_MouseUp);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(24, 22);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(123, 62);
            this.btnBack.SubTag = null;
            this.btnBack.TabIndex = 41;
            this.btnBack.TabStop = false;
            this.btnBack.Text = "←";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNum0
            // 
            this.btnNum0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum0.FlatAppearance.BorderSize = 0;
            this.btnNum0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum0.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum0.ForeColor = System.Drawing.Color.White;
            this.btnNum0.Location = new System.Drawing.Point(24, 325);
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Size = new System.Drawing.Size(166, 61);
            this.btnNum0.SubTag = null;
            this.btnNum0.TabIndex = 10;
            this.btnNum0.TabStop = false;
            this.btnNum0.Text = "0";
            this.btnNum0.UseVisualStyleBackColor = false;
            // 
            // btnNum9
            // 
            this.btnNum9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum9.FlatAppearance.BorderSize = 0;
            this.btnNum9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum9.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum9.ForeColor = System.Drawing.Color.White;
            this.btnNum9.Location = new System.Drawing.Point(192, 105);
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Size = new System.Drawing.Size(82, 61);
            this.btnNum9.SubTag = null;
            this.btnNum9.TabIndex = 9;
            this.btnNum9.TabStop = false;
            this.btnNum9.Text = "9";
            this.btnNum9.UseVisualStyleBackColor = false;
            // 
            // btnNum8
            // 
            this.btnNum8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum8.FlatAppearance.BorderSize = 0;
            this.btnNum8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum8.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum8.ForeColor = System.Drawing.Color.White;
            this.btnNum8.Location = new System.Drawing.Point(108, 105);
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Size = new System.Drawing.Size(82, 61);
            this.btnNum8.SubTag = null;
            this.btnNum8.TabIndex = 8;
            this.btnNum8.TabStop = false;
            this.btnNum8.Text = "8";
            this.btnNum8.UseVisualStyleBackColor = false;
            // 
            // btnNum7
            // 
            this.btnNum7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum7.FlatAppearance.BorderSize = 0;
            this.btnNum7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum7.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum7.ForeColor = System.Drawing.Color.White;
            this.btnNum7.Location = new System.Drawing.Point(24, 105);
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Size = new System.Drawing.Size(82, 61);
            this.btnNum7.SubTag = null;
            this.btnNum7.TabIndex = 7;
            this.btnNum7.TabStop = false;
            this.btnNum7.Text = "7";
            this.btnNum7.UseVisualStyleBackColor = false;
            // 
            // btnNum6
            // 
            this.btnNum6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum6.FlatAppearance.BorderSize = 0;
            this.btnNum6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum6.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum6.ForeColor = System.Drawing.Color.White;
            this.btnNum6.Location = new System.Drawing.Point(192, 178);
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Size = new System.Drawing.Size(82, 61);
            this.btnNum6.SubTag = null;
            this.btnNum6.TabIndex = 6;
            this.btnNum6.TabStop = false;
            this.btnNum6.Text = "6";
            this.btnNum6.UseVisualStyleBackColor = false;
            // 
            // btnNum5
            // 
            this.btnNum5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum5.FlatAppearance.BorderSize = 0;
            this.btnNum5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum5.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum5.ForeColor = System.Drawing.Color.White;
            this.btnNum5.Location = new System.Drawing.Point(108, 178);
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Size = new System.Drawing.Size(82, 61);
            this.btnNum5.SubTag = null;
            this.btnNum5.TabIndex = 5;
            this.btnNum5.TabStop = false;
            this.btnNum5.Text = "5";
            this.btnNum5.UseVisualStyleBackColor = false;
            // 
            // btnNum4
            // 
            this.btnNum4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum4.FlatAppearance.BorderSize = 0;
            this.btnNum4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum4.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum4.ForeColor = System.Drawing.Color.White;
            this.btnNum4.Location = new System.Drawing.Point(24, 178);
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Size = new System.Drawing.Size(82, 61);
            this.btnNum4.SubTag = null;
            this.btnNum4.TabIndex = 4;
            this.btnNum4.TabStop = false;
            this.btnNum4.Text = "4";
            this.btnNum4.UseVisualStyleBackColor = false;
            // 
            // btnNum3
            // 
            this.btnNum3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum3.FlatAppearance.BorderSize = 0;
            this.btnNum3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum3.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum3.ForeColor = System.Drawing.Color.White;
            this.btnNum3.Location = new System.Drawing.Point(192, 251);
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Size = new System.Drawing.Size(82, 61);
            this.btnNum3.SubTag = null;
            this.btnNum3.TabIndex = 3;
            this.btnNum3.TabStop = false;
            this.btnNum3.Text = "3";
            this.btnNum3.UseVisualStyleBackColor = false;
            // 
            // btnNum2
            // 
            this.btnNum2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum2.FlatAppearance.BorderSize = 0;
            this.btnNum2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum2.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum2.ForeColor = System.Drawing.Color.White;
            this.btnNum2.Location = new System.Drawing.Point(108, 251);
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Size = new System.Drawing.Size(82, 61);
            this.btnNum2.SubTag = null;
            this.btnNum2.TabIndex = 2;
            this.btnNum2.TabStop = false;
            this.btnNum2.Tag = "";
            this.btnNum2.Text = "2";
            this.btnNum2.UseVisualStyleBackColor = false;
            // 
            // btnNum1
            // 
            this.btnNum1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNum1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNum1.FlatAppearance.BorderSize = 0;
            this.btnNum1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum1.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.btnNum1.ForeColor = System.Drawing.Color.White;
            this.btnNum1.Location = new System.Drawing.Point(24, 251);
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Size = new System.Drawing.Size(82, 61);
            this.btnNum1.SubTag = null;
            this.btnNum1.TabIndex = 1;
            this.btnNum1.TabStop = false;
            this.btnNum1.Text = "1";
            this.btnNum1.UseVisualStyleBackColor = false;
            // 
            // txtEditBox
            // 
            this.txtEditBox.BackAlpha = 255;
            this.txtEditBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtEditBox.Font = new System.Drawing.Font("Segoe UI", 24F);
            this.txtEditBox.ForeColor = System.Drawing.Color.Black;
            this.txtEditBox.Location = new System.Drawing.Point(36, 444);
            this.txtEditBox.Name = "txtEditBox";
            this.txtEditBox.Size = new System.Drawing.Size(100, 50);
            this.txtEditBox.TabIndex = 50;
            this.txtEditBox.Text = "0";
            this.txtEditBox.Visible = false;
            // 
            // panNumber
            // 
            this.panNumber.BackgroundImage = global::JuLIStage.Properties.Resources.numPad;
            this.panNumber.Controls.Add(this.btnBack);
            this.panNumber.Controls.Add(this.btnNum1);
            this.panNumber.Controls.Add(this.btnClear);
            this.panNumber.Controls.Add(this.btnNum2);
            this.panNumber.Controls.Add(this.btnOK);
            this.panNumber.Controls.Add(this.btnNum3);
            this.panNumber.Controls.Add(this.btnNum4);
            this.panNumber.Controls.Add(this.btnNum0);
            this.panNumber.Controls.Add(this.btnNum5);
            this.panNumber.Controls.Add(this.btnNum9);
            this.panNumber.Controls.Add(this.btnNum6);
            this.panNumber.Controls.Add(this.btnNum8);
            this.panNumber.Controls.Add(this.btnNum7);
            this.panNumber.Location = new System.Drawing.Point(12, 12);
            this.panNumber.Name = "panNumber";
            this.panNumber.Size = new System.Drawing.Size(301, 409);
            this.panNumber.TabIndex = 51;
            this.panNumber.Tag = "P1";
            // 
            // FormNumPad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(543, 493);
            this.Controls.Add(this.panNumber);
            this.Controls.Add(this.txtEditBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNumPad";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Keyboard";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JuLIKeyboard_FormClosed);
            this.Load += new System.EventHandler(this.Keyboard_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNumPad_MouseMove);
            this.panNumber.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// InitializeComponent never assigns it, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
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
        private ControlButton btnBack;
        private ControlButton btnOK;
        private ControlButton btnClear;
        /// <summary>
        /// Hidden in the designer; Load fills it from m_string and gives it focus.
        /// </summary>
        private ControlTextBox txtEditBox;
        /// <summary>
        /// Contains the ten digit buttons plus Back, Clear and OK. Load may move it, depending on
        /// Tag.
        /// </summary>
        private System.Windows.Forms.Panel panNumber;
    }
}

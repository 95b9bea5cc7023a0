/*
 * Shows and hides modal dialogs from any thread by running each call on the main form's UI thread
 * with Control.Invoke. It manages three dialogs: an alert (FormAlertMessage), a progress message
 * (FormProgressMessage) and a tiny progress form at the cursor (FormProgress). A Show call blocks
 * its caller until the dialog closes, because Invoke waits and ShowDialog is modal. While a dialog
 * is open, the Hide, Change and cancel-check calls reach it through the shared form fields and
 * handles. When the main form is null or hidden, no dialog is shown and a default result is
 * returned.
 */
using System;
using System.Windows.Forms;

namespace JuLIStage
{
    public class MESSAGECLASS
    {
        /// <summary>
        /// These point to the most recently shown dialogs. After a dialog closes on its own they
        /// still hold the disposed form, until a Hide call sets them to null.
        /// </summary>
        public FormAlertMessage m_AlertMessage = null;
        public FormProgressMessage m_ProgressMessage = null;
      

        /// <summary>
        /// This is the owner form whose thread runs every dialog; each Show, Hide and Change method
        /// does nothing when it is null or not visible.
        /// </summary>
        private Form m_main = null;

        /// <summary>
        /// Handle of the open progress message form; it is set while its ShowDialog runs and is
        /// zero otherwise.
        /// </summary>
        public IntPtr m_ProgressHandle2 = IntPtr.Zero;
        


        public MESSAGECLASS(Form main)
        {
            this.m_main = main;


        }
        /// <summary>
        /// Delegate signatures used with Control.Invoke. The object[] passed with each must list
        /// every parameter in order, defaults included, because Invoke does not fill in optional
        /// values.
        /// </summary>
        private delegate void DelegateHideProgressMessage();
        private delegate DialogResult DelegateShowProgressMessage();
        private delegate void DelegateChangeProgressMessage(string Messge);
        private delegate DialogResult DelegateShowAlertMessage(string strAlert, bool bStep, bool bOK, bool bCancel, bool bAbort, bool bResizeMessageFont, bool bResizeButtonFont, string strOK = "OK", string strCancel = "Cancel", string strAbort = "Abort");
        private delegate void DelegateShowHideProgressMessage2(DialogResult result);


        public DialogResult ShowAlertMessage(string strAlert, bool bStep, bool bOK, bool bCancel, bool bAbort, bool bResizeMessageFont, bool bResizeButtonFont, string strOK = "OK", string strCancel = "Cancel", string strAbort = "Abort")
        {
            DialogResult result = DialogResult.Cancel;

            if (this.m_main != null && this.m_main.Visible)
            {
                if (this.m_main.InvokeRequired)
                {
                    result = (DialogResult) this.m_main.Invoke(new DelegateShowAlertMessage(this.ShowAlertMessageFunc),
                        new object[] {strAlert, bStep, bOK, bCancel, bAbort, bResizeMessageFont, bResizeButtonFont, strOK, strCancel, strAbort});
                }
                else
                {
                    result = this.ShowAlertMessageFunc(strAlert, bStep, bOK, bCancel, bAbort, bResizeMessageFont, bResizeButtonFont, strOK, strCancel, strAbort);
                }
            }

            return result;
        }



        private DialogResult ShowAlertMessageFunc(string strAlert, bool bStep, bool bOK, bool bCancel, bool bAbort, bool bResizeMessageFont, bool bResizeButtonFont, string strOK = "OK", string strCancel = "Cancel", string strAbort = "Abort")
        {
            DialogResult result = DialogResult.Cancel;
            if (this.m_AlertMessage != null) this.m_AlertMessage.Dispose();
            // The using block disposes the form once ShowDialog returns, but m_AlertMessage keeps
            // referring to it until HideAlertMessageFunc clears the field.
            using (this.m_AlertMessage = new FormAlertMessage(this.m_main, strAlert, bStep, bOK, bCancel, bAbort, bResizeMessageFont, bResizeButtonFont, strOK, strCancel, strAbort))
            {
                result = this.m_AlertMessage.ShowDialog();
                
            }
            return result;
        }


        public void HideAlertMessage(DialogResult result = DialogResult.OK)
        {
            if (this.m_main != null && this.m_main.Visible)
            {
                // There is no InvokeRequired check here; on the UI thread Control.Invoke runs the
                // method directly.
                this.m_main.Invoke(new DelegateShowHideProgressMessage2(this.HideAlertMessageFunc), new object[] { result });
            }
        }

        private void HideAlertMessageFunc(DialogResult result)
        {
            try
            {
                // Setting DialogResult ends the modal loop, so the blocked ShowAlertMessage call
                // returns this value. The form is closed only if it reports m_bShow, but the field
                // is cleared either way.
                if (this.m_AlertMessage != null && this.m_AlertMessage.m_bShow)
                {
                    this.m_AlertMessage.DialogResult = result;
                    this.m_AlertMessage.Close();
                    this.m_AlertMessage.Dispose();

                }
                this.m_AlertMessage = null;
            }
            catch
            {
            }
        }


       



        public DialogResult ShowProgressMessage(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, long ProgessMessageSubStep = 0, long ProgessMessageMainStep = 0, bool bProcessKeyEventCheck = false)
        {
            if (this.m_main != null && this.m_main.Visible)
            {
                if (this.m_main.InvokeRequired)
                {
                    return (DialogResult)this.m_main.Invoke(new DelegateShowProgressMessage2(this.ShowProgressMessageFunc),
                        new object[] { strAlert, bStep, bSubStep, bOK, bCancel, ProgessMessageSubStep, ProgessMessageMainStep, bProcessKeyEventCheck });
                }
                else
                {
                    return this.ShowProgressMessageFunc(strAlert, bStep, bSubStep, bOK, bCancel, ProgessMessageSubStep, ProgessMessageMainStep, bProcessKeyEventCheck);
                }
            }
            // Unlike ShowAlertMessage, the fallback result here is OK.
            return System.Windows.Forms.DialogResult.OK;
        }

        private delegate DialogResult DelegateShowProgressMessage2(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, long ProgessMessageSubStep = 0, long ProgessMessageMainStep = 0, bool bProcessKeyEventCheck = false);
        private DialogResult ShowProgressMessageFunc(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, long ProgessMessageSubStep, long ProgessMessageMainStep, bool bProcessKeyEventCheck)
        {
            DialogResult result = System.Windows.Forms.DialogResult.Cancel;
            try
            {
                // Any progress message that is already open is closed first; this code runs on the
                // UI thread, so HideProgressMessage calls HideProgressMessageFunc directly.
                this.HideProgressMessage();

                if (this.m_ProgressMessage != null) this.m_ProgressMessage.Dispose();
                using (this.m_ProgressMessage = new FormProgressMessage(strAlert, bStep, bSubStep, bOK, bCancel, bProcessKeyEventCheck))
                {
                    // The sub and main step counts come from the caller, and both indices restart
                    // at 0 for each new dialog.
                    this.m_ProgressMessage.m_ProgessMessageSubStep = ProgessMessageSubStep;
                    this.m_ProgressMessage.m_ProgessMessageSubIndex = 0;
                    this.m_ProgressMessage.m_ProgessMessageMainStep = ProgessMessageMainStep;
                    this.m_ProgressMessage.m_ProgessMessageMainIndex = 0;

                    this.m_ProgressMessage.m_main = m_main;

                    // Reading Handle forces the window to be created, so m_ProgressHandle2 holds a
                    // valid handle before ShowDialog blocks.
                    this.m_ProgressHandle2 = m_ProgressMessage.Handle;

                   
                    result = this.m_ProgressMessage.ShowDialog();

                    this.m_ProgressHandle2 = IntPtr.Zero;

                }
            }
            catch
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }
            return result;

        }


        /// <summary>
        /// Reads m_bCancel from the current form without Invoke. It returns false when no form has
        /// been shown or when a Hide call has cleared the field.
        /// </summary>
        public bool ProgessMessageCancel()
        {
            if (this.m_ProgressMessage == null)
                return false;
            return this.m_ProgressMessage.m_bCancel;
        }

        public void ChangeProgressMessage(string message)
        {
            if (this.m_main != null && this.m_main.Visible)
            {
                // Waits for the UI thread; the text changes only if a progress message is
                // currently shown.
                this.m_main.Invoke(new DelegateChangeProgressMessage(this.ChangeProgressMessageFunc), new object[] { message });
            }
        }

        private void ChangeProgressMessageFunc(string message)
        {
            try
            {
                if (this.m_ProgressMessage != null && this.m_ProgressMessage.m_bShow)
                {
                    this.m_ProgressMessage.m_Message = message;
                    this.m_ProgressMessage.RefreshMessage();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// The given result becomes the return value of the ShowProgressMessage call that is
        /// waiting.
        /// </summary>
        public void HideProgressMessage(DialogResult result = DialogResult.OK)
        {
            if (this.m_main != null && this.m_main.Visible)
            {
                if (this.m_main.InvokeRequired)
                {
                    this.m_main.Invoke(new DelegateShowHideProgressMessage2(this.HideProgressMessageFunc), new object[] { result });
                }
                else
                {
                    this.HideProgressMessageFunc(result);
                }
            }
        }

        private void HideProgressMessageFunc(DialogResult result)
        {
            try
            {
                if (this.m_ProgressMessage != null && this.m_ProgressMessage.m_bShow)
                {
                    this.m_ProgressMessage.DialogResult = result;
                    this.m_ProgressMessage.Close();
                    this.m_ProgressMessage.Dispose();
                }
                // Both the form reference and its handle are cleared even when no form was
                // showing, so ProgessMessageCancel then returns false.
                this.m_ProgressMessage = null;
                this.m_ProgressHandle2 = IntPtr.Zero;
            }
            catch
            {
            }
       
        }


       
        /// <summary>
        /// Handle of the cursor progress form while its dialog is open; HideProgressFunc uses it to
        /// find the form, and zero means there is none.
        /// </summary>
        public IntPtr m_ProgressHandle = IntPtr.Zero;
        /// <summary>
        /// A separate progress form of (nearly) zero size at the cursor. Its handle is kept in
        /// m_ProgressHandle so HideProgressFunc can find it later.
        /// </summary>
        public DialogResult ShowDialogProgress()
        {
            if (this.m_main != null && this.m_main.Visible)
            {
                if (this.m_main.InvokeRequired)
                {
                    return (DialogResult)this.m_main.Invoke(new DelegateShowProgressMessage(this.ShowDialogProgressFunc),  null);
                }
                else
                {
                    return this.ShowDialogProgressFunc();
                }
            }
            return System.Windows.Forms.DialogResult.OK;
        }

        private DialogResult ShowDialogProgressFunc()
        {
            DialogResult result = System.Windows.Forms.DialogResult.Cancel;
            this.HideProgress();
           
            using (FormProgress MP = new FormProgress(m_main))
            {
                // Reading Handle creates the window now, so the handle is stored before ShowDialog
                // blocks and HideProgress can reach the form from another call.
                this.m_ProgressHandle = MP.Handle;

                MP.ClientSize = new System.Drawing.Size(1, 1);
                MP.StartPosition = FormStartPosition.Manual;
                MP.Location = ClassFunctions.GetCursorPosition();

                result = MP.ShowDialog();
            }
            this.m_ProgressHandle = IntPtr.Zero;
            return result;
        }
        public void HideProgress()
        {
            try
            {
            
                if (this.m_main != null && this.m_main.Visible)
                {
                    if (this.m_main.InvokeRequired)
                    {
                        this.m_main.Invoke(new DelegateHideProgressMessage(this.HideProgressFunc), null);
                    }
                    else
                    {
                        this.HideProgressFunc();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes nothing itself. It finds the form from the stored handle, sets m_bCheckProgress
        /// to false and m_bClose to true on it, and then forgets the handle. Form.FromHandle gives
        /// null for a handle with no live form, which the null check covers.
        /// </summary>
        private void HideProgressFunc()
        {
            if (this.m_ProgressHandle != System.IntPtr.Zero)
            {
              
                FormProgress MP = (FormProgress)Form.FromHandle(this.m_ProgressHandle);
                if (MP != null)
                {
                    MP.m_bCheckProgress = false;
                    MP.m_bClose = true;
                }

                this.m_ProgressHandle = System.IntPtr.Zero;
            }
        }
    }
}

/*
 * Shows and closes three kinds of modal dialog owned by a main window: a progress message with
 * step counters, an alert, and a plain progress form. Public methods run their private
 * counterparts on the window's thread, through Invoke when called from elsewhere. A caller of a
 * show method therefore blocks until the dialog closes, then gets its DialogResult. The newest
 * progress message and alert are kept in fields so the hide and change methods can reach them. The
 * progress form is reached only through its stored window handle.
 */
using System;
using System.Windows.Forms;

namespace STATLibrary.Message
{
    public class MessageInfo
    {
        /// <summary>
        /// Window handle of the progress-message dialog while ShowDialog is running on it, zero
        /// otherwise; cleared when ShowDialog returns and by the hide.
        /// </summary>
        public IntPtr m_ProgressHandle2 = IntPtr.Zero;
        /// <summary>
        /// Window handle of the open FormProgress, zero otherwise; HideProgressFunc finds the form
        /// from it, since no field keeps the form itself.
        /// </summary>
        public IntPtr m_ProgressHandle = IntPtr.Zero;
        public FormAlertMessage m_AlertMessage = null;
        public FormProgressMessage m_ProgressMessage = null;
        /// <summary>
        /// Owner of every dialog and the control whose thread all dialog work is marshalled to.
        /// </summary>
        private Form m_main = null;

        public MessageInfo(Form main)
        {
            m_main = main;
        }

        /// <summary>
        /// Matches ShowProgressMessageFunc so Invoke can call it; the object array passed to Invoke
        /// must list all eight values in this order, because the defaults do not apply there.
        /// </summary>
        private delegate DialogResult DelegateShowProgressMessage2(string strAlert,
                                                                   bool bStep,
                                                                   bool bSubStep,
                                                                   bool bOK,
                                                                   bool bCancel,
                                                                   long ProgessMessageSubStep = 0,
                                                                   long ProgessMessageMainStep = 0,
                                                                   bool bProcessKeyEventCheck = false);

        public DialogResult ShowProgressMessage(string strAlert,
                                                bool bStep,
                                                bool bSubStep,
                                                bool bOK,
                                                bool bCancel,
                                                long ProgessMessageSubStep = 0,
                                                long ProgessMessageMainStep = 0,
                                                bool bProcessKeyEventCheck = false)
        {
            // With the main window hidden nothing is shown and the caller proceeds as if OK had
            // been chosen.
            if (m_main.Visible == false) return DialogResult.OK;
            if (!m_main.InvokeRequired)  return ShowProgressMessageFunc(strAlert, bStep, bSubStep, bOK, bCancel, ProgessMessageSubStep, ProgessMessageMainStep, bProcessKeyEventCheck);
            // Example: a worker calls ShowProgressMessage("Copying", true, true, false, false, 10,
            // 3); the eight boxed values reach the dialog as SubStep 10 and MainStep 3 with both
            // indices 0, and the worker waits until the dialog closes, then gets its result.
            return (DialogResult)m_main.Invoke(new DelegateShowProgressMessage2(ShowProgressMessageFunc), new object[] { strAlert, bStep, bSubStep, bOK, bCancel, ProgessMessageSubStep, ProgessMessageMainStep, bProcessKeyEventCheck });
        }

        private DialogResult ShowProgressMessageFunc(string strAlert,
                                                     bool bStep,
                                                     bool bSubStep,
                                                     bool bOK,
                                                     bool bCancel,
                                                     long ProgessMessageSubStep = 0,
                                                     long ProgessMessageMainStep = 0,
                                                     bool bProcessKeyEventCheck = false)
        {
            var iRet = DialogResult.Cancel;
            try
            {
                // Any progress dialog still open is closed first, so only one progress dialog
                // exists at a time. This runs on the window's thread, so the hide is called
                // directly: an Invoke here would also run a worker's hide queued for the new dialog.
                HideProgressMessageFunc();
                // Non-null here only when the hide above threw before clearing the field.
                if (m_ProgressMessage != null)
                    m_ProgressMessage.Dispose();
                // The field still refers to the dialog after the using block disposes it, until
                // the next show or hide replaces it.
                using (m_ProgressMessage = new FormProgressMessage(strAlert, bStep, bSubStep, bOK, bCancel, bProcessKeyEventCheck))
                {
                    m_ProgressMessage.m_ProgessMessageSubStep = ProgessMessageSubStep;
                    m_ProgressMessage.m_ProgessMessageSubIndex = 0;
                    m_ProgressMessage.m_ProgessMessageMainStep = ProgessMessageMainStep;
                    m_ProgressMessage.m_ProgessMessageMainIndex = 0;
                    m_ProgressMessage.Owner = m_main;
                    m_ProgressMessage.m_main = m_main;
                    m_ProgressMessage.StartPosition = FormStartPosition.CenterParent;
                    m_ProgressHandle2 = m_ProgressMessage.Handle;
                    // Blocks here, pumping messages, until the dialog closes; a hide invoked from
                    // another thread runs during this wait and its OK becomes the result.
                    iRet = m_ProgressMessage.ShowDialog(m_main);
                    m_ProgressHandle2 = IntPtr.Zero;
                }
            }
            catch
            {
                // Any failure in building or showing the dialog is reported as Cancel.
                return DialogResult.Cancel;
            }
            return iRet;
        }

        private delegate void DelegateChangeProgressMessage(string Messge);

        public void ChangeProgressMessage(string message)
        {
            // Always goes through Invoke, without checking that the window is visible, so the
            // caller waits until the window's thread has handled the text.
            m_main.Invoke(new DelegateChangeProgressMessage(ChangeProgressMessageFunc), new object[] { message });
        }

        private void ChangeProgressMessageFunc(string message)
        {
            try
            {
                // The text is dropped when no dialog exists or its m_bShow flag is not set; errors
                // are swallowed.
                if (m_ProgressMessage != null)
                    if (m_ProgressMessage.m_bShow)
                        m_ProgressMessage.m_Message = message;
            }
            catch
            {

            }
        }

        private delegate void DelegateShowHideProgressMessage2();

        public void HideProgressMessage()
        {
            // Always marshalled, so the caller waits until the dialog has been closed.
            m_main.Invoke(new DelegateShowHideProgressMessage2(HideProgressMessageFunc));
        }

        private void HideProgressMessageFunc()
        {
            try
            {
                if (m_ProgressMessage != null)
                    if (m_ProgressMessage.m_bShow)
                    {
                        // Setting DialogResult before Close makes the waiting ShowDialog return
                        // OK.
                        m_ProgressMessage.DialogResult = DialogResult.OK;
                        m_ProgressMessage.Close();
                        m_ProgressMessage.Dispose();
                    }
                // Cleared even when the dialog was not closed, so a later show has nothing to
                // dispose.
                m_ProgressMessage = null;
                m_ProgressHandle2 = IntPtr.Zero;
            }
            catch
            {

            }
        }

        private delegate DialogResult DelegateShowAlertMessage(string strAlert,
                                                     bool bStep,
                                                     bool bOK,
                                                     bool bCancel);

        public DialogResult ShowAlertMessage(string strAlert,
                                             bool bStep,
                                             bool bOK,
                                             bool bCancel)
        {
            DialogResult iRet = DialogResult.Cancel;
            // Unlike the progress methods, a hidden window gives Cancel here, not OK.
            if (m_main.Visible)
                if (m_main.InvokeRequired)
                    iRet = (DialogResult)m_main.Invoke(new DelegateShowAlertMessage(ShowAlertMessageFunc), new object[] { strAlert, bStep, bOK, bCancel });
                else iRet = ShowAlertMessageFunc(strAlert, bStep, bOK, bCancel);
            return iRet;
        }

        private DialogResult ShowAlertMessageFunc(string strAlert,
                                                  bool bStep,
                                                  bool bOK,
                                                  bool bCancel)
        {
            var iRet = DialogResult.Cancel;
            // No try here, so exceptions from creating or showing the alert reach the caller,
            // through Invoke when marshalled.
            if (m_AlertMessage != null)
                m_AlertMessage.Dispose();
            using (m_AlertMessage = new FormAlertMessage(strAlert, bStep, bOK, bCancel))
            {
                m_AlertMessage.Owner = m_main;
                iRet = m_AlertMessage.ShowDialog(m_main);
            }
            return iRet;
        }

        public void HideAlertMessage()
        {
            // Reuses the parameterless void delegate declared for the progress-message hide; any
            // method of that shape fits.
            m_main.Invoke(new DelegateShowHideProgressMessage2(HideAlertMessageFunc));
        }

        private void HideAlertMessageFunc()
        {
            try
            {
                if (m_AlertMessage != null)
                    if (m_AlertMessage.m_bShow)
                    {
                        m_AlertMessage.DialogResult = DialogResult.OK;
                        m_AlertMessage.Close();
                        m_AlertMessage.Dispose();
                    }
                m_AlertMessage = null;
            }
            catch
            {

            }
        }

        private delegate DialogResult DelegateShowProgressMessage();

        public DialogResult ShowDialogProgress()
        {
            // Same threading pattern as ShowProgressMessage: OK when hidden, direct call on the
            // window's thread, otherwise a blocking Invoke.
            if (m_main.Visible == false) return DialogResult.OK;
            if (!m_main.InvokeRequired) return ShowDialogProgressFunc();
            return (DialogResult)m_main.Invoke(new DelegateShowProgressMessage(ShowDialogProgressFunc), null);
        }

        private DialogResult ShowDialogProgressFunc()
        {
            var iRet = DialogResult.Cancel;
            // Closes any earlier progress form through its handle, so only the new one is tracked.
            HideProgress();
            using (FormProgress aForm = new FormProgress())
            {
                aForm.Owner = m_main;
                // Reading Handle creates the window, so HideProgress can find this form before
                // ShowDialog starts blocking.
                m_ProgressHandle = aForm.Handle;
                iRet = aForm.ShowDialog(m_main);
            }
            m_ProgressHandle = IntPtr.Zero;
            return iRet;
        }

        private delegate void DelegateHideProgressMessage();

        public void HideProgress()
        {
            // With the window hidden the stored handle is left as it is.
            if (m_main.Visible == false) return;
            if (!m_main.InvokeRequired) HideProgressFunc();
            else m_main.Invoke(new DelegateHideProgressMessage(HideProgressFunc), null);
        }

        private void HideProgressFunc()
        {
            if (m_ProgressHandle != IntPtr.Zero)
            {
                // Control.FromHandle returns null when no control owns the handle.
                FormProgress aForm = (FormProgress)FormProgress.FromHandle(m_ProgressHandle);
                if (aForm != null)
                {
                    // The form is only flagged here, not closed; how it reacts to m_bClose and
                    // m_bCheckProgress is up to FormProgress.
                    aForm.m_bCheckProgress = false;
                    aForm.m_bClose = true;
                }
                // Cleared whether or not a form was found, so a second hide does nothing.
                m_ProgressHandle = IntPtr.Zero;
            }
        }
    }
}

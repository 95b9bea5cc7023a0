/*
 * Shows and hides modal progress and alert dialogs on the main form's UI thread. Each public
 * method does nothing unless the main form exists and is visible. Most call the worker directly on
 * the UI thread and use Invoke from other threads. Show methods block the caller until the dialog
 * closes. Hide methods, called from elsewhere, end that wait by setting the dialog's result and
 * closing it. FormProgress is handled differently: it is found again through its stored handle and
 * told to close by setting its flags. The dialog fields and handles are the shared state between
 * these pairs.
 */
using System;
using System.Windows.Forms;

namespace JuLIStage
{
    public class C_MESSAGECLASS
    {
        public FormAlertMessage m_AlertMessage = null;
        public FormProgressMessage m_ProgressMessage = null;

        Form m_main;


        public IntPtr m_ProgressHandle2 = IntPtr.Zero;
        public IntPtr m_ProgressHandle = IntPtr.Zero;

        public C_MESSAGECLASS(Form main)
        {
            m_main = main;
        }
        /// <summary>
        /// Blocks until the dialog closes. It returns OK without showing anything when the main
        /// form is missing or hidden.
        /// </summary>
        public DialogResult ShowProgressMessage(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, long ProgessMessageSubStep = 0, long ProgessMessageMainStep = 0, bool bProcessKeyEventCheck = false)
        {
            if (m_main != null && m_main.Visible)
            {
                if (m_main.InvokeRequired)
                {
                    // Invoke runs the worker on the UI thread and waits for it, so the boxed
                    // return value can be cast back to DialogResult.
                    return (DialogResult)m_main.Invoke(new DelegateShowProgressMessage2(ShowProgressMessageFunc), strAlert, bStep, bSubStep, bOK, bCancel, ProgessMessageSubStep, ProgessMessageMainStep, bProcessKeyEventCheck);
                }
                else return ShowProgressMessageFunc(strAlert, bStep, bSubStep, bOK, bCancel, ProgessMessageSubStep, ProgessMessageMainStep, bProcessKeyEventCheck);
            }
            return DialogResult.OK;
        }
        private DialogResult ShowProgressMessageFunc(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, long ProgessMessageSubStep = 0, long ProgessMessageMainStep = 0, bool bProcessKeyEventCheck = false)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                // Closes any progress message still open before a new one replaces it in the
                // shared field.
                HideProgressMessage(DialogResult.OK);
                if (m_ProgressMessage != null)
                    m_ProgressMessage.Dispose();
                m_ProgressMessage = new FormProgressMessage(strAlert, bStep, bSubStep, bOK, bCancel, bProcessKeyEventCheck);
                // The using block disposes the dialog when ShowDialog returns. m_ProgressMessage
                // still refers to that form until HideProgressMessage sets it to null.
                using (m_ProgressMessage)
                {
                    m_ProgressMessage.m_ProgessMessageSubStep = ProgessMessageSubStep;
                    m_ProgressMessage.m_ProgessMessageSubIndex = 0;
                    m_ProgressMessage.m_ProgessMessageMainStep = ProgessMessageMainStep;
                    m_ProgressMessage.m_ProgessMessageMainIndex = 0;
                    m_ProgressMessage.m_main = m_main;
                    // Reading Handle creates the window handle before ShowDialog. The stored copy
                    // is set back to zero once the dialog returns.
                    m_ProgressHandle2 = m_ProgressMessage.Handle;
                    result = m_ProgressMessage.ShowDialog();
                    m_ProgressHandle2 = IntPtr.Zero;
                }
            }
            catch
            {
                // Any exception while building or showing the dialog is reported as Cancel.
                return DialogResult.Cancel;
            }
            return result;
        }
        /// <summary>
        /// Returns false when no progress dialog has been created; otherwise returns the dialog's
        /// own cancel flag.
        /// </summary>
        public bool ProgessMessageCancel()
        {
            if (m_ProgressMessage == null)
                return false;
            return m_ProgressMessage.m_bCancel;
        }
        public void ChangeProgressMessage(string message)
        {
            if (m_main != null && m_main.Visible)
            {
                // Unlike the other entry points, this always goes through Invoke and waits for the
                // update to finish.
                m_main.Invoke(new DelegateChangeProgressMessage(ChangeProgressMessageFunc), message);
            }
        }
        private void ChangeProgressMessageFunc(string message)
        {
            try
            {
                // Updates only a dialog that reports itself as shown. Errors from a dialog that is
                // closing are ignored.
                if (m_ProgressMessage != null && m_ProgressMessage.m_bShow)
                {
                    m_ProgressMessage.m_Message = message;
                    m_ProgressMessage.RefreshMessage();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// The result given here is what the waiting ShowProgressMessage call returns.
        /// </summary>
        public void HideProgressMessage(DialogResult result = DialogResult.OK)
        {
            if (m_main != null && m_main.Visible)
            {
                if (m_main.InvokeRequired)
                {
                    m_main.Invoke(new DelegateShowHideProgressMessage2(HideProgressMessageFunc), result);
                }
                else HideProgressMessageFunc(result);
            }
        }

        private void HideProgressMessageFunc(DialogResult result)
        {
            try
            {
                if (m_ProgressMessage != null && m_ProgressMessage.m_bShow)
                {
                    // Setting DialogResult before Close makes the blocked ShowDialog return this
                    // value.
                    m_ProgressMessage.DialogResult = result;
                    m_ProgressMessage.Close();
                    m_ProgressMessage.Dispose();
                }
                // Cleared even when no dialog was shown, so ProgessMessageCancel returns false
                // afterwards.
                m_ProgressMessage = null;
                m_ProgressHandle2 = IntPtr.Zero;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns Cancel without showing anything when the main form is missing or hidden, while
        /// the progress variant returns OK in that case.
        /// </summary>
        public DialogResult ShowAlertMessage(string strAlert, bool bStep, bool bOK, bool bCancel, string strOK = "OK", string strCancel = "Cancel")
        {
            DialogResult result = DialogResult.Cancel;
            if (m_main != null && m_main.Visible)
            {
                if (m_main.InvokeRequired)
                {
                    result = (DialogResult)m_main.Invoke(new DelegateShowAlertMessage(ShowAlertMessageFunc), strAlert, bStep, bOK, bCancel, strOK, strCancel);
                }
                else result = ShowAlertMessageFunc(strAlert, bStep, bOK, bCancel, strOK, strCancel); 
            }
            return result;

        }

        private DialogResult ShowAlertMessageFunc(string strAlert, bool bStep, bool bOK, bool bCancel, string strOK = "OK", string strCancel = "Cancel")
        {
            DialogResult result = DialogResult.Cancel;
            // Disposes the previous alert before the field is replaced.
            if (m_AlertMessage != null) m_AlertMessage.Dispose();
            m_AlertMessage = new FormAlertMessage(m_main, strAlert, bStep, bOK, bCancel, strOK, strCancel);
            using (m_AlertMessage)
            {
                result = m_AlertMessage.ShowDialog();
            }
            return result;
        }
        public void HideAlertMessage(DialogResult result = DialogResult.OK)
        {
            if (m_main != null && m_main.Visible)
            {
                // Always goes through Invoke, like ChangeProgressMessage, and waits for it.
                m_main.Invoke(new DelegateShowHideProgressMessage2(HideAlertMessageFunc), result);
            }
        }

        private void HideAlertMessageFunc(DialogResult result)
        {
            try
            {
                if (m_AlertMessage != null && m_AlertMessage.m_bShow)
                {
                    m_AlertMessage.DialogResult = result;
                    m_AlertMessage.Close();
                    m_AlertMessage.Dispose();

                }
                m_AlertMessage = null;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows the small FormProgress dialog modally and blocks until it returns. It returns OK
        /// without showing anything when the main form is missing or hidden.
        /// </summary>
        public DialogResult ShowDialogProgress()
        {
            if (m_main != null && m_main.Visible)
            {
                if (m_main.InvokeRequired)
                {
                    return (DialogResult)m_main.Invoke(new DelegateShowProgressMessage(ShowDialogProgressFunc));
                }
                else return ShowDialogProgressFunc();
            }
            return DialogResult.OK;
        }
        private DialogResult ShowDialogProgressFunc()
        {
            DialogResult result = DialogResult.Cancel;
            // Signals any earlier FormProgress to close before a new one takes over
            // m_ProgressHandle.
            HideProgress();
            using (FormProgress m_ProgressDialog = new FormProgress(m_main))
            {
                m_ProgressHandle = m_ProgressDialog.Handle;
                m_ProgressDialog.Size = new System.Drawing.Size(0, 0);
                // A Manual start position is needed for the Location set on the next line to take
                // effect.
                m_ProgressDialog.StartPosition = FormStartPosition.Manual;
                m_ProgressDialog.Location = ClassFunctions.GetCursorPosition();
                result = m_ProgressDialog.ShowDialog();
            }

            m_ProgressHandle = IntPtr.Zero;

            return result;
        }
        public void HideProgress()
        {
            try
            {
                if (m_main != null && m_main.Visible)
                {
                    if (m_main.InvokeRequired)
                    {
                        m_main.Invoke(new DelegateHideProgressMessage(HideProgressFunc));
                    }
                    else HideProgressFunc();
                }
            }
            catch { }
        }
        private void HideProgressFunc()
        {
            // Does not call Close. It finds the dialog by handle and sets its m_bCheckProgress and
            // m_bClose flags, and acting on them is up to FormProgress.
            if (m_ProgressHandle != IntPtr.Zero)
            {
                // FromHandle returns null when no control owns the handle; the next check covers
                // that case.
                FormProgress ProgressDialog = (FormProgress)Control.FromHandle(m_ProgressHandle);

                if (ProgressDialog != null)
                {
                    ProgressDialog.m_bCheckProgress = false;
                    ProgressDialog.m_bClose = true;
                }
                m_ProgressHandle = IntPtr.Zero;
            }
        }
        private delegate DialogResult DelegateShowProgressMessage();
        private delegate DialogResult DelegateShowProgressMessage2(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, long ProgessMessageSubStep = 0, long ProgessMessageMainStep = 0, bool bProcessKeyEventCheck = false);

        private delegate void DelegateChangeProgressMessage(string Messge);

        private delegate DialogResult DelegateShowAlertMessage(string strAlert, bool bStep, bool bOK, bool bCancel, string strOK = "OK", string strCancel = "Cancel");

        private delegate void DelegateHideProgressMessage();
        private delegate void DelegateShowHideProgressMessage2(DialogResult result);
    }
}

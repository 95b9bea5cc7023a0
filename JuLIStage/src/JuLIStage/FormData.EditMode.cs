/*
 * Switches the data form between an edit view, which shows the overlay panel, and an information
 * view, which shows the data information panel. In edit mode it also refreshes four brightness and
 * contrast labels from the stored snap image values. The edit button's text comes from the
 * delegate's localized captions. Two mouse-up handlers flip the lock state of the apply-all
 * buttons.
 */
namespace JuLIStage
{
    using System.Resources;
    using System.Windows.Forms;

    public partial class FormData : Form
    {
        /// <summary>
        /// Reads m_bEditMode without changing it, so the flag must be set before this is called.
        /// </summary>
        private void ChangeEditMode()
        {
            if (this.m_bEditMode)
            {
                if (!this.panOveray.Visible)
                {
                    this.panOveray.Visible = true;
                }
                if (this.panDataInfomation.Visible)
                {
                    this.panDataInfomation.Visible = false;
                }
                // Indexes 0 to 3, so each label array and value array needs at least four entries.
                for (int i = 0; i < 4; i++)
                {
                    this.m_LabelBrightness[i].Text = this.m_SnapImageBrightness[i].ToString();
                    this.m_LabelContrast[i].Text = this.m_SnapImageContrast[i].ToString();
                }
                // The button names the view that is not currently shown.
                this.btnDataEdit.Text = this.m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_INFORMATION);
            }
            else
            {
                if (this.panOveray.Visible)
                {
                    this.panOveray.Visible = false;
                }
                if (!this.panDataInfomation.Visible)
                {
                    this.panDataInfomation.Visible = true;
                }
                this.btnDataEdit.Text = this.m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_EDIT);
            }
        }

        private void lblApplyAll_MouseUp_1(object sender, MouseEventArgs e)
        {
            // Passes the inverse of the current m_bLock, so each mouse-up toggles the lock.
            this.btnApplyAllWell.SetImageLock(!this.btnApplyAllWell.m_bLock);
        }

        private void lblApplyAllCycle_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnApplyAllCycle.SetImageLock(!this.btnApplyAllCycle.m_bLock);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container can be null, so it is disposed only when it exists and only
            // on an explicit dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

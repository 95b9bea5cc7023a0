using System.Drawing;
using System.Windows.Forms;

using Information;

namespace STATLibrary.Common
{
    /// <summary>
    /// Lets the user pick one analysis of the list FormMain builds: one button per analysis, and
    /// for an analysis with a sub list (Movie_Maker) a second row with its sub buttons. The names
    /// of the chosen buttons are left in m_SelectednIndex and m_SelectednIndex2 (null when the
    /// dialog is closed without a choice).
    /// </summary>
    public class FormAnalysisSelect : Form
    {
        public string m_SelectednIndex = null;
        public string m_SelectednIndex2 = null;

        private readonly AnalysisInfo m_AnalysisInfo;
        private readonly bool m_bAdminMode;
        private readonly FlowLayoutPanel panMain = new FlowLayoutPanel();
        private readonly FlowLayoutPanel panSub = new FlowLayoutPanel();

        public FormAnalysisSelect(AnalysisInfo analysisInfo, bool bAdminMode)
        {
            m_AnalysisInfo = analysisInfo;
            m_bAdminMode = bAdminMode;

            Text = "Select Analysis";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(680, 200);
            panMain.Dock = DockStyle.Top;
            panMain.Height = 100;
            panSub.Dock = DockStyle.Fill;
            Controls.Add(panSub);
            Controls.Add(panMain);

            foreach (Analysis analysis in m_AnalysisInfo.AnalysisList)
                panMain.Controls.Add(CreateButton(analysis.MainBtn, analysis, false));
        }

        private STATLibrary.Control.ControlButton CreateButton(AnalysisButton button, Analysis analysis, bool bSub)
        {
            STATLibrary.Control.ControlButton btn = new STATLibrary.Control.ControlButton();
            btn.Name = button.Name;
            btn.Text = button.Name.Replace('_', ' ');
            btn.Size = new Size(128, 88);
            btn.Tag = analysis;
            btn.SubTag = bSub;
            btn.MouseUp += new MouseEventHandler(AnalysisButton_MouseUp);
            return btn;
        }

        private void AnalysisButton_MouseUp(object sender, MouseEventArgs e)
        {
            STATLibrary.Control.ControlButton btn = (STATLibrary.Control.ControlButton)sender;
            Analysis analysis = (Analysis)btn.Tag;
            if ((bool)btn.SubTag)
            {
                m_SelectednIndex = analysis.MainBtn.Name;
                m_SelectednIndex2 = btn.Name;
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (analysis.bSubList && analysis.SubList != null)
            {
                // The sub buttons of the chosen analysis replace those of another one.
                panSub.Controls.Clear();
                foreach (AnalysisButton sub in analysis.SubList)
                    panSub.Controls.Add(CreateButton(sub, analysis, true));
            }
            else
            {
                m_SelectednIndex = btn.Name;
                m_SelectednIndex2 = null;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}

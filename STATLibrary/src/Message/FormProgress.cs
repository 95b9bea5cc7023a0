using System;
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Message
{
    /// <summary>
    /// The small busy indicator MessageInfo shows modally. Another thread ends it by clearing
    /// m_bCheckProgress and setting m_bClose (MessageInfo.HideProgress); the form checks the
    /// flags every 100 ms and closes itself.
    /// </summary>
    public class FormProgress : Form
    {
        public bool m_bShow = false;
        public bool m_bCheckProgress = false;
        public bool m_bClose = false;
        private readonly Timer m_CheckTimer = new Timer { Interval = 100 };

        public FormProgress()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(85, 81);
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = Properties.Resources.loading1, SizeMode = PictureBoxSizeMode.CenterImage });
            m_CheckTimer.Tick += (s, e) => { if (m_bClose) Close(); };
            Load += (s, e) => { m_bShow = true; m_bCheckProgress = true; m_CheckTimer.Start(); };
            FormClosed += (s, e) => { m_bShow = false; m_CheckTimer.Stop(); };
        }
    }
}

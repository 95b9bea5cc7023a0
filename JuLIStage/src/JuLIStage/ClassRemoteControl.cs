using System;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// A remote-control session the admin server opens over ClassConnectSocket: while it runs,
    /// m_bRemote is set and RefreshScreen takes a new picture of the main window for the server.
    /// </summary>
    public class ClassRemoteControl
    {
        private readonly Form m_Main;
        public bool m_bRemote = false;
        public string m_RemoteHost = null;
        public Image m_Screen = null;

        public ClassRemoteControl(Form main)
        {
            m_Main = main;
        }

        public void InitializeRemoteControl(string host)
        {
            m_RemoteHost = host;
            m_bRemote = true;
            RefreshScreen();
        }

        public void RefreshScreen()
        {
            if (!m_bRemote || m_Main == null || !m_Main.IsHandleCreated) return;
            Image screen = (Image)m_Main.Invoke(new Func<Image>(() => ClassFunctions.CaptureWindow(m_Main.Handle)));
            Image old = m_Screen;
            m_Screen = screen;
            old?.Dispose();
        }

        public void CloseRemotehost()
        {
            m_bRemote = false;
            m_RemoteHost = null;
            m_Screen?.Dispose();
            m_Screen = null;
        }
    }
}

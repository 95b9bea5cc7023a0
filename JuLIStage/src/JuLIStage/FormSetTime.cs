/*
 * Shows a borderless dialog for picking either an end date and time or an hours-and-minutes
 * interval, as chosen by the constructor's mode. Both editors are seeded from the same hour and
 * minute, but only the mode's editor is visible. OK reads only that editor into a new m_SetTime,
 * which callers read once the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// Picks a time for the time-lapse setup: the end date and time of the run (ENDTIME) or an
    /// interval in hours and minutes (INTERVAL). OK leaves the choice in m_SetTime.
    /// </summary>
    public class FormSetTime : Form
    {
        public enum TIMESETMODE { ENDTIME, INTERVAL }

        public class SETTIME
        {
            public int Year, Month, Day, Hour, Min;
        }

        public SETTIME m_SetTime = new SETTIME();
        private TIMESETMODE m_Mode;
        private Global.DELEGATE m_Delegate;

        /// <summary>
        /// hour and min seed the choice: the interval itself, or for the end time that span
        /// from now.
        /// </summary>
        public FormSetTime(Form owner, TIMESETMODE mode, int hour, int min, Global.DELEGATE _delegate)
        {
            InitializeComponent();
            Owner = owner;
            m_Mode = mode;
            m_Delegate = _delegate;
            dtpEndTime.Value = DateTime.Now.AddHours(hour).AddMinutes(min);
            // Clamped to the editors' ranges (0 to 9999 hours, 0 to 59 minutes) because an
            // out-of-range Value throws. With hour 30 and min 90, the picker shows now plus 31.5
            // hours but numMin shows 59.
            numHour.Value = Math.Min(numHour.Maximum, Math.Max(0, hour));
            numMin.Value = Math.Min(numMin.Maximum, Math.Max(0, min));
            dtpEndTime.Visible = mode == TIMESETMODE.ENDTIME;
            numHour.Visible = numMin.Visible = lblHour.Visible = lblMin.Visible = mode == TIMESETMODE.INTERVAL;
            // Keeps the designer text when no caption callback is set or it returns null.
            lblHour.Text = m_Delegate.GetCaption?.Invoke(ClassLanguagePack.KEY.CAPTION_HOUR) ?? lblHour.Text;
            lblMin.Text = m_Delegate.GetCaption?.Invoke(ClassLanguagePack.KEY.CAPTION_MIN) ?? lblMin.Text;
        }

        private void btnOK_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_Mode == TIMESETMODE.ENDTIME)
            {
                DateTime end = dtpEndTime.Value;
                m_SetTime = new SETTIME { Year = end.Year, Month = end.Month, Day = end.Day, Hour = end.Hour, Min = end.Minute };
            }
            else
            {
                DateTime now = DateTime.Now;
                // Hour here is the interval length, not a clock hour, so it can exceed 23.
                m_SetTime = new SETTIME { Year = now.Year, Month = now.Month, Day = now.Day, Hour = (int)numHour.Value, Min = (int)numMin.Value };
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private DateTimePicker dtpEndTime;
        private NumericUpDown numHour;
        private NumericUpDown numMin;
        private Label lblHour;
        private Label lblMin;
        private ControlButton btnOK;
        private ControlButton btnCancel;

        private void InitializeComponent()
        {
            this.dtpEndTime = new DateTimePicker();
            this.numHour = new NumericUpDown();
            this.numMin = new NumericUpDown();
            this.lblHour = new Label();
            this.lblMin = new Label();
            this.btnOK = new ControlButton();
            this.btnCancel = new ControlButton();
            this.SuspendLayout();
            this.dtpEndTime.Location = new System.Drawing.Point(40, 40);
            this.dtpEndTime.Size = new System.Drawing.Size(300, 30);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Format = DateTimePickerFormat.Custom;
            this.dtpEndTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.numHour.Location = new System.Drawing.Point(40, 40);
            this.numHour.Size = new System.Drawing.Size(100, 30);
            this.numHour.Name = "numHour";
            this.numHour.Maximum = 9999;
            this.lblHour.Location = new System.Drawing.Point(144, 44);
            this.lblHour.Size = new System.Drawing.Size(50, 24);
            this.lblHour.Name = "lblHour";
            this.lblHour.Text = "h";
            this.numMin.Location = new System.Drawing.Point(200, 40);
            this.numMin.Size = new System.Drawing.Size(100, 30);
            this.numMin.Name = "numMin";
            this.numMin.Maximum = 59;
            this.lblMin.Location = new System.Drawing.Point(304, 44);
            this.lblMin.Size = new System.Drawing.Size(50, 24);
            this.lblMin.Name = "lblMin";
            this.lblMin.Text = "min";
            this.btnOK.Location = new System.Drawing.Point(40, 100);
            this.btnOK.Size = new System.Drawing.Size(140, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.MouseUp += new MouseEventHandler(this.btnOK_MouseUp);
            this.btnCancel.Location = new System.Drawing.Point(200, 100);
            this.btnCancel.Size = new System.Drawing.Size(140, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.MouseUp += new MouseEventHandler(this.btnCancel_MouseUp);
            this.ClientSize = new System.Drawing.Size(380, 170);
            this.Controls.AddRange(new Control[] { this.dtpEndTime, this.numHour, this.lblHour, this.numMin, this.lblMin, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSetTime";
            this.Text = "FormSetTime";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows and sets heater settings for three axes over a serial link, displays live axis, device
 * temperature and humidity readings, and charts them over time while monitoring is on. The
 * constructor hooks four reply handlers onto the serial object's delegate holder. Load sends the
 * first requests. Each handler marshals itself onto the UI thread, updates its labels, and appends
 * chart points only while m_bReadDataThread is true. The Start/Stop button rebuilds the five chart
 * series and starts a background loop that re-sends requests every nInterval seconds until the
 * flag is cleared by Stop or by closing the form, which also unhooks the handlers.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;

namespace JuLIStage
{
    public partial class FormHeatingTest : Form
    {

        /// <summary>
        /// Supplied by the caller; every request goes through it, and replies come back through the
        /// events on its m_Delegate.
        /// </summary>
        private SERIAL m_Serial = null;
        private Thread m_ReadDataThread = null;
        /// <summary>
        /// Shared between the UI thread and the polling thread. It ends the polling loop when
        /// cleared, and gates whether reply handlers add chart points.
        /// </summary>
        private bool m_bReadDataThread = false;
        /// <summary>
        /// Series names used both to create the series in btnHeatingTest_MouseUp and to look them
        /// up in the handlers and check box code, so all uses must stay identical.
        /// </summary>
        private string XAxis  = "XAxis";
        private string YAxis  = "YAxis";
        private string ZAxis  = "ZAxis";
        private string DeviceTemp  = "DeviceTemp";
        private string DeviceHum  = "DeviceHum";
        /// <summary>
        /// Polling period in seconds for ReadDataThread. Load selects combo index 0 ("1"), so in
        /// practice it becomes 1 before monitoring can start.
        /// </summary>
        private int nInterval = 100;


        /// <summary>
        /// The handlers may be raised from a non-UI thread, which is why each one checks
        /// InvokeRequired before touching controls.
        /// </summary>
        public FormHeatingTest(SERIAL _Serial)
        {
            InitializeComponent();

            m_Serial = _Serial;

            m_Serial.m_Delegate.HeatingReadyStatus += new Global.DELEGATE.DelegateHeatingReadyStatus(HeatingReadyStatus);
            m_Serial.m_Delegate.HeatingReadStatus += new Global.DELEGATE.DelegateHeatingReadStatus(HeatingReadStatus);
            m_Serial.m_Delegate.HeatingReadTemp += new Global.DELEGATE.DelegateHeatingReadTemp(HeatingReadTemp);
            m_Serial.m_Delegate.DeviceReadTemp += new Global.DELEGATE.DelegateDeviceReadTemp(DeviceReadTemp);
        }

        /// <summary>
        /// Sends four requests in turn: settings, ready status, axis temperatures, then device
        /// temperature and humidity. Setting SelectedIndex afterwards raises SelectedIndexChanged,
        /// which sets nInterval from the selected text.
        /// </summary>
        private void FormHeatingTest_Load(object sender, EventArgs e)
        {
            m_Serial.HeatingReadSettingRequest();

            //read heater status
            m_Serial.HeatingReadyStatusRequest();

            //read temperature
            m_Serial.HeatingReadTempRequest();


            //read device temperature
            m_Serial.TempHumStatusRequest();

            comboBoxUpdateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Clearing the flag lets the polling loop exit after its current pass. Removing a new
        /// delegate instance removes the earlier subscription, because delegate equality compares
        /// target and method.
        /// </summary>
        private void FormHeatingTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bReadDataThread = false;

            m_Serial.m_Delegate.HeatingReadyStatus -= new Global.DELEGATE.DelegateHeatingReadyStatus(HeatingReadyStatus);
            m_Serial.m_Delegate.HeatingReadStatus -= new Global.DELEGATE.DelegateHeatingReadStatus(HeatingReadStatus);
            m_Serial.m_Delegate.HeatingReadTemp -= new Global.DELEGATE.DelegateHeatingReadTemp(HeatingReadTemp);
            m_Serial.m_Delegate.DeviceReadTemp -= new Global.DELEGATE.DelegateDeviceReadTemp(DeviceReadTemp);
        }

        /// <summary>
        /// When called off the UI thread, Invoke re-enters this same method on the UI thread, where
        /// InvokeRequired is false and the else branch runs.
        /// </summary>
        private void HeatingReadyStatus(bool bStatus)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => HeatingReadyStatus(bStatus)));
            }
            else
            {
                lblHeatingReady.Text = bStatus ? "OK" : "FAIL";
            }
        }

        /// <summary>
        /// Reply to the settings read. Temperatures arrive in tenths of a degree, for example
        /// x_temp 253 becomes 25.3 and shows "25.3", while 45 shows "04.5". Percentages are shown
        /// as raw integers. These are the editable boxes that btnSetHControl_MouseUp reads back.
        /// </summary>
        private void HeatingReadStatus(Int16 x_temp, Int16 x_percent, Int16 y_temp, Int16 y_percent, Int16 z_temp, Int16 z_percent)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => HeatingReadStatus( x_temp,  x_percent,  y_temp,  y_percent,  z_temp,  z_percent)));
            }
            else
            {
                txtXAxisTemp.Text       = (x_temp / 10.0).ToString("00.0");
                txtXAxisPercent.Text    = x_percent.ToString();

                txtYAxisTemp.Text       = (y_temp / 10.0).ToString("00.0");
                txtYAxisPercent.Text    = y_percent.ToString();

                txtZAxisTemp.Text       = (z_temp / 10.0).ToString("00.0");
                txtZAxisPercent.Text    = z_percent.ToString();
            }
        }

        /// <summary>
        /// Axis temperatures use the same tenths scaling as the settings reply but go to labels.
        /// Points are added only while monitoring; the series lookups by name depend on
        /// btnHeatingTest_MouseUp having created them before it set the flag.
        /// </summary>
        private void HeatingReadTemp(Int16 x_temp, Int16 y_temp, Int16 z_temp)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => HeatingReadTemp(x_temp, y_temp, z_temp)));
            }
            else
            {
                lblXAxisTemp.Text = (x_temp / 10.0).ToString("00.0");
                lblYAxisTemp.Text = (y_temp / 10.0).ToString("00.0");
                lblZAxisTemp.Text = (z_temp / 10.0).ToString("00.0");


                //graph
                if (m_bReadDataThread == true)
                {
                    DateTime newTime = DateTime.Now;

                    AddNewPoint1(newTime, Chart.Series[XAxis], x_temp / 10.0);
                    AddNewPoint1(newTime, Chart.Series[YAxis], y_temp / 10.0);
                    AddNewPoint1(newTime, Chart.Series[ZAxis], z_temp / 10.0);

                    // Pushes the X maximum to two minutes past the newest sample so the line keeps
                    // room ahead of it. NaN Y limits let the chart rescale the Y axis to the data.
                    Chart.ChartAreas[0].AxisX.Maximum = newTime.AddMinutes(2).ToOADate();
                    Chart.ChartAreas[0].AxisY.Minimum = Double.NaN;
                    Chart.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    
                    Chart.Invalidate();
                }
            }
        }

        /// <summary>
        /// Device temperature arrives in hundredths, for example 2345 becomes 23.45 and shows
        /// "23.45". Humidity is used as is and plotted on the secondary Y axis that the DeviceHum
        /// series is bound to.
        /// </summary>
        private void DeviceReadTemp(Int16 temp, Int16 hum)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => DeviceReadTemp(temp, hum)));
            }
            else
            {
                lblDeviceTemp.Text  = (temp / 100.0).ToString("00.00");
                lblDeviceHum.Text   = hum.ToString();

                //graph
                if (m_bReadDataThread == true)
                {
                    DateTime newTime = DateTime.Now;

                    AddNewPoint1(newTime, Chart.Series[DeviceTemp], temp / 100.0);
                    AddNewPoint1(newTime, Chart.Series[DeviceHum], hum);

                    Chart.ChartAreas[0].AxisX.Maximum = newTime.AddMinutes(2).ToOADate();
                    Chart.ChartAreas[0].AxisY.Minimum = Double.NaN;
                    Chart.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    
                    Chart.Invalidate();
                }
            }
        }

        /// <summary>
        /// X is stored as an OLE Automation date, matching the DateTime XValueType given to each
        /// series, so the axis labels render as times.
        /// </summary>
        public void AddNewPoint1(DateTime timeStamp, System.Windows.Forms.DataVisualization.Charting.Series ptSeries, double value)
        {
            ptSeries.Points.AddXY(timeStamp.ToOADate(), value);
            double removeBefore = timeStamp.AddSeconds(-90).ToOADate();
        }

        /// <summary>
        /// Toggles monitoring. Stop only clears the flag, so the series and their points stay
        /// visible. Start sets a two-minute window from now, clears all series (including earlier
        /// points), rebuilds five of them, and only then sets the flag, so handlers never look up a
        /// series that is missing.
        /// </summary>
        private void btnHeatingTest_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bReadDataThread == true)
            {
                btnHeatingTest.Text         = "Start Monitoring";
                m_bReadDataThread           = false;
            }
            else
            {
                btnHeatingTest.Text         = "Stop Monitoring";
                DateTime newTime            = DateTime.Now;
                DateTime chartStartTime     = newTime.AddSeconds(120);
                
                Chart.ChartAreas[0].AxisX.Minimum = newTime.ToOADate();
                Chart.ChartAreas[0].AxisX.Maximum = chartStartTime.ToOADate();
                Chart.ChartAreas[0].AxisX.LabelStyle.Format = "dd HH:mm:ss";
                Chart.ChartAreas[0].AxisX.ScrollBar.Enabled = true;
                Chart.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
                Chart.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
                Chart.ChartAreas[0].AxisY.Title = "Temperature";
                Chart.ChartAreas[0].AxisY.LabelStyle.Format = "##.00";
                Chart.ChartAreas[0].AxisY2.Title = "Humidity";
                Chart.ChartAreas[0].AxisY2.Enabled = AxisEnabled.True;
                Chart.ChartAreas[0].AxisY2.LabelStyle.Enabled = true;
                Chart.ChartAreas[0].AxisY2.LineColor = Color.Transparent;
                Chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                Chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = Color.DarkGray;

                Chart.Series.Clear();
                //current Temp chart
                Chart.Series.Add(XAxis);
                Chart.Series[XAxis].ChartType                               = SeriesChartType.Line;
                Chart.Series[XAxis].BorderWidth                             = 1;
                Chart.Series[XAxis].Color                                   = Color.Blue;
                Chart.Series[XAxis].XValueType                              = ChartValueType.DateTime;
                Chart.Series[XAxis].ToolTip                                 = "X Axis - #VALX: #VALY ℃";
                // Setting Checked raises chkSerise_CheckedChanged. The series now exists, so it
                // gets enabled. The check box text takes the series colour as a legend.
                chkXAxis.ForeColor = Chart.Series[XAxis].Color;
                chkXAxis.Checked = true;

                Chart.Series.Add(YAxis);
                Chart.Series[YAxis].ChartType                               = SeriesChartType.Line;
                Chart.Series[YAxis].BorderWidth                             = 1;
                Chart.Series[YAxis].Color                                   = Color.Red;
                Chart.Series[YAxis].XValueType                              = ChartValueType.DateTime;
                Chart.Series[YAxis].ToolTip                                 = "Y Axis - #VALX: #VALY ℃";
                chkYAxis.ForeColor = Chart.Series[YAxis].Color;
                chkYAxis.Checked = true;
                
                Chart.Series.Add(ZAxis);
                Chart.Series[ZAxis].ChartType                               = SeriesChartType.Line;
                Chart.Series[ZAxis].BorderWidth                             = 1;
                Chart.Series[ZAxis].Color                                   = Color.Green;
                Chart.Series[ZAxis].XValueType                              = ChartValueType.DateTime;
                Chart.Series[ZAxis].ToolTip                                 = "Z Axis - #VALX: #VALY ℃";
                chkZAxis.ForeColor = Chart.Series[ZAxis].Color;
                chkZAxis.Checked = true;

                Chart.Series.Add(DeviceTemp);
                Chart.Series[DeviceTemp].ChartType                          = SeriesChartType.Line;
                Chart.Series[DeviceTemp].BorderWidth                        = 1;
                Chart.Series[DeviceTemp].Color                              = Color.Olive;
                Chart.Series[DeviceTemp].XValueType                         = ChartValueType.DateTime;
                Chart.Series[DeviceTemp].ToolTip                            = "Device Temp - #VALX: #VALY ℃";
                chkDeviceTemp.ForeColor = Chart.Series[DeviceTemp].Color;
                chkDeviceTemp.Checked = true;

                Chart.Series.Add(DeviceHum);
                Chart.Series[DeviceHum].ChartType                           = SeriesChartType.Line;
                Chart.Series[DeviceHum].BorderWidth                         = 1;
                Chart.Series[DeviceHum].Color                               = Color.Purple;
                Chart.Series[DeviceHum].XValueType                          = ChartValueType.DateTime;
                Chart.Series[DeviceHum].ToolTip                             = "Device Hum - #VALX: #VALY %";
                // Puts humidity on the secondary Y axis configured above, keeping percent values
                // off the temperature scale.
                Chart.Series[DeviceHum].YAxisType                           = AxisType.Secondary;
                chkDeviceHum.ForeColor = Chart.Series[DeviceHum].Color;
                chkDeviceHum.Checked = true;

                // A new thread is made for each Start. IsBackground keeps it from holding the
                // process open. The flag must be true before Start, or the loop would exit at
                // once.
                m_ReadDataThread = null;
                m_ReadDataThread = new Thread(ReadDataThread);
                m_ReadDataThread.IsBackground = true;
                m_bReadDataThread = true;
                m_ReadDataThread.Start();

                // These requests go out from the UI thread. The new thread also sends one round of
                // its own when it begins.
                RequestAxisTemperature();
                RequestDeviceTemperature();
            }
        }

        /// <summary>
        /// Polling loop with two independent timers, both compared to nInterval. With nInterval 30,
        /// once 30 seconds have passed since the last axis request it sends another and resets that
        /// timer; the device timer works the same way. Sleep(1) keeps the loop from spinning at
        /// full CPU.
        /// </summary>
        void ReadDataThread()
        {
            DateTime startTimeAxis      = DateTime.Now;
            DateTime startTimeDevice    = DateTime.Now;
            
            RequestAxisTemperature();
            RequestDeviceTemperature();
            
            while (m_bReadDataThread)
            {
                Thread.Sleep(1);
                if (Math.Abs(startTimeAxis.Subtract(DateTime.Now).TotalSeconds) >= nInterval)
                {
                    RequestAxisTemperature();
                    startTimeAxis = DateTime.Now;
                }

                if (Math.Abs(startTimeDevice.Subtract(DateTime.Now).TotalSeconds) >= nInterval)
                {
                    RequestDeviceTemperature();
                    startTimeDevice = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// The list's empty last item fails TryParse, so choosing it leaves nInterval at its
        /// previous value.
        /// </summary>
        private void comboBoxUpdateInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            int interval;
            if (int.TryParse(comboBoxUpdateInterval.Text, out interval))
            {
                nInterval = interval;
            }
        }

        /// <summary>
        /// One handler shared by the five check boxes, matched by sender. The IndexOf checks matter
        /// because before the first Start only the designer's "Series1" exists, and indexing by a
        /// missing name would throw.
        /// </summary>
        private void chkSerise_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(chkXAxis))
            {
                if (Chart.Series.IndexOf(XAxis) > -1)
                {
                    Chart.Series[XAxis].Enabled = chkXAxis.Checked;
                }
            }
            else if (sender.Equals(chkYAxis))
            {
                if (Chart.Series.IndexOf(YAxis) > -1)
                {
                    Chart.Series[YAxis].Enabled = chkYAxis.Checked;
                }
            }
            else if (sender.Equals(chkZAxis))
            {
                if (Chart.Series.IndexOf(ZAxis) > -1)
                {
                    Chart.Series[ZAxis].Enabled = chkZAxis.Checked;
                }
            }
            else if (sender.Equals(chkDeviceTemp))
            {
                if (Chart.Series.IndexOf(DeviceTemp) > -1)
                {
                    Chart.Series[DeviceTemp].Enabled = chkDeviceTemp.Checked;
                }
            }
            else if (sender.Equals(chkDeviceHum))
            {
                if (Chart.Series.IndexOf(DeviceHum) > -1)
                {
                    Chart.Series[DeviceHum].Enabled = chkDeviceHum.Checked;
                }
            }
        }

        /// <summary>
        /// The ready status is refreshed on every axis poll, so the Ready label updates at the same
        /// rate as the axis temperatures.
        /// </summary>
        private void RequestAxisTemperature()
        {
            m_Serial.HeatingReadTempRequest();

            m_Serial.HeatingReadyStatusRequest();
        }

        private void RequestDeviceTemperature()
        {
            m_Serial.TempHumStatusRequest();
        }

        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Every case only breaks, so the tooltip text is left as the chart produced it from each
        /// series' ToolTip pattern.
        /// </summary>
        private void Chart_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            switch (e.HitTestResult.ChartElementType)
            {
                case ChartElementType.Title:
                    break;
                case ChartElementType.PlottingArea:
                    break;
                case ChartElementType.Axis:
                    break;
                case ChartElementType.TickMarks:
                    break;
                case ChartElementType.Gridlines:
                    break;
                case ChartElementType.StripLines:
                    break;
                case ChartElementType.AxisLabelImage:
                    break;
                case ChartElementType.AxisLabels:
                    break;
                case ChartElementType.AxisTitle:
                    break;
                case ChartElementType.ScrollBarThumbTracker:
                    break;
                case ChartElementType.ScrollBarSmallDecrement:
                    break;
                case ChartElementType.ScrollBarSmallIncrement:
                    break;
                case ChartElementType.ScrollBarLargeDecrement:
                    break;
                case ChartElementType.ScrollBarLargeIncrement:
                    break;
                case ChartElementType.ScrollBarZoomReset:
                    break;
                case ChartElementType.DataPoint:
                    break;
                case ChartElementType.DataPointLabel:
                    break;
                case ChartElementType.LegendArea:
                    break;
                case ChartElementType.LegendTitle:
                    break;
                case ChartElementType.LegendHeader:
                    break;
                case ChartElementType.LegendItem:
                    break;
            }
        }

        /// <summary>
        /// The reply arrives through HeatingReadStatus, which overwrites the six setting boxes.
        /// </summary>
        private void btnReadHControl_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.HeatingReadSettingRequest();
        }

        /// <summary>
        /// Sends only if all six boxes parse; otherwise nothing is sent and no message is shown.
        /// Temperatures go back as truncated tenths, for example 25.37 becomes 253.7 and then 253,
        /// the same scale HeatingReadStatus divides by. Percent text must fit Int16 to parse.
        /// </summary>
        private void btnSetHControl_MouseUp(object sender, MouseEventArgs e)
        {
            float fTemp0, fTemp1, fTemp2;
            Int16 sPercetn0, sPercetn1, sPercetn2;

            if (float.TryParse(txtXAxisTemp.Text, out fTemp0) &&
                Int16.TryParse(txtXAxisPercent.Text, out sPercetn0) &&
                float.TryParse(txtYAxisTemp.Text, out fTemp1) &&
                Int16.TryParse(txtYAxisPercent.Text, out sPercetn1) &&
                float.TryParse(txtZAxisTemp.Text, out fTemp2) &&
                Int16.TryParse(txtZAxisPercent.Text, out sPercetn2))
            {
                m_Serial.HeatingWriteSettingRequest((Int16)(Math.Truncate(fTemp0 * 10)), sPercetn0,
                                                    (Int16)(Math.Truncate(fTemp1 * 10)), sPercetn1,
                                                    (Int16)(Math.Truncate(fTemp2 * 10)), sPercetn2);
            }
        }
    }
}

/*
 * Handles this admin settings form's archive helpers, admin-password gating of the activation
 * buttons, and the heating controller panel. Archives are built and unpacked by running the 7-Zip
 * GUI executable at a fixed path. Heating buttons send requests through m_Serial, and the
 * HeatingRead callbacks show the replies on the UI thread, scaling values sent in tenths of a
 * degree. The return button detaches these callbacks from the serial delegate before closing, so
 * the link stops calling into a closed form. Other handlers parse text boxes into fields of the
 * owning FormMain.
 */
using Information;
using JuLIStage.Properties;
using OpenCvSharp;
using STATLibrary.Activation;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace JuLIStage
{
	public partial class FormAdminSystemSetting : Form
	{
		/// <summary>
		/// Creates the destination folder if it is missing, then runs 7zG with "x" to extract
		/// source into it and blocks until the process exits. If the executable is not at that
		/// path, nothing happens and no error is reported, and exceptions from starting or waiting
		/// are swallowed.
		/// </summary>
		public void ExtractFile(string source, string destination)
		{
			if (!Directory.Exists(destination))
			{
				Directory.CreateDirectory(destination);
			}
			string text = "C:\\Program Files\\7-Zip\\7zG.exe";
			if (File.Exists(text))
			{
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				processStartInfo.FileName = text;
				// Quotes are stripped from both paths before wrapping them in quotes, so a path
				// cannot end its argument early; for example C:\a b.7z and D:\out give x "C:\a
				// b.7z" -o"D:\out".
				processStartInfo.Arguments = "x \"" + source.Replace("\"", "") + "\" -o\"" + destination.Replace("\"", "") + "\"";
				try
				{
					Process.Start(processStartInfo).WaitForExit();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Adds source to a 7z archive at destination with -mx=9, the highest compression level,
		/// and waits for it. Unlike ExtractFile it does not create folders and does not catch
		/// exceptions from Process.Start.
		/// </summary>
		public void CreateZip(string source, string destination)
		{
			string text = "C:\\Program Files\\7-Zip\\7zG.exe";
			if (File.Exists(text))
			{
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				processStartInfo.FileName = text;
				processStartInfo.Arguments = "a -t7z \"" + destination.Replace("\"", "") + "\" \"" + source.Replace("\"", "") + "\" -mx=9";
				processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				Process.Start(processStartInfo).WaitForExit();
			}
		}

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			// Checking the box starts the timer with 500 ms ticks, and unchecking it stops the
			// timer.
			TempTimer.Interval = 500;
			TempTimer.Enabled = checkBox2.Checked;
		}

		public void AlertActivationStatus()
		{
		}

		private void CheckActivationKey()
		{
		}

		private void btnActivationKeyShow_MouseUp(object sender, MouseEventArgs e)
		{
			if (ChaeckAdminPassword() != false)
			{
				CheckActivationKey();
			}
		}

		private void btnActivation_MouseUp(object sender, MouseEventArgs e)
		{
			// Only the scratch-function button does anything here, and any other sender, including
			// the CHR button, falls through.
			if (!sender.Equals(btnCHRActivation) && sender.Equals(btnScratchFunctionActivation))
			{
				if (!ChaeckAdminPassword())
				{
					return;
				}
				// Runs only after the password dialog returns OK, and passes true to switch the
				// function on. The null-conditional call does nothing if no handler is set.
				m_Delegate.DoActivation?.Invoke(ClassActivation.SCRATCHFUNCTION, "", true);
			}
		}

		private void btnClear_MouseUp(object sender, MouseEventArgs e)
		{
			if (!sender.Equals(btnCHRClear) && sender.Equals(btnScratchFunctionClear))
			{
				// Clearing passes false, and unlike activation it asks for no password.
				m_Delegate.DoActivation?.Invoke(ClassActivation.SCRATCHFUNCTION, "", false);
			}
		}

		private bool ChaeckAdminPassword()
		{
			// Shows the password dialog modally and shares this form's progress, alert, caption
			// and log delegates with it. Returns true only for DialogResult.OK, so cancelling or
			// closing the dialog counts as a failed check.
			FormAdminPassword formAdminPassword = new FormAdminPassword(Owner, new Global.DELEGATE
			{
				ShowProgressMessage = m_Delegate.ShowProgressMessage,
				ProgessMessageCancel = m_Delegate.ProgessMessageCancel,
				ProgessMessageHandle = m_Delegate.ProgessMessageHandle,
				ChangeProgressMessage = m_Delegate.ChangeProgressMessage,
				ChangeProgressMessageStep = m_Delegate.ChangeProgressMessageStep,
				HideProgressMessage = m_Delegate.HideProgressMessage,
				ShowAlertMessage = m_Delegate.ShowAlertMessage,
				HideAlertMessage = m_Delegate.HideAlertMessage,
				ShowDialogProgress = m_Delegate.ShowDialogProgress,
				HideProgress = m_Delegate.HideProgress,
				GetCaption = m_Delegate.GetCaption,
				PrintLog = m_Delegate.PrintLog
			}, Resources.AdminPassword2);
			return formAdminPassword.ShowDialog() == DialogResult.OK;
		}

		private void button2_MouseUp(object sender, MouseEventArgs e)
		{
			// Detaches the ten serial callbacks while the link reports it is open. After that it
			// switches the owner back to the system view and closes this form.
			if (((FormMain)(object)Owner).m_Serial != null && m_Serial.GetSerialStatus())
			{
				m_Serial.m_Delegate.HeatingReadStatus -= HeatingReadStatus;
				m_Serial.m_Delegate.HeatingReadTemp -= HeatingReadTemp;
				m_Serial.m_Delegate.HeatingReadyStatus -= HeatingReadyStatus;
				m_Serial.m_Delegate.ReadLongDistance -= ReadLongDistance;
				m_Serial.m_Delegate.ReadShortDistance -= ReadShortDistance;
				m_Serial.m_Delegate.ReadStageZeroPoint -= ReadStageZeroPoint;
				m_Serial.m_Delegate.ReadSerialNo -= SetSerialNo;
				m_Serial.m_Delegate.ReadMotionProfile -= ReadMotionProfile;
				m_Serial.m_Delegate.FilterProfileRead -= FilterProfileRead;
				m_Serial.m_Delegate.FilterStrokeRead -= FilterStrokeRead;
			}
			((FormMain)(object)Owner).ChangeMainMode(Global.VIEWMODE.SYSTEM, false);
			((FormMain)(object)Owner).ShowSystemTab();
			Close();
		}

		/// <summary>
		/// Convert.ToInt32 throws on empty or non-numeric text. Because the assignments run in
		/// order, the owner fields set before the failing box keep their new values.
		/// </summary>
		private void button4_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)(object)Owner).PZ1 = Convert.ToInt32(txtZ1.Text);
			((FormMain)(object)Owner).PZZ1 = Convert.ToInt32(txtZZ1.Text);
			((FormMain)(object)Owner).PZ2 = Convert.ToInt32(txtZ2.Text);
			((FormMain)(object)Owner).PZZ2 = Convert.ToInt32(txtZZ2.Text);
			((FormMain)(object)Owner).PZ3 = Convert.ToInt32(txtZ3.Text);
			((FormMain)(object)Owner).PZZ3 = Convert.ToInt32(txtZZ3.Text);
			((FormMain)(object)Owner).WZ1 = Convert.ToInt32(txtZ1W.Text);
			((FormMain)(object)Owner).WZZ1 = Convert.ToInt32(txtZZ1W.Text);
			((FormMain)(object)Owner).WZ2 = Convert.ToInt32(txtZ2W.Text);
			((FormMain)(object)Owner).WZZ2 = Convert.ToInt32(txtZZ2W.Text);
			((FormMain)(object)Owner).WZ3 = Convert.ToInt32(txtZ3W.Text);
			((FormMain)(object)Owner).WZZ3 = Convert.ToInt32(txtZZ3W.Text);
		}

		private void btnUV_ON_MouseUp(object sender, MouseEventArgs e)
		{
			m_Serial.UVControlRequest(bOn: true);
		}

		private void btnUV_OFF_MouseUp(object sender, MouseEventArgs e)
		{
			m_Serial.UVControlRequest(bOn: false);
		}

		private void btnReadHControl_MouseUp(object sender, MouseEventArgs e)
		{
			m_Serial.HeatingReadSettingRequest();
		}

		private void btnSetHControl_MouseUp(object sender, MouseEventArgs e)
		{
			// All six boxes must parse, or nothing is sent. Temperatures go to the device in
			// tenths, truncated: 36.57 becomes 365.7 and then 365, while percentages are sent as
			// typed.
			if (float.TryParse(txtXAxisTemp.Text, out var result) && short.TryParse(txtXAxisPercent.Text, out var result2) && float.TryParse(txtYAxisTemp.Text, out var result3) && short.TryParse(txtYAxisPercent.Text, out var result4) && float.TryParse(txtZAxisTemp.Text, out var result5) && short.TryParse(txtZAxisPercent.Text, out var result6))
			{
				m_Serial.HeatingWriteSettingRequest((short)Math.Truncate(result * 10f), result2, (short)Math.Truncate(result3 * 10f), result4, (short)Math.Truncate(result5 * 10f), result6);
			}
		}

		private void btnReadHTemp_MouseUp(object sender, MouseEventArgs e)
		{
			m_Serial.HeatingReadTempRequest();
		}

		private void btnHeatingReady_MouseUp(object sender, MouseEventArgs e)
		{
			m_Serial.HeatingReadyStatusRequest();
		}

		private void FormAdminSystemSetting_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void btnLockingSet_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)(object)Owner).MoveSystemInitPosition();
		}

		private void btnHeatingTest_MouseUp(object sender, MouseEventArgs e)
		{
			// Passes the owner's serial link to the test dialog. The using block disposes the
			// dialog once its modal loop ends.
			using (FormHeatingTest formHeatingTest = new FormHeatingTest(((FormMain)(object)Owner).m_Serial))
			{
				formHeatingTest.StartPosition = FormStartPosition.CenterScreen;
				formHeatingTest.ShowDialog();
			}
		}

		private void HeatingReadStatus(short x_temp, short x_percent, short y_temp, short y_percent, short z_temp, short z_percent)
		{
			// Serial replies may arrive on another thread. Invoke re-runs this method
			// synchronously on the UI thread, and the return stops the worker thread from touching
			// the controls itself.
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					HeatingReadStatus(x_temp, x_percent, y_temp, y_percent, z_temp, z_percent);
				});
				return;
			}
			// Turns tenths back into degrees with at least two integer digits: 365 shows as "36.5"
			// and 5 as "00.5".
			txtXAxisTemp.Text = (x_temp / 10.0).ToString("00.0");
			txtXAxisPercent.Text = x_percent.ToString();
			txtYAxisTemp.Text = (y_temp / 10.0).ToString("00.0");
			txtYAxisPercent.Text = y_percent.ToString();
			txtZAxisTemp.Text = (z_temp / 10.0).ToString("00.0");
			txtZAxisPercent.Text = z_percent.ToString();
		}

		private void HeatingReadTemp(short x_temp, short y_temp, short z_temp)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					HeatingReadTemp(x_temp, y_temp, z_temp);
				});
				return;
			}
			lblXAxisTemp.Text = (x_temp / 10.0).ToString("00.0");
			lblYAxisTemp.Text = (y_temp / 10.0).ToString("00.0");
			lblZAxisTemp.Text = (z_temp / 10.0).ToString("00.0");
		}

		private void HeatingReadyStatus(bool bReady)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					HeatingReadyStatus(bReady);
				});
				return;
			}
			lblHeatingReady.Text = (bReady ? "OK" : "FAIL");
		}

		private void btnHeatingWatingTime_MouseUp(object sender, MouseEventArgs e)
		{
			int result = 0;
			// Unparsable text falls back to 20 for the first time and 60 for the second. Both
			// values are then saved to the system XML, even when the defaults were used.
			if (int.TryParse(txtHeatingWatingTime.Text, out result))
			{
				((FormMain)(object)Owner).m_HeatingWatingTime = result;
			}
			else
			{
				((FormMain)(object)Owner).m_HeatingWatingTime = 20;
			}
			if (int.TryParse(txtHeatingWatingTime2.Text, out result))
			{
				((FormMain)(object)Owner).m_HeatingWatingTime2 = result;
			}
			else
			{
				((FormMain)(object)Owner).m_HeatingWatingTime2 = 60;
			}
			((FormMain)(object)Owner).m_SystemXml.SetSystemHeatingWatingTime(((FormMain)(object)Owner).m_HeatingWatingTime, ((FormMain)(object)Owner).m_HeatingWatingTime2);
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer-created components only on an explicit Dispose, then lets the
			// base Form release its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

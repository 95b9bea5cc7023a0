/*
 * Recursively restyles every ControlButton under a control by calling InitColorButton with PKI2, 1
 * and 0, descending only into non-button controls.
 */
using Control = STATLibrary.Control;

namespace Method
{
	public class CommonFunctions
	{
		public static void ChangeButtonStyle(System.Windows.Forms.Control control)
		{
			if (control.Controls.Count > 0)
			{
				foreach (System.Windows.Forms.Control ctrl in control.Controls)
				{
					if (ctrl == null)
					{ }
					else if (ctrl is Control.ControlButton)
						((Control.ControlButton)ctrl).InitColorButton(Control.ControlButton.ButtonType.PKI2, 1, 0);
					else
					{
						// A button's own children are never searched.
						if (ctrl.Controls.Count > 0)
							ChangeButtonStyle(ctrl);
					}
				}
			}
		}
	}
}

/*
 * Builds a fixed-size About dialog entirely in code, with one label for the version text passed
 * in, one for the licence state and an OK button that closes it with DialogResult.OK and also
 * answers the Enter key. The licence state is worked out once, in the constructor, so it is not
 * refreshed while the dialog stays open.
 */
using System.Drawing;
using System.Windows.Forms;

using STATLibrary.Activation;

namespace STATLibrary.Common
{
    /// <summary>
    /// About box of the data viewer: program version and whether a licence dongle activated for
    /// the running edition (nActivationPermission, a ClassActivation series, -1 for none) is
    /// plugged in.
    /// </summary>
    public class FormSoftwareInfo : Form
    {
        private readonly Label lblVersion = new Label();
        private readonly Label lblLicence = new Label();
        private readonly Button btnOK = new Button();

        public FormSoftwareInfo(int nActivationPermission, string softwareVersion)
        {
            Text = "Information";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 120);

            lblVersion.Location = new Point(12, 12);
            lblVersion.Size = new Size(296, 20);
            lblVersion.Text = "Data Viewer " + softwareVersion;

            string licence = "not required";
            // A negative permission skips the dongle query entirely and shows "not required"; any
            // value from 0 up queries the dongle.
            if (nActivationPermission >= 0)
            {
                ClassActivation.DongleInfo dongle = new ClassActivation.DongleInfo();
                dongle.CheckDevice();
                // Any non-empty list from CheckAllMasterStatus counts as activated, whatever its
                // entries are; an empty list gives the "no activated key found" text.
                licence = dongle.CheckAllMasterStatus(nActivationPermission, true).Count > 0 ? "activated" : "no activated key found";
            }
            lblLicence.Location = new Point(12, 40);
            lblLicence.Size = new Size(296, 20);
            lblLicence.Text = "Licence: " + licence;

            btnOK.Text = "OK";
            btnOK.Location = new Point(232, 84);
            btnOK.DialogResult = DialogResult.OK;
            AcceptButton = btnOK;
            Controls.AddRange(new System.Windows.Forms.Control[] { lblVersion, lblLicence, btnOK });
        }
    }
}

/*
 * Turns clicks on a stretched picture into image-pixel coordinates and measures an angle from two
 * of them. The first click is kept in m_FirstPoint and shown as coordinates. The second click
 * computes the angle into the public m_Angle, shows it and clears the pending point. LoadImage is
 * the one place that shows an image. Both the Open button and outside callers use it, and it
 * always drops a half-made pair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// Rotation check of the admin panel: opens a saved image (from the data path) and shows the
    /// angle to the horizontal of the line through two points clicked on it.
    /// </summary>
    public class FormLocateView : Form
    {
        private readonly string m_DataPath;
        /// <summary>
        /// Null means no first point is waiting. Each completed pair and each LoadImage resets it.
        /// </summary>
        private PointF? m_FirstPoint;
        /// <summary>
        /// Public, so the caller can read the last measured angle after the dialog closes.
        /// LoadImage does not clear it.
        /// </summary>
        public double m_Angle;

        public FormLocateView(string databasepath)
        {
            InitializeComponent();
            m_DataPath = databasepath;
        }

        /// <summary>Shows the image file at path and clears the points.</summary>
        public void LoadImage(string path)
        {
            // The file bitmap is disposed as soon as it is copied, so GDI+ does not keep the image
            // file locked while it is shown.
            using (Bitmap bitmap = new Bitmap(path))
                ClassFunctions.ChangePictureBoxImage(picView, new Bitmap(bitmap), this);
            m_FirstPoint = null;
            lblAngle.Text = "";
        }

        private void btnOpen_MouseUp(object sender, MouseEventArgs e)
        {
            // The dialog opens in the data path given to the constructor and lists only the common
            // raster formats.
            using (OpenFileDialog dialog = new OpenFileDialog { InitialDirectory = m_DataPath, Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.tif;*.tiff" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LoadImage(dialog.FileName);
            }
        }

        /// <summary>
        /// The first click marks a point, the second gives the angle in degrees of the line from
        /// it (image pixels, y down; clockwise is positive).
        /// </summary>
        private void picView_MouseUp(object sender, MouseEventArgs e)
        {
            if (picView.Image == null) return;
            // Scales the click from box to image pixels, because StretchImage distorts the picture
            // to fit the box. A 1600×1200 image in the 800×600 box turns a click at (400, 300)
            // into (800, 600).
            PointF pt = new PointF(e.X * (float)picView.Image.Width / picView.Width, e.Y * (float)picView.Image.Height / picView.Height);
            if (m_FirstPoint == null)
            {
                m_FirstPoint = pt;
                lblAngle.Text = string.Format("({0:0}, {1:0})", pt.X, pt.Y);
                return;
            }
            // Atan2 returns -180 to 180 degrees. From (0, 0) to (100, 100) gives 45, and from
            // (100, 0) to (0, 0) gives 180.
            m_Angle = Math.Atan2(pt.Y - m_FirstPoint.Value.Y, pt.X - m_FirstPoint.Value.X) * 180.0 / Math.PI;
            lblAngle.Text = string.Format("{0:0.000}°", m_Angle);
            m_FirstPoint = null;
        }

        private void btnClose_MouseUp(object sender, MouseEventArgs e)
        {
            Close();
        }

        private PictureBox picView;
        private Label lblAngle;
        private ControlButton btnOpen;
        private ControlButton btnClose;

        private void InitializeComponent()
        {
            this.picView = new PictureBox();
            this.lblAngle = new Label();
            this.btnOpen = new ControlButton();
            this.btnClose = new ControlButton();
            this.SuspendLayout();
            this.picView.Location = new System.Drawing.Point(10, 10);
            this.picView.Size = new System.Drawing.Size(800, 600);
            this.picView.Name = "picView";
            this.picView.BackColor = System.Drawing.Color.Black;
            this.picView.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picView.MouseUp += new MouseEventHandler(this.picView_MouseUp);
            this.lblAngle.Location = new System.Drawing.Point(10, 620);
            this.lblAngle.Size = new System.Drawing.Size(400, 30);
            this.lblAngle.Name = "lblAngle";
            this.btnOpen.Location = new System.Drawing.Point(530, 616);
            this.btnOpen.Size = new System.Drawing.Size(136, 36);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "Open";
            this.btnOpen.MouseUp += new MouseEventHandler(this.btnOpen_MouseUp);
            this.btnClose.Location = new System.Drawing.Point(674, 616);
            this.btnClose.Size = new System.Drawing.Size(136, 36);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.MouseUp += new MouseEventHandler(this.btnClose_MouseUp);
            this.ClientSize = new System.Drawing.Size(820, 662);
            this.Controls.AddRange(new Control[] { this.picView, this.lblAngle, this.btnOpen, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormLocateView";
            this.Text = "FormLocateView";
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace STATLibrary.Control
{
	public class ControlButton2 : PictureBox
	{
		public  bool				m_bLock;
		public  bool				m_bDown;
		public	Bitmap[]			m_Image = new Bitmap[3];	

		private const int			normal	 = 0;
		private const int			over	 = 1;
		private const int			disable  = 2;
		
        public object SubTag { get; set; }

		
		public ControlButton2()
		{
			InitializeComponent();
			m_bLock = false;
			m_bDown = false;

			this.BackgroundImageLayout = ImageLayout.Stretch;

			this.MouseDown	+= new MouseEventHandler(Mouse_Down);
			this.MouseUp	+= new MouseEventHandler(Mouse_Up);
			this.Click		+= new EventHandler(Mouse_Click);
		}

		private System.ComponentModel.IContainer components = null;

		public void InitImageButton(Bitmap[] Images)
		{
			if (m_Image==null) m_Image = new Bitmap[Images.Length];

			m_Image = Images;
			this.BackgroundImage = m_Image[0].Clone() as Bitmap;

		}

		public void SetImageButton(Bitmap[] Images)
		{
			m_Image = Images.Clone() as Bitmap[];
			m_bLock = false;
			ImageInvalidate();
		}

		public void ImageInvalidate()
		{
			if (m_Image[0]==null) return;
			if (m_Image[1]==null) return;

			if (m_bLock) this.BackgroundImage = m_Image[1].Clone() as Bitmap;
			else		 this.BackgroundImage = m_Image[0].Clone() as Bitmap;
		}

		public void SetImageLock(bool bLock)
		{
			if (m_Image[0]==null) return;
			if (m_Image[1]==null) return;
			if (m_bLock == bLock) return;

			m_bLock = bLock;

			this.ImageInvalidate();
		}

		public void SetImageEnable(bool bDisable)
		{
			if (m_Image[0]==null) return;
			if (m_Image[1]==null) return;

			try { this.Enabled = bDisable; }
			catch{ Debug.WriteLine("@2-00"); }

			if (!bDisable) this.BackgroundImage = m_Image[2].Clone() as Bitmap;
			else           this.ImageInvalidate(); 			
		}

		private void Mouse_Down(object sender, MouseEventArgs e)
		{
			if (m_Image[0]==null) return;
			if (m_Image[1]==null) return;

			if (m_bLock) this.BackgroundImage = m_Image[0].Clone() as Bitmap;
			else		 this.BackgroundImage = m_Image[1].Clone() as Bitmap;

			m_bDown = true;
		}

		private void Mouse_Up(object sender, MouseEventArgs e)
		{
			if (m_Image[0]==null) return;
			if (m_Image[1]==null) return;

			if (m_bLock) this.BackgroundImage = m_Image[1].Clone() as Bitmap;
			else		 this.BackgroundImage = m_Image[0].Clone() as Bitmap;

			m_bDown = false;
		}

		private void Mouse_Click(object sender, System.EventArgs e)
		{
			if (m_Image[0]==null) return;
			if (m_Image[1]==null) return;

			if (m_bLock) this.BackgroundImage = m_Image[1].Clone() as Bitmap;
			else		 this.BackgroundImage = m_Image[0].Clone() as Bitmap;
			m_bDown = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support - do not edit
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}

namespace JuLIStage
{
    partial class FormFileSave
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pathControl = new CalviTra.ControlPath();
            this.FileList = new CalviTra.ControlList();
            this.btnSavePng = new CalviTra.ControlButton();
            this.btnSaveBmp = new CalviTra.ControlButton();
            this.btnSaveTiff = new CalviTra.ControlButton();
            this.btnSaveJpeg = new CalviTra.ControlButton();
            this.btnSaveImage = new CalviTra.ControlButton();
            this.SuspendLayout();
            // 
            // pathControl
            // 
            this.pathControl.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pathControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pathControl.ForeColor = System.Drawing.Color.White;
            this.pathControl.Location = new System.Drawing.Point(10, 14);
            this.pathControl.Name = "pathControl";
            this.pathControl.Size = new System.Drawing.Size(456, 29);
            this.pathControl.TabIndex = 62;
            // 
            // FileList
            // 
            this.FileList.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.FileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FileList.ForeColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.FileList.FormattingEnabled = true;
            this.FileList.ItemHeight = 20;
            this.FileList.Location = new System.Drawing.Point(10, 61);
            this.FileList.Name = "FileList";
            this.FileList.Size = new System.Drawing.Size(456, 360);
            this.FileList.SubTag = null;
            this.FileList.TabIndex = 61;
            this.FileList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FileList_MouseClick);
            this.FileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FileList_MouseDoubleClick);
            // 
            // btnSavePng
            // 
            this.btnSavePng.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSavePng.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSavePng.Location = new System.Drawing.Point(214, 438);
            this.btnSavePng.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSavePng.Name = "btnSavePng";
            this.btnSavePng.Size = new System.Drawing.Size(68, 36);
            this.btnSavePng.SubTag = null;
            this.btnSavePng.TabIndex = 147;
            this.btnSavePng.TabStop = false;
            // 
            // btnSaveBmp
            // 
            this.btnSaveBmp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveBmp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSaveBmp.Location = new System.Drawing.Point(147, 438);
            this.btnSaveBmp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveBmp.Name = "btnSaveBmp";
            this.btnSaveBmp.Size = new System.Drawing.Size(68, 36);
            this.btnSaveBmp.SubTag = null;
            this.btnSaveBmp.TabIndex = 146;
            this.btnSaveBmp.TabStop = false;
            // 
            // btnSaveTiff
            // 
            this.btnSaveTiff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveTiff.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSaveTiff.Location = new System.Drawing.Point(79, 438);
            this.btnSaveTiff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveTiff.Name = "btnSaveTiff";
            this.btnSaveTiff.Size = new System.Drawing.Size(68, 36);
            this.btnSaveTiff.SubTag = null;
            this.btnSaveTiff.TabIndex = 145;
            this.btnSaveTiff.TabStop = false;
            // 
            // btnSaveJpeg
            // 
            this.btnSaveJpeg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveJpeg.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSaveJpeg.Location = new System.Drawing.Point(11, 438);
            this.btnSaveJpeg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveJpeg.Name = "btnSaveJpeg";
            this.btnSaveJpeg.Size = new System.Drawing.Size(68, 36);
            this.btnSaveJpeg.SubTag = null;
            this.btnSaveJpeg.TabIndex = 144;
            this.btnSaveJpeg.TabStop = false;
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveImage.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSaveImage.Location = new System.Drawing.Point(349, 435);
            this.btnSaveImage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(117, 39);
            this.btnSaveImage.SubTag = null;
            this.btnSaveImage.TabIndex = 143;
            this.btnSaveImage.TabStop = false;
            // 
            // FormFileSave
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(477, 492);
            this.Controls.Add(this.btnSavePng);
            this.Controls.Add(this.btnSaveBmp);
            this.Controls.Add(this.btnSaveTiff);
            this.Controls.Add(this.btnSaveJpeg);
            this.Controls.Add(this.btnSaveImage);
            this.Controls.Add(this.pathControl);
            this.Controls.Add(this.FileList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormFileSave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormFileSave_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private ControlList FileList;
        private ControlPath pathControl;
        private ControlButton btnSavePng;
        private ControlButton btnSaveBmp;
        private ControlButton btnSaveTiff;
        private ControlButton btnSaveJpeg;
        private ControlButton btnSaveImage;
    }
}

namespace JuLIStage
{
    partial class FormData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormData));
            this.picView = new System.Windows.Forms.PictureBox();
            this.picWell = new System.Windows.Forms.PictureBox();
            this.picPlate = new System.Windows.Forms.PictureBox();
            this.panPlate = new System.Windows.Forms.Panel();
            this.btnZStack = new JuLIStage.ControlButton();
            this.btnLabelList = new JuLIStage.ControlButton();
            this.panFulidigm = new System.Windows.Forms.Panel();
            this.btnFluidigmDown = new JuLIStage.ControlButton();
            this.btnFluidigmLeft = new JuLIStage.ControlButton();
            this.btnFluidigmRight = new JuLIStage.ControlButton();
            this.btnFluidigmUp = new JuLIStage.ControlButton();
            this.label45 = new System.Windows.Forms.Label();
            this.txtFluidigmIndex = new System.Windows.Forms.TextBox();
            this.panWell = new System.Windows.Forms.Panel();
            this.picWellZoomOut = new JuLIStage.ControlButton();
            this.chkBrightMerge = new JuLIStage.ControlButton();
            this.chkGFPMerge = new JuLIStage.ControlButton();
            this.picWellZoomIn = new JuLIStage.ControlButton();
            this.chkDAPIMerge = new JuLIStage.ControlButton();
            this.lblPicWellZoomLevel = new System.Windows.Forms.Label();
            this.chkRFPMerge = new JuLIStage.ControlButton();
            this.panDataInfomation = new System.Windows.Forms.Panel();
            this.drvInfo = new System.Windows.Forms.DataGridView();
            this.chkAllImage = new JuLIStage.ControlButton2();
            this.label33 = new System.Windows.Forms.Label();
            this.lblTimeStamp2 = new System.Windows.Forms.Label();
            this.lblScaleBar2 = new System.Windows.Forms.Label();
            this.btnScaleBar2 = new JuLIStage.ControlButton2();
            this.btnTimeStamp2 = new JuLIStage.ControlButton2();
            this.panOveray = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOverrayDefault = new JuLIStage.ControlButton();
            this.btnEditDAPI = new JuLIStage.ControlButton2();
            this.btnEditRFP = new JuLIStage.ControlButton2();
            this.btnEditGFP = new JuLIStage.ControlButton2();
            this.btnEditBright = new JuLIStage.ControlButton2();
            this.btnEditDCUp = new JuLIStage.ControlButton2();
            this.btnEditDCDown = new JuLIStage.ControlButton2();
            this.btnEditDBUp = new JuLIStage.ControlButton2();
            this.btnEditDBDown = new JuLIStage.ControlButton2();
            this.btnEditRCUp = new JuLIStage.ControlButton2();
            this.btnEditRCDown = new JuLIStage.ControlButton2();
            this.btnMergeSave = new JuLIStage.ControlButton();
            this.btnEditRBUp = new JuLIStage.ControlButton2();
            this.btnEditRBDown = new JuLIStage.ControlButton2();
            this.btnEditGCUp = new JuLIStage.ControlButton2();
            this.btnEditGCDown = new JuLIStage.ControlButton2();
            this.btnEditGBUp = new JuLIStage.ControlButton2();
            this.btnEditGBDown = new JuLIStage.ControlButton2();
            this.btnEditBCUp = new JuLIStage.ControlButton2();
            this.btnEditBCDown = new JuLIStage.ControlButton2();
            this.btnEditBBUp = new JuLIStage.ControlButton2();
            this.btnEditBBDown = new JuLIStage.ControlButton2();
            this.trbDAPIContrast = new JuLIStage.ControlSettingSlider();
            this.trbRFPContrast = new JuLIStage.ControlSettingSlider();
            this.trbGFPContrast = new JuLIStage.ControlSettingSlider();
            this.trbBrightContrast = new JuLIStage.ControlSettingSlider();
            this.trbDAPIBrightness = new JuLIStage.ControlSettingSlider();
            this.trbRFPBrightness = new JuLIStage.ControlSettingSlider();
            this.trbGFPBrightness = new JuLIStage.ControlSettingSlider();
            this.trbBrightBrightness = new JuLIStage.ControlSettingSlider();
            this.txtBrightContrast = new System.Windows.Forms.Label();
            this.txtGFPContrast = new System.Windows.Forms.Label();
            this.txtRFPContrast = new System.Windows.Forms.Label();
            this.txtDAPIContrast = new System.Windows.Forms.Label();
            this.txtBrightBrightness = new System.Windows.Forms.Label();
            this.txtGFPBrightness = new System.Windows.Forms.Label();
            this.txtRFPBrightness = new System.Windows.Forms.Label();
            this.txtDAPIBrightness = new System.Windows.Forms.Label();
            this.panDataExport = new System.Windows.Forms.Panel();
            this.btnApply = new JuLIStage.ControlButton();
            this.btnDAPIExport = new JuLIStage.ControlButton();
            this.btnRFPExport = new JuLIStage.ControlButton();
            this.btnGFPExport = new JuLIStage.ControlButton();
            this.btnBrightExport = new JuLIStage.ControlButton();
            this.picExportPlate = new System.Windows.Forms.PictureBox();
            this.txtTitle = new System.Windows.Forms.Label();
            this.PreviewBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.VideoDurationTimer = new System.Windows.Forms.Timer(this.components);
            this.SlideShowBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.panZStack = new System.Windows.Forms.Panel();
            this.ZStackList = new System.Windows.Forms.DataGridView();
            this.btnFineFocus = new JuLIStage.ControlButton();
            this.btnApplyAllCycle = new JuLIStage.ControlButton2();
            this.btnZStackUp = new JuLIStage.ControlButton();
            this.lblApplyAllCycle = new System.Windows.Forms.Label();
            this.btnApplyAllWell = new JuLIStage.ControlButton2();
            this.btnZStackDown = new JuLIStage.ControlButton();
            this.btnStackRollBack = new JuLIStage.ControlButton();
            this.lblApplyAllWell = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.btnApplyStack = new JuLIStage.ControlButton();
            this.ZStackImageLoadBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.panLabelList = new System.Windows.Forms.Panel();
            this.LabelList = new JuLIStage.ControlList();
            this.label57 = new System.Windows.Forms.Label();
            this.btnGotoLabel = new JuLIStage.ControlButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.FolderList = new System.Windows.Forms.DataGridView();
            this.btnDataEdit = new JuLIStage.ControlButton();
            this.btnPlay = new JuLIStage.ControlButton2();
            this.btnRewind = new JuLIStage.ControlButton2();
            this.btnForward = new JuLIStage.ControlButton2();
            this.btnSlowPlay = new JuLIStage.ControlButton2();
            this.btnFastPlay = new JuLIStage.ControlButton2();
            this.btnStop = new JuLIStage.ControlButton2();
            this.SliderMovie = new JuLIStage.ControlMovieSlider();
            this.btnDataExport = new JuLIStage.ControlButton();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlate)).BeginInit();
            this.panPlate.SuspendLayout();
            this.panFulidigm.SuspendLayout();
            this.panWell.SuspendLayout();
            this.panDataInfomation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drvInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScaleBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeStamp2)).BeginInit();
            this.panOveray.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDAPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRFP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGFP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDCUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDCDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDBUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDBDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRCUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRCDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRBUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRBDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGCUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGCDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGBUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGBDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBCUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBCDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBBUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBBDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbDAPIContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbRFPContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbGFPContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbDAPIBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbRFPBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbGFPBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightBrightness)).BeginInit();
            this.panDataExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picExportPlate)).BeginInit();
            this.panZStack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZStackList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyAllCycle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyAllWell)).BeginInit();
            this.panLabelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FolderList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRewind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSlowPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFastPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
            this.SuspendLayout();
            // 
            // picView
            // 
            this.picView.BackColor = System.Drawing.Color.White;
            this.picView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picView.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.picView.Location = new System.Drawing.Point(14, 16);
            this.picView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(1337, 1010);
            this.picView.TabIndex = 96;
            this.picView.TabStop = false;
            this.picView.WaitOnLoad = true;
            this.picView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDoubleClick);
            this.picView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDown);
            this.picView.MouseLeave += new System.EventHandler(this.picView_MouseLeave);
            this.picView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picView_MouseMove);
            this.picView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picView_MouseUp);
            // 
            // picWell
            // 
            this.picWell.BackColor = System.Drawing.Color.White;
            this.picWell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picWell.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picWell.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWell.Location = new System.Drawing.Point(0, 0);
            this.picWell.Name = "picWell";
            this.picWell.Size = new System.Drawing.Size(136, 136);
            this.picWell.TabIndex = 82;
            this.picWell.TabStop = false;
            this.picWell.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseDown);
            this.picWell.MouseLeave += new System.EventHandler(this.picWell_MouseLeave);
            this.picWell.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseMove);
            this.picWell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseUp);
            // 
            // picPlate
            // 
            this.picPlate.BackColor = System.Drawing.Color.White;
            this.picPlate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPlate.Location = new System.Drawing.Point(146, 3);
            this.picPlate.Name = "picPlate";
            this.picPlate.Size = new System.Drawing.Size(322, 209);
            this.picPlate.TabIndex = 81;
            this.picPlate.TabStop = false;
            this.picPlate.MouseLeave += new System.EventHandler(this.picPlate_MouseLeave);
            this.picPlate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseMove);
            this.picPlate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picDish_MouseUp);
            // 
            // panPlate
            // 
            this.panPlate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panPlate.Controls.Add(this.btnZStack);
            this.panPlate.Controls.Add(this.btnLabelList);
            this.panPlate.Controls.Add(this.panFulidigm);
            this.panPlate.Controls.Add(this.panWell);
            this.panPlate.Controls.Add(this.picWellZoomOut);
            this.panPlate.Controls.Add(this.chkBrightMerge);
            this.panPlate.Controls.Add(this.chkGFPMerge);
            this.panPlate.Controls.Add(this.picWellZoomIn);
            this.panPlate.Controls.Add(this.picPlate);
            this.panPlate.Controls.Add(this.chkDAPIMerge);
            this.panPlate.Controls.Add(this.lblPicWellZoomLevel);
            this.panPlate.Controls.Add(this.chkRFPMerge);
            this.panPlate.Location = new System.Drawing.Point(1357, 333);
            this.panPlate.Name = "panPlate";
            this.panPlate.Size = new System.Drawing.Size(473, 252);
            this.panPlate.TabIndex = 139;
            this.panPlate.Tag = "P1";
            // 
            // btnZStack
            // 
            this.btnZStack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnZStack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZStack.FlatAppearance.BorderSize = 0;
            this.btnZStack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZStack.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnZStack.ForeColor = System.Drawing.Color.White;
            this.btnZStack.Location = new System.Drawing.Point(7, 36);
            this.btnZStack.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZStack.Name = "btnZStack";
            this.btnZStack.Size = new System.Drawing.Size(136, 30);
            this.btnZStack.SubTag = null;
            this.btnZStack.TabIndex = 217;
            this.btnZStack.TabStop = false;
            this.btnZStack.Text = "Z-Stack";
            this.btnZStack.UseVisualStyleBackColor = false;
            this.btnZStack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZStack_MouseUp);
            // 
            // btnLabelList
            // 
            this.btnLabelList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnLabelList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLabelList.FlatAppearance.BorderSize = 0;
            this.btnLabelList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLabelList.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLabelList.ForeColor = System.Drawing.Color.White;
            this.btnLabelList.Location = new System.Drawing.Point(7, 4);
            this.btnLabelList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLabelList.Name = "btnLabelList";
            this.btnLabelList.Size = new System.Drawing.Size(136, 30);
            this.btnLabelList.SubTag = null;
            this.btnLabelList.TabIndex = 216;
            this.btnLabelList.TabStop = false;
            this.btnLabelList.Text = "Annotation List";
            this.btnLabelList.UseVisualStyleBackColor = false;
            this.btnLabelList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLabelList_MouseUp);
            // 
            // panFulidigm
            // 
            this.panFulidigm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panFulidigm.Controls.Add(this.btnFluidigmDown);
            this.panFulidigm.Controls.Add(this.btnFluidigmLeft);
            this.panFulidigm.Controls.Add(this.btnFluidigmRight);
            this.panFulidigm.Controls.Add(this.btnFluidigmUp);
            this.panFulidigm.Controls.Add(this.label45);
            this.panFulidigm.Controls.Add(this.txtFluidigmIndex);
            this.panFulidigm.Location = new System.Drawing.Point(471, 148);
            this.panFulidigm.Name = "panFulidigm";
            this.panFulidigm.Size = new System.Drawing.Size(154, 179);
            this.panFulidigm.TabIndex = 209;
            this.panFulidigm.Visible = false;
            // 
            // btnFluidigmDown
            // 
            this.btnFluidigmDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFluidigmDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFluidigmDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFluidigmDown.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnFluidigmDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnFluidigmDown.Location = new System.Drawing.Point(64, 124);
            this.btnFluidigmDown.Name = "btnFluidigmDown";
            this.btnFluidigmDown.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmDown.SubTag = null;
            this.btnFluidigmDown.TabIndex = 207;
            this.btnFluidigmDown.TabStop = false;
            this.btnFluidigmDown.Text = "▼";
            this.btnFluidigmDown.UseVisualStyleBackColor = false;
            this.btnFluidigmDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // btnFluidigmLeft
            // 
            this.btnFluidigmLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFluidigmLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFluidigmLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFluidigmLeft.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnFluidigmLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnFluidigmLeft.Location = new System.Drawing.Point(25, 85);
            this.btnFluidigmLeft.Name = "btnFluidigmLeft";
            this.btnFluidigmLeft.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmLeft.SubTag = null;
            this.btnFluidigmLeft.TabIndex = 206;
            this.btnFluidigmLeft.TabStop = false;
            this.btnFluidigmLeft.Text = "◀";
            this.btnFluidigmLeft.UseVisualStyleBackColor = false;
            this.btnFluidigmLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // btnFluidigmRight
            // 
            this.btnFluidigmRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFluidigmRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFluidigmRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFluidigmRight.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnFluidigmRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnFluidigmRight.Location = new System.Drawing.Point(103, 85);
            this.btnFluidigmRight.Name = "btnFluidigmRight";
            this.btnFluidigmRight.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmRight.SubTag = null;
            this.btnFluidigmRight.TabIndex = 205;
            this.btnFluidigmRight.TabStop = false;
            this.btnFluidigmRight.Text = "▶";
            this.btnFluidigmRight.UseVisualStyleBackColor = false;
            this.btnFluidigmRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // btnFluidigmUp
            // 
            this.btnFluidigmUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFluidigmUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFluidigmUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFluidigmUp.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnFluidigmUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnFluidigmUp.Location = new System.Drawing.Point(64, 46);
            this.btnFluidigmUp.Name = "btnFluidigmUp";
            this.btnFluidigmUp.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmUp.SubTag = null;
            this.btnFluidigmUp.TabIndex = 204;
            this.btnFluidigmUp.TabStop = false;
            this.btnFluidigmUp.Text = "▲";
            this.btnFluidigmUp.UseVisualStyleBackColor = false;
            this.btnFluidigmUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label45.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label45.ForeColor = System.Drawing.Color.White;
            this.label45.Location = new System.Drawing.Point(8, 15);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(36, 15);
            this.label45.TabIndex = 202;
            this.label45.Text = "Index";
            // 
            // txtFluidigmIndex
            // 
            this.txtFluidigmIndex.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.txtFluidigmIndex.Location = new System.Drawing.Point(63, 9);
            this.txtFluidigmIndex.Name = "txtFluidigmIndex";
            this.txtFluidigmIndex.ReadOnly = true;
            this.txtFluidigmIndex.Size = new System.Drawing.Size(83, 30);
            this.txtFluidigmIndex.TabIndex = 148;
            this.txtFluidigmIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panWell
            // 
            this.panWell.Controls.Add(this.picWell);
            this.panWell.Location = new System.Drawing.Point(6, 76);
            this.panWell.Name = "panWell";
            this.panWell.Size = new System.Drawing.Size(136, 136);
            this.panWell.TabIndex = 215;
            // 
            // picWellZoomOut
            // 
            this.picWellZoomOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.picWellZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWellZoomOut.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.picWellZoomOut.FlatAppearance.BorderSize = 0;
            this.picWellZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picWellZoomOut.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.picWellZoomOut.ForeColor = System.Drawing.Color.White;
            this.picWellZoomOut.Location = new System.Drawing.Point(54, 213);
            this.picWellZoomOut.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picWellZoomOut.Name = "picWellZoomOut";
            this.picWellZoomOut.Size = new System.Drawing.Size(47, 25);
            this.picWellZoomOut.SubTag = null;
            this.picWellZoomOut.TabIndex = 213;
            this.picWellZoomOut.TabStop = false;
            this.picWellZoomOut.Text = "-";
            this.picWellZoomOut.UseVisualStyleBackColor = false;
            this.picWellZoomOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWellZoomOut_MouseUp);
            // 
            // chkBrightMerge
            // 
            this.chkBrightMerge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.chkBrightMerge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkBrightMerge.Enabled = false;
            this.chkBrightMerge.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.chkBrightMerge.FlatAppearance.BorderSize = 0;
            this.chkBrightMerge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkBrightMerge.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkBrightMerge.ForeColor = System.Drawing.Color.White;
            this.chkBrightMerge.Location = new System.Drawing.Point(147, 219);
            this.chkBrightMerge.Name = "chkBrightMerge";
            this.chkBrightMerge.Size = new System.Drawing.Size(79, 27);
            this.chkBrightMerge.SubTag = null;
            this.chkBrightMerge.TabIndex = 109;
            this.chkBrightMerge.TabStop = false;
            this.chkBrightMerge.Text = "BRIGHT";
            this.chkBrightMerge.UseVisualStyleBackColor = false;
            this.chkBrightMerge.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // chkGFPMerge
            // 
            this.chkGFPMerge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.chkGFPMerge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkGFPMerge.Enabled = false;
            this.chkGFPMerge.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.chkGFPMerge.FlatAppearance.BorderSize = 0;
            this.chkGFPMerge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkGFPMerge.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkGFPMerge.ForeColor = System.Drawing.Color.White;
            this.chkGFPMerge.Location = new System.Drawing.Point(227, 219);
            this.chkGFPMerge.Name = "chkGFPMerge";
            this.chkGFPMerge.Size = new System.Drawing.Size(79, 27);
            this.chkGFPMerge.SubTag = null;
            this.chkGFPMerge.TabIndex = 110;
            this.chkGFPMerge.TabStop = false;
            this.chkGFPMerge.Text = "GFP";
            this.chkGFPMerge.UseVisualStyleBackColor = false;
            this.chkGFPMerge.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // picWellZoomIn
            // 
            this.picWellZoomIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.picWellZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWellZoomIn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.picWellZoomIn.FlatAppearance.BorderSize = 0;
            this.picWellZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picWellZoomIn.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.picWellZoomIn.ForeColor = System.Drawing.Color.White;
            this.picWellZoomIn.Location = new System.Drawing.Point(6, 213);
            this.picWellZoomIn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picWellZoomIn.Name = "picWellZoomIn";
            this.picWellZoomIn.Size = new System.Drawing.Size(47, 25);
            this.picWellZoomIn.SubTag = null;
            this.picWellZoomIn.TabIndex = 212;
            this.picWellZoomIn.TabStop = false;
            this.picWellZoomIn.Text = "+";
            this.picWellZoomIn.UseVisualStyleBackColor = false;
            this.picWellZoomIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWellZoomIn_MouseUp);
            // 
            // chkDAPIMerge
            // 
            this.chkDAPIMerge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.chkDAPIMerge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkDAPIMerge.Enabled = false;
            this.chkDAPIMerge.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.chkDAPIMerge.FlatAppearance.BorderSize = 0;
            this.chkDAPIMerge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDAPIMerge.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkDAPIMerge.ForeColor = System.Drawing.Color.White;
            this.chkDAPIMerge.Location = new System.Drawing.Point(387, 219);
            this.chkDAPIMerge.Name = "chkDAPIMerge";
            this.chkDAPIMerge.Size = new System.Drawing.Size(79, 27);
            this.chkDAPIMerge.SubTag = null;
            this.chkDAPIMerge.TabIndex = 112;
            this.chkDAPIMerge.TabStop = false;
            this.chkDAPIMerge.Text = "DAPI";
            this.chkDAPIMerge.UseVisualStyleBackColor = false;
            this.chkDAPIMerge.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // lblPicWellZoomLevel
            // 
            this.lblPicWellZoomLevel.AutoSize = true;
            this.lblPicWellZoomLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPicWellZoomLevel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblPicWellZoomLevel.ForeColor = System.Drawing.Color.Black;
            this.lblPicWellZoomLevel.Location = new System.Drawing.Point(111, 216);
            this.lblPicWellZoomLevel.Name = "lblPicWellZoomLevel";
            this.lblPicWellZoomLevel.Size = new System.Drawing.Size(21, 17);
            this.lblPicWellZoomLevel.TabIndex = 214;
            this.lblPicWellZoomLevel.Text = "x1";
            // 
            // chkRFPMerge
            // 
            this.chkRFPMerge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.chkRFPMerge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkRFPMerge.Enabled = false;
            this.chkRFPMerge.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.chkRFPMerge.FlatAppearance.BorderSize = 0;
            this.chkRFPMerge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRFPMerge.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkRFPMerge.ForeColor = System.Drawing.Color.White;
            this.chkRFPMerge.Location = new System.Drawing.Point(307, 219);
            this.chkRFPMerge.Name = "chkRFPMerge";
            this.chkRFPMerge.Size = new System.Drawing.Size(79, 27);
            this.chkRFPMerge.SubTag = null;
            this.chkRFPMerge.TabIndex = 111;
            this.chkRFPMerge.TabStop = false;
            this.chkRFPMerge.Text = "RFP";
            this.chkRFPMerge.UseVisualStyleBackColor = false;
            this.chkRFPMerge.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // panDataInfomation
            // 
            this.panDataInfomation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panDataInfomation.BackgroundImage = global::JuLIStage.Properties.Resources.panDataInfomation;
            this.panDataInfomation.Controls.Add(this.drvInfo);
            this.panDataInfomation.Controls.Add(this.chkAllImage);
            this.panDataInfomation.Controls.Add(this.label33);
            this.panDataInfomation.Controls.Add(this.lblTimeStamp2);
            this.panDataInfomation.Controls.Add(this.lblScaleBar2);
            this.panDataInfomation.Controls.Add(this.btnScaleBar2);
            this.panDataInfomation.Controls.Add(this.btnTimeStamp2);
            this.panDataInfomation.Location = new System.Drawing.Point(1357, 585);
            this.panDataInfomation.Name = "panDataInfomation";
            this.panDataInfomation.Size = new System.Drawing.Size(472, 425);
            this.panDataInfomation.TabIndex = 140;
            // 
            // drvInfo
            // 
            this.drvInfo.AllowUserToAddRows = false;
            this.drvInfo.AllowUserToDeleteRows = false;
            this.drvInfo.AllowUserToResizeColumns = false;
            this.drvInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Tai Le", 20F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(234)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(124)))), ((int)(((byte)(118)))));
            this.drvInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.drvInfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.drvInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Tai Le", 14.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.drvInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.drvInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.drvInfo.ColumnHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Tai Le", 20F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(252)))), ((int)(((byte)(249)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(124)))), ((int)(((byte)(118)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.drvInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.drvInfo.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.drvInfo.Location = new System.Drawing.Point(6, 6);
            this.drvInfo.MultiSelect = false;
            this.drvInfo.Name = "drvInfo";
            this.drvInfo.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Tai Le", 14.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.drvInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.drvInfo.RowHeadersVisible = false;
            this.drvInfo.RowTemplate.Height = 23;
            this.drvInfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.drvInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.drvInfo.Size = new System.Drawing.Size(460, 335);
            this.drvInfo.TabIndex = 220;
            this.drvInfo.Scroll += new System.Windows.Forms.ScrollEventHandler(this.drvInfo_Scroll);
            // 
            // chkAllImage
            // 
            this.chkAllImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkAllImage.BackgroundImage = global::JuLIStage.Properties.Resources.step1_on_누르기전;
            this.chkAllImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkAllImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkAllImage.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkAllImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkAllImage.Location = new System.Drawing.Point(87, 361);
            this.chkAllImage.Name = "chkAllImage";
            this.chkAllImage.Size = new System.Drawing.Size(50, 27);
            this.chkAllImage.SubTag = null;
            this.chkAllImage.TabIndex = 201;
            this.chkAllImage.TabStop = false;
            this.chkAllImage.Tag = "B2";
            this.chkAllImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkAllImage_MouseUp);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label33.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label33.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(11, 364);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(60, 20);
            this.label33.TabIndex = 199;
            this.label33.Text = "All Well";
            // 
            // lblTimeStamp2
            // 
            this.lblTimeStamp2.AutoSize = true;
            this.lblTimeStamp2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblTimeStamp2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTimeStamp2.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.lblTimeStamp2.ForeColor = System.Drawing.Color.Black;
            this.lblTimeStamp2.Location = new System.Drawing.Point(312, 364);
            this.lblTimeStamp2.Name = "lblTimeStamp2";
            this.lblTimeStamp2.Size = new System.Drawing.Size(89, 20);
            this.lblTimeStamp2.TabIndex = 197;
            this.lblTimeStamp2.Text = "Time Stamp";
            this.lblTimeStamp2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTimeStamp_MouseUp);
            // 
            // lblScaleBar2
            // 
            this.lblScaleBar2.AutoSize = true;
            this.lblScaleBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblScaleBar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblScaleBar2.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.lblScaleBar2.ForeColor = System.Drawing.Color.Black;
            this.lblScaleBar2.Location = new System.Drawing.Point(173, 364);
            this.lblScaleBar2.Name = "lblScaleBar2";
            this.lblScaleBar2.Size = new System.Drawing.Size(70, 20);
            this.lblScaleBar2.TabIndex = 196;
            this.lblScaleBar2.Text = "Scale Bar";
            this.lblScaleBar2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblScaleBar_MouseUp);
            // 
            // btnScaleBar2
            // 
            this.btnScaleBar2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnScaleBar2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnScaleBar2.BackgroundImage")));
            this.btnScaleBar2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScaleBar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnScaleBar2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnScaleBar2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnScaleBar2.Location = new System.Drawing.Point(252, 364);
            this.btnScaleBar2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnScaleBar2.Name = "btnScaleBar2";
            this.btnScaleBar2.Size = new System.Drawing.Size(21, 21);
            this.btnScaleBar2.SubTag = null;
            this.btnScaleBar2.TabIndex = 194;
            this.btnScaleBar2.TabStop = false;
            this.btnScaleBar2.Tag = "B1";
            this.btnScaleBar2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblScaleBar_MouseUp);
            // 
            // btnTimeStamp2
            // 
            this.btnTimeStamp2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnTimeStamp2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTimeStamp2.BackgroundImage")));
            this.btnTimeStamp2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTimeStamp2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTimeStamp2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnTimeStamp2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnTimeStamp2.Location = new System.Drawing.Point(412, 364);
            this.btnTimeStamp2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTimeStamp2.Name = "btnTimeStamp2";
            this.btnTimeStamp2.Size = new System.Drawing.Size(21, 21);
            this.btnTimeStamp2.SubTag = null;
            this.btnTimeStamp2.TabIndex = 195;
            this.btnTimeStamp2.TabStop = false;
            this.btnTimeStamp2.Tag = "B1";
            this.btnTimeStamp2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTimeStamp_MouseUp);
            // 
            // panOveray
            // 
            this.panOveray.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panOveray.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panOveray.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panOveray.Controls.Add(this.label19);
            this.panOveray.Controls.Add(this.label12);
            this.panOveray.Controls.Add(this.label3);
            this.panOveray.Controls.Add(this.label2);
            this.panOveray.Controls.Add(this.label11);
            this.panOveray.Controls.Add(this.label10);
            this.panOveray.Controls.Add(this.label9);
            this.panOveray.Controls.Add(this.label8);
            this.panOveray.Controls.Add(this.label7);
            this.panOveray.Controls.Add(this.label6);
            this.panOveray.Controls.Add(this.label5);
            this.panOveray.Controls.Add(this.label4);
            this.panOveray.Controls.Add(this.btnOverrayDefault);
            this.panOveray.Controls.Add(this.btnEditDAPI);
            this.panOveray.Controls.Add(this.btnEditRFP);
            this.panOveray.Controls.Add(this.btnEditGFP);
            this.panOveray.Controls.Add(this.btnEditBright);
            this.panOveray.Controls.Add(this.btnEditDCUp);
            this.panOveray.Controls.Add(this.btnEditDCDown);
            this.panOveray.Controls.Add(this.btnEditDBUp);
            this.panOveray.Controls.Add(this.btnEditDBDown);
            this.panOveray.Controls.Add(this.btnEditRCUp);
            this.panOveray.Controls.Add(this.btnEditRCDown);
            this.panOveray.Controls.Add(this.btnMergeSave);
            this.panOveray.Controls.Add(this.btnEditRBUp);
            this.panOveray.Controls.Add(this.btnEditRBDown);
            this.panOveray.Controls.Add(this.btnEditGCUp);
            this.panOveray.Controls.Add(this.btnEditGCDown);
            this.panOveray.Controls.Add(this.btnEditGBUp);
            this.panOveray.Controls.Add(this.btnEditGBDown);
            this.panOveray.Controls.Add(this.btnEditBCUp);
            this.panOveray.Controls.Add(this.btnEditBCDown);
            this.panOveray.Controls.Add(this.btnEditBBUp);
            this.panOveray.Controls.Add(this.btnEditBBDown);
            this.panOveray.Controls.Add(this.trbDAPIContrast);
            this.panOveray.Controls.Add(this.trbRFPContrast);
            this.panOveray.Controls.Add(this.trbGFPContrast);
            this.panOveray.Controls.Add(this.trbBrightContrast);
            this.panOveray.Controls.Add(this.trbDAPIBrightness);
            this.panOveray.Controls.Add(this.trbRFPBrightness);
            this.panOveray.Controls.Add(this.trbGFPBrightness);
            this.panOveray.Controls.Add(this.trbBrightBrightness);
            this.panOveray.Controls.Add(this.txtBrightContrast);
            this.panOveray.Controls.Add(this.txtGFPContrast);
            this.panOveray.Controls.Add(this.txtRFPContrast);
            this.panOveray.Controls.Add(this.txtDAPIContrast);
            this.panOveray.Controls.Add(this.txtBrightBrightness);
            this.panOveray.Controls.Add(this.txtGFPBrightness);
            this.panOveray.Controls.Add(this.txtRFPBrightness);
            this.panOveray.Controls.Add(this.txtDAPIBrightness);
            this.panOveray.Location = new System.Drawing.Point(728, 548);
            this.panOveray.Name = "panOveray";
            this.panOveray.Size = new System.Drawing.Size(472, 425);
            this.panOveray.TabIndex = 209;
            this.panOveray.Tag = "P1";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label19.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(5, 310);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(42, 20);
            this.label19.TabIndex = 186;
            this.label19.Text = "DAPI";
            this.label19.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label12.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(5, 214);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(33, 20);
            this.label12.TabIndex = 185;
            this.label12.Text = "RFP";
            this.label12.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label3.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(5, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 20);
            this.label3.TabIndex = 184;
            this.label3.Text = "GFP";
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.TabIndex = 183;
            this.label2.Text = "BRIGHT";
            this.label2.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label11.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(62, 348);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 20);
            this.label11.TabIndex = 182;
            this.label11.Text = "Contrast";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label10.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(62, 252);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 20);
            this.label10.TabIndex = 181;
            this.label10.Text = "Contrast";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label9.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(62, 155);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 20);
            this.label9.TabIndex = 180;
            this.label9.Text = "Contrast";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label8.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(62, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 20);
            this.label8.TabIndex = 179;
            this.label8.Text = "Contrast";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label7.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(62, 309);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 20);
            this.label7.TabIndex = 178;
            this.label7.Text = "Brightness";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label6.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(62, 213);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 177;
            this.label6.Text = "Brightness";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label5.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(62, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 176;
            this.label5.Text = "Brightness";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label4.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(62, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 175;
            this.label4.Text = "Brightness";
            // 
            // btnOverrayDefault
            // 
            this.btnOverrayDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverrayDefault.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOverrayDefault.FlatAppearance.BorderSize = 0;
            this.btnOverrayDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOverrayDefault.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.btnOverrayDefault.ForeColor = System.Drawing.Color.White;
            this.btnOverrayDefault.Location = new System.Drawing.Point(304, 384);
            this.btnOverrayDefault.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverrayDefault.Name = "btnOverrayDefault";
            this.btnOverrayDefault.Size = new System.Drawing.Size(142, 36);
            this.btnOverrayDefault.SubTag = null;
            this.btnOverrayDefault.TabIndex = 161;
            this.btnOverrayDefault.TabStop = false;
            this.btnOverrayDefault.Text = "Default";
            this.btnOverrayDefault.UseVisualStyleBackColor = false;
            this.btnOverrayDefault.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOverrayDefault_MouseUp_1);
            // 
            // btnEditDAPI
            // 
            this.btnEditDAPI.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnEditDAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnEditDAPI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEditDAPI.Location = new System.Drawing.Point(19, 298);
            this.btnEditDAPI.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditDAPI.Name = "btnEditDAPI";
            this.btnEditDAPI.Size = new System.Drawing.Size(26, 77);
            this.btnEditDAPI.SubTag = null;
            this.btnEditDAPI.TabIndex = 160;
            this.btnEditDAPI.TabStop = false;
            this.btnEditDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // btnEditRFP
            // 
            this.btnEditRFP.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnEditRFP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnEditRFP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEditRFP.Location = new System.Drawing.Point(19, 201);
            this.btnEditRFP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditRFP.Name = "btnEditRFP";
            this.btnEditRFP.Size = new System.Drawing.Size(26, 77);
            this.btnEditRFP.SubTag = null;
            this.btnEditRFP.TabIndex = 159;
            this.btnEditRFP.TabStop = false;
            this.btnEditRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // btnEditGFP
            // 
            this.btnEditGFP.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnEditGFP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnEditGFP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEditGFP.Location = new System.Drawing.Point(19, 104);
            this.btnEditGFP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditGFP.Name = "btnEditGFP";
            this.btnEditGFP.Size = new System.Drawing.Size(26, 77);
            this.btnEditGFP.SubTag = null;
            this.btnEditGFP.TabIndex = 158;
            this.btnEditGFP.TabStop = false;
            this.btnEditGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // btnEditBright
            // 
            this.btnEditBright.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnEditBright.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnEditBright.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEditBright.Location = new System.Drawing.Point(19, 11);
            this.btnEditBright.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditBright.Name = "btnEditBright";
            this.btnEditBright.Size = new System.Drawing.Size(26, 77);
            this.btnEditBright.SubTag = null;
            this.btnEditBright.TabIndex = 157;
            this.btnEditBright.TabStop = false;
            this.btnEditBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            // 
            // btnEditDCUp
            // 
            this.btnEditDCUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditDCUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditDCUp.BackgroundImage")));
            this.btnEditDCUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditDCUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditDCUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditDCUp.ForeColor = System.Drawing.Color.White;
            this.btnEditDCUp.Location = new System.Drawing.Point(366, 342);
            this.btnEditDCUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditDCUp.Name = "btnEditDCUp";
            this.btnEditDCUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditDCUp.SubTag = null;
            this.btnEditDCUp.TabIndex = 156;
            this.btnEditDCUp.TabStop = false;
            this.btnEditDCUp.Text = "▶";
            this.btnEditDCUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditDCDown
            // 
            this.btnEditDCDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditDCDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditDCDown.BackgroundImage")));
            this.btnEditDCDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditDCDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditDCDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditDCDown.ForeColor = System.Drawing.Color.White;
            this.btnEditDCDown.Location = new System.Drawing.Point(141, 342);
            this.btnEditDCDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditDCDown.Name = "btnEditDCDown";
            this.btnEditDCDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditDCDown.SubTag = null;
            this.btnEditDCDown.TabIndex = 155;
            this.btnEditDCDown.TabStop = false;
            this.btnEditDCDown.Text = "◀";
            this.btnEditDCDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditDBUp
            // 
            this.btnEditDBUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditDBUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditDBUp.BackgroundImage")));
            this.btnEditDBUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditDBUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditDBUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditDBUp.ForeColor = System.Drawing.Color.White;
            this.btnEditDBUp.Location = new System.Drawing.Point(366, 303);
            this.btnEditDBUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditDBUp.Name = "btnEditDBUp";
            this.btnEditDBUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditDBUp.SubTag = null;
            this.btnEditDBUp.TabIndex = 154;
            this.btnEditDBUp.TabStop = false;
            this.btnEditDBUp.Text = "▶";
            this.btnEditDBUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditDBDown
            // 
            this.btnEditDBDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditDBDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditDBDown.BackgroundImage")));
            this.btnEditDBDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditDBDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditDBDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditDBDown.ForeColor = System.Drawing.Color.White;
            this.btnEditDBDown.Location = new System.Drawing.Point(141, 303);
            this.btnEditDBDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditDBDown.Name = "btnEditDBDown";
            this.btnEditDBDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditDBDown.SubTag = null;
            this.btnEditDBDown.TabIndex = 153;
            this.btnEditDBDown.TabStop = false;
            this.btnEditDBDown.Text = "◀";
            this.btnEditDBDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditRCUp
            // 
            this.btnEditRCUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditRCUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditRCUp.BackgroundImage")));
            this.btnEditRCUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditRCUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditRCUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditRCUp.ForeColor = System.Drawing.Color.White;
            this.btnEditRCUp.Location = new System.Drawing.Point(366, 246);
            this.btnEditRCUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditRCUp.Name = "btnEditRCUp";
            this.btnEditRCUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditRCUp.SubTag = null;
            this.btnEditRCUp.TabIndex = 152;
            this.btnEditRCUp.TabStop = false;
            this.btnEditRCUp.Text = "▶";
            this.btnEditRCUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditRCDown
            // 
            this.btnEditRCDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditRCDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditRCDown.BackgroundImage")));
            this.btnEditRCDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditRCDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditRCDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditRCDown.ForeColor = System.Drawing.Color.White;
            this.btnEditRCDown.Location = new System.Drawing.Point(141, 246);
            this.btnEditRCDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditRCDown.Name = "btnEditRCDown";
            this.btnEditRCDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditRCDown.SubTag = null;
            this.btnEditRCDown.TabIndex = 151;
            this.btnEditRCDown.TabStop = false;
            this.btnEditRCDown.Text = "◀";
            this.btnEditRCDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnMergeSave
            // 
            this.btnMergeSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMergeSave.FlatAppearance.BorderSize = 0;
            this.btnMergeSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMergeSave.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.btnMergeSave.ForeColor = System.Drawing.Color.White;
            this.btnMergeSave.Location = new System.Drawing.Point(21, 384);
            this.btnMergeSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMergeSave.Name = "btnMergeSave";
            this.btnMergeSave.Size = new System.Drawing.Size(142, 36);
            this.btnMergeSave.SubTag = null;
            this.btnMergeSave.TabIndex = 125;
            this.btnMergeSave.TabStop = false;
            this.btnMergeSave.Text = "Save";
            this.btnMergeSave.UseVisualStyleBackColor = false;
            this.btnMergeSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMergeSave_MouseUp);
            // 
            // btnEditRBUp
            // 
            this.btnEditRBUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditRBUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditRBUp.BackgroundImage")));
            this.btnEditRBUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditRBUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditRBUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditRBUp.ForeColor = System.Drawing.Color.White;
            this.btnEditRBUp.Location = new System.Drawing.Point(366, 207);
            this.btnEditRBUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditRBUp.Name = "btnEditRBUp";
            this.btnEditRBUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditRBUp.SubTag = null;
            this.btnEditRBUp.TabIndex = 150;
            this.btnEditRBUp.TabStop = false;
            this.btnEditRBUp.Text = "▶";
            this.btnEditRBUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditRBDown
            // 
            this.btnEditRBDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditRBDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditRBDown.BackgroundImage")));
            this.btnEditRBDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditRBDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditRBDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditRBDown.ForeColor = System.Drawing.Color.White;
            this.btnEditRBDown.Location = new System.Drawing.Point(141, 207);
            this.btnEditRBDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditRBDown.Name = "btnEditRBDown";
            this.btnEditRBDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditRBDown.SubTag = null;
            this.btnEditRBDown.TabIndex = 149;
            this.btnEditRBDown.TabStop = false;
            this.btnEditRBDown.Text = "◀";
            this.btnEditRBDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditGCUp
            // 
            this.btnEditGCUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditGCUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditGCUp.BackgroundImage")));
            this.btnEditGCUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditGCUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditGCUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditGCUp.ForeColor = System.Drawing.Color.White;
            this.btnEditGCUp.Location = new System.Drawing.Point(366, 149);
            this.btnEditGCUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditGCUp.Name = "btnEditGCUp";
            this.btnEditGCUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditGCUp.SubTag = null;
            this.btnEditGCUp.TabIndex = 148;
            this.btnEditGCUp.TabStop = false;
            this.btnEditGCUp.Text = "▶";
            this.btnEditGCUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditGCDown
            // 
            this.btnEditGCDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditGCDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditGCDown.BackgroundImage")));
            this.btnEditGCDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditGCDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditGCDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditGCDown.ForeColor = System.Drawing.Color.White;
            this.btnEditGCDown.Location = new System.Drawing.Point(141, 149);
            this.btnEditGCDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditGCDown.Name = "btnEditGCDown";
            this.btnEditGCDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditGCDown.SubTag = null;
            this.btnEditGCDown.TabIndex = 147;
            this.btnEditGCDown.TabStop = false;
            this.btnEditGCDown.Text = "◀";
            this.btnEditGCDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditGBUp
            // 
            this.btnEditGBUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditGBUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditGBUp.BackgroundImage")));
            this.btnEditGBUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditGBUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditGBUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditGBUp.ForeColor = System.Drawing.Color.White;
            this.btnEditGBUp.Location = new System.Drawing.Point(366, 110);
            this.btnEditGBUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditGBUp.Name = "btnEditGBUp";
            this.btnEditGBUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditGBUp.SubTag = null;
            this.btnEditGBUp.TabIndex = 146;
            this.btnEditGBUp.TabStop = false;
            this.btnEditGBUp.Text = "▶";
            this.btnEditGBUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditGBDown
            // 
            this.btnEditGBDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditGBDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditGBDown.BackgroundImage")));
            this.btnEditGBDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditGBDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditGBDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditGBDown.ForeColor = System.Drawing.Color.White;
            this.btnEditGBDown.Location = new System.Drawing.Point(141, 110);
            this.btnEditGBDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditGBDown.Name = "btnEditGBDown";
            this.btnEditGBDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditGBDown.SubTag = null;
            this.btnEditGBDown.TabIndex = 145;
            this.btnEditGBDown.TabStop = false;
            this.btnEditGBDown.Text = "◀";
            this.btnEditGBDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditBCUp
            // 
            this.btnEditBCUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditBCUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditBCUp.BackgroundImage")));
            this.btnEditBCUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditBCUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditBCUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditBCUp.ForeColor = System.Drawing.Color.White;
            this.btnEditBCUp.Location = new System.Drawing.Point(366, 55);
            this.btnEditBCUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditBCUp.Name = "btnEditBCUp";
            this.btnEditBCUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditBCUp.SubTag = null;
            this.btnEditBCUp.TabIndex = 144;
            this.btnEditBCUp.TabStop = false;
            this.btnEditBCUp.Text = "▶";
            this.btnEditBCUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditBCDown
            // 
            this.btnEditBCDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditBCDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditBCDown.BackgroundImage")));
            this.btnEditBCDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditBCDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditBCDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditBCDown.ForeColor = System.Drawing.Color.White;
            this.btnEditBCDown.Location = new System.Drawing.Point(141, 55);
            this.btnEditBCDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditBCDown.Name = "btnEditBCDown";
            this.btnEditBCDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditBCDown.SubTag = null;
            this.btnEditBCDown.TabIndex = 143;
            this.btnEditBCDown.TabStop = false;
            this.btnEditBCDown.Text = "◀";
            this.btnEditBCDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditBBUp
            // 
            this.btnEditBBUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditBBUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditBBUp.BackgroundImage")));
            this.btnEditBBUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditBBUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditBBUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditBBUp.ForeColor = System.Drawing.Color.White;
            this.btnEditBBUp.Location = new System.Drawing.Point(366, 16);
            this.btnEditBBUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditBBUp.Name = "btnEditBBUp";
            this.btnEditBBUp.Size = new System.Drawing.Size(31, 31);
            this.btnEditBBUp.SubTag = null;
            this.btnEditBBUp.TabIndex = 142;
            this.btnEditBBUp.TabStop = false;
            this.btnEditBBUp.Text = "▶";
            this.btnEditBBUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // btnEditBBDown
            // 
            this.btnEditBBDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnEditBBDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditBBDown.BackgroundImage")));
            this.btnEditBBDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditBBDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditBBDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnEditBBDown.ForeColor = System.Drawing.Color.White;
            this.btnEditBBDown.Location = new System.Drawing.Point(141, 16);
            this.btnEditBBDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEditBBDown.Name = "btnEditBBDown";
            this.btnEditBBDown.Size = new System.Drawing.Size(31, 31);
            this.btnEditBBDown.SubTag = null;
            this.btnEditBBDown.TabIndex = 141;
            this.btnEditBBDown.TabStop = false;
            this.btnEditBBDown.Text = "◀";
            this.btnEditBBDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseUp);
            // 
            // trbDAPIContrast
            // 
            this.trbDAPIContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbDAPIContrast.BackgroundImage")));
            this.trbDAPIContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbDAPIContrast.Location = new System.Drawing.Point(173, 342);
            this.trbDAPIContrast.MaxValue = 0D;
            this.trbDAPIContrast.MinValue = 0D;
            this.trbDAPIContrast.Name = "trbDAPIContrast";
            this.trbDAPIContrast.Size = new System.Drawing.Size(192, 31);
            this.trbDAPIContrast.SliderVertical = false;
            this.trbDAPIContrast.TabIndex = 138;
            this.trbDAPIContrast.TabStop = false;
            this.trbDAPIContrast.Value = 0D;
            // 
            // trbRFPContrast
            // 
            this.trbRFPContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbRFPContrast.BackgroundImage")));
            this.trbRFPContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbRFPContrast.Location = new System.Drawing.Point(173, 246);
            this.trbRFPContrast.MaxValue = 0D;
            this.trbRFPContrast.MinValue = 0D;
            this.trbRFPContrast.Name = "trbRFPContrast";
            this.trbRFPContrast.Size = new System.Drawing.Size(192, 31);
            this.trbRFPContrast.SliderVertical = false;
            this.trbRFPContrast.TabIndex = 137;
            this.trbRFPContrast.TabStop = false;
            this.trbRFPContrast.Value = 0D;
            // 
            // trbGFPContrast
            // 
            this.trbGFPContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbGFPContrast.BackgroundImage")));
            this.trbGFPContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbGFPContrast.Location = new System.Drawing.Point(173, 149);
            this.trbGFPContrast.MaxValue = 0D;
            this.trbGFPContrast.MinValue = 0D;
            this.trbGFPContrast.Name = "trbGFPContrast";
            this.trbGFPContrast.Size = new System.Drawing.Size(192, 31);
            this.trbGFPContrast.SliderVertical = false;
            this.trbGFPContrast.TabIndex = 136;
            this.trbGFPContrast.TabStop = false;
            this.trbGFPContrast.Value = 0D;
            // 
            // trbBrightContrast
            // 
            this.trbBrightContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbBrightContrast.BackgroundImage")));
            this.trbBrightContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbBrightContrast.Location = new System.Drawing.Point(173, 55);
            this.trbBrightContrast.MaxValue = 0D;
            this.trbBrightContrast.MinValue = 0D;
            this.trbBrightContrast.Name = "trbBrightContrast";
            this.trbBrightContrast.Size = new System.Drawing.Size(192, 31);
            this.trbBrightContrast.SliderVertical = false;
            this.trbBrightContrast.TabIndex = 135;
            this.trbBrightContrast.TabStop = false;
            this.trbBrightContrast.Value = 0D;
            // 
            // trbDAPIBrightness
            // 
            this.trbDAPIBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbDAPIBrightness.BackgroundImage")));
            this.trbDAPIBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbDAPIBrightness.Location = new System.Drawing.Point(173, 303);
            this.trbDAPIBrightness.MaxValue = 0D;
            this.trbDAPIBrightness.MinValue = 0D;
            this.trbDAPIBrightness.Name = "trbDAPIBrightness";
            this.trbDAPIBrightness.Size = new System.Drawing.Size(192, 31);
            this.trbDAPIBrightness.SliderVertical = false;
            this.trbDAPIBrightness.TabIndex = 134;
            this.trbDAPIBrightness.TabStop = false;
            this.trbDAPIBrightness.Value = 0D;
            // 
            // trbRFPBrightness
            // 
            this.trbRFPBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbRFPBrightness.BackgroundImage")));
            this.trbRFPBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbRFPBrightness.Location = new System.Drawing.Point(173, 207);
            this.trbRFPBrightness.MaxValue = 0D;
            this.trbRFPBrightness.MinValue = 0D;
            this.trbRFPBrightness.Name = "trbRFPBrightness";
            this.trbRFPBrightness.Size = new System.Drawing.Size(192, 31);
            this.trbRFPBrightness.SliderVertical = false;
            this.trbRFPBrightness.TabIndex = 133;
            this.trbRFPBrightness.TabStop = false;
            this.trbRFPBrightness.Value = 0D;
            // 
            // trbGFPBrightness
            // 
            this.trbGFPBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbGFPBrightness.BackgroundImage")));
            this.trbGFPBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbGFPBrightness.Location = new System.Drawing.Point(173, 110);
            this.trbGFPBrightness.MaxValue = 0D;
            this.trbGFPBrightness.MinValue = 0D;
            this.trbGFPBrightness.Name = "trbGFPBrightness";
            this.trbGFPBrightness.Size = new System.Drawing.Size(192, 31);
            this.trbGFPBrightness.SliderVertical = false;
            this.trbGFPBrightness.TabIndex = 132;
            this.trbGFPBrightness.TabStop = false;
            this.trbGFPBrightness.Value = 0D;
            // 
            // trbBrightBrightness
            // 
            this.trbBrightBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbBrightBrightness.BackgroundImage")));
            this.trbBrightBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbBrightBrightness.Location = new System.Drawing.Point(173, 16);
            this.trbBrightBrightness.MaxValue = 0D;
            this.trbBrightBrightness.MinValue = 0D;
            this.trbBrightBrightness.Name = "trbBrightBrightness";
            this.trbBrightBrightness.Size = new System.Drawing.Size(192, 31);
            this.trbBrightBrightness.SliderVertical = false;
            this.trbBrightBrightness.TabIndex = 131;
            this.trbBrightBrightness.TabStop = false;
            this.trbBrightBrightness.Value = 0D;
            // 
            // txtBrightContrast
            // 
            this.txtBrightContrast.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtBrightContrast.ForeColor = System.Drawing.Color.Black;
            this.txtBrightContrast.Location = new System.Drawing.Point(404, 59);
            this.txtBrightContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBrightContrast.Name = "txtBrightContrast";
            this.txtBrightContrast.Size = new System.Drawing.Size(39, 22);
            this.txtBrightContrast.TabIndex = 109;
            this.txtBrightContrast.Text = "000";
            this.txtBrightContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGFPContrast
            // 
            this.txtGFPContrast.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtGFPContrast.ForeColor = System.Drawing.Color.Black;
            this.txtGFPContrast.Location = new System.Drawing.Point(404, 153);
            this.txtGFPContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtGFPContrast.Name = "txtGFPContrast";
            this.txtGFPContrast.Size = new System.Drawing.Size(39, 22);
            this.txtGFPContrast.TabIndex = 110;
            this.txtGFPContrast.Text = "000";
            this.txtGFPContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRFPContrast
            // 
            this.txtRFPContrast.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtRFPContrast.ForeColor = System.Drawing.Color.Black;
            this.txtRFPContrast.Location = new System.Drawing.Point(404, 250);
            this.txtRFPContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRFPContrast.Name = "txtRFPContrast";
            this.txtRFPContrast.Size = new System.Drawing.Size(39, 22);
            this.txtRFPContrast.TabIndex = 111;
            this.txtRFPContrast.Text = "000";
            this.txtRFPContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDAPIContrast
            // 
            this.txtDAPIContrast.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtDAPIContrast.ForeColor = System.Drawing.Color.Black;
            this.txtDAPIContrast.Location = new System.Drawing.Point(404, 346);
            this.txtDAPIContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDAPIContrast.Name = "txtDAPIContrast";
            this.txtDAPIContrast.Size = new System.Drawing.Size(39, 22);
            this.txtDAPIContrast.TabIndex = 112;
            this.txtDAPIContrast.Text = "000";
            this.txtDAPIContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBrightBrightness
            // 
            this.txtBrightBrightness.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtBrightBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtBrightBrightness.Location = new System.Drawing.Point(404, 20);
            this.txtBrightBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBrightBrightness.Name = "txtBrightBrightness";
            this.txtBrightBrightness.Size = new System.Drawing.Size(39, 22);
            this.txtBrightBrightness.TabIndex = 101;
            this.txtBrightBrightness.Text = "000";
            this.txtBrightBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGFPBrightness
            // 
            this.txtGFPBrightness.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtGFPBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtGFPBrightness.Location = new System.Drawing.Point(404, 114);
            this.txtGFPBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtGFPBrightness.Name = "txtGFPBrightness";
            this.txtGFPBrightness.Size = new System.Drawing.Size(39, 22);
            this.txtGFPBrightness.TabIndex = 102;
            this.txtGFPBrightness.Text = "000";
            this.txtGFPBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRFPBrightness
            // 
            this.txtRFPBrightness.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtRFPBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtRFPBrightness.Location = new System.Drawing.Point(404, 211);
            this.txtRFPBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRFPBrightness.Name = "txtRFPBrightness";
            this.txtRFPBrightness.Size = new System.Drawing.Size(39, 22);
            this.txtRFPBrightness.TabIndex = 103;
            this.txtRFPBrightness.Text = "000";
            this.txtRFPBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDAPIBrightness
            // 
            this.txtDAPIBrightness.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtDAPIBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtDAPIBrightness.Location = new System.Drawing.Point(404, 307);
            this.txtDAPIBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDAPIBrightness.Name = "txtDAPIBrightness";
            this.txtDAPIBrightness.Size = new System.Drawing.Size(39, 22);
            this.txtDAPIBrightness.TabIndex = 104;
            this.txtDAPIBrightness.Text = "000";
            this.txtDAPIBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panDataExport
            // 
            this.panDataExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panDataExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panDataExport.Controls.Add(this.btnApply);
            this.panDataExport.Controls.Add(this.btnDAPIExport);
            this.panDataExport.Controls.Add(this.btnRFPExport);
            this.panDataExport.Controls.Add(this.btnGFPExport);
            this.panDataExport.Controls.Add(this.btnBrightExport);
            this.panDataExport.Controls.Add(this.picExportPlate);
            this.panDataExport.Location = new System.Drawing.Point(922, 787);
            this.panDataExport.Name = "panDataExport";
            this.panDataExport.Size = new System.Drawing.Size(433, 228);
            this.panDataExport.TabIndex = 143;
            this.panDataExport.Tag = "P1";
            this.panDataExport.Visible = false;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(331, 169);
            this.btnApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(89, 42);
            this.btnApply.SubTag = null;
            this.btnApply.TabIndex = 163;
            this.btnApply.TabStop = false;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApply_MouseUp);
            // 
            // btnDAPIExport
            // 
            this.btnDAPIExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDAPIExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDAPIExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.btnDAPIExport.FlatAppearance.BorderSize = 0;
            this.btnDAPIExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDAPIExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnDAPIExport.ForeColor = System.Drawing.Color.White;
            this.btnDAPIExport.Location = new System.Drawing.Point(331, 120);
            this.btnDAPIExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDAPIExport.Name = "btnDAPIExport";
            this.btnDAPIExport.Size = new System.Drawing.Size(89, 27);
            this.btnDAPIExport.SubTag = null;
            this.btnDAPIExport.TabIndex = 165;
            this.btnDAPIExport.TabStop = false;
            this.btnDAPIExport.Text = "DAPI";
            this.btnDAPIExport.UseVisualStyleBackColor = false;
            this.btnDAPIExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDAPIExport_MouseUp);
            // 
            // btnRFPExport
            // 
            this.btnRFPExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRFPExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRFPExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.btnRFPExport.FlatAppearance.BorderSize = 0;
            this.btnRFPExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRFPExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRFPExport.ForeColor = System.Drawing.Color.White;
            this.btnRFPExport.Location = new System.Drawing.Point(331, 86);
            this.btnRFPExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRFPExport.Name = "btnRFPExport";
            this.btnRFPExport.Size = new System.Drawing.Size(89, 27);
            this.btnRFPExport.SubTag = null;
            this.btnRFPExport.TabIndex = 164;
            this.btnRFPExport.TabStop = false;
            this.btnRFPExport.Text = "RFP";
            this.btnRFPExport.UseVisualStyleBackColor = false;
            this.btnRFPExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRFPExport_MouseUp);
            // 
            // btnGFPExport
            // 
            this.btnGFPExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnGFPExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGFPExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.btnGFPExport.FlatAppearance.BorderSize = 0;
            this.btnGFPExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGFPExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnGFPExport.ForeColor = System.Drawing.Color.White;
            this.btnGFPExport.Location = new System.Drawing.Point(331, 52);
            this.btnGFPExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGFPExport.Name = "btnGFPExport";
            this.btnGFPExport.Size = new System.Drawing.Size(89, 27);
            this.btnGFPExport.SubTag = null;
            this.btnGFPExport.TabIndex = 163;
            this.btnGFPExport.TabStop = false;
            this.btnGFPExport.Text = "GFP";
            this.btnGFPExport.UseVisualStyleBackColor = false;
            this.btnGFPExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnGFPExport_MouseUp);
            // 
            // btnBrightExport
            // 
            this.btnBrightExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnBrightExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrightExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(178)))));
            this.btnBrightExport.FlatAppearance.BorderSize = 0;
            this.btnBrightExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrightExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnBrightExport.ForeColor = System.Drawing.Color.White;
            this.btnBrightExport.Location = new System.Drawing.Point(331, 17);
            this.btnBrightExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBrightExport.Name = "btnBrightExport";
            this.btnBrightExport.Size = new System.Drawing.Size(89, 27);
            this.btnBrightExport.SubTag = null;
            this.btnBrightExport.TabIndex = 162;
            this.btnBrightExport.TabStop = false;
            this.btnBrightExport.Text = "BRIGHT";
            this.btnBrightExport.UseVisualStyleBackColor = false;
            this.btnBrightExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBrightExport_MouseUp);
            // 
            // picExportPlate
            // 
            this.picExportPlate.BackColor = System.Drawing.Color.White;
            this.picExportPlate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExportPlate.Location = new System.Drawing.Point(17, 17);
            this.picExportPlate.Name = "picExportPlate";
            this.picExportPlate.Size = new System.Drawing.Size(302, 194);
            this.picExportPlate.TabIndex = 83;
            this.picExportPlate.TabStop = false;
            this.picExportPlate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picExportPlate_MouseDown);
            this.picExportPlate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picExportPlate_MouseMove);
            this.picExportPlate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picExportPlate_MouseUp);
            // 
            // txtTitle
            // 
            this.txtTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtTitle.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.txtTitle.ForeColor = System.Drawing.Color.Black;
            this.txtTitle.Location = new System.Drawing.Point(1425, 23);
            this.txtTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(397, 24);
            this.txtTitle.TabIndex = 149;
            this.txtTitle.Tag = "";
            // 
            // PreviewBackgroundWorker
            // 
            this.PreviewBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PreviewBackgroundWorker_DoWork);
            this.PreviewBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PreviewBackgroundWorker_RunWorkerCompleted);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            this.toolTip.UseAnimation = false;
            this.toolTip.UseFading = false;
            // 
            // VideoDurationTimer
            // 
            this.VideoDurationTimer.Interval = 10;
            this.VideoDurationTimer.Tick += new System.EventHandler(this.VideoDurationTimer_Tick);
            // 
            // SlideShowBackgroundWorker
            // 
            this.SlideShowBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SlideShowBackgroundWorker_DoWork);
            this.SlideShowBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SlideShowBackgroundWorker_RunWorkerCompleted);
            // 
            // panZStack
            // 
            this.panZStack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panZStack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panZStack.Controls.Add(this.ZStackList);
            this.panZStack.Controls.Add(this.btnFineFocus);
            this.panZStack.Controls.Add(this.btnApplyAllCycle);
            this.panZStack.Controls.Add(this.btnZStackUp);
            this.panZStack.Controls.Add(this.lblApplyAllCycle);
            this.panZStack.Controls.Add(this.btnApplyAllWell);
            this.panZStack.Controls.Add(this.btnZStackDown);
            this.panZStack.Controls.Add(this.btnStackRollBack);
            this.panZStack.Controls.Add(this.lblApplyAllWell);
            this.panZStack.Controls.Add(this.label34);
            this.panZStack.Controls.Add(this.btnApplyStack);
            this.panZStack.Location = new System.Drawing.Point(1195, 16);
            this.panZStack.Name = "panZStack";
            this.panZStack.Size = new System.Drawing.Size(156, 1027);
            this.panZStack.TabIndex = 153;
            this.panZStack.Tag = "P1";
            this.panZStack.Visible = false;
            // 
            // ZStackList
            // 
            this.ZStackList.AllowUserToAddRows = false;
            this.ZStackList.AllowUserToDeleteRows = false;
            this.ZStackList.AllowUserToResizeColumns = false;
            this.ZStackList.AllowUserToResizeRows = false;
            this.ZStackList.BackgroundColor = System.Drawing.Color.White;
            this.ZStackList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.ZStackList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ZStackList.Location = new System.Drawing.Point(3, 30);
            this.ZStackList.MultiSelect = false;
            this.ZStackList.Name = "ZStackList";
            this.ZStackList.ReadOnly = true;
            this.ZStackList.RowTemplate.Height = 23;
            this.ZStackList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ZStackList.Size = new System.Drawing.Size(148, 774);
            this.ZStackList.TabIndex = 217;
            this.ZStackList.SelectionChanged += new System.EventHandler(this.ZStackList_SelectionChanged);
            // 
            // btnFineFocus
            // 
            this.btnFineFocus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFineFocus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFineFocus.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnFineFocus.FlatAppearance.BorderSize = 0;
            this.btnFineFocus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFineFocus.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnFineFocus.ForeColor = System.Drawing.Color.White;
            this.btnFineFocus.Location = new System.Drawing.Point(3, 911);
            this.btnFineFocus.Name = "btnFineFocus";
            this.btnFineFocus.Size = new System.Drawing.Size(148, 27);
            this.btnFineFocus.SubTag = null;
            this.btnFineFocus.TabIndex = 193;
            this.btnFineFocus.TabStop = false;
            this.btnFineFocus.Text = "Auto Apply";
            this.btnFineFocus.UseVisualStyleBackColor = false;
            this.btnFineFocus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFineFocus_MouseUp);
            // 
            // btnApplyAllCycle
            // 
            this.btnApplyAllCycle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnApplyAllCycle.BackgroundImage = global::JuLIStage.Properties.Resources.활성원;
            this.btnApplyAllCycle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnApplyAllCycle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplyAllCycle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnApplyAllCycle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnApplyAllCycle.Location = new System.Drawing.Point(111, 853);
            this.btnApplyAllCycle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplyAllCycle.Name = "btnApplyAllCycle";
            this.btnApplyAllCycle.Size = new System.Drawing.Size(21, 21);
            this.btnApplyAllCycle.SubTag = null;
            this.btnApplyAllCycle.TabIndex = 191;
            this.btnApplyAllCycle.TabStop = false;
            this.btnApplyAllCycle.Tag = "B1";
            this.btnApplyAllCycle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblApplyAllCycle_MouseUp);
            // 
            // btnZStackUp
            // 
            this.btnZStackUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnZStackUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZStackUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnZStackUp.FlatAppearance.BorderSize = 0;
            this.btnZStackUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZStackUp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnZStackUp.ForeColor = System.Drawing.Color.White;
            this.btnZStackUp.Location = new System.Drawing.Point(3, 811);
            this.btnZStackUp.Name = "btnZStackUp";
            this.btnZStackUp.Size = new System.Drawing.Size(73, 27);
            this.btnZStackUp.SubTag = null;
            this.btnZStackUp.TabIndex = 186;
            this.btnZStackUp.TabStop = false;
            this.btnZStackUp.Text = "▲";
            this.btnZStackUp.UseVisualStyleBackColor = false;
            this.btnZStackUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZStackUp_MouseDown);
            this.btnZStackUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZStackUp_MouseUp);
            // 
            // lblApplyAllCycle
            // 
            this.lblApplyAllCycle.AutoSize = true;
            this.lblApplyAllCycle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblApplyAllCycle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblApplyAllCycle.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.lblApplyAllCycle.ForeColor = System.Drawing.Color.Black;
            this.lblApplyAllCycle.Location = new System.Drawing.Point(9, 854);
            this.lblApplyAllCycle.Name = "lblApplyAllCycle";
            this.lblApplyAllCycle.Size = new System.Drawing.Size(89, 20);
            this.lblApplyAllCycle.TabIndex = 192;
            this.lblApplyAllCycle.Text = "Every Cycles";
            this.lblApplyAllCycle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblApplyAllCycle_MouseUp);
            // 
            // btnApplyAllWell
            // 
            this.btnApplyAllWell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnApplyAllWell.BackgroundImage = global::JuLIStage.Properties.Resources.활성원;
            this.btnApplyAllWell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnApplyAllWell.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplyAllWell.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnApplyAllWell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnApplyAllWell.Location = new System.Drawing.Point(111, 881);
            this.btnApplyAllWell.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplyAllWell.Name = "btnApplyAllWell";
            this.btnApplyAllWell.Size = new System.Drawing.Size(21, 21);
            this.btnApplyAllWell.SubTag = null;
            this.btnApplyAllWell.TabIndex = 189;
            this.btnApplyAllWell.TabStop = false;
            this.btnApplyAllWell.Tag = "B1";
            this.btnApplyAllWell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblApplyAll_MouseUp_1);
            // 
            // btnZStackDown
            // 
            this.btnZStackDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnZStackDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZStackDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnZStackDown.FlatAppearance.BorderSize = 0;
            this.btnZStackDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZStackDown.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnZStackDown.ForeColor = System.Drawing.Color.White;
            this.btnZStackDown.Location = new System.Drawing.Point(78, 811);
            this.btnZStackDown.Name = "btnZStackDown";
            this.btnZStackDown.Size = new System.Drawing.Size(73, 27);
            this.btnZStackDown.SubTag = null;
            this.btnZStackDown.TabIndex = 185;
            this.btnZStackDown.TabStop = false;
            this.btnZStackDown.Text = "▼";
            this.btnZStackDown.UseVisualStyleBackColor = false;
            this.btnZStackDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZStackDown_MouseDown);
            this.btnZStackDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZStackDown_MouseUp);
            // 
            // btnStackRollBack
            // 
            this.btnStackRollBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnStackRollBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStackRollBack.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnStackRollBack.FlatAppearance.BorderSize = 0;
            this.btnStackRollBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStackRollBack.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnStackRollBack.ForeColor = System.Drawing.Color.White;
            this.btnStackRollBack.Location = new System.Drawing.Point(3, 960);
            this.btnStackRollBack.Name = "btnStackRollBack";
            this.btnStackRollBack.Size = new System.Drawing.Size(148, 27);
            this.btnStackRollBack.SubTag = null;
            this.btnStackRollBack.TabIndex = 184;
            this.btnStackRollBack.TabStop = false;
            this.btnStackRollBack.Text = "Roll Back";
            this.btnStackRollBack.UseVisualStyleBackColor = false;
            this.btnStackRollBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStackRollBack_MouseUp);
            // 
            // lblApplyAllWell
            // 
            this.lblApplyAllWell.AutoSize = true;
            this.lblApplyAllWell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblApplyAllWell.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblApplyAllWell.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.lblApplyAllWell.ForeColor = System.Drawing.Color.Black;
            this.lblApplyAllWell.Location = new System.Drawing.Point(9, 881);
            this.lblApplyAllWell.Name = "lblApplyAllWell";
            this.lblApplyAllWell.Size = new System.Drawing.Size(66, 20);
            this.lblApplyAllWell.TabIndex = 190;
            this.lblApplyAllWell.Text = "All Wells";
            this.lblApplyAllWell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblApplyAll_MouseUp_1);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label34.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(4, 3);
            this.label34.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(74, 25);
            this.label34.TabIndex = 181;
            this.label34.Text = "Z-Stack";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnApplyStack
            // 
            this.btnApplyStack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnApplyStack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplyStack.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnApplyStack.FlatAppearance.BorderSize = 0;
            this.btnApplyStack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyStack.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnApplyStack.ForeColor = System.Drawing.Color.White;
            this.btnApplyStack.Location = new System.Drawing.Point(3, 993);
            this.btnApplyStack.Name = "btnApplyStack";
            this.btnApplyStack.Size = new System.Drawing.Size(148, 27);
            this.btnApplyStack.SubTag = null;
            this.btnApplyStack.TabIndex = 4;
            this.btnApplyStack.TabStop = false;
            this.btnApplyStack.Text = "Apply";
            this.btnApplyStack.UseVisualStyleBackColor = false;
            this.btnApplyStack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApplyStack_MouseUp);
            // 
            // ZStackImageLoadBackgroundWorker
            // 
            this.ZStackImageLoadBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ZStackImageLoadBackgroundWorker_DoWork);
            this.ZStackImageLoadBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ZStackImageLoadBackgroundWorker_RunWorkerCompleted);
            // 
            // panLabelList
            // 
            this.panLabelList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panLabelList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panLabelList.Controls.Add(this.LabelList);
            this.panLabelList.Controls.Add(this.label57);
            this.panLabelList.Controls.Add(this.btnGotoLabel);
            this.panLabelList.Location = new System.Drawing.Point(1080, 16);
            this.panLabelList.Name = "panLabelList";
            this.panLabelList.Size = new System.Drawing.Size(275, 363);
            this.panLabelList.TabIndex = 215;
            this.panLabelList.Tag = "P1";
            this.panLabelList.Visible = false;
            // 
            // LabelList
            // 
            this.LabelList.BackColor = System.Drawing.Color.White;
            this.LabelList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.LabelList.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.LabelList.ForeColor = System.Drawing.Color.Black;
            this.LabelList.FormattingEnabled = true;
            this.LabelList.ItemHeight = 22;
            this.LabelList.Location = new System.Drawing.Point(7, 36);
            this.LabelList.Name = "LabelList";
            this.LabelList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LabelList.ShowScrollbar = true;
            this.LabelList.Size = new System.Drawing.Size(263, 288);
            this.LabelList.SubTag = null;
            this.LabelList.TabIndex = 202;
            this.LabelList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LabelList_MouseDoubleClick);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label57.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.label57.ForeColor = System.Drawing.Color.Black;
            this.label57.Location = new System.Drawing.Point(5, 7);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(139, 25);
            this.label57.TabIndex = 175;
            this.label57.Text = "Annotation List";
            // 
            // btnGotoLabel
            // 
            this.btnGotoLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnGotoLabel.FlatAppearance.BorderSize = 0;
            this.btnGotoLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGotoLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnGotoLabel.ForeColor = System.Drawing.Color.White;
            this.btnGotoLabel.Location = new System.Drawing.Point(7, 329);
            this.btnGotoLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGotoLabel.Name = "btnGotoLabel";
            this.btnGotoLabel.Size = new System.Drawing.Size(263, 28);
            this.btnGotoLabel.SubTag = null;
            this.btnGotoLabel.TabIndex = 133;
            this.btnGotoLabel.TabStop = false;
            this.btnGotoLabel.Text = "Go to position";
            this.btnGotoLabel.UseVisualStyleBackColor = false;
            this.btnGotoLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnGotoLabel_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Items.Add("Delete").MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuDelete_Click);
            this.contextMenuStrip1.Items.Add("Rename").MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuRename_Click);
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label1.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(1363, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 24);
            this.label1.TabIndex = 209;
            this.label1.Text = "Title";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FolderList
            // 
            this.FolderList.AllowUserToAddRows = false;
            this.FolderList.AllowUserToDeleteRows = false;
            this.FolderList.BackgroundColor = System.Drawing.Color.White;
            this.FolderList.ContextMenuStrip = this.contextMenuStrip1;
            this.FolderList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FolderList.Location = new System.Drawing.Point(1358, 54);
            this.FolderList.MultiSelect = false;
            this.FolderList.Name = "FolderList";
            this.FolderList.ReadOnly = true;
            this.FolderList.RowTemplate.Height = 23;
            this.FolderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FolderList.Size = new System.Drawing.Size(470, 273);
            this.FolderList.TabIndex = 216;
            this.FolderList.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FolderList_Scroll);
            this.FolderList.SelectionChanged += new System.EventHandler(this.FolderList_SelectedIndexChanged);
            this.FolderList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FolderList_MouseDown);
            this.FolderList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FolderList_MouseUp);
            // 
            // btnDataEdit
            // 
            this.btnDataEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDataEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDataEdit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnDataEdit.FlatAppearance.BorderSize = 0;
            this.btnDataEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDataEdit.Font = new System.Drawing.Font("Segoe UI", 16.25F);
            this.btnDataEdit.ForeColor = System.Drawing.Color.White;
            this.btnDataEdit.Location = new System.Drawing.Point(1675, 1015);
            this.btnDataEdit.Name = "btnDataEdit";
            this.btnDataEdit.Size = new System.Drawing.Size(155, 45);
            this.btnDataEdit.SubTag = null;
            this.btnDataEdit.TabIndex = 209;
            this.btnDataEdit.TabStop = false;
            this.btnDataEdit.Text = "Edit";
            this.btnDataEdit.UseVisualStyleBackColor = false;
            this.btnDataEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDataEdit_MouseUp);
            // 
            // btnPlay
            // 
            this.btnPlay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlay.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnPlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPlay.Location = new System.Drawing.Point(94, 1035);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(40, 29);
            this.btnPlay.SubTag = null;
            this.btnPlay.TabIndex = 138;
            this.btnPlay.TabStop = false;
            this.btnPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlay_MouseUp);
            // 
            // btnRewind
            // 
            this.btnRewind.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRewind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRewind.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRewind.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRewind.Location = new System.Drawing.Point(14, 1035);
            this.btnRewind.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(40, 29);
            this.btnRewind.SubTag = null;
            this.btnRewind.TabIndex = 136;
            this.btnRewind.TabStop = false;
            this.btnRewind.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRewind_MouseUp);
            // 
            // btnForward
            // 
            this.btnForward.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnForward.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnForward.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnForward.Location = new System.Drawing.Point(213, 1035);
            this.btnForward.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(40, 29);
            this.btnForward.SubTag = null;
            this.btnForward.TabIndex = 135;
            this.btnForward.TabStop = false;
            this.btnForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnForward_MouseUp);
            // 
            // btnSlowPlay
            // 
            this.btnSlowPlay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSlowPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSlowPlay.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnSlowPlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSlowPlay.Location = new System.Drawing.Point(54, 1035);
            this.btnSlowPlay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSlowPlay.Name = "btnSlowPlay";
            this.btnSlowPlay.Size = new System.Drawing.Size(40, 29);
            this.btnSlowPlay.SubTag = null;
            this.btnSlowPlay.TabIndex = 134;
            this.btnSlowPlay.TabStop = false;
            this.btnSlowPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSlowPlay_MouseUp);
            // 
            // btnFastPlay
            // 
            this.btnFastPlay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFastPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFastPlay.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnFastPlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnFastPlay.Location = new System.Drawing.Point(173, 1035);
            this.btnFastPlay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFastPlay.Name = "btnFastPlay";
            this.btnFastPlay.Size = new System.Drawing.Size(40, 29);
            this.btnFastPlay.SubTag = null;
            this.btnFastPlay.TabIndex = 133;
            this.btnFastPlay.TabStop = false;
            this.btnFastPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFastPlay_MouseUp);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStop.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnStop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnStop.Location = new System.Drawing.Point(134, 1035);
            this.btnStop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(40, 29);
            this.btnStop.SubTag = null;
            this.btnStop.TabIndex = 132;
            this.btnStop.TabStop = false;
            this.btnStop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStop_MouseUp);
            // 
            // SliderMovie
            // 
            this.SliderMovie.BackgroundImage = global::JuLIStage.Properties.Resources.data_player_화면_바;
            this.SliderMovie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SliderMovie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.SliderMovie.Location = new System.Drawing.Point(260, 1044);
            this.SliderMovie.MaxValue = 0D;
            this.SliderMovie.MinValue = 0D;
            this.SliderMovie.Name = "SliderMovie";
            this.SliderMovie.point = new System.Drawing.Point(0, 0);
            this.SliderMovie.Size = new System.Drawing.Size(1090, 16);
            this.SliderMovie.SliderVertical = true;
            this.SliderMovie.SubTag = null;
            this.SliderMovie.TabIndex = 114;
            this.SliderMovie.Value = 0D;
            // 
            // btnDataExport
            // 
            this.btnDataExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDataExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDataExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnDataExport.FlatAppearance.BorderSize = 0;
            this.btnDataExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDataExport.Font = new System.Drawing.Font("Segoe UI", 16.25F);
            this.btnDataExport.ForeColor = System.Drawing.Color.White;
            this.btnDataExport.Location = new System.Drawing.Point(1364, 1015);
            this.btnDataExport.Name = "btnDataExport";
            this.btnDataExport.Size = new System.Drawing.Size(155, 45);
            this.btnDataExport.SubTag = null;
            this.btnDataExport.TabIndex = 0;
            this.btnDataExport.TabStop = false;
            this.btnDataExport.Text = "Export";
            this.btnDataExport.UseVisualStyleBackColor = false;
            this.btnDataExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDataExport_MouseUp);
            // 
            // FormData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::JuLIStage.Properties.Resources.data_bg;
            this.ClientSize = new System.Drawing.Size(1837, 1066);
            this.Controls.Add(this.panZStack);
            this.Controls.Add(this.panDataExport);
            this.Controls.Add(this.panLabelList);
            this.Controls.Add(this.FolderList);
            this.Controls.Add(this.panOveray);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDataEdit);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnRewind);
            this.Controls.Add(this.btnForward);
            this.Controls.Add(this.btnSlowPlay);
            this.Controls.Add(this.btnFastPlay);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.panPlate);
            this.Controls.Add(this.SliderMovie);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.btnDataExport);
            this.Controls.Add(this.picView);
            this.Controls.Add(this.panDataInfomation);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormData";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormData_FormClosed);
            this.Load += new System.EventHandler(this.FormData_Load);
            this.VisibleChanged += new System.EventHandler(this.FormData_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlate)).EndInit();
            this.panPlate.ResumeLayout(false);
            this.panPlate.PerformLayout();
            this.panFulidigm.ResumeLayout(false);
            this.panFulidigm.PerformLayout();
            this.panWell.ResumeLayout(false);
            this.panDataInfomation.ResumeLayout(false);
            this.panDataInfomation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drvInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScaleBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeStamp2)).EndInit();
            this.panOveray.ResumeLayout(false);
            this.panOveray.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDAPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditDBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditRBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditGBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbDAPIContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbRFPContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbGFPContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbDAPIBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbRFPBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbGFPBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightBrightness)).EndInit();
            this.panDataExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picExportPlate)).EndInit();
            this.panZStack.ResumeLayout(false);
            this.panZStack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZStackList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyAllCycle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyAllWell)).EndInit();
            this.panLabelList.ResumeLayout(false);
            this.panLabelList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FolderList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRewind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSlowPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFastPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

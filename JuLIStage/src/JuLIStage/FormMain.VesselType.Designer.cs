namespace JuLIStage
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.trbRFPContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbRFPContrast.Location = new System.Drawing.Point(183, 364);
            this.trbRFPContrast.MaxValue = 100D;
            this.trbRFPContrast.MinValue = -100D;
            this.trbRFPContrast.Name = "trbRFPContrast";
            this.trbRFPContrast.Size = new System.Drawing.Size(190, 30);
            this.trbRFPContrast.SliderVertical = false;
            this.trbRFPContrast.TabIndex = 132;
            this.trbRFPContrast.TabStop = false;
            this.trbRFPContrast.Value = 0D;
            // 
            // trbGFPContrast
            // 
            this.trbGFPContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbGFPContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbGFPContrast.BackgroundImage")));
            this.trbGFPContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbGFPContrast.Location = new System.Drawing.Point(183, 246);
            this.trbGFPContrast.MaxValue = 100D;
            this.trbGFPContrast.MinValue = -100D;
            this.trbGFPContrast.Name = "trbGFPContrast";
            this.trbGFPContrast.Size = new System.Drawing.Size(190, 30);
            this.trbGFPContrast.SliderVertical = false;
            this.trbGFPContrast.TabIndex = 131;
            this.trbGFPContrast.TabStop = false;
            this.trbGFPContrast.Value = 0D;
            // 
            // trbBrightContrast
            // 
            this.trbBrightContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbBrightContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbBrightContrast.BackgroundImage")));
            this.trbBrightContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbBrightContrast.Location = new System.Drawing.Point(183, 127);
            this.trbBrightContrast.MaxValue = 100D;
            this.trbBrightContrast.MinValue = -100D;
            this.trbBrightContrast.Name = "trbBrightContrast";
            this.trbBrightContrast.Size = new System.Drawing.Size(190, 30);
            this.trbBrightContrast.SliderVertical = false;
            this.trbBrightContrast.TabIndex = 130;
            this.trbBrightContrast.TabStop = false;
            this.trbBrightContrast.Value = 0D;
            // 
            // trbDAPIContrast
            // 
            this.trbDAPIContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbDAPIContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbDAPIContrast.BackgroundImage")));
            this.trbDAPIContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbDAPIContrast.Location = new System.Drawing.Point(183, 482);
            this.trbDAPIContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.trbDAPIContrast.MaxValue = 100D;
            this.trbDAPIContrast.MinValue = -100D;
            this.trbDAPIContrast.Name = "trbDAPIContrast";
            this.trbDAPIContrast.Size = new System.Drawing.Size(190, 30);
            this.trbDAPIContrast.SliderVertical = false;
            this.trbDAPIContrast.TabIndex = 129;
            this.trbDAPIContrast.TabStop = false;
            this.trbDAPIContrast.Value = 0D;
            // 
            // trbRFPBrightness
            // 
            this.trbRFPBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbRFPBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbRFPBrightness.BackgroundImage")));
            this.trbRFPBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbRFPBrightness.Location = new System.Drawing.Point(183, 313);
            this.trbRFPBrightness.MaxValue = 200D;
            this.trbRFPBrightness.MinValue = 1D;
            this.trbRFPBrightness.Name = "trbRFPBrightness";
            this.trbRFPBrightness.Size = new System.Drawing.Size(190, 30);
            this.trbRFPBrightness.SliderVertical = false;
            this.trbRFPBrightness.TabIndex = 128;
            this.trbRFPBrightness.TabStop = false;
            this.trbRFPBrightness.Value = 100D;
            // 
            // trbGFPBrightness
            // 
            this.trbGFPBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbGFPBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbGFPBrightness.BackgroundImage")));
            this.trbGFPBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbGFPBrightness.Location = new System.Drawing.Point(183, 195);
            this.trbGFPBrightness.MaxValue = 200D;
            this.trbGFPBrightness.MinValue = 1D;
            this.trbGFPBrightness.Name = "trbGFPBrightness";
            this.trbGFPBrightness.Size = new System.Drawing.Size(190, 30);
            this.trbGFPBrightness.SliderVertical = false;
            this.trbGFPBrightness.TabIndex = 127;
            this.trbGFPBrightness.TabStop = false;
            this.trbGFPBrightness.Value = 100D;
            // 
            // trbBrightBrightness
            // 
            this.trbBrightBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbBrightBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbBrightBrightness.BackgroundImage")));
            this.trbBrightBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbBrightBrightness.Location = new System.Drawing.Point(183, 77);
            this.trbBrightBrightness.MaxValue = 200D;
            this.trbBrightBrightness.MinValue = 1D;
            this.trbBrightBrightness.Name = "trbBrightBrightness";
            this.trbBrightBrightness.Size = new System.Drawing.Size(190, 30);
            this.trbBrightBrightness.SliderVertical = false;
            this.trbBrightBrightness.TabIndex = 126;
            this.trbBrightBrightness.TabStop = false;
            this.trbBrightBrightness.Value = 100D;
            // 
            // trbDAPIBrightness
            // 
            this.trbDAPIBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbDAPIBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbDAPIBrightness.BackgroundImage")));
            this.trbDAPIBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbDAPIBrightness.Location = new System.Drawing.Point(183, 431);
            this.trbDAPIBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.trbDAPIBrightness.MaxValue = 200D;
            this.trbDAPIBrightness.MinValue = 1D;
            this.trbDAPIBrightness.Name = "trbDAPIBrightness";
            this.trbDAPIBrightness.Size = new System.Drawing.Size(190, 30);
            this.trbDAPIBrightness.SliderVertical = false;
            this.trbDAPIBrightness.TabIndex = 125;
            this.trbDAPIBrightness.TabStop = false;
            this.trbDAPIBrightness.Value = 100D;
            // 
            // txtBrightContrast
            // 
            this.txtBrightContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtBrightContrast.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBrightContrast.ForeColor = System.Drawing.Color.Black;
            this.txtBrightContrast.Location = new System.Drawing.Point(405, 132);
            this.txtBrightContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBrightContrast.Name = "txtBrightContrast";
            this.txtBrightContrast.Size = new System.Drawing.Size(41, 22);
            this.txtBrightContrast.TabIndex = 117;
            this.txtBrightContrast.Text = "0";
            this.txtBrightContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGFPContrast
            // 
            this.txtGFPContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtGFPContrast.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtGFPContrast.ForeColor = System.Drawing.Color.Black;
            this.txtGFPContrast.Location = new System.Drawing.Point(405, 251);
            this.txtGFPContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtGFPContrast.Name = "txtGFPContrast";
            this.txtGFPContrast.Size = new System.Drawing.Size(41, 22);
            this.txtGFPContrast.TabIndex = 118;
            this.txtGFPContrast.Text = "0";
            this.txtGFPContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRFPContrast
            // 
            this.txtRFPContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtRFPContrast.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtRFPContrast.ForeColor = System.Drawing.Color.Black;
            this.txtRFPContrast.Location = new System.Drawing.Point(405, 368);
            this.txtRFPContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRFPContrast.Name = "txtRFPContrast";
            this.txtRFPContrast.Size = new System.Drawing.Size(41, 22);
            this.txtRFPContrast.TabIndex = 119;
            this.txtRFPContrast.Text = "0";
            this.txtRFPContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDAPIContrast
            // 
            this.txtDAPIContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtDAPIContrast.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtDAPIContrast.ForeColor = System.Drawing.Color.Black;
            this.txtDAPIContrast.Location = new System.Drawing.Point(405, 486);
            this.txtDAPIContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDAPIContrast.Name = "txtDAPIContrast";
            this.txtDAPIContrast.Size = new System.Drawing.Size(41, 22);
            this.txtDAPIContrast.TabIndex = 120;
            this.txtDAPIContrast.Text = "0";
            this.txtDAPIContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDAPIBrightness
            // 
            this.txtDAPIBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtDAPIBrightness.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtDAPIBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtDAPIBrightness.Location = new System.Drawing.Point(405, 435);
            this.txtDAPIBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDAPIBrightness.Name = "txtDAPIBrightness";
            this.txtDAPIBrightness.Size = new System.Drawing.Size(41, 22);
            this.txtDAPIBrightness.TabIndex = 82;
            this.txtDAPIBrightness.Text = "100";
            this.txtDAPIBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRFPBrightness
            // 
            this.txtRFPBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtRFPBrightness.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtRFPBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtRFPBrightness.Location = new System.Drawing.Point(405, 317);
            this.txtRFPBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRFPBrightness.Name = "txtRFPBrightness";
            this.txtRFPBrightness.Size = new System.Drawing.Size(41, 22);
            this.txtRFPBrightness.TabIndex = 80;
            this.txtRFPBrightness.Text = "100";
            this.txtRFPBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGFPBrightness
            // 
            this.txtGFPBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtGFPBrightness.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtGFPBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtGFPBrightness.Location = new System.Drawing.Point(405, 200);
            this.txtGFPBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtGFPBrightness.Name = "txtGFPBrightness";
            this.txtGFPBrightness.Size = new System.Drawing.Size(41, 22);
            this.txtGFPBrightness.TabIndex = 78;
            this.txtGFPBrightness.Text = "100";
            this.txtGFPBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBrightBrightness
            // 
            this.txtBrightBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtBrightBrightness.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBrightBrightness.ForeColor = System.Drawing.Color.Black;
            this.txtBrightBrightness.Location = new System.Drawing.Point(405, 82);
            this.txtBrightBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBrightBrightness.Name = "txtBrightBrightness";
            this.txtBrightBrightness.Size = new System.Drawing.Size(41, 22);
            this.txtBrightBrightness.TabIndex = 76;
            this.txtBrightBrightness.Text = "100";
            this.txtBrightBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkOverRayRFP
            // 
            this.chkOverRayRFP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.chkOverRayRFP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkOverRayRFP.Enabled = false;
            this.chkOverRayRFP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkOverRayRFP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkOverRayRFP.Location = new System.Drawing.Point(21, 315);
            this.chkOverRayRFP.Name = "chkOverRayRFP";
            this.chkOverRayRFP.Size = new System.Drawing.Size(26, 75);
            this.chkOverRayRFP.SubTag = null;
            this.chkOverRayRFP.TabIndex = 67;
            this.chkOverRayRFP.TabStop = false;
            this.chkOverRayRFP.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            this.chkOverRayRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            // 
            // chkOverRayDAPI
            // 
            this.chkOverRayDAPI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.chkOverRayDAPI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkOverRayDAPI.Enabled = false;
            this.chkOverRayDAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkOverRayDAPI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkOverRayDAPI.Location = new System.Drawing.Point(21, 433);
            this.chkOverRayDAPI.Name = "chkOverRayDAPI";
            this.chkOverRayDAPI.Size = new System.Drawing.Size(26, 75);
            this.chkOverRayDAPI.SubTag = null;
            this.chkOverRayDAPI.TabIndex = 73;
            this.chkOverRayDAPI.TabStop = false;
            this.chkOverRayDAPI.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            this.chkOverRayDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            // 
            // chkOverRayGFP
            // 
            this.chkOverRayGFP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.chkOverRayGFP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkOverRayGFP.Enabled = false;
            this.chkOverRayGFP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkOverRayGFP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkOverRayGFP.Location = new System.Drawing.Point(21, 197);
            this.chkOverRayGFP.Name = "chkOverRayGFP";
            this.chkOverRayGFP.Size = new System.Drawing.Size(26, 75);
            this.chkOverRayGFP.SubTag = null;
            this.chkOverRayGFP.TabIndex = 66;
            this.chkOverRayGFP.TabStop = false;
            this.chkOverRayGFP.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            this.chkOverRayGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            // 
            // chkOverRayBright
            // 
            this.chkOverRayBright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.chkOverRayBright.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkOverRayBright.Enabled = false;
            this.chkOverRayBright.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkOverRayBright.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkOverRayBright.Location = new System.Drawing.Point(21, 79);
            this.chkOverRayBright.Name = "chkOverRayBright";
            this.chkOverRayBright.Size = new System.Drawing.Size(26, 75);
            this.chkOverRayBright.SubTag = null;
            this.chkOverRayBright.TabIndex = 65;
            this.chkOverRayBright.TabStop = false;
            this.chkOverRayBright.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            this.chkOverRayBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkOverRay_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(52, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(17, 15);
            this.panel1.TabIndex = 103;
            this.panel1.Visible = false;
            this.InitbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.InitbackgroundWorker_DoWork);
            this.InitbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.InitbackgroundWorker_RunWorkerCompleted);
            // 
            // panVesselType
            // 
            this.panVesselType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panVesselType.BackgroundImage = global::JuLIStage.Properties.Resources.vessel_type_배경;
            this.panVesselType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panVesselType.Controls.Add(this.btnPlateOk);
            this.panVesselType.Controls.Add(this.label13);
            this.panVesselType.Controls.Add(this.lblPlate96WH);
            this.panVesselType.Controls.Add(this.btnPlate96WH);
            this.panVesselType.Controls.Add(this.label68);
            this.panVesselType.Controls.Add(this.label67);
            this.panVesselType.Controls.Add(this.label66);
            this.panVesselType.Controls.Add(this.label65);
            this.panVesselType.Controls.Add(this.lblSlideC1HTChip);
            this.panVesselType.Controls.Add(this.btnSlideC1HTChip);
            this.panVesselType.Controls.Add(this.lblSlideC1Chip);
            this.panVesselType.Controls.Add(this.lblSlideCChip);
            this.panVesselType.Controls.Add(this.lblSlideGlass);
            this.panVesselType.Controls.Add(this.lblFlask75);
            this.panVesselType.Controls.Add(this.lblFlask25);
            this.panVesselType.Controls.Add(this.lblDish100);
            this.panVesselType.Controls.Add(this.lblDish60);
            this.panVesselType.Controls.Add(this.lblDish35);
            this.panVesselType.Controls.Add(this.lblPlate384);
            this.panVesselType.Controls.Add(this.lblPlate96);
            this.panVesselType.Controls.Add(this.lblPlate48);
            this.panVesselType.Controls.Add(this.lblPlate24);
            this.panVesselType.Controls.Add(this.lblPlate12);
            this.panVesselType.Controls.Add(this.lblPlate6);
            this.panVesselType.Controls.Add(this.btnSlideC1Chip);
            this.panVesselType.Controls.Add(this.btnSlideCChip);
            this.panVesselType.Controls.Add(this.btnSlideGlass);
            this.panVesselType.Controls.Add(this.btnFlask75);
            this.panVesselType.Controls.Add(this.btnFlask25);
            this.panVesselType.Controls.Add(this.btnDish100);
            this.panVesselType.Controls.Add(this.btnDish60);
            this.panVesselType.Controls.Add(this.btnDish35);
            this.panVesselType.Controls.Add(this.btnPlate384);
            this.panVesselType.Controls.Add(this.btnPlate24);
            this.panVesselType.Controls.Add(this.btnPlate96);
            this.panVesselType.Controls.Add(this.btnPlate12);
            this.panVesselType.Controls.Add(this.btnPlate48);
            this.panVesselType.Controls.Add(this.btnPlate6);
            this.panVesselType.Controls.Add(this.btnPlateCalibration);
            this.panVesselType.Location = new System.Drawing.Point(1011, 16);
            this.panVesselType.Name = "panVesselType";
            this.panVesselType.Size = new System.Drawing.Size(407, 546);
            this.panVesselType.TabIndex = 145;
            this.panVesselType.Visible = false;
            // 
            // btnPlateOk
            // 
            this.btnPlateOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnPlateOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlateOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnPlateOk.FlatAppearance.BorderSize = 0;
            this.btnPlateOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlateOk.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnPlateOk.ForeColor = System.Drawing.Color.White;
            this.btnPlateOk.Location = new System.Drawing.Point(277, 507);
            this.btnPlateOk.Name = "btnPlateOk";
            this.btnPlateOk.Size = new System.Drawing.Size(117, 31);
            this.btnPlateOk.SubTag = null;
            this.btnPlateOk.TabIndex = 182;
            this.btnPlateOk.TabStop = false;
            this.btnPlateOk.Text = "Close";
            this.btnPlateOk.UseVisualStyleBackColor = false;
            this.btnPlateOk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateOk_MouseUp);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label13.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(10, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(141, 25);
            this.label13.TabIndex = 173;
            this.label13.Text = "Vessel Type List";
            // 
            // lblPlate96WH
            // 
            this.lblPlate96WH.AutoSize = true;
            this.lblPlate96WH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPlate96WH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPlate96WH.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPlate96WH.ForeColor = System.Drawing.Color.Black;
            this.lblPlate96WH.Location = new System.Drawing.Point(50, 164);
            this.lblPlate96WH.Name = "lblPlate96WH";
            this.lblPlate96WH.Size = new System.Drawing.Size(215, 19);
            this.lblPlate96WH.TabIndex = 181;
            this.lblPlate96WH.Text = "96 Well Plate (Spheroid/Scratcher)";
            this.lblPlate96WH.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlate96WH
            // 
            this.btnPlate96WH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate96WH.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlate96WH.BackgroundImage")));
            this.btnPlate96WH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlate96WH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlate96WH.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPlate96WH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate96WH.Location = new System.Drawing.Point(21, 163);
            this.btnPlate96WH.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlate96WH.Name = "btnPlate96WH";
            this.btnPlate96WH.Size = new System.Drawing.Size(21, 21);
            this.btnPlate96WH.SubTag = null;
            this.btnPlate96WH.TabIndex = 180;
            this.btnPlate96WH.TabStop = false;
            this.btnPlate96WH.Tag = "B1";
            this.btnPlate96WH.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label68.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label68.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label68.ForeColor = System.Drawing.Color.Black;
            this.label68.Location = new System.Drawing.Point(23, 402);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(44, 21);
            this.label68.TabIndex = 179;
            this.label68.Text = "Slide";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label67.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label67.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label67.ForeColor = System.Drawing.Color.Black;
            this.label67.Location = new System.Drawing.Point(23, 328);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(45, 21);
            this.label67.TabIndex = 178;
            this.label67.Text = "Flask";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label66.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label66.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label66.ForeColor = System.Drawing.Color.Black;
            this.label66.Location = new System.Drawing.Point(23, 216);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(96, 21);
            this.label66.TabIndex = 177;
            this.label66.Text = "Culture Dish";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label65.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label65.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label65.ForeColor = System.Drawing.Color.Black;
            this.label65.Location = new System.Drawing.Point(23, 49);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(78, 21);
            this.label65.TabIndex = 176;
            this.label65.Text = "Well Plate";
            // 
            // lblSlideC1HTChip
            // 
            this.lblSlideC1HTChip.AutoSize = true;
            this.lblSlideC1HTChip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblSlideC1HTChip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSlideC1HTChip.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSlideC1HTChip.ForeColor = System.Drawing.Color.Black;
            this.lblSlideC1HTChip.Location = new System.Drawing.Point(150, 476);
            this.lblSlideC1HTChip.Name = "lblSlideC1HTChip";
            this.lblSlideC1HTChip.Size = new System.Drawing.Size(71, 19);
            this.lblSlideC1HTChip.TabIndex = 175;
            this.lblSlideC1HTChip.Text = "C1 HT IFC";
            this.lblSlideC1HTChip.Visible = false;
            this.lblSlideC1HTChip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnSlideC1HTChip
            // 
            this.btnSlideC1HTChip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideC1HTChip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSlideC1HTChip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSlideC1HTChip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideC1HTChip.Location = new System.Drawing.Point(123, 474);
            this.btnSlideC1HTChip.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSlideC1HTChip.Name = "btnSlideC1HTChip";
            this.btnSlideC1HTChip.Size = new System.Drawing.Size(20, 21);
            this.btnSlideC1HTChip.SubTag = null;
            this.btnSlideC1HTChip.TabIndex = 174;
            this.btnSlideC1HTChip.TabStop = false;
            this.btnSlideC1HTChip.Tag = "B1";
            this.btnSlideC1HTChip.Visible = false;
            this.btnSlideC1HTChip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblSlideC1Chip
            // 
            this.lblSlideC1Chip.AutoSize = true;
            this.lblSlideC1Chip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblSlideC1Chip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSlideC1Chip.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSlideC1Chip.ForeColor = System.Drawing.Color.Black;
            this.lblSlideC1Chip.Location = new System.Drawing.Point(42, 474);
            this.lblSlideC1Chip.Name = "lblSlideC1Chip";
            this.lblSlideC1Chip.Size = new System.Drawing.Size(50, 19);
            this.lblSlideC1Chip.TabIndex = 172;
            this.lblSlideC1Chip.Text = "C1 IFC";
            this.lblSlideC1Chip.Visible = false;
            this.lblSlideC1Chip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblSlideCChip
            // 
            this.lblSlideCChip.AutoSize = true;
            this.lblSlideCChip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblSlideCChip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSlideCChip.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSlideCChip.ForeColor = System.Drawing.Color.Black;
            this.lblSlideCChip.Location = new System.Drawing.Point(176, 431);
            this.lblSlideCChip.Name = "lblSlideCChip";
            this.lblSlideCChip.Size = new System.Drawing.Size(52, 19);
            this.lblSlideCChip.TabIndex = 171;
            this.lblSlideCChip.Text = "C-Chip";
            this.lblSlideCChip.Visible = false;
            this.lblSlideCChip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblSlideGlass
            // 
            this.lblSlideGlass.AutoSize = true;
            this.lblSlideGlass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblSlideGlass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSlideGlass.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSlideGlass.ForeColor = System.Drawing.Color.Black;
            this.lblSlideGlass.Location = new System.Drawing.Point(50, 431);
            this.lblSlideGlass.Name = "lblSlideGlass";
            this.lblSlideGlass.Size = new System.Drawing.Size(73, 19);
            this.lblSlideGlass.TabIndex = 170;
            this.lblSlideGlass.Text = "Glass Slide";
            this.lblSlideGlass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblFlask75
            // 
            this.lblFlask75.AutoSize = true;
            this.lblFlask75.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblFlask75.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFlask75.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblFlask75.ForeColor = System.Drawing.Color.Black;
            this.lblFlask75.Location = new System.Drawing.Point(176, 356);
            this.lblFlask75.Name = "lblFlask75";
            this.lblFlask75.Size = new System.Drawing.Size(73, 19);
            this.lblFlask75.TabIndex = 169;
            this.lblFlask75.Text = "75㎠ Flask";
            this.lblFlask75.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblFlask25
            // 
            this.lblFlask25.AutoSize = true;
            this.lblFlask25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblFlask25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFlask25.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblFlask25.ForeColor = System.Drawing.Color.Black;
            this.lblFlask25.Location = new System.Drawing.Point(50, 356);
            this.lblFlask25.Name = "lblFlask25";
            this.lblFlask25.Size = new System.Drawing.Size(73, 19);
            this.lblFlask25.TabIndex = 168;
            this.lblFlask25.Text = "25㎠ Flask";
            this.lblFlask25.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblDish100
            // 
            this.lblDish100.AutoSize = true;
            this.lblDish100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblDish100.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDish100.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDish100.ForeColor = System.Drawing.Color.Black;
            this.lblDish100.Location = new System.Drawing.Point(302, 244);
            this.lblDish100.Name = "lblDish100";
            this.lblDish100.Size = new System.Drawing.Size(78, 19);
            this.lblDish100.TabIndex = 167;
            this.lblDish100.Text = "100㎜ Dish";
            this.lblDish100.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblDish60
            // 
            this.lblDish60.AutoSize = true;
            this.lblDish60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblDish60.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDish60.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDish60.ForeColor = System.Drawing.Color.Black;
            this.lblDish60.Location = new System.Drawing.Point(176, 244);
            this.lblDish60.Name = "lblDish60";
            this.lblDish60.Size = new System.Drawing.Size(70, 19);
            this.lblDish60.TabIndex = 166;
            this.lblDish60.Text = "60㎜ Dish";
            this.lblDish60.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblDish35
            // 
            this.lblDish35.AutoSize = true;
            this.lblDish35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblDish35.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDish35.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDish35.ForeColor = System.Drawing.Color.Black;
            this.lblDish35.Location = new System.Drawing.Point(50, 244);
            this.lblDish35.Name = "lblDish35";
            this.lblDish35.Size = new System.Drawing.Size(70, 19);
            this.lblDish35.TabIndex = 165;
            this.lblDish35.Text = "35㎜ Dish";
            this.lblDish35.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblPlate384
            // 
            this.lblPlate384.AutoSize = true;
            this.lblPlate384.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPlate384.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPlate384.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPlate384.ForeColor = System.Drawing.Color.Black;
            this.lblPlate384.Location = new System.Drawing.Point(299, 115);
            this.lblPlate384.Name = "lblPlate384";
            this.lblPlate384.Size = new System.Drawing.Size(96, 19);
            this.lblPlate384.TabIndex = 164;
            this.lblPlate384.Text = "384 Well Plate";
            this.lblPlate384.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblPlate96
            // 
            this.lblPlate96.AutoSize = true;
            this.lblPlate96.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPlate96.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPlate96.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPlate96.ForeColor = System.Drawing.Color.Black;
            this.lblPlate96.Location = new System.Drawing.Point(176, 115);
            this.lblPlate96.Name = "lblPlate96";
            this.lblPlate96.Size = new System.Drawing.Size(88, 19);
            this.lblPlate96.TabIndex = 163;
            this.lblPlate96.Text = "96 Well Plate";
            this.lblPlate96.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblPlate48
            // 
            this.lblPlate48.AutoSize = true;
            this.lblPlate48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPlate48.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPlate48.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPlate48.ForeColor = System.Drawing.Color.Black;
            this.lblPlate48.Location = new System.Drawing.Point(50, 115);
            this.lblPlate48.Name = "lblPlate48";
            this.lblPlate48.Size = new System.Drawing.Size(88, 19);
            this.lblPlate48.TabIndex = 162;
            this.lblPlate48.Text = "48 Well Plate";
            this.lblPlate48.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblPlate24
            // 
            this.lblPlate24.AutoSize = true;
            this.lblPlate24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPlate24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPlate24.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPlate24.ForeColor = System.Drawing.Color.Black;
            this.lblPlate24.Location = new System.Drawing.Point(307, 81);
            this.lblPlate24.Name = "lblPlate24";
            this.lblPlate24.Size = new System.Drawing.Size(88, 19);
            this.lblPlate24.TabIndex = 161;
            this.lblPlate24.Text = "24 Well Plate";
            this.lblPlate24.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblPlate12
            // 
            this.lblPlate12.AutoSize = true;
            this.lblPlate12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPlate12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPlate12.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPlate12.ForeColor = System.Drawing.Color.Black;
            this.lblPlate12.Location = new System.Drawing.Point(176, 81);
            this.lblPlate12.Name = "lblPlate12";
            this.lblPlate12.Size = new System.Drawing.Size(88, 19);
            this.lblPlate12.TabIndex = 160;
            this.lblPlate12.Text = "12 Well Plate";
            this.lblPlate12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // lblPlate6
            // 
            this.lblPlate6.AutoSize = true;
            this.lblPlate6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblPlate6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPlate6.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPlate6.ForeColor = System.Drawing.Color.Black;
            this.lblPlate6.Location = new System.Drawing.Point(59, 81);
            this.lblPlate6.Name = "lblPlate6";
            this.lblPlate6.Size = new System.Drawing.Size(80, 19);
            this.lblPlate6.TabIndex = 159;
            this.lblPlate6.Text = "6 Well Plate";
            this.lblPlate6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnSlideC1Chip
            // 
            this.btnSlideC1Chip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideC1Chip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSlideC1Chip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSlideC1Chip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideC1Chip.Location = new System.Drawing.Point(15, 472);
            this.btnSlideC1Chip.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSlideC1Chip.Name = "btnSlideC1Chip";
            this.btnSlideC1Chip.Size = new System.Drawing.Size(20, 21);
            this.btnSlideC1Chip.SubTag = null;
            this.btnSlideC1Chip.TabIndex = 158;
            this.btnSlideC1Chip.TabStop = false;
            this.btnSlideC1Chip.Tag = "B1";
            this.btnSlideC1Chip.Visible = false;
            this.btnSlideC1Chip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnSlideCChip
            // 
            this.btnSlideCChip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideCChip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSlideCChip.BackgroundImage")));
            this.btnSlideCChip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSlideCChip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSlideCChip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSlideCChip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideCChip.Location = new System.Drawing.Point(149, 430);
            this.btnSlideCChip.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSlideCChip.Name = "btnSlideCChip";
            this.btnSlideCChip.Size = new System.Drawing.Size(21, 21);
            this.btnSlideCChip.SubTag = null;
            this.btnSlideCChip.TabIndex = 157;
            this.btnSlideCChip.TabStop = false;
            this.btnSlideCChip.Tag = "B1";
            this.btnSlideCChip.Visible = false;
            this.btnSlideCChip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnSlideGlass
            // 
            this.btnSlideGlass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideGlass.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSlideGlass.BackgroundImage")));
            this.btnSlideGlass.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSlideGlass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSlideGlass.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSlideGlass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSlideGlass.Location = new System.Drawing.Point(21, 430);
            this.btnSlideGlass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSlideGlass.Name = "btnSlideGlass";
            this.btnSlideGlass.Size = new System.Drawing.Size(21, 21);
            this.btnSlideGlass.SubTag = null;
            this.btnSlideGlass.TabIndex = 156;
            this.btnSlideGlass.TabStop = false;
            this.btnSlideGlass.Tag = "B1";
            this.btnSlideGlass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnFlask75
            // 
            this.btnFlask75.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnFlask75.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFlask75.BackgroundImage")));
            this.btnFlask75.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFlask75.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlask75.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnFlask75.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnFlask75.Location = new System.Drawing.Point(149, 355);
            this.btnFlask75.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFlask75.Name = "btnFlask75";
            this.btnFlask75.Size = new System.Drawing.Size(21, 21);
            this.btnFlask75.SubTag = null;
            this.btnFlask75.TabIndex = 155;
            this.btnFlask75.TabStop = false;
            this.btnFlask75.Tag = "B1";
            this.btnFlask75.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnFlask25
            // 
            this.btnFlask25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnFlask25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFlask25.BackgroundImage")));
            this.btnFlask25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFlask25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlask25.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnFlask25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnFlask25.Location = new System.Drawing.Point(21, 355);
            this.btnFlask25.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFlask25.Name = "btnFlask25";
            this.btnFlask25.Size = new System.Drawing.Size(21, 21);
            this.btnFlask25.SubTag = null;
            this.btnFlask25.TabIndex = 154;
            this.btnFlask25.TabStop = false;
            this.btnFlask25.Tag = "B1";
            this.btnFlask25.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnDish100
            // 
            this.btnDish100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDish100.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDish100.BackgroundImage")));
            this.btnDish100.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDish100.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDish100.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnDish100.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDish100.Location = new System.Drawing.Point(274, 243);
            this.btnDish100.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDish100.Name = "btnDish100";
            this.btnDish100.Size = new System.Drawing.Size(21, 21);
            this.btnDish100.SubTag = null;
            this.btnDish100.TabIndex = 153;
            this.btnDish100.TabStop = false;
            this.btnDish100.Tag = "B1";
            this.btnDish100.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnDish60
            // 
            this.btnDish60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDish60.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDish60.BackgroundImage")));
            this.btnDish60.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDish60.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDish60.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnDish60.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDish60.Location = new System.Drawing.Point(149, 243);
            this.btnDish60.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDish60.Name = "btnDish60";
            this.btnDish60.Size = new System.Drawing.Size(21, 21);
            this.btnDish60.SubTag = null;
            this.btnDish60.TabIndex = 152;
            this.btnDish60.TabStop = false;
            this.btnDish60.Tag = "B1";
            this.btnDish60.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnDish35
            // 
            this.btnDish35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDish35.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDish35.BackgroundImage")));
            this.btnDish35.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDish35.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDish35.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnDish35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDish35.Location = new System.Drawing.Point(21, 243);
            this.btnDish35.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDish35.Name = "btnDish35";
            this.btnDish35.Size = new System.Drawing.Size(21, 21);
            this.btnDish35.SubTag = null;
            this.btnDish35.TabIndex = 151;
            this.btnDish35.TabStop = false;
            this.btnDish35.Tag = "B1";
            this.btnDish35.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlate384
            // 
            this.btnPlate384.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate384.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlate384.BackgroundImage")));
            this.btnPlate384.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlate384.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlate384.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPlate384.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate384.Location = new System.Drawing.Point(274, 114);
            this.btnPlate384.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlate384.Name = "btnPlate384";
            this.btnPlate384.Size = new System.Drawing.Size(21, 21);
            this.btnPlate384.SubTag = null;
            this.btnPlate384.TabIndex = 150;
            this.btnPlate384.TabStop = false;
            this.btnPlate384.Tag = "B1";
            this.btnPlate384.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlate24
            // 
            this.btnPlate24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate24.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlate24.BackgroundImage")));
            this.btnPlate24.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlate24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlate24.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPlate24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate24.Location = new System.Drawing.Point(274, 81);
            this.btnPlate24.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlate24.Name = "btnPlate24";
            this.btnPlate24.Size = new System.Drawing.Size(21, 21);
            this.btnPlate24.SubTag = null;
            this.btnPlate24.TabIndex = 149;
            this.btnPlate24.TabStop = false;
            this.btnPlate24.Tag = "B1";
            this.btnPlate24.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlate96
            // 
            this.btnPlate96.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate96.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlate96.BackgroundImage")));
            this.btnPlate96.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlate96.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlate96.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPlate96.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate96.Location = new System.Drawing.Point(149, 114);
            this.btnPlate96.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlate96.Name = "btnPlate96";
            this.btnPlate96.Size = new System.Drawing.Size(21, 21);
            this.btnPlate96.SubTag = null;
            this.btnPlate96.TabIndex = 148;
            this.btnPlate96.TabStop = false;
            this.btnPlate96.Tag = "B1";
            this.btnPlate96.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlate12
            // 
            this.btnPlate12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlate12.BackgroundImage")));
            this.btnPlate12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlate12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlate12.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPlate12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate12.Location = new System.Drawing.Point(149, 81);
            this.btnPlate12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlate12.Name = "btnPlate12";
            this.btnPlate12.Size = new System.Drawing.Size(21, 21);
            this.btnPlate12.SubTag = null;
            this.btnPlate12.TabIndex = 147;
            this.btnPlate12.TabStop = false;
            this.btnPlate12.Tag = "B1";
            this.btnPlate12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlate48
            // 
            this.btnPlate48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate48.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlate48.BackgroundImage")));
            this.btnPlate48.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlate48.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlate48.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPlate48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate48.Location = new System.Drawing.Point(21, 114);
            this.btnPlate48.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlate48.Name = "btnPlate48";
            this.btnPlate48.Size = new System.Drawing.Size(21, 21);
            this.btnPlate48.SubTag = null;
            this.btnPlate48.TabIndex = 146;
            this.btnPlate48.TabStop = false;
            this.btnPlate48.Tag = "B1";
            this.btnPlate48.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlate6
            // 
            this.btnPlate6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlate6.BackgroundImage")));
            this.btnPlate6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlate6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlate6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPlate6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPlate6.Location = new System.Drawing.Point(21, 81);
            this.btnPlate6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlate6.Name = "btnPlate6";
            this.btnPlate6.Size = new System.Drawing.Size(21, 21);
            this.btnPlate6.SubTag = null;
            this.btnPlate6.TabIndex = 145;
            this.btnPlate6.TabStop = false;
            this.btnPlate6.Tag = "B1";
            this.btnPlate6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateChange_MouseUp);
            // 
            // btnPlateCalibration
            // 
            this.btnPlateCalibration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnPlateCalibration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlateCalibration.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnPlateCalibration.FlatAppearance.BorderSize = 0;
            this.btnPlateCalibration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlateCalibration.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnPlateCalibration.ForeColor = System.Drawing.Color.White;
            this.btnPlateCalibration.Location = new System.Drawing.Point(15, 506);
            this.btnPlateCalibration.Name = "btnPlateCalibration";
            this.btnPlateCalibration.Size = new System.Drawing.Size(117, 31);
            this.btnPlateCalibration.SubTag = null;
            this.btnPlateCalibration.TabIndex = 142;
            this.btnPlateCalibration.TabStop = false;
            this.btnPlateCalibration.Text = "Calibration";
            this.btnPlateCalibration.UseVisualStyleBackColor = false;
            this.btnPlateCalibration.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCalibration_MouseUp);
            // 
            // panMapmode
            // 
            this.panMapmode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panMapmode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMapmode.Controls.Add(this.btnMapHoleWell);
            this.panMapmode.Controls.Add(this.btnMakeMapSeperateCh);
            this.panMapmode.Controls.Add(this.label62);
            this.panMapmode.Controls.Add(this.cmbMapRangeY10);
            this.panMapmode.Controls.Add(this.cmbMapRangeX10);
            this.panMapmode.Controls.Add(this.label43);
            this.panMapmode.Controls.Add(this.btnOverlapCalibration);
            this.panMapmode.Controls.Add(this.label33);
            this.panMapmode.Controls.Add(this.label32);
            this.panMapmode.Controls.Add(this.label31);
            this.panMapmode.Controls.Add(this.cmbMapRangeY);
            this.panMapmode.Controls.Add(this.cmbMapRangeX);
            this.panMapmode.Controls.Add(this.btnMakeMapAF);
            this.panMapmode.Controls.Add(this.btnMapModeCancel);
            this.panMapmode.Controls.Add(this.btnMakeMap);
            this.panMapmode.Controls.Add(this.chkDAPIMap);
            this.panMapmode.Controls.Add(this.chkBrightMap);
            this.panMapmode.Controls.Add(this.chkGFPMap);
            this.panMapmode.Controls.Add(this.chkRFPMap);
            this.panMapmode.Controls.Add(this.txtAE);
            this.panMapmode.Controls.Add(this.btnGetTemple);
            this.panMapmode.Controls.Add(this.btnTempleMatching);
            this.panMapmode.Controls.Add(this.btnAE);
            this.panMapmode.Location = new System.Drawing.Point(900, 383);
            this.panMapmode.Name = "panMapmode";
            this.panMapmode.Size = new System.Drawing.Size(518, 262);
            this.panMapmode.TabIndex = 146;
            this.panMapmode.Tag = "P1";
            this.panMapmode.Visible = false;
            // 
            // btnMapHoleWell
            // 
            this.btnMapHoleWell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMapHoleWell.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMapHoleWell.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnMapHoleWell.FlatAppearance.BorderSize = 0;
            this.btnMapHoleWell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMapHoleWell.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMapHoleWell.ForeColor = System.Drawing.Color.White;
            this.btnMapHoleWell.Location = new System.Drawing.Point(382, 68);
            this.btnMapHoleWell.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMapHoleWell.Name = "btnMapHoleWell";
            this.btnMapHoleWell.Size = new System.Drawing.Size(119, 26);
            this.btnMapHoleWell.SubTag = null;
            this.btnMapHoleWell.TabIndex = 242;
            this.btnMapHoleWell.TabStop = false;
            this.btnMapHoleWell.Text = "Whole Well";
            this.btnMapHoleWell.UseVisualStyleBackColor = false;
            this.btnMapHoleWell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMapHoleWell_MouseUp);
            // 
            // btnMakeMapSeperateCh
            // 
            this.btnMakeMapSeperateCh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnMakeMapSeperateCh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMakeMapSeperateCh.BackgroundImage")));
            this.btnMakeMapSeperateCh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMakeMapSeperateCh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMakeMapSeperateCh.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnMakeMapSeperateCh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnMakeMapSeperateCh.Location = new System.Drawing.Point(437, 121);
            this.btnMakeMapSeperateCh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMakeMapSeperateCh.Name = "btnMakeMapSeperateCh";
            this.btnMakeMapSeperateCh.Size = new System.Drawing.Size(50, 27);
            this.btnMakeMapSeperateCh.SubTag = null;
            this.btnMakeMapSeperateCh.TabIndex = 241;
            this.btnMakeMapSeperateCh.TabStop = false;
            this.btnMakeMapSeperateCh.Tag = "B2";
            this.btnMakeMapSeperateCh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMakeMapSeperateCh_MouseUp);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label62.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label62.ForeColor = System.Drawing.Color.Black;
            this.label62.Location = new System.Drawing.Point(285, 126);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(116, 19);
            this.label62.TabIndex = 240;
            this.label62.Text = "Separate Channel";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbMapRangeY10
            // 
            this.cmbMapRangeY10.BackColor = System.Drawing.Color.White;
            this.cmbMapRangeY10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmbMapRangeY10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMapRangeY10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbMapRangeY10.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbMapRangeY10.ForeColor = System.Drawing.Color.Black;
            this.cmbMapRangeY10.FormattingEnabled = true;
            this.cmbMapRangeY10.IntegralHeight = false;
            this.cmbMapRangeY10.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbMapRangeY10.Location = new System.Drawing.Point(258, 69);
            this.cmbMapRangeY10.Name = "cmbMapRangeY10";
            this.cmbMapRangeY10.Size = new System.Drawing.Size(41, 25);
            this.cmbMapRangeY10.TabIndex = 202;
            this.cmbMapRangeY10.TabStop = false;
            this.cmbMapRangeY10.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // cmbMapRangeX10
            // 
            this.cmbMapRangeX10.BackColor = System.Drawing.Color.White;
            this.cmbMapRangeX10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmbMapRangeX10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMapRangeX10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbMapRangeX10.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbMapRangeX10.ForeColor = System.Drawing.Color.Black;
            this.cmbMapRangeX10.FormattingEnabled = true;
            this.cmbMapRangeX10.IntegralHeight = false;
            this.cmbMapRangeX10.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbMapRangeX10.Location = new System.Drawing.Point(144, 69);
            this.cmbMapRangeX10.Name = "cmbMapRangeX10";
            this.cmbMapRangeX10.Size = new System.Drawing.Size(41, 25);
            this.cmbMapRangeX10.TabIndex = 201;
            this.cmbMapRangeX10.TabStop = false;
            this.cmbMapRangeX10.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label43.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label43.Location = new System.Drawing.Point(234, 73);
            this.label43.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(18, 16);
            this.label43.TabIndex = 200;
            this.label43.Text = "X";
            // 
            // btnOverlapCalibration
            // 
            this.btnOverlapCalibration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverlapCalibration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOverlapCalibration.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnOverlapCalibration.FlatAppearance.BorderSize = 0;
            this.btnOverlapCalibration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOverlapCalibration.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnOverlapCalibration.ForeColor = System.Drawing.Color.White;
            this.btnOverlapCalibration.Location = new System.Drawing.Point(10, 221);
        }
    }
}

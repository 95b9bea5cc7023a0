namespace MapEditor
{
    public partial class FormDataView : System.Windows.Forms.Form
    {
        private void InitializeComponentPart4()
        {
            this.panel30.Controls.Add((System.Windows.Forms.Control)this.panSpheroidOption);
            this.panel30.Controls.Add((System.Windows.Forms.Control)this.panWoundHealingOption);
            this.panel30.Controls.Add((System.Windows.Forms.Control)this.picMarkImage);
            this.panel30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel30.Location = new System.Drawing.Point(1, 1);
            this.panel30.Margin = new System.Windows.Forms.Padding(1);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(800, 529);
            this.panel30.TabIndex = 3;
            // 
            // panSpheroidOption
            // 
            this.panSpheroidOption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panSpheroidOption.Controls.Add((System.Windows.Forms.Control)this.tableLayoutPanel16);
            this.panSpheroidOption.Location = new System.Drawing.Point(471, 6);
            this.panSpheroidOption.Margin = new System.Windows.Forms.Padding(0);
            this.panSpheroidOption.Name = "panSpheroidOption";
            this.panSpheroidOption.Size = new System.Drawing.Size(444, 333);
            this.panSpheroidOption.TabIndex = 15;
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tableLayoutPanel16.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Controls.Add((System.Windows.Forms.Control)this.panPrintSpheroidResult, 0, 1);
            this.tableLayoutPanel16.Controls.Add((System.Windows.Forms.Control)this.panSpheroid, 0, 0);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 68F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(444, 333);
            this.tableLayoutPanel16.TabIndex = 0;
            // 
            // panPrintSpheroidResult
            // 
            this.panPrintSpheroidResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panArea);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panVolumn);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panPerimeter);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panDiameter);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panel35);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panIntensity);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panel33);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.pannel22);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panel34);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.label43);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.label42);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.label41);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.label39);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.label37);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.label33);
            this.panPrintSpheroidResult.Controls.Add((System.Windows.Forms.Control)this.panPrintResult);
            this.panPrintSpheroidResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPrintSpheroidResult.ForeColor = System.Drawing.Color.Black;
            this.panPrintSpheroidResult.Location = new System.Drawing.Point(3, 109);
            this.panPrintSpheroidResult.Margin = new System.Windows.Forms.Padding(2);
            this.panPrintSpheroidResult.Name = "panPrintSpheroidResult";
            this.panPrintSpheroidResult.Size = new System.Drawing.Size(438, 221);
            this.panPrintSpheroidResult.TabIndex = 12;
            // 
            // panArea
            // 
            this.panArea.Controls.Add((System.Windows.Forms.Control)this.chkAreaMM);
            this.panArea.Controls.Add((System.Windows.Forms.Control)this.chkAreaUM);
            this.panArea.ForeColor = System.Drawing.Color.White;
            this.panArea.Location = new System.Drawing.Point(318, 62);
            this.panArea.Name = "panArea";
            this.panArea.Size = new System.Drawing.Size(116, 20);
            this.panArea.TabIndex = 112;
            // 
            // chkAreaMM
            // 
            this.chkAreaMM.AutoSize = true;
            this.chkAreaMM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkAreaMM.ForeColor = System.Drawing.Color.Black;
            this.chkAreaMM.Location = new System.Drawing.Point(54, 0);
            this.chkAreaMM.Name = "chkAreaMM";
            this.chkAreaMM.Size = new System.Drawing.Size(48, 21);
            this.chkAreaMM.TabIndex = 87;
            this.chkAreaMM.Text = "㎜2";
            this.chkAreaMM.UseVisualStyleBackColor = true;
            this.chkAreaMM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkAreaUM
            // 
            this.chkAreaUM.AutoSize = true;
            this.chkAreaUM.Checked = true;
            this.chkAreaUM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkAreaUM.ForeColor = System.Drawing.Color.Black;
            this.chkAreaUM.Location = new System.Drawing.Point(6, 0);
            this.chkAreaUM.Name = "chkAreaUM";
            this.chkAreaUM.Size = new System.Drawing.Size(48, 21);
            this.chkAreaUM.TabIndex = 85;
            this.chkAreaUM.TabStop = true;
            this.chkAreaUM.Text = "㎛2";
            this.chkAreaUM.UseVisualStyleBackColor = true;
            this.chkAreaUM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panVolumn
            // 
            this.panVolumn.Controls.Add((System.Windows.Forms.Control)this.chkVolumnMM);
            this.panVolumn.Controls.Add((System.Windows.Forms.Control)this.chkVolumnUM);
            this.panVolumn.ForeColor = System.Drawing.Color.White;
            this.panVolumn.Location = new System.Drawing.Point(318, 90);
            this.panVolumn.Name = "panVolumn";
            this.panVolumn.Size = new System.Drawing.Size(116, 20);
            this.panVolumn.TabIndex = 112;
            // 
            // chkVolumnMM
            // 
            this.chkVolumnMM.AutoSize = true;
            this.chkVolumnMM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkVolumnMM.ForeColor = System.Drawing.Color.Black;
            this.chkVolumnMM.Location = new System.Drawing.Point(54, 0);
            this.chkVolumnMM.Name = "chkVolumnMM";
            this.chkVolumnMM.Size = new System.Drawing.Size(48, 21);
            this.chkVolumnMM.TabIndex = 87;
            this.chkVolumnMM.Text = "㎜3";
            this.chkVolumnMM.UseVisualStyleBackColor = true;
            this.chkVolumnMM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkVolumnUM
            // 
            this.chkVolumnUM.AutoSize = true;
            this.chkVolumnUM.Checked = true;
            this.chkVolumnUM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkVolumnUM.ForeColor = System.Drawing.Color.Black;
            this.chkVolumnUM.Location = new System.Drawing.Point(6, 0);
            this.chkVolumnUM.Name = "chkVolumnUM";
            this.chkVolumnUM.Size = new System.Drawing.Size(48, 21);
            this.chkVolumnUM.TabIndex = 85;
            this.chkVolumnUM.TabStop = true;
            this.chkVolumnUM.Text = "㎛3";
            this.chkVolumnUM.UseVisualStyleBackColor = true;
            this.chkVolumnUM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panPerimeter
            // 
            this.panPerimeter.Controls.Add((System.Windows.Forms.Control)this.chkPerimeterMM);
            this.panPerimeter.Controls.Add((System.Windows.Forms.Control)this.chkPerimeterUM);
            this.panPerimeter.ForeColor = System.Drawing.Color.White;
            this.panPerimeter.Location = new System.Drawing.Point(318, 34);
            this.panPerimeter.Name = "panPerimeter";
            this.panPerimeter.Size = new System.Drawing.Size(116, 20);
            this.panPerimeter.TabIndex = 112;
            // 
            // chkPerimeterMM
            // 
            this.chkPerimeterMM.AutoSize = true;
            this.chkPerimeterMM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPerimeterMM.ForeColor = System.Drawing.Color.Black;
            this.chkPerimeterMM.Location = new System.Drawing.Point(54, 0);
            this.chkPerimeterMM.Name = "chkPerimeterMM";
            this.chkPerimeterMM.Size = new System.Drawing.Size(41, 21);
            this.chkPerimeterMM.TabIndex = 87;
            this.chkPerimeterMM.Text = "㎜";
            this.chkPerimeterMM.UseVisualStyleBackColor = true;
            this.chkPerimeterMM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkPerimeterUM
            // 
            this.chkPerimeterUM.AutoSize = true;
            this.chkPerimeterUM.Checked = true;
            this.chkPerimeterUM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPerimeterUM.ForeColor = System.Drawing.Color.Black;
            this.chkPerimeterUM.Location = new System.Drawing.Point(6, 0);
            this.chkPerimeterUM.Name = "chkPerimeterUM";
            this.chkPerimeterUM.Size = new System.Drawing.Size(41, 21);
            this.chkPerimeterUM.TabIndex = 85;
            this.chkPerimeterUM.TabStop = true;
            this.chkPerimeterUM.Text = "㎛";
            this.chkPerimeterUM.UseVisualStyleBackColor = true;
            this.chkPerimeterUM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panDiameter
            // 
            this.panDiameter.Controls.Add((System.Windows.Forms.Control)this.chkDiameterMM);
            this.panDiameter.Controls.Add((System.Windows.Forms.Control)this.chkDiameterUM);
            this.panDiameter.ForeColor = System.Drawing.Color.White;
            this.panDiameter.Location = new System.Drawing.Point(318, 6);
            this.panDiameter.Name = "panDiameter";
            this.panDiameter.Size = new System.Drawing.Size(116, 20);
            this.panDiameter.TabIndex = 111;
            // 
            // chkDiameterMM
            // 
            this.chkDiameterMM.AutoSize = true;
            this.chkDiameterMM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkDiameterMM.ForeColor = System.Drawing.Color.Black;
            this.chkDiameterMM.Location = new System.Drawing.Point(54, 0);
            this.chkDiameterMM.Name = "chkDiameterMM";
            this.chkDiameterMM.Size = new System.Drawing.Size(41, 21);
            this.chkDiameterMM.TabIndex = 87;
            this.chkDiameterMM.Text = "㎜";
            this.chkDiameterMM.UseVisualStyleBackColor = true;
            this.chkDiameterMM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkDiameterUM
            // 
            this.chkDiameterUM.AutoSize = true;
            this.chkDiameterUM.Checked = true;
            this.chkDiameterUM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkDiameterUM.ForeColor = System.Drawing.Color.Black;
            this.chkDiameterUM.Location = new System.Drawing.Point(6, 0);
            this.chkDiameterUM.Name = "chkDiameterUM";
            this.chkDiameterUM.Size = new System.Drawing.Size(41, 21);
            this.chkDiameterUM.TabIndex = 85;
            this.chkDiameterUM.TabStop = true;
            this.chkDiameterUM.Text = "㎛";
            this.chkDiameterUM.UseVisualStyleBackColor = true;
            this.chkDiameterUM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panel35
            // 
            this.panel35.Controls.Add((System.Windows.Forms.Control)this.chkCircularityOFF);
            this.panel35.Controls.Add((System.Windows.Forms.Control)this.chkCircularityON);
            this.panel35.ForeColor = System.Drawing.Color.White;
            this.panel35.Location = new System.Drawing.Point(199, 146);
            this.panel35.Name = "panel35";
            this.panel35.Size = new System.Drawing.Size(110, 20);
            this.panel35.TabIndex = 90;
            // 
            // chkCircularityOFF
            // 
            this.chkCircularityOFF.AutoSize = true;
            this.chkCircularityOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCircularityOFF.ForeColor = System.Drawing.Color.Black;
            this.chkCircularityOFF.Location = new System.Drawing.Point(48, 0);
            this.chkCircularityOFF.Name = "chkCircularityOFF";
            this.chkCircularityOFF.Size = new System.Drawing.Size(48, 21);
            this.chkCircularityOFF.TabIndex = 87;
            this.chkCircularityOFF.Text = "OFF";
            this.chkCircularityOFF.UseVisualStyleBackColor = true;
            this.chkCircularityOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkCircularityON
            // 
            this.chkCircularityON.AutoSize = true;
            this.chkCircularityON.Checked = true;
            this.chkCircularityON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCircularityON.ForeColor = System.Drawing.Color.Black;
            this.chkCircularityON.Location = new System.Drawing.Point(3, 0);
            this.chkCircularityON.Name = "chkCircularityON";
            this.chkCircularityON.Size = new System.Drawing.Size(46, 21);
            this.chkCircularityON.TabIndex = 85;
            this.chkCircularityON.TabStop = true;
            this.chkCircularityON.Text = "ON";
            this.chkCircularityON.UseVisualStyleBackColor = true;
            this.chkCircularityON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panIntensity
            // 
            this.panIntensity.Controls.Add((System.Windows.Forms.Control)this.chkIntensityOFF);
            this.panIntensity.Controls.Add((System.Windows.Forms.Control)this.chkIntensityON);
            this.panIntensity.ForeColor = System.Drawing.Color.White;
            this.panIntensity.Location = new System.Drawing.Point(199, 118);
            this.panIntensity.Name = "panIntensity";
            this.panIntensity.Size = new System.Drawing.Size(110, 20);
            this.panIntensity.TabIndex = 89;
            // 
            // chkIntensityOFF
            // 
            this.chkIntensityOFF.AutoSize = true;
            this.chkIntensityOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkIntensityOFF.ForeColor = System.Drawing.Color.Black;
            this.chkIntensityOFF.Location = new System.Drawing.Point(48, 0);
            this.chkIntensityOFF.Name = "chkIntensityOFF";
            this.chkIntensityOFF.Size = new System.Drawing.Size(48, 21);
            this.chkIntensityOFF.TabIndex = 87;
            this.chkIntensityOFF.Text = "OFF";
            this.chkIntensityOFF.UseVisualStyleBackColor = true;
            this.chkIntensityOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkIntensityON
            // 
            this.chkIntensityON.AutoSize = true;
            this.chkIntensityON.Checked = true;
            this.chkIntensityON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkIntensityON.ForeColor = System.Drawing.Color.Black;
            this.chkIntensityON.Location = new System.Drawing.Point(3, 0);
            this.chkIntensityON.Name = "chkIntensityON";
            this.chkIntensityON.Size = new System.Drawing.Size(46, 21);
            this.chkIntensityON.TabIndex = 85;
            this.chkIntensityON.TabStop = true;
            this.chkIntensityON.Text = "ON";
            this.chkIntensityON.UseVisualStyleBackColor = true;
            this.chkIntensityON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panel33
            // 
            this.panel33.Controls.Add((System.Windows.Forms.Control)this.chkVolumnOFF);
            this.panel33.Controls.Add((System.Windows.Forms.Control)this.chkVolumnON);
            this.panel33.ForeColor = System.Drawing.Color.White;
            this.panel33.Location = new System.Drawing.Point(199, 90);
            this.panel33.Name = "panel33";
            this.panel33.Size = new System.Drawing.Size(110, 20);
            this.panel33.TabIndex = 90;
            // 
            // chkVolumnOFF
            // 
            this.chkVolumnOFF.AutoSize = true;
            this.chkVolumnOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkVolumnOFF.ForeColor = System.Drawing.Color.Black;
            this.chkVolumnOFF.Location = new System.Drawing.Point(48, 0);
            this.chkVolumnOFF.Name = "chkVolumnOFF";
            this.chkVolumnOFF.Size = new System.Drawing.Size(48, 21);
            this.chkVolumnOFF.TabIndex = 87;
            this.chkVolumnOFF.Text = "OFF";
            this.chkVolumnOFF.UseVisualStyleBackColor = true;
            this.chkVolumnOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkVolumnON
            // 
            this.chkVolumnON.AutoSize = true;
            this.chkVolumnON.Checked = true;
            this.chkVolumnON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkVolumnON.ForeColor = System.Drawing.Color.Black;
            this.chkVolumnON.Location = new System.Drawing.Point(3, 0);
            this.chkVolumnON.Name = "chkVolumnON";
            this.chkVolumnON.Size = new System.Drawing.Size(46, 21);
            this.chkVolumnON.TabIndex = 85;
            this.chkVolumnON.TabStop = true;
            this.chkVolumnON.Text = "ON";
            this.chkVolumnON.UseVisualStyleBackColor = true;
            this.chkVolumnON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // pannel22
            // 
            this.pannel22.Controls.Add((System.Windows.Forms.Control)this.chkPerimeterOFF);
            this.pannel22.Controls.Add((System.Windows.Forms.Control)this.chkPerimeterON);
            this.pannel22.ForeColor = System.Drawing.Color.White;
            this.pannel22.Location = new System.Drawing.Point(199, 34);
            this.pannel22.Name = "pannel22";
            this.pannel22.Size = new System.Drawing.Size(110, 20);
            this.pannel22.TabIndex = 88;
            // 
            // chkPerimeterOFF
            // 
            this.chkPerimeterOFF.AutoSize = true;
            this.chkPerimeterOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPerimeterOFF.ForeColor = System.Drawing.Color.Black;
            this.chkPerimeterOFF.Location = new System.Drawing.Point(48, 0);
            this.chkPerimeterOFF.Name = "chkPerimeterOFF";
            this.chkPerimeterOFF.Size = new System.Drawing.Size(48, 21);
            this.chkPerimeterOFF.TabIndex = 87;
            this.chkPerimeterOFF.Text = "OFF";
            this.chkPerimeterOFF.UseVisualStyleBackColor = true;
            this.chkPerimeterOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkPerimeterON
            // 
            this.chkPerimeterON.AutoSize = true;
            this.chkPerimeterON.Checked = true;
            this.chkPerimeterON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPerimeterON.ForeColor = System.Drawing.Color.Black;
            this.chkPerimeterON.Location = new System.Drawing.Point(3, 0);
            this.chkPerimeterON.Name = "chkPerimeterON";
            this.chkPerimeterON.Size = new System.Drawing.Size(46, 21);
            this.chkPerimeterON.TabIndex = 85;
            this.chkPerimeterON.TabStop = true;
            this.chkPerimeterON.Text = "ON";
            this.chkPerimeterON.UseVisualStyleBackColor = true;
            this.chkPerimeterON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panel34
            // 
            this.panel34.Controls.Add((System.Windows.Forms.Control)this.chkAreaOFF);
            this.panel34.Controls.Add((System.Windows.Forms.Control)this.chkAreaON);
            this.panel34.ForeColor = System.Drawing.Color.White;
            this.panel34.Location = new System.Drawing.Point(199, 62);
            this.panel34.Name = "panel34";
            this.panel34.Size = new System.Drawing.Size(110, 20);
            this.panel34.TabIndex = 89;
            // 
            // chkAreaOFF
            // 
            this.chkAreaOFF.AutoSize = true;
            this.chkAreaOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkAreaOFF.ForeColor = System.Drawing.Color.Black;
            this.chkAreaOFF.Location = new System.Drawing.Point(48, 0);
            this.chkAreaOFF.Name = "chkAreaOFF";
            this.chkAreaOFF.Size = new System.Drawing.Size(48, 21);
            this.chkAreaOFF.TabIndex = 87;
            this.chkAreaOFF.Text = "OFF";
            this.chkAreaOFF.UseVisualStyleBackColor = true;
            this.chkAreaOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkAreaON
            // 
            this.chkAreaON.AutoSize = true;
            this.chkAreaON.Checked = true;
            this.chkAreaON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkAreaON.ForeColor = System.Drawing.Color.Black;
            this.chkAreaON.Location = new System.Drawing.Point(3, 0);
            this.chkAreaON.Name = "chkAreaON";
            this.chkAreaON.Size = new System.Drawing.Size(46, 21);
            this.chkAreaON.TabIndex = 85;
            this.chkAreaON.TabStop = true;
            this.chkAreaON.Text = "ON";
            this.chkAreaON.UseVisualStyleBackColor = true;
            this.chkAreaON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.Location = new System.Drawing.Point(92, 147);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(65, 17);
            this.label43.TabIndex = 101;
            this.label43.Text = "Circularity";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label42.ForeColor = System.Drawing.Color.Black;
            this.label42.Location = new System.Drawing.Point(92, 119);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(55, 17);
            this.label42.TabIndex = 98;
            this.label42.Text = "Intensity";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.Location = new System.Drawing.Point(92, 91);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(51, 17);
            this.label41.TabIndex = 95;
            this.label41.Text = "Volume";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label39.ForeColor = System.Drawing.Color.Black;
            this.label39.Location = new System.Drawing.Point(92, 63);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(35, 17);
            this.label39.TabIndex = 92;
            this.label39.Text = "Area";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(92, 35);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(64, 17);
            this.label37.TabIndex = 89;
            this.label37.Text = "Perimeter";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(92, 7);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(61, 17);
            this.label33.TabIndex = 86;
            this.label33.Text = "Diameter";
            // 
            // panPrintResult
            // 
            this.panPrintResult.Controls.Add((System.Windows.Forms.Control)this.chkDiameterOFF);
            this.panPrintResult.Controls.Add((System.Windows.Forms.Control)this.chkDiameterON);
            this.panPrintResult.ForeColor = System.Drawing.Color.White;
            this.panPrintResult.Location = new System.Drawing.Point(199, 6);
            this.panPrintResult.Name = "panPrintResult";
            this.panPrintResult.Size = new System.Drawing.Size(110, 20);
            this.panPrintResult.TabIndex = 0;
            // 
            // chkDiameterOFF
            // 
            this.chkDiameterOFF.AutoSize = true;
            this.chkDiameterOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkDiameterOFF.ForeColor = System.Drawing.Color.Black;
            this.chkDiameterOFF.Location = new System.Drawing.Point(48, 0);
            this.chkDiameterOFF.Name = "chkDiameterOFF";
            this.chkDiameterOFF.Size = new System.Drawing.Size(48, 21);
            this.chkDiameterOFF.TabIndex = 87;
            this.chkDiameterOFF.Text = "OFF";
            this.chkDiameterOFF.UseVisualStyleBackColor = true;
            this.chkDiameterOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkDiameterON
            // 
            this.chkDiameterON.AutoSize = true;
            this.chkDiameterON.Checked = true;
            this.chkDiameterON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkDiameterON.ForeColor = System.Drawing.Color.Black;
            this.chkDiameterON.Location = new System.Drawing.Point(3, 0);
            this.chkDiameterON.Name = "chkDiameterON";
            this.chkDiameterON.Size = new System.Drawing.Size(46, 21);
            this.chkDiameterON.TabIndex = 85;
            this.chkDiameterON.TabStop = true;
            this.chkDiameterON.Text = "ON";
            this.chkDiameterON.UseVisualStyleBackColor = true;
            this.chkDiameterON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panSpheroid
            // 
            this.panSpheroid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panSpheroid.Controls.Add((System.Windows.Forms.Control)this.btnSpheroidAreaMark);
            this.panSpheroid.Controls.Add((System.Windows.Forms.Control)this.btnPerimeterLineMark);
            this.panSpheroid.Controls.Add((System.Windows.Forms.Control)this.label35);
            this.panSpheroid.Controls.Add((System.Windows.Forms.Control)this.label34);
            this.panSpheroid.Controls.Add((System.Windows.Forms.Control)this.panel38);
            this.panSpheroid.Controls.Add((System.Windows.Forms.Control)this.panel37);
            this.panSpheroid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSpheroid.Location = new System.Drawing.Point(3, 3);
            this.panSpheroid.Margin = new System.Windows.Forms.Padding(2);
            this.panSpheroid.Name = "panSpheroid";
            this.panSpheroid.Size = new System.Drawing.Size(438, 101);
            this.panSpheroid.TabIndex = 1;
            // 
            // btnSpheroidAreaMark
            // 
            this.btnSpheroidAreaMark.BackColor = System.Drawing.Color.Yellow;
            this.btnSpheroidAreaMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSpheroidAreaMark.ForeColor = System.Drawing.Color.Yellow;
            this.btnSpheroidAreaMark.Location = new System.Drawing.Point(323, 52);
            this.btnSpheroidAreaMark.Name = "btnSpheroidAreaMark";
            this.btnSpheroidAreaMark.Size = new System.Drawing.Size(42, 18);
            this.btnSpheroidAreaMark.TabIndex = 89;
            this.btnSpheroidAreaMark.UseVisualStyleBackColor = false;
            this.btnSpheroidAreaMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // btnPerimeterLineMark
            // 
            this.btnPerimeterLineMark.BackColor = System.Drawing.Color.Yellow;
            this.btnPerimeterLineMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPerimeterLineMark.ForeColor = System.Drawing.Color.Yellow;
            this.btnPerimeterLineMark.Location = new System.Drawing.Point(323, 19);
            this.btnPerimeterLineMark.Name = "btnPerimeterLineMark";
            this.btnPerimeterLineMark.Size = new System.Drawing.Size(42, 18);
            this.btnPerimeterLineMark.TabIndex = 88;
            this.btnPerimeterLineMark.UseVisualStyleBackColor = false;
            this.btnPerimeterLineMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(9, 53);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(126, 17);
            this.label35.TabIndex = 37;
            this.label35.Text = "Spheroid Area Mark";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(9, 20);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(125, 17);
            this.label34.TabIndex = 83;
            this.label34.Text = "Perimeter Line Mark";
            // 
            // panel38
            // 
            this.panel38.Controls.Add((System.Windows.Forms.Control)this.chkSpheroidAreaMarkOFF);
            this.panel38.Controls.Add((System.Windows.Forms.Control)this.chkSpheroidAreaMarkON);
            this.panel38.ForeColor = System.Drawing.Color.White;
            this.panel38.Location = new System.Drawing.Point(176, 51);
            this.panel38.Name = "panel38";
            this.panel38.Size = new System.Drawing.Size(110, 20);
            this.panel38.TabIndex = 35;
            // 
            // chkSpheroidAreaMarkOFF
            // 
            this.chkSpheroidAreaMarkOFF.AutoSize = true;
            this.chkSpheroidAreaMarkOFF.Checked = true;
            this.chkSpheroidAreaMarkOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkSpheroidAreaMarkOFF.ForeColor = System.Drawing.Color.Black;
            this.chkSpheroidAreaMarkOFF.Location = new System.Drawing.Point(48, 1);
            this.chkSpheroidAreaMarkOFF.Name = "chkSpheroidAreaMarkOFF";
            this.chkSpheroidAreaMarkOFF.Size = new System.Drawing.Size(48, 21);
            this.chkSpheroidAreaMarkOFF.TabIndex = 36;
            this.chkSpheroidAreaMarkOFF.TabStop = true;
            this.chkSpheroidAreaMarkOFF.Text = "OFF";
            this.chkSpheroidAreaMarkOFF.UseVisualStyleBackColor = true;
            this.chkSpheroidAreaMarkOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkSpheroidAreaMarkON
            // 
            this.chkSpheroidAreaMarkON.AutoSize = true;
            this.chkSpheroidAreaMarkON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkSpheroidAreaMarkON.ForeColor = System.Drawing.Color.Black;
            this.chkSpheroidAreaMarkON.Location = new System.Drawing.Point(3, 0);
            this.chkSpheroidAreaMarkON.Name = "chkSpheroidAreaMarkON";
            this.chkSpheroidAreaMarkON.Size = new System.Drawing.Size(46, 21);
            this.chkSpheroidAreaMarkON.TabIndex = 35;
            this.chkSpheroidAreaMarkON.Text = "ON";
            this.chkSpheroidAreaMarkON.UseVisualStyleBackColor = true;
            this.chkSpheroidAreaMarkON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // panel37
            // 
            this.panel37.Controls.Add((System.Windows.Forms.Control)this.chkPerimeterLineMarkOFF);
            this.panel37.Controls.Add((System.Windows.Forms.Control)this.chkPerimeterLineMarkON);
            this.panel37.ForeColor = System.Drawing.Color.White;
            this.panel37.Location = new System.Drawing.Point(176, 18);
            this.panel37.Name = "panel37";
            this.panel37.Size = new System.Drawing.Size(110, 20);
            this.panel37.TabIndex = 34;
            // 
            // chkPerimeterLineMarkOFF
            // 
            this.chkPerimeterLineMarkOFF.AutoSize = true;
            this.chkPerimeterLineMarkOFF.Checked = true;
            this.chkPerimeterLineMarkOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPerimeterLineMarkOFF.ForeColor = System.Drawing.Color.Black;
            this.chkPerimeterLineMarkOFF.Location = new System.Drawing.Point(48, 1);
            this.chkPerimeterLineMarkOFF.Name = "chkPerimeterLineMarkOFF";
            this.chkPerimeterLineMarkOFF.Size = new System.Drawing.Size(48, 21);
            this.chkPerimeterLineMarkOFF.TabIndex = 84;
            this.chkPerimeterLineMarkOFF.TabStop = true;
            this.chkPerimeterLineMarkOFF.Text = "OFF";
            this.chkPerimeterLineMarkOFF.UseVisualStyleBackColor = true;
            this.chkPerimeterLineMarkOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkPerimeterLineMarkON
            // 
            this.chkPerimeterLineMarkON.AutoSize = true;
            this.chkPerimeterLineMarkON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPerimeterLineMarkON.ForeColor = System.Drawing.Color.Black;
            this.chkPerimeterLineMarkON.Location = new System.Drawing.Point(3, 1);
            this.chkPerimeterLineMarkON.Name = "chkPerimeterLineMarkON";
            this.chkPerimeterLineMarkON.Size = new System.Drawing.Size(46, 21);
            this.chkPerimeterLineMarkON.TabIndex = 82;
            this.chkPerimeterLineMarkON.Text = "ON";
            this.chkPerimeterLineMarkON.UseVisualStyleBackColor = true;
            this.chkPerimeterLineMarkON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // panWoundHealingOption
            // 
            this.panWoundHealingOption.Controls.Add((System.Windows.Forms.Control)this.tableLayoutPanel14);
            this.panWoundHealingOption.Location = new System.Drawing.Point(5, 11);
            this.panWoundHealingOption.Margin = new System.Windows.Forms.Padding(0);
            this.panWoundHealingOption.Name = "panWoundHealingOption";
            this.panWoundHealingOption.Size = new System.Drawing.Size(444, 333);
            this.panWoundHealingOption.TabIndex = 14;
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tableLayoutPanel14.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Controls.Add((System.Windows.Forms.Control)this.panWoundHealing, 0, 0);
            this.tableLayoutPanel14.Controls.Add((System.Windows.Forms.Control)this.panPrintWoundHealingResult, 0, 1);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 2;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38.09524F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 61.90476F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(444, 333);
            this.tableLayoutPanel14.TabIndex = 0;
            // 
            // panWoundHealing
            // 
            this.panWoundHealing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.btnWoundAreaMark);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.btnCellConfluenceMark);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.label47);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.label55);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.panel40);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.btnWoundConfluenceMark);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.label46);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.btnInitialWoundAreaMark);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.label45);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.btnInitialWoundLine);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.label31);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.panel13);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.panel32);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.panel28);
            this.panWoundHealing.Controls.Add((System.Windows.Forms.Control)this.panel3);
            this.panWoundHealing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panWoundHealing.Location = new System.Drawing.Point(3, 3);
            this.panWoundHealing.Margin = new System.Windows.Forms.Padding(2);
            this.panWoundHealing.Name = "panWoundHealing";
            this.panWoundHealing.Size = new System.Drawing.Size(438, 121);
            this.panWoundHealing.TabIndex = 2;
            // 
            // btnWoundAreaMark
            // 
            this.btnWoundAreaMark.BackColor = System.Drawing.Color.Yellow;
            this.btnWoundAreaMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWoundAreaMark.ForeColor = System.Drawing.Color.Yellow;
            this.btnWoundAreaMark.Location = new System.Drawing.Point(323, 52);
            this.btnWoundAreaMark.Name = "btnWoundAreaMark";
            this.btnWoundAreaMark.Size = new System.Drawing.Size(42, 18);
            this.btnWoundAreaMark.TabIndex = 107;
            this.btnWoundAreaMark.UseVisualStyleBackColor = false;
            this.btnWoundAreaMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // btnCellConfluenceMark
            // 
            this.btnCellConfluenceMark.BackColor = System.Drawing.Color.Yellow;
            this.btnCellConfluenceMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCellConfluenceMark.ForeColor = System.Drawing.Color.Yellow;
            this.btnCellConfluenceMark.Location = new System.Drawing.Point(323, 94);
            this.btnCellConfluenceMark.Name = "btnCellConfluenceMark";
            this.btnCellConfluenceMark.Size = new System.Drawing.Size(42, 18);
            this.btnCellConfluenceMark.TabIndex = 104;
            this.btnCellConfluenceMark.UseVisualStyleBackColor = false;
            this.btnCellConfluenceMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(9, 95);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(131, 17);
            this.label47.TabIndex = 102;
            this.label47.Text = "Cell Confluence Mark";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label55.ForeColor = System.Drawing.Color.Black;
            this.label55.Location = new System.Drawing.Point(9, 53);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(114, 17);
            this.label55.TabIndex = 106;
            this.label55.Text = "Wound Area Mark";
            // 
            // panel40
            // 
            this.panel40.Controls.Add((System.Windows.Forms.Control)this.chkWoundAreaMarkOFF);
            this.panel40.Controls.Add((System.Windows.Forms.Control)this.chkWoundAreaMarkON);
            this.panel40.ForeColor = System.Drawing.Color.White;
            this.panel40.Location = new System.Drawing.Point(176, 51);
            this.panel40.Name = "panel40";
            this.panel40.Size = new System.Drawing.Size(110, 20);
            this.panel40.TabIndex = 105;
            // 
            // chkWoundAreaMarkOFF
            // 
            this.chkWoundAreaMarkOFF.AutoSize = true;
            this.chkWoundAreaMarkOFF.Checked = true;
            this.chkWoundAreaMarkOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundAreaMarkOFF.ForeColor = System.Drawing.Color.Black;
            this.chkWoundAreaMarkOFF.Location = new System.Drawing.Point(48, 0);
            this.chkWoundAreaMarkOFF.Name = "chkWoundAreaMarkOFF";
            this.chkWoundAreaMarkOFF.Size = new System.Drawing.Size(48, 21);
            this.chkWoundAreaMarkOFF.TabIndex = 103;
            this.chkWoundAreaMarkOFF.TabStop = true;
            this.chkWoundAreaMarkOFF.Text = "OFF";
            this.chkWoundAreaMarkOFF.UseVisualStyleBackColor = true;
            this.chkWoundAreaMarkOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkWoundAreaMarkON
            // 
            this.chkWoundAreaMarkON.AutoSize = true;
            this.chkWoundAreaMarkON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundAreaMarkON.ForeColor = System.Drawing.Color.Black;
            this.chkWoundAreaMarkON.Location = new System.Drawing.Point(3, 0);
            this.chkWoundAreaMarkON.Name = "chkWoundAreaMarkON";
            this.chkWoundAreaMarkON.Size = new System.Drawing.Size(46, 21);
            this.chkWoundAreaMarkON.TabIndex = 101;
            this.chkWoundAreaMarkON.Text = "ON";
            this.chkWoundAreaMarkON.UseVisualStyleBackColor = true;
            this.chkWoundAreaMarkON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // btnWoundConfluenceMark
            // 
            this.btnWoundConfluenceMark.BackColor = System.Drawing.Color.Yellow;
            this.btnWoundConfluenceMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWoundConfluenceMark.ForeColor = System.Drawing.Color.Yellow;
            this.btnWoundConfluenceMark.Location = new System.Drawing.Point(323, 73);
            this.btnWoundConfluenceMark.Name = "btnWoundConfluenceMark";
            this.btnWoundConfluenceMark.Size = new System.Drawing.Size(42, 18);
            this.btnWoundConfluenceMark.TabIndex = 100;
            this.btnWoundConfluenceMark.UseVisualStyleBackColor = false;
            this.btnWoundConfluenceMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label46.ForeColor = System.Drawing.Color.Black;
            this.label46.Location = new System.Drawing.Point(9, 74);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(151, 17);
            this.label46.TabIndex = 98;
            this.label46.Text = "Wound Confluence Mark";
            // 
            // btnInitialWoundAreaMark
            // 
            this.btnInitialWoundAreaMark.BackColor = System.Drawing.Color.Yellow;
            this.btnInitialWoundAreaMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInitialWoundAreaMark.ForeColor = System.Drawing.Color.Yellow;
            this.btnInitialWoundAreaMark.Location = new System.Drawing.Point(323, 31);
            this.btnInitialWoundAreaMark.Name = "btnInitialWoundAreaMark";
            this.btnInitialWoundAreaMark.Size = new System.Drawing.Size(42, 18);
            this.btnInitialWoundAreaMark.TabIndex = 96;
            this.btnInitialWoundAreaMark.UseVisualStyleBackColor = false;
            this.btnInitialWoundAreaMark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(9, 32);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(148, 17);
            this.label45.TabIndex = 95;
            this.label45.Text = "Initial Wound Area Mark";
            // 
            // btnInitialWoundLine
            // 
            this.btnInitialWoundLine.BackColor = System.Drawing.Color.Yellow;
            this.btnInitialWoundLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInitialWoundLine.ForeColor = System.Drawing.Color.Yellow;
            this.btnInitialWoundLine.Location = new System.Drawing.Point(323, 10);
            this.btnInitialWoundLine.Name = "btnInitialWoundLine";
            this.btnInitialWoundLine.Size = new System.Drawing.Size(42, 18);
            this.btnInitialWoundLine.TabIndex = 92;
            this.btnInitialWoundLine.UseVisualStyleBackColor = false;
            this.btnInitialWoundLine.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(9, 11);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(110, 17);
            this.label31.TabIndex = 90;
            this.label31.Text = "Initial Wound Line";
            // 
            // panel13
            // 
            this.panel13.Controls.Add((System.Windows.Forms.Control)this.chkInitialWoundLineOFF);
            this.panel13.Controls.Add((System.Windows.Forms.Control)this.chkInitialWoundLineON);
            this.panel13.ForeColor = System.Drawing.Color.White;
            this.panel13.Location = new System.Drawing.Point(176, 9);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(110, 20);
            this.panel13.TabIndex = 33;
            // 
            // chkInitialWoundLineOFF
            // 
            this.chkInitialWoundLineOFF.AutoSize = true;
            this.chkInitialWoundLineOFF.Checked = true;
            this.chkInitialWoundLineOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkInitialWoundLineOFF.ForeColor = System.Drawing.Color.Black;
            this.chkInitialWoundLineOFF.Location = new System.Drawing.Point(48, 0);
            this.chkInitialWoundLineOFF.Name = "chkInitialWoundLineOFF";
            this.chkInitialWoundLineOFF.Size = new System.Drawing.Size(48, 21);
            this.chkInitialWoundLineOFF.TabIndex = 91;
            this.chkInitialWoundLineOFF.TabStop = true;
            this.chkInitialWoundLineOFF.Text = "OFF";
            this.chkInitialWoundLineOFF.UseVisualStyleBackColor = true;
            this.chkInitialWoundLineOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkInitialWoundLineON
            // 
            this.chkInitialWoundLineON.AutoSize = true;
            this.chkInitialWoundLineON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkInitialWoundLineON.ForeColor = System.Drawing.Color.Black;
            this.chkInitialWoundLineON.Location = new System.Drawing.Point(3, 0);
            this.chkInitialWoundLineON.Name = "chkInitialWoundLineON";
            this.chkInitialWoundLineON.Size = new System.Drawing.Size(46, 21);
            this.chkInitialWoundLineON.TabIndex = 89;
            this.chkInitialWoundLineON.Text = "ON";
            this.chkInitialWoundLineON.UseVisualStyleBackColor = true;
            this.chkInitialWoundLineON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // panel32
            // 
            this.panel32.Controls.Add((System.Windows.Forms.Control)this.chkCellConfluenceMarkOFF);
            this.panel32.Controls.Add((System.Windows.Forms.Control)this.chkCellConfluenceMarkON);
            this.panel32.ForeColor = System.Drawing.Color.White;
            this.panel32.Location = new System.Drawing.Point(176, 93);
            this.panel32.Name = "panel32";
            this.panel32.Size = new System.Drawing.Size(110, 20);
            this.panel32.TabIndex = 33;
            // 
            // chkCellConfluenceMarkOFF
            // 
            this.chkCellConfluenceMarkOFF.AutoSize = true;
            this.chkCellConfluenceMarkOFF.Checked = true;
            this.chkCellConfluenceMarkOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCellConfluenceMarkOFF.ForeColor = System.Drawing.Color.Black;
            this.chkCellConfluenceMarkOFF.Location = new System.Drawing.Point(48, 0);
            this.chkCellConfluenceMarkOFF.Name = "chkCellConfluenceMarkOFF";
            this.chkCellConfluenceMarkOFF.Size = new System.Drawing.Size(48, 21);
            this.chkCellConfluenceMarkOFF.TabIndex = 103;
            this.chkCellConfluenceMarkOFF.TabStop = true;
            this.chkCellConfluenceMarkOFF.Text = "OFF";
            this.chkCellConfluenceMarkOFF.UseVisualStyleBackColor = true;
            this.chkCellConfluenceMarkOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkCellConfluenceMarkON
            // 
            this.chkCellConfluenceMarkON.AutoSize = true;
            this.chkCellConfluenceMarkON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCellConfluenceMarkON.ForeColor = System.Drawing.Color.Black;
            this.chkCellConfluenceMarkON.Location = new System.Drawing.Point(3, 0);
            this.chkCellConfluenceMarkON.Name = "chkCellConfluenceMarkON";
            this.chkCellConfluenceMarkON.Size = new System.Drawing.Size(46, 21);
            this.chkCellConfluenceMarkON.TabIndex = 101;
            this.chkCellConfluenceMarkON.Text = "ON";
            this.chkCellConfluenceMarkON.UseVisualStyleBackColor = true;
            this.chkCellConfluenceMarkON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // panel28
            // 
            this.panel28.Controls.Add((System.Windows.Forms.Control)this.chkWoundConfluenceMarkOFF);
            this.panel28.Controls.Add((System.Windows.Forms.Control)this.chkWoundConfluenceMarkON);
            this.panel28.ForeColor = System.Drawing.Color.White;
            this.panel28.Location = new System.Drawing.Point(176, 72);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(110, 20);
            this.panel28.TabIndex = 33;
            // 
            // chkWoundConfluenceMarkOFF
            // 
            this.chkWoundConfluenceMarkOFF.AutoSize = true;
            this.chkWoundConfluenceMarkOFF.Checked = true;
            this.chkWoundConfluenceMarkOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundConfluenceMarkOFF.ForeColor = System.Drawing.Color.Black;
            this.chkWoundConfluenceMarkOFF.Location = new System.Drawing.Point(48, 0);
            this.chkWoundConfluenceMarkOFF.Name = "chkWoundConfluenceMarkOFF";
            this.chkWoundConfluenceMarkOFF.Size = new System.Drawing.Size(48, 21);
            this.chkWoundConfluenceMarkOFF.TabIndex = 105;
            this.chkWoundConfluenceMarkOFF.TabStop = true;
            this.chkWoundConfluenceMarkOFF.Text = "OFF";
            this.chkWoundConfluenceMarkOFF.UseVisualStyleBackColor = true;
            this.chkWoundConfluenceMarkOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkWoundConfluenceMarkON
            // 
            this.chkWoundConfluenceMarkON.AutoSize = true;
            this.chkWoundConfluenceMarkON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundConfluenceMarkON.ForeColor = System.Drawing.Color.Black;
            this.chkWoundConfluenceMarkON.Location = new System.Drawing.Point(3, 0);
            this.chkWoundConfluenceMarkON.Name = "chkWoundConfluenceMarkON";
            this.chkWoundConfluenceMarkON.Size = new System.Drawing.Size(46, 21);
            this.chkWoundConfluenceMarkON.TabIndex = 97;
            this.chkWoundConfluenceMarkON.Text = "ON";
            this.chkWoundConfluenceMarkON.UseVisualStyleBackColor = true;
            this.chkWoundConfluenceMarkON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add((System.Windows.Forms.Control)this.chkInitialWoundAreaMarkOFF);
            this.panel3.Controls.Add((System.Windows.Forms.Control)this.chkInitialWoundAreaMarkON);
            this.panel3.ForeColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(176, 30);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(110, 20);
            this.panel3.TabIndex = 32;
            // 
            // chkInitialWoundAreaMarkOFF
            // 
            this.chkInitialWoundAreaMarkOFF.AutoSize = true;
            this.chkInitialWoundAreaMarkOFF.Checked = true;
            this.chkInitialWoundAreaMarkOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkInitialWoundAreaMarkOFF.ForeColor = System.Drawing.Color.Black;
            this.chkInitialWoundAreaMarkOFF.Location = new System.Drawing.Point(48, 0);
            this.chkInitialWoundAreaMarkOFF.Name = "chkInitialWoundAreaMarkOFF";
            this.chkInitialWoundAreaMarkOFF.Size = new System.Drawing.Size(48, 21);
            this.chkInitialWoundAreaMarkOFF.TabIndex = 106;
            this.chkInitialWoundAreaMarkOFF.TabStop = true;
            this.chkInitialWoundAreaMarkOFF.Text = "OFF";
            this.chkInitialWoundAreaMarkOFF.UseVisualStyleBackColor = true;
            this.chkInitialWoundAreaMarkOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkInitialWoundAreaMarkON
            // 
            this.chkInitialWoundAreaMarkON.AutoSize = true;
            this.chkInitialWoundAreaMarkON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkInitialWoundAreaMarkON.ForeColor = System.Drawing.Color.Black;
            this.chkInitialWoundAreaMarkON.Location = new System.Drawing.Point(3, 0);
            this.chkInitialWoundAreaMarkON.Name = "chkInitialWoundAreaMarkON";
            this.chkInitialWoundAreaMarkON.Size = new System.Drawing.Size(46, 21);
            this.chkInitialWoundAreaMarkON.TabIndex = 93;
            this.chkInitialWoundAreaMarkON.Text = "ON";
            this.chkInitialWoundAreaMarkON.UseVisualStyleBackColor = true;
            this.chkInitialWoundAreaMarkON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // panPrintWoundHealingResult
            // 
            this.panPrintWoundHealingResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panWoundArea);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panel41);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.label50);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.cmbSpeedWoundClosure);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panel39);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.label54);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panWoundConfluence);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panCellConfluence);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panel44);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panel45);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panel48);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.label48);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.label49);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.label51);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.label53);
            this.panPrintWoundHealingResult.Controls.Add((System.Windows.Forms.Control)this.panel49);
            this.panPrintWoundHealingResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPrintWoundHealingResult.Location = new System.Drawing.Point(3, 129);
            this.panPrintWoundHealingResult.Margin = new System.Windows.Forms.Padding(2);
            this.panPrintWoundHealingResult.Name = "panPrintWoundHealingResult";
            this.panPrintWoundHealingResult.Size = new System.Drawing.Size(438, 201);
            this.panPrintWoundHealingResult.TabIndex = 13;
            // 
            // panWoundArea
            // 
            this.panWoundArea.Controls.Add((System.Windows.Forms.Control)this.chkWoundAreaPercent);
            this.panWoundArea.Controls.Add((System.Windows.Forms.Control)this.chkWoundAreaMM);
            this.panWoundArea.Controls.Add((System.Windows.Forms.Control)this.chkWoundAreaUM);
            this.panWoundArea.ForeColor = System.Drawing.Color.White;
            this.panWoundArea.Location = new System.Drawing.Point(289, 88);
            this.panWoundArea.Name = "panWoundArea";
            this.panWoundArea.Size = new System.Drawing.Size(150, 20);
            this.panWoundArea.TabIndex = 118;
            // 
            // chkWoundAreaPercent
            // 
            this.chkWoundAreaPercent.AutoSize = true;
            this.chkWoundAreaPercent.Checked = true;
            this.chkWoundAreaPercent.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundAreaPercent.ForeColor = System.Drawing.Color.Black;
            this.chkWoundAreaPercent.Location = new System.Drawing.Point(4, 0);
            this.chkWoundAreaPercent.Name = "chkWoundAreaPercent";
            this.chkWoundAreaPercent.Size = new System.Drawing.Size(37, 21);
            this.chkWoundAreaPercent.TabIndex = 117;
            this.chkWoundAreaPercent.TabStop = true;
            this.chkWoundAreaPercent.Text = "%";
            this.chkWoundAreaPercent.UseVisualStyleBackColor = true;
            this.chkWoundAreaPercent.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkWoundAreaMM
            // 
            this.chkWoundAreaMM.AutoSize = true;
            this.chkWoundAreaMM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundAreaMM.ForeColor = System.Drawing.Color.Black;
            this.chkWoundAreaMM.Location = new System.Drawing.Point(101, 0);
            this.chkWoundAreaMM.Name = "chkWoundAreaMM";
            this.chkWoundAreaMM.Size = new System.Drawing.Size(48, 21);
            this.chkWoundAreaMM.TabIndex = 87;
            this.chkWoundAreaMM.Text = "㎜2";
            this.chkWoundAreaMM.UseVisualStyleBackColor = true;
            this.chkWoundAreaMM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkWoundAreaUM
            // 
            this.chkWoundAreaUM.AutoSize = true;
            this.chkWoundAreaUM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundAreaUM.ForeColor = System.Drawing.Color.Black;
            this.chkWoundAreaUM.Location = new System.Drawing.Point(49, 0);
            this.chkWoundAreaUM.Name = "chkWoundAreaUM";
            this.chkWoundAreaUM.Size = new System.Drawing.Size(48, 21);
            this.chkWoundAreaUM.TabIndex = 85;
            this.chkWoundAreaUM.Text = "㎛2";
            this.chkWoundAreaUM.UseVisualStyleBackColor = true;
            this.chkWoundAreaUM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // panel41
            // 
            this.panel41.Controls.Add((System.Windows.Forms.Control)this.chkWoundAreaOFF);
            this.panel41.Controls.Add((System.Windows.Forms.Control)this.chkWoundAreaON);
            this.panel41.ForeColor = System.Drawing.Color.White;
            this.panel41.Location = new System.Drawing.Point(176, 88);
            this.panel41.Name = "panel41";
            this.panel41.Size = new System.Drawing.Size(110, 20);
            this.panel41.TabIndex = 116;
            // 
            // chkWoundAreaOFF
            // 
            this.chkWoundAreaOFF.AutoSize = true;
            this.chkWoundAreaOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundAreaOFF.ForeColor = System.Drawing.Color.Black;
            this.chkWoundAreaOFF.Location = new System.Drawing.Point(48, 0);
            this.chkWoundAreaOFF.Name = "chkWoundAreaOFF";
            this.chkWoundAreaOFF.Size = new System.Drawing.Size(48, 21);
            this.chkWoundAreaOFF.TabIndex = 87;
            this.chkWoundAreaOFF.Text = "OFF";
            this.chkWoundAreaOFF.UseVisualStyleBackColor = true;
            this.chkWoundAreaOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkWoundAreaON
            // 
            this.chkWoundAreaON.AutoSize = true;
            this.chkWoundAreaON.Checked = true;
            this.chkWoundAreaON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundAreaON.ForeColor = System.Drawing.Color.Black;
            this.chkWoundAreaON.Location = new System.Drawing.Point(3, 0);
            this.chkWoundAreaON.Name = "chkWoundAreaON";
            this.chkWoundAreaON.Size = new System.Drawing.Size(46, 21);
            this.chkWoundAreaON.TabIndex = 85;
            this.chkWoundAreaON.TabStop = true;
            this.chkWoundAreaON.Text = "ON";
            this.chkWoundAreaON.UseVisualStyleBackColor = true;
            this.chkWoundAreaON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.Location = new System.Drawing.Point(9, 89);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(79, 17);
            this.label50.TabIndex = 117;
            this.label50.Text = "Wound area";
            // 
            // cmbSpeedWoundClosure
            // 
            this.cmbSpeedWoundClosure.BackColor = System.Drawing.Color.White;
            this.cmbSpeedWoundClosure.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cmbSpeedWoundClosure.ForeColor = System.Drawing.Color.Black;
            this.cmbSpeedWoundClosure.FormattingEnabled = true;
            this.cmbSpeedWoundClosure.ItemHeight = 17;
            this.cmbSpeedWoundClosure.Items.AddRange(new object[] {
            "% / hour",
            "㎛2 / hour",
            "㎜2 / hour",
            "% / min",
            "㎛2 / min",
            "㎜2 / min"});
            this.cmbSpeedWoundClosure.Location = new System.Drawing.Point(295, 142);
            this.cmbSpeedWoundClosure.Name = "cmbSpeedWoundClosure";
            this.cmbSpeedWoundClosure.Size = new System.Drawing.Size(140, 25);
            this.cmbSpeedWoundClosure.TabIndex = 115;
            this.cmbSpeedWoundClosure.Text = "%/hour";
            this.cmbSpeedWoundClosure.SelectedIndexChanged += new System.EventHandler(this.cmbSpeedWoundClosure_SelectedIndexChanged);
            // 
            // panel39
            // 
            this.panel39.Controls.Add((System.Windows.Forms.Control)this.chkSpeedWoundClosureOFF);
            this.panel39.Controls.Add((System.Windows.Forms.Control)this.chkSpeedWoundClosureON);
            this.panel39.ForeColor = System.Drawing.Color.White;
            this.panel39.Location = new System.Drawing.Point(176, 143);
            this.panel39.Name = "panel39";
            this.panel39.Size = new System.Drawing.Size(110, 20);
            this.panel39.TabIndex = 113;
            // 
            // chkSpeedWoundClosureOFF
            // 
            this.chkSpeedWoundClosureOFF.AutoSize = true;
            this.chkSpeedWoundClosureOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkSpeedWoundClosureOFF.ForeColor = System.Drawing.Color.Black;
            this.chkSpeedWoundClosureOFF.Location = new System.Drawing.Point(48, 0);
            this.chkSpeedWoundClosureOFF.Name = "chkSpeedWoundClosureOFF";
            this.chkSpeedWoundClosureOFF.Size = new System.Drawing.Size(48, 21);
            this.chkSpeedWoundClosureOFF.TabIndex = 87;
            this.chkSpeedWoundClosureOFF.Text = "OFF";
            this.chkSpeedWoundClosureOFF.UseVisualStyleBackColor = true;
            this.chkSpeedWoundClosureOFF.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkSpeedWoundClosureON
            // 
            this.chkSpeedWoundClosureON.AutoSize = true;
            this.chkSpeedWoundClosureON.Checked = true;
            this.chkSpeedWoundClosureON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkSpeedWoundClosureON.ForeColor = System.Drawing.Color.Black;
            this.chkSpeedWoundClosureON.Location = new System.Drawing.Point(3, 0);
            this.chkSpeedWoundClosureON.Name = "chkSpeedWoundClosureON";
            this.chkSpeedWoundClosureON.Size = new System.Drawing.Size(46, 21);
            this.chkSpeedWoundClosureON.TabIndex = 85;
            this.chkSpeedWoundClosureON.TabStop = true;
            this.chkSpeedWoundClosureON.Text = "ON";
            this.chkSpeedWoundClosureON.UseVisualStyleBackColor = true;
            this.chkSpeedWoundClosureON.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label54.ForeColor = System.Drawing.Color.Black;
            this.label54.Location = new System.Drawing.Point(9, 145);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(150, 17);
            this.label54.TabIndex = 114;
            this.label54.Text = "Speed of wound closure";
            // 
            // panWoundConfluence
            // 
            this.panWoundConfluence.Controls.Add((System.Windows.Forms.Control)this.chkWoundConfluencePercent);
            this.panWoundConfluence.Controls.Add((System.Windows.Forms.Control)this.chkWoundConfluenceMM);
            this.panWoundConfluence.Controls.Add((System.Windows.Forms.Control)this.chkWoundConfluenceUM);
            this.panWoundConfluence.ForeColor = System.Drawing.Color.White;
            this.panWoundConfluence.Location = new System.Drawing.Point(289, 30);
            this.panWoundConfluence.Name = "panWoundConfluence";
            this.panWoundConfluence.Size = new System.Drawing.Size(150, 20);
            this.panWoundConfluence.TabIndex = 112;
            // 
            // chkWoundConfluencePercent
            // 
            this.chkWoundConfluencePercent.AutoSize = true;
            this.chkWoundConfluencePercent.Checked = true;
            this.chkWoundConfluencePercent.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundConfluencePercent.ForeColor = System.Drawing.Color.Black;
            this.chkWoundConfluencePercent.Location = new System.Drawing.Point(4, 0);
            this.chkWoundConfluencePercent.Name = "chkWoundConfluencePercent";
            this.chkWoundConfluencePercent.Size = new System.Drawing.Size(37, 21);
            this.chkWoundConfluencePercent.TabIndex = 117;
            this.chkWoundConfluencePercent.TabStop = true;
            this.chkWoundConfluencePercent.Text = "%";
            this.chkWoundConfluencePercent.UseVisualStyleBackColor = true;
            this.chkWoundConfluencePercent.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkWoundConfluenceMM
            // 
            this.chkWoundConfluenceMM.AutoSize = true;
            this.chkWoundConfluenceMM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundConfluenceMM.ForeColor = System.Drawing.Color.Black;
            this.chkWoundConfluenceMM.Location = new System.Drawing.Point(101, 0);
            this.chkWoundConfluenceMM.Name = "chkWoundConfluenceMM";
            this.chkWoundConfluenceMM.Size = new System.Drawing.Size(48, 21);
            this.chkWoundConfluenceMM.TabIndex = 87;
            this.chkWoundConfluenceMM.Text = "㎜2";
            this.chkWoundConfluenceMM.UseVisualStyleBackColor = true;
            this.chkWoundConfluenceMM.CheckedChanged += new System.EventHandler(this.chkResultOption_CheckedChanged);
            // 
            // chkWoundConfluenceUM
            // 
            this.chkWoundConfluenceUM.AutoSize = true;
            this.chkWoundConfluenceUM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundConfluenceUM.ForeColor = System.Drawing.Color.Black;
            this.chkWoundConfluenceUM.Location = new System.Drawing.Point(49, 0);
            this.chkWoundConfluenceUM.Name = "chkWoundConfluenceUM";
            this.chkWoundConfluenceUM.Size = new System.Drawing.Size(48, 21);
            this.chkWoundConfluenceUM.TabIndex = 85;
            this.chkWoundConfluenceUM.Text = "㎛2";
        }
    }
}

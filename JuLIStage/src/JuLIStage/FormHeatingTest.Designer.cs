namespace JuLIStage {
    partial class FormHeatingTest {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label66 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.btnHeatingTest = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.txtZAxisPercent = new System.Windows.Forms.TextBox();
            this.txtYAxisPercent = new System.Windows.Forms.TextBox();
            this.txtXAxisPercent = new System.Windows.Forms.TextBox();
            this.btnReadHControl = new System.Windows.Forms.Button();
            this.btnSetHControl = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.lblZAxisTemp = new System.Windows.Forms.Label();
            this.lblYAxisTemp = new System.Windows.Forms.Label();
            this.lblXAxisTemp = new System.Windows.Forms.Label();
            this.txtZAxisTemp = new System.Windows.Forms.TextBox();
            this.txtYAxisTemp = new System.Windows.Forms.TextBox();
            this.txtXAxisTemp = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnHeatingReady = new System.Windows.Forms.Button();
            this.lblHeatingReady = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDeviceHum = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDeviceTemp = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkDeviceHum = new System.Windows.Forms.CheckBox();
            this.chkDeviceTemp = new System.Windows.Forms.CheckBox();
            this.chkZAxis = new System.Windows.Forms.CheckBox();
            this.chkYAxis = new System.Windows.Forms.CheckBox();
            this.chkXAxis = new System.Windows.Forms.CheckBox();
            this.comboBoxUpdateInterval = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Chart)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label66.ForeColor = System.Drawing.Color.White;
            this.label66.Location = new System.Drawing.Point(171, 14);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(18, 13);
            this.label66.TabIndex = 261;
            this.label66.Text = "℃";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label65.ForeColor = System.Drawing.Color.White;
            this.label65.Location = new System.Drawing.Point(171, 39);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(18, 13);
            this.label65.TabIndex = 260;
            this.label65.Text = "℃";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label64.ForeColor = System.Drawing.Color.White;
            this.label64.Location = new System.Drawing.Point(171, 64);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(18, 13);
            this.label64.TabIndex = 259;
            this.label64.Text = "℃";
            // 
            // btnHeatingTest
            // 
            this.btnHeatingTest.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnHeatingTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeatingTest.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnHeatingTest.ForeColor = System.Drawing.Color.Black;
            this.btnHeatingTest.Location = new System.Drawing.Point(31, 66);
            this.btnHeatingTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnHeatingTest.Name = "btnHeatingTest";
            this.btnHeatingTest.Size = new System.Drawing.Size(209, 25);
            this.btnHeatingTest.TabIndex = 258;
            this.btnHeatingTest.TabStop = false;
            this.btnHeatingTest.Text = "Start Monitor";
            this.btnHeatingTest.UseVisualStyleBackColor = false;
            this.btnHeatingTest.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnHeatingTest_MouseUp);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label57.ForeColor = System.Drawing.Color.White;
            this.label57.Location = new System.Drawing.Point(403, 64);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(19, 13);
            this.label57.TabIndex = 256;
            this.label57.Text = "%";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label62.ForeColor = System.Drawing.Color.White;
            this.label62.Location = new System.Drawing.Point(403, 39);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(19, 13);
            this.label62.TabIndex = 255;
            this.label62.Text = "%";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label63.ForeColor = System.Drawing.Color.White;
            this.label63.Location = new System.Drawing.Point(403, 14);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(19, 13);
            this.label63.TabIndex = 254;
            this.label63.Text = "%";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label61.ForeColor = System.Drawing.Color.White;
            this.label61.Location = new System.Drawing.Point(297, 64);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(18, 13);
            this.label61.TabIndex = 253;
            this.label61.Text = "℃";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label56.ForeColor = System.Drawing.Color.White;
            this.label56.Location = new System.Drawing.Point(297, 39);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(18, 13);
            this.label56.TabIndex = 252;
            this.label56.Text = "℃";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label55.ForeColor = System.Drawing.Color.White;
            this.label55.Location = new System.Drawing.Point(297, 14);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(18, 13);
            this.label55.TabIndex = 251;
            this.label55.Text = "℃";
            // 
            // txtZAxisPercent
            // 
            this.txtZAxisPercent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtZAxisPercent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtZAxisPercent.Location = new System.Drawing.Point(346, 60);
            this.txtZAxisPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtZAxisPercent.Name = "txtZAxisPercent";
            this.txtZAxisPercent.Size = new System.Drawing.Size(55, 21);
            this.txtZAxisPercent.TabIndex = 250;
            this.txtZAxisPercent.Text = "000.00";
            this.txtZAxisPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtYAxisPercent
            // 
            this.txtYAxisPercent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtYAxisPercent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtYAxisPercent.Location = new System.Drawing.Point(346, 35);
            this.txtYAxisPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtYAxisPercent.Name = "txtYAxisPercent";
            this.txtYAxisPercent.Size = new System.Drawing.Size(55, 21);
            this.txtYAxisPercent.TabIndex = 249;
            this.txtYAxisPercent.Text = "000.00";
            this.txtYAxisPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtXAxisPercent
            // 
            this.txtXAxisPercent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtXAxisPercent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtXAxisPercent.Location = new System.Drawing.Point(346, 10);
            this.txtXAxisPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtXAxisPercent.Name = "txtXAxisPercent";
            this.txtXAxisPercent.Size = new System.Drawing.Size(55, 21);
            this.txtXAxisPercent.TabIndex = 248;
            this.txtXAxisPercent.Text = "000.00";
            this.txtXAxisPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnReadHControl
            // 
            this.btnReadHControl.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnReadHControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReadHControl.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnReadHControl.ForeColor = System.Drawing.Color.Black;
            this.btnReadHControl.Location = new System.Drawing.Point(469, 8);
            this.btnReadHControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReadHControl.Name = "btnReadHControl";
            this.btnReadHControl.Size = new System.Drawing.Size(114, 25);
            this.btnReadHControl.TabIndex = 247;
            this.btnReadHControl.TabStop = false;
            this.btnReadHControl.Text = "read setting";
            this.btnReadHControl.UseVisualStyleBackColor = false;
            this.btnReadHControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnReadHControl_MouseUp);
            // 
            // btnSetHControl
            // 
            this.btnSetHControl.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnSetHControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetHControl.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnSetHControl.ForeColor = System.Drawing.Color.Black;
            this.btnSetHControl.Location = new System.Drawing.Point(469, 57);
            this.btnSetHControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetHControl.Name = "btnSetHControl";
            this.btnSetHControl.Size = new System.Drawing.Size(114, 25);
            this.btnSetHControl.TabIndex = 246;
            this.btnSetHControl.TabStop = false;
            this.btnSetHControl.Text = "write setting";
            this.btnSetHControl.UseVisualStyleBackColor = false;
            this.btnSetHControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetHControl_MouseUp);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label58.ForeColor = System.Drawing.Color.White;
            this.label58.Location = new System.Drawing.Point(28, 64);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(49, 13);
            this.label58.TabIndex = 245;
            this.label58.Text = "Z Asxis";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label59.ForeColor = System.Drawing.Color.White;
            this.label59.Location = new System.Drawing.Point(28, 39);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(48, 13);
            this.label59.TabIndex = 244;
            this.label59.Text = "Y Asxis";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label60.ForeColor = System.Drawing.Color.White;
            this.label60.Location = new System.Drawing.Point(28, 14);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(49, 13);
            this.label60.TabIndex = 243;
            this.label60.Text = "X Asxis";
            // 
            // lblZAxisTemp
            // 
            this.lblZAxisTemp.AutoSize = true;
            this.lblZAxisTemp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblZAxisTemp.ForeColor = System.Drawing.Color.White;
            this.lblZAxisTemp.Location = new System.Drawing.Point(114, 64);
            this.lblZAxisTemp.Name = "lblZAxisTemp";
            this.lblZAxisTemp.Size = new System.Drawing.Size(39, 13);
            this.lblZAxisTemp.TabIndex = 242;
            this.lblZAxisTemp.Text = "00.00";
            // 
            // lblYAxisTemp
            // 
            this.lblYAxisTemp.AutoSize = true;
            this.lblYAxisTemp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblYAxisTemp.ForeColor = System.Drawing.Color.White;
            this.lblYAxisTemp.Location = new System.Drawing.Point(114, 39);
            this.lblYAxisTemp.Name = "lblYAxisTemp";
            this.lblYAxisTemp.Size = new System.Drawing.Size(39, 13);
            this.lblYAxisTemp.TabIndex = 241;
            this.lblYAxisTemp.Text = "00.00";
            // 
            // lblXAxisTemp
            // 
            this.lblXAxisTemp.AutoSize = true;
            this.lblXAxisTemp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblXAxisTemp.ForeColor = System.Drawing.Color.White;
            this.lblXAxisTemp.Location = new System.Drawing.Point(114, 14);
            this.lblXAxisTemp.Name = "lblXAxisTemp";
            this.lblXAxisTemp.Size = new System.Drawing.Size(39, 13);
            this.lblXAxisTemp.TabIndex = 240;
            this.lblXAxisTemp.Text = "00.00";
            // 
            // txtZAxisTemp
            // 
            this.txtZAxisTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtZAxisTemp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtZAxisTemp.Location = new System.Drawing.Point(240, 60);
            this.txtZAxisTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtZAxisTemp.Name = "txtZAxisTemp";
            this.txtZAxisTemp.Size = new System.Drawing.Size(55, 21);
            this.txtZAxisTemp.TabIndex = 239;
            this.txtZAxisTemp.Text = "000.00";
            this.txtZAxisTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtYAxisTemp
            // 
            this.txtYAxisTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtYAxisTemp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtYAxisTemp.Location = new System.Drawing.Point(240, 35);
            this.txtYAxisTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtYAxisTemp.Name = "txtYAxisTemp";
            this.txtYAxisTemp.Size = new System.Drawing.Size(55, 21);
            this.txtYAxisTemp.TabIndex = 238;
            this.txtYAxisTemp.Text = "000.00";
            this.txtYAxisTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtXAxisTemp
            // 
            this.txtXAxisTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtXAxisTemp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtXAxisTemp.Location = new System.Drawing.Point(240, 10);
            this.txtXAxisTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtXAxisTemp.Name = "txtXAxisTemp";
            this.txtXAxisTemp.Size = new System.Drawing.Size(55, 21);
            this.txtXAxisTemp.TabIndex = 237;
            this.txtXAxisTemp.Text = "000.00";
            this.txtXAxisTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.btnHeatingReady);
            this.panel1.Controls.Add(this.lblHeatingReady);
            this.panel1.Controls.Add(this.label67);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblDeviceHum);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblDeviceTemp);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label60);
            this.panel1.Controls.Add(this.label66);
            this.panel1.Controls.Add(this.txtXAxisTemp);
            this.panel1.Controls.Add(this.label65);
            this.panel1.Controls.Add(this.txtYAxisTemp);
            this.panel1.Controls.Add(this.label64);
            this.panel1.Controls.Add(this.txtZAxisTemp);
            this.panel1.Controls.Add(this.lblXAxisTemp);
            this.panel1.Controls.Add(this.lblYAxisTemp);
            this.panel1.Controls.Add(this.label57);
            this.panel1.Controls.Add(this.lblZAxisTemp);
            this.panel1.Controls.Add(this.label62);
            this.panel1.Controls.Add(this.label59);
            this.panel1.Controls.Add(this.label63);
            this.panel1.Controls.Add(this.label58);
            this.panel1.Controls.Add(this.label61);
            this.panel1.Controls.Add(this.btnSetHControl);
            this.panel1.Controls.Add(this.label56);
            this.panel1.Controls.Add(this.btnReadHControl);
            this.panel1.Controls.Add(this.label55);
            this.panel1.Controls.Add(this.txtXAxisPercent);
            this.panel1.Controls.Add(this.txtZAxisPercent);
            this.panel1.Controls.Add(this.txtYAxisPercent);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1317, 112);
            this.panel1.TabIndex = 262;
            // 
            // btnHeatingReady
            // 
            this.btnHeatingReady.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnHeatingReady.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeatingReady.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnHeatingReady.ForeColor = System.Drawing.Color.Black;
            this.btnHeatingReady.Location = new System.Drawing.Point(830, 8);
            this.btnHeatingReady.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnHeatingReady.Name = "btnHeatingReady";
            this.btnHeatingReady.Size = new System.Drawing.Size(61, 25);
            this.btnHeatingReady.TabIndex = 269;
            this.btnHeatingReady.TabStop = false;
            this.btnHeatingReady.Text = "status";
            this.btnHeatingReady.UseVisualStyleBackColor = false;
            // 
            // lblHeatingReady
            // 
            this.lblHeatingReady.AutoSize = true;
            this.lblHeatingReady.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblHeatingReady.ForeColor = System.Drawing.Color.White;
            this.lblHeatingReady.Location = new System.Drawing.Point(770, 14);
            this.lblHeatingReady.Name = "lblHeatingReady";
            this.lblHeatingReady.Size = new System.Drawing.Size(35, 13);
            this.lblHeatingReady.TabIndex = 268;
            this.lblHeatingReady.Text = "none";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label67.ForeColor = System.Drawing.Color.White;
            this.label67.Location = new System.Drawing.Point(712, 14);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(52, 13);
            this.label67.TabIndex = 267;
            this.label67.Text = "Ready :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(297, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 13);
            this.label5.TabIndex = 266;
            this.label5.Text = "%";
            // 
            // lblDeviceHum
            // 
            this.lblDeviceHum.AutoSize = true;
            this.lblDeviceHum.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblDeviceHum.ForeColor = System.Drawing.Color.White;
            this.lblDeviceHum.Location = new System.Drawing.Point(243, 88);
            this.lblDeviceHum.Name = "lblDeviceHum";
            this.lblDeviceHum.Size = new System.Drawing.Size(39, 13);
            this.lblDeviceHum.TabIndex = 265;
            this.lblDeviceHum.Text = "00.00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(171, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 264;
            this.label2.Text = "℃";
            // 
            // lblDeviceTemp
            // 
            this.lblDeviceTemp.AutoSize = true;
            this.lblDeviceTemp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblDeviceTemp.ForeColor = System.Drawing.Color.White;
            this.lblDeviceTemp.Location = new System.Drawing.Point(114, 88);
            this.lblDeviceTemp.Name = "lblDeviceTemp";
            this.lblDeviceTemp.Size = new System.Drawing.Size(39, 13);
            this.lblDeviceTemp.TabIndex = 262;
            this.lblDeviceTemp.Text = "00.00";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(28, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 263;
            this.label4.Text = "Device";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.Chart);
            this.panel2.Location = new System.Drawing.Point(270, 130);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1059, 309);
            this.panel2.TabIndex = 263;
            // 
            // Chart
            // 
            this.Chart.AllowDrop = true;
            chartArea1.Name = "ChartArea1";
            this.Chart.ChartAreas.Add(chartArea1);
            this.Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Chart.Location = new System.Drawing.Point(0, 0);
            this.Chart.Name = "Chart";
            this.Chart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Excel;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Series1";
            this.Chart.Series.Add(series1);
            this.Chart.Size = new System.Drawing.Size(1059, 309);
            this.Chart.TabIndex = 46;
            this.Chart.Text = "chart1";
            this.Chart.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.Chart_GetToolTipText);
            this.Chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Chart_MouseMove);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.btnHeatingTest);
            this.panel3.Controls.Add(this.comboBoxUpdateInterval);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Location = new System.Drawing.Point(12, 130);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(252, 309);
            this.panel3.TabIndex = 263;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.chkDeviceHum);
            this.panel4.Controls.Add(this.chkDeviceTemp);
            this.panel4.Controls.Add(this.chkZAxis);
            this.panel4.Controls.Add(this.chkYAxis);
            this.panel4.Controls.Add(this.chkXAxis);
            this.panel4.Location = new System.Drawing.Point(31, 123);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(209, 154);
            this.panel4.TabIndex = 264;
            // 
            // chkDeviceHum
            // 
            this.chkDeviceHum.AutoSize = true;
            this.chkDeviceHum.Location = new System.Drawing.Point(17, 129);
            this.chkDeviceHum.Name = "chkDeviceHum";
            this.chkDeviceHum.Size = new System.Drawing.Size(85, 17);
            this.chkDeviceHum.TabIndex = 14;
            this.chkDeviceHum.Text = "Device Hum";
            this.chkDeviceHum.UseVisualStyleBackColor = true;
            this.chkDeviceHum.CheckedChanged += new System.EventHandler(this.chkSerise_CheckedChanged);
            // 
            // chkDeviceTemp
            // 
            this.chkDeviceTemp.AutoSize = true;
            this.chkDeviceTemp.Location = new System.Drawing.Point(17, 106);
            this.chkDeviceTemp.Name = "chkDeviceTemp";
            this.chkDeviceTemp.Size = new System.Drawing.Size(90, 17);
            this.chkDeviceTemp.TabIndex = 13;
            this.chkDeviceTemp.Text = "Device Temp";
            this.chkDeviceTemp.UseVisualStyleBackColor = true;
            this.chkDeviceTemp.CheckedChanged += new System.EventHandler(this.chkSerise_CheckedChanged);
            // 
            // chkZAxis
            // 
            this.chkZAxis.AutoSize = true;
            this.chkZAxis.Location = new System.Drawing.Point(17, 71);
            this.chkZAxis.Name = "chkZAxis";
            this.chkZAxis.Size = new System.Drawing.Size(55, 17);
            this.chkZAxis.TabIndex = 12;
            this.chkZAxis.Text = "Z Axis";
            this.chkZAxis.UseVisualStyleBackColor = true;
            this.chkZAxis.CheckedChanged += new System.EventHandler(this.chkSerise_CheckedChanged);
            // 
            // chkYAxis
            // 
            this.chkYAxis.AutoSize = true;
            this.chkYAxis.Location = new System.Drawing.Point(17, 42);
            this.chkYAxis.Name = "chkYAxis";
            this.chkYAxis.Size = new System.Drawing.Size(55, 17);
            this.chkYAxis.TabIndex = 11;
            this.chkYAxis.Text = "Y Axis";
            this.chkYAxis.UseVisualStyleBackColor = true;
            this.chkYAxis.CheckedChanged += new System.EventHandler(this.chkSerise_CheckedChanged);
            // 
            // chkXAxis
            // 
            this.chkXAxis.AutoSize = true;
            this.chkXAxis.Location = new System.Drawing.Point(17, 13);
            this.chkXAxis.Name = "chkXAxis";
            this.chkXAxis.Size = new System.Drawing.Size(55, 17);
            this.chkXAxis.TabIndex = 10;
            this.chkXAxis.Text = "X Axis";
            this.chkXAxis.UseVisualStyleBackColor = true;
            this.chkXAxis.CheckedChanged += new System.EventHandler(this.chkSerise_CheckedChanged);
            // 
            // comboBoxUpdateInterval
            // 
            this.comboBoxUpdateInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUpdateInterval.Items.AddRange(new object[] {
            "1",
            "30",
            "60",
            "90",
            "120",
            "150",
            "180",
            ""});
            this.comboBoxUpdateInterval.Location = new System.Drawing.Point(160, 13);
            this.comboBoxUpdateInterval.Name = "comboBoxUpdateInterval";
            this.comboBoxUpdateInterval.Size = new System.Drawing.Size(80, 21);
            this.comboBoxUpdateInterval.TabIndex = 7;
            this.comboBoxUpdateInterval.SelectedIndexChanged += new System.EventHandler(this.comboBoxUpdateInterval_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Update &Interval (Sec):";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormHeatingTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.ClientSize = new System.Drawing.Size(1341, 447);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormHeatingTest";
            this.Text = "Heating Test";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormHeatingTest_FormClosed);
            this.Load += new System.EventHandler(this.FormHeatingTest_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Chart)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Button btnHeatingTest;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txtZAxisPercent;
        private System.Windows.Forms.TextBox txtYAxisPercent;
        private System.Windows.Forms.TextBox txtXAxisPercent;
        private System.Windows.Forms.Button btnReadHControl;
        private System.Windows.Forms.Button btnSetHControl;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label lblZAxisTemp;
        private System.Windows.Forms.Label lblYAxisTemp;
        private System.Windows.Forms.Label lblXAxisTemp;
        private System.Windows.Forms.TextBox txtZAxisTemp;
        private System.Windows.Forms.TextBox txtYAxisTemp;
        private System.Windows.Forms.TextBox txtXAxisTemp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataVisualization.Charting.Chart Chart;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox comboBoxUpdateInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox chkZAxis;
        private System.Windows.Forms.CheckBox chkYAxis;
        private System.Windows.Forms.CheckBox chkXAxis;
        private System.Windows.Forms.CheckBox chkDeviceTemp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDeviceHum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDeviceTemp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkDeviceHum;
        private System.Windows.Forms.Button btnHeatingReady;
        private System.Windows.Forms.Label lblHeatingReady;
        private System.Windows.Forms.Label label67;
    }
}

namespace JuLIStage
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormMain : Form
    {
        /// <summary>
        /// The fourth piece of InitializeComponent: the end of btnWholeWell's block, the protocol
        /// option rows (stitching, Z-stack, auto focus, manual focus, image format, time-lapse
        /// start), panAFManualSet, and the start of panPlate's block that InitializeComponentPart5 finishes.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.btnWholeWell.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnWholeWell.Cursor = Cursors.Hand;
            this.btnWholeWell.Location = new System.Drawing.Point(3, 3);
            this.btnWholeWell.Name = "btnWholeWell";
            this.btnWholeWell.Size = new System.Drawing.Size(50, 27);
            this.btnWholeWell.SubTag = null;
            this.btnWholeWell.TabIndex = 241;
            this.btnWholeWell.TabStop = false;
            this.btnWholeWell.Tag = "B2";
            this.btnWholeWell.MouseUp += new MouseEventHandler(this.btnWholeWell_MouseUp);
            // 
            // btnStitchWholeWell
            // 
            this.btnStitchWholeWell.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnStitchWholeWell.Cursor = Cursors.Hand;
            this.btnStitchWholeWell.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnStitchWholeWell.FlatAppearance.BorderSize = 0;
            this.btnStitchWholeWell.FlatStyle = FlatStyle.Flat;
            this.btnStitchWholeWell.Font = new Font("Segoe UI", 9.75F);
            this.btnStitchWholeWell.ForeColor = System.Drawing.Color.White;
            this.btnStitchWholeWell.Location = new System.Drawing.Point(210, 42);
            this.btnStitchWholeWell.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStitchWholeWell.Name = "btnStitchWholeWell";
            this.btnStitchWholeWell.Size = new System.Drawing.Size(193, 31);
            this.btnStitchWholeWell.SubTag = null;
            this.btnStitchWholeWell.TabIndex = 242;
            this.btnStitchWholeWell.TabStop = false;
            this.btnStitchWholeWell.Text = "Whole Well";
            this.btnStitchWholeWell.UseVisualStyleBackColor = false;
            this.btnStitchWholeWell.MouseUp += new MouseEventHandler(this.btnStitchHoleWell_MouseUp);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.BackColor = Color.FromArgb(234, 234, 234);
            this.label28.Cursor = Cursors.Default;
            this.label28.Font = new Font("Segoe UI", 10F);
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(56, 7);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(80, 19);
            this.label28.TabIndex = 243;
            this.label28.Text = "Whole Well";
            this.label28.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnSeperateCh
            // 
            this.btnSeperateCh.BackColor = Color.FromArgb(49, 49, 49);
            this.btnSeperateCh.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSeperateCh.Cursor = Cursors.Hand;
            this.btnSeperateCh.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSeperateCh.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.btnSeperateCh.Location = new System.Drawing.Point(3, 42);
            this.btnSeperateCh.Name = "btnSeperateCh";
            this.btnSeperateCh.Size = new System.Drawing.Size(50, 27);
            this.btnSeperateCh.SubTag = null;
            this.btnSeperateCh.TabIndex = 244;
            this.btnSeperateCh.TabStop = false;
            this.btnSeperateCh.Tag = "B2";
            this.btnSeperateCh.MouseUp += new MouseEventHandler(this.btnSeperateCh_MouseUp);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.BackColor = Color.FromArgb(234, 234, 234);
            this.label61.Cursor = Cursors.Default;
            this.label61.Font = new Font("Segoe UI", 10F);
            this.label61.ForeColor = System.Drawing.Color.Black;
            this.label61.Location = new System.Drawing.Point(56, 46);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(120, 19);
            this.label61.TabIndex = 245;
            this.label61.Text = "Seperate Channel";
            this.label61.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panZStackOption
            // 
            this.panZStackOption.BackColor = Color.FromArgb(234, 234, 234);
            this.panZStackOption.Controls.Add(this.btnZStackDown);
            this.panZStackOption.Controls.Add(this.label56);
            this.panZStackOption.Controls.Add(this.btnZStackUp);
            this.panZStackOption.Controls.Add(this.cmbZStackRange);
            this.panZStackOption.Controls.Add(this.btnZStackUpDown);
            this.panZStackOption.Controls.Add(this.lblZStackRange);
            this.panZStackOption.Controls.Add(this.lblZStackDapth);
            this.panZStackOption.Controls.Add(this.cmbZStackDepth);
            this.panZStackOption.Location = new System.Drawing.Point(186, 254);
            this.panZStackOption.Name = "panZStackOption";
            this.panZStackOption.Size = new System.Drawing.Size(408, 70);
            this.panZStackOption.TabIndex = 246;
            this.panZStackOption.Visible = false;
            // 
            // btnZStackDown
            // 
            this.btnZStackDown.BackColor = Color.FromArgb(234, 234, 234);
            this.btnZStackDown.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnZStackDown.Cursor = Cursors.Hand;
            this.btnZStackDown.Location = new System.Drawing.Point(80, 36);
            this.btnZStackDown.Name = "btnZStackDown";
            this.btnZStackDown.Size = new System.Drawing.Size(31, 31);
            this.btnZStackDown.SubTag = null;
            this.btnZStackDown.TabIndex = 247;
            this.btnZStackDown.TabStop = false;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.BackColor = Color.FromArgb(234, 234, 234);
            this.label56.Cursor = Cursors.Default;
            this.label56.Font = new Font("Segoe UI", 10F);
            this.label56.ForeColor = System.Drawing.Color.Black;
            this.label56.Location = new System.Drawing.Point(350, 6);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(26, 19);
            this.label56.TabIndex = 248;
            this.label56.Text = "μm";
            this.label56.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnZStackUp
            // 
            this.btnZStackUp.BackColor = Color.FromArgb(234, 234, 234);
            this.btnZStackUp.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnZStackUp.Cursor = Cursors.Hand;
            this.btnZStackUp.Location = new System.Drawing.Point(40, 36);
            this.btnZStackUp.Name = "btnZStackUp";
            this.btnZStackUp.Size = new System.Drawing.Size(31, 31);
            this.btnZStackUp.SubTag = null;
            this.btnZStackUp.TabIndex = 249;
            this.btnZStackUp.TabStop = false;
            // 
            // cmbZStackRange
            // 
            this.cmbZStackRange.BackColor = System.Drawing.Color.White;
            this.cmbZStackRange.Cursor = Cursors.Hand;
            this.cmbZStackRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbZStackRange.FlatStyle = FlatStyle.Flat;
            this.cmbZStackRange.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbZStackRange.FormattingEnabled = true;
            this.cmbZStackRange.IntegralHeight = false;
            this.cmbZStackRange.Items.AddRange(new object[] {
            "3",
            "5",
            "7",
            "9",
            "11",
            "13",
            "15",
            "17",
            "19",
            "21"});
            this.cmbZStackRange.Location = new System.Drawing.Point(120, 2);
            this.cmbZStackRange.Name = "cmbZStackRange";
            this.cmbZStackRange.Size = new System.Drawing.Size(57, 24);
            this.cmbZStackRange.TabIndex = 250;
            this.cmbZStackRange.TabStop = false;
            this.cmbZStackRange.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // btnZStackUpDown
            // 
            this.btnZStackUpDown.BackColor = Color.FromArgb(234, 234, 234);
            this.btnZStackUpDown.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnZStackUpDown.Cursor = Cursors.Hand;
            this.btnZStackUpDown.Location = new System.Drawing.Point(0, 36);
            this.btnZStackUpDown.Name = "btnZStackUpDown";
            this.btnZStackUpDown.Size = new System.Drawing.Size(31, 31);
            this.btnZStackUpDown.SubTag = null;
            this.btnZStackUpDown.TabIndex = 251;
            this.btnZStackUpDown.TabStop = false;
            // 
            // lblZStackRange
            // 
            this.lblZStackRange.AutoSize = true;
            this.lblZStackRange.BackColor = Color.FromArgb(234, 234, 234);
            this.lblZStackRange.Cursor = Cursors.Default;
            this.lblZStackRange.Font = new Font("Segoe UI", 10F);
            this.lblZStackRange.ForeColor = System.Drawing.Color.Black;
            this.lblZStackRange.Location = new System.Drawing.Point(0, 6);
            this.lblZStackRange.Name = "lblZStackRange";
            this.lblZStackRange.Size = new System.Drawing.Size(110, 19);
            this.lblZStackRange.TabIndex = 252;
            this.lblZStackRange.Text = "# of Images";
            this.lblZStackRange.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblZStackDapth
            // 
            this.lblZStackDapth.AutoSize = true;
            this.lblZStackDapth.BackColor = Color.FromArgb(234, 234, 234);
            this.lblZStackDapth.Cursor = Cursors.Default;
            this.lblZStackDapth.Font = new Font("Segoe UI", 10F);
            this.lblZStackDapth.ForeColor = System.Drawing.Color.Black;
            this.lblZStackDapth.Location = new System.Drawing.Point(190, 6);
            this.lblZStackDapth.Name = "lblZStackDapth";
            this.lblZStackDapth.Size = new System.Drawing.Size(90, 19);
            this.lblZStackDapth.TabIndex = 253;
            this.lblZStackDapth.Text = "Depth";
            this.lblZStackDapth.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbZStackDepth
            // 
            this.cmbZStackDepth.BackColor = System.Drawing.Color.White;
            this.cmbZStackDepth.Cursor = Cursors.Hand;
            this.cmbZStackDepth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbZStackDepth.FlatStyle = FlatStyle.Flat;
            this.cmbZStackDepth.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbZStackDepth.FormattingEnabled = true;
            this.cmbZStackDepth.IntegralHeight = false;
            this.cmbZStackDepth.Items.AddRange(new object[] {
            "0.5",
            "1.0",
            "1.5",
            "2.0",
            "2.5",
            "3.0",
            "3.5",
            "4.0",
            "4.5",
            "5.0",
            "5.5",
            "6.0",
            "6.5",
            "7.0",
            "7.5",
            "8.0",
            "8.5",
            "9.0",
            "9.5",
            "10.0"});
            this.cmbZStackDepth.Location = new System.Drawing.Point(288, 2);
            this.cmbZStackDepth.Name = "cmbZStackDepth";
            this.cmbZStackDepth.Size = new System.Drawing.Size(57, 24);
            this.cmbZStackDepth.TabIndex = 254;
            this.cmbZStackDepth.TabStop = false;
            this.cmbZStackDepth.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // chkRealMovie
            // 
            this.chkRealMovie.BackColor = Color.FromArgb(49, 49, 49);
            this.chkRealMovie.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkRealMovie.Cursor = Cursors.Hand;
            this.chkRealMovie.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkRealMovie.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkRealMovie.Location = new System.Drawing.Point(745, 155);
            this.chkRealMovie.Name = "chkRealMovie";
            this.chkRealMovie.Size = new System.Drawing.Size(50, 27);
            this.chkRealMovie.SubTag = null;
            this.chkRealMovie.TabIndex = 255;
            this.chkRealMovie.TabStop = false;
            this.chkRealMovie.Tag = "B2";
            this.chkRealMovie.MouseUp += new MouseEventHandler(this.chkRealMovie_MouseUp);
            // 
            // chkZStack
            // 
            this.chkZStack.BackColor = Color.FromArgb(49, 49, 49);
            this.chkZStack.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkZStack.Cursor = Cursors.Hand;
            this.chkZStack.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkZStack.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkZStack.Location = new System.Drawing.Point(133, 250);
            this.chkZStack.Name = "chkZStack";
            this.chkZStack.Size = new System.Drawing.Size(50, 27);
            this.chkZStack.SubTag = null;
            this.chkZStack.TabIndex = 256;
            this.chkZStack.TabStop = false;
            this.chkZStack.Tag = "B2";
            this.chkZStack.MouseUp += new MouseEventHandler(this.chkZStack_MouseUp);
            // 
            // txtnTotal2
            // 
            this.txtnTotal2.AutoSize = true;
            this.txtnTotal2.BackColor = Color.FromArgb(234, 234, 234);
            this.txtnTotal2.Cursor = Cursors.Default;
            this.txtnTotal2.Font = new Font("Segoe UI", 10F);
            this.txtnTotal2.ForeColor = System.Drawing.Color.Black;
            this.txtnTotal2.Location = new System.Drawing.Point(400, 473);
            this.txtnTotal2.Name = "txtnTotal2";
            this.txtnTotal2.Size = new System.Drawing.Size(90, 19);
            this.txtnTotal2.TabIndex = 257;
            this.txtnTotal2.Text = "";
            this.txtnTotal2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbAutoFocusInterval
            // 
            this.cmbAutoFocusInterval.BackColor = System.Drawing.Color.White;
            this.cmbAutoFocusInterval.Cursor = Cursors.Hand;
            this.cmbAutoFocusInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAutoFocusInterval.FlatStyle = FlatStyle.Flat;
            this.cmbAutoFocusInterval.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbAutoFocusInterval.FormattingEnabled = true;
            this.cmbAutoFocusInterval.IntegralHeight = false;
            this.cmbAutoFocusInterval.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cmbAutoFocusInterval.Location = new System.Drawing.Point(186, 167);
            this.cmbAutoFocusInterval.Name = "cmbAutoFocusInterval";
            this.cmbAutoFocusInterval.Size = new System.Drawing.Size(57, 24);
            this.cmbAutoFocusInterval.TabIndex = 258;
            this.cmbAutoFocusInterval.TabStop = false;
            this.cmbAutoFocusInterval.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // panAFOption
            // 
            this.panAFOption.BackColor = Color.FromArgb(234, 234, 234);
            this.panAFOption.Controls.Add(this.label64);
            this.panAFOption.Controls.Add(this.chkQuickAF);
            this.panAFOption.Controls.Add(this.label40);
            this.panAFOption.Controls.Add(this.chkExtendedAF);
            this.panAFOption.Controls.Add(this.label42);
            this.panAFOption.Controls.Add(this.chkAllCycleAF);
            this.panAFOption.Controls.Add(this.label16);
            this.panAFOption.Controls.Add(this.label15);
            this.panAFOption.Controls.Add(this.label14);
            this.panAFOption.Controls.Add(this.cmbAFAllPositionInterval);
            this.panAFOption.Controls.Add(this.chkAllPositionsAF);
            this.panAFOption.Controls.Add(this.chkAFOffset);
            this.panAFOption.Controls.Add(this.btnAFOffset);
            this.panAFOption.Controls.Add(this.chkChannelAF);
            this.panAFOption.Location = new System.Drawing.Point(250, 160);
            this.panAFOption.Name = "panAFOption";
            this.panAFOption.Size = new System.Drawing.Size(345, 92);
            this.panAFOption.TabIndex = 259;
            this.panAFOption.Visible = false;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.BackColor = Color.FromArgb(234, 234, 234);
            this.label64.Cursor = Cursors.Default;
            this.label64.Font = new Font("Segoe UI", 10F);
            this.label64.ForeColor = System.Drawing.Color.Black;
            this.label64.Location = new System.Drawing.Point(5, 36);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(80, 19);
            this.label64.TabIndex = 260;
            this.label64.Text = "Quick";
            this.label64.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkQuickAF
            // 
            this.chkQuickAF.BackColor = Color.FromArgb(49, 49, 49);
            this.chkQuickAF.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkQuickAF.Cursor = Cursors.Hand;
            this.chkQuickAF.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkQuickAF.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkQuickAF.Location = new System.Drawing.Point(105, 32);
            this.chkQuickAF.Name = "chkQuickAF";
            this.chkQuickAF.Size = new System.Drawing.Size(50, 27);
            this.chkQuickAF.SubTag = null;
            this.chkQuickAF.TabIndex = 261;
            this.chkQuickAF.TabStop = false;
            this.chkQuickAF.Tag = "B2";
            this.chkQuickAF.MouseUp += new MouseEventHandler(this.chkQuickAF_MouseUp);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.BackColor = Color.FromArgb(234, 234, 234);
            this.label40.Cursor = Cursors.Default;
            this.label40.Font = new Font("Segoe UI", 10F);
            this.label40.ForeColor = System.Drawing.Color.Black;
            this.label40.Location = new System.Drawing.Point(5, 66);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(95, 19);
            this.label40.TabIndex = 262;
            this.label40.Text = "Extended";
            this.label40.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkExtendedAF
            // 
            this.chkExtendedAF.BackColor = Color.FromArgb(49, 49, 49);
            this.chkExtendedAF.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkExtendedAF.Cursor = Cursors.Hand;
            this.chkExtendedAF.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkExtendedAF.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkExtendedAF.Location = new System.Drawing.Point(105, 62);
            this.chkExtendedAF.Name = "chkExtendedAF";
            this.chkExtendedAF.Size = new System.Drawing.Size(50, 27);
            this.chkExtendedAF.SubTag = null;
            this.chkExtendedAF.TabIndex = 263;
            this.chkExtendedAF.TabStop = false;
            this.chkExtendedAF.Tag = "B2";
            this.chkExtendedAF.MouseUp += new MouseEventHandler(this.chkExtendedAF_MouseUp);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.BackColor = Color.FromArgb(234, 234, 234);
            this.label42.Cursor = Cursors.Default;
            this.label42.Font = new Font("Segoe UI", 10F);
            this.label42.ForeColor = System.Drawing.Color.Black;
            this.label42.Location = new System.Drawing.Point(185, 6);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(80, 19);
            this.label42.TabIndex = 264;
            this.label42.Text = "All Cycle";
            this.label42.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkAllCycleAF
            // 
            this.chkAllCycleAF.BackColor = Color.FromArgb(49, 49, 49);
            this.chkAllCycleAF.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkAllCycleAF.Cursor = Cursors.Hand;
            this.chkAllCycleAF.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkAllCycleAF.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkAllCycleAF.Location = new System.Drawing.Point(290, 2);
            this.chkAllCycleAF.Name = "chkAllCycleAF";
            this.chkAllCycleAF.Size = new System.Drawing.Size(50, 27);
            this.chkAllCycleAF.SubTag = null;
            this.chkAllCycleAF.TabIndex = 265;
            this.chkAllCycleAF.TabStop = false;
            this.chkAllCycleAF.Tag = "B2";
            this.chkAllCycleAF.MouseUp += new MouseEventHandler(this.chkAllCycleAF_MouseUp);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = Color.FromArgb(234, 234, 234);
            this.label16.Cursor = Cursors.Default;
            this.label16.Font = new Font("Segoe UI", 10F);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(185, 66);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 19);
            this.label16.TabIndex = 266;
            this.label16.Text = "Custom Set";
            this.label16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.FromArgb(234, 234, 234);
            this.label15.Cursor = Cursors.Default;
            this.label15.Font = new Font("Segoe UI", 10F);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(185, 36);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 19);
            this.label15.TabIndex = 267;
            this.label15.Text = "All Channel";
            this.label15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = Color.FromArgb(234, 234, 234);
            this.label14.Cursor = Cursors.Default;
            this.label14.Font = new Font("Segoe UI", 10F);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(5, 6);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(95, 19);
            this.label14.TabIndex = 268;
            this.label14.Text = "All Position";
            this.label14.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbAFAllPositionInterval
            // 
            this.cmbAFAllPositionInterval.BackColor = System.Drawing.Color.White;
            this.cmbAFAllPositionInterval.Cursor = Cursors.Hand;
            this.cmbAFAllPositionInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAFAllPositionInterval.FlatStyle = FlatStyle.Flat;
            this.cmbAFAllPositionInterval.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbAFAllPositionInterval.FormattingEnabled = true;
            this.cmbAFAllPositionInterval.IntegralHeight = false;
            this.cmbAFAllPositionInterval.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cmbAFAllPositionInterval.Location = new System.Drawing.Point(158, 3);
            this.cmbAFAllPositionInterval.Name = "cmbAFAllPositionInterval";
            this.cmbAFAllPositionInterval.Size = new System.Drawing.Size(24, 24);
            this.cmbAFAllPositionInterval.TabIndex = 269;
            this.cmbAFAllPositionInterval.TabStop = false;
            this.cmbAFAllPositionInterval.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // chkAllPositionsAF
            // 
            this.chkAllPositionsAF.BackColor = Color.FromArgb(49, 49, 49);
            this.chkAllPositionsAF.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkAllPositionsAF.Cursor = Cursors.Hand;
            this.chkAllPositionsAF.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkAllPositionsAF.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkAllPositionsAF.Location = new System.Drawing.Point(105, 2);
            this.chkAllPositionsAF.Name = "chkAllPositionsAF";
            this.chkAllPositionsAF.Size = new System.Drawing.Size(50, 27);
            this.chkAllPositionsAF.SubTag = null;
            this.chkAllPositionsAF.TabIndex = 270;
            this.chkAllPositionsAF.TabStop = false;
            this.chkAllPositionsAF.Tag = "B2";
            this.chkAllPositionsAF.MouseUp += new MouseEventHandler(this.chkWellAF_MouseUp);
            // 
            // chkAFOffset
            // 
            this.chkAFOffset.BackColor = Color.FromArgb(49, 49, 49);
            this.chkAFOffset.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkAFOffset.Cursor = Cursors.Hand;
            this.chkAFOffset.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkAFOffset.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkAFOffset.Location = new System.Drawing.Point(250, 62);
            this.chkAFOffset.Name = "chkAFOffset";
            this.chkAFOffset.Size = new System.Drawing.Size(50, 27);
            this.chkAFOffset.SubTag = null;
            this.chkAFOffset.TabIndex = 271;
            this.chkAFOffset.TabStop = false;
            this.chkAFOffset.Tag = "B2";
            this.chkAFOffset.MouseUp += new MouseEventHandler(this.chkAFOffset_MouseUp);
            // 
            // btnAFOffset
            // 
            this.btnAFOffset.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnAFOffset.Cursor = Cursors.Hand;
            this.btnAFOffset.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnAFOffset.FlatAppearance.BorderSize = 0;
            this.btnAFOffset.FlatStyle = FlatStyle.Flat;
            this.btnAFOffset.Font = new Font("Segoe UI", 9F);
            this.btnAFOffset.ForeColor = System.Drawing.Color.White;
            this.btnAFOffset.Location = new System.Drawing.Point(302, 62);
            this.btnAFOffset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAFOffset.Name = "btnAFOffset";
            this.btnAFOffset.Size = new System.Drawing.Size(40, 27);
            this.btnAFOffset.SubTag = null;
            this.btnAFOffset.TabIndex = 272;
            this.btnAFOffset.TabStop = false;
            this.btnAFOffset.Text = "Set";
            this.btnAFOffset.UseVisualStyleBackColor = false;
            this.btnAFOffset.MouseUp += new MouseEventHandler(this.btnAFOffset_MouseUp);
            // 
            // chkChannelAF
            // 
            this.chkChannelAF.BackColor = Color.FromArgb(49, 49, 49);
            this.chkChannelAF.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkChannelAF.Cursor = Cursors.Hand;
            this.chkChannelAF.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkChannelAF.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkChannelAF.Location = new System.Drawing.Point(290, 32);
            this.chkChannelAF.Name = "chkChannelAF";
            this.chkChannelAF.Size = new System.Drawing.Size(50, 27);
            this.chkChannelAF.SubTag = null;
            this.chkChannelAF.TabIndex = 273;
            this.chkChannelAF.TabStop = false;
            this.chkChannelAF.Tag = "B2";
            this.chkChannelAF.MouseUp += new MouseEventHandler(this.chkChannelAF_MouseUp);
            // 
            // chkManualFocus
            // 
            this.chkManualFocus.BackColor = Color.FromArgb(49, 49, 49);
            this.chkManualFocus.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkManualFocus.Cursor = Cursors.Hand;
            this.chkManualFocus.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkManualFocus.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkManualFocus.Location = new System.Drawing.Point(133, 208);
            this.chkManualFocus.Name = "chkManualFocus";
            this.chkManualFocus.Size = new System.Drawing.Size(50, 27);
            this.chkManualFocus.SubTag = null;
            this.chkManualFocus.TabIndex = 274;
            this.chkManualFocus.TabStop = false;
            this.chkManualFocus.Tag = "B2";
            this.chkManualFocus.MouseUp += new MouseEventHandler(this.chkManualFocus_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.FromArgb(234, 234, 234);
            this.label2.Cursor = Cursors.Default;
            this.label2.Font = new Font("Segoe UI", 10F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(365, 473);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 19);
            this.label2.TabIndex = 275;
            this.label2.Text = "End";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkAutoFocus
            // 
            this.chkAutoFocus.BackColor = Color.FromArgb(49, 49, 49);
            this.chkAutoFocus.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkAutoFocus.Cursor = Cursors.Hand;
            this.chkAutoFocus.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkAutoFocus.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkAutoFocus.Location = new System.Drawing.Point(133, 166);
            this.chkAutoFocus.Name = "chkAutoFocus";
            this.chkAutoFocus.Size = new System.Drawing.Size(50, 27);
            this.chkAutoFocus.SubTag = null;
            this.chkAutoFocus.TabIndex = 276;
            this.chkAutoFocus.TabStop = false;
            this.chkAutoFocus.Tag = "B2";
            this.chkAutoFocus.MouseUp += new MouseEventHandler(this.chkAutoFocus_MouseUp);
            // 
            // btnNumPadOpen2
            // 
            this.btnNumPadOpen2.BackColor = System.Drawing.Color.White;
            this.btnNumPadOpen2.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnNumPadOpen2.Cursor = Cursors.Hand;
            this.btnNumPadOpen2.Font = new Font("Segoe UI", 10.75F);
            this.btnNumPadOpen2.ForeColor = System.Drawing.Color.Black;
            this.btnNumPadOpen2.Location = new System.Drawing.Point(174, 535);
            this.btnNumPadOpen2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNumPadOpen2.Name = "btnNumPadOpen2";
            this.btnNumPadOpen2.Size = new System.Drawing.Size(31, 31);
            this.btnNumPadOpen2.SubTag = null;
            this.btnNumPadOpen2.TabIndex = 277;
            this.btnNumPadOpen2.TabStop = false;
            this.btnNumPadOpen2.Text = "◀";
            this.btnNumPadOpen2.MouseUp += new MouseEventHandler(this.txtnCycle_MouseUp);
            // 
            // btnNumPadOpen1
            // 
            this.btnNumPadOpen1.BackColor = System.Drawing.Color.White;
            this.btnNumPadOpen1.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnNumPadOpen1.Cursor = Cursors.Hand;
            this.btnNumPadOpen1.Font = new Font("Segoe UI", 10.75F);
            this.btnNumPadOpen1.ForeColor = System.Drawing.Color.Black;
            this.btnNumPadOpen1.Location = new System.Drawing.Point(174, 501);
            this.btnNumPadOpen1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNumPadOpen1.Name = "btnNumPadOpen1";
            this.btnNumPadOpen1.Size = new System.Drawing.Size(31, 31);
            this.btnNumPadOpen1.SubTag = null;
            this.btnNumPadOpen1.TabIndex = 278;
            this.btnNumPadOpen1.TabStop = false;
            this.btnNumPadOpen1.Text = "◀";
            this.btnNumPadOpen1.MouseUp += new MouseEventHandler(this.txtnInterval_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(234, 234, 234);
            this.label1.Cursor = Cursors.Default;
            this.label1.Font = new Font("Segoe UI", 10F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(365, 541);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 19);
            this.label1.TabIndex = 279;
            this.label1.Text = "Move Time";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnTimelapseStart
            // 
            this.btnTimelapseStart.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnTimelapseStart.Cursor = Cursors.Hand;
            this.btnTimelapseStart.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnTimelapseStart.FlatAppearance.BorderSize = 0;
            this.btnTimelapseStart.FlatStyle = FlatStyle.Flat;
            this.btnTimelapseStart.Font = new Font("Segoe UI", 9.75F);
            this.btnTimelapseStart.ForeColor = System.Drawing.Color.White;
            this.btnTimelapseStart.Location = new System.Drawing.Point(370, 586);
            this.btnTimelapseStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTimelapseStart.Name = "btnTimelapseStart";
            this.btnTimelapseStart.Size = new System.Drawing.Size(110, 31);
            this.btnTimelapseStart.SubTag = null;
            this.btnTimelapseStart.TabIndex = 280;
            this.btnTimelapseStart.TabStop = false;
            this.btnTimelapseStart.Text = "Start";
            this.btnTimelapseStart.UseVisualStyleBackColor = false;
            this.btnTimelapseStart.MouseUp += new MouseEventHandler(this.btnTimelapseStart_MouseUp);
            // 
            // btnTimelapseCancel
            // 
            this.btnTimelapseCancel.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnTimelapseCancel.Cursor = Cursors.Hand;
            this.btnTimelapseCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnTimelapseCancel.FlatAppearance.BorderSize = 0;
            this.btnTimelapseCancel.FlatStyle = FlatStyle.Flat;
            this.btnTimelapseCancel.Font = new Font("Segoe UI", 9.75F);
            this.btnTimelapseCancel.ForeColor = System.Drawing.Color.White;
            this.btnTimelapseCancel.Location = new System.Drawing.Point(485, 586);
            this.btnTimelapseCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTimelapseCancel.Name = "btnTimelapseCancel";
            this.btnTimelapseCancel.Size = new System.Drawing.Size(110, 31);
            this.btnTimelapseCancel.SubTag = null;
            this.btnTimelapseCancel.TabIndex = 281;
            this.btnTimelapseCancel.TabStop = false;
            this.btnTimelapseCancel.Text = "Cancel";
            this.btnTimelapseCancel.UseVisualStyleBackColor = false;
            this.btnTimelapseCancel.MouseUp += new MouseEventHandler(this.btnTimelapseCancel_MouseUp);
            // 
            // btnOptionPng
            // 
            this.btnOptionPng.BackColor = Color.FromArgb(234, 234, 234);
            this.btnOptionPng.Cursor = Cursors.Hand;
            this.btnOptionPng.FlatStyle = FlatStyle.Flat;
            this.btnOptionPng.Font = new Font("Segoe UI", 9F);
            this.btnOptionPng.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOptionPng.Location = new System.Drawing.Point(424, 410);
            this.btnOptionPng.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOptionPng.Name = "btnOptionPng";
            this.btnOptionPng.Size = new System.Drawing.Size(93, 27);
            this.btnOptionPng.SubTag = null;
            this.btnOptionPng.TabIndex = 282;
            this.btnOptionPng.TabStop = false;
            this.btnOptionPng.Text = "PNG";
            this.btnOptionPng.UseVisualStyleBackColor = false;
            this.btnOptionPng.MouseUp += new MouseEventHandler(this.btnOptionFormat_MouseUp);
            // 
            // btnOptionBmp
            // 
            this.btnOptionBmp.BackColor = Color.FromArgb(234, 234, 234);
            this.btnOptionBmp.Cursor = Cursors.Hand;
            this.btnOptionBmp.FlatStyle = FlatStyle.Flat;
            this.btnOptionBmp.Font = new Font("Segoe UI", 9F);
            this.btnOptionBmp.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOptionBmp.Location = new System.Drawing.Point(327, 410);
            this.btnOptionBmp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOptionBmp.Name = "btnOptionBmp";
            this.btnOptionBmp.Size = new System.Drawing.Size(93, 27);
            this.btnOptionBmp.SubTag = null;
            this.btnOptionBmp.TabIndex = 283;
            this.btnOptionBmp.TabStop = false;
            this.btnOptionBmp.Text = "BMP";
            this.btnOptionBmp.UseVisualStyleBackColor = false;
            this.btnOptionBmp.MouseUp += new MouseEventHandler(this.btnOptionFormat_MouseUp);
            // 
            // lblManualFocus
            // 
            this.lblManualFocus.AutoSize = true;
            this.lblManualFocus.BackColor = Color.FromArgb(234, 234, 234);
            this.lblManualFocus.Cursor = Cursors.Default;
            this.lblManualFocus.Font = new Font("Segoe UI", 10F);
            this.lblManualFocus.ForeColor = System.Drawing.Color.Black;
            this.lblManualFocus.Location = new System.Drawing.Point(9, 212);
            this.lblManualFocus.Name = "lblManualFocus";
            this.lblManualFocus.Size = new System.Drawing.Size(95, 19);
            this.lblManualFocus.TabIndex = 284;
            this.lblManualFocus.Text = "Manual Focus";
            this.lblManualFocus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblAutoFocus
            // 
            this.lblAutoFocus.AutoSize = true;
            this.lblAutoFocus.BackColor = Color.FromArgb(234, 234, 234);
            this.lblAutoFocus.Cursor = Cursors.Default;
            this.lblAutoFocus.Font = new Font("Segoe UI", 10F);
            this.lblAutoFocus.ForeColor = System.Drawing.Color.Black;
            this.lblAutoFocus.Location = new System.Drawing.Point(9, 170);
            this.lblAutoFocus.Name = "lblAutoFocus";
            this.lblAutoFocus.Size = new System.Drawing.Size(73, 19);
            this.lblAutoFocus.TabIndex = 285;
            this.lblAutoFocus.Text = "Auto Focus";
            this.lblAutoFocus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblZStack
            // 
            this.lblZStack.AutoSize = true;
            this.lblZStack.BackColor = Color.FromArgb(234, 234, 234);
            this.lblZStack.Cursor = Cursors.Default;
            this.lblZStack.Font = new Font("Segoe UI", 10F);
            this.lblZStack.ForeColor = System.Drawing.Color.Black;
            this.lblZStack.Location = new System.Drawing.Point(9, 254);
            this.lblZStack.Name = "lblZStack";
            this.lblZStack.Size = new System.Drawing.Size(55, 19);
            this.lblZStack.TabIndex = 286;
            this.lblZStack.Text = "Z-Stack";
            this.lblZStack.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnOptionTiff
            // 
            this.btnOptionTiff.BackColor = Color.FromArgb(234, 234, 234);
            this.btnOptionTiff.Cursor = Cursors.Hand;
            this.btnOptionTiff.FlatStyle = FlatStyle.Flat;
            this.btnOptionTiff.Font = new Font("Segoe UI", 9F);
            this.btnOptionTiff.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOptionTiff.Location = new System.Drawing.Point(230, 410);
            this.btnOptionTiff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOptionTiff.Name = "btnOptionTiff";
            this.btnOptionTiff.Size = new System.Drawing.Size(93, 27);
            this.btnOptionTiff.SubTag = null;
            this.btnOptionTiff.TabIndex = 287;
            this.btnOptionTiff.TabStop = false;
            this.btnOptionTiff.Text = "TIFF (16bit)";
            this.btnOptionTiff.UseVisualStyleBackColor = false;
            this.btnOptionTiff.MouseUp += new MouseEventHandler(this.btnOptionFormat_MouseUp);
            // 
            // btnOptionJpeg
            // 
            this.btnOptionJpeg.BackColor = Color.FromArgb(234, 234, 234);
            this.btnOptionJpeg.Cursor = Cursors.Hand;
            this.btnOptionJpeg.FlatStyle = FlatStyle.Flat;
            this.btnOptionJpeg.Font = new Font("Segoe UI", 9F);
            this.btnOptionJpeg.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOptionJpeg.Location = new System.Drawing.Point(133, 410);
            this.btnOptionJpeg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOptionJpeg.Name = "btnOptionJpeg";
            this.btnOptionJpeg.Size = new System.Drawing.Size(93, 27);
            this.btnOptionJpeg.SubTag = null;
            this.btnOptionJpeg.TabIndex = 288;
            this.btnOptionJpeg.TabStop = false;
            this.btnOptionJpeg.Text = "JPEG";
            this.btnOptionJpeg.UseVisualStyleBackColor = false;
            this.btnOptionJpeg.MouseUp += new MouseEventHandler(this.btnOptionFormat_MouseUp);
            // 
            // txtnCycle
            // 
            this.txtnCycle.BackColor = System.Drawing.Color.White;
            this.txtnCycle.BorderStyle = BorderStyle.FixedSingle;
            this.txtnCycle.Cursor = Cursors.Hand;
            this.txtnCycle.Font = new Font("Segoe UI", 10F);
            this.txtnCycle.ForeColor = System.Drawing.Color.Black;
            this.txtnCycle.Location = new System.Drawing.Point(210, 535);
            this.txtnCycle.Name = "txtnCycle";
            this.txtnCycle.Size = new System.Drawing.Size(150, 31);
            this.txtnCycle.TabIndex = 289;
            this.txtnCycle.TextAlign = ContentAlignment.MiddleCenter;
            this.txtnCycle.MouseUp += new MouseEventHandler(this.txtnCycle_MouseUp);
            // 
            // txtMoveTime2
            // 
            this.txtMoveTime2.AutoSize = true;
            this.txtMoveTime2.BackColor = Color.FromArgb(234, 234, 234);
            this.txtMoveTime2.Cursor = Cursors.Default;
            this.txtMoveTime2.Font = new Font("Segoe UI", 10F);
            this.txtMoveTime2.ForeColor = System.Drawing.Color.Black;
            this.txtMoveTime2.Location = new System.Drawing.Point(450, 541);
            this.txtMoveTime2.Name = "txtMoveTime2";
            this.txtMoveTime2.Size = new System.Drawing.Size(60, 19);
            this.txtMoveTime2.TabIndex = 290;
            this.txtMoveTime2.Text = "";
            this.txtMoveTime2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.White;
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtName.Cursor = Cursors.Hand;
            this.txtName.Font = new Font("Segoe UI", 10F);
            this.txtName.ForeColor = System.Drawing.Color.Black;
            this.txtName.Location = new System.Drawing.Point(133, 5);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(380, 27);
            this.txtName.TabIndex = 291;
            this.txtName.TextAlign = ContentAlignment.MiddleCenter;
            this.txtName.MouseUp += new MouseEventHandler(this.txtName_MouseUp);
            // 
            // chkOptionGFP
            // 
            this.chkOptionGFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkOptionGFP.Cursor = Cursors.Hand;
            this.chkOptionGFP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkOptionGFP.FlatAppearance.BorderSize = 0;
            this.chkOptionGFP.FlatStyle = FlatStyle.Flat;
            this.chkOptionGFP.Font = new Font("Segoe UI", 9.75F);
            this.chkOptionGFP.ForeColor = System.Drawing.Color.White;
            this.chkOptionGFP.Location = new System.Drawing.Point(240, 38);
            this.chkOptionGFP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkOptionGFP.Name = "chkOptionGFP";
            this.chkOptionGFP.Size = new System.Drawing.Size(101, 27);
            this.chkOptionGFP.SubTag = null;
            this.chkOptionGFP.TabIndex = 292;
            this.chkOptionGFP.TabStop = false;
            this.chkOptionGFP.Text = "GFP";
            this.chkOptionGFP.UseVisualStyleBackColor = false;
            this.chkOptionGFP.MouseUp += new MouseEventHandler(this.chkOptionChannel_MouseUp);
            // 
            // chkScan
            // 
            this.chkScan.BackColor = Color.FromArgb(49, 49, 49);
            this.chkScan.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkScan.Cursor = Cursors.Hand;
            this.chkScan.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkScan.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkScan.Location = new System.Drawing.Point(133, 81);
            this.chkScan.Name = "chkScan";
            this.chkScan.Size = new System.Drawing.Size(50, 27);
            this.chkScan.SubTag = null;
            this.chkScan.TabIndex = 293;
            this.chkScan.TabStop = false;
            this.chkScan.Tag = "B2";
            this.chkScan.MouseUp += new MouseEventHandler(this.chkScan_MouseUp);
            // 
            // chkOptionRFP
            // 
            this.chkOptionRFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkOptionRFP.Cursor = Cursors.Hand;
            this.chkOptionRFP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkOptionRFP.FlatAppearance.BorderSize = 0;
            this.chkOptionRFP.FlatStyle = FlatStyle.Flat;
            this.chkOptionRFP.Font = new Font("Segoe UI", 9.75F);
            this.chkOptionRFP.ForeColor = System.Drawing.Color.White;
            this.chkOptionRFP.Location = new System.Drawing.Point(347, 38);
            this.chkOptionRFP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkOptionRFP.Name = "chkOptionRFP";
            this.chkOptionRFP.Size = new System.Drawing.Size(101, 27);
            this.chkOptionRFP.SubTag = null;
            this.chkOptionRFP.TabIndex = 294;
            this.chkOptionRFP.TabStop = false;
            this.chkOptionRFP.Text = "RFP";
            this.chkOptionRFP.UseVisualStyleBackColor = false;
            this.chkOptionRFP.MouseUp += new MouseEventHandler(this.chkOptionChannel_MouseUp);
            // 
            // chkOptionDAPI
            // 
            this.chkOptionDAPI.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkOptionDAPI.Cursor = Cursors.Hand;
            this.chkOptionDAPI.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkOptionDAPI.FlatAppearance.BorderSize = 0;
            this.chkOptionDAPI.FlatStyle = FlatStyle.Flat;
            this.chkOptionDAPI.Font = new Font("Segoe UI", 9.75F);
            this.chkOptionDAPI.ForeColor = System.Drawing.Color.White;
            this.chkOptionDAPI.Location = new System.Drawing.Point(454, 38);
            this.chkOptionDAPI.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkOptionDAPI.Name = "chkOptionDAPI";
            this.chkOptionDAPI.Size = new System.Drawing.Size(101, 27);
            this.chkOptionDAPI.SubTag = null;
            this.chkOptionDAPI.TabIndex = 295;
            this.chkOptionDAPI.TabStop = false;
            this.chkOptionDAPI.Text = "DAPI";
            this.chkOptionDAPI.UseVisualStyleBackColor = false;
            this.chkOptionDAPI.MouseUp += new MouseEventHandler(this.chkOptionChannel_MouseUp);
            // 
            // chkOptionBright
            // 
            this.chkOptionBright.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkOptionBright.Cursor = Cursors.Hand;
            this.chkOptionBright.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkOptionBright.FlatAppearance.BorderSize = 0;
            this.chkOptionBright.FlatStyle = FlatStyle.Flat;
            this.chkOptionBright.Font = new Font("Segoe UI", 9.75F);
            this.chkOptionBright.ForeColor = System.Drawing.Color.White;
            this.chkOptionBright.Location = new System.Drawing.Point(133, 38);
            this.chkOptionBright.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkOptionBright.Name = "chkOptionBright";
            this.chkOptionBright.Size = new System.Drawing.Size(101, 27);
            this.chkOptionBright.SubTag = null;
            this.chkOptionBright.TabIndex = 296;
            this.chkOptionBright.TabStop = false;
            this.chkOptionBright.Text = "BRIGHT";
            this.chkOptionBright.UseVisualStyleBackColor = false;
            this.chkOptionBright.MouseUp += new MouseEventHandler(this.chkOptionChannel_MouseUp);
            // 
            // txtnTotal
            // 
            this.txtnTotal.BackColor = System.Drawing.Color.White;
            this.txtnTotal.BorderStyle = BorderStyle.FixedSingle;
            this.txtnTotal.Cursor = Cursors.Hand;
            this.txtnTotal.Font = new Font("Segoe UI", 10F);
            this.txtnTotal.ForeColor = System.Drawing.Color.Black;
            this.txtnTotal.Location = new System.Drawing.Point(210, 467);
            this.txtnTotal.Name = "txtnTotal";
            this.txtnTotal.Size = new System.Drawing.Size(150, 31);
            this.txtnTotal.TabIndex = 297;
            this.txtnTotal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtnInterval
            // 
            this.txtnInterval.BackColor = System.Drawing.Color.White;
            this.txtnInterval.BorderStyle = BorderStyle.FixedSingle;
            this.txtnInterval.Cursor = Cursors.Hand;
            this.txtnInterval.Font = new Font("Segoe UI", 10F);
            this.txtnInterval.ForeColor = System.Drawing.Color.Black;
            this.txtnInterval.Location = new System.Drawing.Point(210, 501);
            this.txtnInterval.Name = "txtnInterval";
            this.txtnInterval.Size = new System.Drawing.Size(150, 31);
            this.txtnInterval.TabIndex = 298;
            this.txtnInterval.TextAlign = ContentAlignment.MiddleCenter;
            this.txtnInterval.MouseUp += new MouseEventHandler(this.txtnInterval_MouseUp);
            // 
            // lblWoundMode
            // 
            this.lblWoundMode.AutoSize = true;
            this.lblWoundMode.BackColor = Color.FromArgb(234, 234, 234);
            this.lblWoundMode.Cursor = Cursors.Default;
            this.lblWoundMode.Font = new Font("Segoe UI", 10F);
            this.lblWoundMode.ForeColor = System.Drawing.Color.Black;
            this.lblWoundMode.Location = new System.Drawing.Point(9, 131);
            this.lblWoundMode.Name = "lblWoundMode";
            this.lblWoundMode.Size = new System.Drawing.Size(85, 19);
            this.lblWoundMode.TabIndex = 299;
            this.lblWoundMode.Text = "Wound Mode";
            this.lblWoundMode.TextAlign = ContentAlignment.MiddleLeft;
            this.lblWoundMode.Visible = false;
            // 
            // panAFManualSet
            // 
            this.panAFManualSet.BackColor = Color.FromArgb(234, 234, 234);
            this.panAFManualSet.BorderStyle = BorderStyle.FixedSingle;
            this.panAFManualSet.Controls.Add(this.label26);
            this.panAFManualSet.Controls.Add(this.label25);
            this.panAFManualSet.Controls.Add(this.label24);
            this.panAFManualSet.Controls.Add(this.label23);
            this.panAFManualSet.Controls.Add(this.btnAFMemory);
            this.panAFManualSet.Controls.Add(this.txtDAPIAFManual);
            this.panAFManualSet.Controls.Add(this.txtRFPAFManual);
            this.panAFManualSet.Controls.Add(this.txtGFPAFManual);
            this.panAFManualSet.Controls.Add(this.txtBrightAFManual);
            this.panAFManualSet.Location = new System.Drawing.Point(874, 685);
            this.panAFManualSet.Name = "panAFManualSet";
            this.panAFManualSet.Size = new System.Drawing.Size(172, 168);
            this.panAFManualSet.TabIndex = 300;
            this.panAFManualSet.Visible = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = Color.FromArgb(234, 234, 234);
            this.label26.Cursor = Cursors.Default;
            this.label26.Font = new Font("Segoe UI", 10F);
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(10, 98);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(45, 19);
            this.label26.TabIndex = 301;
            this.label26.Text = "DAPI";
            this.label26.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = Color.FromArgb(234, 234, 234);
            this.label25.Cursor = Cursors.Default;
            this.label25.Font = new Font("Segoe UI", 10F);
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(10, 68);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 19);
            this.label25.TabIndex = 302;
            this.label25.Text = "RFP";
            this.label25.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = Color.FromArgb(234, 234, 234);
            this.label24.Cursor = Cursors.Default;
            this.label24.Font = new Font("Segoe UI", 10F);
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(10, 38);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(37, 19);
            this.label24.TabIndex = 303;
            this.label24.Text = "GFP";
            this.label24.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = Color.FromArgb(234, 234, 234);
            this.label23.Cursor = Cursors.Default;
            this.label23.Font = new Font("Segoe UI", 10F);
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(10, 8);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 19);
            this.label23.TabIndex = 304;
            this.label23.Text = "BRIGHT";
            this.label23.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnAFMemory
            // 
            this.btnAFMemory.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnAFMemory.Cursor = Cursors.Hand;
            this.btnAFMemory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnAFMemory.FlatAppearance.BorderSize = 0;
            this.btnAFMemory.FlatStyle = FlatStyle.Flat;
            this.btnAFMemory.Font = new Font("Segoe UI", 9.75F);
            this.btnAFMemory.ForeColor = System.Drawing.Color.White;
            this.btnAFMemory.Location = new System.Drawing.Point(10, 128);
            this.btnAFMemory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAFMemory.Name = "btnAFMemory";
            this.btnAFMemory.Size = new System.Drawing.Size(150, 31);
            this.btnAFMemory.SubTag = null;
            this.btnAFMemory.TabIndex = 305;
            this.btnAFMemory.TabStop = false;
            this.btnAFMemory.Text = "AF Set";
            this.btnAFMemory.UseVisualStyleBackColor = false;
            this.btnAFMemory.MouseUp += new MouseEventHandler(this.btnAFMemory_MouseUp);
            // 
            // txtDAPIAFManual
            // 
            this.txtDAPIAFManual.BackColor = System.Drawing.Color.White;
            this.txtDAPIAFManual.BorderStyle = BorderStyle.FixedSingle;
            this.txtDAPIAFManual.Cursor = Cursors.Hand;
            this.txtDAPIAFManual.Font = new Font("Segoe UI", 10F);
            this.txtDAPIAFManual.ForeColor = System.Drawing.Color.Black;
            this.txtDAPIAFManual.Location = new System.Drawing.Point(100, 96);
            this.txtDAPIAFManual.Name = "txtDAPIAFManual";
            this.txtDAPIAFManual.Size = new System.Drawing.Size(60, 24);
            this.txtDAPIAFManual.TabIndex = 306;
            this.txtDAPIAFManual.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtRFPAFManual
            // 
            this.txtRFPAFManual.BackColor = System.Drawing.Color.White;
            this.txtRFPAFManual.BorderStyle = BorderStyle.FixedSingle;
            this.txtRFPAFManual.Cursor = Cursors.Hand;
            this.txtRFPAFManual.Font = new Font("Segoe UI", 10F);
            this.txtRFPAFManual.ForeColor = System.Drawing.Color.Black;
            this.txtRFPAFManual.Location = new System.Drawing.Point(100, 66);
            this.txtRFPAFManual.Name = "txtRFPAFManual";
            this.txtRFPAFManual.Size = new System.Drawing.Size(60, 24);
            this.txtRFPAFManual.TabIndex = 307;
            this.txtRFPAFManual.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtGFPAFManual
            // 
            this.txtGFPAFManual.BackColor = System.Drawing.Color.White;
            this.txtGFPAFManual.BorderStyle = BorderStyle.FixedSingle;
            this.txtGFPAFManual.Cursor = Cursors.Hand;
            this.txtGFPAFManual.Font = new Font("Segoe UI", 10F);
            this.txtGFPAFManual.ForeColor = System.Drawing.Color.Black;
            this.txtGFPAFManual.Location = new System.Drawing.Point(100, 36);
            this.txtGFPAFManual.Name = "txtGFPAFManual";
            this.txtGFPAFManual.Size = new System.Drawing.Size(60, 24);
            this.txtGFPAFManual.TabIndex = 308;
            this.txtGFPAFManual.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtBrightAFManual
            // 
            this.txtBrightAFManual.BackColor = System.Drawing.Color.White;
            this.txtBrightAFManual.BorderStyle = BorderStyle.FixedSingle;
            this.txtBrightAFManual.Cursor = Cursors.Hand;
            this.txtBrightAFManual.Font = new Font("Segoe UI", 10F);
            this.txtBrightAFManual.ForeColor = System.Drawing.Color.Black;
            this.txtBrightAFManual.Location = new System.Drawing.Point(100, 6);
            this.txtBrightAFManual.Name = "txtBrightAFManual";
            this.txtBrightAFManual.Size = new System.Drawing.Size(60, 24);
            this.txtBrightAFManual.TabIndex = 309;
            this.txtBrightAFManual.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panPlate
            // 
            this.panPlate.BackColor = Color.FromArgb(234, 234, 234);
            this.panPlate.Controls.Add(this.panFulidigm);
            this.panPlate.Controls.Add(this.panSubplate);
            this.panPlate.Controls.Add(this.btnVesselType);
            this.panPlate.Controls.Add(this.panSubPlate2);
            this.panPlate.Controls.Add(this.picPlate);
            this.panPlate.Controls.Add(this.btnAllWellSelect);
            this.panPlate.Controls.Add(this.btnAddPoint);
            this.panPlate.Controls.Add(this.btnPointUndo);
        }
    }
}

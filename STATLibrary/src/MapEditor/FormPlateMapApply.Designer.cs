using Control = STATLibrary.Control;
namespace MapEditor
{
    partial class FormPlateMapApply
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateMapApply));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.panDilution2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownStep = new System.Windows.Forms.NumericUpDown();
            this.cmbmethod = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblCellcount = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ToptoBottom = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.BottomtoTop = new System.Windows.Forms.RadioButton();
            this.LefttoRight = new System.Windows.Forms.RadioButton();
            this.RighttoLeft = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panDilution1 = new System.Windows.Forms.Panel();
            this.chkDilution = new Control.ControlButton2();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panCellType = new System.Windows.Forms.Panel();
            this.numericUpDownCell = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbCellFactor = new System.Windows.Forms.ComboBox();
            this.numericUpDownCellPassage = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.panCompound = new System.Windows.Forms.Panel();
            this.lblCompoundDetail = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbCompoundFactor = new System.Windows.Forms.ComboBox();
            this.numericUpDownCompound = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.panPlateMap = new System.Windows.Forms.Panel();
            this.picPlateMap = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panDilution2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStep)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.panDilution1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDilution)).BeginInit();
            this.panel2.SuspendLayout();
            this.panCellType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCellPassage)).BeginInit();
            this.panCompound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCompound)).BeginInit();
            this.panPlateMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlateMap)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 73.60447F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.39553F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panPlateMap, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1463, 536);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.panel7, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panDilution2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panDilution1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1079, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81.22449F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.77551F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(381, 530);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel7.Controls.Add(this.btnCancel);
            this.panel7.Controls.Add(this.btnApply);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(4, 482);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(373, 44);
            this.panel7.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(236, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(128, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseUp);
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(7, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(128, 29);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApply_MouseUp);
            // 
            // panDilution2
            // 
            this.panDilution2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panDilution2.Controls.Add(this.label4);
            this.panDilution2.Controls.Add(this.numericUpDownStep);
            this.panDilution2.Controls.Add(this.cmbmethod);
            this.panDilution2.Controls.Add(this.panel5);
            this.panDilution2.Controls.Add(this.label3);
            this.panDilution2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDilution2.Enabled = false;
            this.panDilution2.Location = new System.Drawing.Point(4, 225);
            this.panDilution2.Name = "panDilution2";
            this.panDilution2.Size = new System.Drawing.Size(373, 250);
            this.panDilution2.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(279, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "each step";
            // 
            // numericUpDownStep
            // 
            this.numericUpDownStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownStep.DecimalPlaces = 2;
            this.numericUpDownStep.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.numericUpDownStep.Location = new System.Drawing.Point(191, 17);
            this.numericUpDownStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStep.Name = "numericUpDownStep";
            this.numericUpDownStep.Size = new System.Drawing.Size(80, 24);
            this.numericUpDownStep.TabIndex = 9;
            this.numericUpDownStep.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownStep.ValueChanged += new System.EventHandler(this.numericUpDownStep_ValueChanged);
            // 
            // cmbmethod
            // 
            this.cmbmethod.BackColor = System.Drawing.Color.White;
            this.cmbmethod.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.cmbmethod.ForeColor = System.Drawing.Color.Black;
            this.cmbmethod.FormattingEnabled = true;
            this.cmbmethod.Items.AddRange(new object[] {
            "divide by",
            "subtract",
            "manually enter"});
            this.cmbmethod.Location = new System.Drawing.Point(21, 17);
            this.cmbmethod.Name = "cmbmethod";
            this.cmbmethod.Size = new System.Drawing.Size(154, 23);
            this.cmbmethod.TabIndex = 9;
            this.cmbmethod.SelectedIndexChanged += new System.EventHandler(this.cmbmethod_SelectedIndexChanged);
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.lblCellcount);
            this.panel5.Controls.Add(this.label6);
            this.panel5.Controls.Add(this.numericUpDown);
            this.panel5.Controls.Add(this.ToptoBottom);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.BottomtoTop);
            this.panel5.Controls.Add(this.LefttoRight);
            this.panel5.Controls.Add(this.RighttoLeft);
            this.panel5.Location = new System.Drawing.Point(22, 83);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(331, 160);
            this.panel5.TabIndex = 8;
            // 
            // lblCellcount
            // 
            this.lblCellcount.AutoSize = true;
            this.lblCellcount.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.lblCellcount.ForeColor = System.Drawing.Color.Black;
            this.lblCellcount.Location = new System.Drawing.Point(260, 126);
            this.lblCellcount.Name = "lblCellcount";
            this.lblCellcount.Size = new System.Drawing.Size(35, 17);
            this.lblCellcount.TabIndex = 12;
            this.lblCellcount.Text = "Cells";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(202, 126);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 17);
            this.label6.TabIndex = 11;
            this.label6.Text = "Cells :";
            // 
            // numericUpDown
            // 
            this.numericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.numericUpDown.Location = new System.Drawing.Point(120, 124);
            this.numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(48, 24);
            this.numericUpDown.TabIndex = 8;
            this.numericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // ToptoBottom
            // 
            this.ToptoBottom.AutoSize = true;
            this.ToptoBottom.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.ToptoBottom.ForeColor = System.Drawing.Color.Black;
            this.ToptoBottom.Location = new System.Drawing.Point(12, 9);
            this.ToptoBottom.Name = "ToptoBottom";
            this.ToptoBottom.Size = new System.Drawing.Size(110, 21);
            this.ToptoBottom.TabIndex = 0;
            this.ToptoBottom.TabStop = true;
            this.ToptoBottom.Text = "Top to Bottom";
            this.ToptoBottom.UseVisualStyleBackColor = true;
            this.ToptoBottom.CheckedChanged += new System.EventHandler(this.Dilution_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(13, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 17);
            this.label5.TabIndex = 7;
            this.label5.Text = "in groups of";
            // 
            // BottomtoTop
            // 
            this.BottomtoTop.AutoSize = true;
            this.BottomtoTop.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.BottomtoTop.ForeColor = System.Drawing.Color.Black;
            this.BottomtoTop.Location = new System.Drawing.Point(12, 34);
            this.BottomtoTop.Name = "BottomtoTop";
            this.BottomtoTop.Size = new System.Drawing.Size(110, 21);
            this.BottomtoTop.TabIndex = 1;
            this.BottomtoTop.TabStop = true;
            this.BottomtoTop.Text = "Bottom to Top";
            this.BottomtoTop.UseVisualStyleBackColor = true;
            this.BottomtoTop.CheckedChanged += new System.EventHandler(this.Dilution_CheckedChanged);
            // 
            // LefttoRight
            // 
            this.LefttoRight.AutoSize = true;
            this.LefttoRight.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.LefttoRight.ForeColor = System.Drawing.Color.Black;
            this.LefttoRight.Location = new System.Drawing.Point(12, 67);
            this.LefttoRight.Name = "LefttoRight";
            this.LefttoRight.Size = new System.Drawing.Size(97, 21);
            this.LefttoRight.TabIndex = 2;
            this.LefttoRight.TabStop = true;
            this.LefttoRight.Text = "Left to Right";
            this.LefttoRight.UseVisualStyleBackColor = true;
            this.LefttoRight.CheckedChanged += new System.EventHandler(this.Dilution_CheckedChanged);
            // 
            // RighttoLeft
            // 
            this.RighttoLeft.AutoSize = true;
            this.RighttoLeft.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.RighttoLeft.ForeColor = System.Drawing.Color.Black;
            this.RighttoLeft.Location = new System.Drawing.Point(12, 92);
            this.RighttoLeft.Name = "RighttoLeft";
            this.RighttoLeft.Size = new System.Drawing.Size(97, 21);
            this.RighttoLeft.TabIndex = 3;
            this.RighttoLeft.TabStop = true;
            this.RighttoLeft.Text = "Right to Left";
            this.RighttoLeft.UseVisualStyleBackColor = true;
            this.RighttoLeft.CheckedChanged += new System.EventHandler(this.Dilution_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "Dilution wells";
            // 
            // panDilution1
            // 
            this.panDilution1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panDilution1.Controls.Add(this.chkDilution);
            this.panDilution1.Controls.Add(this.label2);
            this.panDilution1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDilution1.Location = new System.Drawing.Point(4, 183);
            this.panDilution1.Name = "panDilution1";
            this.panDilution1.Size = new System.Drawing.Size(373, 35);
            this.panDilution1.TabIndex = 3;
            // 
            // chkDilution
            // 
            this.chkDilution.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkDilution.Location = new System.Drawing.Point(136, 4);
            this.chkDilution.Name = "chkDilution";
            this.chkDilution.Size = new System.Drawing.Size(58, 25);
            this.chkDilution.SubTag = null;
            this.chkDilution.TabIndex = 202;
            this.chkDilution.TabStop = false;
            this.chkDilution.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkDilution_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(12, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Use a Dilution";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel2.Controls.Add(this.panCellType);
            this.panel2.Controls.Add(this.panCompound);
            this.panel2.Location = new System.Drawing.Point(4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(373, 172);
            this.panel2.TabIndex = 2;
            // 
            // panCellType
            // 
            this.panCellType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panCellType.Controls.Add(this.numericUpDownCell);
            this.panCellType.Controls.Add(this.label9);
            this.panCellType.Controls.Add(this.cmbCellFactor);
            this.panCellType.Controls.Add(this.numericUpDownCellPassage);
            this.panCellType.Controls.Add(this.label10);
            this.panCellType.Location = new System.Drawing.Point(3, 89);
            this.panCellType.Name = "panCellType";
            this.panCellType.Size = new System.Drawing.Size(364, 79);
            this.panCellType.TabIndex = 13;
            // 
            // numericUpDownCell
            // 
            this.numericUpDownCell.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownCell.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.numericUpDownCell.Location = new System.Drawing.Point(145, 44);
            this.numericUpDownCell.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.numericUpDownCell.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCell.Name = "numericUpDownCell";
            this.numericUpDownCell.Size = new System.Drawing.Size(99, 24);
            this.numericUpDownCell.TabIndex = 12;
            this.numericUpDownCell.ThousandsSeparator = true;
            this.numericUpDownCell.Value = new decimal(new int[] {
            35000,
            0,
            0,
            0});
            this.numericUpDownCell.ValueChanged += new System.EventHandler(this.numericUpDownCell_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(8, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "Seeding Density";
            // 
            // cmbCellFactor
            // 
            this.cmbCellFactor.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.cmbCellFactor.FormattingEnabled = true;
            this.cmbCellFactor.Items.AddRange(new object[] {
            "cell / well",
            "cell / ml",
            "cell / ㎠"});
            this.cmbCellFactor.Location = new System.Drawing.Point(252, 45);
            this.cmbCellFactor.Name = "cmbCellFactor";
            this.cmbCellFactor.Size = new System.Drawing.Size(101, 23);
            this.cmbCellFactor.TabIndex = 10;
            this.cmbCellFactor.Text = "cell / well";
            this.cmbCellFactor.SelectedIndexChanged += new System.EventHandler(this.cmbCellFactor_SelectedIndexChanged);
            // 
            // numericUpDownCellPassage
            // 
            this.numericUpDownCellPassage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownCellPassage.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.numericUpDownCellPassage.Location = new System.Drawing.Point(87, 10);
            this.numericUpDownCellPassage.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownCellPassage.Name = "numericUpDownCellPassage";
            this.numericUpDownCellPassage.Size = new System.Drawing.Size(70, 24);
            this.numericUpDownCellPassage.TabIndex = 9;
            this.numericUpDownCellPassage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCellPassage.ValueChanged += new System.EventHandler(this.numericUpDownCellPassage_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(8, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "Passage";
            // 
            // panCompound
            // 
            this.panCompound.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panCompound.Controls.Add(this.lblCompoundDetail);
            this.panCompound.Controls.Add(this.label7);
            this.panCompound.Controls.Add(this.cmbCompoundFactor);
            this.panCompound.Controls.Add(this.numericUpDownCompound);
            this.panCompound.Controls.Add(this.label1);
            this.panCompound.Location = new System.Drawing.Point(3, 2);
            this.panCompound.Name = "panCompound";
            this.panCompound.Size = new System.Drawing.Size(364, 88);
            this.panCompound.TabIndex = 1;
            // 
            // lblCompoundDetail
            // 
            this.lblCompoundDetail.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.lblCompoundDetail.ForeColor = System.Drawing.Color.Black;
            this.lblCompoundDetail.Location = new System.Drawing.Point(51, 37);
            this.lblCompoundDetail.Name = "lblCompoundDetail";
            this.lblCompoundDetail.Size = new System.Drawing.Size(294, 46);
            this.lblCompoundDetail.TabIndex = 12;
            this.lblCompoundDetail.Text = "detail";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(276, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 17);
            this.label7.TabIndex = 11;
            this.label7.Text = "of";
            // 
            // cmbCompoundFactor
            // 
            this.cmbCompoundFactor.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.cmbCompoundFactor.FormattingEnabled = true;
            this.cmbCompoundFactor.Items.AddRange(new object[] {
            "mg/ml",
            "μg/ml",
            "ng/ml",
            "mM",
            "μM",
            "pM",
            "fM",
            "nM",
            "%",
            "MOI"});
            this.cmbCompoundFactor.Location = new System.Drawing.Point(181, 9);
            this.cmbCompoundFactor.Name = "cmbCompoundFactor";
            this.cmbCompoundFactor.Size = new System.Drawing.Size(82, 23);
            this.cmbCompoundFactor.TabIndex = 10;
            this.cmbCompoundFactor.SelectedIndexChanged += new System.EventHandler(this.cmbfactor_SelectedIndexChanged);
            // 
            // numericUpDownCompound
            // 
            this.numericUpDownCompound.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDownCompound.DecimalPlaces = 2;
            this.numericUpDownCompound.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.numericUpDownCompound.Location = new System.Drawing.Point(54, 8);
            this.numericUpDownCompound.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.numericUpDownCompound.Name = "numericUpDownCompound";
            this.numericUpDownCompound.Size = new System.Drawing.Size(118, 24);
            this.numericUpDownCompound.TabIndex = 9;
            this.numericUpDownCompound.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownCompound.ValueChanged += new System.EventHandler(this.numericUpDownCompound_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(16, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Add";
            // 
            // panPlateMap
            // 
            this.panPlateMap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panPlateMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panPlateMap.Controls.Add(this.picPlateMap);
            this.panPlateMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPlateMap.Location = new System.Drawing.Point(3, 3);
            this.panPlateMap.Name = "panPlateMap";
            this.panPlateMap.Size = new System.Drawing.Size(1070, 530);
            this.panPlateMap.TabIndex = 1;
            // 
            // picPlateMap
            // 
            this.picPlateMap.Location = new System.Drawing.Point(14, 108);
            this.picPlateMap.Name = "picPlateMap";
            this.picPlateMap.Size = new System.Drawing.Size(829, 306);
            this.picPlateMap.TabIndex = 0;
            this.picPlateMap.TabStop = false;
            // 
            // FormPlateMapApply
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(1475, 546);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPlateMapApply";
            this.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.ShowInTaskbar = false;
            this.Text = "MuviCyte™ - Plate Editor";
            this.Load += new System.EventHandler(this.FormPlateMapAdd_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panDilution2.ResumeLayout(false);
            this.panDilution2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStep)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.panDilution1.ResumeLayout(false);
            this.panDilution1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDilution)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panCellType.ResumeLayout(false);
            this.panCellType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCellPassage)).EndInit();
            this.panCompound.ResumeLayout(false);
            this.panCompound.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCompound)).EndInit();
            this.panPlateMap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlateMap)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panPlateMap;
        private System.Windows.Forms.PictureBox picPlateMap;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Panel panDilution2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownStep;
        private System.Windows.Forms.ComboBox cmbmethod;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblCellcount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDown;
        private System.Windows.Forms.RadioButton ToptoBottom;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton BottomtoTop;
        private System.Windows.Forms.RadioButton LefttoRight;
        private System.Windows.Forms.RadioButton RighttoLeft;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panDilution1;
        private Control.ControlButton2 chkDilution;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panCompound;
        private System.Windows.Forms.Label lblCompoundDetail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbCompoundFactor;
        private System.Windows.Forms.NumericUpDown numericUpDownCompound;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panCellType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbCellFactor;
        private System.Windows.Forms.NumericUpDown numericUpDownCellPassage;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownCell;
    }
}

namespace MapEditor
{
    partial class FormPlateMapEditor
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateMapEditor));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picPlateMap = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnCancelClear = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.btnCancelCell = new System.Windows.Forms.Button();
            this.btnPlateLoad = new System.Windows.Forms.Button();
            this.btnPlateSave = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.chkKeepSelection = new System.Windows.Forms.CheckBox();
            this.btnNewMap = new System.Windows.Forms.Button();
            this.cmbVesselType = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.btnCompoundAdd = new System.Windows.Forms.Button();
            this.lstCompound = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.btnCompoundNew = new System.Windows.Forms.Button();
            this.btnCompoundSelect = new System.Windows.Forms.Button();
            this.btnCompoundEdit = new System.Windows.Forms.Button();
            this.btnCompoundDelete = new System.Windows.Forms.Button();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.btnCellTypeAdd = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lstCellType = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnCellTypeSelect = new System.Windows.Forms.Button();
            this.btnCellTypeNew = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCellTypeEdit = new System.Windows.Forms.Button();
            this.btnCellTypeDelete = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.btnConditionAdd = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lstConditions = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnConditionSelect = new System.Windows.Forms.Button();
            this.btnConditionNew = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btnConditionEdit = new System.Windows.Forms.Button();
            this.btnConditionDelete = new System.Windows.Forms.Button();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.txtRegionName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSaveRegion = new System.Windows.Forms.Button();
            this.lstRegion = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label10 = new System.Windows.Forms.Label();
            this.btnDeleteRegion = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnExportAsImage = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlateMap)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 416F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1264, 730);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(842, 724);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel1.Controls.Add(this.picPlateMap);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 56);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(840, 612);
            this.panel1.TabIndex = 1;
            // 
            // picPlateMap
            // 
            this.picPlateMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picPlateMap.Location = new System.Drawing.Point(9, 9);
            this.picPlateMap.Name = "picPlateMap";
            this.picPlateMap.Size = new System.Drawing.Size(822, 594);
            this.picPlateMap.TabIndex = 0;
            this.picPlateMap.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel4.Controls.Add(this.btnCancelClear);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Controls.Add(this.btnCancelCell);
            this.panel4.Controls.Add(this.btnPlateLoad);
            this.panel4.Controls.Add(this.btnPlateSave);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(1, 669);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(840, 54);
            this.panel4.TabIndex = 4;
            // 
            // btnCancelClear
            // 
            this.btnCancelClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCancelClear.FlatAppearance.BorderSize = 0;
            this.btnCancelClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelClear.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCancelClear.ForeColor = System.Drawing.Color.White;
            this.btnCancelClear.Location = new System.Drawing.Point(715, 14);
            this.btnCancelClear.Name = "btnCancelClear";
            this.btnCancelClear.Size = new System.Drawing.Size(120, 29);
            this.btnCancelClear.TabIndex = 22;
            this.btnCancelClear.Text = "Clear";
            this.btnCancelClear.UseVisualStyleBackColor = false;
            this.btnCancelClear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancelClear_MouseUp);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(321, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(259, 17);
            this.label13.TabIndex = 21;
            this.label13.Text = "Press to remove options for selected wells.";
            // 
            // btnCancelCell
            // 
            this.btnCancelCell.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCancelCell.FlatAppearance.BorderSize = 0;
            this.btnCancelCell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelCell.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCancelCell.ForeColor = System.Drawing.Color.White;
            this.btnCancelCell.Location = new System.Drawing.Point(591, 14);
            this.btnCancelCell.Name = "btnCancelCell";
            this.btnCancelCell.Size = new System.Drawing.Size(120, 29);
            this.btnCancelCell.TabIndex = 20;
            this.btnCancelCell.Text = "Cancel";
            this.btnCancelCell.UseVisualStyleBackColor = false;
            this.btnCancelCell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancelOption_MouseUp);
            // 
            // btnPlateLoad
            // 
            this.btnPlateLoad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnPlateLoad.FlatAppearance.BorderSize = 0;
            this.btnPlateLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlateLoad.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnPlateLoad.ForeColor = System.Drawing.Color.White;
            this.btnPlateLoad.Location = new System.Drawing.Point(8, 14);
            this.btnPlateLoad.Name = "btnPlateLoad";
            this.btnPlateLoad.Size = new System.Drawing.Size(120, 29);
            this.btnPlateLoad.TabIndex = 19;
            this.btnPlateLoad.Text = "Load From File";
            this.btnPlateLoad.UseVisualStyleBackColor = false;
            this.btnPlateLoad.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateLoad_MouseUp);
            // 
            // btnPlateSave
            // 
            this.btnPlateSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnPlateSave.FlatAppearance.BorderSize = 0;
            this.btnPlateSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlateSave.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnPlateSave.ForeColor = System.Drawing.Color.White;
            this.btnPlateSave.Location = new System.Drawing.Point(132, 14);
            this.btnPlateSave.Name = "btnPlateSave";
            this.btnPlateSave.Size = new System.Drawing.Size(120, 29);
            this.btnPlateSave.TabIndex = 18;
            this.btnPlateSave.Text = "Save To File";
            this.btnPlateSave.UseVisualStyleBackColor = false;
            this.btnPlateSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlateSave_MouseUp);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel5.Controls.Add(this.btnDeselectAll);
            this.panel5.Controls.Add(this.chkKeepSelection);
            this.panel5.Controls.Add(this.btnNewMap);
            this.panel5.Controls.Add(this.cmbVesselType);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(1, 1);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(840, 54);
            this.panel5.TabIndex = 5;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDeselectAll.FlatAppearance.BorderSize = 0;
            this.btnDeselectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeselectAll.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnDeselectAll.ForeColor = System.Drawing.Color.White;
            this.btnDeselectAll.Location = new System.Drawing.Point(713, 13);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(120, 29);
            this.btnDeselectAll.TabIndex = 20;
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.UseVisualStyleBackColor = false;
            this.btnDeselectAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDeselectAll_MouseUp);
            // 
            // chkKeepSelection
            // 
            this.chkKeepSelection.AutoSize = true;
            this.chkKeepSelection.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.chkKeepSelection.ForeColor = System.Drawing.Color.Black;
            this.chkKeepSelection.Location = new System.Drawing.Point(431, 16);
            this.chkKeepSelection.Name = "chkKeepSelection";
            this.chkKeepSelection.Size = new System.Drawing.Size(244, 23);
            this.chkKeepSelection.TabIndex = 19;
            this.chkKeepSelection.Text = "keep current selection after adding ";
            this.chkKeepSelection.UseVisualStyleBackColor = true;
            // 
            // btnNewMap
            // 
            this.btnNewMap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNewMap.FlatAppearance.BorderSize = 0;
            this.btnNewMap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewMap.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnNewMap.ForeColor = System.Drawing.Color.White;
            this.btnNewMap.Location = new System.Drawing.Point(10, 13);
            this.btnNewMap.Name = "btnNewMap";
            this.btnNewMap.Size = new System.Drawing.Size(120, 29);
            this.btnNewMap.TabIndex = 18;
            this.btnNewMap.Text = "New Map";
            this.btnNewMap.UseVisualStyleBackColor = false;
            this.btnNewMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewMap_MouseUp);
            // 
            // cmbVesselType
            // 
            this.cmbVesselType.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            this.cmbVesselType.FormattingEnabled = true;
            this.cmbVesselType.ItemHeight = 21;
            this.cmbVesselType.Items.AddRange(new object[] {
            "6 Well Plate",
            "12 Well Plate",
            "24 Well Plate",
            "48 Well Plate",
            "96 Well Plate",
            "384 Well Plate"});
            this.cmbVesselType.Location = new System.Drawing.Point(139, 13);
            this.cmbVesselType.Name = "cmbVesselType";
            this.cmbVesselType.Size = new System.Drawing.Size(169, 29);
            this.cmbVesselType.TabIndex = 0;
            this.cmbVesselType.Text = "96 Well Plate";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(848, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(416, 730);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(1, 1);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(414, 403);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage5.Controls.Add(this.label1);
            this.tabPage5.Controls.Add(this.label14);
            this.tabPage5.Controls.Add(this.label15);
            this.tabPage5.Controls.Add(this.btnCompoundAdd);
            this.tabPage5.Controls.Add(this.lstCompound);
            this.tabPage5.Controls.Add(this.btnCompoundNew);
            this.tabPage5.Controls.Add(this.btnCompoundSelect);
            this.tabPage5.Controls.Add(this.btnCompoundEdit);
            this.tabPage5.Controls.Add(this.btnCompoundDelete);
            this.tabPage5.Location = new System.Drawing.Point(4, 30);
            this.tabPage5.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(406, 369);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "  Compounds  ";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(77, 291);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Add compound to selected wells";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(22, 335);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(254, 17);
            this.label14.TabIndex = 11;
            this.label14.Text = "Select all wells that contain this compound";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(7, 6);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(185, 17);
            this.label15.TabIndex = 10;
            this.label15.Text = "Compounds used in this plate:";
            // 
            // btnCompoundAdd
            // 
            this.btnCompoundAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompoundAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCompoundAdd.FlatAppearance.BorderSize = 0;
            this.btnCompoundAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompoundAdd.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCompoundAdd.ForeColor = System.Drawing.Color.White;
            this.btnCompoundAdd.Location = new System.Drawing.Point(278, 285);
            this.btnCompoundAdd.Name = "btnCompoundAdd";
            this.btnCompoundAdd.Size = new System.Drawing.Size(120, 29);
            this.btnCompoundAdd.TabIndex = 9;
            this.btnCompoundAdd.Text = "Add";
            this.btnCompoundAdd.UseVisualStyleBackColor = false;
            this.btnCompoundAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCompoundAdd_MouseUp);
            // 
            // lstCompound
            // 
            this.lstCompound.BackColor = System.Drawing.Color.White;
            this.lstCompound.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.lstCompound.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lstCompound.ForeColor = System.Drawing.Color.Black;
            this.lstCompound.FullRowSelect = true;
            this.lstCompound.GridLines = true;
            this.lstCompound.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstCompound.Location = new System.Drawing.Point(8, 33);
            this.lstCompound.Name = "lstCompound";
            this.lstCompound.Size = new System.Drawing.Size(392, 193);
            this.lstCompound.TabIndex = 0;
            this.lstCompound.UseCompatibleStateImageBehavior = false;
            this.lstCompound.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Width = 388;
            // 
            // btnCompoundNew
            // 
            this.btnCompoundNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCompoundNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCompoundNew.FlatAppearance.BorderSize = 0;
            this.btnCompoundNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompoundNew.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCompoundNew.ForeColor = System.Drawing.Color.White;
            this.btnCompoundNew.Location = new System.Drawing.Point(156, 240);
            this.btnCompoundNew.Name = "btnCompoundNew";
            this.btnCompoundNew.Size = new System.Drawing.Size(120, 29);
            this.btnCompoundNew.TabIndex = 2;
            this.btnCompoundNew.Text = "New";
            this.btnCompoundNew.UseVisualStyleBackColor = false;
            this.btnCompoundNew.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCompoundNew_MouseUp);
            // 
            // btnCompoundSelect
            // 
            this.btnCompoundSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompoundSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCompoundSelect.FlatAppearance.BorderSize = 0;
            this.btnCompoundSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompoundSelect.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCompoundSelect.ForeColor = System.Drawing.Color.White;
            this.btnCompoundSelect.Location = new System.Drawing.Point(278, 329);
            this.btnCompoundSelect.Name = "btnCompoundSelect";
            this.btnCompoundSelect.Size = new System.Drawing.Size(120, 29);
            this.btnCompoundSelect.TabIndex = 6;
            this.btnCompoundSelect.Text = "Select";
            this.btnCompoundSelect.UseVisualStyleBackColor = false;
            this.btnCompoundSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCompoundSelect_MouseUp);
            // 
            // btnCompoundEdit
            // 
            this.btnCompoundEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompoundEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCompoundEdit.FlatAppearance.BorderSize = 0;
            this.btnCompoundEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompoundEdit.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCompoundEdit.ForeColor = System.Drawing.Color.White;
            this.btnCompoundEdit.Location = new System.Drawing.Point(8, 240);
            this.btnCompoundEdit.Name = "btnCompoundEdit";
            this.btnCompoundEdit.Size = new System.Drawing.Size(120, 29);
            this.btnCompoundEdit.TabIndex = 3;
            this.btnCompoundEdit.Text = "Edit";
            this.btnCompoundEdit.UseVisualStyleBackColor = false;
            this.btnCompoundEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCompoundEdit_MouseUp);
            // 
            // btnCompoundDelete
            // 
            this.btnCompoundDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompoundDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCompoundDelete.FlatAppearance.BorderSize = 0;
            this.btnCompoundDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompoundDelete.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCompoundDelete.ForeColor = System.Drawing.Color.White;
            this.btnCompoundDelete.Location = new System.Drawing.Point(279, 240);
            this.btnCompoundDelete.Name = "btnCompoundDelete";
            this.btnCompoundDelete.Size = new System.Drawing.Size(120, 29);
            this.btnCompoundDelete.TabIndex = 4;
            this.btnCompoundDelete.Text = "Delete";
            this.btnCompoundDelete.UseVisualStyleBackColor = false;
            this.btnCompoundDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCompoundDelete_MouseUp);
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage6.Controls.Add(this.btnCellTypeAdd);
            this.tabPage6.Controls.Add(this.label6);
            this.tabPage6.Controls.Add(this.label4);
            this.tabPage6.Controls.Add(this.lstCellType);
            this.tabPage6.Controls.Add(this.btnCellTypeSelect);
            this.tabPage6.Controls.Add(this.btnCellTypeNew);
            this.tabPage6.Controls.Add(this.label5);
            this.tabPage6.Controls.Add(this.btnCellTypeEdit);
            this.tabPage6.Controls.Add(this.btnCellTypeDelete);
            this.tabPage6.Location = new System.Drawing.Point(4, 30);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(406, 369);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "  Cells  ";
            // 
            // btnCellTypeAdd
            // 
            this.btnCellTypeAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCellTypeAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCellTypeAdd.FlatAppearance.BorderSize = 0;
            this.btnCellTypeAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCellTypeAdd.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCellTypeAdd.ForeColor = System.Drawing.Color.White;
            this.btnCellTypeAdd.Location = new System.Drawing.Point(278, 285);
            this.btnCellTypeAdd.Name = "btnCellTypeAdd";
            this.btnCellTypeAdd.Size = new System.Drawing.Size(120, 29);
            this.btnCellTypeAdd.TabIndex = 18;
            this.btnCellTypeAdd.Text = "Add";
            this.btnCellTypeAdd.UseVisualStyleBackColor = false;
            this.btnCellTypeAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCellTypeAdd_MouseUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(7, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(170, 17);
            this.label6.TabIndex = 11;
            this.label6.Text = "Cell types used in this plate:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(91, 291);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 17);
            this.label4.TabIndex = 17;
            this.label4.Text = "Add cell type to selected wells";
            // 
            // lstCellType
            // 
            this.lstCellType.BackColor = System.Drawing.Color.White;
            this.lstCellType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lstCellType.ForeColor = System.Drawing.Color.Black;
            this.lstCellType.FullRowSelect = true;
            this.lstCellType.GridLines = true;
            this.lstCellType.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstCellType.Location = new System.Drawing.Point(8, 33);
            this.lstCellType.Name = "lstCellType";
            this.lstCellType.Size = new System.Drawing.Size(392, 193);
            this.lstCellType.TabIndex = 10;
            this.lstCellType.UseCompatibleStateImageBehavior = false;
            this.lstCellType.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 388;
            // 
            // btnCellTypeSelect
            // 
            this.btnCellTypeSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCellTypeSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCellTypeSelect.FlatAppearance.BorderSize = 0;
            this.btnCellTypeSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCellTypeSelect.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCellTypeSelect.ForeColor = System.Drawing.Color.White;
            this.btnCellTypeSelect.Location = new System.Drawing.Point(278, 329);
            this.btnCellTypeSelect.Name = "btnCellTypeSelect";
            this.btnCellTypeSelect.Size = new System.Drawing.Size(120, 29);
            this.btnCellTypeSelect.TabIndex = 16;
            this.btnCellTypeSelect.Text = "Select";
            this.btnCellTypeSelect.UseVisualStyleBackColor = false;
            this.btnCellTypeSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCellTypeSelect_MouseUp);
            // 
            // btnCellTypeNew
            // 
            this.btnCellTypeNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCellTypeNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCellTypeNew.FlatAppearance.BorderSize = 0;
            this.btnCellTypeNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCellTypeNew.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCellTypeNew.ForeColor = System.Drawing.Color.White;
            this.btnCellTypeNew.Location = new System.Drawing.Point(156, 240);
            this.btnCellTypeNew.Name = "btnCellTypeNew";
            this.btnCellTypeNew.Size = new System.Drawing.Size(120, 29);
            this.btnCellTypeNew.TabIndex = 12;
            this.btnCellTypeNew.Text = "New";
            this.btnCellTypeNew.UseVisualStyleBackColor = false;
            this.btnCellTypeNew.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCellTypeNew_MouseUp);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(48, 335);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(227, 17);
            this.label5.TabIndex = 15;
            this.label5.Text = "Select all wells that contain these cells";
            // 
            // btnCellTypeEdit
            // 
            this.btnCellTypeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCellTypeEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCellTypeEdit.FlatAppearance.BorderSize = 0;
            this.btnCellTypeEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCellTypeEdit.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCellTypeEdit.ForeColor = System.Drawing.Color.White;
            this.btnCellTypeEdit.Location = new System.Drawing.Point(8, 240);
            this.btnCellTypeEdit.Name = "btnCellTypeEdit";
            this.btnCellTypeEdit.Size = new System.Drawing.Size(120, 29);
            this.btnCellTypeEdit.TabIndex = 13;
            this.btnCellTypeEdit.Text = "Edit";
            this.btnCellTypeEdit.UseVisualStyleBackColor = false;
            this.btnCellTypeEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCellTypeEdit_MouseUp);
            // 
            // btnCellTypeDelete
            // 
            this.btnCellTypeDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCellTypeDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCellTypeDelete.FlatAppearance.BorderSize = 0;
            this.btnCellTypeDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCellTypeDelete.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnCellTypeDelete.ForeColor = System.Drawing.Color.White;
            this.btnCellTypeDelete.Location = new System.Drawing.Point(279, 240);
            this.btnCellTypeDelete.Name = "btnCellTypeDelete";
            this.btnCellTypeDelete.Size = new System.Drawing.Size(120, 29);
            this.btnCellTypeDelete.TabIndex = 14;
            this.btnCellTypeDelete.Text = "Delete";
            this.btnCellTypeDelete.UseVisualStyleBackColor = false;
            this.btnCellTypeDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCellTypeDelete_MouseUp);
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage7.Controls.Add(this.btnConditionAdd);
            this.tabPage7.Controls.Add(this.label9);
            this.tabPage7.Controls.Add(this.label7);
            this.tabPage7.Controls.Add(this.lstConditions);
            this.tabPage7.Controls.Add(this.btnConditionSelect);
            this.tabPage7.Controls.Add(this.btnConditionNew);
            this.tabPage7.Controls.Add(this.label8);
            this.tabPage7.Controls.Add(this.btnConditionEdit);
            this.tabPage7.Controls.Add(this.btnConditionDelete);
            this.tabPage7.Location = new System.Drawing.Point(4, 30);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(406, 369);
            this.tabPage7.TabIndex = 2;
            this.tabPage7.Text = "  Conditions  ";
            // 
            // btnConditionAdd
            // 
            this.btnConditionAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConditionAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnConditionAdd.FlatAppearance.BorderSize = 0;
            this.btnConditionAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConditionAdd.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnConditionAdd.ForeColor = System.Drawing.Color.White;
            this.btnConditionAdd.Location = new System.Drawing.Point(278, 285);
            this.btnConditionAdd.Name = "btnConditionAdd";
            this.btnConditionAdd.Size = new System.Drawing.Size(120, 29);
            this.btnConditionAdd.TabIndex = 18;
            this.btnConditionAdd.Text = "Add";
            this.btnConditionAdd.UseVisualStyleBackColor = false;
            this.btnConditionAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConditionAdd_MouseUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(7, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(274, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "Media, coatings and other growth conditions:";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(85, 291);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(190, 17);
            this.label7.TabIndex = 17;
            this.label7.Text = "Add condition to selected wells";
            // 
            // lstConditions
            // 
            this.lstConditions.BackColor = System.Drawing.Color.White;
            this.lstConditions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.lstConditions.ForeColor = System.Drawing.Color.Black;
            this.lstConditions.FullRowSelect = true;
            this.lstConditions.GridLines = true;
            this.lstConditions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstConditions.Location = new System.Drawing.Point(8, 33);
            this.lstConditions.Name = "lstConditions";
            this.lstConditions.Size = new System.Drawing.Size(392, 193);
            this.lstConditions.TabIndex = 10;
            this.lstConditions.UseCompatibleStateImageBehavior = false;
            this.lstConditions.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 388;
            // 
            // btnConditionSelect
            // 
            this.btnConditionSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConditionSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnConditionSelect.FlatAppearance.BorderSize = 0;
            this.btnConditionSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConditionSelect.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnConditionSelect.ForeColor = System.Drawing.Color.White;
            this.btnConditionSelect.Location = new System.Drawing.Point(278, 329);
            this.btnConditionSelect.Name = "btnConditionSelect";
            this.btnConditionSelect.Size = new System.Drawing.Size(120, 29);
            this.btnConditionSelect.TabIndex = 16;
            this.btnConditionSelect.Text = "Select";
            this.btnConditionSelect.UseVisualStyleBackColor = false;
            this.btnConditionSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConditionSelect_MouseUp);
            // 
            // btnConditionNew
            // 
            this.btnConditionNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConditionNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnConditionNew.FlatAppearance.BorderSize = 0;
            this.btnConditionNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConditionNew.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnConditionNew.ForeColor = System.Drawing.Color.White;
            this.btnConditionNew.Location = new System.Drawing.Point(156, 240);
            this.btnConditionNew.Name = "btnConditionNew";
            this.btnConditionNew.Size = new System.Drawing.Size(120, 29);
            this.btnConditionNew.TabIndex = 12;
            this.btnConditionNew.Text = "New";
            this.btnConditionNew.UseVisualStyleBackColor = false;
            this.btnConditionNew.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConditionNew_MouseUp);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(30, 335);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(245, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Select all wells that contain this condition";
            // 
            // btnConditionEdit
            // 
            this.btnConditionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConditionEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnConditionEdit.FlatAppearance.BorderSize = 0;
            this.btnConditionEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConditionEdit.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnConditionEdit.ForeColor = System.Drawing.Color.White;
            this.btnConditionEdit.Location = new System.Drawing.Point(8, 240);
            this.btnConditionEdit.Name = "btnConditionEdit";
            this.btnConditionEdit.Size = new System.Drawing.Size(120, 29);
            this.btnConditionEdit.TabIndex = 13;
            this.btnConditionEdit.Text = "Edit";
            this.btnConditionEdit.UseVisualStyleBackColor = false;
            this.btnConditionEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConditionEdit_MouseUp);
            // 
            // btnConditionDelete
            // 
            this.btnConditionDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConditionDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnConditionDelete.FlatAppearance.BorderSize = 0;
            this.btnConditionDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConditionDelete.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnConditionDelete.ForeColor = System.Drawing.Color.White;
            this.btnConditionDelete.Location = new System.Drawing.Point(279, 240);
            this.btnConditionDelete.Name = "btnConditionDelete";
            this.btnConditionDelete.Size = new System.Drawing.Size(120, 29);
            this.btnConditionDelete.TabIndex = 14;
            this.btnConditionDelete.Text = "Delete";
            this.btnConditionDelete.UseVisualStyleBackColor = false;
            this.btnConditionDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConditionDelete_MouseUp);
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage8.Controls.Add(this.txtRegionName);
            this.tabPage8.Controls.Add(this.label11);
            this.tabPage8.Controls.Add(this.btnSaveRegion);
            this.tabPage8.Controls.Add(this.lstRegion);
            this.tabPage8.Controls.Add(this.label10);
            this.tabPage8.Controls.Add(this.btnDeleteRegion);
            this.tabPage8.Location = new System.Drawing.Point(4, 30);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(406, 369);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "  Regions  ";
            // 
            // txtRegionName
            // 
            this.txtRegionName.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.txtRegionName.Location = new System.Drawing.Point(10, 50);
            this.txtRegionName.Name = "txtRegionName";
            this.txtRegionName.Size = new System.Drawing.Size(258, 30);
            this.txtRegionName.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(7, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(381, 39);
            this.label11.TabIndex = 18;
            this.label11.Text = "To create a region, select an area on the plate map and click save button.";
            // 
            // btnSaveRegion
            // 
            this.btnSaveRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSaveRegion.FlatAppearance.BorderSize = 0;
            this.btnSaveRegion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveRegion.ForeColor = System.Drawing.Color.White;
            this.btnSaveRegion.Location = new System.Drawing.Point(273, 50);
            this.btnSaveRegion.Name = "btnSaveRegion";
            this.btnSaveRegion.Size = new System.Drawing.Size(120, 29);
            this.btnSaveRegion.TabIndex = 19;
            this.btnSaveRegion.Text = "Save";
            this.btnSaveRegion.UseVisualStyleBackColor = false;
            this.btnSaveRegion.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSaveRegion_MouseUp);
            // 
            // lstRegion
            // 
            this.lstRegion.BackColor = System.Drawing.Color.White;
            this.lstRegion.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstRegion.ForeColor = System.Drawing.Color.Black;
            this.lstRegion.FullRowSelect = true;
            this.lstRegion.GridLines = true;
            this.lstRegion.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstRegion.Location = new System.Drawing.Point(14, 130);
            this.lstRegion.Name = "lstRegion";
            this.lstRegion.Size = new System.Drawing.Size(381, 197);
            this.lstRegion.TabIndex = 15;
            this.lstRegion.UseCompatibleStateImageBehavior = false;
            this.lstRegion.View = System.Windows.Forms.View.Details;
            this.lstRegion.SelectedIndexChanged += new System.EventHandler(this.lstRegion_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 376;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(7, 107);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(269, 17);
            this.label10.TabIndex = 16;
            this.label10.Text = "Defined regions (click to show on plate map)";
            // 
            // btnDeleteRegion
            // 
            this.btnDeleteRegion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDeleteRegion.FlatAppearance.BorderSize = 0;
            this.btnDeleteRegion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteRegion.ForeColor = System.Drawing.Color.White;
            this.btnDeleteRegion.Location = new System.Drawing.Point(269, 334);
            this.btnDeleteRegion.Name = "btnDeleteRegion";
            this.btnDeleteRegion.Size = new System.Drawing.Size(120, 29);
            this.btnDeleteRegion.TabIndex = 17;
            this.btnDeleteRegion.Text = "Delete";
            this.btnDeleteRegion.UseVisualStyleBackColor = false;
            this.btnDeleteRegion.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDeleteRegion_MouseUp);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel2.Controls.Add(this.txtNote);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(1, 405);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(414, 268);
            this.panel2.TabIndex = 1;
            // 
            // txtNote
            // 
            this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNote.BackColor = System.Drawing.Color.White;
            this.txtNote.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtNote.ForeColor = System.Drawing.Color.Black;
            this.txtNote.Location = new System.Drawing.Point(13, 26);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(391, 234);
            this.txtNote.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(7, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(106, 17);
            this.label12.TabIndex = 17;
            this.label12.Text = "Plate Map Notes";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel3.Controls.Add(this.btnExportAsImage);
            this.panel3.Controls.Add(this.btnApply);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(4, 677);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(408, 49);
            this.panel3.TabIndex = 2;
            // 
            // btnExportAsImage
            // 
            this.btnExportAsImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnExportAsImage.FlatAppearance.BorderSize = 0;
            this.btnExportAsImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportAsImage.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnExportAsImage.ForeColor = System.Drawing.Color.White;
            this.btnExportAsImage.Location = new System.Drawing.Point(7, 10);
            this.btnExportAsImage.Name = "btnExportAsImage";
            this.btnExportAsImage.Size = new System.Drawing.Size(120, 29);
            this.btnExportAsImage.TabIndex = 17;
            this.btnExportAsImage.Text = "Export As Image";
            this.btnExportAsImage.UseVisualStyleBackColor = false;
            this.btnExportAsImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnExportAsImage_MouseUp);
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(278, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(120, 29);
            this.btnApply.TabIndex = 20;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApply_MouseUp);
            // 
            // columnHeader2
            // 
            this.columnHeader2.DisplayIndex = 0;
            this.columnHeader2.Width = 376;
            // 
            // FormPlateMapEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(1264, 730);
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1280, 769);
            this.MinimizeBox = false;
            this.Name = "FormPlateMapEditor";
            this.Text = "MuviCyte™ - Plate Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPlateMapEditor_FormClosed);
            this.Load += new System.EventHandler(this.FormPlateMapEditor_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlateMap)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picPlateMap;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Button btnCellTypeAdd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCellTypeSelect;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCellTypeDelete;
        private System.Windows.Forms.Button btnCellTypeEdit;
        private System.Windows.Forms.Button btnCellTypeNew;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListView lstCellType;
        private System.Windows.Forms.Button btnConditionAdd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnConditionSelect;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnConditionDelete;
        private System.Windows.Forms.Button btnConditionEdit;
        private System.Windows.Forms.Button btnConditionNew;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListView lstConditions;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnDeleteRegion;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListView lstRegion;
        private System.Windows.Forms.Button btnSaveRegion;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.TextBox txtRegionName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button btnPlateSave;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnExportAsImage;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnNewMap;
        private System.Windows.Forms.ComboBox cmbVesselType;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.CheckBox chkKeepSelection;
        private System.Windows.Forms.Button btnPlateLoad;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnCancelCell;
        private System.Windows.Forms.Button btnCancelClear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnCompoundAdd;
        private System.Windows.Forms.ListView lstCompound;
        private System.Windows.Forms.Button btnCompoundNew;
        private System.Windows.Forms.Button btnCompoundSelect;
        private System.Windows.Forms.Button btnCompoundEdit;
        private System.Windows.Forms.Button btnCompoundDelete;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private global::System.Windows.Forms.ColumnHeader columnHeader2;
    }
}

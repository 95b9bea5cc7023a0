namespace JuLIStage
{
    partial class FormSystemSetting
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSystemSetting));
            this.lblSetSerialNo = new System.Windows.Forms.Label();
            this.lblFWVersion1 = new System.Windows.Forms.Label();
            this.lblFWUpdateVersion = new System.Windows.Forms.Label();
            this.txtDiskSpace3 = new System.Windows.Forms.Label();
            this.txtDiskSpace2 = new System.Windows.Forms.Label();
            this.txtDiskSpace1 = new System.Windows.Forms.Label();
            this.picDiskSpace = new System.Windows.Forms.PictureBox();
            this.lblSWUpdateVersion = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtDataPath = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.bgChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbLanguages = new System.Windows.Forms.ComboBox();
            this.lblCurrentLanguage = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblUVSterilization = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblFWVersion2Title = new System.Windows.Forms.Label();
            this.lblFWVersion2 = new System.Windows.Forms.Label();
            this.chkSterilizationAlarmOff = new ControlButton2();
            this.chkSterilizationAlarmOn = new ControlButton2();
            this.btnUVSterilization = new ControlButton();
            this.btnScratchSTATActivation = new ControlButton();
            this.btnMCSActivation = new ControlButton();
            this.btnSOSActivation = new ControlButton();
            this.btnCHRActivation = new ControlButton();
            this.radioButton11 = new ControlButton2();
            this.radioButton10 = new ControlButton2();
            this.btnSelectLanguage = new ControlButton();
            this.btnSetFilterHolder = new ControlButton();
            this.btnLensSetting = new ControlButton();
            this.btnMouseType1 = new ControlButton2();
            this.btnMouseType2 = new ControlButton2();
            this.radioButton3 = new ControlButton2();
            this.chkVersionCheck = new ControlButton2();
            this.radioButton2 = new ControlButton2();
            this.radioButton1 = new ControlButton2();
            this.btnFTPSWUpdate = new ControlButton();
            this.btnFTPSWCheck = new ControlButton();
            this.btnFTPFWUpdate = new ControlButton();
            this.btnAdminSetting = new ControlButton();
            this.btnSWUpdate = new ControlButton();
            this.btnFTPFWCheck = new ControlButton();
            this.btnSetDataPath = new ControlButton();
            this.btnFWUpdate = new ControlButton();
            ((System.ComponentModel.ISupportInitialize)(this.picDiskSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSterilizationAlarmOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSterilizationAlarmOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMouseType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMouseType2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVersionCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSetSerialNo
            // 
            this.lblSetSerialNo.AutoSize = true;
            this.lblSetSerialNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblSetSerialNo.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblSetSerialNo.ForeColor = System.Drawing.Color.Black;
            this.lblSetSerialNo.Location = new System.Drawing.Point(208, 45);
            this.lblSetSerialNo.Name = "lblSetSerialNo";
            this.lblSetSerialNo.Size = new System.Drawing.Size(72, 20);
            this.lblSetSerialNo.TabIndex = 157;
            this.lblSetSerialNo.Text = "UnKnown";
            // 
            // lblFWVersion1
            // 
            this.lblFWVersion1.AutoSize = true;
            this.lblFWVersion1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblFWVersion1.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblFWVersion1.ForeColor = System.Drawing.Color.Black;
            this.lblFWVersion1.Location = new System.Drawing.Point(827, 233);
            this.lblFWVersion1.Name = "lblFWVersion1";
            this.lblFWVersion1.Size = new System.Drawing.Size(70, 20);
            this.lblFWVersion1.TabIndex = 145;
            this.lblFWVersion1.Text = "Unknown";
            // 
            // lblFWUpdateVersion
            // 
            this.lblFWUpdateVersion.AutoSize = true;
            this.lblFWUpdateVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblFWUpdateVersion.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblFWUpdateVersion.ForeColor = System.Drawing.Color.Black;
            this.lblFWUpdateVersion.Location = new System.Drawing.Point(827, 310);
            this.lblFWUpdateVersion.Name = "lblFWUpdateVersion";
            this.lblFWUpdateVersion.Size = new System.Drawing.Size(70, 20);
            this.lblFWUpdateVersion.TabIndex = 151;
            this.lblFWUpdateVersion.Text = "Unknown";
            this.lblFWUpdateVersion.Visible = false;
            // 
            // txtDiskSpace3
            // 
            this.txtDiskSpace3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtDiskSpace3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiskSpace3.ForeColor = System.Drawing.Color.Black;
            this.txtDiskSpace3.Location = new System.Drawing.Point(208, 356);
            this.txtDiskSpace3.Name = "txtDiskSpace3";
            this.txtDiskSpace3.Size = new System.Drawing.Size(358, 14);
            this.txtDiskSpace3.TabIndex = 154;
            this.txtDiskSpace3.Text = "1234567890";
            // 
            // txtDiskSpace2
            // 
            this.txtDiskSpace2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtDiskSpace2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiskSpace2.ForeColor = System.Drawing.Color.Black;
            this.txtDiskSpace2.Location = new System.Drawing.Point(208, 331);
            this.txtDiskSpace2.Name = "txtDiskSpace2";
            this.txtDiskSpace2.Size = new System.Drawing.Size(358, 14);
            this.txtDiskSpace2.TabIndex = 153;
            this.txtDiskSpace2.Text = "1234567890";
            // 
            // txtDiskSpace1
            // 
            this.txtDiskSpace1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtDiskSpace1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiskSpace1.ForeColor = System.Drawing.Color.Black;
            this.txtDiskSpace1.Location = new System.Drawing.Point(208, 306);
            this.txtDiskSpace1.Name = "txtDiskSpace1";
            this.txtDiskSpace1.Size = new System.Drawing.Size(358, 14);
            this.txtDiskSpace1.TabIndex = 152;
            this.txtDiskSpace1.Text = "1234567890";
            // 
            // picDiskSpace
            // 
            this.picDiskSpace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.picDiskSpace.Location = new System.Drawing.Point(210, 401);
            this.picDiskSpace.Name = "picDiskSpace";
            this.picDiskSpace.Size = new System.Drawing.Size(360, 71);
            this.picDiskSpace.TabIndex = 151;
            this.picDiskSpace.TabStop = false;
            // 
            // lblSWUpdateVersion
            // 
            this.lblSWUpdateVersion.AutoSize = true;
            this.lblSWUpdateVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblSWUpdateVersion.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblSWUpdateVersion.ForeColor = System.Drawing.Color.Black;
            this.lblSWUpdateVersion.Location = new System.Drawing.Point(827, 126);
            this.lblSWUpdateVersion.Name = "lblSWUpdateVersion";
            this.lblSWUpdateVersion.Size = new System.Drawing.Size(70, 20);
            this.lblSWUpdateVersion.TabIndex = 149;
            this.lblSWUpdateVersion.Text = "Unknown";
            this.lblSWUpdateVersion.Visible = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblVersion.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(827, 83);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(84, 20);
            this.lblVersion.TabIndex = 145;
            this.lblVersion.Text = "beta 1.0.0.8";
            // 
            // txtDataPath
            // 
            this.txtDataPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtDataPath.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.txtDataPath.ForeColor = System.Drawing.Color.Black;
            this.txtDataPath.Location = new System.Drawing.Point(208, 219);
            this.txtDataPath.Name = "txtDataPath";
            this.txtDataPath.Size = new System.Drawing.Size(258, 59);
            this.txtDataPath.TabIndex = 164;
            this.txtDataPath.Text = "123456789012345678901234567890";
            this.txtDataPath.UseMnemonic = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(47, 304);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 18);
            this.label1.TabIndex = 165;
            this.label1.Text = "Total Space";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(47, 329);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 18);
            this.label2.TabIndex = 166;
            this.label2.Text = "Free Space";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label3.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(47, 354);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 18);
            this.label3.TabIndex = 167;
            this.label3.Text = "Used Space";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label4.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(236, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 20);
            this.label4.TabIndex = 168;
            this.label4.Text = "4X";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(322, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 20);
            this.label5.TabIndex = 169;
            this.label5.Text = "10X";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label6.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(402, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 20);
            this.label6.TabIndex = 170;
            this.label6.Text = "20X";
            // 
            // bgChangeTimer
            // 
            this.bgChangeTimer.Interval = 500;
            this.bgChangeTimer.Tick += new System.EventHandler(this.bgChangeTimer_Tick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label7.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(625, 193);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(194, 25);
            this.label7.TabIndex = 171;
            this.label7.Text = "Firmware Information";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label8.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(624, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 25);
            this.label8.TabIndex = 172;
            this.label8.Text = "Software Information";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label9.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(17, 126);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(134, 25);
            this.label9.TabIndex = 173;
            this.label9.Text = "Objective Lens";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label10.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(17, 217);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(93, 25);
            this.label10.TabIndex = 174;
            this.label10.Text = "Data Path";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label11.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(17, 525);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(137, 25);
            this.label11.TabIndex = 175;
            this.label11.Text = "Mouse Control";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label12.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(17, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(120, 25);
            this.label12.TabIndex = 176;
            this.label12.Text = "Device Serial";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label13.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(625, 785);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(176, 25);
            this.label13.TabIndex = 177;
            this.label13.Text = "Version Auto Check";
            this.label13.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label14.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(658, 83);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(120, 20);
            this.label14.TabIndex = 178;
            this.label14.Text = "Software Version";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label15.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(658, 126);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(91, 20);
            this.label15.TabIndex = 179;
            this.label15.Text = "New Version";
            this.label15.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label16.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(658, 310);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(91, 20);
            this.label16.TabIndex = 180;
            this.label16.Text = "New Version";
            this.label16.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label17.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(658, 233);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(159, 20);
            this.label17.TabIndex = 181;
            this.label17.Text = "Main Firmware Version";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label18.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(17, 968);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(130, 25);
            this.label18.TabIndex = 182;
            this.label18.Text = "Admin Option";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label19.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(625, 346);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 25);
            this.label19.TabIndex = 183;
            this.label19.Text = "Language";
            // 
            // cmbLanguages
            // 
            this.cmbLanguages.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.cmbLanguages.FormattingEnabled = true;
            this.cmbLanguages.Location = new System.Drawing.Point(914, 387);
            this.cmbLanguages.Name = "cmbLanguages";
            this.cmbLanguages.Size = new System.Drawing.Size(154, 33);
            this.cmbLanguages.TabIndex = 185;
            // 
            // lblCurrentLanguage
            // 
            this.lblCurrentLanguage.AutoSize = true;
            this.lblCurrentLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblCurrentLanguage.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblCurrentLanguage.ForeColor = System.Drawing.Color.Black;
            this.lblCurrentLanguage.Location = new System.Drawing.Point(827, 393);
            this.lblCurrentLanguage.Name = "lblCurrentLanguage";
            this.lblCurrentLanguage.Size = new System.Drawing.Size(56, 20);
            this.lblCurrentLanguage.TabIndex = 186;
            this.lblCurrentLanguage.Text = "English";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label20.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(658, 393);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(135, 20);
            this.label20.TabIndex = 187;
            this.label20.Text = "Selected Language";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label21.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(625, 484);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(177, 25);
            this.label21.TabIndex = 189;
            this.label21.Text = "Display SystemTime";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label24.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(932, 487);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(34, 20);
            this.label24.TabIndex = 193;
            this.label24.Text = "OFF";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label23.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(853, 487);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(31, 20);
            this.label23.TabIndex = 192;
            this.label23.Text = "ON";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label22.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(17, 669);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(96, 25);
            this.label22.TabIndex = 194;
            this.label22.Text = "Activation";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label25.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(47, 773);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(123, 20);
            this.label25.TabIndex = 195;
            this.label25.Text = "MuviCyte Control";
            this.label25.Visible = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label26.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(657, 973);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(214, 20);
            this.label26.TabIndex = 196;
            this.label26.Text = "Single-cell Observation System";
            this.label26.Visible = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label27.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(657, 1014);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(187, 20);
            this.label27.TabIndex = 199;
            this.label27.Text = "Multi-cell Counting System";
            this.label27.Visible = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label28.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(47, 724);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(165, 20);
            this.label28.TabIndex = 201;
            this.label28.Text = "MuviCyte Scratch Mode";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label29.Font = new System.Drawing.Font("Segoe UI", 13.75F);
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(626, 633);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(141, 25);
            this.label29.TabIndex = 204;
            this.label29.Text = "UV Sterilization";
            this.label29.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label30.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(658, 671);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(109, 20);
            this.label30.TabIndex = 205;
            this.label30.Text = "Last Used TIme";
            this.label30.Visible = false;
            // 
            // lblUVSterilization
            // 
            this.lblUVSterilization.AutoSize = true;
            this.lblUVSterilization.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblUVSterilization.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblUVSterilization.ForeColor = System.Drawing.Color.Black;
            this.lblUVSterilization.Location = new System.Drawing.Point(827, 671);
            this.lblUVSterilization.Name = "lblUVSterilization";
            this.lblUVSterilization.Size = new System.Drawing.Size(72, 20);
            this.lblUVSterilization.TabIndex = 206;
            this.lblUVSterilization.Text = "UnKnown";
            this.lblUVSterilization.Visible = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label31.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(658, 709);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(49, 20);
            this.label31.TabIndex = 207;
            this.label31.Text = "Alarm";
            this.label31.Visible = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label32.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(931, 710);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(34, 20);
            this.label32.TabIndex = 211;
            this.label32.Text = "OFF";
            this.label32.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label33.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(853, 709);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(31, 20);
            this.label33.TabIndex = 210;
            this.label33.Text = "ON";
            this.label33.Visible = false;
            // 
            // lblFWVersion2Title
            // 
            this.lblFWVersion2Title.AutoSize = true;
            this.lblFWVersion2Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblFWVersion2Title.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblFWVersion2Title.ForeColor = System.Drawing.Color.Black;
            this.lblFWVersion2Title.Location = new System.Drawing.Point(657, 281);
            this.lblFWVersion2Title.Name = "lblFWVersion2Title";
            this.lblFWVersion2Title.Size = new System.Drawing.Size(151, 20);
            this.lblFWVersion2Title.TabIndex = 213;
            this.lblFWVersion2Title.Text = "Sub Firmware Version";
            this.lblFWVersion2Title.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblFWVersion2Title_MouseDoubleClick);
            // 
            // lblFWVersion2
            // 
            this.lblFWVersion2.AutoSize = true;
            this.lblFWVersion2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.lblFWVersion2.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblFWVersion2.ForeColor = System.Drawing.Color.Black;
            this.lblFWVersion2.Location = new System.Drawing.Point(826, 281);
            this.lblFWVersion2.Name = "lblFWVersion2";
            this.lblFWVersion2.Size = new System.Drawing.Size(70, 20);
            this.lblFWVersion2.TabIndex = 212;
            this.lblFWVersion2.Text = "Unknown";
            // 
            // chkSterilizationAlarmOff
            // 
            this.chkSterilizationAlarmOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkSterilizationAlarmOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSterilizationAlarmOff.BackgroundImage")));
            this.chkSterilizationAlarmOff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkSterilizationAlarmOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkSterilizationAlarmOff.Location = new System.Drawing.Point(907, 708);
            this.chkSterilizationAlarmOff.Name = "chkSterilizationAlarmOff";
            this.chkSterilizationAlarmOff.Size = new System.Drawing.Size(21, 21);
            this.chkSterilizationAlarmOff.SubTag = null;
            this.chkSterilizationAlarmOff.TabIndex = 209;
            this.chkSterilizationAlarmOff.TabStop = false;
            this.chkSterilizationAlarmOff.Tag = "B1";
            this.chkSterilizationAlarmOff.Visible = false;
            this.chkSterilizationAlarmOff.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkSterilizationAlarmOff_MouseUp);
            // 
            // chkSterilizationAlarmOn
            // 
            this.chkSterilizationAlarmOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkSterilizationAlarmOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSterilizationAlarmOn.BackgroundImage")));
            this.chkSterilizationAlarmOn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkSterilizationAlarmOn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkSterilizationAlarmOn.Location = new System.Drawing.Point(829, 708);
            this.chkSterilizationAlarmOn.Name = "chkSterilizationAlarmOn";
            this.chkSterilizationAlarmOn.Size = new System.Drawing.Size(21, 21);
            this.chkSterilizationAlarmOn.SubTag = null;
            this.chkSterilizationAlarmOn.TabIndex = 208;
            this.chkSterilizationAlarmOn.TabStop = false;
            this.chkSterilizationAlarmOn.Tag = "B1";
            this.chkSterilizationAlarmOn.Visible = false;
            this.chkSterilizationAlarmOn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkSterilizationAlarmOn_MouseUp);
            // 
            // btnUVSterilization
            // 
            this.btnUVSterilization.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnUVSterilization.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUVSterilization.FlatAppearance.BorderSize = 0;
            this.btnUVSterilization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUVSterilization.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnUVSterilization.ForeColor = System.Drawing.Color.White;
            this.btnUVSterilization.Location = new System.Drawing.Point(1024, 661);
            this.btnUVSterilization.Name = "btnUVSterilization";
            this.btnUVSterilization.Size = new System.Drawing.Size(156, 33);
            this.btnUVSterilization.SubTag = null;
            this.btnUVSterilization.TabIndex = 203;
            this.btnUVSterilization.TabStop = false;
            this.btnUVSterilization.Text = "Sterilization";
            this.btnUVSterilization.UseVisualStyleBackColor = false;
            this.btnUVSterilization.Visible = false;
            this.btnUVSterilization.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUVSterilization_MouseUp);
            // 
            // btnScratchSTATActivation
            // 
            this.btnScratchSTATActivation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnScratchSTATActivation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnScratchSTATActivation.FlatAppearance.BorderSize = 0;
            this.btnScratchSTATActivation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScratchSTATActivation.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnScratchSTATActivation.ForeColor = System.Drawing.Color.White;
            this.btnScratchSTATActivation.Location = new System.Drawing.Point(413, 717);
            this.btnScratchSTATActivation.Name = "btnScratchSTATActivation";
            this.btnScratchSTATActivation.Size = new System.Drawing.Size(156, 33);
            this.btnScratchSTATActivation.SubTag = null;
            this.btnScratchSTATActivation.TabIndex = 202;
            this.btnScratchSTATActivation.TabStop = false;
            this.btnScratchSTATActivation.Text = "Activation";
            this.btnScratchSTATActivation.UseVisualStyleBackColor = false;
            this.btnScratchSTATActivation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnActivation_MouseUp);
            // 
            // btnMCSActivation
            // 
            this.btnMCSActivation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMCSActivation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMCSActivation.FlatAppearance.BorderSize = 0;
            this.btnMCSActivation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMCSActivation.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnMCSActivation.ForeColor = System.Drawing.Color.White;
            this.btnMCSActivation.Location = new System.Drawing.Point(1023, 1007);
            this.btnMCSActivation.Name = "btnMCSActivation";
            this.btnMCSActivation.Size = new System.Drawing.Size(156, 33);
            this.btnMCSActivation.SubTag = null;
            this.btnMCSActivation.TabIndex = 200;
            this.btnMCSActivation.TabStop = false;
            this.btnMCSActivation.Text = "Activation";
            this.btnMCSActivation.UseVisualStyleBackColor = false;
            this.btnMCSActivation.Visible = false;
            this.btnMCSActivation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnActivation_MouseUp);
            // 
            // btnSOSActivation
            // 
            this.btnSOSActivation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSOSActivation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSOSActivation.FlatAppearance.BorderSize = 0;
            this.btnSOSActivation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSOSActivation.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnSOSActivation.ForeColor = System.Drawing.Color.White;
            this.btnSOSActivation.Location = new System.Drawing.Point(1023, 966);
            this.btnSOSActivation.Name = "btnSOSActivation";
            this.btnSOSActivation.Size = new System.Drawing.Size(156, 33);
            this.btnSOSActivation.SubTag = null;
            this.btnSOSActivation.TabIndex = 198;
            this.btnSOSActivation.TabStop = false;
            this.btnSOSActivation.Text = "Activation";
            this.btnSOSActivation.UseVisualStyleBackColor = false;
            this.btnSOSActivation.Visible = false;
            this.btnSOSActivation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnActivation_MouseUp);
            // 
            // btnCHRActivation
            // 
            this.btnCHRActivation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCHRActivation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCHRActivation.FlatAppearance.BorderSize = 0;
            this.btnCHRActivation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCHRActivation.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnCHRActivation.ForeColor = System.Drawing.Color.White;
            this.btnCHRActivation.Location = new System.Drawing.Point(413, 766);
            this.btnCHRActivation.Name = "btnCHRActivation";
            this.btnCHRActivation.Size = new System.Drawing.Size(156, 33);
            this.btnCHRActivation.SubTag = null;
            this.btnCHRActivation.TabIndex = 197;
            this.btnCHRActivation.TabStop = false;
            this.btnCHRActivation.Text = "Activation";
            this.btnCHRActivation.UseVisualStyleBackColor = false;
            this.btnCHRActivation.Visible = false;
            this.btnCHRActivation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnActivation_MouseUp);
            // 
            // radioButton11
            // 
            this.radioButton11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton11.BackgroundImage")));
            this.radioButton11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radioButton11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton11.Location = new System.Drawing.Point(907, 486);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new System.Drawing.Size(21, 21);
            this.radioButton11.SubTag = null;
            this.radioButton11.TabIndex = 191;
            this.radioButton11.TabStop = false;
            this.radioButton11.Tag = "B1";
            this.radioButton11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton11_MouseUp);
            // 
            // radioButton10
            // 
            this.radioButton10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton10.BackgroundImage")));
            this.radioButton10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radioButton10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton10.Location = new System.Drawing.Point(829, 486);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(20, 21);
            this.radioButton10.SubTag = null;
            this.radioButton10.TabIndex = 190;
            this.radioButton10.TabStop = false;
            this.radioButton10.Tag = "B1";
            this.radioButton10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton10_MouseUp);
            // 
            // btnSelectLanguage
            // 
            this.btnSelectLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSelectLanguage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectLanguage.FlatAppearance.BorderSize = 0;
            this.btnSelectLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectLanguage.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnSelectLanguage.ForeColor = System.Drawing.Color.White;
            this.btnSelectLanguage.Location = new System.Drawing.Point(1081, 386);
            this.btnSelectLanguage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSelectLanguage.Name = "btnSelectLanguage";
            this.btnSelectLanguage.Size = new System.Drawing.Size(99, 32);
            this.btnSelectLanguage.SubTag = null;
            this.btnSelectLanguage.TabIndex = 184;
            this.btnSelectLanguage.TabStop = false;
            this.btnSelectLanguage.Text = "Set";
            this.btnSelectLanguage.UseVisualStyleBackColor = false;
            this.btnSelectLanguage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSelectLanguage_MouseUp);
            // 
            // btnSetFilterHolder
            // 
            this.btnSetFilterHolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetFilterHolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetFilterHolder.FlatAppearance.BorderSize = 0;
            this.btnSetFilterHolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetFilterHolder.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnSetFilterHolder.ForeColor = System.Drawing.Color.White;
            this.btnSetFilterHolder.Location = new System.Drawing.Point(205, 1015);
            this.btnSetFilterHolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetFilterHolder.Name = "btnSetFilterHolder";
            this.btnSetFilterHolder.Size = new System.Drawing.Size(156, 33);
            this.btnSetFilterHolder.SubTag = null;
            this.btnSetFilterHolder.TabIndex = 163;
            this.btnSetFilterHolder.TabStop = false;
            this.btnSetFilterHolder.Text = "Locking Set";
            this.btnSetFilterHolder.UseVisualStyleBackColor = false;
            this.btnSetFilterHolder.Visible = false;
            this.btnSetFilterHolder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetFilterHolder_MouseUp);
            // 
            // btnLensSetting
            // 
            this.btnLensSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnLensSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLensSetting.FlatAppearance.BorderSize = 0;
            this.btnLensSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLensSetting.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnLensSetting.ForeColor = System.Drawing.Color.White;
            this.btnLensSetting.Location = new System.Drawing.Point(472, 122);
            this.btnLensSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLensSetting.Name = "btnLensSetting";
            this.btnLensSetting.Size = new System.Drawing.Size(99, 32);
            this.btnLensSetting.SubTag = null;
            this.btnLensSetting.TabIndex = 162;
            this.btnLensSetting.TabStop = false;
            this.btnLensSetting.Text = "Set";
            this.btnLensSetting.UseVisualStyleBackColor = false;
            this.btnLensSetting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLensSetting_MouseUp);
            // 
            // btnMouseType1
            // 
            this.btnMouseType1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnMouseType1.BackgroundImage = global::JuLIStage.Properties.Resources.type_1_on;
            this.btnMouseType1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMouseType1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnMouseType1.Location = new System.Drawing.Point(207, 531);
            this.btnMouseType1.Name = "btnMouseType1";
            this.btnMouseType1.Size = new System.Drawing.Size(102, 102);
            this.btnMouseType1.SubTag = null;
            this.btnMouseType1.TabIndex = 161;
            this.btnMouseType1.TabStop = false;
            this.btnMouseType1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseType_MouseUp);
            // 
            // btnMouseType2
            // 
            this.btnMouseType2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnMouseType2.BackgroundImage = global::JuLIStage.Properties.Resources.chr_type_2_off;
            this.btnMouseType2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMouseType2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnMouseType2.Location = new System.Drawing.Point(363, 531);
            this.btnMouseType2.Name = "btnMouseType2";
            this.btnMouseType2.Size = new System.Drawing.Size(109, 107);
            this.btnMouseType2.SubTag = null;
            this.btnMouseType2.TabIndex = 160;
            this.btnMouseType2.TabStop = false;
            this.btnMouseType2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseType_MouseUp);
            // 
            // radioButton3
            // 
            this.radioButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton3.BackgroundImage")));
            this.radioButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radioButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton3.Location = new System.Drawing.Point(378, 128);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(21, 21);
            this.radioButton3.SubTag = null;
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = false;
            this.radioButton3.Tag = "B1";
            this.radioButton3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton3_CheckedChanged);
            // 
            // chkVersionCheck
            // 
            this.chkVersionCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkVersionCheck.BackgroundImage = global::JuLIStage.Properties.Resources.versioncheck_off;
            this.chkVersionCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkVersionCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkVersionCheck.Location = new System.Drawing.Point(858, 783);
            this.chkVersionCheck.Name = "chkVersionCheck";
            this.chkVersionCheck.Size = new System.Drawing.Size(30, 30);
            this.chkVersionCheck.SubTag = null;
            this.chkVersionCheck.TabIndex = 155;
            this.chkVersionCheck.TabStop = false;
            this.chkVersionCheck.Visible = false;
            this.chkVersionCheck.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkVersionCheck_MouseUp);
            // 
            // radioButton2
            // 
            this.radioButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton2.BackgroundImage")));
            this.radioButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radioButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton2.Location = new System.Drawing.Point(298, 128);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(21, 21);
            this.radioButton2.SubTag = null;
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = false;
            this.radioButton2.Tag = "B1";
            this.radioButton2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton1.BackgroundImage")));
            this.radioButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radioButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.radioButton1.Location = new System.Drawing.Point(212, 128);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(21, 21);
            this.radioButton1.SubTag = null;
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = false;
            this.radioButton1.Tag = "B1";
            this.radioButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton1_CheckedChanged);
            // 
            // btnFTPSWUpdate
            // 
            this.btnFTPSWUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFTPSWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFTPSWUpdate.Enabled = false;
            this.btnFTPSWUpdate.FlatAppearance.BorderSize = 0;
            this.btnFTPSWUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFTPSWUpdate.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnFTPSWUpdate.ForeColor = System.Drawing.Color.White;
            this.btnFTPSWUpdate.Location = new System.Drawing.Point(1024, 119);
            this.btnFTPSWUpdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFTPSWUpdate.Name = "btnFTPSWUpdate";
            this.btnFTPSWUpdate.Size = new System.Drawing.Size(156, 33);
            this.btnFTPSWUpdate.SubTag = null;
            this.btnFTPSWUpdate.TabIndex = 148;
            this.btnFTPSWUpdate.TabStop = false;
            this.btnFTPSWUpdate.Text = "Online Update";
            this.btnFTPSWUpdate.UseVisualStyleBackColor = false;
            this.btnFTPSWUpdate.Visible = false;
            this.btnFTPSWUpdate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFTPSWUpdate_MouseUp);
            // 
            // btnFTPSWCheck
            // 
            this.btnFTPSWCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFTPSWCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFTPSWCheck.FlatAppearance.BorderSize = 0;
            this.btnFTPSWCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFTPSWCheck.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnFTPSWCheck.ForeColor = System.Drawing.Color.White;
            this.btnFTPSWCheck.Location = new System.Drawing.Point(1081, 781);
            this.btnFTPSWCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFTPSWCheck.Name = "btnFTPSWCheck";
            this.btnFTPSWCheck.Size = new System.Drawing.Size(99, 33);
            this.btnFTPSWCheck.SubTag = null;
            this.btnFTPSWCheck.TabIndex = 147;
            this.btnFTPSWCheck.TabStop = false;
            this.btnFTPSWCheck.Text = "Check";
            this.btnFTPSWCheck.UseVisualStyleBackColor = false;
            this.btnFTPSWCheck.Visible = false;
            this.btnFTPSWCheck.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFTPSWCheck_MouseUp);
            // 
            // btnFTPFWUpdate
            // 
            this.btnFTPFWUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFTPFWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFTPFWUpdate.Enabled = false;
            this.btnFTPFWUpdate.FlatAppearance.BorderSize = 0;
            this.btnFTPFWUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFTPFWUpdate.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnFTPFWUpdate.ForeColor = System.Drawing.Color.White;
            this.btnFTPFWUpdate.Location = new System.Drawing.Point(1024, 303);
            this.btnFTPFWUpdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFTPFWUpdate.Name = "btnFTPFWUpdate";
            this.btnFTPFWUpdate.Size = new System.Drawing.Size(156, 33);
            this.btnFTPFWUpdate.SubTag = null;
            this.btnFTPFWUpdate.TabIndex = 152;
            this.btnFTPFWUpdate.TabStop = false;
            this.btnFTPFWUpdate.Text = "Online Update";
            this.btnFTPFWUpdate.UseVisualStyleBackColor = false;
            this.btnFTPFWUpdate.Visible = false;
            this.btnFTPFWUpdate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFTPFWUpdate_MouseUp);
            // 
            // btnAdminSetting
            // 
            this.btnAdminSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnAdminSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdminSetting.FlatAppearance.BorderSize = 0;
            this.btnAdminSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdminSetting.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnAdminSetting.ForeColor = System.Drawing.Color.White;
            this.btnAdminSetting.Location = new System.Drawing.Point(415, 964);
            this.btnAdminSetting.Name = "btnAdminSetting";
            this.btnAdminSetting.Size = new System.Drawing.Size(156, 33);
            this.btnAdminSetting.SubTag = null;
            this.btnAdminSetting.TabIndex = 149;
            this.btnAdminSetting.TabStop = false;
            this.btnAdminSetting.Text = "Admin Option";
            this.btnAdminSetting.UseVisualStyleBackColor = false;
            this.btnAdminSetting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAdminSetting_MouseUp);
            // 
            // btnSWUpdate
            // 
            this.btnSWUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSWUpdate.FlatAppearance.BorderSize = 0;
            this.btnSWUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSWUpdate.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnSWUpdate.ForeColor = System.Drawing.Color.White;
            this.btnSWUpdate.Location = new System.Drawing.Point(1024, 76);
            this.btnSWUpdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSWUpdate.Name = "btnSWUpdate";
            this.btnSWUpdate.Size = new System.Drawing.Size(156, 33);
            this.btnSWUpdate.SubTag = null;
            this.btnSWUpdate.TabIndex = 118;
            this.btnSWUpdate.TabStop = false;
            this.btnSWUpdate.Text = "Update";
            this.btnSWUpdate.UseVisualStyleBackColor = false;
            this.btnSWUpdate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSWUpdate_MouseUp);
            // 
            // btnFTPFWCheck
            // 
            this.btnFTPFWCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFTPFWCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFTPFWCheck.FlatAppearance.BorderSize = 0;
            this.btnFTPFWCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFTPFWCheck.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnFTPFWCheck.ForeColor = System.Drawing.Color.White;
            this.btnFTPFWCheck.Location = new System.Drawing.Point(1081, 822);
            this.btnFTPFWCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFTPFWCheck.Name = "btnFTPFWCheck";
            this.btnFTPFWCheck.Size = new System.Drawing.Size(99, 33);
            this.btnFTPFWCheck.SubTag = null;
            this.btnFTPFWCheck.TabIndex = 151;
            this.btnFTPFWCheck.TabStop = false;
            this.btnFTPFWCheck.Text = "Check";
            this.btnFTPFWCheck.UseVisualStyleBackColor = false;
            this.btnFTPFWCheck.Visible = false;
            this.btnFTPFWCheck.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFTPSWCheck_MouseUp);
            // 
            // btnSetDataPath
            // 
            this.btnSetDataPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetDataPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetDataPath.FlatAppearance.BorderSize = 0;
            this.btnSetDataPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDataPath.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnSetDataPath.ForeColor = System.Drawing.Color.White;
            this.btnSetDataPath.Location = new System.Drawing.Point(472, 213);
            this.btnSetDataPath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetDataPath.Name = "btnSetDataPath";
            this.btnSetDataPath.Size = new System.Drawing.Size(99, 32);
            this.btnSetDataPath.SubTag = null;
            this.btnSetDataPath.TabIndex = 139;
            this.btnSetDataPath.TabStop = false;
            this.btnSetDataPath.Text = "Set";
            this.btnSetDataPath.UseVisualStyleBackColor = false;
            this.btnSetDataPath.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetDataPath_MouseUp);
            // 
            // btnFWUpdate
            // 
            this.btnFWUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFWUpdate.FlatAppearance.BorderSize = 0;
            this.btnFWUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFWUpdate.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnFWUpdate.ForeColor = System.Drawing.Color.White;
            this.btnFWUpdate.Location = new System.Drawing.Point(1024, 226);
            this.btnFWUpdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFWUpdate.Name = "btnFWUpdate";
            this.btnFWUpdate.Size = new System.Drawing.Size(156, 33);
            this.btnFWUpdate.SubTag = null;
            this.btnFWUpdate.TabIndex = 118;
            this.btnFWUpdate.TabStop = false;
            this.btnFWUpdate.Text = "Update";
            this.btnFWUpdate.UseVisualStyleBackColor = false;
            this.btnFWUpdate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFWUpdate_MouseUp);
            // 
            // FormSystemSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::JuLIStage.Properties.Resources.background;
            this.ClientSize = new System.Drawing.Size(1224, 1050);
            this.Controls.Add(this.lblFWVersion2Title);
            this.Controls.Add(this.lblFWVersion2);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.chkSterilizationAlarmOff);
            this.Controls.Add(this.chkSterilizationAlarmOn);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.lblUVSterilization);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.btnUVSterilization);
            this.Controls.Add(this.btnScratchSTATActivation);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.btnMCSActivation);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.btnSOSActivation);
            this.Controls.Add(this.btnCHRActivation);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.radioButton11);
            this.Controls.Add(this.radioButton10);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.lblCurrentLanguage);
            this.Controls.Add(this.cmbLanguages);
            this.Controls.Add(this.btnSelectLanguage);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDataPath);
            this.Controls.Add(this.btnSetFilterHolder);
            this.Controls.Add(this.btnLensSetting);
            this.Controls.Add(this.btnMouseType1);
            this.Controls.Add(this.btnMouseType2);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.chkVersionCheck);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.txtDiskSpace3);
            this.Controls.Add(this.txtDiskSpace2);
            this.Controls.Add(this.txtDiskSpace1);
            this.Controls.Add(this.lblSetSerialNo);
            this.Controls.Add(this.lblSWUpdateVersion);
            this.Controls.Add(this.picDiskSpace);
            this.Controls.Add(this.btnFTPSWUpdate);
            this.Controls.Add(this.btnFTPSWCheck);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnFTPFWUpdate);
            this.Controls.Add(this.btnAdminSetting);
            this.Controls.Add(this.btnSWUpdate);
            this.Controls.Add(this.btnFTPFWCheck);
            this.Controls.Add(this.btnSetDataPath);
            this.Controls.Add(this.lblFWVersion1);
            this.Controls.Add(this.lblFWUpdateVersion);
            this.Controls.Add(this.btnFWUpdate);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSystemSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSystemSetting_FormClosed);
            this.Load += new System.EventHandler(this.FormSystemSetting_Load);
            this.VisibleChanged += new System.EventHandler(this.FormThreadOption_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picDiskSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSterilizationAlarmOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSterilizationAlarmOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMouseType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMouseType2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVersionCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButton1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlButton2 radioButton3;
        private ControlButton2 radioButton2;
        private ControlButton2 radioButton1;
        private ControlButton btnSetDataPath;
        private ControlButton btnFWUpdate;
        private System.Windows.Forms.Label lblFWVersion1;
        private System.Windows.Forms.Label lblVersion;
        private ControlButton btnSWUpdate;
        private ControlButton btnFTPSWUpdate;
        private ControlButton btnFTPSWCheck;
        private System.Windows.Forms.Label lblSWUpdateVersion;
        private System.Windows.Forms.Label lblFWUpdateVersion;
        private ControlButton btnFTPFWUpdate;
        private ControlButton btnFTPFWCheck;
        private System.Windows.Forms.PictureBox picDiskSpace;
        private System.Windows.Forms.Label txtDiskSpace3;
        private System.Windows.Forms.Label txtDiskSpace2;
        private System.Windows.Forms.Label txtDiskSpace1;
        private ControlButton btnAdminSetting;
        private System.Windows.Forms.Label lblSetSerialNo;
        private ControlButton2 chkVersionCheck;
        private ControlButton2 btnMouseType2;
        private ControlButton2 btnMouseType1;
        private ControlButton btnLensSetting;
        private ControlButton btnSetFilterHolder;
        private System.Windows.Forms.Label txtDataPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer bgChangeTimer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private ControlButton btnSelectLanguage;
        private System.Windows.Forms.ComboBox cmbLanguages;
        private System.Windows.Forms.Label lblCurrentLanguage;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private ControlButton2 radioButton11;
        private ControlButton2 radioButton10;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private ControlButton btnCHRActivation;
        private ControlButton btnSOSActivation;
        private ControlButton btnMCSActivation;
        private System.Windows.Forms.Label label27;
        private ControlButton btnScratchSTATActivation;
        private System.Windows.Forms.Label label28;
        private ControlButton btnUVSterilization;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblUVSterilization;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private ControlButton2 chkSterilizationAlarmOff;
        private ControlButton2 chkSterilizationAlarmOn;
        private System.Windows.Forms.Label lblFWVersion2Title;
        private System.Windows.Forms.Label lblFWVersion2;
    }
}

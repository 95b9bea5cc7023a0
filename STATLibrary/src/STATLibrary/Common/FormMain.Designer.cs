namespace STATLibrary.Common
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every control the FormMain files use, laid out plainly: menu and status strip,
        /// the project list with the plate and well pickers on the left, the image view in the
        /// middle, the player and channel buttons below it and the Z-stack panel on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportProject_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.BTN_SearchFolder = new STATLibrary.Control.ControlButton();
            this.FolderList = new System.Windows.Forms.DataGridView();
            this.btnSelectAnalysis = new STATLibrary.Control.ControlButton();
            this.picPlate = new STATLibrary.Control.ControlPlate();
            this.picWell = new STATLibrary.Control.ControlWell();
            this.lblProjectInfo = new System.Windows.Forms.Label();
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnRewind = new STATLibrary.Control.ControlButton2();
            this.btnSlowPlay = new STATLibrary.Control.ControlButton2();
            this.btnPlay = new STATLibrary.Control.ControlButton2();
            this.btnStop = new STATLibrary.Control.ControlButton2();
            this.btnFastPlay = new STATLibrary.Control.ControlButton2();
            this.btnForward = new STATLibrary.Control.ControlButton2();
            this.SliderCycle = new STATLibrary.Control.ControlSlider();
            this.lblCurrCycleIndex = new System.Windows.Forms.Label();
            this.lblTotalCycle = new System.Windows.Forms.Label();
            this.chkAllImage = new STATLibrary.Control.ControlButton2();
            this.btnBright = new STATLibrary.Control.ControlButton();
            this.btnGFP = new STATLibrary.Control.ControlButton();
            this.btnRFP = new STATLibrary.Control.ControlButton();
            this.btnDAPI = new STATLibrary.Control.ControlButton();
            this.btnOverrayDefault = new STATLibrary.Control.ControlButton();
            this.btnMergeSave = new STATLibrary.Control.ControlButton();
            this.btnZStack = new STATLibrary.Control.ControlButton();
            this.panZStack = new System.Windows.Forms.Panel();
            this.ZStackList = new System.Windows.Forms.DataGridView();
            this.btnFineFocus = new STATLibrary.Control.ControlButton();
            this.btnStackRollBack = new STATLibrary.Control.ControlButton();
            this.btnApplyStack = new STATLibrary.Control.ControlButton();
            this.btnApplyAllWell = new STATLibrary.Control.ControlButton();
            this.btnApplyAllCycle = new STATLibrary.Control.ControlButton();
            this.picView = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FolderList)).BeginInit();
            this.panBottom.SuspendLayout();
            this.panZStack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZStackList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.FileToolStripMenuItem.Text = "File";
            this.FileToolStripMenuItem.DropDownItems.Add(this.ImportProject_ToolStripMenuItem);
            this.ImportProject_ToolStripMenuItem.Text = "Import Project";
            this.ImportProject_ToolStripMenuItem.Click += new System.EventHandler(this.ImportProject_ToolStripMenuItem_Click);
            this.HelpToolStripMenuItem.Text = "Help";
            this.HelpToolStripMenuItem.DropDownItems.Add(this.InformationToolStripMenuItem);
            this.InformationToolStripMenuItem.Text = "Information";
            this.InformationToolStripMenuItem.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InformationToolStripMenuItem_MouseUp);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.FileToolStripMenuItem, this.HelpToolStripMenuItem });
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuStrip1.Name = "menuStrip1";
            //
            // statusStrip1
            //
            this.statusStrip1.Items.Add(this.toolStripStatusLabel1);
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip1.Name = "statusStrip1";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "| Data Path: |";
            //
            // panLeft: data folder, project list, analysis, plate and well pickers, project details
            //
            this.panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeft.Width = 320;
            this.panLeft.Name = "panLeft";
            this.BTN_SearchFolder.Location = new System.Drawing.Point(8, 8);
            this.BTN_SearchFolder.Size = new System.Drawing.Size(148, 28);
            this.BTN_SearchFolder.Name = "BTN_SearchFolder";
            this.BTN_SearchFolder.Text = "Data Folder";
            this.BTN_SearchFolder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BTN_SearchFolder_MouseUP);
            this.btnSelectAnalysis.Location = new System.Drawing.Point(164, 8);
            this.btnSelectAnalysis.Size = new System.Drawing.Size(148, 28);
            this.btnSelectAnalysis.Name = "btnSelectAnalysis";
            this.btnSelectAnalysis.Text = "Analysis";
            this.btnSelectAnalysis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSelectAnalysis_MouseUp);
            this.FolderList.Location = new System.Drawing.Point(8, 44);
            this.FolderList.Size = new System.Drawing.Size(304, 200);
            this.FolderList.Name = "FolderList";
            this.FolderList.AllowUserToAddRows = false;
            this.FolderList.AllowUserToDeleteRows = false;
            this.FolderList.ReadOnly = true;
            this.FolderList.MultiSelect = false;
            this.FolderList.RowHeadersVisible = false;
            this.FolderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.FolderList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.FolderList.Columns.Add("Project", "Project");
            this.FolderList.SelectionChanged += new System.EventHandler(this.FolderList_SelectedIndexChanged);
            this.FolderList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FolderList_MouseDoubleClick);
            this.picPlate.Location = new System.Drawing.Point(8, 252);
            this.picPlate.Size = new System.Drawing.Size(302, 194);
            this.picPlate.Name = "picPlate";
            this.picPlate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseUp);
            this.picWell.Location = new System.Drawing.Point(8, 454);
            this.picWell.Size = new System.Drawing.Size(168, 168);
            this.picWell.Name = "picWell";
            this.picWell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseUp);
            this.lblProjectInfo.Location = new System.Drawing.Point(184, 454);
            this.lblProjectInfo.Size = new System.Drawing.Size(128, 168);
            this.lblProjectInfo.Name = "lblProjectInfo";
            this.panLeft.Controls.AddRange(new System.Windows.Forms.Control[] { this.BTN_SearchFolder, this.btnSelectAnalysis, this.FolderList, this.picPlate, this.picWell, this.lblProjectInfo });
            //
            // panBottom: player, cycle slider, all-wells state, channel merge and overlay
            //
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Height = 84;
            this.panBottom.Name = "panBottom";
            System.Windows.Forms.Control[] players = new System.Windows.Forms.Control[] { this.btnRewind, this.btnSlowPlay, this.btnPlay, this.btnStop, this.btnFastPlay, this.btnForward };
            string[] playerNames = new string[] { "btnRewind", "btnSlowPlay", "btnPlay", "btnStop", "btnFastPlay", "btnForward" };
            for (int i = 0; i < players.Length; i++)
            {
                players[i].Name = playerNames[i];
                players[i].Location = new System.Drawing.Point(8 + i * 40, 8);
                players[i].Size = new System.Drawing.Size(36, 36);
                players[i].BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            }
            this.btnRewind.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRewind_MouseUp);
            this.btnSlowPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSlowPlay_MouseUp);
            this.btnPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPlay_MouseUp);
            this.btnStop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStop_MouseUp);
            this.btnFastPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFastPlay_MouseUp);
            this.btnForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnForward_MouseUp);
            this.lblCurrCycleIndex.Location = new System.Drawing.Point(256, 16);
            this.lblCurrCycleIndex.Size = new System.Drawing.Size(48, 20);
            this.lblCurrCycleIndex.Name = "lblCurrCycleIndex";
            this.lblCurrCycleIndex.Text = "00000";
            this.SliderCycle.Location = new System.Drawing.Point(308, 8);
            this.SliderCycle.Size = new System.Drawing.Size(400, 36);
            this.SliderCycle.Name = "SliderCycle";
            this.lblTotalCycle.Location = new System.Drawing.Point(712, 16);
            this.lblTotalCycle.Size = new System.Drawing.Size(48, 20);
            this.lblTotalCycle.Name = "lblTotalCycle";
            this.lblTotalCycle.Text = "00000";
            this.chkAllImage.Location = new System.Drawing.Point(768, 8);
            this.chkAllImage.Size = new System.Drawing.Size(36, 36);
            this.chkAllImage.Name = "chkAllImage";
            this.chkAllImage.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            System.Windows.Forms.Control[] channels = new System.Windows.Forms.Control[] { this.btnBright, this.btnGFP, this.btnRFP, this.btnDAPI };
            string[] channelNames = new string[] { "BRIGHT", "GFP", "RFP", "DAPI" };
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i].Name = "btn" + channelNames[i];
                channels[i].Text = channelNames[i];
                channels[i].Location = new System.Drawing.Point(8 + i * 68, 50);
                channels[i].Size = new System.Drawing.Size(64, 28);
                channels[i].MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkMergeChannel_MouseUp);
            }
            this.btnOverrayDefault.Location = new System.Drawing.Point(284, 50);
            this.btnOverrayDefault.Size = new System.Drawing.Size(90, 28);
            this.btnOverrayDefault.Name = "btnOverrayDefault";
            this.btnOverrayDefault.Text = "Default";
            this.btnOverrayDefault.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOverrayDefault_MouseUp);
            this.btnMergeSave.Location = new System.Drawing.Point(380, 50);
            this.btnMergeSave.Size = new System.Drawing.Size(90, 28);
            this.btnMergeSave.Name = "btnMergeSave";
            this.btnMergeSave.Text = "Save Image";
            this.btnMergeSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMergeSave_MouseUp);
            this.btnZStack.Location = new System.Drawing.Point(476, 50);
            this.btnZStack.Size = new System.Drawing.Size(90, 28);
            this.btnZStack.Name = "btnZStack";
            this.btnZStack.Text = "Z-Stack";
            this.panBottom.Controls.AddRange(players);
            this.panBottom.Controls.AddRange(channels);
            this.panBottom.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblCurrCycleIndex, this.SliderCycle, this.lblTotalCycle, this.chkAllImage, this.btnOverrayDefault, this.btnMergeSave, this.btnZStack });
            //
            // panZStack: slices of the selected cycle, fine focus, roll back, apply
            //
            this.panZStack.Dock = System.Windows.Forms.DockStyle.Right;
            this.panZStack.Width = 200;
            this.panZStack.Name = "panZStack";
            this.panZStack.Visible = false;
            this.ZStackList.Location = new System.Drawing.Point(8, 8);
            this.ZStackList.Size = new System.Drawing.Size(184, 300);
            this.ZStackList.Name = "ZStackList";
            this.ZStackList.AllowUserToAddRows = false;
            this.ZStackList.AllowUserToDeleteRows = false;
            this.ZStackList.ReadOnly = true;
            this.ZStackList.MultiSelect = false;
            this.ZStackList.RowHeadersVisible = false;
            this.ZStackList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ZStackList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ZStackList.Columns.Add("Stack", "Z-Stack");
            this.ZStackList.SelectionChanged += new System.EventHandler(this.ZStackList_SelectionChanged);
            System.Windows.Forms.Control[] stackButtons = new System.Windows.Forms.Control[] { this.btnFineFocus, this.btnStackRollBack, this.btnApplyStack, this.btnApplyAllWell, this.btnApplyAllCycle };
            string[] stackNames = new string[] { "btnFineFocus", "btnStackRollBack", "btnApplyStack", "btnApplyAllWell", "btnApplyAllCycle" };
            string[] stackTexts = new string[] { "Fine Focus", "Roll Back", "Apply", "All Wells", "All Cycles" };
            for (int i = 0; i < stackButtons.Length; i++)
            {
                stackButtons[i].Name = stackNames[i];
                stackButtons[i].Text = stackTexts[i];
                stackButtons[i].Location = new System.Drawing.Point(8, 316 + i * 34);
                stackButtons[i].Size = new System.Drawing.Size(184, 28);
            }
            this.btnFineFocus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFineFocus_MouseUp);
            this.btnStackRollBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStackRollBack_MouseUp);
            this.btnApplyStack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApplyStack_MouseUp);
            this.panZStack.Controls.Add(this.ZStackList);
            this.panZStack.Controls.AddRange(stackButtons);
            //
            // picView
            //
            this.picView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picView.BackColor = System.Drawing.Color.Black;
            this.picView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picView.Name = "picView";
            this.picView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDown);
            this.picView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picView_MouseMove);
            this.picView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picView_MouseUp);
            this.picView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDoubleClick);
            this.picView.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Main_MouseWheel);
            //
            // FormMain
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.picView);
            this.Controls.Add(this.panZStack);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "Data Viewer";
            this.menuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.panLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FolderList)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.panZStack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZStackList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportProject_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InformationToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Panel panLeft;
        private STATLibrary.Control.ControlButton BTN_SearchFolder;
        private System.Windows.Forms.DataGridView FolderList;
        private STATLibrary.Control.ControlButton btnSelectAnalysis;
        private STATLibrary.Control.ControlPlate picPlate;
        private STATLibrary.Control.ControlWell picWell;
        private System.Windows.Forms.Label lblProjectInfo;
        private System.Windows.Forms.Panel panBottom;
        private STATLibrary.Control.ControlButton2 btnRewind;
        private STATLibrary.Control.ControlButton2 btnSlowPlay;
        private STATLibrary.Control.ControlButton2 btnPlay;
        private STATLibrary.Control.ControlButton2 btnStop;
        private STATLibrary.Control.ControlButton2 btnFastPlay;
        private STATLibrary.Control.ControlButton2 btnForward;
        private STATLibrary.Control.ControlSlider SliderCycle;
        private System.Windows.Forms.Label lblCurrCycleIndex;
        private System.Windows.Forms.Label lblTotalCycle;
        private STATLibrary.Control.ControlButton2 chkAllImage;
        private STATLibrary.Control.ControlButton btnBright;
        private STATLibrary.Control.ControlButton btnGFP;
        private STATLibrary.Control.ControlButton btnRFP;
        private STATLibrary.Control.ControlButton btnDAPI;
        private STATLibrary.Control.ControlButton btnOverrayDefault;
        private STATLibrary.Control.ControlButton btnMergeSave;
        private STATLibrary.Control.ControlButton btnZStack;
        private System.Windows.Forms.Panel panZStack;
        private System.Windows.Forms.DataGridView ZStackList;
        private STATLibrary.Control.ControlButton btnFineFocus;
        private STATLibrary.Control.ControlButton btnStackRollBack;
        private STATLibrary.Control.ControlButton btnApplyStack;
        private STATLibrary.Control.ControlButton btnApplyAllWell;
        private STATLibrary.Control.ControlButton btnApplyAllCycle;
        private System.Windows.Forms.PictureBox picView;
    }
}

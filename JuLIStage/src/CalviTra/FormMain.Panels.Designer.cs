using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using JuLIStage.Properties;
using static System.Convert;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Sets layout and event handlers only; every control field must already exist before this
        /// runs.
        /// </summary>
        private void InitializeComponentPart5()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.panPlate.Controls.Add(this.btnDefaultAdd);
            this.panPlate.Controls.Add(this.btnPositionEdit);
            this.panPlate.Controls.Add(this.btnLoadOptioParameter);
            this.panPlate.Location = new System.Drawing.Point(1420, 19);
            this.panPlate.Name = "panPlate";
            this.panPlate.Size = new System.Drawing.Size(415, 455);
            this.panPlate.TabIndex = 156;
            this.panPlate.Tag = "P1";

            // 
            // panSubplate
            // 
            this.panSubplate.Controls.Add(this.btnLoadMap2);
            this.panSubplate.Controls.Add(this.btnLabelList);
            this.panSubplate.Controls.Add(this.btnLoadMap);
            this.panSubplate.Controls.Add(this.btnMakeMapLoad);
            this.panSubplate.Controls.Add(this.btnMapMode);
            this.panSubplate.Location = new System.Drawing.Point(10, 311);
            this.panSubplate.Name = "panSubplate";
            this.panSubplate.Size = new System.Drawing.Size(182, 144);
            this.panSubplate.TabIndex = 213;
            this.panSubplate.Tag = "P1";
            // 
            // btnLoadMap2
            // 
            this.btnLoadMap2.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnLoadMap2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadMap2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnLoadMap2.FlatAppearance.BorderSize = 0;
            this.btnLoadMap2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadMap2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLoadMap2.ForeColor = System.Drawing.Color.White;
            this.btnLoadMap2.Location = new System.Drawing.Point(136, 78);
            this.btnLoadMap2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLoadMap2.Name = "btnLoadMap2";
            this.btnLoadMap2.Size = new System.Drawing.Size(41, 29);
            this.btnLoadMap2.SubTag = null;
            this.btnLoadMap2.TabIndex = 152;
            this.btnLoadMap2.TabStop = false;
            this.btnLoadMap2.Text = "N";
            this.btnLoadMap2.UseVisualStyleBackColor = false;
            this.btnLoadMap2.Visible = false;
            this.btnLoadMap2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLoadMap2_MouseUp);
            // 
            // btnLabelList
            // 
            this.btnLabelList.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnLabelList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLabelList.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnLabelList.FlatAppearance.BorderSize = 0;
            this.btnLabelList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLabelList.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLabelList.ForeColor = System.Drawing.Color.White;
            this.btnLabelList.Location = new System.Drawing.Point(4, 4);
            this.btnLabelList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLabelList.Name = "btnLabelList";
            this.btnLabelList.Size = new System.Drawing.Size(174, 31);
            this.btnLabelList.SubTag = null;
            this.btnLabelList.TabIndex = 151;
            this.btnLabelList.TabStop = false;
            this.btnLabelList.Text = "Annotation List";
            this.btnLabelList.UseVisualStyleBackColor = false;
            this.btnLabelList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLabelList_MouseUp);
            // 
            // btnLoadMap
            // 
            this.btnLoadMap.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnLoadMap.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadMap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnLoadMap.FlatAppearance.BorderSize = 0;
            this.btnLoadMap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadMap.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLoadMap.ForeColor = System.Drawing.Color.White;
            this.btnLoadMap.Location = new System.Drawing.Point(4, 78);
            this.btnLoadMap.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLoadMap.Name = "btnLoadMap";
            this.btnLoadMap.Size = new System.Drawing.Size(130, 29);
            this.btnLoadMap.SubTag = null;
            this.btnLoadMap.TabIndex = 141;
            this.btnLoadMap.TabStop = false;
            this.btnLoadMap.Text = "Load";
            this.btnLoadMap.UseVisualStyleBackColor = false;
            this.btnLoadMap.Visible = false;
            this.btnLoadMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLoadMap_MouseUp);
            // 
            // btnMakeMapLoad
            // 
            this.btnMakeMapLoad.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnMakeMapLoad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMakeMapLoad.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnMakeMapLoad.FlatAppearance.BorderSize = 0;
            this.btnMakeMapLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMakeMapLoad.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMakeMapLoad.ForeColor = System.Drawing.Color.White;
            this.btnMakeMapLoad.Location = new System.Drawing.Point(4, 110);
            this.btnMakeMapLoad.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMakeMapLoad.Name = "btnMakeMapLoad";
            this.btnMakeMapLoad.Size = new System.Drawing.Size(174, 31);
            this.btnMakeMapLoad.SubTag = null;
            this.btnMakeMapLoad.TabIndex = 146;
            this.btnMakeMapLoad.TabStop = false;
            this.btnMakeMapLoad.Text = "Option";
            this.btnMakeMapLoad.UseVisualStyleBackColor = false;
            this.btnMakeMapLoad.Visible = false;
            this.btnMakeMapLoad.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMakeMapLoad_MouseUp);
            // 
            // btnMapMode
            // 
            this.btnMapMode.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnMapMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMapMode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnMapMode.FlatAppearance.BorderSize = 0;
            this.btnMapMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMapMode.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMapMode.ForeColor = System.Drawing.Color.White;
            this.btnMapMode.Location = new System.Drawing.Point(4, 44);
            this.btnMapMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMapMode.Name = "btnMapMode";
            this.btnMapMode.Size = new System.Drawing.Size(174, 31);
            this.btnMapMode.SubTag = null;
            this.btnMapMode.TabIndex = 137;
            this.btnMapMode.TabStop = false;
            this.btnMapMode.Text = "Map Mode";
            this.btnMapMode.UseVisualStyleBackColor = false;
            this.btnMapMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMapMode_MouseUp);
            // 
            // btnVesselType
            // 
            this.btnVesselType.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnVesselType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVesselType.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnVesselType.FlatAppearance.BorderSize = 0;
            this.btnVesselType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVesselType.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnVesselType.ForeColor = System.Drawing.Color.White;
            this.btnVesselType.Location = new System.Drawing.Point(14, 276);
            this.btnVesselType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnVesselType.Name = "btnVesselType";
            this.btnVesselType.Size = new System.Drawing.Size(174, 31);
            this.btnVesselType.SubTag = null;
            this.btnVesselType.TabIndex = 144;
            this.btnVesselType.TabStop = false;
            this.btnVesselType.Text = "Vessel";
            this.btnVesselType.UseVisualStyleBackColor = false;
            this.btnVesselType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnVesselType_MouseUp);
            // 
            // panSubPlate2
            // 
            this.panSubPlate2.Controls.Add(panWell);
            this.panSubPlate2.Controls.Add(lblPicWellZoomLevel);
            this.panSubPlate2.Controls.Add(picWellZoomOut);
            this.panSubPlate2.Controls.Add(picWellZoomIn);
            this.panSubPlate2.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panSubPlate2.Location = new System.Drawing.Point(235, 270);
            this.panSubPlate2.Name = "panSubPlate2";
            this.panSubPlate2.Size = new System.Drawing.Size(178, 158);
            this.panSubPlate2.TabIndex = 214;
            this.panSubPlate2.Tag = "P1";
            // 
            // panWell
            // 
            this.panWell.Controls.Add(this.picWell);
            this.panWell.Location = new System.Drawing.Point(2, 6);
            this.panWell.Name = "panWell";
            this.panWell.Size = new System.Drawing.Size(148, 148);
            this.panWell.TabIndex = 200;
            // 
            // picWell
            // 
            this.picWell.BackColor = System.Drawing.Color.White;
            this.picWell.BackgroundImage = CalviTra.Properties.Resources.WellHole;
            this.picWell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picWell.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picWell.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWell.Location = new System.Drawing.Point(0, 0);
            this.picWell.Name = "picWell";
            this.picWell.Size = new System.Drawing.Size(148, 148);
            this.picWell.TabIndex = 84;
            this.picWell.TabStop = false;
            this.picWell.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseDoubleClick);
            this.picWell.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseDown);
            this.picWell.MouseLeave += new System.EventHandler(this.picWell_MouseLeave);
            this.picWell.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseMove);
            this.picWell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseUp);
            // 
            // lblPicWellZoomLevel
            // 
            this.lblPicWellZoomLevel.AutoSize = true;
            this.lblPicWellZoomLevel.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.lblPicWellZoomLevel.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.lblPicWellZoomLevel.ForeColor = System.Drawing.Color.Black;
            this.lblPicWellZoomLevel.Location = new System.Drawing.Point(151, 120);
            this.lblPicWellZoomLevel.Name = "lblPicWellZoomLevel";
            this.lblPicWellZoomLevel.Size = new System.Drawing.Size(24, 20);
            this.lblPicWellZoomLevel.TabIndex = 201;
            this.lblPicWellZoomLevel.Text = "x1";
            // 
            // picWellZoomOut
            // 
            this.picWellZoomOut.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.picWellZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWellZoomOut.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.picWellZoomOut.FlatAppearance.BorderSize = 0;
            this.picWellZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picWellZoomOut.Font = new System.Drawing.Font("Segoe UI", 18.75F);
            this.picWellZoomOut.ForeColor = System.Drawing.Color.White;
            this.picWellZoomOut.Location = new System.Drawing.Point(151, 58);
            this.picWellZoomOut.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picWellZoomOut.Name = "picWellZoomOut";
            this.picWellZoomOut.Size = new System.Drawing.Size(26, 50);
            this.picWellZoomOut.SubTag = null;
            this.picWellZoomOut.TabIndex = 199;
            this.picWellZoomOut.TabStop = false;
            this.picWellZoomOut.Text = "-";
            this.picWellZoomOut.UseCompatibleTextRendering = true;
            this.picWellZoomOut.UseVisualStyleBackColor = false;
            this.picWellZoomOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWellZoomOut_MouseUp);
            // 
            // picWellZoomIn
            // 
            this.picWellZoomIn.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.picWellZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWellZoomIn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.picWellZoomIn.FlatAppearance.BorderSize = 0;
            this.picWellZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picWellZoomIn.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.picWellZoomIn.ForeColor = System.Drawing.Color.White;
            this.picWellZoomIn.Location = new System.Drawing.Point(151, 6);
            this.picWellZoomIn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picWellZoomIn.Name = "picWellZoomIn";
            this.picWellZoomIn.Size = new System.Drawing.Size(26, 50);
            this.picWellZoomIn.SubTag = null;
            this.picWellZoomIn.TabIndex = 198;
            this.picWellZoomIn.TabStop = false;
            this.picWellZoomIn.Text = "+";
            this.picWellZoomIn.UseCompatibleTextRendering = true;
            this.picWellZoomIn.UseVisualStyleBackColor = false;
            this.picWellZoomIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWellZoomIn_MouseUp);
            // 
            // picPlate
            // 
            this.picPlate.BackColor = System.Drawing.Color.White;
            this.picPlate.Cursor = Cursors.Hand;
            this.picPlate.Location = new System.Drawing.Point(13, 10);
            this.picPlate.Name = "picPlate";
            this.picPlate.Size = new System.Drawing.Size(400, 259);
            this.picPlate.TabIndex = 83;
            this.picPlate.TabStop = false;
            this.picPlate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseDown);
            this.picPlate.MouseEnter += new System.EventHandler(this.picPlate_MouseEnter);
            this.picPlate.MouseLeave += new System.EventHandler(this.picPlate_MouseLeave);
            this.picPlate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseMove);
            this.picPlate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseUp);

            // 
            // btnAllWellSelect
            // 
            this.btnAllWellSelect.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnAllWellSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAllWellSelect.FlatAppearance.BorderSize = 0;
            this.btnAllWellSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAllWellSelect.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnAllWellSelect.ForeColor = System.Drawing.Color.White;
            this.btnAllWellSelect.Location = new System.Drawing.Point(419, 239);
            this.btnAllWellSelect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAllWellSelect.Name = "btnAllWellSelect";
            this.btnAllWellSelect.Size = new System.Drawing.Size(174, 29);
            this.btnAllWellSelect.SubTag = null;
            this.btnAllWellSelect.TabIndex = 153;
            this.btnAllWellSelect.TabStop = false;
            this.btnAllWellSelect.Text = "Select All";
            this.btnAllWellSelect.UseVisualStyleBackColor = false;
            this.btnAllWellSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAllWellSelect_MouseUp);
            // 
            // btnAddPoint
            // 
            this.btnAddPoint.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnAddPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddPoint.FlatAppearance.BorderSize = 0;
            this.btnAddPoint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPoint.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnAddPoint.ForeColor = System.Drawing.Color.White;
            this.btnAddPoint.Location = new System.Drawing.Point(419, 279);
            this.btnAddPoint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddPoint.Name = "btnAddPoint";
            this.btnAddPoint.Size = new System.Drawing.Size(174, 29);
            this.btnAddPoint.SubTag = null;
            this.btnAddPoint.TabIndex = 140;
            this.btnAddPoint.TabStop = false;
            this.btnAddPoint.Text = "Position Set";
            this.btnAddPoint.UseVisualStyleBackColor = false;
            this.btnAddPoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAddPoint_MouseUp);
            // 
            // btnPointUndo
            // 
            this.btnPointUndo.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnPointUndo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPointUndo.FlatAppearance.BorderSize = 0;
            this.btnPointUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPointUndo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnPointUndo.ForeColor = System.Drawing.Color.White;
            this.btnPointUndo.Location = new System.Drawing.Point(419, 383);
            this.btnPointUndo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPointUndo.Name = "btnPointUndo";
            this.btnPointUndo.Size = new System.Drawing.Size(174, 29);
            this.btnPointUndo.SubTag = null;
            this.btnPointUndo.TabIndex = 147;
            this.btnPointUndo.TabStop = false;
            this.btnPointUndo.Text = "Undo";
            this.btnPointUndo.UseVisualStyleBackColor = false;
            this.btnPointUndo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPointUndo_MouseUp);
            // 

            // btnDefaultAdd
            // 
            this.btnDefaultAdd.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnDefaultAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDefaultAdd.FlatAppearance.BorderSize = 0;
            this.btnDefaultAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDefaultAdd.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnDefaultAdd.ForeColor = System.Drawing.Color.White;
            this.btnDefaultAdd.Location = new System.Drawing.Point(419, 313);
            this.btnDefaultAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDefaultAdd.Name = "btnDefaultAdd";
            this.btnDefaultAdd.Size = new System.Drawing.Size(174, 29);
            this.btnDefaultAdd.SubTag = null;
            this.btnDefaultAdd.TabIndex = 151;
            this.btnDefaultAdd.TabStop = false;
            this.btnDefaultAdd.Text = "Default";
            this.btnDefaultAdd.UseVisualStyleBackColor = false;
            this.btnDefaultAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDefaultAdd_MouseUp);
            // 
            // btnPositionEdit
            // 
            this.btnPositionEdit.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnPositionEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPositionEdit.FlatAppearance.BorderSize = 0;
            this.btnPositionEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPositionEdit.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnPositionEdit.ForeColor = System.Drawing.Color.White;
            this.btnPositionEdit.Location = new System.Drawing.Point(419, 348);
            this.btnPositionEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPositionEdit.Name = "btnPositionEdit";
            this.btnPositionEdit.Size = new System.Drawing.Size(174, 29);
            this.btnPositionEdit.SubTag = null;
            this.btnPositionEdit.TabIndex = 195;
            this.btnPositionEdit.TabStop = false;
            this.btnPositionEdit.Text = "Position List";
            this.btnPositionEdit.UseVisualStyleBackColor = false;
            this.btnPositionEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPositionEdit_MouseUp);
            // 
            // btnLoadOptioParameter
            // 
            this.btnLoadOptioParameter.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnLoadOptioParameter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadOptioParameter.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.btnLoadOptioParameter.FlatAppearance.BorderSize = 0;
            this.btnLoadOptioParameter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadOptioParameter.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLoadOptioParameter.ForeColor = System.Drawing.Color.White;
            this.btnLoadOptioParameter.Location = new System.Drawing.Point(418, 46);
            this.btnLoadOptioParameter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLoadOptioParameter.Name = "btnLoadOptioParameter";
            this.btnLoadOptioParameter.Size = new System.Drawing.Size(174, 31);
            this.btnLoadOptioParameter.SubTag = null;
            this.btnLoadOptioParameter.TabIndex = 161;
            this.btnLoadOptioParameter.TabStop = false;
            this.btnLoadOptioParameter.Text = "Load Setup";
            this.btnLoadOptioParameter.UseVisualStyleBackColor = false;
            this.btnLoadOptioParameter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLoadOptioParameter_MouseUp);
            // 
            // picPlateMouse
            // 
            this.picPlateMouse.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.picPlateMouse.Location = new System.Drawing.Point(507, 565);
            this.picPlateMouse.Name = "picPlateMouse";
            this.picPlateMouse.Size = new System.Drawing.Size(93, 70);
            this.picPlateMouse.TabIndex = 152;
            this.picPlateMouse.TabStop = false;
            this.picPlateMouse.Visible = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.label38.Cursor = Cursors.Arrow;
            this.label38.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label38.ForeColor = System.Drawing.Color.Black;
            this.label38.Location = new System.Drawing.Point(16, 166);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(61, 19);
            this.label38.TabIndex = 198;
            this.label38.Text = "D-Phase";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.label37.Cursor = Cursors.Arrow;
            this.label37.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(16, 127);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(74, 19);
            this.label37.TabIndex = 197;
            this.label37.Text = "LED Power";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.label36.Cursor = Cursors.Arrow;
            this.label36.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(16, 88);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(73, 19);
            this.label36.TabIndex = 196;
            this.label36.Text = "Brightness";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.label35.Cursor = Cursors.Arrow;
            this.label35.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(16, 49);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(64, 19);
            this.label35.TabIndex = 195;
            this.label35.Text = "Exposure";
            // 
            // lblTimeStamp
            // 
            this.lblTimeStamp.AutoSize = true;
            this.lblTimeStamp.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.lblTimeStamp.Cursor = Cursors.Hand;
            this.lblTimeStamp.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblTimeStamp.ForeColor = System.Drawing.Color.Black;
            this.lblTimeStamp.Location = new System.Drawing.Point(124, 13);
            this.lblTimeStamp.Name = "lblTimeStamp";
            this.lblTimeStamp.Size = new System.Drawing.Size(81, 19);
            this.lblTimeStamp.TabIndex = 189;
            this.lblTimeStamp.Text = "Time Stamp";
            this.lblTimeStamp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTimeStamp_MouseUp);

            // 
            // lblScaleBar
            // 
            this.lblScaleBar.AutoSize = true;
            this.lblScaleBar.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.lblScaleBar.Cursor = Cursors.Hand;
            this.lblScaleBar.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblScaleBar.ForeColor = System.Drawing.Color.Black;
            this.lblScaleBar.Location = new System.Drawing.Point(4, 13);
            this.lblScaleBar.Name = "lblScaleBar";
            this.lblScaleBar.Size = new System.Drawing.Size(63, 19);
            this.lblScaleBar.TabIndex = 188;
            this.lblScaleBar.Text = "Scale Bar";
            this.lblScaleBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnScaleBar_MouseUp);
            // 
            // txtFocus1
            // 
            this.txtFocus1.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.txtFocus1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtFocus1.ForeColor = System.Drawing.Color.Black;
            this.txtFocus1.Location = new System.Drawing.Point(73, 76);
            this.txtFocus1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFocus1.Name = "txtFocus1";
            this.txtFocus1.Size = new System.Drawing.Size(62, 18);
            this.txtFocus1.TabIndex = 38;
            this.txtFocus1.Text = "10000";
            this.txtFocus1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picView
            // 
            this.picView.BackColor = Color.White;
            this.picView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picView.BorderStyle = BorderStyle.FixedSingle;
            this.picView.Cursor = Cursors.SizeAll;
            this.picView.Location = new System.Drawing.Point(15, 16);
            this.picView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(1126, 845);
            this.picView.TabIndex = 0;
            this.picView.TabStop = false;
            this.picView.Click += new System.EventHandler(this.picView_Click);
            this.picView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDoubleClick);
            this.picView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDown);
            this.picView.MouseEnter += new System.EventHandler(this.picView_MouseEnter);
            this.picView.MouseLeave += new System.EventHandler(this.picView_MouseLeave);
            this.picView.MouseHover += new System.EventHandler(this.picView_MouseHover);
            this.picView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picView_MouseMove);
            this.picView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picView_MouseUp);

            //
            // CameraSettingTimer
            //

            CameraSettingTimer.Interval = 10;
            CameraSettingTimer.Tick += new EventHandler(CameraSettingTimer_Tick);

            // 
            // panInit
            // 
            this.panInit.BackgroundImage = CalviTra.Properties.Resources.bootimg;
            this.panInit.BackgroundImageLayout = ImageLayout.Stretch;
            this.panInit.Controls.Add(this.lblVersion);
            this.panInit.Controls.Add(this.label50);
            this.panInit.Controls.Add(this.label48);
            this.panInit.Controls.Add(this.lblMessage);

            this.panInit.Location = new System.Drawing.Point(12, 108);
            this.panInit.Name = "panInit";
            this.panInit.Size = new System.Drawing.Size(21, 356);
            this.panInit.TabIndex = 159;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.White;
            this.lblVersion.Font = new System.Drawing.Font("Arial Narrow", 12.25F, System.Drawing.FontStyle.Bold);
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblVersion.Location = new System.Drawing.Point(161, 265);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(30, 22);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Tag = "L1";
            this.lblVersion.Text = "2.0";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.BackColor = System.Drawing.Color.White;
            this.label50.Font = new System.Drawing.Font("Arial Narrow", 10.5F);
            this.label50.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.label50.Location = new System.Drawing.Point(13, 286);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(133, 17);
            this.label50.TabIndex = 3;
            this.label50.Tag = "L1";
            this.label50.Text = "Live-Cell Imaging System";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.BackColor = System.Drawing.Color.White;
            this.label48.Font = new System.Drawing.Font("Arial Narrow", 12.25F, System.Drawing.FontStyle.Bold);
            this.label48.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.label48.Location = new System.Drawing.Point(12, 265);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(155, 22);
            this.label48.TabIndex = 2;
            this.label48.Tag = "L1";
            this.label48.Text = "SelvaTo™ - Version";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.White;
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 6.75F);
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.lblMessage.Location = new System.Drawing.Point(15, 307);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(85, 12);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Tag = "L1";
            this.lblMessage.Text = "ABCD12345abcdefg";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            this.toolTip.UseAnimation = false;
            this.toolTip.UseFading = false;
            // 
            // panRecordMode
            // 
            this.panRecordMode.BackColor = System.Drawing.Color.FromArgb(49, 49, 49);
            this.panRecordMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panRecordMode.Controls.Add(this.btnRecord);
            this.panRecordMode.Controls.Add(this.lblRecordTime);
            this.panRecordMode.Location = new System.Drawing.Point(33, 601);
            this.panRecordMode.Name = "panRecordMode";
            this.panRecordMode.Size = new System.Drawing.Size(295, 33);
            this.panRecordMode.TabIndex = 195;
            this.panRecordMode.Visible = false;
            // 
            // btnRecord
            // 
            this.btnRecord.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecord.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRecord.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRecord.Location = new System.Drawing.Point(1, 1);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(40, 29);
            this.btnRecord.SubTag = null;
            this.btnRecord.TabIndex = 199;
            this.btnRecord.TabStop = false;
            // 
            // lblRecordTime
            // 
            this.lblRecordTime.AutoSize = true;
            this.lblRecordTime.BackColor = System.Drawing.Color.FromArgb(49, 49, 49);
            this.lblRecordTime.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblRecordTime.ForeColor = System.Drawing.Color.White;
            this.lblRecordTime.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRecordTime.Location = new System.Drawing.Point(59, 8);
            this.lblRecordTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblRecordTime.Name = "lblRecordTime";
            this.lblRecordTime.Size = new System.Drawing.Size(183, 17);
            this.lblRecordTime.TabIndex = 195;
            this.lblRecordTime.Text = "000:00:00 | 000:00:00     10FPS";
            this.lblRecordTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panSubControl
            // 
            this.panSubControl.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panSubControl.Controls.Add(this.label55);
            this.panSubControl.Controls.Add(this.panMethod);
            this.panSubControl.Controls.Add(this.panCameraSetting);
            this.panSubControl.Controls.Add(this.panStageControl);
            this.panSubControl.Location = new System.Drawing.Point(1419, 480);
            this.panSubControl.Name = "panSubControl";
            this.panSubControl.Size = new System.Drawing.Size(415, 580);
            this.panSubControl.TabIndex = 180;
            this.panSubControl.Tag = "P1";

            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.label55.Cursor = Cursors.Arrow;
            this.label55.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label55.ForeColor = System.Drawing.Color.Black;
            this.label55.Location = new System.Drawing.Point(20, 281);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(43, 19);
            this.label55.TabIndex = 197;
            this.label55.Text = "Stage";
            // 
            // panMethod
            // 
            this.panMethod.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panMethod.Controls.Add(this.panMethod2);
            this.panMethod.Controls.Add(this.panMethod1);
            this.panMethod.Controls.Add(this.panMethod3);
            this.panMethod.Location = new System.Drawing.Point(3, 378);
            this.panMethod.Name = "panMethod";
            this.panMethod.Size = new System.Drawing.Size(413, 194);
            this.panMethod.TabIndex = 156;
            this.panMethod.Tag = "P1";
            //
            // panMethod2
            //
            this.panMethod2.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panMethod2.Controls.Add(this.btnPsedoColor);
            this.panMethod2.Controls.Add(this.lblPsedoColor);
            this.panMethod2.Controls.Add(this.btnScaleBar);
            this.panMethod2.Controls.Add(this.btnTimeStamp);
            this.panMethod2.Controls.Add(this.lblScaleBar);
            this.panMethod2.Controls.Add(this.lblTimeStamp);
            this.panMethod2.Location = new System.Drawing.Point(11, 1);
            this.panMethod2.Name = "panMethod2";
            this.panMethod2.Size = new System.Drawing.Size(386, 49);
            this.panMethod2.TabIndex = 198;
            this.panMethod2.Tag = "P1";
            // 
            // btnPsedoColor
            // 
            this.btnPsedoColor.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.btnPsedoColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPsedoColor.BackgroundImage")));
            this.btnPsedoColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPsedoColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPsedoColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPsedoColor.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.btnPsedoColor.Location = new System.Drawing.Point(355, 12);
            this.btnPsedoColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPsedoColor.Name = "btnPsedoColor";
            this.btnPsedoColor.Size = new System.Drawing.Size(21, 21);
            this.btnPsedoColor.SubTag = null;
            this.btnPsedoColor.TabIndex = 190;
            this.btnPsedoColor.TabStop = false;
            this.btnPsedoColor.Tag = "B1";
            this.btnPsedoColor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPsedoColor_MouseUp);
            // 
            // lblPsedoColor
            // 
            this.lblPsedoColor.AutoSize = true;
            this.lblPsedoColor.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.lblPsedoColor.Cursor = Cursors.Hand;
            this.lblPsedoColor.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPsedoColor.ForeColor = System.Drawing.Color.Black;
            this.lblPsedoColor.Location = new System.Drawing.Point(262, 13);
            this.lblPsedoColor.Name = "lblPsedoColor";
            this.lblPsedoColor.Size = new System.Drawing.Size(91, 19);
            this.lblPsedoColor.TabIndex = 191;
            this.lblPsedoColor.Text = "Pseudo Color";

            this.lblPsedoColor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPsedoColor_MouseUp);
            // 
            // btnScaleBar
            // 
            this.btnScaleBar.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.btnScaleBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnScaleBar.BackgroundImage")));
            this.btnScaleBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScaleBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnScaleBar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnScaleBar.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.btnScaleBar.Location = new System.Drawing.Point(68, 12);
            this.btnScaleBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnScaleBar.Name = "btnScaleBar";
            this.btnScaleBar.Size = new System.Drawing.Size(21, 21);
            this.btnScaleBar.SubTag = null;
            this.btnScaleBar.TabIndex = 157;
            this.btnScaleBar.TabStop = false;
            this.btnScaleBar.Tag = "B1";
            this.btnScaleBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnScaleBar_MouseUp);
            // 
            // btnTimeStamp
            // 
            this.btnTimeStamp.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.btnTimeStamp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTimeStamp.BackgroundImage")));
            this.btnTimeStamp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTimeStamp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTimeStamp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnTimeStamp.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.btnTimeStamp.Location = new System.Drawing.Point(207, 12);
            this.btnTimeStamp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTimeStamp.Name = "btnTimeStamp";
            this.btnTimeStamp.Size = new System.Drawing.Size(21, 21);
            this.btnTimeStamp.SubTag = null;
            this.btnTimeStamp.TabIndex = 158;
            this.btnTimeStamp.TabStop = false;
            this.btnTimeStamp.Tag = "B1";
            this.btnTimeStamp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTimeStamp_MouseUp);
            // 
            // panMethod1
            // 
            this.panMethod1.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panMethod1.Controls.Add(this.btnJoyStickUp);
            this.panMethod1.Controls.Add(this.btnJoyStickRight);
            this.panMethod1.Controls.Add(this.btnJoyStickLeft);
            this.panMethod1.Controls.Add(this.btnJoyStickDown);
            this.panMethod1.ForeColor = System.Drawing.Color.Black;
            this.panMethod1.Location = new System.Drawing.Point(12, 54);
            this.panMethod1.Name = "panMethod1";
            this.panMethod1.Size = new System.Drawing.Size(140, 137);
            this.panMethod1.TabIndex = 198;
            this.panMethod1.Tag = "P1";
            // 
            // btnJoyStickUp
            // 
            this.btnJoyStickUp.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnJoyStickUp.BackgroundImage = CalviTra.Properties.Resources.up_nor;
            this.btnJoyStickUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnJoyStickUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJoyStickUp.Font = new System.Drawing.Font("Segoe UI", 19.25F);
            this.btnJoyStickUp.ForeColor = System.Drawing.Color.White;
            this.btnJoyStickUp.Location = new System.Drawing.Point(47, 0);
            this.btnJoyStickUp.Name = "btnJoyStickUp";
            this.btnJoyStickUp.Size = new System.Drawing.Size(46, 46);
            this.btnJoyStickUp.SubTag = null;
            this.btnJoyStickUp.TabIndex = 106;
            this.btnJoyStickUp.TabStop = false;
            this.btnJoyStickUp.Text = "▲";
            this.btnJoyStickUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseDown);
            this.btnJoyStickUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseUp);
            // 
            // btnJoyStickRight
            // 
            this.btnJoyStickRight.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnJoyStickRight.BackgroundImage = CalviTra.Properties.Resources.right_nor;
            this.btnJoyStickRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnJoyStickRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJoyStickRight.Font = new System.Drawing.Font("Segoe UI", 19.25F);
            this.btnJoyStickRight.ForeColor = System.Drawing.Color.White;
            this.btnJoyStickRight.Location = new System.Drawing.Point(92, 45);
            this.btnJoyStickRight.Name = "btnJoyStickRight";
            this.btnJoyStickRight.Size = new System.Drawing.Size(46, 46);
            this.btnJoyStickRight.SubTag = null;
            this.btnJoyStickRight.TabIndex = 136;
            this.btnJoyStickRight.TabStop = false;
            this.btnJoyStickRight.Text = "▶";
            this.btnJoyStickRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseDown);
            this.btnJoyStickRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseUp);
            // 
            // btnJoyStickLeft
            // 
            this.btnJoyStickLeft.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnJoyStickLeft.BackgroundImage = CalviTra.Properties.Resources.left_nor;
            this.btnJoyStickLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnJoyStickLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJoyStickLeft.Font = new System.Drawing.Font("Segoe UI", 19.25F);
            this.btnJoyStickLeft.ForeColor = System.Drawing.Color.White;
            this.btnJoyStickLeft.Location = new System.Drawing.Point(1, 45);
            this.btnJoyStickLeft.Name = "btnJoyStickLeft";
            this.btnJoyStickLeft.Size = new System.Drawing.Size(46, 46);
            this.btnJoyStickLeft.SubTag = null;
            this.btnJoyStickLeft.TabIndex = 137;
            this.btnJoyStickLeft.TabStop = false;
            this.btnJoyStickLeft.Text = "◀";
            this.btnJoyStickLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseDown);
            this.btnJoyStickLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseUp);
            // 
            // btnJoyStickDown
            // 
            this.btnJoyStickDown.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnJoyStickDown.BackgroundImage = CalviTra.Properties.Resources.down_nor;
            this.btnJoyStickDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnJoyStickDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJoyStickDown.Font = new System.Drawing.Font("Segoe UI", 19.25F);
            this.btnJoyStickDown.ForeColor = System.Drawing.Color.White;
            this.btnJoyStickDown.Location = new System.Drawing.Point(47, 90);
            this.btnJoyStickDown.Name = "btnJoyStickDown";
            this.btnJoyStickDown.Size = new System.Drawing.Size(46, 46);
            this.btnJoyStickDown.SubTag = null;
            this.btnJoyStickDown.TabIndex = 138;
            this.btnJoyStickDown.TabStop = false;
            this.btnJoyStickDown.Text = "▼";
            this.btnJoyStickDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseDown);
            this.btnJoyStickDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJoyStick_MouseUp);
            // 
            // panMethod3
            // 
            this.panMethod3.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panMethod3.Controls.Add(this.btnWoundCalibration);
            this.panMethod3.Controls.Add(this.btnCapture);
            this.panMethod3.Controls.Add(this.btnRecordMode);
            this.panMethod3.Controls.Add(this.btnOverRay);
            this.panMethod3.Controls.Add(this.btnMergeSave);
            this.panMethod3.Location = new System.Drawing.Point(174, 55);
            this.panMethod3.Name = "panMethod3";
            this.panMethod3.Size = new System.Drawing.Size(225, 138);
            this.panMethod3.TabIndex = 197;
            this.panMethod3.Tag = "P1";
            // 
            // btnWoundCalibration
            // 
            this.btnWoundCalibration.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnWoundCalibration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWoundCalibration.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnWoundCalibration.FlatAppearance.BorderSize = 0;
            this.btnWoundCalibration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWoundCalibration.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnWoundCalibration.ForeColor = System.Drawing.Color.White;
            this.btnWoundCalibration.Location = new System.Drawing.Point(119, 79);
            this.btnWoundCalibration.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnWoundCalibration.Name = "btnWoundCalibration";
            this.btnWoundCalibration.Size = new System.Drawing.Size(106, 51);
            this.btnWoundCalibration.SubTag = null;
            this.btnWoundCalibration.TabIndex = 197;
            this.btnWoundCalibration.TabStop = false;
            this.btnWoundCalibration.Text = "Wound Calibration";
            this.btnWoundCalibration.UseVisualStyleBackColor = false;
            this.btnWoundCalibration.Visible = false;
            this.btnWoundCalibration.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWoundCalibration_MouseUp);
            // 
            // btnCapture
            // 
            this.btnCapture.BackColor = System.Drawing.Color.FromArgb(0, 161, 222); 
            this.btnCapture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCapture.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnCapture.FlatAppearance.BorderSize = 0;
            this.btnCapture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCapture.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnCapture.ForeColor = System.Drawing.Color.White;
            this.btnCapture.Location = new System.Drawing.Point(1, 1);
            this.btnCapture.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(106, 31);
            this.btnCapture.SubTag = null;
            this.btnCapture.TabIndex = 134;
            this.btnCapture.TabStop = false;
            this.btnCapture.Text = "Capture";
            this.btnCapture.UseVisualStyleBackColor = false;
            this.btnCapture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCapture_MouseUp);
            // 
            // btnRecordMode
            // 
            this.btnRecordMode.BackColor =  System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnRecordMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecordMode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnRecordMode.FlatAppearance.BorderSize = 0;
            this.btnRecordMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecordMode.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRecordMode.ForeColor = System.Drawing.Color.White;
            this.btnRecordMode.Location = new System.Drawing.Point(118, 1);
            this.btnRecordMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRecordMode.Name = "btnRecordMode";
            this.btnRecordMode.Size = new System.Drawing.Size(106, 31);
            this.btnRecordMode.SubTag = null;
            this.btnRecordMode.TabIndex = 196;
            this.btnRecordMode.TabStop = false;
            this.btnRecordMode.Text = "Record";
            this.btnRecordMode.UseVisualStyleBackColor = false;
            this.btnRecordMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRecordMode_MouseUp);
            // 
            // btnOverRay
            // 
            this.btnOverRay.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnOverRay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOverRay.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnOverRay.FlatAppearance.BorderSize = 0;
            this.btnOverRay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOverRay.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnOverRay.ForeColor = System.Drawing.Color.White;
            this.btnOverRay.Location = new System.Drawing.Point(1, 51);
            this.btnOverRay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRay.Name = "btnOverRay";
            this.btnOverRay.Size = new System.Drawing.Size(106, 31);
            this.btnOverRay.SubTag = null;
            this.btnOverRay.TabIndex = 105;
            this.btnOverRay.TabStop = false;
            this.btnOverRay.Text = "Overlay";
            this.btnOverRay.UseVisualStyleBackColor = false;
            this.btnOverRay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOverRay_MouseUp);
            // 
            // btnMergeSave
            // 
            this.btnMergeSave.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnMergeSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMergeSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.btnMergeSave.FlatAppearance.BorderSize = 0;
            this.btnMergeSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMergeSave.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMergeSave.ForeColor = System.Drawing.Color.White;
            this.btnMergeSave.Location = new System.Drawing.Point(1, 99);
            this.btnMergeSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMergeSave.Name = "btnMergeSave";
            this.btnMergeSave.Size = new System.Drawing.Size(106, 31);
            this.btnMergeSave.SubTag = null;
            this.btnMergeSave.TabIndex = 83;
            this.btnMergeSave.TabStop = false;
            this.btnMergeSave.Text = "Save";
            this.btnMergeSave.UseVisualStyleBackColor = false;
            this.btnMergeSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMergeSave_MouseUp);
            // 
            // panCameraSetting
            // 
            this.panCameraSetting.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panCameraSetting.Controls.Add(this.chkBright);
            this.panCameraSetting.Controls.Add(this.chkDAPI);
            this.panCameraSetting.Controls.Add(this.trbDPhase);
            this.panCameraSetting.Controls.Add(this.chkGFP);
            this.panCameraSetting.Controls.Add(this.btnPowerDown);
            this.panCameraSetting.Controls.Add(this.txtDPhase);
            this.panCameraSetting.Controls.Add(this.chkRFP);
            this.panCameraSetting.Controls.Add(this.btnPowerUp);
            this.panCameraSetting.Controls.Add(this.label38);
            this.panCameraSetting.Controls.Add(this.btnExposureDown);
            this.panCameraSetting.Controls.Add(this.btnGainDown);
            this.panCameraSetting.Controls.Add(this.btnDPhaseUp);
            this.panCameraSetting.Controls.Add(this.btnDPhaseDown);
            this.panCameraSetting.Controls.Add(this.btnExposureUp);
            this.panCameraSetting.Controls.Add(this.label37);
            this.panCameraSetting.Controls.Add(this.btnGainUp);
            this.panCameraSetting.Controls.Add(this.txtPower);
            this.panCameraSetting.Controls.Add(this.trbPower);
            this.panCameraSetting.Controls.Add(this.txtExposure);
            this.panCameraSetting.Controls.Add(this.label36);
            this.panCameraSetting.Controls.Add(this.txtGain);
            this.panCameraSetting.Controls.Add(this.trbExposure);
            this.panCameraSetting.Controls.Add(this.label35);
            this.panCameraSetting.Controls.Add(this.trbGain);
            this.panCameraSetting.Location = new System.Drawing.Point(3, 2);
            this.panCameraSetting.Name = "panCameraSetting";
            this.panCameraSetting.Size = new System.Drawing.Size(417, 192);
            this.panCameraSetting.TabIndex = 198;
            this.panCameraSetting.Tag = "P1";
            // 
            // chkBright
            // 
            this.chkBright.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkBright.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkBright.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkBright.FlatAppearance.BorderSize = 0;
            this.chkBright.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkBright.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkBright.ForeColor = System.Drawing.Color.White;
            this.chkBright.Location = new System.Drawing.Point(7, 3);
            this.chkBright.Name = "chkBright";
            this.chkBright.Size = new System.Drawing.Size(101, 27);
            this.chkBright.SubTag = null;
            this.chkBright.TabIndex = 44;
            this.chkBright.TabStop = false;
            this.chkBright.Text = "BRIGHT";
            this.chkBright.UseVisualStyleBackColor = false;
            this.chkBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkChannel_MouseUp);
            // 
            // chkDAPI
            // 
            this.chkDAPI.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkDAPI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkDAPI.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkDAPI.FlatAppearance.BorderSize = 0;
            this.chkDAPI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkDAPI.ForeColor = System.Drawing.Color.White;
            this.chkDAPI.Location = new System.Drawing.Point(313, 3);
            this.chkDAPI.Name = "chkDAPI";
            this.chkDAPI.Size = new System.Drawing.Size(101, 27);
            this.chkDAPI.SubTag = null;
            this.chkDAPI.TabIndex = 47;
            this.chkDAPI.TabStop = false;
            this.chkDAPI.Text = "DAPI";
            this.chkDAPI.UseVisualStyleBackColor = false;
            this.chkDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkChannel_MouseUp);
            // 
            // trbDPhase
            // 
            this.trbDPhase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbDPhase.BackgroundImage")));
            this.trbDPhase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbDPhase.Location = new System.Drawing.Point(131, 159);
            this.trbDPhase.MaxValue = 10D;
            this.trbDPhase.MinValue = 1D;
            this.trbDPhase.Name = "trbDPhase";
            this.trbDPhase.Size = new System.Drawing.Size(190, 30);
            this.trbDPhase.SliderVertical = false;
            this.trbDPhase.TabIndex = 160;
            this.trbDPhase.TabStop = false;
            this.trbDPhase.Value = 1D;
            // 
            // chkGFP
            // 
            this.chkGFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkGFP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkGFP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkGFP.FlatAppearance.BorderSize = 0;
            this.chkGFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkGFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkGFP.ForeColor = System.Drawing.Color.White;
            this.chkGFP.Location = new System.Drawing.Point(109, 3);
            this.chkGFP.Name = "chkGFP";
            this.chkGFP.Size = new System.Drawing.Size(101, 27);
            this.chkGFP.SubTag = null;
            this.chkGFP.TabIndex = 45;
            this.chkGFP.TabStop = false;
            this.chkGFP.Text = "GFP";
            this.chkGFP.UseVisualStyleBackColor = false;
            this.chkGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkChannel_MouseUp);
            // 
            // btnPowerDown
            // 
            this.btnPowerDown.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnPowerDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPowerDown.BackgroundImage")));
            this.btnPowerDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPowerDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPowerDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnPowerDown.ForeColor = System.Drawing.Color.White;
            this.btnPowerDown.Location = new System.Drawing.Point(100, 120);
            this.btnPowerDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPowerDown.Name = "btnPowerDown";
            this.btnPowerDown.Size = new System.Drawing.Size(31, 31);
            this.btnPowerDown.SubTag = null;
            this.btnPowerDown.TabIndex = 144;
            this.btnPowerDown.TabStop = false;
            this.btnPowerDown.Text = "◀";
            this.btnPowerDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnPowerDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // txtDPhase
            // 
            this.txtDPhase.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.txtDPhase.Cursor = Cursors.Arrow;
            this.txtDPhase.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtDPhase.ForeColor = System.Drawing.Color.Black;
            this.txtDPhase.Location = new System.Drawing.Point(352, 161);
            this.txtDPhase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDPhase.Name = "txtDPhase";
            this.txtDPhase.Size = new System.Drawing.Size(57, 26);
            this.txtDPhase.TabIndex = 159;
            this.txtDPhase.Text = "0";
            this.txtDPhase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkRFP
            // 
            this.chkRFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.chkRFP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkRFP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            this.chkRFP.FlatAppearance.BorderSize = 0;
            this.chkRFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkRFP.ForeColor = System.Drawing.Color.White;
            this.chkRFP.Location = new System.Drawing.Point(211, 3);
            this.chkRFP.Name = "chkRFP";
            this.chkRFP.Size = new System.Drawing.Size(101, 27);
            this.chkRFP.SubTag = null;
            this.chkRFP.TabIndex = 46;
            this.chkRFP.TabStop = false;
            this.chkRFP.Text = "RFP";
            this.chkRFP.UseVisualStyleBackColor = false;
            this.chkRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkChannel_MouseUp);
            // 
            // btnPowerUp
            // 
            this.btnPowerUp.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnPowerUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPowerUp.BackgroundImage")));
            this.btnPowerUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPowerUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPowerUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnPowerUp.ForeColor = System.Drawing.Color.White;
            this.btnPowerUp.Location = new System.Drawing.Point(321, 120);
            this.btnPowerUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPowerUp.Name = "btnPowerUp";
            this.btnPowerUp.Size = new System.Drawing.Size(31, 31);
            this.btnPowerUp.SubTag = null;
            this.btnPowerUp.TabIndex = 143;
            this.btnPowerUp.TabStop = false;
            this.btnPowerUp.Text = "▶";
            this.btnPowerUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnPowerUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // btnExposureDown
            // 
            this.btnExposureDown.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnExposureDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExposureDown.BackgroundImage")));
            this.btnExposureDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnExposureDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExposureDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnExposureDown.ForeColor = System.Drawing.Color.White;
            this.btnExposureDown.Location = new System.Drawing.Point(100, 42);
            this.btnExposureDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExposureDown.Name = "btnExposureDown";
            this.btnExposureDown.Size = new System.Drawing.Size(31, 31);
            this.btnExposureDown.SubTag = null;
            this.btnExposureDown.TabIndex = 141;
            this.btnExposureDown.TabStop = false;
            this.btnExposureDown.Text = "◀";
            this.btnExposureDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnExposureDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // btnGainDown
            // 
            this.btnGainDown.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            this.btnGainDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGainDown.BackgroundImage")));
            this.btnGainDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGainDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGainDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnGainDown.ForeColor = System.Drawing.Color.White;
            this.btnGainDown.Location = new System.Drawing.Point(100, 81);
            this.btnGainDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGainDown.Name = "btnGainDown";
            this.btnGainDown.Size = new System.Drawing.Size(31, 31);
            this.btnGainDown.SubTag = null;
            this.btnGainDown.TabIndex = 142;
            this.btnGainDown.TabStop = false;
            this.btnGainDown.Text = "◀";
            this.btnGainDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnGainDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // btnDPhaseUp
            // 
            this.btnDPhaseUp.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
        }
    }
}

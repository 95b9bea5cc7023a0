/*
 * Shows a plate map where the user reviews and clears stored focus values for each well. Load
 * clones either the owner's option points or its default points, chosen by m_bCheck, into
 * m_StagePoint, so clicks, Select All and Clear work on copies; PlateViewDraw repaints after each
 * change. Clear sets the selected copies' focus values to -1 and flags them bContain, and OK
 * writes that reset into the owner's matching points, so Cancel discards everything. The owner
 * must be a FormMain, and m_bCheck must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using STATLibrary;

using System.Xml.Serialization;

namespace JuLIStage
{
    public partial class FormFocusInfo : Form
    {
        #region "Field"
        private Global.DELEGATE m_Delegate;
        public PREVIEWVESSELINFO m_PreviewDishInfo;
        /// <summary>
        /// Matches the designer size of picPlate; both the vessel layout and the background image
        /// are computed for this size.
        /// </summary>
        Size m_PreviewPlateSize = new Size(906, 582);
        Size m_PreviewWellSize = new Size(168, 168);
        /// <summary>
        /// Working copies of the owner's points; bSelected marks wells picked in this dialog and
        /// bContain marks points whose focus was cleared here.
        /// </summary>
        public List<PLATEPOINT> m_StagePoint;
        /// <summary>
        /// When true, selects m_PlateOptionPoint instead of m_PlateDefaultPoint, outlines each well
        /// red or green, and makes OK turn on channel 0 saving.
        /// </summary>
        public bool m_bCheck;

        #endregion

        #region "Constructor"
        /// <summary>
        /// The owner is cast to FormMain throughout, so any other owner type throws
        /// InvalidCastException.
        /// </summary>
        public FormFocusInfo(Form owner, Global.DELEGATE _delegate)
        {
            InitializeComponent();
            ClassFunctions.ChangeButtonStyle(this);
            this.Owner = owner;
            this.m_Delegate = _delegate;

            int PlateViewWidth = 1190; int PlateViewHeight = 952;

            m_PreviewDishInfo = new PREVIEWVESSELINFO(((FormMain)this.Owner).m_PlateInfo[0], ((FormMain)this.Owner).m_StageInitPoint, CAMERA.CameraResolution, new System.Drawing.Size(PlateViewWidth, PlateViewHeight), m_PreviewWellSize, m_PreviewPlateSize, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType);

            m_PreviewDishInfo.m_VesselInfo.PointIndex = 1;
            m_PreviewDishInfo.m_FullViewVesselInfo.PointIndex = 1;

            // Recomputes the vessel layout for the picture box size and the preview well size with
            // zero offsets; PlateViewDraw and the click hit test both read this layout.
            m_PreviewDishInfo.m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(((FormMain)this.Owner).m_PlateInfo[0], ((FormMain)this.Owner).m_StageInitPoint, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);
            // Drawn once as the background; PlateViewDraw clears its own bitmap to transparent, so
            // this background can show through beneath it.
            picPlate.BackgroundImage = (Image)ClassFunctions.DrawPlateBackgroundImage(m_PreviewDishInfo.m_VesselInfo, m_PreviewPlateSize);

            
            

            // Load reads this flag, so any other value must be set after construction and before
            // the form loads.
            this.m_bCheck = false;

            ApplyLanguagePack();
        }
        #region "ApplyLanguagePack"
        private void ApplyLanguagePack()
        {
            btnSelectAll.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITION_ALLSELECT);
            btnOK.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OK);
            btnCancel.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CANCEL);
            btnClear.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
        }
        #endregion
        #endregion

        #region "Load"

        private void FormFocusInfo_Load(object sender, EventArgs e)
        {

            if (m_bCheck == true)
            {
                // Each point is cloned so that edits stay local until OK copies the resets back.
                m_StagePoint = ((FormMain)this.Owner).m_PlateOptionPoint.Select<PLATEPOINT, PLATEPOINT>(i => i.Clone() as PLATEPOINT).ToList();
            }
            else
            {
                m_StagePoint = ((FormMain)this.Owner).m_PlateDefaultPoint.Select<PLATEPOINT, PLATEPOINT>(i => i.Clone() as PLATEPOINT).ToList();
            }
            // Starting with nothing selected or cleared means OK only applies resets made in this
            // session.
            foreach (PLATEPOINT point in m_StagePoint)
            {
                point.bContain = false;
                point.bSelected = false;
            }
            this.PlateViewDraw(m_PreviewDishInfo.m_VesselInfo, m_StagePoint);




        }

        private void PlateViewDraw(VESSELINFO vesselinfo, List<PLATEPOINT> StagePoint)
        {
            // Well numbers already drawn; when several points share a well with different
            // MoveIndex values, only the first one decides its fill, quadrants and outline.
            List<int> wellindex = new List<int>();
            // A fresh bitmap the size of picPlate is drawn on each call and then handed to
            // ChangePictureBoxImage.
            Bitmap bitmap = new Bitmap(picPlate.Width, picPlate.Height);
            using (SolidBrush brushGreen1 = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN2))
            using (SolidBrush brushGreen2 = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN3))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);

                foreach (PLATEPOINT point in StagePoint)
                {
                    if (!wellindex.Contains(point.WellIndex))
                    {
                        wellindex.Add(point.WellIndex);

                        // Fills the well in the darker green, placing it by point.Row horizontally
                        // and point.Column vertically.
                        ClassFunctions.PlateFillDrawByVessel(g, vesselinfo, brushGreen2, new RectangleF(
                            vesselinfo.DrawPlateArea.X + (float)(vesselinfo.DrawHorizonDistance * point.Row),
                            vesselinfo.DrawPlateArea.Y + (float)(vesselinfo.DrawVerticalDistance * point.Column),
                           (float)(vesselinfo.DrawPlateRadiusX * 2), (float)(vesselinfo.DrawPlateRadiusY * 2)));


                        // Channels 0 to 3 are painted white, green, red and blue. Channel 0 reads
                        // point.Z and the others read m_ChannelFocus[c], and a quadrant appears
                        // only when that value is above 0.
                        for (int c = 0; c < 4; c++)
                        {
                            SolidBrush chkBrush = null;
                            if (c == 0)
                            {
                                chkBrush = new SolidBrush(Color.FromArgb(255, 255,255, 255));
                            }
                            else if (c == 1)
                            {
                                chkBrush = new SolidBrush(Color.FromArgb(255, 0, 255, 0));
                            }
                            else if (c == 2)
                            {
                                chkBrush = new SolidBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else if(c==3)
                            {
                                chkBrush = new SolidBrush(Color.FromArgb(255, 0, 0, 255));
                            }


                            // WellIndex is 1-based and row-major; with nX 12, well 14 gives index
                            // 13, which is column 1, row 1.
                            int wellindexIn = (point.WellIndex - 1);
                            int XIndex = wellindexIn % vesselinfo.nX;
                            int YIndex = wellindexIn / vesselinfo.nX;
                            // Adding 0.5 before the int cast rounds the non-negative coordinates
                            // to the nearest pixel.
                            Rectangle wellRect = new Rectangle((int)(vesselinfo.DrawPlateArea.X + (vesselinfo.DrawHorizonDistance * XIndex) + 0.5), (int)(vesselinfo.DrawPlateArea.Y + (vesselinfo.DrawVerticalDistance * YIndex) + 0.5),
                                (int)(vesselinfo.DrawPlateRadiusX * 2 + 0.5), (int)(vesselinfo.DrawPlateRadiusY * 2 + 0.5));
                            // Round wells get quarter pie sectors. Angles run clockwise from the
                            // positive x axis, so channel 0 fills top-left, 1 top-right, 2
                            // bottom-right and 3 bottom-left.
                            if (vesselinfo.VesselType == Global.VESSELTYPE.WELL6 || vesselinfo.VesselType == Global.VESSELTYPE.WELL12 || vesselinfo.VesselType == Global.VESSELTYPE.WELL24 || vesselinfo.VesselType == Global.VESSELTYPE.WELL8 || vesselinfo.VesselType == Global.VESSELTYPE.WELL48 || vesselinfo.VesselType == Global.VESSELTYPE.WELL96 || vesselinfo.VesselType == Global.VESSELTYPE.WELL96WH)
                            {
                                // -1 marks that there is no sector to draw.
                                float fSangleAngle = -1;
                                float fSweepAngle = -1;
                                if (c == 0 && point.Z > 0)
                                {
                                    fSangleAngle = 180;
                                    fSweepAngle = 90;


                                }
                                else if (c != 0 && point.m_ChannelFocus[c] > 0)
                                {
                                    if (c == 1)
                                    {
                                        fSangleAngle = 270;
                                        fSweepAngle = 90;
                                    }
                                    else if (c == 2)
                                    {
                                        fSangleAngle = 0;
                                        fSweepAngle = 90;
                                    }
                                    else if (c == 3)
                                    {
                                        fSangleAngle = 90;
                                        fSweepAngle = 90;
                                    }

                                }
                                if (fSangleAngle != -1 && fSweepAngle != -1)
                                {
                                    g.FillPie(chkBrush, wellRect, fSangleAngle, fSweepAngle);
                                }


                            }
                            else
                            {
                                // Other vessels get quarter rectangles: channel 0 top-left, 1
                                // top-right, 2 bottom-left and 3 bottom-right. Rectangle.Empty
                                // means there is nothing to fill.
                                Rectangle newWellRect = Rectangle.Empty;
                                if (c == 0 && point.Z > 0)
                                {
                                    newWellRect = new Rectangle(wellRect.X, wellRect.Y, wellRect.Width / 2, wellRect.Height / 2);
                                }
                                else if (c != 0 && point.m_ChannelFocus[c] > 0)
                                {
                                    if (c == 1)
                                    {
                                        newWellRect = new Rectangle(wellRect.X + (wellRect.Width / 2), wellRect.Y, wellRect.Width / 2, wellRect.Height / 2);
                                    }
                                    else if (c == 2)
                                    {
                                        newWellRect = new Rectangle(wellRect.X , wellRect.Y+ (wellRect.Height / 2), wellRect.Width / 2, wellRect.Height / 2);
                                    }
                                    else if (c == 3)
                                    {
                                        newWellRect = new Rectangle(wellRect.X + (wellRect.Width / 2), wellRect.Y+ (wellRect.Height / 2), wellRect.Width / 2, wellRect.Height / 2);
                                    }
                                }
                                if (newWellRect != Rectangle.Empty)
                                {
                                    g.FillRectangle(chkBrush, newWellRect);
                                }
                            }
                            // Each channel's brush is created on its own pass and disposed here.
                            chkBrush.Dispose();
                            chkBrush = null;


                        }


                        // In check mode a well turns red if any channel flagged in the owner's
                        // m_bChannelSave has a focus value below 0, and green otherwise; a value
                        // of exactly 0 is neither drawn nor flagged.
                        if (m_bCheck == true)
                        {
                            if (point.bSelected)
                            {

                                // Selected wells are filled again in the lighter green, drawn
                                // after the channel quadrants so it lies over them.
                                ClassFunctions.PlateFillDrawByVessel(g, vesselinfo, brushGreen1, new RectangleF(
                                vesselinfo.DrawPlateArea.X + (float)(vesselinfo.DrawHorizonDistance * point.Row),
                                vesselinfo.DrawPlateArea.Y + (float)(vesselinfo.DrawVerticalDistance * point.Column),
                               (float)(vesselinfo.DrawPlateRadiusX * 2), (float)(vesselinfo.DrawPlateRadiusY * 2)));
                            }
                            bool bContainErr = false;
                            for (int c = 0; c < 4; c++)
                            {

                                if (((FormMain)this.Owner).m_TimelapseInfo.m_bChannelSave[c])
                                {
                                    if (c == 0 && point.Z < 0)
                                    {
                                        bContainErr = true;
                                    }
                                    else if (c != 0 && point.m_ChannelFocus[c] < 0)
                                    {
                                        bContainErr = true;
                                    }
                                }
                            }
                            using (Pen penRed = new Pen(bContainErr == true ? (Brush)new SolidBrush(Color.FromArgb(255,255, 0,0)) : (Brush)new SolidBrush(Color.FromArgb(255,0,255,0)) , 2.5f))
                            {
                                ClassFunctions.PlateDrawByVessel(g, vesselinfo, penRed, new Rectangle((int)(vesselinfo.DrawPlateArea.X + vesselinfo.DrawHorizonDistance * point.Row), (int)(vesselinfo.DrawPlateArea.Y + vesselinfo.DrawVerticalDistance * point.Column),
                                    (int)(vesselinfo.DrawPlateRadiusX * 2), (int)(vesselinfo.DrawPlateRadiusY * 2)));

                            }
                        }
                        else
                        {
                            if (point.bSelected)
                            {
                                ClassFunctions.PlateFillDrawByVessel(g, vesselinfo, brushGreen1, new RectangleF(
                                vesselinfo.DrawPlateArea.X + (float)(vesselinfo.DrawHorizonDistance * point.Row),
                                vesselinfo.DrawPlateArea.Y + (float)(vesselinfo.DrawVerticalDistance * point.Column),
                               (float)(vesselinfo.DrawPlateRadiusX * 2), (float)(vesselinfo.DrawPlateRadiusY * 2)));
                            }
                        }
                    }
                }
                // Drawn after the wells so it lies over their fills.
                ClassFunctions.PlateAreaDraw(vesselinfo, g);
            }
            ClassFunctions.ChangePictureBoxImage(picPlate, bitmap, this, false);
        }
        #endregion



        private void btnOK_MouseUp(object sender, MouseEventArgs e)
        {
            // In check mode, confirming always turns on saving for channel 0 in the owner's
            // time-lapse settings.
            if (m_bCheck)
            {
                ((FormMain)this.Owner).m_TimelapseInfo.m_bChannelSave[0] = true;
            }
            // SetPoint is the owner's live list, not a copy, so the resets below change the
            // owner's data directly.
            List<PLATEPOINT> SetPoint = null;
            if (m_bCheck)
            {
                SetPoint = ((FormMain)this.Owner).m_PlateOptionPoint;

            }
            else
            {
                SetPoint = ((FormMain)this.Owner).m_PlateDefaultPoint;
            }
            // Only resets made by Clear carry over; selection changes are discarded. Each cleared
            // copy is matched to the owner's points by both WellIndex and MoveIndex, and each
            // match gets Z and all four channel values set to -1.
            foreach (PLATEPOINT point in m_StagePoint)
            {
                if (point.bContain)
                {
                    foreach (PLATEPOINT plateinit in SetPoint)
                    {
                        if (point.WellIndex == plateinit.WellIndex && point.MoveIndex == plateinit.MoveIndex)
                        {
                            plateinit.Z = -1;
                            for (int c = 0; c < 4; c++)
                            {
                                plateinit.m_ChannelFocus[c] = -1;
                            }
                        }
                    }
                }
            }
            this.Close();
        }

        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            // Closing without writing back leaves the owner's lists untouched, since only copies
            // were edited.
            this.Close();
        }

        private void btnClear_MouseUp(object sender, MouseEventArgs e)
        {
            // Nothing changes unless the confirmation dialog returns OK.
            if (m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_DELETEFOCUSVALUE), false, true, true) == DialogResult.OK)
            {
                foreach (PLATEPOINT point in m_StagePoint)
                {
                    // Cleared points are deselected and flagged bContain so that OK copies the
                    // reset to the owner; the redraw then shows no quadrants for them.
                    if (point.bSelected)
                    {
                        point.Z = -1;
                        for (int c = 0; c < 4; c++)
                        {
                            point.m_ChannelFocus[c] = -1;
                        }
                        point.bSelected = false;
                        point.bContain = true;
                    }
                }
                PlateViewDraw(m_PreviewDishInfo.m_VesselInfo, m_StagePoint);
            }
        }

        private void btnSelectAll_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (PLATEPOINT point in m_StagePoint)
            {
                // Points with an empty WellString are skipped. Holding only Shift deselects
                // instead, while Shift with another modifier still selects, because ModifierKeys
                // must equal Keys.Shift exactly.
                if (point.WellString != "")
                {
                    point.bSelected = ModifierKeys == Keys.Shift ? false : true;
                }
            }
            PlateViewDraw(m_PreviewDishInfo.m_VesselInfo, m_StagePoint);
        }

        private void picPlate_MouseUp(object sender, MouseEventArgs e)
        {
            // Converts the click to a 1-based column by dividing its offset from the plate area by
            // the well pitch. With area X 10 and pitch 70, a click at X 155 gives 145 / 70 = 2.07,
            // truncated to 2, so column 3.
            int nXPoint = (int)((e.Location.X - m_PreviewDishInfo.m_VesselInfo.DrawPlateArea.X) / (m_PreviewDishInfo.m_VesselInfo.DrawHorizonDistance)) + 1;

            int nYPoint = (int)((e.Location.Y - m_PreviewDishInfo.m_VesselInfo.DrawPlateArea.Y) / (m_PreviewDishInfo.m_VesselInfo.DrawVerticalDistance)) + 1;

            // Row-major well number; row 2 and column 3 on a 12-column plate give (2 - 1) * 12 + 3
            // = 15.
            int nMWell = (((nYPoint - 1) * m_PreviewDishInfo.m_VesselInfo.nX) + nXPoint);


            // Every point in the clicked well toggles, so a well with several positions flips all
            // of them; a well number that no point has changes nothing.
            foreach (PLATEPOINT point in m_StagePoint)
            {
                if (point.WellIndex == nMWell)
                {
                    point.bSelected = !point.bSelected;
                }
            }
            PlateViewDraw(m_PreviewDishInfo.m_VesselInfo, m_StagePoint);
        }
    }
}

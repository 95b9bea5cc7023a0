/*
 * Handles mouse input on the data view's plate, well and dish pictures, and loads a project when a
 * folder row is chosen. On the well picture, a press followed by motion pans the image inside its
 * panel. A press without motion maps the click from picture pixels to stage coordinates and
 * selects the nearest saved position, or opens a menu when several positions qualify. The plate
 * and dish handlers turn the cursor into a grid column and row to name or select a well. Folder
 * selection fills m_ProjecteInfo, m_VesselInfo and m_PointInfo, which every handler reads.
 * m_bPicWellDown and m_bPicWellMove are set in MouseDown, read in MouseMove and cleared in
 * MouseUp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static STATLibrary.Activation.ClassActivation;

namespace JuLIStage
{
    public partial class FormData : Form
    {
        /// <summary>
        /// Searches m_PointInfo, within platepoint's well only, for the nearest point whose view
        /// rectangle (ViewResolution in size, centred on that point) contains platepoint, and
        /// returns null if none qualifies. Distances are compared as squares, so the start value
        /// RadiusX² admits only points closer than RadiusX. Example: with RadiusX 1000 the limit is
        /// 1,000,000; a point offset by (300, 400) scores 90,000 + 160,000 = 250,000 and is still
        /// checked against its rectangle.
        /// </summary>
        private PLATEPOINT CheckOverlapOptionPoint(PLATEPOINT platepoint, bool bShowMeaasge)
        {
            PLATEPOINT result;
            // Kept squared to match the squared distances below, so no square root is needed.
            double nearestDistance = Math.Pow((double)this.m_VesselInfo.RadiusX, 2.0);
            PLATEPOINT overlapPoint = null;
            using (List<PLATEPOINT>.Enumerator enumerator = this.m_PointInfo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PLATEPOINT current = enumerator.Current;
                    if (current.WellIndex == platepoint.WellIndex)
                    {
                        double distance = Math.Pow((double)(current.X - platepoint.X), 2.0) + Math.Pow((double)(current.Y - platepoint.Y), 2.0);
                        if (nearestDistance > distance)
                        {
                            // Y is taken as an absolute value both for the rectangle's top edge
                            // and for the tested point, so the containment test always runs with
                            // positive Y.
                            RectangleF rec = new RectangleF((float)(current.X - (this.m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / 2f)), (float)(Math.Abs(current.Y) - (this.m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height / 2f)), (float)this.m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width, (float)this.m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height);
                            if (rec.Contains(new Point(platepoint.X, Math.Abs(platepoint.Y))))
                            {
                                overlapPoint = current;
                                // The limit is lowered only for points whose field actually covers
                                // platepoint, so a nearer point that does not cover it cannot hide
                                // a farther one that does.
                                nearestDistance = distance;
                            }
                        }
                    }
                }
            }
            result = overlapPoint;
            return result;
        }
        
        /// <summary>
        /// Works in one of two modes. While the button is held it drags picWell inside panWell.
        /// Otherwise it converts the cursor to stage coordinates and shows a tooltip listing the
        /// saved positions that the owner form reports for that spot.
        /// </summary>
        private void picWell_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_bPicWellDown)
            {
                this.m_bPicWellMove = true;
                this.m_NewPicWellDown = e.Location;
                // e.Location is relative to picWell, which moves with the drag, so subtracting it
                // from the press point keeps the grabbed pixel under the cursor. Example: pressed
                // at (100, 50) and now at (80, 50), the picture moves 20 pixels left.
                var point = new Point(this.picWell.Location.X - (this.m_OldPicWellDown.X - this.m_NewPicWellDown.X), this.picWell.Location.Y - (this.m_OldPicWellDown.Y - this.m_NewPicWellDown.Y));
                // The first two checks stop the picture's left and top edges from moving inside
                // the panel. The last two stop its right and bottom edges from doing so. If the
                // picture is smaller than the panel, the later check wins and pins the far edge to
                // the panel.
                if (point.X > 0)
                {
                    point.X = 0;
                }
                if (point.Y > 0)
                {
                    point.Y = 0;
                }
                if ((this.picWell.Size.Width + point.X) < this.panWell.Size.Width)
                {
                    point.X = this.panWell.Size.Width - this.picWell.Size.Width;
                }
                if ((this.picWell.Size.Height + point.Y) < this.panWell.Size.Height)
                {
                    point.Y = this.panWell.Size.Height - this.picWell.Size.Height;
                }
                this.picWell.Location = point;
            }
            else if (this.m_ProjecteInfo != null)
            {
                // Cursor position relative to the drawn well area, in picture pixels.
                PointF wellPos = new PointF(((float)e.Location.X) - this.m_VesselInfo.DrawWellArea.X, ((float)e.Location.Y) - this.m_VesselInfo.DrawWellArea.Y);
                // Well indexes are 1-based and row-major with nX wells per row. Example: nX 12 and
                // index 14 give row (13 / 12) = 1 and column 14 − 12 − 1 = 1.
                int selectWellIndex = ClassFunctions.GetSelectedWellIndex(this.m_VesselInfo, this.m_PointInfo);
                int column = selectWellIndex - (((selectWellIndex - 1) / this.m_VesselInfo.nX) * this.m_VesselInfo.nX) - 1;
                int row = (selectWellIndex - 1) / this.m_VesselInfo.nX;
                float offsetX = (float)(this.m_VesselInfo.DistanceX * column);
                float offsetY = (float)(this.m_VesselInfo.DistanceY * row);
                // These dish and slide types are drawn with a gap that well numbering skips, so
                // the gap is added back: 8 columns for DISH35 beyond column 8, 4 columns for
                // DISH60 beyond column 12, and 4 rows for GLASS and CCHIP beyond row 7. These are
                // the same shifts picDish_MouseUp subtracts when it turns a drawn cell into an
                // index.
                if (this.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
                {
                    if (column > 8)
                    {
                        offsetX += (float)(this.m_VesselInfo.DistanceX * 8);
                    }
                }
                else if (this.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
                {
                    if (column > 12)
                    {
                        offsetX += (float)(this.m_VesselInfo.DistanceX * 4);
                    }
                }
                else if ((this.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS) || (this.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP))
                {
                    if (row > 7)
                    {
                        offsetY += (float)(this.m_VesselInfo.DistanceY * 4);
                    }
                }
                // Stage X = LoadPoint.X + (UpRadiusX − RadiusX) + (pixel − DrawWellHorizonSpace) /
                // DrawWellHorizonScale + well offset, with the offset truncated to int. Example:
                // LoadPoint.X 1000, equal radii, pixel 60, space 10, scale 0.5 and offset 0 give
                // 1100. Y follows the same rule with the vertical fields.
                double x = (this.m_VesselInfo.LoadPoint.X + (this.m_VesselInfo.UpRadiusX - this.m_VesselInfo.RadiusX)) + ((wellPos.X - this.m_VesselInfo.DrawWellHorizonSpace) / this.m_VesselInfo.DrawWellHorizonScale) + ((int)offsetX);
                double y = ((this.m_VesselInfo.LoadPoint.Y + (this.m_VesselInfo.UpRadiusY - this.m_VesselInfo.RadiusY)) + ((wellPos.Y - this.m_VesselInfo.DrawWellVerticalSpace) / this.m_VesselInfo.DrawWellVerticalScale)) + ((int)offsetY);
                // The cursor is wrapped as a point tagged with m_nSelectWellIndex so it can be
                // passed to the owner's CheckContainOptionPoint together with the stored points.
                PLATEPOINT cursorPoint = new PLATEPOINT((int)x, (int)y, 0, 0, this.m_VesselInfo, -1, null);
                cursorPoint.WellIndex = this.m_nSelectWellIndex;
                List<PLATEPOINT> containPoints = ((FormMain)base.Owner).CheckContainOptionPoint(this.m_ProjecteInfo.m_MagnificationInfo, this.m_PointInfo, cursorPoint, false, null);
                if (containPoints.Count > 0)
                {
                    // One line per returned point, with MoveIndex padded to five digits. Example:
                    // MoveIndex 7 gives "Position 00007".
                    string text = null;
                    foreach (PLATEPOINT containPoint in containPoints)
                    {
                        if (text != null)
                        {
                            text = text + Environment.NewLine;
                        }
                        text = text + "Position " + containPoint.MoveIndex.ToString("00000");
                    }
                    if (text != null)
                    {
                        // The tip sits 15 pixels right of and 15 pixels above the cursor.
                        Point tipLocation = new Point(e.X + 15, e.Y - 15);
                        // Show is called again only when the tooltip is inactive, its text
                        // differs, or the tip position changed. A duration of int.MaxValue
                        // milliseconds keeps the tip up until it is cleared.
                        if (!this.toolTip.Active || (text != this.toolTip.GetToolTip(this.picWell)) || !tipLocation.Equals(this.m_toolTipPlateInfoPoint))
                        {
                            this.m_toolTipPlateInfoPoint = tipLocation;
                            this.toolTip.Show(text, this.picWell, this.m_toolTipPlateInfoPoint, 0x7fffffff);
                        }
                    }
                }
                else if (this.toolTip.Active)
                {
                    // Setting a null tip text removes the tooltip once the cursor is over no
                    // position.
                    this.toolTip.SetToolTip(this.picWell, null);
                }
            }
        }

        /// <summary>
        /// Hides any position tooltip left over from MouseMove when the cursor leaves the well
        /// picture.
        /// </summary>
        private void picWell_MouseLeave(object sender, EventArgs e)
        {
            if (this.toolTip.Active)
            {
                this.toolTip.SetToolTip(this.picWell, null);
            }
        }

        /// <summary>
        /// Stores the press point as the drag origin and arms dragging. The move flag starts false,
        /// so a press and release with no motion counts as a click in MouseUp.
        /// </summary>
        private void picWell_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_OldPicWellDown = e.Location;
            this.m_NewPicWellDown = e.Location;
            this.m_bPicWellDown = true;
            this.m_bPicWellMove = false;
        }

        /// <summary>
        /// Ends a drag without touching the selection if motion occurred. Otherwise it treats the
        /// release as a click: it maps the point to stage coordinates the same way MouseMove does,
        /// finds the nearest stored position in the selected well, and then selects it, or lists
        /// candidates in a context menu when the owner reports more than one.
        /// </summary>
        private void picWell_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_bPicWellMove)
            {
                this.m_bPicWellDown = false;
                this.m_bPicWellMove = false;
            }
            else
            {
                this.m_bPicWellDown = false;
                this.m_bPicWellMove = false;
                this.btnStop_MouseUp(null, null);
                if ((this.m_PointInfo != null) && ((this.m_VesselInfo != null) && (this.m_ProjecteInfo != null)))
                {
                    int selectWellIndex = ClassFunctions.GetSelectedWellIndex(this.m_VesselInfo, this.m_PointInfo);
                    Point location = e.Location;
                    // Remembered so the previous selection flag can be restored if the click
                    // leaves nothing selected.
                    int prevPointIndex = this.GetSelectWellPointIndex();
                    int nearestMoveIndex = -1;
                    // Unlike CheckOverlapOptionPoint, the distance here is a true Euclidean one
                    // (square root below), so the limit is twice RadiusX, not squared.
                    double nearestDistance = this.m_VesselInfo.RadiusX * 2;
                    PointF wellPos = new PointF(((float)e.Location.X) - this.m_VesselInfo.DrawWellArea.X, ((float)e.Location.Y) - this.m_VesselInfo.DrawWellArea.Y);
                    int column = selectWellIndex - (((selectWellIndex - 1) / this.m_VesselInfo.nX) * this.m_VesselInfo.nX) - 1;
                    int row = (selectWellIndex - 1) / this.m_VesselInfo.nX;
                    float offsetX = (float)(this.m_VesselInfo.DistanceX * column);
                    float offsetY = (float)(this.m_VesselInfo.DistanceY * row);
                    if (this.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
                    {
                        if (column > 8)
                        {
                            offsetX += (float)(this.m_VesselInfo.DistanceX * 8);
                        }
                    }
                    else if (this.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
                    {
                        if (column > 12)
                        {
                            offsetX += (float)(this.m_VesselInfo.DistanceX * 4);
                        }
                    }
                    else if ((this.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS) || (this.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP))
                    {
                        if (row > 7)
                        {
                            offsetY += (float)(this.m_VesselInfo.DistanceY * 4);
                        }
                    }
                    location = this.m_VesselInfo.LoadPoint;
                    double plateX = (location.X + (this.m_VesselInfo.UpRadiusX - this.m_VesselInfo.RadiusX)) + ((wellPos.X - this.m_VesselInfo.DrawWellHorizonSpace) / this.m_VesselInfo.DrawWellHorizonScale) + ((int)offsetX);
                    location = this.m_VesselInfo.LoadPoint;
                    double plateY = ((location.Y + (this.m_VesselInfo.UpRadiusY - this.m_VesselInfo.RadiusY)) + ((wellPos.Y - this.m_VesselInfo.DrawWellVerticalSpace) / this.m_VesselInfo.DrawWellVerticalScale)) + ((int)offsetY);
                    // Stays null, and nearestMoveIndex stays −1, when no point of the well is
                    // within the limit.
                    PLATEPOINT nearestPoint = null;
                    using (List<PLATEPOINT>.Enumerator enumerator = this.m_PointInfo.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            PLATEPOINT current = enumerator.Current;
                            if (current.WellIndex == selectWellIndex)
                            {
                                double distance = Math.Pow(Math.Pow(Math.Abs((double)(current.X - plateX)), 2.0) + Math.Pow(Math.Abs((double)(current.Y - plateY)), 2.0), 0.5);
                                if (nearestDistance > distance)
                                {
                                    nearestMoveIndex = current.MoveIndex;
                                    nearestDistance = distance;
                                    nearestPoint = current;
                                }
                            }
                        }
                    }
                    // The count of this list picks the branch. More than one entry opens a menu,
                    // exactly one selects nearestMoveIndex, and zero does nothing.
                    List<PLATEPOINT> containPoints = ((FormMain)base.Owner).CheckContainOptionPoint(this.m_ProjecteInfo.m_MagnificationInfo, this.m_PointInfo, nearestPoint, false, null);
                    if (containPoints.Count > 0)
                    {
                        if (containPoints.Count > 1)
                        {
                            if (this.toolTip.Active)
                            {
                                this.toolTip.SetToolTip(this.picWell, null);
                            }
                            // The menu is rebuilt on each click. Each item's Tag holds its
                            // PLATEPOINT so that ContextMove can identify the choice.
                            this.contextMenuStrip1.Items.Clear();
                            foreach (PLATEPOINT containPoint in containPoints)
                            {
                                ToolStripMenuItem item = new ToolStripMenuItem();
                                item.Text = "Position " + containPoint.MoveIndex.ToString("00000");
                                item.Tag = containPoint;
                                item.Click += new EventHandler(this.ContextMove);
                                this.contextMenuStrip1.Items.Add(item);
                            }
                            Point menuLocation = new Point(e.X, e.Y);
                            this.contextMenuStrip1.Show(this.picWell, menuLocation);
                        }
                        else
                        {
                            foreach (PLATEPOINT point in this.m_PointInfo)
                            {
                                // Every flag is rewritten, so afterwards only points with the
                                // nearest MoveIndex in the selected well are selected.
                                point.bSelected = (nearestMoveIndex == point.MoveIndex) && (point.WellIndex == selectWellIndex);
                            }
                            // The selection and preview are updated only when something was
                            // selected before the click. If the new selection is empty, the
                            // earlier point's flag is set back, after checking that its index is
                            // still within the list.
                            if (prevPointIndex != -1)
                            {
                                if (this.GetSelectWellPointIndex() == -1)
                                {
                                    if (this.m_PointInfo.Count > prevPointIndex)
                                    {
                                        this.m_PointInfo[prevPointIndex].bSelected = true;
                                    }
                                }
                                else
                                {
                                    this.WellViewDraw(this.m_VesselInfo, this.m_PointInfo, false, false);
                                }
                                // m_nSelectPointIndex is set to nearestMoveIndex whichever branch
                                // ran above.
                                this.m_nSelectPointIndex = nearestMoveIndex;
                                // Z-stack images and the preview are reloaded only in image and
                                // graph views. Graph view also clears m_bAllImageLoad first.
                                if ((this.m_ViewMode == VIEWMODE.IMAGE) || (this.m_ViewMode == VIEWMODE.GRAPH))
                                {
                                    if(this.m_ViewMode == VIEWMODE.GRAPH)
                                    {
                                        this.m_bAllImageLoad = false;
                                    }
                                    this.ZStackImageLoadThread(true);
                                    this.PreviewByMode(false, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when one of the menu entries built in picWell_MouseUp is clicked. It selects
        /// exactly the point whose MoveIndex and WellIndex match the item's Tag, then redraws the
        /// well view, reloads z-stack images and refreshes the preview as a direct click does. The
        /// z-stack reload here runs in every view mode, and the preview is called with true as its
        /// second argument.
        /// </summary>
        private void ContextMove(object sender, EventArgs e)
        {
            PLATEPOINT tag = (PLATEPOINT)((ToolStripMenuItem)sender).Tag;
            foreach (PLATEPOINT point in this.m_PointInfo)
            {
                point.bSelected = (tag.MoveIndex == point.MoveIndex) && (point.WellIndex == tag.WellIndex);
            }
            // Nothing further happens when no point ended up selected.
            int selectWellPointIndex = this.GetSelectWellPointIndex();
            if (selectWellPointIndex != -1)
            {
                if (this.GetSelectWellPointIndex() == -1)
                {
                    if (this.m_PointInfo.Count > selectWellPointIndex)
                    {
                        this.m_PointInfo[selectWellPointIndex].bSelected = true;
                    }
                }
                else
                {
                    this.WellViewDraw(this.m_VesselInfo, this.m_PointInfo, false, false);
                }
                this.m_nSelectPointIndex = tag.MoveIndex;
                this.ZStackImageLoadThread(true);
                if ((this.m_ViewMode == VIEWMODE.IMAGE) || (this.m_ViewMode == VIEWMODE.GRAPH))
                {
                    if (this.m_ViewMode == VIEWMODE.GRAPH)
                    {
                        this.m_bAllImageLoad = false;
                    }
                    this.PreviewByMode(false, true);
                }
            }
        }

        /// <summary>
        /// Clears the well-name tooltip when the cursor leaves the plate picture.
        /// </summary>
        private void picPlate_MouseLeave(object sender, EventArgs e)
        {
            if (this.toolTip.Active)
            {
                this.toolTip.SetToolTip(this.picPlate, null);
            }
        }

        /// <summary>
        /// Turns the cursor into a grid cell by dividing its offset from DrawPlateArea by the drawn
        /// pitch, then names the well with a row letter and a two-digit column. Example: row 2 and
        /// column 4 give 'A' + 2 = 'C' and "05", so the name is "C05".
        /// </summary>
        private void picPlate_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_ProjecteInfo != null)
            {
                int column = (int)((e.Location.X - this.m_VesselInfo.DrawPlateArea.X) / ((double)this.m_VesselInfo.DrawHorizonDistance));
                int row = (int)((e.Location.Y - this.m_VesselInfo.DrawPlateArea.Y) / ((double)this.m_VesselInfo.DrawVerticalDistance));
                string wellName = "" + ((char)(0x41 + row)) + (column + 1).ToString("00");
                // For DISH60, drawn columns 14 to 16 are a gap with no tooltip, and later columns
                // shift back by 4. Example: column 17, row 0 gives "A14".
                if (this.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
                {
                    if ((column > 13) && (column < 0x11))
                    {
                        this.toolTip.SetToolTip(this.picPlate, null);
                        return;
                    }
                    if (column > 0x10)
                    {
                        wellName = "" + ((char)(0x41 + row)) + (((column - 4) + 1).ToString("00"));
                    }
                }
                else if (this.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
                {
                    // For DISH35, columns 9 to 16 are a gap, and later columns shift back by 8.
                    // Example: column 17, row 0 gives "A10".
                    if ((column > 8) && (column < 0x11))
                    {
                        this.toolTip.SetToolTip(this.picPlate, null);
                        return;
                    }
                    if (column > 8)
                    {
                        wellName = "" + ((char)(0x41 + row)) + (((column - 8) + 1).ToString("00"));
                    }
                }
                else if ((this.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS) || (this.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP))
                {
                    // For GLASS and CCHIP, rows 8 to 10 are a gap, and later rows shift back by 4
                    // letters. Example: row 11 becomes letter 'H'.
                    if ((row > 7) && (row < 11))
                    {
                        this.toolTip.SetToolTip(this.picPlate, null);
                        return;
                    }
                    if (row > 10)
                    {
                        wellName = "" + ((char)(0x41 + (row - 4))) + ((column + 1).ToString("00"));
                    }
                }
                Point tipLocation = new Point(e.X + 15, e.Y - 15);
                // The area check is needed because the int cast truncates toward zero. A cursor
                // just left of or above the area divides to a small negative value that becomes 0,
                // and without this check it would be named like the first well.
                if (this.m_VesselInfo.DrawPlateArea.Contains(e.Location))
                {
                    if (!this.toolTip.Active || (wellName != this.toolTip.GetToolTip(this.picPlate)) || !tipLocation.Equals(this.m_toolTipPlateInfoPoint))
                    {
                        this.m_toolTipPlateInfoPoint = tipLocation;
                        this.toolTip.Show(wellName, this.picPlate, this.m_toolTipPlateInfoPoint, 0x7fffffff);
                    }
                }
                else if (this.toolTip.Active)
                {
                    this.toolTip.SetToolTip(this.picPlate, null);
                }
            }
        }

        /// <summary>
        /// Selects the clicked well as a 1-based row-major index, nX × row + column + 1. Example:
        /// nX 12, row 1 and column 2 give 15. Gap columns or rows are then subtracted per vessel
        /// type. The position index selected before is carried to the new well where possible, and
        /// the views and preview are refreshed. The vessel type is read from m_ProjecteInfo here,
        /// not from m_VesselInfo.
        /// </summary>
        private void picDish_MouseUp(object sender, MouseEventArgs e)
        {
            if ((this.m_ProjecteInfo != null) && (this.m_VesselInfo != null))
            {
                int column = (int)((e.Location.X - this.m_VesselInfo.DrawPlateArea.X) / ((double)this.m_VesselInfo.DrawHorizonDistance));
                int row = (int)((e.Location.Y - this.m_VesselInfo.DrawPlateArea.Y) / ((double)this.m_VesselInfo.DrawVerticalDistance));
                this.m_nSelectWellIndex = (this.m_VesselInfo.nX * row) + column + 1;
                if (this.m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.DISH35)
                {
                    if (column > 8)
                    {
                        this.m_nSelectWellIndex = (row * this.m_VesselInfo.nX) + ((column + 1) - 8);
                    }
                }
                else if (this.m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.DISH60)
                {
                    if (column > 12)
                    {
                        this.m_nSelectWellIndex = (row * this.m_VesselInfo.nX) + ((column + 1) - 4);
                    }
                }
                else if ((this.m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.GLASS) || (this.m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.CCHIP))
                {
                    // Rows from 8 on are numbered as if the 4 drawn gap rows were absent.
                    if (row >= 8)
                    {
                        this.m_nSelectWellIndex = ((row - 4) * this.m_VesselInfo.nX) + column + 1;
                    }
                }
                int selectWellPointIndex = this.GetSelectWellPointIndex();
                if ((((this.m_PointInfo != null) && (selectWellPointIndex != -1)) && (this.m_PointInfo.Count > selectWellPointIndex)) && (selectWellPointIndex != -1))
                {
                    // The current position's MoveIndex is reused, so the same position is shown in
                    // the newly clicked well when that well has it.
                    int moveIndex = this.m_PointInfo[selectWellPointIndex].MoveIndex;
                    bool found = false;
                    foreach (PLATEPOINT point in this.m_PointInfo)
                    {
                        if ((point.WellIndex == this.m_nSelectWellIndex) && (point.MoveIndex == moveIndex))
                        {
                            found = true;
                        }
                        point.bSelected = (point.WellIndex == this.m_nSelectWellIndex) && (point.MoveIndex == moveIndex);
                    }
                    // If the new well lacks that MoveIndex, the first point of the well in list
                    // order is selected instead.
                    if (!found)
                    {
                        foreach (PLATEPOINT point in this.m_PointInfo)
                        {
                            if (point.WellIndex == this.m_nSelectWellIndex)
                            {
                                point.bSelected = true;
                                break;
                            }
                        }
                    }
                    // If the new well has no points at all, the old point's flag is restored and
                    // nothing is redrawn.
                    if (this.GetSelectWellPointIndex() == -1)
                    {
                        if (this.m_PointInfo.Count > selectWellPointIndex)
                        {
                            this.m_PointInfo[selectWellPointIndex].bSelected = true;
                        }
                    }
                    else
                    {
                        this.PlateViewDraw(this.m_VesselInfo, this.m_PointInfo, false, false);
                        this.WellViewDraw(this.m_VesselInfo, this.m_PointInfo, false, false);
                        this.ZStackImageLoadThread(true);
                        if ((this.m_ViewMode == VIEWMODE.IMAGE) || (this.m_ViewMode == VIEWMODE.GRAPH))
                        {
                            this.m_bAllImageLoad = false;
                            // The second argument is true unless time-lapse playback is running
                            // and not paused.
                            this.PreviewByMode(false, !this.m_bShowTimelapseImagesThread || this.m_bShowTimelapseImagesThreadPause);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the whole project when the chosen folder row differs from the last one loaded.
        /// It resets edit state and controls, reads the project, plate and label files from the
        /// folder's path, builds the vessel geometry and a default grid of points, attaches image
        /// counts to positions, and starts background image loading. Nothing is loaded while
        /// m_bLoadDirectory is set or when no cell value is selected.
        /// </summary>
        private void FolderList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnStop_MouseUp(null, null);
            this.SetSnapInfo(1);
            this.SetPicWellControl();
            if (!this.m_bLoadDirectory && ((this.FolderList.SelectedCells.Count > 0) && (this.FolderList.SelectedCells[0].Value != null)))
            {
                if (this.FolderList.CurrentRow != null)
                {
                    string name = this.FolderList.CurrentRow.Cells["Name"].Value.ToString();
                    int index = this.FolderList.CurrentRow.Index;
                    if (index >= 0)
                    {
                        // Choosing the row that is already loaded does not reload it, because the
                        // index is recorded at the end of every attempt, failed ones included.
                        if (this.m_LastFolderSelectedIndex != index)
                        {
                            // The progress dialog and wait thread appear only if m_bFolderSelect
                            // is already true on entry. The flag is then held true during the load
                            // and lowered at the end.
                            if (this.m_bFolderSelect)
                            {
                                ThreadPool.QueueUserWorkItem(new WaitCallback(this.ProjectLoadWaitThread));
                                this.m_Delegate.ShowDialogProgress();
                            }
                            this.m_bFolderSelect = true;
                            this.SetOverrayDefaultValue();
                            this.m_bEditMode = false;
                            this.ChangeEditMode();
                            string path = this.FolderList.CurrentRow.Cells["Path"].Value.ToString();
                            this.btnLabelList.SetImageEnable(false);
                            ClassXml projectXml = new ClassXml(path + @"\PROJECTINFO.XML");
                            // The project and points are cleared before loading so that no handler
                            // uses the previous folder's data while the new one is read.
                            this.m_ProjecteInfo = null;
                            this.m_PointInfo = null;
                            this.m_ViewMode = VIEWMODE.IMAGE;
                            ClassXml plateXml = new ClassXml(path + @"\PLATEINFO.XML");
                            // The folder's own plate file is used when present. Otherwise the list
                            // is made from the Clone() of each entry in the owner form's
                            // m_PlateInfo. Only the first entry, m_PlateInfo[0], is used below, so
                            // the list must not be empty.
                            if (File.Exists(plateXml.XmlPath))
                            {
                                plateXml.LoadPlateInfo(ref this.m_PlateInfo);
                            }
                            else
                            {
                                this.m_PlateInfo = (from i in ((FormMain)base.Owner).m_PlateInfo select i.Clone() as PLATEINFO).ToList<PLATEINFO>();
                            }
                            // LoadProjectInfo fills the project, camera and point fields through
                            // its out parameters. A false result leads to the alert branch at the
                            // end.
                            if (projectXml.LoadProjectInfo(out this.m_ProjecteInfo, out this.m_CameraSetInfo, out this.m_PointInfo, this.m_PlateInfo[0]))
                            {
                                this.txtTitle.Text = this.m_ProjecteInfo.m_ProjectName;
                                this.UpdateInfoList();
                                // Preview channels start as a copy of the channels the project
                                // saved. The loop below assumes at least four channel flags and
                                // buttons.
                                this.m_PreviewMode = this.m_ProjecteInfo.m_bChannelSave.Clone() as bool[];
                                for (int i = 0; i < 4; i++)
                                {
                                    this.m_btnMerge[i].SetImageEnable(this.m_ProjecteInfo.m_bChannelSave[i]);
                                    this.m_btnEdit[i].SetImageEnable(this.m_ProjecteInfo.m_bChannelSave[i]);
                                    if (this.m_ProjecteInfo.m_bChannelSave[i])
                                    {
                                        this.m_btnMerge[i].SetImageLock(this.m_ProjecteInfo.m_bChannelSave[i]);
                                        this.m_btnEdit[i].SetImageLock(this.m_ProjecteInfo.m_bChannelSave[i]);
                                    }
                                }
                                // Two geometries are built from the same plate. One uses the
                                // preview plate size and one the export plate size, and both use
                                // the preview well size.
                                this.m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(this.m_PlateInfo[0], this.m_ProjecteInfo.m_ZeroPoint, this.m_ProjecteInfo.m_VesselType, new Point(0, 0), this.m_PreviewPlateSize, new Point(0, 0), this.m_PreviewWellSize);
                                this.m_ExportVesselInfo = ClassFunctions.GetVesselPreviewInfo(this.m_PlateInfo[0], this.m_ProjecteInfo.m_ZeroPoint, this.m_ProjecteInfo.m_VesselType, new Point(0, 0), this.m_ExportPlateSize, new Point(0, 0), this.m_PreviewWellSize);
                                if (this.m_DefaultPointInfo == null)
                                {
                                    this.m_DefaultPointInfo = new List<PLATEPOINT>();
                                }
                                this.m_DefaultPointInfo.Clear();
                                // One default point is added per well at Center plus the well's
                                // spacing offsets, numbered row-major from 1. Example: with nX 12,
                                // j = 1 and k = 0 give WellIndex 13. PlatePointContain then
                                // decides bContain, replacing the true set just before it.
                                for (int j = 0; j < this.m_VesselInfo.nY; j++)
                                {
                                    int offsetY = (int)(j * this.m_VesselInfo.DistanceY);
                                    for (int k = 0; k < this.m_VesselInfo.nX; k++)
                                    {
                                        int offsetX = (int)(k * this.m_VesselInfo.DistanceX);
                                        int rowStart = j * this.m_VesselInfo.nX;
                                        PLATEPOINT defaultPoint = new PLATEPOINT(this.m_VesselInfo.Center.X + offsetX, this.m_VesselInfo.Center.Y + offsetY, this.m_VesselInfo.ZPoint, rowStart + k + 1, this.m_VesselInfo, -1, null);
                                        defaultPoint.bContain = true;
                                        defaultPoint.bSelected = true;
                                        defaultPoint.bContain = ClassFunctions.PlatePointContain(this.m_VesselInfo.VesselType, k, j);
                                        this.m_DefaultPointInfo.Add(defaultPoint.Clone() as PLATEPOINT);
                                    }
                                }
                                // Confluence data is read only when confluence or wound-healing
                                // analysis was recorded. Otherwise the values are cleared so stale
                                // data is not shown.
                                if (this.m_ProjecteInfo.m_bConfluence || this.m_ProjecteInfo.m_bWoundHeling)
                                {
                                    projectXml.LoadConfluenceData(this.m_VesselInfo, out this.m_ConfluenceValues);
                                }
                                else
                                {
                                    this.m_ConfluenceValues = null;
                                }
                                // The first stored point becomes the initial selection and sets
                                // both the selected well and the position index that the mouse
                                // handlers start from.
                                if (this.m_PointInfo.Count > 0)
                                {
                                    this.m_PointInfo[0].bSelected = true;
                                    this.m_nSelectWellIndex = this.m_PointInfo[0].WellIndex;
                                    this.m_nSelectPointIndex = this.m_PointInfo[0].MoveIndex;
                                }
                                // Image counts are matched to points by well string and then by
                                // MoveIndex against POINTINDEX. If several entries match the same
                                // point, the last one wins.
                                foreach (PROJECTIMAGEINFO imageInfo in this.m_ProjecteInfo.m_ImageInfo)
                                {
                                    if (imageInfo.bUsed)
                                    {
                                        foreach (PLATEPOINT point in this.m_PointInfo)
                                        {
                                            if (point.WellString == imageInfo.WEllINDEX)
                                            {
                                                foreach (IMAGECOUNTINFO countInfo in imageInfo.IMAGECOUNT)
                                                {
                                                    if (point.MoveIndex == countInfo.POINTINDEX)
                                                    {
                                                        point.m_ImageCount = countInfo;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                this.m_bAllImageLoad = false;
                                this.LoadImageList();
                                ThreadPool.QueueUserWorkItem(new WaitCallback(this.LoadPlateImageThread));
                                // The label list is read as text, decrypted, and deserialized into
                                // m_MemoryPoint, after which a refresh is queued. The list is
                                // emptied first, so a missing file or any failure in reading,
                                // decrypting or deserializing leaves it empty, and failures are
                                // only logged.
                                string labelPath = path + @"\LABELINFO.osl";
                                if (this.m_MemoryPoint == null)
                                {
                                    this.m_MemoryPoint = new List<PLATEPOINT>();
                                }
                                this.m_MemoryPoint.Clear();
                                if (File.Exists(labelPath))
                                {
                                    try
                                    {
                                        string labelText = null;
                                        using (StreamReader reader = new StreamReader(labelPath, Encoding.Default))
                                        {
                                            labelText = reader.ReadToEnd();
                                        }
                                        if (labelText != null)
                                        {
                                            labelText = Crypt.DESDecrypt(labelText);
                                            this.m_MemoryPoint = SerializeObject.DeSerializeFromString<List<PLATEPOINT>>(labelText);
                                            ThreadPool.QueueUserWorkItem(new WaitCallback(this.LabelListRefresh), true);
                                        }
                                    }
                                    catch
                                    {
                                        this.m_Delegate.PrintLog(string.Format("error to load the label list from data mode.", new object[0]));
                                    }
                                }
                                // The label panel and its button follow whether any labels were
                                // loaded, and the button's lock state mirrors the panel's
                                // visibility.
                                if (this.panLabelList.Visible != (this.m_MemoryPoint.Count > 0))
                                {
                                    this.panLabelList.Visible = this.m_MemoryPoint.Count > 0;
                                }
                                if (this.panLabelList.Visible)
                                {
                                    this.panLabelList.Refresh();
                                }
                                if (this.m_MemoryPoint.Count > 0)
                                {
                                    this.btnLabelList.SetImageEnable(true);
                                    this.btnLabelList.SetImageLock(this.panLabelList.Visible);
                                }
                                else
                                {
                                    this.btnLabelList.SetImageEnable(false);
                                }
                                // The z-stack panel and its button follow the project's m_bZStack
                                // flag.
                                if (this.panZStack.Visible != this.m_ProjecteInfo.m_bZStack)
                                {
                                    this.panZStack.Visible = this.m_ProjecteInfo.m_bZStack;
                                }
                                if (this.panZStack.Visible)
                                {
                                    this.panZStack.Refresh();
                                }
                                if (this.panZStack.Visible)
                                {
                                    this.btnZStack.SetImageEnable(true);
                                    this.btnZStack.SetImageLock(this.panZStack.Visible);
                                }
                                else
                                {
                                    this.btnZStack.SetImageEnable(false);
                                }
                                // Movie controls, data edit and data export are enabled only for
                                // time-lapse projects. Only such projects also get a
                                // CONFLUENCEINFO sized to the image resolution.
                                this.ShowMovieControl(this.m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE);
                                // The XML object is kept on the project so later code can read
                                // from the same folder file.
                                this.m_ProjecteInfo.m_ProjectXml = projectXml;
                                this.btnDataEdit.SetImageEnable(this.m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE);
                                this.btnDataExport.SetImageEnable(this.m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE);
                                if (this.m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE)
                                {
                                    this.m_ConfluenceInfo = new CONFLUENCEINFO(this.m_ProjecteInfo.m_ImageResolution);
                                }
                            }
                            else
                            {
                                // On a failed load the project and points stay null, which makes
                                // the mouse handlers skip their work, and the info grid, movie
                                // controls and export are cleared or disabled.
                                this.m_Delegate.ShowAlertMessage(this.m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_INFORMATIONERROE01), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                                this.m_ProjecteInfo = null;
                                this.m_PointInfo = null;
                                this.drvInfo.Columns.Clear();
                                this.drvInfo.Rows.Clear();
                                this.ShowMovieControl(false);
                                this.btnDataExport.SetImageEnable(false);
                            }
                            this.m_LastFolderSelectedIndex = index;
                            this.m_bFolderSelect = false;
                        }
                    }
                }
            }
        }
    }
}

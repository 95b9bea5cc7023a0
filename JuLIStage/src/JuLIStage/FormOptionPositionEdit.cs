/*
 * Shows a dialog in which the user browses and deletes a set of plate points that the owner form
 * passes in. It works on a list built from each point's Clone(), sorted by well and then by move
 * index. That list is shown three ways: a whole-plate preview in picPlate, a close-up of one well
 * in picWell, and a grid in PositionsList. Selection lives in each point's bSelected flag together
 * with m_nSelectWellIndex and m_nSelectPointIndex. Every click, list or wheel handler updates
 * these, redraws both pictures and, for picture clicks, finds the matching grid row by parsing the
 * text of its first two hidden cells. OK and Cancel only set DialogResult, and the edited list
 * stays in the public m_PointInfo field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public class FormOptionPositionEdit : System.Windows.Forms.Form
    {
        ////////////////////////////////////////////////////////////////////
        // Variable define
        ////////////////////////////////////////////////////////////////////
        #region
        private Size m_PreviewDishSize = new Size(322, 206);
        /// <summary>
        /// These sizes are passed to GetVesselPreviewInfo and DrawPlateBackgroundImage. They equal
        /// the designer sizes of picPlate (322x206) and picWell (206x206), so changing one without
        /// the other misaligns the drawings.
        /// </summary>
        private Size m_PreviewWellSize = new Size(206, 206);
        public PREVIEWVESSELINFO m_PreviewDishInfo = null;
        /// <summary>
        /// Working list of points. It is kept sorted by WellIndex then MoveIndex, and its bSelected
        /// flags drive both drawings.
        /// </summary>
        public List<PLATEPOINT> m_PointInfo = null;
        /// <summary>
        /// Selected well as a 1-based, row-major well number. It stays -1 until the plate preview
        /// is clicked.
        /// </summary>
        int m_nSelectWellIndex = -1;
        /// <summary>
        /// Holds the MoveIndex of the selected point, not its position in m_PointInfo. Together
        /// with m_nSelectWellIndex it identifies one point.
        /// </summary>
        int m_nSelectPointIndex = -1;
        private Global.VESSELTYPE m_vesselType;
        /// <summary>
        /// Preview geometry (draw areas, scales, spacing, well counts). All drawing, hit tests and
        /// coordinate conversions in this form read it.
        /// </summary>
        private VESSELINFO m_VesselInfo;
        private Global.DELEGATE m_Delegate;

        private List<FOLDERLISTINFO.PATH> m_OptionPaths = new List<FOLDERLISTINFO.PATH>();

        /// <summary>
        /// main must be a FormMain, because the constructor and several handlers cast Owner to
        /// FormMain and would throw InvalidCastException otherwise. optionPoint must not be null,
        /// since Select is called on it directly.
        /// </summary>
        public FormOptionPositionEdit(System.Windows.Forms.Form main, List<PLATEPOINT> optionPoint, Global.DELEGATE _delegate)
        {
            InitializeComponent();

            this.Owner = main;
            m_Delegate = _delegate;
            ClassFunctions.ChangeButtonStyle(this);
            // Builds the working list from each point's Clone() and then clears every selection
            // flag, so the dialog opens with nothing selected.
            m_PointInfo = optionPoint.Select(i => i.Clone() as PLATEPOINT).ToList();
            foreach (PLATEPOINT p in m_PointInfo)
            {
                p.bSelected = false;
            }
            // Rows are added in this order, and the nearest-point search in picWell_MouseUp keeps
            // the earlier point on ties, so the sort decides which point wins.
            m_PointInfo = m_PointInfo.OrderBy(s => s.WellIndex).ThenBy(s => s.MoveIndex).ToList();

            // Preview geometry is built from the owner's first plate entry, its stage start point
            // and its current vessel type.
            m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(((FormMain)this.Owner).m_PlateInfo[0], ((FormMain)this.Owner).m_StageInitPoint, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType, new Point(0, 0), m_PreviewDishSize, new Point(0, 0), m_PreviewWellSize);

            // These settings override the designer values (column resize on, header height 22, row
            // height 18) after InitializeComponent has run.
            PositionsList.AllowColumnResize = false;
            PositionsList.AllowMultiselect = false;
            PositionsList.AlternatingColors = false;
            PositionsList.BackgroundStretchToFit = false;
            PositionsList.ControlStyle = ListStyles.SuperFlat;
            PositionsList.FullRowSelect = true;
            PositionsList.GridLineStyle = GridLineStyles.gridSolid;
            PositionsList.SuperFlatHeaderColor = Global.SoftwareInfo.DRALAREN_GREEN1;
            PositionsList.SuperFlatHeaderForeColor = Color.FromArgb(255, 255, 255);
            PositionsList.HeaderFont = new Font("Segoe UI", 12, FontStyle.Regular);
            PositionsList.Font = new Font("Segoe UI", 10, FontStyle.Regular);
            PositionsList.HeaderHeight = 32;
            PositionsList.ItemHeight = 28;

            // The grid has seven columns. Columns 1 and 2 get width 0, which hides them; they hold
            // the raw WellIndex and MoveIndex text that the selection handlers parse back with
            // int.TryParse.
            ControlList2.GLColumn col1 = new ControlList2.GLColumn();
            ControlList2.GLColumn col2 = new ControlList2.GLColumn();
            ControlList2.GLColumn col3 = new ControlList2.GLColumn();
            ControlList2.GLColumn col4 = new ControlList2.GLColumn();
            ControlList2.GLColumn col5 = new ControlList2.GLColumn();
            ControlList2.GLColumn col6 = new ControlList2.GLColumn();
            ControlList2.GLColumn col7 = new ControlList2.GLColumn();
            col1.ActivatedEmbeddedType = ActivatedEmbeddedTypes.None;
            col1.CheckBoxes = false;
            col1.ImageIndex = -1;
            col1.Name = "Column1";
            col1.NumericSort = false;
            col1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITIONLIST_WELL);
            col1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            col1.Width = 0;
            col2.ActivatedEmbeddedType = ActivatedEmbeddedTypes.None;
            col2.ImageIndex = -1;
            col2.Name = "Column2";
            col2.NumericSort = false;
            col2.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITIONLIST_POSITIONINDEX);
            col2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            col2.Width = 0;
            col3.ActivatedEmbeddedType = ActivatedEmbeddedTypes.None;
            col3.CheckBoxes = false;
            col3.ImageIndex = -1;
            col3.Name = "Column1";
            col3.NumericSort = false;
            col3.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITIONLIST_WELL);
            col3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // First visible column, showing the point's WellString label.
            col3.Width = 102;
            col4.ActivatedEmbeddedType = ActivatedEmbeddedTypes.None;
            col4.ImageIndex = -1;
            col4.Name = "Column2";
            col4.NumericSort = false;
            col4.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITIONLIST_POSITIONINDEX);
            col4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // Visible position column, showing MoveIndex zero-padded to five digits.
            col4.Width = 140;
            col5.ActivatedEmbeddedType = ActivatedEmbeddedTypes.None;
            col5.ImageIndex = -1;
            col5.Name = "Column2";
            col5.NumericSort = false;
            col5.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITIONLIST_XAXIS);
            col5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            col5.Width = 88;
            col6.ActivatedEmbeddedType = ActivatedEmbeddedTypes.None;
            col6.CheckBoxes = false;
            col6.ImageIndex = -1;
            col6.Name = "Column3";
            col6.NumericSort = false;
            col6.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITIONLIST_YAXIS);
            col6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            col6.Width = 88;
            col7.ActivatedEmbeddedType = ActivatedEmbeddedTypes.None;
            col7.CheckBoxes = false;
            col7.ImageIndex = -1;
            col7.Name = "Column4";
            col7.NumericSort = false;
            col7.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_POSITIONLIST_ZAXIS);
            col7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            col7.Width = 88;
            // Column order must match the sub-item order in AddPointList, because handlers read
            // subitems[0] as the well index and subitems[1] as the move index.
            PositionsList.Columns.AddRange(new ControlList2.GLColumn[] {
            col1,
            col2,
            col3,
            col4,
            col5,
            col6,
            col7});

            m_vesselType = m_VesselInfo.VesselType;

            // The wheel handler is attached here rather than in InitializeComponent.
            PositionsList.MouseWheel += PositionsList_MouseWheel;

            // The generated image is disposed when the using block ends, so a clone is stored as
            // the background. A null result leaves the background unset.
            using (Bitmap plateImg = ClassFunctions.DrawPlateBackgroundImage(m_VesselInfo, m_PreviewDishSize))
            {
                if (plateImg != null) picPlate.BackgroundImage = (Bitmap)plateImg.Clone();
            }
            ApplyLanguagePack();

        }
        #endregion

        ////////////////////////////////////////////////////////////////////
        // ApplyLanguagePack
        ////////////////////////////////////////////////////////////////////
        #region
        private void ApplyLanguagePack()
        {
            // Replaces the designer's fixed English captions with texts from the language pack.
            label1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
            btnPositionDelete.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_DELETE);
            btnApply.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OK);
            btnCancel.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CANCEL);
        }

        #endregion

        #region


        /// <summary>
        /// Both pictures are drawn synchronously first. The grid refill is then queued on the
        /// thread pool before the progress dialog is shown, and the worker hides that dialog itself
        /// when it finishes.
        /// </summary>
        private void FormOptionParameter_Load(object sender, EventArgs e)
        {
            PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
            WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
            ThreadPool.QueueUserWorkItem(new WaitCallback(PointListRefresh), null);
            m_Delegate.ShowDialogProgress();
        }

        /// <summary>
        /// Runs on a thread-pool thread. All grid and point work is marshalled to the UI thread
        /// through Invoke. Because Invoke blocks until that work finishes, HideProgress only runs
        /// after the grid has been filled.
        /// </summary>
        private void PointListRefresh(System.Object objects)
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                // Layout is suspended while the grid is cleared and refilled, then resumed without
                // an immediate layout pass and repainted once.
                PositionsList.SuspendLayout();
                PositionsList.Items.Clear();
                foreach (PLATEPOINT point in m_PointInfo)
                {
                    point.bSelected = false;
                    AddPointList(point);
                }
                PositionsList.ResumeLayout(false);
                PositionsList.Refresh();
            }));
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// Appends one row with seven sub-items whose order matches the columns. Because bSelected
        /// is forced to false first, every colour choice below takes the unselected branch. Each
        /// Tag holds the 1-based column number.
        /// </summary>
        private void AddPointList(PLATEPOINT points)
        {

            ControlList2.GLItem item = new ControlList2.GLItem();
            ControlList2.GLSubItem item1 = new ControlList2.GLSubItem();
            ControlList2.GLSubItem item2 = new ControlList2.GLSubItem();
            ControlList2.GLSubItem item3 = new ControlList2.GLSubItem();
            ControlList2.GLSubItem item4 = new ControlList2.GLSubItem();
            ControlList2.GLSubItem item5 = new ControlList2.GLSubItem();
            ControlList2.GLSubItem item6 = new ControlList2.GLSubItem();
            ControlList2.GLSubItem item7 = new ControlList2.GLSubItem();
            item.BackColor = Color.White;
            item.ForeColor = Color.FromArgb(255, 0, 0, 0);
            item.RowBorderColor = Color.Black;
            item.RowBorderSize = 0;
            points.bSelected = false;
            item1.BackColor = points.bSelected ? PositionsList.SelectionColor : PositionsList.BackColor;
            item1.ForeColor = points.bSelected ? PositionsList.SelectedTextColor : item.ForeColor;
            item1.Text = points.WellIndex.ToString();
            item1.Tag = 1;
            item1.ImageAlignment = HorizontalAlignment.Center;

            item2.BackColor = points.bSelected ? PositionsList.SelectionColor : PositionsList.BackColor;
            item2.ForeColor = points.bSelected ? PositionsList.SelectedTextColor : item.ForeColor;
            item2.Text = points.MoveIndex.ToString();
            item2.Tag = 2;
            item2.ImageAlignment = HorizontalAlignment.Center;

            item3.BackColor = points.bSelected ? PositionsList.SelectionColor : PositionsList.BackColor;
            item3.ForeColor = points.bSelected ? PositionsList.SelectedTextColor : item.ForeColor;
            item3.Text = points.WellString;
            item3.Tag = 3;
            item3.ImageAlignment = HorizontalAlignment.Center;

            item4.BackColor = points.bSelected ? PositionsList.SelectionColor : PositionsList.BackColor;
            item4.ForeColor = points.bSelected ? PositionsList.SelectedTextColor : item.ForeColor;
            // Zero-padded copy of the move index; for example 7 becomes "00007". The hidden second
            // column keeps the plain "7" for parsing.
            item4.Text = points.MoveIndex.ToString("00000");
            item4.Tag = 4;
            item4.ImageAlignment = HorizontalAlignment.Center;

            item5.BackColor = points.bSelected ? PositionsList.SelectionColor : PositionsList.BackColor;
            item5.ForeColor = points.bSelected ? PositionsList.SelectedTextColor : item.ForeColor;
            item5.Text = points.X.ToString();
            item5.Tag = 5;
            item5.ImageAlignment = HorizontalAlignment.Center;

            item6.BackColor = points.bSelected ? PositionsList.SelectionColor : PositionsList.BackColor;
            item6.ForeColor = points.bSelected ? PositionsList.SelectedTextColor : item.ForeColor;
            // The Y column shows the magnitude only; for example -1500 is shown as "1500".
            item6.Text = Math.Abs(points.Y).ToString();
            item6.Tag = 6;
            item6.ImageAlignment = HorizontalAlignment.Center;

            item7.BackColor = points.bSelected ? PositionsList.SelectionColor : PositionsList.BackColor;
            item7.ForeColor = points.bSelected ? PositionsList.SelectedTextColor : item.ForeColor;
            // Zero and negative Z values are both shown as "0".
            item7.Text = points.Z > 0 ? points.Z.ToString() : "0";
            item7.Tag = 7;
            item7.ImageAlignment = HorizontalAlignment.Center;
            item.SubItems.AddRange(new ControlList2.GLSubItem[] {
            item1,
            item2,
            item3,
            item4,
            item5,
            item6,
            item7});
            PositionsList.Items.AddRange(new ControlList2.GLItem[] {
            item});
        }



        /// <summary>
        /// When the form is shown with ShowDialog, setting DialogResult closes it and returns OK to
        /// the caller.
        /// </summary>
        private void btnApply_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes a modal dialog with Cancel. m_PointInfo has still been edited by any deletions
        /// made before this.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }



        /// <summary>
        /// Rebuilds the plate preview in a new bitmap. The plate outline is drawn first, then the
        /// point fills, then the plate-area overlay on top. The bitmap is handed to
        /// ChangePictureBoxImage, and nothing happens if either argument is null.
        /// </summary>
        private void PlateViewDraw(VESSELINFO vesselinfo, List<PLATEPOINT> StagePoint, bool bDrawPoint, bool bUserPoint)
        {
            if (vesselinfo == null || StagePoint == null) return;
            Bitmap bitmap = new Bitmap(picPlate.Width, picPlate.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                ClassFunctions.PlateDraw(g, vesselinfo, true, Global.VIEWMODE.PREVIEW, -1);
                PlateUserPointDraw(g, vesselinfo, StagePoint);
                ClassFunctions.PlateAreaDraw(vesselinfo, g);
            }
            ClassFunctions.ChangePictureBoxImage(picPlate, bitmap, this, false);
        }

        /// <summary>
        /// Fills one well cell for each well that has points, using the darker brush for the
        /// selected point. checkIndexs stops a well being refilled with the normal brush, but a
        /// selected point always fills. For example, if well 3 has moves 1 and 2 and move 2 is
        /// selected, the cell is filled light and then dark. If move 1 is selected, it is filled
        /// dark once and move 2 is skipped.
        /// </summary>
        private void PlateUserPointDraw(Graphics g, VESSELINFO dishinfo, List<PLATEPOINT> StagePoint)
        {
            if (dishinfo == null || StagePoint == null) return;
            List<int> checkIndexs = new List<int>();
            using (SolidBrush fillBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN3))
            using (SolidBrush selectedFillBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
            {
                foreach (PLATEPOINT point in StagePoint)
                {
                    int nIndex = point.WellIndex - 1;
                    if (point.bSelected || !checkIndexs.Contains(nIndex))
                    {
                        checkIndexs.Add(nIndex);
                        // Row scales the horizontal spacing and Column the vertical spacing. This
                        // is the same axis pairing that picPlate_MouseUp uses when it turns a
                        // click back into a well.
                        ClassFunctions.PlateFillDrawByVessel(g, dishinfo, point.bSelected ? selectedFillBrush : fillBrush, new RectangleF((float)(dishinfo.DrawPlateArea.X + dishinfo.DrawHorizonDistance * point.Row), (float)(dishinfo.DrawPlateArea.Y + dishinfo.DrawVerticalDistance * point.Column), (float)(dishinfo.DrawPlateRadiusX * 2), (float)(dishinfo.DrawPlateRadiusY * 2)));
                    }
                }
            }
        }




        /// <summary>
        /// Draws only the points of the well that GetSelectedWellIndex reports. Each point is drawn
        /// as a rectangle the size of the owner's camera view, scaled into well-view pixels. The
        /// bitmap is square, with the width used for both sides. It draws the well image, then the
        /// owner's default points, then these rectangles.
        /// </summary>
        public void WellViewDraw(VESSELINFO dishinfo, List<PLATEPOINT> StagePoint, bool bDrawPoint, bool bScanning)
        {
            if (dishinfo == null || StagePoint == null) return;

            int nSelectwells = ClassFunctions.GetSelectedWellIndex(dishinfo, StagePoint);
            Bitmap bitmap = new Bitmap(picWell.Width, picWell.Width);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                ClassFunctions.PlateImageDrawByVessel(g, dishinfo, new Rectangle((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace), (int)(dishinfo.DrawWellRadiusX * 2 - 2), (int)(dishinfo.DrawWellRadiusX * 2 - 2)));
                ((JuLIStage.FormMain)this.Owner).WellDefaultPointDraw(g, dishinfo, ((JuLIStage.FormMain)this.Owner).m_PlateDefaultPoint);
                using (SolidBrush fillBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN3))
                using (SolidBrush selectedFillBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
                {
                    foreach (PLATEPOINT point in StagePoint)
                    {
                        if (point.WellIndex == nSelectwells)
                        {
                            // Converts the point's stage X into well-view pixels. It subtracts the
                            // well's origin (load point plus the UpRadius-to-Radius offset plus
                            // the point's DistanceX), takes the absolute offset, scales it, and
                            // shifts it by the draw area and margin. Y is converted the same way.
                            float x = (float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(point.X - (dishinfo.LoadPoint.X + dishinfo.UpRadiusX - dishinfo.RadiusX + point.DistanceX)) * dishinfo.DrawWellHorizonScale);
                            float y = (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(point.Y - (dishinfo.LoadPoint.Y + dishinfo.UpRadiusY - dishinfo.RadiusY + point.DistanceY)) * dishinfo.DrawWellVerticalScale);
                            float opX = (float)(((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale);
                            float opY = (float)(((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale);

                            // Centres the view rectangle on the point. Adding 0.5 before the int
                            // cast rounds positive coordinates to the nearest pixel.
                            RectangleF opWellCell = new RectangleF((int)(x - opX / 2f + 0.5f), (int)(y - opY / 2f + 0.5f), opX, opY);
                            g.FillRectangle(point.bSelected ? selectedFillBrush : fillBrush, opWellCell);
                        }
                    }
                }
            }

            ClassFunctions.ChangePictureBoxImage(picWell, bitmap, this, false);
        }

        /// <summary>
        /// Turns a plate click into a 1-based row-major well number, nX * nColumn + nRow + 1. For
        /// example, with nX 12, a click in column 2 (nRow 1) of the second row (nColumn 1) gives 12
        /// + 1 + 1 = 14. The grid and flags are then synced to a point in that well.
        /// </summary>
        private void picPlate_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_VesselInfo == null) return;
            int nRow = (int)((e.Location.X - m_VesselInfo.DrawPlateArea.X) / m_VesselInfo.DrawHorizonDistance);
            int nColumn = (int)((e.Location.Y - m_VesselInfo.DrawPlateArea.Y) / m_VesselInfo.DrawVerticalDistance);

            m_nSelectWellIndex = m_VesselInfo.nX * nColumn + nRow + 1;

            // If a point is already selected, its list position is used and its MoveIndex is
            // carried over to the clicked well. Otherwise the first point of the clicked well is
            // used.
            int nWellSelectedIndex = GetSelectWellPointIndex();
            if (nWellSelectedIndex == -1)
                nWellSelectedIndex = m_PointInfo == null ? -1 : m_PointInfo.FindIndex(p => p.WellIndex == m_nSelectWellIndex);

            if (m_PointInfo == null || nWellSelectedIndex == -1 || m_PointInfo.Count <= nWellSelectedIndex) return;
            int moveIndex = m_PointInfo[nWellSelectedIndex].MoveIndex;
            m_nSelectPointIndex = moveIndex;
            bool bOldSelect = false;

            // Selects the point in the clicked well that has the carried-over MoveIndex, clearing
            // every other flag. If the clicked well has no such point, the next loop selects that
            // well's first point instead.
            foreach (PLATEPOINT point in m_PointInfo)
            {
                int wellIndex = point.WellIndex;
                if (wellIndex == m_nSelectWellIndex && point.MoveIndex == moveIndex) bOldSelect = true;
                point.bSelected = wellIndex == m_nSelectWellIndex && point.MoveIndex == moveIndex;
            }
            if (!bOldSelect)
            {
                foreach (PLATEPOINT point in m_PointInfo)
                {
                    if (point.WellIndex == m_nSelectWellIndex)
                    {
                        point.bSelected = true;
                        break;
                    }
                }
            }

            // If nothing ended up selected, the clicked well has no points. The earlier point is
            // marked again, and the pictures and grid are left untouched.
            if (GetSelectWellPointIndex() == -1)
            {
                if (m_PointInfo.Count > nWellSelectedIndex) m_PointInfo[nWellSelectedIndex].bSelected = true;
            }
            else
            {
                PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
                WellViewDraw(m_VesselInfo, m_PointInfo, false, false);


                // nSearchIndex is incremented before the comparison, so when a row matches and the
                // loop breaks, it holds that row's index.
                int nSearchIndex = -1;
                foreach (ControlList2.GLItem item in PositionsList.Items)
                {
                    ControlList2.GLSubItemCollection subitems = item.SubItems;
                    ControlList2.GLSubItem subItem1 = subitems[0];
                    ControlList2.GLSubItem subItem2 = subitems[1];
                    int nSelectedWellIndex = -1;
                    int nSelectedWellPointIndex = -1;
                    nSearchIndex++;
                    if (int.TryParse(subItem1.Text, out nSelectedWellIndex)
                                 && int.TryParse(subItem2.Text, out nSelectedWellPointIndex))
                    {
                        item.Selected = nSelectedWellIndex == m_nSelectWellIndex && nSelectedWellPointIndex == m_nSelectPointIndex;
                        if (item.Selected) break;
                    }
                }
                if (nSearchIndex >= 0)
                {
                    PositionsList.SelectedIndex = nSearchIndex;
                    PositionsList.Items[nSearchIndex].Selected = true;
                    PositionsList.Refresh();
                }
                
            }
        }
        /// <summary>
        /// Returns the list position of the first point whose bSelected flag is set, or -1 when
        /// none is set or the list is null.
        /// </summary>
        private int GetSelectWellPointIndex()
        {
            if (m_PointInfo == null) return -1;

            for (int i = 0; i < m_PointInfo.Count; i++)
            {
                if (m_PointInfo[i].bSelected) return i;
            }
            return -1;
        }

        /// <summary>
        /// Reads the hidden well and move cells of the clicked row and flags exactly the matching
        /// point, updating both selection fields. If either cell fails to parse, the flags are left
        /// as they were, but both pictures are still redrawn.
        /// </summary>
        private void PositionsList_SelectedIndexChanged(object source, ControlList2.ClickEventArgs e)
        {

            int nIndex = e.ItemIndex;
            ControlList2.GLSubItemCollection subitems = PositionsList.Items[nIndex].SubItems;
            ControlList2.GLSubItem subItem1 = subitems[0];
            ControlList2.GLSubItem subItem2 = subitems[1];
            int nSelectedWellIndex = -1;
            int nSelectedWellPointIndex = -1;

            if (int.TryParse(subItem1.Text, out nSelectedWellIndex) &&
                int.TryParse(subItem2.Text, out nSelectedWellPointIndex))
            {
                foreach (PLATEPOINT point in m_PointInfo)
                {
                    point.bSelected = point.WellIndex == nSelectedWellIndex && point.MoveIndex == nSelectedWellPointIndex;
                    if (point.bSelected)
                    {
                        m_nSelectWellIndex = point.WellIndex;
                        m_nSelectPointIndex = point.MoveIndex;
                    }
                }
            }
            PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
            WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
        }

        /// <summary>
        /// Re-syncs the point flags and both pictures with whatever row is selected after a wheel
        /// event, then marks that row selected again. It does nothing when SelectedIndex is out of
        /// range.
        /// </summary>
        private void PositionsList_MouseWheel(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (PositionsList.SelectedIndex < 0 || PositionsList.SelectedIndex >= PositionsList.Items.Count) return;
            ControlList2.GLSubItemCollection subitems = PositionsList.Items[PositionsList.SelectedIndex].SubItems;
            ControlList2.GLSubItem subItem1 = subitems[0];
            ControlList2.GLSubItem subItem2 = subitems[1];
            int nSelectedWellIndex = -1;
            int nSelectedWellPointIndex = -1;

            if (int.TryParse(subItem1.Text, out nSelectedWellIndex) &&
                int.TryParse(subItem2.Text, out nSelectedWellPointIndex))
            {
                foreach (PLATEPOINT point in m_PointInfo)
                {
                    point.bSelected = point.WellIndex == nSelectedWellIndex && point.MoveIndex == nSelectedWellPointIndex;
                    if (point.bSelected)
                    {
                        m_nSelectWellIndex = point.WellIndex;
                        m_nSelectPointIndex = point.MoveIndex;
                    }
                }
            }
            PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
            WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
            PositionsList.Items[PositionsList.SelectedIndex].Selected = true;
        }

        /// <summary>
        /// Position where a tooltip was last shown, shared by the plate and well move handlers.
        /// Show is only called again when the text or position changes, so repeated move events at
        /// one spot do not re-show it.
        /// </summary>
        System.Drawing.Point toolTipPlateInfoPoint = System.Drawing.Point.Empty;
        private void picPlate_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip.Active) toolTip.SetToolTip(picPlate, null);
        }

        /// <summary>
        /// Builds a well label from the cell under the cursor: a letter for the row band (Y) and a
        /// two-digit number for the column (X). For example, nColumn 1 and nRow 4 give "B05". Some
        /// vessel types renumber cells or hide the tooltip for some of them.
        /// </summary>
        private void picPlate_MouseMove(object sender, MouseEventArgs e)
        {
            int nRow = (int)((e.Location.X - m_VesselInfo.DrawPlateArea.X) / m_VesselInfo.DrawHorizonDistance);
            int nColumn = (int)((e.Location.Y - m_VesselInfo.DrawPlateArea.Y) / m_VesselInfo.DrawVerticalDistance);
            string sTooltipString = ((char)('A' + nColumn)).ToString() + (nRow + 1).ToString("00");
            // These types number wells column by column: (nColumn + 1) + nRow * nY. For example,
            // nY 8, nRow 2 and nColumn 3 give 20, shown as "20".
            if (m_VesselInfo.VesselType == Global.VESSELTYPE.FLUIDIGM || m_VesselInfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                sTooltipString = ((nColumn + 1) + nRow * m_VesselInfo.nY).ToString("00");
            }
            else if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
            {
                // For DISH60, nRow 13 to 16 gets no tooltip, and from nRow 17 the number is
                // shifted back by 4, so nRow 17 shows as "14".
                if (nRow > 16)
                {
                    sTooltipString = ((char)('A' + nColumn)).ToString() + (nRow - 4 + 1).ToString("00");
                }
                else if (nRow > 12)
                {
                    if (toolTip.Active) toolTip.SetToolTip(picPlate, null);
                    return;
                }
            }
            else if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
            {
                // For DISH35, nRow 9 to 16 gets no tooltip, and from nRow 17 the number is shifted
                // back by 8, so nRow 17 shows as "10".
                if (nRow > 16)
                {
                    sTooltipString = ((char)('A' + nColumn)).ToString() + (nRow - 8 + 1).ToString("00");
                }
                else if (nRow > 8)
                {
                    if (toolTip.Active) toolTip.SetToolTip(picPlate, null);
                    return;
                }
            }
            else if (m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS || m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
            {
                // For GLASS and CCHIP the shift is in the letter instead. nColumn 8 to 11 gets no
                // tooltip, and nColumn 12 is labelled 'A' + 8, which is 'I'.
                if (nColumn > 11)
                {
                    sTooltipString = ((char)('A' + (nColumn - 4))).ToString() + (nRow + 1).ToString("00");
                }
                else if (nColumn > 7)
                {
                    if (toolTip.Active) toolTip.SetToolTip(picPlate, null);
                    return;
                }
            }

            System.Drawing.Point toolTipPoint = new System.Drawing.Point(e.X + 15, e.Y - 15);
            // The tooltip is only shown inside the plate area and within the drawn box of the cell
            // (cell origin plus twice the well radius), so the gaps between wells clear it.
            if (m_VesselInfo.DrawPlateArea.Contains(e.Location) &&
                m_VesselInfo.DrawPlateArea.X + m_VesselInfo.DrawHorizonDistance * nRow + m_VesselInfo.DrawWellRadiusX * 2 >= e.Location.X &&
                m_VesselInfo.DrawPlateArea.Y + m_VesselInfo.DrawVerticalDistance * nColumn + m_VesselInfo.DrawWellRadiusY * 2 >= e.Location.Y)
            {
                if (!toolTip.Active || sTooltipString != toolTip.GetToolTip(picPlate) || !toolTipPoint.Equals(toolTipPlateInfoPoint))
                {
                    toolTipPlateInfoPoint = toolTipPoint;
                    // A duration of Int32.MaxValue keeps the tooltip up until a leave or a miss
                    // clears it.
                    toolTip.Show(sTooltipString, picPlate, toolTipPlateInfoPoint, Int32.MaxValue);
                }
            }
            else
            {
                if (toolTip.Active) toolTip.SetToolTip(picPlate, null);
            }
        }

        private void picWell_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip.Active) toolTip.SetToolTip(picWell, null);
        }

        /// <summary>
        /// Converts the cursor from well-view pixels back into stage coordinates for the selected
        /// well, then looks for a point whose camera view overlaps that spot.
        /// </summary>
        private void picWell_MouseMove(object sender, MouseEventArgs e)
        {
            PointF RelativePostion = new PointF(e.Location.X - m_VesselInfo.DrawWellArea.X, e.Location.Y - m_VesselInfo.DrawWellArea.Y);

            int nIndex = m_nSelectWellIndex;
            // extraX is DistanceX times the well's 0-based column, written as (n - 1) mod nX using
            // integer division. For example, nX 12 and well 15 give 15 - 1*12 - 1 = 2 columns.
            // extraY is DistanceY times the row, here 1.
            float extraX = (float)(m_VesselInfo.DistanceX * (nIndex - ((nIndex - 1) / m_VesselInfo.nX) * m_VesselInfo.nX - 1));
            float extraY = (float)(m_VesselInfo.DistanceY * ((nIndex - 1) / m_VesselInfo.nX));
            double MovePixelX = m_VesselInfo.LoadPoint.X + (m_VesselInfo.UpRadiusX - m_VesselInfo.RadiusX) + (RelativePostion.X - m_VesselInfo.DrawWellHorizonSpace) / m_VesselInfo.DrawWellHorizonScale + (int)extraX;
            double MovePixelY = m_VesselInfo.LoadPoint.Y + (m_VesselInfo.UpRadiusY - m_VesselInfo.RadiusY) + (RelativePostion.Y - m_VesselInfo.DrawWellVerticalSpace) / m_VesselInfo.DrawWellVerticalScale + (int)extraY;

            PLATEPOINT selectPlatePoint = new PLATEPOINT((int)MovePixelX, (int)MovePixelY, 0, 0, m_VesselInfo, -1, null);
            selectPlatePoint.WellIndex = m_nSelectWellIndex;
            // The overlap check scans every point in m_PointInfo, not only those of the selected
            // well, and no message is shown here.
            PLATEPOINT optionPoint = CheckOverlapAreaOptionPoint(selectPlatePoint, false);
            if (optionPoint != null)
            {
                string sTooltipString = "Position " + optionPoint.MoveIndex.ToString("00000");
                var toolTipPoint = new System.Drawing.Point(e.X + 15, e.Y - 15);
                if (!toolTip.Active || sTooltipString != toolTip.GetToolTip(picWell) || !toolTipPoint.Equals(toolTipPlateInfoPoint))
                {
                    toolTipPlateInfoPoint = toolTipPoint;
                    toolTip.Show(sTooltipString, picWell, toolTipPlateInfoPoint, Int32.MaxValue);
                }
            }
            else if (toolTip.Active) toolTip.SetToolTip(picWell, null);
        }

        /// <summary>
        /// Selects the point of the current well nearest the click in stage coordinates. Only
        /// points closer than one well diameter (2 * RadiusX) qualify. If none qualifies, every
        /// flag is cleared and m_nSelectPointIndex becomes -1.
        /// </summary>
        private void picWell_MouseUp(object sender, MouseEventArgs e)
        {
            PointF RelativePostion = new PointF(e.Location.X - m_VesselInfo.DrawWellArea.X, e.Location.Y - m_VesselInfo.DrawWellArea.Y);


            int currentWell = m_nSelectWellIndex;
            int selectWell = m_nSelectWellIndex;
            int nSelectedWellPointIndex = -1;
            double N = m_VesselInfo.RadiusX * 2;
            float extraX = (float)(m_VesselInfo.DistanceX * (currentWell - ((currentWell - 1) / m_VesselInfo.nX) * m_VesselInfo.nX - 1));
            float extraY = (float)(m_VesselInfo.DistanceY * ((currentWell - 1) / m_VesselInfo.nX));
            double MovePixelX = m_VesselInfo.LoadPoint.X + (m_VesselInfo.UpRadiusX - m_VesselInfo.RadiusX) + (RelativePostion.X - m_VesselInfo.DrawWellHorizonSpace) / m_VesselInfo.DrawWellHorizonScale + (int)extraX;
            double MovePixelY = m_VesselInfo.LoadPoint.Y + (m_VesselInfo.UpRadiusY - m_VesselInfo.RadiusY) + (RelativePostion.Y - m_VesselInfo.DrawWellVerticalSpace) / m_VesselInfo.DrawWellVerticalScale + (int)extraY;

            foreach (PLATEPOINT point in m_PointInfo)
            {
                if (point.WellIndex == currentWell)
                {
                    // Euclidean distance. The strict comparison below keeps the earlier point in
                    // sorted order on ties, which is the one with the lower MoveIndex.
                    double dist = Math.Pow(Math.Abs(point.X - MovePixelX), 2) + Math.Pow(Math.Abs(point.Y - MovePixelY), 2);
                    dist = Math.Pow(dist, 0.5);
                    if (N > dist)
                    {
                        nSelectedWellPointIndex = point.MoveIndex;
                        N = dist;
                    }
                }
            }
            foreach (PLATEPOINT point in m_PointInfo)
            {
                int wellIndex = point.WellIndex;
                point.bSelected = nSelectedWellPointIndex == point.MoveIndex && wellIndex == selectWell;
            }
            m_nSelectPointIndex = nSelectedWellPointIndex;

            PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
            WellViewDraw(m_VesselInfo, m_PointInfo, false, false);

            // Selects the grid row whose hidden cells match the selected well and move index,
            // using the same search as picPlate_MouseUp.
            int nSearchIndex = -1;
            foreach (ControlList2.GLItem item in PositionsList.Items)
            {
                ControlList2.GLSubItemCollection subitems = item.SubItems;
                ControlList2.GLSubItem subItem1 = subitems[0];
                ControlList2.GLSubItem subItem2 = subitems[1];
                int nSelectedWellIndex = -1;
                int nSelectedWellPointIndex2 = -1;
                nSearchIndex++;
                if (int.TryParse(subItem1.Text, out nSelectedWellIndex)
                             && int.TryParse(subItem2.Text, out nSelectedWellPointIndex2))
                {
                    item.Selected = nSelectedWellIndex == m_nSelectWellIndex && nSelectedWellPointIndex2 == m_nSelectPointIndex;
                    if (item.Selected) break;
                }
            }
            if (nSearchIndex >= 0)
            {
                PositionsList.SelectedIndex = nSearchIndex;
                PositionsList.Items[nSearchIndex].Selected = true;
                PositionsList.Refresh();
            }
        }

        


        /// <summary>
        /// Centres a rectangle the size of the owner's camera view on the given point and on each
        /// listed point. It returns the first listed point whose rectangle intersects the given
        /// one, or null. Edges that only touch count as overlapping, because Intersect then returns
        /// a zero-width rectangle that is not Empty. An alert is shown only when bShowMeaasge is
        /// true.
        /// </summary>
        private PLATEPOINT CheckOverlapAreaOptionPoint(PLATEPOINT platepoint, bool bShowMeaasge)
        {
            RectangleF newAreaSuccess = new RectangleF((float)(platepoint.X - ((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Width / 2f), (float)(platepoint.Y - ((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Height / 2f), ((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Width, (float)(((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Height));
            foreach (PLATEPOINT point in m_PointInfo)
            {
                RectangleF selectCellRangeSuccess = new RectangleF((float)(point.X - ((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Width / 2f), (float)(point.Y - ((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Height / 2f), ((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Width, (float)(((FormMain)(this.Owner)).m_MagnificationInfo.ViewResolution.Height));
                if (RectangleF.Intersect(selectCellRangeSuccess, newAreaSuccess) != Rectangle.Empty)
                {
                    if (bShowMeaasge) m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_OVERLAP), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                    return point;
                }
            }
            return null;
        }


        /// <summary>
        /// Finds the point matching the selected well and move index, asks for confirmation with
        /// its label and padded index, and removes it on OK. Whether or not anything was removed,
        /// the list is then passed through CalculateMovePoint and replaced by the result, both
        /// views are redrawn and the grid refill is queued.
        /// </summary>
        private void btnPositionDelete_MouseUp(object sender, MouseEventArgs e)
        {
            PLATEPOINT selectedPoint = null;
            foreach (PLATEPOINT point in m_PointInfo)
            {
                if (point.WellIndex == m_nSelectWellIndex && point.MoveIndex == m_nSelectPointIndex)
                {
                    selectedPoint = point;
                    break;
                }
            }
            if (selectedPoint != null)
            {
                var result = m_Delegate.ShowAlertMessage(string.Format(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_DELETE), selectedPoint.WellString, selectedPoint.MoveIndex.ToString("00000")), false, true, true, false, false, false, false, "OK", "Cancel", "Abort");
                if (result == DialogResult.OK)
                {
                    m_PointInfo.Remove(selectedPoint);
                }
            }
            m_PointInfo = ClassFunctions.CalculateMovePoint(((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo, m_PointInfo, ((FormMain)this.Owner).m_MagnificationInfo.Magnification, false, true, true);
            PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
            WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
            ThreadPool.QueueUserWorkItem(new WaitCallback(PointListRefresh), null);
            m_Delegate.ShowDialogProgress();
            // Selects the first grid row when more than one point remains.
            if (m_PointInfo.Count > 1)
            {
                PositionsList.SelectedIndex = 0;
                PositionsList.Items[0].Selected = true;
                PositionsList.Invalidate();
            }
        }





        #endregion

        #region DelegateFunc
        delegate void DelegateParameterAddList(string path);
        #endregion

        /// <summary>
        /// Disposing components also disposes the ToolTip, which was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private JuLIStage.ControlButton btnApply;
        private System.Windows.Forms.PictureBox picWell;
        private System.Windows.Forms.PictureBox picPlate;
        private System.Windows.Forms.Label label1;
        private JuLIStage.ControlList2 PositionsList;
        private JuLIStage.ControlButton btnPositionDelete;
        private System.Windows.Forms.ToolTip toolTip;
        private JuLIStage.ControlButton btnCancel;
        private System.Windows.Forms.Panel panel1;

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picWell = new System.Windows.Forms.PictureBox();
            this.picPlate = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnPositionDelete = new JuLIStage.ControlButton();
            this.PositionsList = new JuLIStage.ControlList2();
            this.btnApply = new JuLIStage.ControlButton();
            this.btnCancel = new JuLIStage.ControlButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picWell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlate)).BeginInit();
            this.SuspendLayout();
            // 
            // picWell
            // 
            this.picWell.BackColor = System.Drawing.Color.White;
            this.picWell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picWell.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picWell.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWell.Location = new System.Drawing.Point(340, 53);
            this.picWell.Name = "picWell";
            this.picWell.Size = new System.Drawing.Size(206, 206);
            this.picWell.TabIndex = 160;
            this.picWell.TabStop = false;
            this.picWell.MouseLeave += new System.EventHandler(this.picWell_MouseLeave);
            this.picWell.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseMove);
            this.picWell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picWell_MouseUp);
            // 
            // picPlate
            // 
            this.picPlate.BackColor = System.Drawing.Color.White;
            this.picPlate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPlate.Location = new System.Drawing.Point(12, 53);
            this.picPlate.Name = "picPlate";
            this.picPlate.Size = new System.Drawing.Size(322, 206);
            this.picPlate.TabIndex = 159;
            this.picPlate.TabStop = false;
            this.picPlate.MouseLeave += new System.EventHandler(this.picPlate_MouseLeave);
            this.picPlate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseMove);
            this.picPlate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label1.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 25);
            this.label1.TabIndex = 197;
            this.label1.Text = "Position List";
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            this.toolTip.UseAnimation = false;
            this.toolTip.UseFading = false;
            // 
            // btnPositionDelete
            // 
            this.btnPositionDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnPositionDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPositionDelete.FlatAppearance.BorderSize = 0;
            this.btnPositionDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPositionDelete.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnPositionDelete.ForeColor = System.Drawing.Color.White;
            this.btnPositionDelete.Location = new System.Drawing.Point(12, 643);
            this.btnPositionDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPositionDelete.Name = "btnPositionDelete";
            this.btnPositionDelete.Size = new System.Drawing.Size(117, 42);
            this.btnPositionDelete.SubTag = null;
            this.btnPositionDelete.TabIndex = 199;
            this.btnPositionDelete.TabStop = false;
            this.btnPositionDelete.Text = "Delete";
            this.btnPositionDelete.UseVisualStyleBackColor = false;
            this.btnPositionDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPositionDelete_MouseUp);
            // 
            // PositionsList
            // 
            this.PositionsList.AllowColumnResize = true;
            this.PositionsList.AllowMultiselect = false;
            this.PositionsList.AlternateBackground = System.Drawing.Color.White;
            this.PositionsList.AlternatingColors = false;
            this.PositionsList.AutoHeight = true;
            this.PositionsList.BackColor = System.Drawing.Color.White;
            this.PositionsList.BackgroundStretchToFit = true;
            this.PositionsList.ControlStyle = JuLIStage.ListStyles.SuperFlat;
            this.PositionsList.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.PositionsList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.PositionsList.ForeColor = System.Drawing.Color.Black;
            this.PositionsList.FullRowSelect = true;
            this.PositionsList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.PositionsList.GridLines = JuLIStage.GridLines.gridBoth;
            this.PositionsList.GridLineStyle = JuLIStage.GridLineStyles.gridSolid;
            this.PositionsList.GridTypes = JuLIStage.GridTypes.gridNormal;
            this.PositionsList.HeaderHeight = 22;
            this.PositionsList.HeaderVisible = true;
            this.PositionsList.HeaderWordWrap = false;
            this.PositionsList.HotColumnTracking = false;
            this.PositionsList.HotItemTracking = false;
            this.PositionsList.HotTrackingColor = System.Drawing.Color.LightGray;
            this.PositionsList.HoverEvents = false;
            this.PositionsList.HoverTime = 1;
            this.PositionsList.ImageList = null;
            this.PositionsList.ItemHeight = 18;
            this.PositionsList.ItemWordWrap = false;
            this.PositionsList.Location = new System.Drawing.Point(12, 268);
            this.PositionsList.Name = "PositionsList";
            this.PositionsList.Selectable = true;
            this.PositionsList.SelectedIndex = 0;
            this.PositionsList.SelectedTextColor = System.Drawing.Color.White;
            this.PositionsList.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(180)))), ((int)(((byte)(66)))));
            this.PositionsList.ShowBorder = true;
            this.PositionsList.ShowFocusRect = false;
            this.PositionsList.Size = new System.Drawing.Size(534, 352);
            this.PositionsList.SortType = JuLIStage.SortTypes.InsertionSort;
            this.PositionsList.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.PositionsList.SuperFlatHeaderForeColor = System.Drawing.Color.White;
            this.PositionsList.TabIndex = 198;
            this.PositionsList.Text = "controlList21";
            this.PositionsList.SelectedIndexChanged += new JuLIStage.ControlList2.ClickedEventHandler(this.PositionsList_SelectedIndexChanged);
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(429, 643);
            this.btnApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(117, 42);
            this.btnApply.SubTag = null;
            this.btnApply.TabIndex = 84;
            this.btnApply.TabStop = false;
            this.btnApply.Text = "OK";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApply_MouseUp);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(306, 643);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 42);
            this.btnCancel.SubTag = null;
            this.btnCancel.TabIndex = 200;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 699);
            this.panel1.TabIndex = 201;
            this.panel1.Tag = "P1";
            // 
            // FormOptionPositionEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::JuLIStage.Properties.Resources.pe_background;
            this.ClientSize = new System.Drawing.Size(565, 699);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPositionDelete);
            this.Controls.Add(this.PositionsList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picPlate);
            this.Controls.Add(this.picWell);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormOptionPositionEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FormOptionParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picWell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }


}

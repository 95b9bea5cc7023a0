/*
 * Previews how a compound concentration (type 1) or a cell seeding density (type 2) is laid onto a
 * plate grid, and writes the resulting labels and colors into the caller's m_CellStatus. The
 * caller builds the form with a type and grid size, and may set bSquared, m_CellStatus and
 * m_Param.m_DisplayName before the form loads. Load fills in defaults, sizes the picture with
 * InitPlateMap, and only then enables drawing. Every input change calls DrawPlateMap, which reads
 * all controls back into m_Param, renders a fresh bitmap and updates m_CellStatus. With bSquared
 * the plate is cut into bands along the chosen direction, each with its own diluted value;
 * otherwise only the selected wells are tinted and labelled with one value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
    public partial class FormPlateMapApply : Form
    {
        /// <summary>
        /// Settings shared between the controls and DrawPlateMap; the caller can read them after
        /// the dialog closes.
        /// </summary>
        public class MapParameter
        {
            public enum DilutionWay { ToptoBottom = 0, BottomtoTop, LefttoRight, RighttoLeft }

            /// <summary>
            /// m_Row counts cells along the x axis and m_Col along the y axis; m_CellStatus is
            /// indexed [row, col] in the same sense.
            /// </summary>
            public int m_Row;
            public int m_Col;
            public DilutionWay m_DilutionWay = DilutionWay.ToptoBottom;
            /// <summary>
            /// True for the two vertical directions, where the bands stack down the y axis and the
            /// group size must divide m_Col.
            /// </summary>
            public bool m_bVertical = false;
            public bool m_bDilution = false;
            /// <summary>
            /// Number of cells per dilution band along the dilution axis, not the number of bands.
            /// </summary>
            public int m_nGroupDivide = 1;
            /// <summary>
            /// Pixel side of one square cell, set by InitPlateMap and used for every coordinate in
            /// DrawPlateMap.
            /// </summary>
            public int m_nSubSize = 0;
            public Color m_DilutionColor = Color.White;
            public string m_DisplayName = "";
            public string m_Description = "";
            public double m_Value = 0.0;
            public string m_Factor = "";
            /// <summary>
            /// Text suffix such as " (1)" that is appended to cell labels when m_nPassage is not
            /// zero.
            /// </summary>
            public string m_Passage = "";
            public double m_nPassage = 0.0;
            public double m_Step = 0.0;
            /// <summary>
            /// Index into cmbmethod: 0 divides by m_Step at each step, 1 subtracts m_Step, and 2
            /// leaves the computed value at 0.
            /// </summary>
            public int m_Method = 0;
        }

        /// <summary>
        /// 1 selects the compound panel and concentration formatting; 2 selects the cell panel and
        /// seeding-density formatting.
        /// </summary>
        int nType = 0;
        /// <summary>
        /// Chooses band layout over the whole plate instead of marking only the selected wells; it
        /// must be set before Load, which reads it to disable the dilution panels.
        /// </summary>
        public bool bSquared = false;
        public CellStatus[,] m_CellStatus = null;
        public MapParameter m_Param = null;

        /// <summary>
        /// Stays false until Load has initialised the controls and called InitPlateMap. Setting
        /// control values in Load fires their change events, and an early draw would run before
        /// m_nSubSize is set or before the factor combo has a selected item.
        /// </summary>
        bool m_bDraw = false;
        /// <summary>
        /// Sets the default dilution color to full red and green with no blue; this is the base hue
        /// for the band ramp.
        /// </summary>
        public FormPlateMapApply(int ntype, int nrow, int ncol)
        {
            InitializeComponent();
            m_Param = new MapParameter();
            m_Param.m_Row = nrow;
            m_Param.m_Col = ncol;
            m_Param.m_DilutionColor = Color.FromArgb(0xff, 0xff, 0x00);
            nType = ntype;
        }

        private void FormPlateMapAdd_Load(object sender, EventArgs e)
        {
            // The radio and group-count values set below fire change handlers, but DrawPlateMap
            // returns at once because m_bDraw is still false.
            m_Param.m_DilutionWay = MapParameter.DilutionWay.ToptoBottom;
            m_Param.m_bVertical = true;
            // The group-count field still holds its default of 1 at this point.
            numericUpDown.Value = m_Param.m_nGroupDivide;

            chkDilution.InitImageButton(new Bitmap[] {
                STATLibrary.Properties.Resources.step1_on_누르기전,
                STATLibrary.Properties.Resources.step1_on_누른후,
                STATLibrary.Properties.Resources.step1_on_누르기전 });

            // Shows the number of cells along the dilution axis, which is m_Col for the default
            // vertical direction.
            lblCellcount.Text = (m_Param.m_bVertical ? m_Param.m_Col : m_Param.m_Row).ToString();

            // Fires Dilution_CheckedChanged, which resets the group count to 1 and caps it at
            // m_Col.
            ToptoBottom.Checked = true;

            var tlittle = "";
            if (nType == 1)
            {
                tlittle = "Add Compound Concentration or Dilution";
                m_Param.m_Value = 100.0;
                m_Param.m_Factor = "mg/ml";
                numericUpDownCompound.Value = 100;
                cmbCompoundFactor.SelectedIndex = 0;
                // m_DisplayName here is whatever the caller assigned to m_Param after
                // construction.
                lblCompoundDetail.Text = string.Format("{0} to the selected wells.", m_Param.m_DisplayName);

                panCompound.Visible = true;
                panCellType.Visible = false;
                panCompound.Dock = DockStyle.Fill;
            }
            else if (nType == 2)
            {
                tlittle = string.Format("Adding {0} cells to plate", m_Param.m_DisplayName);
                m_Param.m_nPassage = 1.0;
                m_Param.m_Passage = string.Format(" ({0})", m_Param.m_nPassage);
                numericUpDownCellPassage.Value = 1;
                m_Param.m_Value = 35000.0;
                m_Param.m_Factor = "cell / well";
                numericUpDownCell.Value = 35000;
                cmbCellFactor.SelectedIndex = 0;

                panCompound.Visible = false;
                panCellType.Visible = true;
                panCellType.Dock = DockStyle.Fill;
            }
            // For any type other than 1 or 2 the title is empty and both panels keep their
            // designer visibility.
            this.Text = tlittle;

            m_Param.m_Method = 0;
            cmbmethod.SelectedIndex = 0;

            // This value is replaced by numericUpDown's value whenever the dilution toggle or the
            // group count changes; when dilution is off, DrawPlateMap ignores it.
            m_Param.m_nGroupDivide = 2;

            // Without band layout, dilution makes no sense, so both dilution panels stay disabled
            // and chkDilution cannot be toggled.
            if (!bSquared)
            {
                panDilution1.Enabled = false;
                panDilution2.Enabled = false;
            }

            m_bDraw = true;
            // InitPlateMap must run before the first DrawPlateMap, because the draw uses
            // m_nSubSize and the picture size.
            InitPlateMap();
            DrawPlateMap();
        }

        /// <summary>
        /// Wired to all four radios, so it also runs for the radio that becomes unchecked; it reads
        /// whichever radio is checked.
        /// </summary>
        private void Dilution_CheckedChanged(object sender, EventArgs e)
        {
            if (ToptoBottom.Checked)
            {
                m_Param.m_DilutionWay = MapParameter.DilutionWay.ToptoBottom;
            }
            else if (BottomtoTop.Checked)
            {
                m_Param.m_DilutionWay = MapParameter.DilutionWay.BottomtoTop;
            }
            else if (LefttoRight.Checked)
            {
                m_Param.m_DilutionWay = MapParameter.DilutionWay.LefttoRight;
            }
            else if (RighttoLeft.Checked)
            {
                m_Param.m_DilutionWay = MapParameter.DilutionWay.RighttoLeft;
            }
            m_Param.m_bVertical = (m_Param.m_DilutionWay == MapParameter.DilutionWay.ToptoBottom) || (m_Param.m_DilutionWay == MapParameter.DilutionWay.BottomtoTop);

            // Resetting to 1 before lowering Maximum keeps Value within range, and it fires
            // numericUpDown_ValueChanged, which redraws once already.
            numericUpDown.Value = 1;
            numericUpDown.Maximum = m_Param.m_bVertical ? m_Param.m_Col : m_Param.m_Row;
            m_Param.m_nGroupDivide = (int)numericUpDown.Value;

            lblCellcount.Text = (m_Param.m_bVertical ? m_Param.m_Col : m_Param.m_Row).ToString();
            DrawPlateMap();
        }

        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            m_Param.m_nGroupDivide = (int)numericUpDown.Value;
            DrawPlateMap();
        }

        /// <summary>
        /// Picks the largest square cell that fits both axes and centres the picture. Example: a
        /// 1070x530 panel and a 12x8 grid give min(1070/12, 530/8) = min(89, 66) = 66, an image of
        /// 792x528 placed at (139, 1). A zero row or column count would divide by zero.
        /// </summary>
        void InitPlateMap()
        {

            Size sPanMap = panPlateMap.Size;
            int x = sPanMap.Width / m_Param.m_Row;
            int y = sPanMap.Height / m_Param.m_Col;
            m_Param.m_nSubSize = x < y ? x : y;
            Size sMapImage = new Size(m_Param.m_nSubSize * m_Param.m_Row, m_Param.m_nSubSize * m_Param.m_Col);
            picPlateMap.Size = sMapImage;
            picPlateMap.Location = new Point((panPlateMap.Size.Width - picPlateMap.Size.Width) / 2, (panPlateMap.Size.Height - picPlateMap.Size.Height) / 2);
        }

        void DrawPlateMap()
        {
            if (!m_bDraw)
                return;

            Size sMap = picPlateMap.Size;
            Bitmap m_OrgBmp = new Bitmap(sMap.Width, sMap.Height);
            PlateMap.HsvColor dilutioncolor = PlateMap.HsvColor.FromRgb(m_Param.m_DilutionColor);


            // Every draw copies the current control values into m_Param, so m_Param always matches
            // the last preview when the dialog closes.
            if (nType == 1)
            {
                m_Param.m_Value = (double)numericUpDownCompound.Value;
                m_Param.m_Factor = cmbCompoundFactor.SelectedItem.ToString();
            }
            else if (nType == 2)
            {
                m_Param.m_Value = (double)numericUpDownCell.Value;
                m_Param.m_Factor = cmbCellFactor.SelectedItem.ToString();
                m_Param.m_nPassage = (double)numericUpDownCellPassage.Value;
                m_Param.m_Passage = string.Format(" ({0})", m_Param.m_nPassage);
            }
            m_Param.m_Step = (double)numericUpDownStep.Value;
            m_Param.m_Method = cmbmethod.SelectedIndex;


            int defg = 10;
            int defgN = 15;
            int nmin = 0;
            int nmax = 1;
            float calg = 0;
            string tlittle = "";
            SizeF tSize = SizeF.Empty;
            using (Graphics gg = Graphics.FromImage(m_OrgBmp))
            {
                using (Pen p = new Pen(Color.FromArgb(150, 150, 150, 150), 1.0f))
                {
                    using (Font f = new Font("Segoe UI", 10.0f))
                    {
                        // Interior grid lines only, because the loops start at 1 and stop before
                        // the last index.
                        for (int row = 1; row < m_Param.m_Row; row++)
                        {
                            int x = m_Param.m_nSubSize * row;
                            gg.DrawLine(p, new Point(x, 0), new Point(x, sMap.Height));
                        }
                        for (int col = 1; col < m_Param.m_Col; col++)
                        {
                            int y = m_Param.m_nSubSize * col;
                            gg.DrawLine(p, new Point(0, y), new Point(sMap.Width, y));
                        }


                        if (bSquared)
                        {
                            int iDiv = 1; // 그룹수 
                            // ncnt is the number of cells per band. A size that does not divide
                            // the axis falls back to 1, and with dilution off the whole axis
                            // becomes one band.
                            int ncnt = m_Param.m_nGroupDivide;
                            if (m_Param.m_bVertical)
                            {
                                if (m_Param.m_Col % ncnt != 0) ncnt = 1;
                                if (!m_Param.m_bDilution) ncnt = m_Param.m_Col;
                            }
                            else
                            {
                                if (m_Param.m_Row % ncnt != 0) ncnt = 1;
                                if (!m_Param.m_bDilution) ncnt = m_Param.m_Row;
                            }

                            // Example: m_Col = 8 and 2 cells per band, vertical, gives iDiv = 4
                            // bands, each full width and 2 * m_nSubSize pixels tall.
                            iDiv = m_Param.m_bVertical ? m_Param.m_Col / ncnt : m_Param.m_Row / ncnt;

                            int dx = m_Param.m_bVertical ? sMap.Width : m_Param.m_nSubSize * ncnt;
                            int dy = m_Param.m_bVertical ? m_Param.m_nSubSize * ncnt : sMap.Height;

                            // The saturation ramp spreads iDiv steps over iDiv + 5 slots, so the
                            // colors never reach the extremes of 0 or 1.
                            defg = iDiv;
                            defgN = iDiv + 5;
                            calg = (float)(nmax - nmin) / defgN;

                            for (int g = 0; g < iDiv; g++)
                            {
                                // Example for iDiv = 4: calg = 1/9, so z runs 6.5/9, 5.5/9, 4.5/9,
                                // 3.5/9 and the first band is the most saturated. The reversed
                                // directions use g in place of iDiv - g, so saturation rises along
                                // the band order instead.
                                float z = (float)(((iDiv - g) + (defgN - defg) / 2.0) * calg);
                                if ((m_Param.m_bVertical && m_Param.m_DilutionWay == MapParameter.DilutionWay.BottomtoTop) ||
                                    (!m_Param.m_bVertical && m_Param.m_DilutionWay == MapParameter.DilutionWay.RighttoLeft))
                                    z = (float)((g + (defgN - defg) / 2.0) * calg);
                                // z takes the middle component between the base color's H and V.
                                PlateMap.HsvColor hsv = new PlateMap.HsvColor(dilutioncolor.H, z, dilutioncolor.V);
                                Color color = PlateMap.HsvColor.ToRgb(hsv);

                                Rectangle rrr = Rectangle.Empty;
                                if (m_Param.m_bVertical)
                                {
                                    rrr = new Rectangle(0, dy * g, dx, dy);
                                }
                                else
                                {
                                    rrr = new Rectangle(dx * g, 0, dx, dy);
                                }

                                using (SolidBrush br = new SolidBrush(Color.FromArgb(200, color)))
                                {
                                    gg.FillRectangle(br, rrr);
                                }
                                using (Pen pen = new Pen(Color.Black, 1.0f))
                                {
                                    gg.DrawRectangle(pen, rrr);
                                }

                                tlittle = m_Param.m_DisplayName;
                                if (nType == 2 && m_Param.m_nPassage != 0)
                                    tlittle += m_Param.m_Passage;
                                double dvalue = 0;
                                // iindex counts steps from the end where dilution starts; for
                                // Bottom to Top and Right to Left the last band is step 0.
                                int iindex = g;
                                if ((m_Param.m_bVertical && m_Param.m_DilutionWay == MapParameter.DilutionWay.BottomtoTop) ||
                                    (!m_Param.m_bVertical && m_Param.m_DilutionWay == MapParameter.DilutionWay.RighttoLeft))
                                    iindex = iDiv - g - 1;
                                // Example with value 100 and step 2 at iindex 3: dividing gives
                                // 100 / 2^3 = 12.5, and subtracting gives 100 - 3*2 = 94.
                                if (m_Param.m_Method == 0) // "Dilute by" :
                                    dvalue = m_Param.m_Value / Math.Pow(m_Param.m_Step, iindex);
                                else if (m_Param.m_Method == 1) // "Subtract" 
                                    dvalue = m_Param.m_Value - iindex * m_Param.m_Step;

                                string strvalue = "";
                                if (nType == 1)
                                {
                                    // Values of 10000 or more, or below 0.01 (which includes 0),
                                    // use two-digit scientific notation; others show two decimals.
                                    if (dvalue >= 10000)
                                        strvalue = dvalue.ToString("e2");
                                    else if (dvalue < 0.01)
                                        strvalue = dvalue.ToString("E2");
                                    else
                                        strvalue = dvalue.ToString("0.00");
                                }
                                else if (nType == 2)
                                {
                                    // Multiples of 100 from 1000 upward are shortened, e.g. 35000
                                    // becomes "35K" and 1500 becomes "1.5K"; other values are
                                    // padded to at least two digits, e.g. 5 becomes "05".
                                    if (dvalue >= 1000)
                                    {
                                        if (dvalue % 100 == 0)
                                            strvalue = (dvalue / 1000.0).ToString("0.#") + "K";
                                        else
                                            strvalue = dvalue.ToString("00");
                                    }
                                    else
                                        strvalue = dvalue.ToString("00");
                                }

                                // The value, and then the unit, move to a new line whenever
                                // appending them on the same line would be wider than the band.
                                tSize = gg.MeasureString(string.Format("{0} {1}", tlittle, strvalue), f);

                                if (tSize.Width > dx)
                                    tlittle = string.Format("{0}\r\n{1}", tlittle, strvalue);
                                else
                                    tlittle = string.Format("{0} {1}", tlittle, strvalue);

                                tSize = gg.MeasureString(string.Format("{0} {1}", tlittle, m_Param.m_Factor), f);
                                if (tSize.Width > dx)
                                    tlittle = string.Format("{0}\r\n{1}", tlittle, m_Param.m_Factor);
                                else
                                    tlittle = string.Format("{0} {1}", tlittle, m_Param.m_Factor);
                                tSize = gg.MeasureString(tlittle, f);

                                // Leftover space, clamped at 0, is halved to centre the text; text
                                // larger than the band starts at its top-left corner.
                                PointF ppp = new PointF(rrr.Width - tSize.Width, rrr.Height - tSize.Height);
                                if (ppp.X < 0.0f)
                                    ppp.X = 0.0f;
                                if (ppp.Y < 0.0f)
                                    ppp.Y = 0.0f;


                                gg.DrawString(tlittle, f, Brushes.Black, rrr.X + ppp.X / 2, rrr.Y + ppp.Y / 2);

                                // Writes the band's label and color into each cell whose centre
                                // lies inside the band; these writes are the result the caller
                                // uses. Every cell reached here is dereferenced, so in this mode
                                // m_CellStatus must be fully populated.
                                for (int col = 0; col < m_Param.m_Col; col++)
                                {
                                    for (int row = 0; row < m_Param.m_Row; row++)
                                    {
                                        int xx = row * m_Param.m_nSubSize + (int)(m_Param.m_nSubSize / 2.0);
                                        int yy = col * m_Param.m_nSubSize + (int)(m_Param.m_nSubSize / 2.0);
                                        if (rrr.Contains(new Point(xx, yy)))
                                        {
                                            m_CellStatus[row, col].m_Label = tlittle;
                                            m_CellStatus[row, col].m_Color = color;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // templabel marks selected wells with 1 and all others with 0; null
                            // entries count as unselected and get no gray background.
                            int[,] templabel = new int[m_Param.m_Row, m_Param.m_Col];
                            for (int col = 0; col < m_Param.m_Col; col++)
                            {
                                for (int row = 0; row < m_Param.m_Row; row++)
                                {
                                    if (m_CellStatus[row, col] != null)
                                    {
                                        Rectangle remark = new Rectangle(m_Param.m_nSubSize * row, m_Param.m_nSubSize * col, m_Param.m_nSubSize, m_Param.m_nSubSize);
                                        using (SolidBrush br = new SolidBrush(Color.FromArgb(200, Color.FromArgb(225, 225, 225))))
                                        {
                                            gg.FillRectangle(br, remark);
                                        }
                                        templabel[row, col] = m_CellStatus[row, col].m_bSelected ? 1 : 0;
                                    }
                                    else
                                    {
                                        templabel[row, col] = 0;
                                    }
                                }
                            }
                            int count = 0;
                            // Selected cells are grouped below by the value that MarkingLabel
                            // stores for them.
                            templabel = PlateMap.PlateCellGroup.MarkingLabel(templabel, m_Param.m_Row, m_Param.m_Col, out count);

                            Dictionary<int, List<Point>> cellgroups = new Dictionary<int, List<Point>>();
                            for (int col = 0; col < m_Param.m_Col; col++)
                            {
                                for (int row = 0; row < m_Param.m_Row; row++)
                                {
                                    if (m_CellStatus[row, col] == null) continue;
                                    bool bsel = m_CellStatus[row, col].m_bSelected;
                                    Rectangle remark = new Rectangle(m_Param.m_nSubSize * row, m_Param.m_nSubSize * col, m_Param.m_nSubSize, m_Param.m_nSubSize);
                                    if (bsel)
                                    {
                                        if (!cellgroups.ContainsKey(templabel[row, col]))
                                            cellgroups.Add(templabel[row, col], new List<Point>());
                                        cellgroups[templabel[row, col]].Add(new Point(row, col));
                                        using (SolidBrush br = new SolidBrush(Color.FromArgb(200, m_Param.m_DilutionColor)))
                                        {
                                            gg.FillRectangle(br, remark);
                                        }
                                        using (Pen pen = new Pen(Color.FromArgb(29, 29, 29), 1.0f))
                                        {
                                            // Each edge is drawn only where the neighbour is
                                            // off-grid, null or unselected, so a block of adjacent
                                            // selected wells gets one outline. Here col - 1 is the
                                            // cell above and row - 1 the cell to the left.
                                            if (col == 0 || m_CellStatus[row, col - 1] == null || !m_CellStatus[row, col - 1].m_bSelected)
                                                gg.DrawLine(pen, remark.X, remark.Y, remark.Right, remark.Y);
                                            if (col == m_Param.m_Col - 1 || m_CellStatus[row, col + 1] == null || !m_CellStatus[row, col + 1].m_bSelected)
                                                gg.DrawLine(pen, remark.X, remark.Bottom, remark.Right, remark.Bottom);
                                            if (row == 0 || m_CellStatus[row - 1, col] == null || !m_CellStatus[row - 1, col].m_bSelected)
                                                gg.DrawLine(pen, remark.X, remark.Y, remark.X, remark.Bottom);
                                            if (row == m_Param.m_Row - 1 || m_CellStatus[row + 1, col] == null || !m_CellStatus[row + 1, col].m_bSelected)
                                                gg.DrawLine(pen, remark.Right, remark.Y, remark.Right, remark.Bottom);
                                        }
                                    }
                                }
                            }
                            if (cellgroups.Count > 0)
                            {
                                // All groups share a single label, because no dilution is applied
                                // in this mode.
                                tlittle = m_Param.m_DisplayName;
                                string strvalue = "";
                                if (nType == 1)
                                {
                                    if (m_Param.m_Value >= 10000)
                                        strvalue = m_Param.m_Value.ToString("e2");
                                    else if (m_Param.m_Value < 0.01)
                                        strvalue = m_Param.m_Value.ToString("E2");
                                    else
                                        strvalue = m_Param.m_Value.ToString("0.00");
                                }
                                else if (nType == 2)
                                {
                                    if (m_Param.m_Value >= 1000)
                                    {
                                        if (m_Param.m_Value % 100 == 0)
                                            strvalue = (m_Param.m_Value / 1000.0).ToString("0.#") + "K";
                                        else
                                            strvalue = m_Param.m_Value.ToString("00");
                                    }
                                    else
                                        strvalue = m_Param.m_Value.ToString("00");
                                }
                                // The measured sizes here are not used; the label is always built
                                // on one line.
                                tSize = gg.MeasureString(string.Format("{0} {1}", tlittle, strvalue), f);
                                tlittle = string.Format("{0} {1}", tlittle, strvalue);
                                tSize = gg.MeasureString(string.Format("{0} {1}", tlittle, m_Param.m_Factor), f);
                                tlittle = string.Format("{0} {1}", tlittle, m_Param.m_Factor);
                                foreach (var k in cellgroups)
                                {
                                    // The bounding box is in cell indices; starting the minimum at
                                    // the pixel size works because every index is smaller.
                                    int nMinX = sMap.Width;
                                    int nMinY = sMap.Height;
                                    int nMaxX = 0;
                                    int nMaxY = 0;
                                    foreach (var pt in k.Value)
                                    {
                                        if (pt.X < nMinX) nMinX = pt.X;
                                        if (pt.Y < nMinY) nMinY = pt.Y;
                                        if (pt.X > nMaxX) nMaxX = pt.X;
                                        if (pt.Y > nMaxY) nMaxY = pt.Y;
                                        m_CellStatus[pt.X, pt.Y].m_Label = tlittle;
                                        m_CellStatus[pt.X, pt.Y].m_Color = m_Param.m_DilutionColor;
                                    }
                                    // The midpoint uses integer division, e.g. indices 1 to 4 give
                                    // 1 + 3/2 = 2.
                                    int cx = nMinX + (nMaxX - nMinX) / 2;
                                    int cy = nMinY + (nMaxY - nMinY) / 2;

                                    Point tt = Point.Empty;
                                    double dsum = sMap.Width * sMap.Height;
                                    foreach (var pt in k.Value)
                                    {
                                        // The score is the product of the x and y distances, so
                                        // any cell that shares a row or column with the midpoint
                                        // scores 0, and the first such cell in the list wins.
                                        // Example: cells (0,0), (1,0), (2,0) give midpoint (1,0),
                                        // and the label goes on (0,0).
                                        if (dsum > Math.Abs(cx - pt.X) * Math.Abs(cy - pt.Y))
                                        {
                                            dsum = Math.Abs(cx - pt.X) * Math.Abs(cy - pt.Y);
                                            tt = pt;
                                        }
                                    }

                                    tSize = gg.MeasureString(tlittle, f);
                                    // The text is centred on that one cell and may spill over its
                                    // neighbours.
                                    gg.DrawString(tlittle, f, Brushes.Black, m_Param.m_nSubSize * tt.X + (m_Param.m_nSubSize - tSize.Width) / 2, m_Param.m_nSubSize * tt.Y + (m_Param.m_nSubSize - tSize.Height) / 2);
                                }
                            }


                        }



                    }
                }
            }
            // Each draw creates a new bitmap, so the previous one is disposed before it is
            // replaced to release its GDI resources.
            if (picPlateMap.Image != null) picPlateMap.Image.Dispose();
            picPlateMap.Image = null;
            picPlateMap.Image = m_OrgBmp;

        }

        /// <summary>
        /// Flips chkDilution's lock state and uses the resulting m_bLock as the dilution flag,
        /// which enables the detailed dilution panel and reloads the group size from the control.
        /// </summary>
        private void chkDilution_MouseUp(object sender, MouseEventArgs e)
        {
            chkDilution.SetImageLock(!chkDilution.m_bLock);
            m_Param.m_bDilution = chkDilution.m_bLock;

            panDilution2.Enabled = m_Param.m_bDilution;
            m_Param.m_nGroupDivide = (int)numericUpDown.Value;

            DrawPlateMap();
        }

        /// <summary>
        /// m_Param and m_CellStatus were already updated by the last redraw, so both buttons only
        /// set the result; with a modal dialog this also closes the form.
        /// </summary>
        private void btnApply_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// These handlers only redraw, because DrawPlateMap itself reads every control value into
        /// m_Param.
        /// </summary>
        private void cmbmethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawPlateMap();
        }

        private void numericUpDownStep_ValueChanged(object sender, EventArgs e)
        {
            DrawPlateMap();
        }

        private void numericUpDownCompound_ValueChanged(object sender, EventArgs e)
        {
            DrawPlateMap();
        }

        private void cmbfactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawPlateMap();
        }

        private void numericUpDownCellPassage_ValueChanged(object sender, EventArgs e)
        {
            DrawPlateMap();
        }

        private void numericUpDownCell_ValueChanged(object sender, EventArgs e)
        {
            DrawPlateMap();
        }

        private void cmbCellFactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawPlateMap();
        }



        /// <summary>
        /// One well's state: the caller supplies m_Key and m_bSelected, and DrawPlateMap writes
        /// m_Label and m_Color.
        /// </summary>
        public class CellStatus
        {
            public string m_Label = null;
            public Color m_Color = Color.White;
            public bool m_bSelected = false;
            public string m_Key = null;
            public CellStatus(string _key)
            {
                m_Key = _key;
                m_Label = null;
                m_bSelected = false;
            }
        }
    }
}

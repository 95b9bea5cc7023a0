/*
 * Renders one well position's analysis results as a two-row table bitmap, and handles the buttons
 * and panel used when exporting such results. DisplayResultImage looks up the well in
 * GraphValue.m_AnalysisValues and then the position in PositionValues. It reads each measurement
 * through a chain of measurement key, channel, image index and unit slot, and scales it by a
 * factor from PlateMap.Unit. It makes two passes over the same option flags from m_ResultOption: a
 * sizing pass sums column widths into the bitmap width, then a drawing pass lays out those columns
 * from left to right. The button handlers share lock state on the export buttons: opening the
 * export panel clears the m_ExportPointInfo selections and locks buttons, and closing it, by
 * button or by focus loss, unlocks Save As.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Vessel;

using Control = STATLibrary.Control;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        /// <summary>
        /// Builds the result table as a bitmap for one position of one well. The top row holds
        /// labels and the bottom row holds the value of image nImageSelectedIndex on channel
        /// nSelectChannel. Column visibility comes from m_ResultOption[nchannel], so the options
        /// and the data can come from different channel indexes. Returns null, with resultArea left
        /// empty, when the well or the position key has no entry. Otherwise resultArea covers the
        /// whole bitmap. The caller owns the returned bitmap and must dispose it.
        /// </summary>
        private Bitmap DisplayResultImage(Information.AnalysisType analysisType, string wellString, int pointIndex, int nSelectChannel, int nImageSelectedIndex, out Rectangle resultArea, int nchannel)
        {
            // An out parameter must be assigned before the method can return, so it is set here
            // ahead of both early exits and of the missing-position path, which all leave it
            // Empty.
            resultArea = Rectangle.Empty;

            // The key is tested first so that the indexer on the next line runs only for a well
            // that has stored analysis results; a well without results simply yields null.
            if (GraphValue.m_AnalysisValues.ContainsKey(wellString) == false)
                return null;

            // analysisValue groups every measured position of this well, and its PositionValues
            // member is searched below with the padded position key.
            var analysisValue = GraphValue.m_AnalysisValues[wellString];

            // The position key is the well string followed by the point index padded to five
            // digits. For example, well "A01" with point 7 gives "A0100007". The same string is
            // reused at the start of the Position_Cycle cell text.
            var strIndex = wellString + pointIndex.ToString("00000");

            // yFactor is overwritten by each column block before use, so the 0.0 start value never
            // reaches a displayed number.
            double yFactor = 0.0;
            // yIndex is the unit slot shared by the factor, format, unit text and stored value
            // lookups; every column block sets it before any of those calls.
            int yIndex = 0;
            // yStringFormat is replaced by each column block, and it doubles as the fallback text
            // when a value is missing, so whatever format PlateMap.Unit returns is also what a
            // blank cell shows.
            string yStringFormat = "00";
            // strPositionCycle_Label is reused as the header text of every column in turn; its
            // start value is overwritten before the first DrawString.
            string strPositionCycle_Label = "0";
            // strPositionCycle_Data is likewise reused as the data-row text of every column, and
            // is always assigned before it is measured.
            string strPositionCycle_Data = "0";
            // strUnit carries the unit text between calls, so a column that skips setting it still
            // holds the previous column's value.
            string strUnit = "00";

            // Despite its name, width holds the full measured size of the last string; both Width
            // and Height are read for horizontal and vertical centring.
            SizeF width = SizeF.Empty;

            // result stays null unless the position key is found, so a missing position returns
            // null just like a missing well.
            Bitmap result = null;

            // Only this branch allocates the bitmap; when the position key is absent nothing is
            // drawn and the method falls through to return null.
            if (analysisValue.PositionValues.ContainsKey(strIndex))
            {

                // value.Value maps a measurement key such as PlateMap.DIAMETER to an entry whose
                // Value is indexed by channel, then by image index, then by unit slot, giving the
                // stored number.
                var value = analysisValue.PositionValues[strIndex];
                // m_ResultOption is indexed with nchannel, not nSelectChannel; options decides
                // both which columns appear and which unit slot each column uses.
                var options = m_ResultOption[nchannel];
                // widthPartten accumulates the bitmap width in pixels over the sizing pass and is
                // then padded to a multiple of 4.
                int widthPartten = 0;

                // The header row is 100 pixels tall and the data row under it is 65, so the bitmap
                // height is always 165. Two-line labels such as the density and closure headers
                // rely on the 100-pixel header height to fit.
                int rectheightCommon = 100;
                // The data row therefore spans y = 100 to y = 165, and every value is centred
                // vertically within those 65 pixels.
                int rectheightData = 65;

                // The Position_Cycle column is 220 pixels wide and holds both the "Position_Cycle"
                // label and the position-image text drawn in the 16pt font.
                int rectwPositionCycle = 220;
                // All six single-spheroid columns share this width of 272, so their total width
                // depends only on how many are switched on.
                int rectwUmPixel = 272;

                // Each scratch column has its own width, sized for its label text. Single-spheroid
                // columns all share rectwUmPixel instead.
                int rectwCellConfluence   = 260;                // Scratch (Wound healing） 분석에서 선택적으로 출력
                int rectwWoundConfluence  = 300;                // Scratch (Wound healing） 분석에서 선택적으로 출력
                int rectwWoundArea        = 233;                // Scratch (Wound healing） 분석에서 선택적으로 출력
                int rectwWoundWidth       = 300;                // Scratch (Wound healing） 분석에서 선택적으로 출력
                int rectwDensity          = 354;                // Scratch (Wound healing） 분석에서 선택적으로 출력
                int rectwClosure          = 353;                // Scratch (Wound healing） 분석에서 선택적으로 출력

                // The Position_Cycle column is always present, so the narrowest possible image is
                // 220 pixels wide (already a multiple of 4) by 165 high, even when no measurement
                // option is set.
                widthPartten += rectwPositionCycle;

                // The widths added here must match, option for option and in the same order, the
                // widths that the drawing pass adds to widthProcessed. If a column is added here
                // without its drawing block, or the other way round, cells are drawn past the
                // bitmap edge or leave an unused strip.
                if(analysisType == Information.AnalysisType.Single_Spheroid)
                {
                    // Example: diameter and area on, the rest off, gives 220 + 272 + 272 = 764,
                    // which is already a multiple of 4, so no padding column is added.
                    if (options.m_bDiameter == true)
                        widthPartten += rectwUmPixel;
                    if (options.m_bPerimeter == true)
                        widthPartten += rectwUmPixel;
                    if (options.m_bArea == true)
                        widthPartten += rectwUmPixel;
                    if (options.m_bVolumn == true)
                        widthPartten += rectwUmPixel;
                    if (options.m_bIntensity == true)
                        widthPartten += rectwUmPixel;
                    if (options.m_bCircularity == true)
                        widthPartten += rectwUmPixel;
                }
                else if (analysisType == Information.AnalysisType.Scratch)
                {
                    // Example with all six scratch columns on: 220 + 260 + 300 + 233 + 300 + 354 +
                    // 353 = 2020, and 2020 % 4 = 0, so the bitmap is exactly 2020 pixels wide. For
                    // an analysis type that is neither spheroid nor scratch, both branches are
                    // skipped and the width stays at 220.
                    if (options.m_bCellConfluence == true)
                        widthPartten += rectwCellConfluence;
                    if (options.m_bWoundConfluence == true)
                        widthPartten += rectwWoundConfluence;
                    if (options.m_bWoundArea == true)
                        widthPartten += rectwWoundArea;
                    if (options.m_bWoundWidth == true)
                        widthPartten += rectwWoundWidth;
                    if (options.m_bRelativeWoundDensity == true)
                        widthPartten += rectwDensity;
                    if (options.m_bSpeedofWoundClosure == true)
                        widthPartten += rectwClosure;
                }
                
                // Rounds the bitmap width up to a multiple of 4 pixels. Example: only
                // Position_Cycle and Wound Area gives 220 + 233 = 453, and 453 % 4 = 1, so 3 is
                // added to make 456. The padding column on the right keeps the background colour
                // and gets no cell border.
                if (widthPartten % 4 != 0)
                    widthPartten += (4 - widthPartten % 4);

                // widthProcessed is declared here but set to 0 again inside the drawing block
                // before it is first read.
                int widthProcessed = 0;

                // The bitmap height is the fixed 100 + 65 = 165, and its width is the padded total
                // from the sizing pass.
                result = new Bitmap(widthPartten, rectheightCommon + rectheightData);
                if (result == null)
                    return null;


                // The Graphics object is disposed at the end of this block, before resultArea is
                // set, while the bitmap itself is kept and handed to the caller.
                using (var g = Graphics.FromImage(result))
                {
                    // A white one-pixel pen draws every cell border in both rows.
                    using (var pen = new Pen(Color.FromArgb(255, 255, 255), 1.0f))
                    {
                        // The white brush is used for all text, both labels and values.
                        using (var brush = new SolidBrush(Color.FromArgb(255, 255, 255)))
                        {
                            // bgBrush supplies the dark fill used only for the header band.
                            using (var bgBrush = new SolidBrush(Color.FromArgb(0x1d, 0x1d, 0x1d)))
                            {
                                // f (16pt) is used for every label and for the Position_Cycle data
                                // text, and f1 (19pt) for the measurement values; both fonts are
                                // disposed together at the end of this block.
                                using (var f = new Font("Segoe UI", 16))
                                using (var f1 = new Font("Segoe UI", 19))
                                {
                                    // The whole bitmap, including the data row and any padding
                                    // column, is cleared to the lighter grey first. After that,
                                    // only the header band is filled with the darker 0x1d grey.
                                    g.Clear(Color.FromArgb(0x31, 0x31, 0x31));
                                    // Anti-aliased grid-fit text is set before any DrawString
                                    // call. Setting it later would leave the earlier text drawn
                                    // with the default hint.
                                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                                    // The fill spans the full padded width, so the padding strip
                                    // on the right is dark in the header row too, even though no
                                    // cell border is drawn there.
                                    g.FillRectangle(bgBrush, 0, 0, widthPartten, rectheightCommon);

                                    // widthProcessed is the left edge of the next column. Each
                                    // drawn column advances it by the same width the sizing pass
                                    // added.
                                    widthProcessed = 0;

                                    // 좌측 첫째칸 패턴 그리기
                                    g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwPositionCycle, rectheightCommon));
                                    // Each column gets two rectangles with the same x and width,
                                    // one for the header and one starting at y = 100 for the data.
                                    // Because each rectangle's right edge falls on the next
                                    // column's left edge, neighbouring cells share a border line.
                                    g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwPositionCycle, rectheightData));

                                    // The first column always shows this fixed label whatever the
                                    // analysis type.
                                    strPositionCycle_Label = "Position_Cycle";
                                    // Horizontal centring uses x = left + (cellWidth - textWidth)
                                    // / 2; for example, a label measuring 150 pixels in the
                                    // 220-pixel cell starts at x = 35.
                                    width = g.MeasureString(strPositionCycle_Label, f);
                                    // Text is centred by measuring it with the same font it is
                                    // drawn with. Labels use the 16pt font and values use the 19pt
                                    // font, so each MeasureString must use the matching font or
                                    // the centring shifts.
                                    g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwPositionCycle - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                    // The image index is shown 1-based. For example, index 0 in
                                    // the position above displays as "A0100007_00001".
                                    strPositionCycle_Data = strIndex + "_" + (nImageSelectedIndex + 1).ToString("00000");
                                    // Unlike the measurement values, this text is measured and
                                    // drawn with the smaller 16pt font f, so the longer position
                                    // string still fits the 220-pixel cell.
                                    width = g.MeasureString(strPositionCycle_Data, f);
                                    // Vertical centring in the data row uses y = 100 + (65 -
                                    // textHeight) / 2, which places the text in the middle of the
                                    // lower band.
                                    g.DrawString(strPositionCycle_Data, f, brush, widthProcessed + (rectwPositionCycle - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);


                                    // After the first column, the next column starts at x = 220
                                    // whatever options are set.
                                    widthProcessed += rectwPositionCycle;

                                    // The drawing branches test analysisType and the option flags
                                    // in the same order as the sizing pass. Any other analysis
                                    // type draws only the Position_Cycle column, which matches its
                                    // 220-pixel width.
                                    if (analysisType == Information.AnalysisType.Single_Spheroid)
                                    {
                                        // Each measurement block follows the same steps: choose
                                        // the unit slot, get factor, format and unit text, draw
                                        // both borders, draw the label, look up and format the
                                        // value, then advance widthProcessed.
                                        if (options.m_bDiameter == true)
                                        {
                                            // yIndex picks the unit slot: 0 when the micrometre
                                            // option is set, otherwise 1. The same index selects
                                            // the factor, the number format, the unit label and
                                            // the stored value, so all four stay in the same unit.
                                            yIndex = options.m_bDiameter_um ? 0 : 1;
                                            // The displayed value is the stored value times this
                                            // factor. The factor depends on the image resolution,
                                            // the view resolution and the vessel's UpRadiusX, so
                                            // changing the project or vessel information changes
                                            // every value shown.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.DIAMETER, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            // The format string is passed to double.ToString for
                                            // the value, and is shown as it stands when the value
                                            // is missing.
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.DIAMETER, yIndex, false);
                                            // GetYaxisStrings is indexed directly with yIndex, so
                                            // its result must hold an entry for each slot this
                                            // column can select.
                                            strUnit       = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.DIAMETER)[yIndex];

                                            // The column's cells start at widthProcessed, the
                                            // running left edge, and use the shared 272-pixel
                                            // width.
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwUmPixel, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwUmPixel, rectheightData));

                                            // The unit text picked by yIndex is shown in brackets
                                            // so the header states which unit the value below is
                                            // in.
                                            strPositionCycle_Label = "Diameter(" + strUnit + ")";
                                            width   = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            // Every level is checked before indexing: the
                                            // measurement key, a non-null channel list, enough
                                            // entries for the selected image, and the unit slot. A
                                            // missing value shows the format string itself instead
                                            // of throwing. The channel index itself is not
                                            // range-checked here.
                                            if (value.Value.ContainsKey(PlateMap.DIAMETER) &&
                                                value.Value[PlateMap.DIAMETER].Value[nSelectChannel] != null &&
                                                value.Value[PlateMap.DIAMETER].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                value.Value[PlateMap.DIAMETER].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.DIAMETER].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            // Values use the larger 19pt font f1, so they are
                                            // measured with f1 as well to keep the centring
                                            // correct.
                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advancing by 272 here matches the 272 the sizing
                                            // pass added for m_bDiameter.
                                            widthProcessed += rectwUmPixel;
                                        }
                                        // Perimeter follows the diameter steps with
                                        // PlateMap.PERIMETER and its own micrometre option
                                        // m_bPerimeter_um choosing slot 0 or 1.
                                        if (options.m_bPerimeter == true)
                                        {
                                            yIndex = options.m_bPerimeter_um ? 0 : 1;
                                            // The factor is fetched per column with that column's
                                            // key and slot, so two columns with different units
                                            // scale their values differently even for the same
                                            // image.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.PERIMETER, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.PERIMETER, yIndex, false);
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.PERIMETER)[yIndex];

                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwUmPixel, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwUmPixel, rectheightData));

                                            strPositionCycle_Label = "Perimeter(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            // Example: a stored value of 10 with a factor of 2 is
                                            // displayed as 20, formatted with the perimeter format
                                            // for the chosen slot.
                                            if (value.Value.ContainsKey(PlateMap.PERIMETER) &&
                                                value.Value[PlateMap.PERIMETER].Value[nSelectChannel] != null &&
                                                value.Value[PlateMap.PERIMETER].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                value.Value[PlateMap.PERIMETER].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.PERIMETER].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // The left edge moves on by the same 272 the sizing
                                            // pass added for m_bPerimeter.
                                            widthProcessed += rectwUmPixel;
                                        }
                                        // Area uses PlateMap.AREA, with m_bArea_um selecting unit
                                        // slot 0, otherwise slot 1.
                                        if (options.m_bArea == true)
                                        {
                                            yIndex = options.m_bArea_um ? 0 : 1;
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.AREA, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.AREA, yIndex, false);
                                            // The unit text for the area slot comes from the same
                                            // table position used for the factor and format.
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.AREA)[yIndex];

                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwUmPixel, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwUmPixel, rectheightData));

                                            strPositionCycle_Label = "Area(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.AREA) &&
                                                value.Value[PlateMap.AREA].Value[nSelectChannel] != null &&
                                                value.Value[PlateMap.AREA].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                value.Value[PlateMap.AREA].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.AREA].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 272 to match the sizing pass entry for
                                            // m_bArea.
                                            widthProcessed += rectwUmPixel;
                                        }
                                        // Volume keeps the m_bVolumn spelling used by the option
                                        // and sizing pass; its m_bVolumn_um flag picks slot 0 or
                                        // 1.
                                        if (options.m_bVolumn == true)
                                        {
                                            yIndex = options.m_bVolumn_um ? 0 : 1;
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.VOLUME, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.VOLUME, yIndex, false);
                                            // The volume unit text is placed in the header, as for
                                            // the other length-based measurements.
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.VOLUME)[yIndex];

                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwUmPixel, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwUmPixel, rectheightData));

                                            strPositionCycle_Label = "Volume(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.VOLUME) &&
                                                value.Value[PlateMap.VOLUME].Value[nSelectChannel] != null &&
                                                value.Value[PlateMap.VOLUME].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                value.Value[PlateMap.VOLUME].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.VOLUME].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 272 to match the sizing pass entry for
                                            // m_bVolumn.
                                            widthProcessed += rectwUmPixel;
                                        }
                                        if (options.m_bIntensity == true)
                                        {
                                            // Intensity and circularity have a single unit slot,
                                            // so yIndex is fixed at 0. They have no unit in their
                                            // label, and strUnit keeps whatever an earlier column
                                            // set.
                                            yIndex = 0;
                                            // A factor is still fetched for slot 0, so intensity
                                            // values are scaled in the same way as the
                                            // unit-bearing columns.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.INTENSITY, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.INTENSITY, yIndex, false);

                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwUmPixel, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwUmPixel, rectheightData));

                                            // The header is the fixed word with no unit part,
                                            // because strUnit is not read in this block.
                                            strPositionCycle_Label = "Intensity";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.INTENSITY) &&
                                                  value.Value[PlateMap.INTENSITY].Value[nSelectChannel] != null &&
                                                  value.Value[PlateMap.INTENSITY].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                  value.Value[PlateMap.INTENSITY].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.INTENSITY].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 272 to match the sizing pass entry for
                                            // m_bIntensity.
                                            widthProcessed += rectwUmPixel;
                                        }
                                        if (options.m_bCircularity == true)
                                        {
                                            yIndex = 0;
                                            // Circularity, like intensity, is scaled with the
                                            // factor for slot 0 and formatted with that slot's
                                            // format.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.CIRCULARITY, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.CIRCULARITY, yIndex, false);

                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwUmPixel, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwUmPixel, rectheightData));

                                            // The fixed header has no unit part, matching the
                                            // intensity column.
                                            strPositionCycle_Label = "Circularity";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.CIRCULARITY) &&
                                                  value.Value[PlateMap.CIRCULARITY].Value[nSelectChannel] != null &&
                                                  value.Value[PlateMap.CIRCULARITY].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                  value.Value[PlateMap.CIRCULARITY].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.CIRCULARITY].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwUmPixel - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // This is the last spheroid column, so after it
                                            // widthProcessed equals the unpadded width summed in
                                            // the sizing pass.
                                            widthProcessed += rectwUmPixel;
                                        }
                                    }
                                    else if (analysisType == Information.AnalysisType.Scratch)
                                    {
                                        if (options.m_bCellConfluence == true)
                                        {
                                            // Maps the confluence type to unit slot 0 (Percent), 1
                                            // (uM2) or 2 (any other value). The same mapping is
                                            // used for wound confluence and wound area.
                                            yIndex = options.m_CellConfluenceType == ResultOption.ConfluenceTypeType.PERCENT ? 0 : options.m_CellConfluenceType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;
                                            // The factor uses PlateMap.CELL_CONFLUENCE with the
                                            // slot chosen from m_CellConfluenceType, so switching
                                            // that type changes both the scaling and the unit
                                            // shown.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.CELL_CONFLUENCE, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.CELL_CONFLUENCE, yIndex, false);
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.CELL_CONFLUENCE)[yIndex];

                                            // Scratch columns use their own widths, here 260,
                                            // which must equal the width the sizing pass added for
                                            // m_bCellConfluence.
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwCellConfluence, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwCellConfluence, rectheightData));

                                            // The label reads "Cell Confluence(" followed by the
                                            // slot's unit text and a closing bracket.
                                            strPositionCycle_Label = "Cell Confluence(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwCellConfluence - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.CELL_CONFLUENCE) &&
                                                value.Value[PlateMap.CELL_CONFLUENCE].Value[nSelectChannel] != null &&
                                                value.Value[PlateMap.CELL_CONFLUENCE].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                value.Value[PlateMap.CELL_CONFLUENCE].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.CELL_CONFLUENCE].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwCellConfluence - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 260 to match the sizing pass entry for
                                            // m_bCellConfluence.
                                            widthProcessed += rectwCellConfluence;
                                        }
                                        if (options.m_bWoundConfluence == true)
                                        {
                                            // The same three-way mapping is applied to
                                            // m_WoundConfluenceType: PERCENT gives slot 0, uM2
                                            // gives slot 1, any other type gives slot 2.
                                            yIndex = options.m_WoundConfluenceType == ResultOption.ConfluenceTypeType.PERCENT ? 0 : options.m_WoundConfluenceType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.WOUND_CONFLUENCE, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.WOUND_CONFLUENCE, yIndex, false);
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.WOUND_CONFLUENCE)[yIndex];

                                            // The 300-pixel width here must match
                                            // rectwWoundConfluence as added in the sizing pass.
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwWoundConfluence, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwWoundConfluence, rectheightData));

                                            strPositionCycle_Label = "Wound Confluence(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            // Only this label is nudged 5 pixels to the right of
                                            // centre. Its data value below stays exactly centred.
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwWoundConfluence - width.Width) / 2.0f + 5, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.WOUND_CONFLUENCE) &&
                                                value.Value[PlateMap.WOUND_CONFLUENCE].Value[nSelectChannel] != null &&
                                                value.Value[PlateMap.WOUND_CONFLUENCE].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                value.Value[PlateMap.WOUND_CONFLUENCE].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.WOUND_CONFLUENCE].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwWoundConfluence - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 300 to match the sizing pass entry for
                                            // m_bWoundConfluence.
                                            widthProcessed += rectwWoundConfluence;
                                        }
                                        if (options.m_bWoundArea == true)
                                        {
                                            // m_WoundAreaType uses the ConfluenceTypeType enum as
                                            // well, so wound area offers the same three unit
                                            // slots.
                                            yIndex = options.m_WoundAreaType == ResultOption.ConfluenceTypeType.PERCENT ? 0 : options.m_WoundAreaType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.WOUND_AREA, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.WOUND_AREA, yIndex, false);
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.WOUND_AREA)[yIndex];

                                            // Wound area uses the narrowest scratch width, 233,
                                            // which is what can make the total width odd, as in
                                            // the 453-to-456 padding example.
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwWoundArea, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwWoundArea, rectheightData));

                                            strPositionCycle_Label = "Wound Area(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwWoundArea - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.WOUND_AREA) &&
                                                value.Value[PlateMap.WOUND_AREA].Value[nSelectChannel] != null &&
                                                value.Value[PlateMap.WOUND_AREA].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                value.Value[PlateMap.WOUND_AREA].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.WOUND_AREA].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwWoundArea - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 233 to match the sizing pass entry for
                                            // m_bWoundArea.
                                            widthProcessed += rectwWoundArea;
                                        }
                                        if (options.m_bWoundWidth == true)
                                        {
                                            // Wound width and relative density always use unit
                                            // slot 0, but unlike intensity they still append their
                                            // unit string to the label.
                                            yIndex = 0;
                                            // The factor for WOUND_WIDTH at slot 0 is fetched in
                                            // the same way, so the value is scaled even though no
                                            // unit option is offered.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.WOUND_WIDTH, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.WOUND_WIDTH, yIndex, false);
                                            // The unit text comes from slot 0 of the wound width
                                            // table and is shown in the header.
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.WOUND_WIDTH)[yIndex];

                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwWoundWidth, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwWoundWidth, rectheightData));

                                            strPositionCycle_Label = "Wound Width(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwWoundWidth - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.WOUND_WIDTH) &&
                                                  value.Value[PlateMap.WOUND_WIDTH].Value[nSelectChannel] != null &&
                                                  value.Value[PlateMap.WOUND_WIDTH].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                  value.Value[PlateMap.WOUND_WIDTH].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.WOUND_WIDTH].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwWoundWidth - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 300 to match the sizing pass entry for
                                            // m_bWoundWidth.
                                            widthProcessed += rectwWoundWidth;
                                        }
                                        if (options.m_bRelativeWoundDensity == true)
                                        {
                                            yIndex = 0;
                                            // Relative density is scaled with the RELATIVE_DENSITY
                                            // factor at slot 0, the only slot this column ever
                                            // uses.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.RELATIVE_DENSITY, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.RELATIVE_DENSITY, yIndex, false);
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.RELATIVE_DENSITY)[yIndex];

                                            // This column is 354 pixels wide, one more than the
                                            // closure column, and must match rectwDensity in the
                                            // sizing pass.
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwDensity, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwDensity, rectheightData));

                                            // The embedded line break splits the header over two
                                            // lines. MeasureString then returns the height of both
                                            // lines, so vertical centring still works within the
                                            // 100-pixel header.
                                            strPositionCycle_Label = "Relative Wound density\r\n(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwDensity - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.RELATIVE_DENSITY) &&
                                                  value.Value[PlateMap.RELATIVE_DENSITY].Value[nSelectChannel] != null &&
                                                  value.Value[PlateMap.RELATIVE_DENSITY].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                  value.Value[PlateMap.RELATIVE_DENSITY].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.RELATIVE_DENSITY].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwDensity - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // Advances by 354 to match the sizing pass entry for
                                            // m_bRelativeWoundDensity.
                                            widthProcessed += rectwDensity;
                                        }
                                        if (options.m_bSpeedofWoundClosure == true)
                                        {
                                            // Maps the closure type to unit slots 0 to 5, in this
                                            // order: per hour, per hour uM2, per hour mm2, per
                                            // minute, per minute uM2. Any other type falls to slot
                                            // 5, so the order must match the unit tables queried
                                            // below.
                                            yIndex = options.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR ? 0 : options.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_uM2 ? 1 : options.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_MM2 ? 2 : options.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_MIN ? 3 : options.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_MIN_uM2 ? 4 : 5;
                                            // The factor for SPEED_CLOSURE depends on the slot, so
                                            // the per-hour and per-minute choices can scale the
                                            // same stored number differently.
                                            yFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.SPEED_CLOSURE, yIndex, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                                            yStringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.SPEED_CLOSURE, yIndex, false);
                                            // GetYaxisStrings for SPEED_CLOSURE must have six
                                            // entries, because yIndex here can reach 5.
                                            strUnit = PlateMap.Unit.GetYaxisStrings(m_analysis, PlateMap.SPEED_CLOSURE)[yIndex];

                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, 0, rectwClosure, rectheightCommon));
                                            g.DrawRectangle(pen, new Rectangle(widthProcessed, rectheightCommon, rectwClosure, rectheightData));

                                            // As with the density header, the line break puts the
                                            // unit on a second line and the measured height covers
                                            // both lines.
                                            strPositionCycle_Label = "Speed of wound closure\r\n(" + strUnit + ")";
                                            width = g.MeasureString(strPositionCycle_Label, f);
                                            g.DrawString(strPositionCycle_Label, f, brush, widthProcessed + (rectwClosure - width.Width) / 2.0f, (rectheightCommon - width.Height) / 2.0f);

                                            if (value.Value.ContainsKey(PlateMap.SPEED_CLOSURE) &&
                                                  value.Value[PlateMap.SPEED_CLOSURE].Value[nSelectChannel] != null &&
                                                  value.Value[PlateMap.SPEED_CLOSURE].Value[nSelectChannel].Count > nImageSelectedIndex &&
                                                  value.Value[PlateMap.SPEED_CLOSURE].Value[nSelectChannel][nImageSelectedIndex].ContainsKey(yIndex))
                                                strPositionCycle_Data = (value.Value[PlateMap.SPEED_CLOSURE].Value[nSelectChannel][nImageSelectedIndex][yIndex] * yFactor).ToString(yStringFormat);
                                            else
                                                strPositionCycle_Data = yStringFormat;

                                            width = g.MeasureString(strPositionCycle_Data, f1);
                                            g.DrawString(strPositionCycle_Data, f1, brush, widthProcessed + (rectwClosure - width.Width) / 2.0f, rectheightCommon + (rectheightData - width.Height) / 2.0f);

                                            // After the last column, widthProcessed is the
                                            // unpadded total, for example 453, while the bitmap
                                            // may be wider, for example 456, leaving the padding
                                            // strip.
                                            widthProcessed += rectwClosure;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // resultArea is set only on this success path, after all drawing is finished.
                resultArea = new Rectangle(0, 0, result.Width, result.Height);
            }

            // Returns null when the well or the position is missing; otherwise it returns a new
            // bitmap that the caller must dispose.
            return result;
        }

        #region - UI 처리 영역 -

        #region - 버튼 -
        /// <summary>
        /// Toggles the export panel. Opening it clears every selected export point and redraws the
        /// plate. It also locks and disables the bright-field export button, and locks only those
        /// fluorescence channel buttons that are already enabled. Closing it only hides the panel
        /// and unlocks the Save As button.
        /// </summary>
        private void btnSaveAs_MouseUp(object sender, MouseEventArgs e)
        {
            // The panel's current visibility selects the branch, so each mouse-up flips the panel
            // between open and closed.
            if (panExport.Visible == false)
            {
                // Point selections are reset each time the panel opens, so an earlier export
                // selection never carries over.
                foreach (var item in m_ExportPointInfo)
                    item.bSelected = false;
                // The plate is redrawn right after the selections are cleared, so the plate view
                // no longer shows the earlier selection.
                picExportPlate.PlateViewDraw();
                // The bright-field export button is locked and then disabled, so
                // btnMarkImageExport_MouseUp ignores it and cannot flip its lock while the panel
                // is open.
                btnBrightExport.SetImageLock(true);
                btnBrightExport.Enabled = false;
                // Disabled channel buttons are left unlocked so their appearance still shows that
                // the channel is unavailable.
                if (btnGFPExport.Enabled == true)
                    btnGFPExport.SetImageLock(true);
                if (btnRFPExport.Enabled == true)
                    btnRFPExport.SetImageLock(true);
                if (btnDAPIExport.Enabled == true)
                    btnDAPIExport.SetImageLock(true);
                // The panel becomes visible only after the point and button states are reset, so
                // it never opens showing stale selections.
                panExport.Visible = true;
                // Save As stays locked while the panel is open and is unlocked on both close
                // paths.
                btnSaveAs.SetImageLock(true);
            }
            else
            {
                // Closing by button leaves the point selections and channel button locks as they
                // are; they are only reset the next time the panel opens.
                panExport.Visible = false;
                btnSaveAs.SetImageLock(false);
            }
        }
        /// <summary>
        /// Shared handler for the channel export buttons. Each click flips that button's lock
        /// state. Disabled buttons are ignored, so a channel without data cannot be toggled.
        /// </summary>
        private void btnMarkImageExport_MouseUp(object sender, MouseEventArgs e)
        {
            // The type check makes this handler do nothing when it is wired to any control other
            // than ControlButton.
            if (sender is Control.ControlButton)
            {
                // The cast is safe only because of the type check above, and it lets one handler
                // serve every channel export button.
                Control.ControlButton _btn = (Control.ControlButton)sender;

                // m_bLock holds the current lock state, so passing its negation flips it: a locked
                // button is unlocked and an unlocked one is locked.
                if (_btn.Enabled == true)
                    _btn.SetImageLock(!_btn.m_bLock);
            }
        }
        #endregion

        #region - 패널비저블 -
        /// <summary>
        /// Closing the panel on focus loss mirrors the close branch of btnSaveAs_MouseUp, so the
        /// Save As button never stays locked while the panel is hidden.
        /// </summary>
        private void panExport_LostFocus(object sender, EventArgs e)
        {
            // The visibility test means a focus loss while the panel is already hidden changes
            // nothing, leaving the Save As lock as it was.
            if (panExport.Visible == true)
            {
                // Hiding the panel here has the same effect as the close branch of the Save As
                // button.
                panExport.Visible = false;
                // Unlocking Save As together with hiding keeps the button state in line with the
                // panel, so the next Save As click opens the panel again.
                btnSaveAs.SetImageLock(false);
            }
        }
        #endregion
        #endregion
    }
}

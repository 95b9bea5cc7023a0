/*
 * Redraws the picView preview at full detail by loading the saved per-channel images for the area
 * the preview window (m_Preview.m_PreviewInfo) covers. Each pass paints them over a stretched copy
 * of the low-resolution preview image. AllImageRendering tiles the whole vessel grid of wells, and
 * StitchImageRendering tiles the scan positions of one selected point. Both share
 * m_bImageRendering as a busy flag and m_bStopImageRendering as a cancel request: a call first
 * waits out a cancelled pass, draws nothing when another pass is busy, and consumes a pending stop
 * instead of drawing. When the window covers too many tiles, they set m_Preview.m_bPreviewRefresh
 * and return without loading files. The two mouse handlers forward wheel zoom and rebuild
 * m_PreviewMode from the channel buttons.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BitmapHandler;
using STATLibrary.Control;
using STATLibrary.Draw;
using Information;
using Vessel;

namespace STATLibrary.Common
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 전체 배양구 이미지 렌더링
        /// </summary>
        /// <param name="param">미사용</param>
        private void AllImageRendering(object param)
        {
            // Records whether this call set m_bImageRendering, so the catch block clears only a
            // busy flag this call owns and never releases one held by another pass.
            bool bRenderStarted = false;
            // 특정 타이밍에서 에러 발생으로 인한 try catch 적용.
            try
            {
                // 강제 종료 요청된 이미지 로딩이 끝날 때까지 대기
                while (m_bImageRendering && m_bStopImageRendering)
                {
                    // Polls every millisecond while an earlier pass is still busy after a stop was
                    // requested, so this pass cannot start until the cancelled one has cleared its
                    // busy flag.
                    Thread.Sleep(1);

                    // View Up시 이곳에서 정지.
                    if (m_bViewDown)
                        return;
                }

                // 초기설정
                int nColCnt = m_DrawComponentInfo.m_VesselInfo.nX;
                // The grid starts as the vessel's nX by nY well layout; the dish, glass and CCHIP
                // types below replace it with fixed column and row counts, which also bound the
                // loops and the row letters in folder names.
                int nRowCnt = m_DrawComponentInfo.m_VesselInfo.nY;

                // 웰 갯수 담기.
                if (m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.DISH35)
                {
                    // DISH35 uses a fixed 18-column, 9-row grid regardless of nX and nY.
                    nColCnt = 18;
                    nRowCnt = 9;
                }
                else if (m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.DISH60)
                {
                    // DISH60 uses a fixed 26-column, 13-row grid.
                    nColCnt = 26;
                    nRowCnt = 13;
                }
                else if (m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.GLASS ||
                    m_DrawComponentInfo.m_VesselInfo.VesselType == VESSELTYPE.CCHIP)
                {
                    // GLASS and CCHIP share a fixed 22-column, 16-row grid.
                    nColCnt = 22;
                    nRowCnt = 16;
                }

                // Size of the whole grid at camera resolution: for example, 18 by 9 tiles of
                // 1280x960 give 23040x8640.
                Size FullImageRes = new Size(nColCnt * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width,
                    nRowCnt * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);
                // Preview 이미지 해상도
                Size NewImageRes = m_AllImageResolution;
                // Each cell's share of the preview image, truncated to whole pixels: a 1800x720
                // preview over 18 by 9 cells gives 100x80.
                Size SpotDist = new Size((int)((float)NewImageRes.Width / nColCnt), (int)((float)NewImageRes.Height / nRowCnt));
                Size DrawSize = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;

                // Shrinks one side so the cell keeps the camera image's aspect ratio, comparing
                // cross products to avoid float division. With cell 100x80 and image 1280x960,
                // 96000 is not greater than 102400, so the height becomes 100*960/1280 = 75.
                if (SpotDist.Width * DrawSize.Height > SpotDist.Height * DrawSize.Width)
                    SpotDist.Width = (SpotDist.Height * DrawSize.Width / DrawSize.Height);
                else
                    SpotDist.Height = (SpotDist.Width * DrawSize.Height / DrawSize.Width);

                // Both sides are rounded down to a multiple of 4, so the 75-pixel height from the
                // example becomes 72 while the width of 100 stays.
                if (SpotDist.Width % 4 != 0)
                    SpotDist.Width = SpotDist.Width - (SpotDist.Width % 4);
                if (SpotDist.Height % 4 != 0)
                    SpotDist.Height = SpotDist.Height - (SpotDist.Height % 4);

                // The pixels left over after packing the cells are spread evenly as a gap after
                // each cell. In the example the width gap is (1800-1800)/18 = 0 and the height gap
                // is (720-648)/9 = 8, giving a cell pitch of 100x80.
                SizeF AxisDist = new SizeF((float)(NewImageRes.Width - (nColCnt * SpotDist.Width)) / nColCnt,
                    (float)(NewImageRes.Height - (nRowCnt * SpotDist.Height)) / nRowCnt);

                // Because the gaps absorb the remainder, the cell pitch times the count equals the
                // preview size, so these ratios come out as 1 up to float rounding (1800/1800 and
                // 720/720 in the example).
                double dWndToImgX = (double)NewImageRes.Width / (double)((SpotDist.Width + AxisDist.Width) * nColCnt);
                double dWndToImgY = (double)NewImageRes.Height / (double)((SpotDist.Height + AxisDist.Height) * nRowCnt);

                // The preview window expressed in the grid's cell-and-gap coordinate space, which
                // is the space SpotRange rectangles use below.
                RectangleF FOVRect = new RectangleF((float)(m_Preview.m_PreviewInfo.X * dWndToImgX), (float)(m_Preview.m_PreviewInfo.Y * dWndToImgY),
                    (float)(m_Preview.m_PreviewInfo.Width * dWndToImgX), (float)(m_Preview.m_PreviewInfo.Height * dWndToImgY));

                // Cell indices come from dividing the window edges by the pitch and truncating. A
                // window from x 250 with width 300 and a pitch of 100 gives columns 2 through 5;
                // both ends are included by the loops.
                int nStartX = (int)(FOVRect.X / (SpotDist.Width + AxisDist.Width));
                int nStartY = (int)(FOVRect.Y / (SpotDist.Height + AxisDist.Height));
                int nEndX = (int)((FOVRect.X + FOVRect.Width) / (SpotDist.Width + AxisDist.Width));
                int nEndY = (int)((FOVRect.Y + FOVRect.Height) / (SpotDist.Height + AxisDist.Height));

                // When the span (end minus start in each axis, multiplied) exceeds 72, no files
                // are read; the preview is only flagged for refresh. For example, 10 columns by 8
                // rows give 80 and take this exit.
                if ((nEndX - nStartX) * (nEndY - nStartY) > 72)
                {
                    if (!m_Preview.m_bPreviewRefresh)
                        m_Preview.m_bPreviewRefresh = true;

                    return;
                }

                // Root folder under which each well's folder, point folder and channel folders are
                // looked up.
                string strProjPath = m_DrawComponentInfo.projectManager.getProjectPath();
                Size ImageShape = new Size(
                    m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width,
                    m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);
                // Grid units per output pixel, since the output bitmap has camera resolution. A
                // window 300 wide over a 1280-pixel-wide output gives about 0.234.
                float fWellToPrevViewLateX = FOVRect.Width / ImageShape.Width;
                float fWellToPrevViewLateY = FOVRect.Height / ImageShape.Height;
                // Camera pixels per cell pixel. Both operands are int, so the quotient is whole:
                // 1280/100 gives 12 and 960/72 gives 13.
                float fPrevViewToImageRateX = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width / SpotDist.Width;
                float fPrevViewToImageRateY = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height / SpotDist.Height;
                // The window's top-left corner in output pixels; it is subtracted from every
                // destination so the window's origin lands at (0,0) of the bitmap.
                double dWellLeft = FOVRect.X / fWellToPrevViewLateX;
                double dWellTop = FOVRect.Y / fWellToPrevViewLateY;
                // Raw pixel buffers indexed by channel and reused for every tile; bChannelEnable
                // records which of them were loaded for the current tile.
                byte[][] bImage = new byte[4][];
                string SelectWellString = m_DrawComponentInfo.GetCurrentSeletedWellString();
                int SelectMoveIndex = m_DrawComponentInfo.GetSelectedMoveIndex();
                int SelectWellIndex = m_DrawComponentInfo.GetSelectedWellIndex();
                // Point folder name with the selected move index padded to five digits, so index 3
                // becomes "\POINT 00003".
                string strPointPath = @"\POINT " + SelectMoveIndex.ToString("00000");

                // Z-Stack 인덱스 담기
                int StackIndex = -1;
                // ImageIndex selects the file inside the STACK_ folder as twice m_nZStackRange
                // minus the selected row. With a range of 3 and row 2 it is 4, and the file name
                // uses ImageIndex+1, which gives "00005".
                int ImageIndex = 0;
                if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bZStack
                    && (ZStackList.SelectedRows.Count > 0))
                {
                    // Only the first selected row of ZStackList is used. Row 0 later reads the
                    // plain time-point file, and any other row reads from the STACK_ folder.
                    StackIndex = ZStackList.SelectedRows[0].Index;
                    if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UPDOWN)
                    {
                        ImageIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - StackIndex;
                    }
                    else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.UP)
                    {
                        ImageIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - StackIndex;
                    }
                    else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackMethod == ZSTACK_METHOD.DOWN)
                    {
                        ImageIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nZStackRange * 2 - StackIndex;
                    }
                }

                // These builders are reused for every tile and channel, and each is cleared before
                // it is refilled.
                System.Text.StringBuilder sbImageListFileName = new System.Text.StringBuilder();
                System.Text.StringBuilder sbImageListFilePath = new System.Text.StringBuilder();
                System.Text.StringBuilder sbImageFilePath = new System.Text.StringBuilder();
                // When another pass holds the busy flag, this call skips drawing entirely and only
                // clears the buffer slots below.
                if (!m_bImageRendering)
                {
                    // 이미지 렌더링 본격 시작 - 중복 방지 플래그 on
                    m_bImageRendering = true;
                    bRenderStarted = true;

                    // 강제 종료한 후 바로 해당 메서드에 들어온 경우엔 강제 종료한 다음 다시 이미지를 그려야 하니 로딩을 중단한다.
                    if (m_bStopImageRendering)
                    {
                        // A stop still pending here is consumed without drawing, so the next call
                        // starts from a clear flag.
                        m_bStopImageRendering = false;
                    }
                    else
                    {
                        // Output canvas at camera resolution. Each tile is composited into it, and
                        // after each tile a copy scaled to picView's size is shown.
                        using (Bitmap bitmap = new Bitmap(ImageShape.Width, ImageShape.Height))
                        {
                            bool bDrew = false;
                            using (Graphics graphics = Graphics.FromImage(bitmap))
                            {
                                // High-quality compositing, bilinear interpolation and pixel
                                // offset apply to the background stretch drawn next.
                                graphics.CompositingQuality = CompositingQuality.HighQuality;
                                graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                Bitmap BmpPreview = null;
                                // The stored preview bytes are turned into a 24bpp bitmap at
                                // camera resolution.
                                BitmapHandler.Handler.BytesToBitmapFor24bppRgb(m_Preview.m_PreviewImage, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, out BmpPreview);
                                // The m_PreviewInfo window of that bitmap is stretched over the
                                // whole canvas, so cells with no saved file keep the preview's
                                // pixels.
                                graphics.DrawImage(BmpPreview, new Rectangle(0, 0, ImageShape.Width, ImageShape.Height), new Rectangle(m_Preview.m_PreviewInfo.X, m_Preview.m_PreviewInfo.Y, m_Preview.m_PreviewInfo.Width, m_Preview.m_PreviewInfo.Height), GraphicsUnit.Pixel);
                                BmpPreview.Dispose();
                                BmpPreview = null;
                            }

                            // Both loops run from start to end inclusive and skip indices outside
                            // the grid, which clips window edges that fall past the vessel.
                            for (int nImgYAxis = nStartY; nImgYAxis < nEndY + 1; nImgYAxis++)
                            {
                                if (nImgYAxis < 0 || nImgYAxis >= nRowCnt)
                                    continue;
                                for (int nImgXAxis = nStartX; nImgXAxis < nEndX + 1; nImgXAxis++)
                                {
                                    if (nImgXAxis < 0 || nImgXAxis >= nColCnt)
                                        continue;
                                    // This break leaves only the column loop. The row loop keeps
                                    // going, but each remaining row breaks at its first in-range
                                    // column, so the pass winds down without loading more files.
                                    if (m_bViewDown || m_bStopImageRendering)
                                        break;
                                    int nTotalCount = (nImgYAxis * nColCnt) + nImgXAxis;

                                    // 지정된 위치로 이미지를 불러오게끔 텍스트 조정.
                                    sbImageListFileName.Clear();
                                    sbImageListFileName.Append(strProjPath);
                                    sbImageListFileName.Append(@"\");
                                    // Well folder name: 65 is 'A', so row 1 gives 'B', followed by
                                    // the 1-based column in two digits; row 1, column 3 gives
                                    // "B04".
                                    sbImageListFileName.Append((char)(65 + nImgYAxis));
                                    sbImageListFileName.Append((nImgXAxis + 1).ToString("00"));
                                    sbImageListFileName.Append(strPointPath);

                                    // One flag per buffer slot, set only for the channels whose
                                    // file was actually loaded for this tile.
                                    bool[] bChannelEnable = new bool[4];

                                    bool bEnableChannel = false;
                                    int nChCnt = 0;
                                    CHANNEL CurrChannel = CHANNEL.NONE;

                                    // Covers channel indices from CHANNEL.BRIGHT up to, but not
                                    // including, CHANNEL.FL4. A channel is read only when the
                                    // project saved it and its preview toggle is on.
                                    for (int i = (int)CHANNEL.BRIGHT; i < (int)CHANNEL.FL4; i++)
                                    {
                                        if (m_bViewDown || m_bStopImageRendering)
                                            break;

                                        // 채널을 사용하고 미리보기도 사용할 경우 가져옴.
                                        if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[i] && m_PreviewMode[i])
                                        {
                                            // Path to the channel folder: well and point folder,
                                            // then the channel's directory name, then a backslash.
                                            sbImageListFilePath.Clear();
                                            sbImageListFilePath.Append(sbImageListFileName.ToString());

                                            // 채널별 분류할 폴더 이름 담기
                                            sbImageListFilePath.Append(Information.SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                                            sbImageListFilePath.Append(@"\");

                                            // 해당 경로에 폴더 없으면 넘어감.
                                            if (!Directory.Exists(sbImageListFilePath.ToString()))
                                                continue;
                                            // The file path is rebuilt for each channel from the
                                            // channel folder built above.
                                            sbImageFilePath.Clear();

                                            // Scan projects read a STITCH file inside a "SCAN
                                            // nnnnn" folder numbered from the selected index plus
                                            // one. For example, index 4 gives "SCAN 00005\STITCH"
                                            // followed by the format extension.
                                            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                                            {
                                                sbImageFilePath.Append(sbImageListFilePath);
                                                sbImageFilePath.Append(@"\SCAN");
                                                sbImageFilePath.Append(" ");
                                                sbImageFilePath.Append((m_nImageSelectedIndex + 1).ToString("00000"));
                                                sbImageFilePath.Append(@"\");
                                                sbImageFilePath.Append("STITCH");
                                                sbImageFilePath.Append(Information.IMAGEFORMATSTRING.GetImageFormatString(
                                                    m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));
                                            }
                                            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bZStack
                                                && (StackIndex != -1))
                                            {
                                                // Stack row 0 uses the same file name as a project
                                                // without a stack: the selected index in five
                                                // digits, such as "00004".
                                                if (StackIndex == 0)
                                                {
                                                    sbImageFilePath.Append(sbImageListFilePath);
                                                    sbImageFilePath.Append(m_nImageSelectedIndex.ToString("00000"));
                                                    sbImageFilePath.Append(Information.IMAGEFORMATSTRING.GetImageFormatString(
                                                        m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));
                                                }
                                                else
                                                {
                                                    // Other stack rows read "STACK_" plus the selected
                                                    // index, and inside it the file numbered
                                                    // ImageIndex+1.
                                                    sbImageFilePath.Append(sbImageListFilePath);
                                                    sbImageFilePath.Append(@"\STACK_");
                                                    sbImageFilePath.Append((m_nImageSelectedIndex).ToString("00000"));
                                                    sbImageFilePath.Append(@"\");
                                                    sbImageFilePath.Append((ImageIndex + 1).ToString("00000"));
                                                    sbImageFilePath.Append(Information.IMAGEFORMATSTRING.GetImageFormatString(
                                                        m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));
                                                }
                                            }
                                            else
                                            {
                                                // Projects without scan or stack read the file named
                                                // by the selected time index directly.
                                                sbImageFilePath.Append(sbImageListFilePath);
                                                sbImageFilePath.Append(m_nImageSelectedIndex.ToString("00000"));
                                                sbImageFilePath.Append(Information.IMAGEFORMATSTRING.GetImageFormatString(
                                                    m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));
                                            }

                                            // 해당 파일 있는지 확인.
                                            if (!File.Exists(sbImageFilePath.ToString()))
                                                continue;

                                            // The file is decoded and its pixels are copied into
                                            // this channel's slot. The bitmap is disposed right
                                            // away, which releases the file that GDI+ keeps open
                                            // while a file-backed Bitmap lives.
                                            using (Bitmap image = new Bitmap(sbImageFilePath.ToString()))
                                            {
                                                BitmapHandler.Handler.GetBitmapBuffer(image, out bImage[i]);
                                            }
                                            bChannelEnable[i] = true;
                                            bEnableChannel = true;
                                            nChCnt++;
                                            // CurrChannel ends as the last channel loaded; it is
                                            // used only when exactly one channel was found.
                                            CurrChannel = (CHANNEL)i;
                                        }
                                    }

                                    // A tile with no readable channel file is left showing the
                                    // preview background.
                                    if (!bEnableChannel)
                                        continue;

                                    byte[] NewImage = null;
                                    // For a single channel the buffer is cloned, because the ref
                                    // calls below change it in place and the slot must not be
                                    // altered. Brightness 100 and contrast 0 are treated as no
                                    // adjustment; otherwise the brightness is passed as an offset
                                    // from 100.
                                    if (nChCnt == 1 && CurrChannel != CHANNEL.NONE)
                                    {
                                        NewImage = bImage[(int)CurrChannel].Clone() as byte[];
                                        if (m_SnapImageBrightness[(int)CurrChannel] != 100 ||
                                            m_SnapImageContrast[(int)CurrChannel] != 0)
                                        {
                                            // A fluorescence channel is converted to the BRIGHT
                                            // layout before the adjustment and converted back
                                            // afterwards, so this order must be kept.
                                            if (CurrChannel != CHANNEL.BRIGHT)
                                                BitmapHandler.Handler.ChangeToChannel(ref NewImage,
                                                    m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, CurrChannel,
                                                    CHANNEL.BRIGHT);
                                            BitmapHandler.Handler.SetContrastAndBrightness(ref NewImage,
                                                m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width,
                                                m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height,
                                                (m_SnapImageBrightness[(int)CurrChannel] - 100),
                                                (int)m_SnapImageContrast[(int)CurrChannel]);
                                            if (CurrChannel != CHANNEL.BRIGHT)
                                                BitmapHandler.Handler.ChangeToChannel(ref NewImage,
                                                    m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, CHANNEL.BRIGHT,
                                                    CurrChannel);
                                        }
                                        else
                                        {
                                            // Without an adjustment, only SetChannelImage is
                                            // applied to the single channel's copy.
                                            BitmapHandler.Handler.SetChannelImage(ref NewImage,
                                            m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, CurrChannel);
                                        }
                                    }
                                    else
                                        NewImage = BitmapHandler.Handler.ImageMerge(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                                        1, bImage, m_SnapImageBrightness, m_SnapImageContrast, bChannelEnable);

                                    // 배양구 Range
                                    RectangleF SpotRange = new RectangleF(nImgXAxis * (SpotDist.Width + AxisDist.Width),
                                        nImgYAxis * (SpotDist.Height + AxisDist.Height), SpotDist.Width, SpotDist.Height);
                                    // 배양구와 프리뷰 범위의 공동 영역
                                    RectangleF OverlapRange = RectangleF.Intersect(SpotRange, FOVRect);

                                    // Intersect returns Empty when the cell and the window do not
                                    // overlap. This can happen for an edge cell that the inclusive
                                    // loop bounds reach.
                                    if (OverlapRange == RectangleF.Empty)
                                        continue;

                                    // 프리뷰 화면상의 그릴 영역
                                    Rectangle LeftSpotRange = new Rectangle((int)(OverlapRange.X / fWellToPrevViewLateX - dWellLeft),
                                        (int)(OverlapRange.Y / fWellToPrevViewLateY - dWellTop),
                                        (int)(OverlapRange.Width / fWellToPrevViewLateX + 1), (int)(OverlapRange.Height / fWellToPrevViewLateY + 1));

                                    // The overlap becomes a source rectangle in camera pixels: its
                                    // offset inside the cell times the whole-number rate. An
                                    // overlap starting at x 250 in a cell that starts at 200 gives
                                    // (250-200)*12 = 600. The destination rectangle, built just
                                    // before, divides grid units by fWellToPrevViewLate, subtracts
                                    // the window origin, and adds one pixel to the width and
                                    // height to cover the fraction lost by the int cast.
                                    OverlapRange.X = (int)((OverlapRange.X - SpotRange.X) * fPrevViewToImageRateX);
                                    OverlapRange.Y = (int)((OverlapRange.Y - SpotRange.Y) * fPrevViewToImageRateY);
                                    OverlapRange.Width = (int)(OverlapRange.Width * fPrevViewToImageRateX);
                                    OverlapRange.Height = (int)(OverlapRange.Height * fPrevViewToImageRateY);

                                    // NewImage can be null when the channel processing returns
                                    // nothing; such a tile is skipped but still triggers a display
                                    // update.
                                    if (NewImage != null)
                                    {
                                        Bitmap BmpImgIn = null;
                                        // The processed buffer is wrapped as a 24bpp bitmap at
                                        // camera resolution, and the byte array reference is
                                        // dropped.
                                        BitmapHandler.Handler.BytesToBitmapFor24bppRgb(NewImage, ImageShape, out BmpImgIn);
                                        NewImage = null;

                                        if (BmpImgIn != null)
                                        {
                                            // Each tile gets a new Graphics on the same canvas, so
                                            // tiles build up over the background and over earlier
                                            // tiles.
                                            using (Graphics graphics = Graphics.FromImage(bitmap))
                                            {
                                                graphics.CompositingQuality = CompositingQuality.HighQuality;
                                                graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                                graphics.DrawImage(BmpImgIn, LeftSpotRange, (int)OverlapRange.X, (int)OverlapRange.Y,
                                                    (int)OverlapRange.Width, (int)OverlapRange.Height, GraphicsUnit.Pixel);
                                            }
                                            BmpImgIn.Dispose();
                                            BmpImgIn = null;
                                        }
                                    }

                                    // 화면 리프레시 요청을 받은 상황이 아니면 이미지 렌더링 진행
                                    if (!m_Preview.m_bPreviewRefresh)
                                    {
                                        // After each tile, a picView-sized copy of the canvas is
                                        // marshalled to picView's thread. This is done only when
                                        // the caller is not on that thread and no refresh is
                                        // pending.
                                        if (picView.InvokeRequired)
                                            picView.Invoke(new MethodInvoker(delegate
                                            {
                                                Bitmap BmpTemp = picView.Image as Bitmap;
                                                // The new image is assigned before the old one is
                                                // disposed, so picView never holds a disposed
                                                // bitmap.
                                                picView.Image = new Bitmap(bitmap, picView.Size);
                                                if (BmpTemp != null)
                                                    BmpTemp.Dispose();
                                                BmpTemp = null;
                                                picView.Update();
                                            }));

                                        // Marks that at least one tile passed the refresh check.
                                        if (!bDrew)
                                            bDrew = true;
                                    }
                                }
                            }
                            // When no tile was shown, for example because the window held no
                            // files, the preview is flagged for a refresh instead.
                            if (!bDrew)
                            {
                                if (!m_Preview.m_bPreviewRefresh)
                                    m_Preview.m_bPreviewRefresh = true;
                            }
                        }

                        // 강제 종료시킨 경우 초기화
                        if (m_bStopImageRendering)
                            m_bStopImageRendering = false;
                    }

                    // 이미지 렌더링 루프 종료/완료에 따른 플래그 끄기
                    m_bImageRendering = false;
                }

                // Drops the references to the per-channel buffers after the pass, or right away
                // when the pass was skipped.
                for (int i = 0; i < (int)CHANNEL.FL4; i++)
                    bImage[i] = null;
            }
            catch
            {
                // Any exception ends the pass quietly; the busy flag is cleared only if this call
                // had set it.
                if (bRenderStarted)
                    m_bImageRendering = false;

            }
        }

        /// <summary>
        /// Stitch 이미지 렌더링
        /// </summary>
        /// <param name="param">미사용</param>
        private void StitchImageRendering(object param)
        {
            // 강제 종료 요청된 이미지 로딩이 끝날 때까지 대기
            while (m_bImageRendering && m_bStopImageRendering)
            {
                // Same wait as in AllImageRendering, except that when the view goes down the loop
                // ends with break and the method carries on.
                Thread.Sleep(1);

                // View Up시 이곳에서 정지.
                if (m_bViewDown)
                    break;
            }

            string SelectWellString = m_DrawComponentInfo.GetCurrentSeletedWellString();

            int SelectWellIndex = m_DrawComponentInfo.GetSelectedWellIndex();
            // SelectPointIndex is used below as the index into PlatePointList.
            int SelectPointIndex = m_DrawComponentInfo.SelectedPointIndex();

            // -1 means no well is selected; the method returns before touching either flag.
            if (SelectWellIndex == -1)
                return;

            // Only scan projects are drawn here; otherwise the method does nothing.
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
            {
                // Size of the stitched scan at camera resolution: a 4 by 3 scan of 1280x960 images
                // gives 5120x2880.
                Size FullImageRes = new Size(
                    m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width,
                    m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);

                // The first pair of values simplifies to Width*ScanY and Height*ScanX; they serve
                // only the comparison just below and are overwritten in both branches.
                Size DrawSize = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;
                int nDrawCenWidth = DrawSize.Height * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * DrawSize.Width / DrawSize.Height;
                int nDrawCenHeight = DrawSize.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * DrawSize.Height / DrawSize.Width;

                // With 1280x960 and a 4 by 3 scan, 5120 is greater than 3840, so each cell becomes
                // 1280/4 = 320 wide and 960*320/1280 = 240 high.
                if (DrawSize.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX > nDrawCenWidth)
                {
                    nDrawCenWidth = DrawSize.Width / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                    nDrawCenHeight = DrawSize.Height * nDrawCenWidth / DrawSize.Width;
                }
                else
                {
                    nDrawCenHeight = DrawSize.Height / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                    nDrawCenWidth = DrawSize.Width * nDrawCenHeight / DrawSize.Height;
                }

                // Pixels left unused by the cells: 1280-4*320 = 0 across and 960-3*240 = 240 down
                // in the example.
                int nDistWidth = DrawSize.Width - (m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * nDrawCenWidth);
                int nDistHeight = DrawSize.Height - (m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * nDrawCenHeight);

                // In the example, 0 > 240 is false and 320 <= 240 is false, so the height branch
                // runs: (960-240)/3 = 240 high and 1280*240/960 = 320 wide, the same cell as
                // before.
                if (nDistWidth > nDistHeight || nDrawCenWidth <= nDrawCenHeight)
                {
                    nDrawCenWidth = (DrawSize.Width - nDistWidth) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
                    nDrawCenHeight = DrawSize.Height * nDrawCenWidth / DrawSize.Width;
                }
                else
                {
                    nDrawCenHeight = (DrawSize.Height - nDistHeight) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
                    nDrawCenWidth = DrawSize.Width * nDrawCenHeight / DrawSize.Height;
                }

                // Cell sides are rounded down to multiples of 4, as in AllImageRendering.
                if (nDrawCenWidth % 4 != 0)
                    nDrawCenWidth -= nDrawCenWidth % 4;
                if (nDrawCenHeight % 4 != 0)
                    nDrawCenHeight -= nDrawCenHeight % 4;

                // Margins that center the scan grid in the preview: (1280-1280)/2 = 0 across and
                // (960-720)/2 = 120 down; negative values are clamped to 0.
                int nVesselWidth = (DrawSize.Width - (nDrawCenWidth * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX)) / 2;
                int nVesselHeight = (DrawSize.Height - (nDrawCenHeight * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY)) / 2;

                if (nVesselWidth < 0)
                    nVesselWidth = 0;
                if (nVesselHeight < 0)
                    nVesselHeight = 0;

                // Stitched-image pixels per preview pixel: 5120/1280 = 4 and 2880/720 = 4 in the
                // example.
                double dWndToImgX = (double)FullImageRes.Width / (double)(nDrawCenWidth * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX);
                double dWndToImgY = (double)FullImageRes.Height / (double)(nDrawCenHeight * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY);
                // The preview window moved into stitched-image coordinates by removing the margin
                // and scaling. A window at (160, 240) becomes (640, 480).
                RectangleF FOVRect = new RectangleF((float)((m_Preview.m_PreviewInfo.X - nVesselWidth) * dWndToImgX),
                    (float)((m_Preview.m_PreviewInfo.Y - nVesselHeight) * dWndToImgY),
                    (float)(m_Preview.m_PreviewInfo.Width * dWndToImgX), (float)(m_Preview.m_PreviewInfo.Height * dWndToImgY));

                // Tile indices are the window edges divided by one camera image size; x 640 over a
                // width of 1280 gives column 0.
                int nStartX = (int)(FOVRect.X / m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width);
                int nStartY = (int)(FOVRect.Y / m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);
                int nEndX = (int)((FOVRect.X + FOVRect.Width) / m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width);
                int nEndY = (int)((FOVRect.Y + FOVRect.Height) / m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);

                // A window spanning more than 72 tiles only flags the preview for refresh and
                // loads nothing.
                if ((nEndX - nStartX) * (nEndY - nStartY) > 72 &&
                    (nEndX - nStartX) * (nEndY - nStartY) > 1)
                {
                    if (!m_Preview.m_bPreviewRefresh)
                        m_Preview.m_bPreviewRefresh = true;

                    return;
                }

                // The selected plate point gives the well and the move index that form the point
                // folder, such as well string plus "\POINT 00003".
                Vessel.PlateInfo.Point Point = m_DrawComponentInfo.projectManager.PlatePointList[SelectPointIndex];
                System.Text.StringBuilder sbImageFolder = new System.Text.StringBuilder();

                sbImageFolder.Append(m_DrawComponentInfo.projectManager.getProjectPath());
                sbImageFolder.Append(@"\");
                sbImageFolder.Append(Point.WellString);
                sbImageFolder.Append(@"\POINT");
                sbImageFolder.Append(" ");
                sbImageFolder.Append(Point.MoveIndex.ToString("00000"));

                Size ImageShape = new Size(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);
                // dWndToImgX and dWndToImgY are reused with a new meaning: stitched pixels per
                // output pixel. A window 2560 wide over a 1280-pixel-wide output gives 2.
                dWndToImgX = FOVRect.Width / ImageShape.Width;
                dWndToImgY = FOVRect.Height / ImageShape.Height;
                // The window's origin in output pixels, subtracted from each destination as in
                // AllImageRendering.
                double dWellLeft = FOVRect.X / dWndToImgX;
                double dWellTop = FOVRect.Y / dWndToImgY;

                if (!m_bImageRendering)
                {
                    // 이미지 렌더링 본격 시작 - 중복 방지 플래그 on
                    m_bImageRendering = true;

                    // 강제 종료한 후 바로 해당 메서드에 들어온 경우엔 강제 종료한 다음 다시 이미지를 그려야 하니 로딩을 중단한다.
                    if (m_bStopImageRendering)
                    {
                        // A stop still pending here is consumed without drawing.
                        m_bStopImageRendering = false;
                    }
                    else
                    {
                        // Buffer slots for this pass only, reused for each tile and cleared after
                        // the loops.
                        byte[][] bImage = new byte[4][];
                        // The canvas has camera resolution, and every drawn tile accumulates on
                        // it.
                        using (Bitmap bitmap = new Bitmap(ImageShape.Width, ImageShape.Height))
                        {
                            using (Graphics graphics = Graphics.FromImage(bitmap))
                            {
                                graphics.CompositingQuality = CompositingQuality.HighQuality;
                                graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                Bitmap BmpPreview = null;
                                BitmapHandler.Handler.BytesToBitmapFor24bppRgb(m_Preview.m_PreviewImage, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                                    out BmpPreview);
                                // Unlike AllImageRendering, a failed conversion of the preview
                                // bytes simply leaves the background blank.
                                if (BmpPreview != null)
                                {
                                    graphics.DrawImage(BmpPreview, new Rectangle(0, 0, ImageShape.Width, ImageShape.Height), new Rectangle(m_Preview.m_PreviewInfo.X,
                                    m_Preview.m_PreviewInfo.Y, m_Preview.m_PreviewInfo.Width, m_Preview.m_PreviewInfo.Height), GraphicsUnit.Pixel);
                                    BmpPreview.Dispose();
                                    BmpPreview = null;
                                }
                            }

                            // The loops clip the inclusive tile range to the m_nScanX by m_nScanY
                            // grid.
                            for (int nImgYAxis = nStartY; nImgYAxis < nEndY + 1; nImgYAxis++)
                            {
                                if (nImgYAxis < 0 || nImgYAxis >= m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY)
                                    continue;
                                for (int nImgXAxis = nStartX; nImgXAxis < nEndX + 1; nImgXAxis++)
                                {
                                    if (nImgXAxis < 0 || nImgXAxis >= m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX)
                                        continue;

                                    // As in AllImageRendering, this break leaves only the column
                                    // loop, so the remaining rows stop at their first in-range
                                    // column.
                                    if (m_bViewDown || m_bStopImageRendering)
                                        break;

                                    int nImgCnt = 0;
                                    bool[] bChannelEnable = new bool[4];
                                    CHANNEL CurrChannel = CHANNEL.NONE;

                                    // 채널별 이미지 불러오기
                                    for (int i = (int)CHANNEL.BRIGHT; i < (int)CHANNEL.FL4; i++)
                                    {
                                        // 되도록이면 강제종료 요청시 이미지 로딩 정지
                                        if (m_bViewDown || m_bStopImageRendering)
                                            break;

                                        // 채널이 저장 중일 경우, 미리보기를 설정한 경우에 이미지 불러오기 기능 진입
                                        if ((!m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[i]) ||
                                             (!m_PreviewMode[i]))
                                            continue;

                                        // Channel folder for the selected time: point folder,
                                        // channel directory name, then "SCAN" followed by the
                                        // selected index plus one, such as "SCAN 00005\".
                                        System.Text.StringBuilder sbImagePath = new System.Text.StringBuilder();
                                        sbImagePath.Append(sbImageFolder);
                                        sbImagePath.Append(SYSTEMPATH.GetChannelDirectory((CHANNEL)i));
                                        sbImagePath.Append(@"\SCAN");
                                        sbImagePath.Append(" ");
                                        sbImagePath.Append((m_nImageSelectedIndex + 1).ToString("00000"));
                                        sbImagePath.Append(@"\");

                                        if (!Directory.Exists(sbImagePath.ToString()))
                                            continue;

                                        // Tile files are numbered from 1 in row-major order: row
                                        // 1, column 2 of a 4-wide scan gives 1*4+2+1 = 7, or
                                        // "00007".
                                        int nImgDataIndex = nImgYAxis * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX + nImgXAxis + 1;
                                        System.Text.StringBuilder sbImgPath = new System.Text.StringBuilder();
                                        sbImgPath.Append(sbImagePath);
                                        sbImgPath.Append(nImgDataIndex.ToString("00000"));
                                        sbImgPath.Append(Information.IMAGEFORMATSTRING.GetImageFormatString(
                                            m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat));

                                        if (!File.Exists(sbImgPath.ToString()))
                                            continue;

                                        // The file is decoded, copied into the channel's slot and
                                        // released at once.
                                        using (Bitmap image = new Bitmap(sbImgPath.ToString()))
                                        {
                                            BitmapHandler.Handler.GetBitmapBuffer(image, out bImage[i]);
                                        }
                                        bChannelEnable[i] = true;
                                        nImgCnt++;
                                        CurrChannel = (CHANNEL)i;
                                    }

                                    // A position with no loaded channel keeps the preview
                                    // background.
                                    if (nImgCnt <= 0)
                                        continue;

                                    byte[] NewImage = null;
                                    // The single-channel and merge handling is the same as in
                                    // AllImageRendering: a clone, an optional brightness and
                                    // contrast pass through the BRIGHT layout, or ImageMerge when
                                    // several channels are loaded.
                                    if (nImgCnt == 1 && CurrChannel != CHANNEL.NONE)
                                    {
                                        NewImage = bImage[(int)CurrChannel].Clone() as byte[];
                                        if (m_SnapImageBrightness[(int)CurrChannel] != 100 ||
                                            m_SnapImageContrast[(int)CurrChannel] != 0)
                                        {
                                            if (CurrChannel != CHANNEL.BRIGHT)
                                                BitmapHandler.Handler.ChangeToChannel(ref NewImage,
                                                m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, CurrChannel,
                                                CHANNEL.BRIGHT);

                                            BitmapHandler.Handler.SetContrastAndBrightness(ref NewImage,
                                            m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width,
                                            m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height,
                                            (m_SnapImageBrightness[(int)CurrChannel] - 100),
                                            (int)m_SnapImageContrast[(int)CurrChannel]);

                                            if (CurrChannel != CHANNEL.BRIGHT)
                                                BitmapHandler.Handler.ChangeToChannel(ref NewImage,
                                                m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, CHANNEL.BRIGHT, CurrChannel);
                                        }
                                        else
                                        {
                                            BitmapHandler.Handler.SetChannelImage(ref NewImage,
                                            m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, CurrChannel);
                                        }
                                    }
                                    else
                                        NewImage = BitmapHandler.Handler.ImageMerge(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                                        1, bImage, m_SnapImageBrightness, m_SnapImageContrast, bChannelEnable);

                                    // This tile's rectangle in stitched coordinates. Stitched
                                    // pixels match camera pixels one to one, so the overlap's
                                    // offset inside it is already the source rectangle and needs
                                    // no rate.
                                    RectangleF SourceRange =
                                        new RectangleF(nImgXAxis * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width,
                                        nImgYAxis * m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height,
                                        m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width,
                                        m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);
                                    RectangleF OverlapRange = RectangleF.Intersect(SourceRange, FOVRect);

                                    if (OverlapRange == RectangleF.Empty)
                                        continue;

                                    // The destination is the overlap divided by stitched pixels
                                    // per output pixel, minus the window origin, with one extra
                                    // pixel in width and height for the truncation.
                                    Rectangle LeftOverlapRange = new Rectangle((int)(OverlapRange.X / dWndToImgX - dWellLeft),
                                        (int)(OverlapRange.Y / dWndToImgY - dWellTop),
                                        (int)(OverlapRange.Width / dWndToImgX + 1), (int)(OverlapRange.Height / dWndToImgY + 1));

                                    // Makes the overlap relative to the tile's own image, giving
                                    // the crop to copy from it.
                                    OverlapRange.X -= SourceRange.X;
                                    OverlapRange.Y -= SourceRange.Y;

                                    if (NewImage != null)
                                    {
                                        Bitmap BmpIn = null;
                                        // The processed buffer is wrapped at camera resolution
                                        // before it is drawn onto the canvas.
                                        BitmapHandler.Handler.BytesToBitmapFor24bppRgb(NewImage, ImageShape, out BmpIn);
                                        NewImage = null;

                                        if (BmpIn != null)
                                        {
                                            using (Graphics graphics = Graphics.FromImage(bitmap))
                                            {
                                                graphics.CompositingQuality = CompositingQuality.HighQuality;
                                                graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                                graphics.DrawImage(BmpIn, LeftOverlapRange, (int)OverlapRange.X, (int)OverlapRange.Y,
                                                (int)OverlapRange.Width, (int)OverlapRange.Height, GraphicsUnit.Pixel);
                                            }
                                            BmpIn.Dispose();
                                            BmpIn = null;
                                        }
                                    }

                                    // 리프레쉬 요청을 받은 상황이 아닐 경우에만 이미지 렌더링
                                    if (!m_Preview.m_bPreviewRefresh)
                                        if (picView.InvokeRequired)
                                            picView.Invoke(new MethodInvoker(delegate
                                            {
                                                // The picView-sized copy replaces the shown image
                                                // before the old bitmap is disposed. Unlike
                                                // AllImageRendering, no Update call is made and
                                                // there is no refresh fallback when nothing is
                                                // shown.
                                                Bitmap BmpTemp = picView.Image as Bitmap;
                                                picView.Image = new Bitmap(bitmap, picView.Size);
                                                if (BmpTemp != null)
                                                    BmpTemp.Dispose();
                                                BmpTemp = null;
                                            }));
                                }
                            }
                        }

                        // Drops the buffer references once the tile loops finish or break.
                        for (int i = 0; i < (int)CHANNEL.FL4; i++)
                            bImage[i] = null;

                        // 강제 종료시킨 경우 초기화 
                        if (m_bStopImageRendering)
                            m_bStopImageRendering = false;
                    }
                    // 이미지 렌더링 루프 종료/완료에 따른 플래그 끄기
                    m_bImageRendering = false;
                }
            }
        }

        /// <summary>
        /// Every wheel movement over the form goes straight to picView_Zoom.
        /// </summary>
        private void Main_MouseWheel(object sender, MouseEventArgs e)
        {
            picView_Zoom(e);
        }

        private void chkMergeChannel_MouseUp(object sender, MouseEventArgs e)
        {
            // The clicked channel button flips its lock state, which acts as its on/off toggle.
            ControlButton btn = (sender as ControlButton);
            btn.SetImageLock(!btn.m_bLock);

            // m_PreviewMode is rebuilt from all buttons, not just the clicked one. A disabled
            // button always turns its channel off, even if it is locked, and the rendering loops
            // read these flags.
            for (int i = 0; i < (int)CHANNEL.FL4; i++)
            {
                if (m_ChannelBtn[i].Enabled)
                    m_PreviewMode[i] = m_ChannelBtn[i].m_bLock;
                else
                    m_PreviewMode[i] = false;
            }

            // Hands the new channel selection to PreviewByMode.
            PreviewByMode(true, true);
        }
    }
}

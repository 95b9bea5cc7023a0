/*
 * Draws zoomed views of saved timelapse images on thread-pool workers, and handles mouse-wheel
 * zoom and a numeric pad for entering the cycle count. The zoom handlers change m_SnapImageInfo,
 * the visible rectangle. If a render is running they raise its stop flag, then they queue
 * AllImageRendering or StitchImageRendering, or redraw straight from the camera buffer. Each
 * renderer first waits until the previous render has cleared its stop flag and m_bPreviewCopy is
 * off, then sets its running flag. For every grid cell or scan tile that overlaps the view, it
 * loads each channel's image from the project folder, merges the channels, draws the result into
 * an offscreen bitmap and hands a scaled copy to CameraPreview. Each return path of both renderers
 * clears its running and stop flags, which lets the next queued render proceed. NumPadTextChange
 * builds the cycle text and recomputes the total time from the project interval.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace JuLIStage
{
    public partial class FormProgressForTimelapse : Form
    {
        #region Rendering
        /// <summary>
        /// Renders the selected point's image at the selected time index for every vessel cell
        /// under the current view, over a plate-wide preview laid out as a grid of cells.
        /// m_SnapImageInfo is read in the coordinate space of FormMain.AllImageResolution.
        /// </summary>
        void AllImageRendering(object param)
        {
            // A zoom handler sets m_bStopAllImageRendering while an earlier render is still
            // running. This loop spins until that render clears both flags at its exit, or until
            // m_bViewDown is set.
            while (m_bAllImageRendering && m_bStopAllImageRendering)
            {
                Thread.Sleep(1);
                if (m_bViewDown)
                    break;
            }
            // Rendering also waits for any preview copy to finish, so it never reads the snapshot
            // while the copy is in progress.
            while (m_bPreviewCopy)
                Thread.Sleep(1);

            // Once this flag is set, ZoomInMoveCenter and ZoomOutMove signal a stop instead of
            // letting two renders draw at once.
            m_bAllImageRendering = true;

            // The vessel's own column and row counts are the default. The dish, glass and chip
            // types replace them with fixed layouts, and those layouts must match the index
            // remapping inside the cell loop.
            int nX = m_VesselInfo.nX;
            int nY = m_VesselInfo.nY;

            PROJECTINFO info = ((FormMain)Owner).m_TimelapseInfo;

            if (info.m_VesselType == Global.VESSELTYPE.DISH35)
            {
                nX = 18;
                nY = 9;
            }
            else if (info.m_VesselType == Global.VESSELTYPE.DISH60)
            {
                nX = 26;
                nY = 13;
            }
            else if (info.m_VesselType == Global.VESSELTYPE.GLASS ||
                info.m_VesselType == Global.VESSELTYPE.CCHIP)
            {
                nX = 22;
                nY = 16;
            }

            Size PreviewImageSize = FormMain.AllImageResolution;

            // Each cell starts as an equal share of the preview and is then shrunk to the image
            // aspect ratio. Example: a 1800x900 preview with 18x9 cells gives 100x100. With a
            // 1280x960 image, 100*960 is less than 100*1280, so the height becomes 100*960/1280 =
            // 75.
            Size gridSize = new Size(PreviewImageSize.Width / nX, PreviewImageSize.Height / nY);
            Size TargetImageSize = info.m_ImageResolution;
            
            // The cross-multiplied compare checks the aspect ratio without division. The side that
            // is too long relative to the image ratio is cut down.
            if (gridSize.Width * TargetImageSize.Height > gridSize.Height * TargetImageSize.Width)
                gridSize.Width = gridSize.Height * TargetImageSize.Width / TargetImageSize.Height;
            else
                gridSize.Height = gridSize.Width * TargetImageSize.Height / TargetImageSize.Width;

            // Both sides are rounded down to a multiple of 4, so the 75 in the example becomes 72.
            if ((gridSize.Width % 4) != 0)
                gridSize.Width -= gridSize.Width % 4;

            if ((gridSize.Height % 4) != 0)
                gridSize.Height -= gridSize.Height % 4;

            // The space left after whole cells is spread evenly, one blank per cell. A cell's
            // pitch is its grid size plus its blank. In the example, the width blank is 0 and the
            // height blank is (900 - 9*72)/9 = 28.
            SizeF blank = new SizeF((PreviewImageSize.Width - nX * gridSize.Width) / (float)nX,
                (PreviewImageSize.Height - nY * gridSize.Height) / (float)nY);


            // The pitch times the cell count adds back up to the preview size, so these scales
            // come out at about 1, apart from float rounding.
            double BufferScaleX = (double)PreviewImageSize.Width / (double)((gridSize.Width + blank.Width) * nX);
            double BufferScaleY = (double)PreviewImageSize.Height / (double)((gridSize.Height + blank.Height) * nY);

            // The visible rectangle, mapped into preview coordinates where the cell grid lives.
            RectangleF previewImage = new RectangleF((float)(m_SnapImageInfo.X * BufferScaleX), 
                (float)(m_SnapImageInfo.Y * BufferScaleY),
                (float)(m_SnapImageInfo.Width * BufferScaleX), 
                (float)(m_SnapImageInfo.Height * BufferScaleY));

            // The first and last touched column and row come from dividing by the pitch. With a
            // pitch of 100, X=250 and Width=300 give columns 2 through 5.
            int nXidx = (int)(previewImage.X / (gridSize.Width + blank.Width));
            int nYidx = (int)(previewImage.Y / (gridSize.Height + blank.Height));
            int nXend = (int)((previewImage.X + previewImage.Width) / (gridSize.Width + blank.Width));
            int nYend = (int)((previewImage.Y + previewImage.Height) / (gridSize.Height + blank.Height));

            // When the product of the column span and row span exceeds 72, the render is
            // abandoned. Both flags are cleared and the raw camera buffer is shown instead.
            if ((nXend - nXidx) * (nYend - nYidx) > 72)
            {
                m_bStopAllImageRendering = false;
                m_bAllImageRendering = false;
                CameraPreviewByBuffer(m_CameraSnap);
                return;
            }

            string folder = info.m_ProjectPath;
            Size imageSize = new Size(info.m_ImageResolution.Width, info.m_ImageResolution.Height);
            // Preview pixels per output pixel. A 300-wide view over a 1280-wide image gives about
            // 0.234.
            float wRatio = (float)previewImage.Width / (float)imageSize.Width;
            float hRatio = (float)previewImage.Height / (float)imageSize.Height;

            // Image pixels per cell pixel, computed by integer division before it is stored as
            // float, so 1280/100 gives 12.
            float wR = info.m_ImageResolution.Width / gridSize.Width;
            float hR = info.m_ImageResolution.Height / gridSize.Height;

            // The view's origin in output pixels. It is subtracted from each tile's position so
            // the view's top-left lands at 0,0 in the buffer.
            double offsetX = (float)previewImage.X / wRatio;
            double offsetY = (float)previewImage.Y / hRatio;

            // Decoded channel buffers indexed 0..3. They are reused from cell to cell, and
            // bChannelUsed tells the merge which entries belong to the current cell.
            byte[][] colorImage = new byte[4][];
            // Point folders are 1-based and five digits wide, so point index 0 gives "\POINT
            // 00001".
            string strPoint = "\\POINT " + (m_nSelectPointIndex + 1).ToString("00000");

            // The composed view is built at full image resolution in this buffer and is scaled to
            // the viewer size only when it is handed out.
            using (Bitmap buffer = new Bitmap(imageSize.Width, imageSize.Height))
            using (Graphics g = Graphics.FromImage(buffer))
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;

                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                Bitmap snapImage = null;
                // The visible part of the live snapshot is stretched over the whole buffer first.
                // Any cell with no saved file, or any cell not yet drawn, still shows the
                // snapshot.
                ClassFunctions.BytesToBitmapFor24bppRgb(m_CameraSnap, CAMERA.CameraResolution, out snapImage, false);

                if (snapImage != null)
                {
                    g.DrawImage(snapImage, new Rectangle(0, 0, info.m_ImageResolution.Width, info.m_ImageResolution.Height),
                        new Rectangle(m_SnapImageInfo.X, m_SnapImageInfo.Y, m_SnapImageInfo.Width, m_SnapImageInfo.Height), GraphicsUnit.Pixel);

                    snapImage.Dispose();
                    snapImage = null;
                }
                
                // Both end indices are inclusive. Indices outside the grid, for example from a
                // view that hangs past the edge, are skipped.
                for (int nRow = nYidx; nRow < nYend + 1; nRow++)
                {
                    if (nRow < 0 || nRow >= nY)
                        continue;

                    for (int nCol = nXidx; nCol < nXend + 1; nCol++)
                    {
                        if (nCol < 0 || nCol >= nX)
                            continue;

                        // This break leaves only the column loop. The row loop keeps going, but
                        // each later row breaks again at its first cell that is in range.
                        if (m_bViewDown || m_bStopAllImageRendering)
                            break;

                        // Grid position is mapped to an index in m_PlateDefaultPoint. For DISH35
                        // the row stride is 26, and columns past 8 move right by 8, so row 1,
                        // column 10 gives 26+18=44. For DISH60 the stride is 30 and columns past
                        // 12 shift by 4. For GLASS and CCHIP, rows from 8 onward skip 4 rows, so
                        // row 8, column 0 gives 12*22=264.
                        int index = nRow * nX + nCol;

                        if (info.m_VesselType == Global.VESSELTYPE.DISH35)
                        {
                            if (nCol > 8)
                                index = (nRow * (nX + 8)) + (nCol + 8);
                            else
                                index = (nRow * (nX + 8)) + nCol;
                        }
                        else if (info.m_VesselType == Global.VESSELTYPE.DISH60)
                        {
                            if (nCol > 12)
                                index = (nRow * (nX + 4)) + (nCol + 4);
                            else
                                index = (nRow * (nX + 4)) + nCol;
                        }
                        else if (info.m_VesselType == Global.VESSELTYPE.GLASS ||
                            info.m_VesselType == Global.VESSELTYPE.CCHIP)
                        {
                            if (nRow >= 8)     
                                index = ((nRow + 4) * nX) + nCol;
                            else
                                index = (nRow * nX) + nCol;
                        }

                        // A remapped index that is negative or beyond the plate point list skips
                        // the cell.
                        if (((FormMain)Owner).m_PlateDefaultPoint.Count <= index || 0 > index)
                            continue;

                        string wellString = ((FormMain)Owner).m_PlateDefaultPoint[index].WellString;
                        // The cell's folder is the project path, then the well name, then the
                        // point folder.
                        string targetFolder = folder + "\\" + string.Format("{0}{1}", wellString, strPoint);

                        bool[] bChannelUsed = new bool[4];
                        int ImageCount = 0;
                        Global.CHANNEL ch1 = Global.CHANNEL.NONE;

                        // A channel is loaded only when the project saved it and its preview mode
                        // is switched on.
                        for (int nCh = 0; nCh <= 3; ++nCh)
                        {
                            // A stop request ends channel loading, but any channels already loaded
                            // are still merged and drawn. Only the hand-off to the preview checks
                            // the flag again.
                            if (m_bViewDown || m_bStopAllImageRendering)
                                break;

                            if (info.m_bChannelSave[nCh])
                            {
                                if (((FormMain)Owner).m_TimelapseStatusInfo.m_PreviewMode[nCh] == false)
                                    continue;

                                string tartgetFolder = targetFolder + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nCh) + "\\";

                                if (Directory.Exists(tartgetFolder))
                                {
                                    // The file index is the selected index minus one, padded to
                                    // five digits, so a selected index of 3 reads "00002". Scan
                                    // projects read the stitched image inside the matching SCAN
                                    // folder instead.
                                    string name = tartgetFolder + (m_nImageSelectedIndex - 1).ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(info.m_ImageFormat);

                                    if (info.m_bScan)
                                        name = tartgetFolder + "\\SCAN " + (m_nImageSelectedIndex - 1).ToString("00000") + "\\STITCH" + Global.IMAGEFORMATSTRING.GetImageFormatString(info.m_ImageFormat);

                                    if (File.Exists(name))
                                    {
                                        // The file bitmap is disposed right after its pixel bytes
                                        // are copied into this channel's slot.
                                        using (Bitmap file = new Bitmap(name))
                                            ClassFunctions.GetBitmapBuffer(file, out colorImage[nCh]);

                                        bChannelUsed[nCh] = true;
                                        ImageCount++;
                                        // ch1 keeps the last channel found. It is only used when
                                        // exactly one channel was found.
                                        ch1 = (Global.CHANNEL)nCh;
                                    }
                                }
                            }
                        }

                        if (ImageCount > 0)
                        {
                            byte[] mergedImage = null;
                            // One channel is colourised in place by SetChannelImage and then
                            // cloned, so mergedImage is a separate array from the shared slot.
                            if (ImageCount == 1 && ch1 != Global.CHANNEL.NONE)
                            {
                                ClassFunctions.SetChannelImage(ref colorImage[(int)ch1], info.m_ImageResolution, ch1, false);
                                mergedImage = colorImage[(int)ch1].Clone() as byte[];
                            }
                            else
                            {
                                // Two or more channels are merged with brightness 100 for each
                                // channel and a zeroed colour array.
                                byte[] bright = new byte[4]{ 100, 100, 100, 100 };
                                double[] color = new double[4];
                                mergedImage = ClassFunctions.ImageMerge(info.m_ImageResolution, 1, colorImage, bright, color, bChannelUsed);
                            }
                            
                            // The cell's rectangle in preview coordinates is intersected with the
                            // view. Only the overlapping part is copied.
                            RectangleF rcDraw = new RectangleF(nCol * (gridSize.Width + blank.Width), nRow * (gridSize.Height + blank.Height), gridSize.Width, gridSize.Height);
                            RectangleF Intersec = RectangleF.Intersect(rcDraw, previewImage);
                            // RectangleF.Intersect returns Empty when the two rectangles do not
                            // overlap, so cells outside the view draw nothing.
                            if (Intersec != RectangleF.Empty)
                            {
                                // The destination is the overlap converted to output pixels and
                                // shifted by the view offset. Example: an overlap X of 250 with
                                // wRatio 0.25 and offsetX 1000 maps to 0. The +1 on width and
                                // height covers gaps from rounding between tiles.
                                Rectangle draw = new Rectangle((int)(Intersec.X / wRatio - offsetX), (int)(Intersec.Y / hRatio - offsetY), 
                                    (int)(Intersec.Width / wRatio + 1), (int)(Intersec.Height / hRatio + 1));

                                // The source rectangle is the overlap's offset inside the cell,
                                // scaled up by wR and hR into the tile image's own pixels.
                                Intersec.X = (int)((Intersec.X - rcDraw.X) * wR);
                                Intersec.Y = (int)((Intersec.Y - rcDraw.Y) * hR);
                                Intersec.Width = (int)(Intersec.Width * wR);
                                Intersec.Height = (int)(Intersec.Height * hR);

                                if (mergedImage != null)
                                {
                                    Bitmap result = null;
                                    // The merged bytes are laid out at the image resolution, which
                                    // is the same size as imageSize.
                                    ClassFunctions.BytesToBitmapFor24bppRgb(mergedImage, imageSize, out result, false);
                                    mergedImage = null;
                                    if (result != null)
                                    {
                                        g.DrawImage(result, draw, (int)Intersec.X, (int)Intersec.Y, (int)Intersec.Width, (int)Intersec.Height, GraphicsUnit.Pixel);
                                        result.Dispose();
                                        result = null;
                                    }
                                }

                                // After every tile, a scaled copy of the buffer goes to the
                                // preview, so the view fills in tile by tile. No copy is sent once
                                // a stop or close is requested.
                                if (buffer != null && !m_bViewDown && !m_bStopAllImageRendering)
                                {
                                    Bitmap viewer = new Bitmap(buffer, m_ViewerSize);

                                    // Above zoom 1, a navigator is painted: the whole m_NaviArea
                                    // in one colour, and the visible region inside it in another,
                                    // both at alpha 150.
                                    if (m_SnapImageInfo.ZoomLevel != 1.0)
                                    {
                                        using (Graphics zoomGraphic = Graphics.FromImage(viewer))
                                        {
                                            zoomGraphic.SmoothingMode = SmoothingMode.HighQuality;
                                            zoomGraphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                            zoomGraphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN2)))
                                                zoomGraphic.FillRectangle(brush, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
                                            // The visible region is mapped into the navigator by
                                            // the ratio of navigator size to snapshot size. With a
                                            // navigator 200 wide, a snapshot 2000 wide and X=500,
                                            // the marker starts 50 pixels in.
                                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
                                                zoomGraphic.FillRectangle(brush, m_NaviArea.X + (float)(m_SnapImageInfo.X * m_NaviArea.Width) / (float)m_CameraSnapSize.Width,
                                                    m_NaviArea.Y + (float)(m_SnapImageInfo.Y * m_NaviArea.Height) / (float)m_CameraSnapSize.Height,
                                                    (float)(m_SnapImageInfo.Width * m_NaviArea.Width / m_CameraSnapSize.Width),
                                                    (float)(m_SnapImageInfo.Height * m_NaviArea.Height / m_CameraSnapSize.Height));
                                        }
                                    }

                                    CameraPreview(viewer, false);
                                }
                            }
                        }
                        else
                        {
                            // A cell with no saved image still pushes the current buffer, showing
                            // the snapshot background and any tiles drawn so far. This path does
                            // not check the stop flag.
                            Bitmap viewer = new Bitmap(buffer, m_ViewerSize);
                            CameraPreview(viewer, false);
                        }

                    }
                }
                
            }

            // Clearing both flags releases any render queued behind this one in its wait loop.
            m_bStopAllImageRendering = false;
            m_bAllImageRendering = false;
        }
        
        /// <summary>
        /// Renders the selected well's scan tiles at the selected time index. The tiles are laid
        /// out inside FormMain.StitchResolution, and m_SnapImageInfo is read in that render space,
        /// with tiles sized to the render's aspect ratio.
        /// </summary>
        void StitchImageRendering(object param)
        {
            // The same hand-off wait as AllImageRendering, using the stitch flags.
            while (m_bStitchImageRendering && m_bStopStitchImageRendering)
            {
                Thread.Sleep(1);
                if (m_bViewDown)
                    break;
            }
            while (m_bPreviewCopy)
                Thread.Sleep(1);

            // Set before any early return, and every return below clears it again.
            m_bStitchImageRendering = true;

            PROJECTINFO info = ((FormMain)Owner).m_TimelapseInfo;
            // Projects without a scan have no tiles, so the flags are cleared and nothing is
            // drawn.
            if (info.m_bScan == false)
            {
                m_bStopStitchImageRendering = false;
                m_bStitchImageRendering = false;
                return;
            }


            // With no point selected there is no folder to read from.
            if (m_nSelectPointIndex == -1)
            {
                m_bStitchImageRendering = false;
                m_bStopStitchImageRendering = false;
                return;
            }

            // The full stitched size in image pixels. A 3x2 scan of 1280x960 tiles gives
            // 3840x1920.
            Size ScanSize = new Size(info.m_nScanX * info.m_ImageResolution.Width, info.m_nScanY * info.m_ImageResolution.Height);
            Size render = FormMain.StitchResolution;

            // These expressions reduce to nScanY*render.Width and nScanX*render.Height. The
            // compare below therefore picks the width-fitting branch exactly when nScanX is
            // greater than nScanY.
            int gridWidth = (render.Height * info.m_nScanY * render.Width) / render.Height;       //세로를 채우기 위한 그리드 넓이.
            int gridHeight = (render.Width * info.m_nScanX * render.Height) / render.Width;      //가로를 채우기 위한 그리드 높이.

            // Example: a render size of 1920x1080 with a 3x2 scan takes this branch. That gives a
            // gridWidth of 640 and a gridHeight of 1080*640/1920 = 360.
            if (render.Width * info.m_nScanX > gridWidth)
            {
                gridWidth = render.Width / info.m_nScanX;
                gridHeight = (render.Height * gridWidth) / render.Width;
            }
            else
            {
                gridHeight = render.Height / info.m_nScanY;
                gridWidth = (render.Width * gridHeight) / render.Height;
            }

            // The leftover pixels after whole tiles. In the example the width gap is 0 and the
            // height gap is 1080-720 = 360.
            int wGap = render.Width - info.m_nScanX * gridWidth;
            int hGap = render.Height - info.m_nScanY * gridHeight;

            // The layout is refitted along the side chosen here. In the example, 0 > 360 and 640
            // <= 360 are both false, so the height branch gives (1080-360)/2 = 360 and a width of
            // 640, which is the same result.
            if (wGap > hGap || (gridWidth <= gridHeight))
            {
                gridWidth = (render.Width - wGap) / info.m_nScanX;
                gridHeight = (render.Height * gridWidth) / render.Width;
            }
            else
            {
                gridHeight = (render.Height - hGap) / info.m_nScanY;
                gridWidth = (render.Width * gridHeight) / render.Height;
            }

            // Tile sizes are rounded down to multiples of 4, as in AllImageRendering. Both 640 and
            // 360 are already multiples of 4.
            if ((gridWidth % 4) != 0)
                gridWidth -= gridWidth % 4;

            if ((gridHeight % 4) != 0)
                gridHeight -= gridHeight % 4;
            
            // The margins center the tile block in the render. In the example the left margin is 0
            // and the top margin is (1080-720)/2 = 180. Negative values are clamped to 0.
            int nLeftMargin = (render.Width - gridWidth * info.m_nScanX) / 2;
            int nTopMargin = (render.Height - gridHeight * info.m_nScanY) / 2;
            if (nLeftMargin < 0)
                nLeftMargin = 0;

            if (nTopMargin < 0)
                nTopMargin = 0;

            // Scan pixels per render pixel. In the example that is 3840/1920 = 2 across and
            // 1920/720 ≈ 2.67 down.
            double BufferScaleX = (double)ScanSize.Width / (double)(gridWidth * info.m_nScanX);
            double BufferScaleY = (double)ScanSize.Height / (double)(gridHeight * info.m_nScanY);
            // The view is moved out of render space by removing the margin and applying the scale,
            // which gives stitched-image pixel coordinates.
            RectangleF previewImage = new RectangleF((float)((m_SnapImageInfo.X - nLeftMargin) * BufferScaleX),
                (float)((m_SnapImageInfo.Y - nTopMargin) * BufferScaleY),
                (float)(m_SnapImageInfo.Width * BufferScaleX), (float)(m_SnapImageInfo.Height * BufferScaleY));

            // Dividing by the tile size in image pixels gives the first and last scan tile the
            // view touches.
            int nXidx = (int)(previewImage.X / info.m_ImageResolution.Width);
            int nYidx = (int)(previewImage.Y / info.m_ImageResolution.Height);
            int nXend = (int)((previewImage.X + previewImage.Width) / info.m_ImageResolution.Width);
            int nYend = (int)((previewImage.Y + previewImage.Height) / info.m_ImageResolution.Height);

            // When the tile span product exceeds 72, the raw camera buffer is shown instead and
            // the flags are cleared.
            if ((nXend - nXidx) * (nYend - nYidx) > 1)
            {
                if ((nXend - nXidx) * (nYend - nYidx) > 72)
                {
                    m_bStitchImageRendering = false;
                    m_bStopStitchImageRendering = false;
                    CameraPreviewByBuffer(m_CameraSnap);
                    return;
                }
            }

            // nX becomes the 1-based column. nY rebuilds row*columns+column, which equals
            // m_nSelectWellIndex for a non-negative index. With index 14 and 12 columns, nX is 3
            // and nY is 12+2 = 14.
            int nX = (m_nSelectWellIndex % m_VesselInfo.nX) + 1;
            int nY = ((m_nSelectWellIndex / m_VesselInfo.nX) * (m_VesselInfo.nX)) + (nX - 1);


            // A well index outside the plate point list ends the render with both flags cleared.
            if (((FormMain)Owner).m_PlateDefaultPoint.Count <= nY || 0 > nY)
            {
                m_bStitchImageRendering = false;
                m_bStopStitchImageRendering = false;
                return;
            }

            string wellString = ((FormMain)Owner).m_PlateDefaultPoint[nY].WellString;
            // Unlike AllImageRendering, this folder is fixed to the selected well. Only the tile
            // changes inside the loop.
            string targetFolder = info.m_ProjectPath + "\\" + wellString + "\\POINT " + (m_nSelectPointIndex + 1).ToString("00000");

            Size ImageSize = new Size(info.m_ImageResolution.Width, info.m_ImageResolution.Height);
            // The view is measured in scan pixels and the buffer is one tile in size. These ratios
            // are scan pixels per buffer pixel, and the offsets put the view's origin at buffer
            // 0,0.
            double wRatio = (float)previewImage.Width / (float)ImageSize.Width;
            double hRatio = (float)previewImage.Height / (float)ImageSize.Height;
            double offsetX = previewImage.X / wRatio;
            double offsetY = previewImage.Y / hRatio;

            // Per-channel tile buffers reused from tile to tile, as in AllImageRendering.
            byte[][] colorImage = new byte[4][];

            // The buffer is the size of one tile, so the whole view is composed at a single tile's
            // resolution.
            using (Bitmap buffer = new Bitmap(ImageSize.Width, ImageSize.Height))
            using (Graphics g = Graphics.FromImage(buffer))
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                Bitmap snapImage = null;
                // The visible part of the snapshot is drawn first as the background, so tiles
                // without files keep showing it.
                ClassFunctions.BytesToBitmapFor24bppRgb(m_CameraSnap, CAMERA.CameraResolution, out snapImage, false);

                if (snapImage != null)
                {
                    g.DrawImage(snapImage, new Rectangle(0, 0, info.m_ImageResolution.Width, info.m_ImageResolution.Height), m_SnapImageInfo.X,
                        m_SnapImageInfo.Y, m_SnapImageInfo.Width, m_SnapImageInfo.Height, GraphicsUnit.Pixel);

                    snapImage.Dispose();
                    snapImage = null;
                }

                // The end indices are inclusive, and rows and columns outside the scan grid are
                // skipped.
                for (int nRow = nYidx; nRow < nYend + 1; nRow++)
                {
                    if (nRow < 0 || nRow >= info.m_nScanY)
                        continue;

                    for (int nCol = nXidx; nCol < nXend + 1; nCol++)
                    {
                        if (nCol < 0 || nCol >= info.m_nScanX)
                            continue;

                        // Leaves only the column loop. Each later row breaks again at its first
                        // in-range column.
                        if (m_bViewDown || m_bStopStitchImageRendering)
                            break;

                        bool[] bChannelUsed = new bool[4];
                        int ImageCount = 0;
                        Global.CHANNEL ch1 = Global.CHANNEL.NONE;

                        // Unlike the cell loop in AllImageRendering, this channel loop does not
                        // check the stop flag.
                        for (int nCh = 0; nCh <= 3; ++nCh)
                        {
                            if (info.m_bChannelSave[nCh])
                            {
                                if (((FormMain)Owner).m_TimelapseStatusInfo.m_PreviewMode[nCh] == false)
                                    continue;

                                // The tile folder uses m_nImageSelectedIndex as it is, five digits
                                // wide, under the channel directory.
                                string tartgetFolder = targetFolder + ClassFunctions.GetChannelDirectory((Global.CHANNEL)nCh) + "\\SCAN " + m_nImageSelectedIndex.ToString("00000") + "\\";

                                if (Directory.Exists(tartgetFolder))
                                {
                                    // Tile files are numbered 1-based in row-major order. Row 1,
                                    // column 2 of a 3-wide scan gives 6, which reads "00006".
                                    int index = (nRow * info.m_nScanX) + nCol + 1;
                                    string name = tartgetFolder + index.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(info.m_ImageFormat);

                                    if (File.Exists(name))
                                    {
                                        using (Bitmap file = new Bitmap(name))
                                            ClassFunctions.GetBitmapBuffer(file, out colorImage[nCh]);

                                        bChannelUsed[nCh] = true;
                                        ImageCount++;
                                        ch1 = (Global.CHANNEL)nCh;
                                    }
                                }
                            }
                        }

                        if (ImageCount > 0)
                        {
                            byte[] mergedImage = null;
                            if (ImageCount == 1 && ch1 != Global.CHANNEL.NONE)
                            {
                                // A single channel is colourised in place and cloned so the merged
                                // image has its own array.
                                ClassFunctions.SetChannelImage(ref colorImage[(int)ch1], info.m_ImageResolution, ch1, false);
                                mergedImage = colorImage[(int)ch1].Clone() as byte[];
                            }
                            else
                            {
                                byte[] bright = new byte[4] { 100, 100, 100, 100 };
                                double[] color = new double[4];
                                // The merge takes the per-tile found flags and uses the image
                                // resolution.
                                mergedImage = ClassFunctions.ImageMerge(info.m_ImageResolution, 1, colorImage, bright, color, bChannelUsed);
                            }

                            // Tile rectangles are in scan pixels, one image resolution per tile,
                            // so they line up with previewImage directly.
                            RectangleF rcDraw = new RectangleF(nCol * info.m_ImageResolution.Width, nRow * info.m_ImageResolution.Height, 
                                info.m_ImageResolution.Width, info.m_ImageResolution.Height);
                            RectangleF Intersec = RectangleF.Intersect(rcDraw, previewImage);
                            if (Intersec != RectangleF.Empty)
                            {
                                // The destination is scaled into the buffer and shifted by the
                                // view offset. The +1 covers rounding gaps between tiles.
                                Rectangle draw = new Rectangle((int)(Intersec.X / wRatio - offsetX), (int)(Intersec.Y / hRatio - offsetY), (int)(Intersec.Width / wRatio + 1), (int)(Intersec.Height / hRatio + 1));

                                // The source is already measured in tile pixels, so only the
                                // origin is moved into the tile. Width and height need no scaling.
                                Intersec.X = Intersec.X - rcDraw.X;
                                Intersec.Y = Intersec.Y - rcDraw.Y;

                                if (mergedImage != null)
                                {

                                    Bitmap result = null;
                                    // The merged bytes are laid out at the image resolution, which
                                    // is ImageSize.
                                    ClassFunctions.BytesToBitmapFor24bppRgb(mergedImage, ImageSize, out result, false);
                                    mergedImage = null;
                                    if (result != null)
                                    {
                                        g.DrawImage(result, draw, (int)Intersec.X, (int)Intersec.Y, (int)Intersec.Width, (int)Intersec.Height, GraphicsUnit.Pixel);
                                        result.Dispose();
                                        result = null;
                                    }
                                }

                                // After each tile, a viewer-sized copy goes to the preview unless
                                // a stop or close was requested.
                                if (buffer != null && !m_bViewDown && !m_bStopStitchImageRendering)
                                {
                                    Bitmap viewer = new Bitmap(buffer, m_ViewerSize);

                                    // When zoomed, the same navigator overlay as in
                                    // AllImageRendering is drawn, scaled by the snapshot size.
                                    if (m_SnapImageInfo.ZoomLevel != 1.0)
                                    {
                                        using (Graphics zoomGraphic = Graphics.FromImage(viewer))
                                        {
                                            zoomGraphic.SmoothingMode = SmoothingMode.HighQuality;
                                            zoomGraphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                            zoomGraphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN2)))
                                                zoomGraphic.FillRectangle(brush, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
                                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
                                                zoomGraphic.FillRectangle(brush, m_NaviArea.X + (float)(m_SnapImageInfo.X * m_NaviArea.Width) / (float)m_CameraSnapSize.Width,
                                                    m_NaviArea.Y + (float)(m_SnapImageInfo.Y * m_NaviArea.Height) / (float)m_CameraSnapSize.Height,
                                                    (float)(m_SnapImageInfo.Width * m_NaviArea.Width / m_CameraSnapSize.Width),
                                                    (float)(m_SnapImageInfo.Height * m_NaviArea.Height / m_CameraSnapSize.Height));
                                        }
                                    }

                                    CameraPreview(viewer, false);
                                }
                            }
                        }
                        else
                        {
                            // A tile with no files still pushes the current buffer, without
                            // checking the stop flag.
                            Bitmap viewer = new Bitmap(buffer, m_ViewerSize);
                            CameraPreview(viewer, false);
                        }
                    }
                }

            }

            // Clearing both flags lets the next queued stitch render leave its wait loop.
            m_bStopStitchImageRendering = false;
            m_bStitchImageRendering = false;
        }

        #endregion

        #region Event

        /// <summary>
        /// A positive wheel delta zooms in around the cursor. Zero or negative zooms out around the
        /// current view.
        /// </summary>
        private void Main_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
                ZoomInMoveCenter(e.Location);
            else
                ZoomOutMove();
        }

        /// <summary>
        /// Doubles the zoom and centers the new view on the point under the cursor, then redraws in
        /// the way that suits the view mode and project type.
        /// </summary>
        private void ZoomInMoveCenter(Point point)
        {
            // Without a snapshot there is nothing to zoom. During a preview copy the wheel is
            // ignored.
            if (m_CameraSnap == null)
                return;

            if (m_bPreviewCopy)
                return;

            // On first use, the navigator rectangle is set from fixed fractions of the viewer
            // size. A 1000x700 viewer gives origin (746, 9) and size 231x162.
            if (m_NaviArea == Rectangle.Empty)
                m_NaviArea = new Rectangle(new Point((int)(m_ViewerSize.Width / 1.34f), (int)(m_ViewerSize.Height / 70.5f)),
                    new Size((int)(m_ViewerSize.Width / 4.3174f), (int)(m_ViewerSize.Height / 4.3174f)));

            // The zoom starts from 1 and only ever doubles or halves, so it lands exactly on a
            // power of two. That lets the equality test against 8 or 128 stop further zooming in.
            double fMaxZoom = 8;

            PROJECTINFO info = ((FormMain)Owner).m_TimelapseInfo;

            if (info.m_bScan)
            {
                fMaxZoom = 128;
            }
            else if (m_bAllImageLoad)
            {
                fMaxZoom = 128;
            }
            else
            {
                fMaxZoom = 8;
            }

            if (m_SnapImageInfo.ZoomLevel == fMaxZoom)
                return;

            // If a render is running, it is asked to stop. A second wheel step that arrives while
            // the stop is still pending is dropped, so at most one new render is queued behind the
            // old one.
            if (info.m_bScan)
            {
                if (m_bStitchImageRendering)
                {
                    if (m_bStopStitchImageRendering)
                        return;

                    m_bStopStitchImageRendering = true;
                }
            }
            else if (m_bAllImageLoad && m_bAllImageRendering)
            {
                if (m_bStopAllImageRendering)
                    return;

                m_bStopAllImageRendering = true;
            }

            // The zoom is doubled before the cursor is mapped. The mapping below still uses the
            // old width and height, which are replaced only afterwards.
            m_SnapImageInfo.ZoomLevel *= 2.0;

            // The cursor offset inside picView is divided by viewer pixels per snapshot pixel.
            // With a 1000-wide viewer over a 2000-wide view, a cursor 250 pixels in lands 500
            // snapshot pixels past X.
            double snapPointX = m_SnapImageInfo.X + ((point.X - picView.Location.X) / ((double)m_ViewerSize.Width / (double)m_SnapImageInfo.Width));
            double snapPointY = m_SnapImageInfo.Y + ((point.Y - picView.Location.Y) / ((double)m_ViewerSize.Height / (double)m_SnapImageInfo.Height));

            // The new view size is the full snapshot divided by the zoom, stored as short.
            m_SnapImageInfo.Width = (short)(m_CameraSnapSize.Width / m_SnapImageInfo.ZoomLevel);
            m_SnapImageInfo.Height = (short)(m_CameraSnapSize.Height / m_SnapImageInfo.ZoomLevel);

            // The view is centered on the mapped point. The rectangle and snapshot size then pass
            // through MoveFixMainPic before any redraw reads them.
            m_SnapImageInfo.X = (int)snapPointX - m_SnapImageInfo.Width / 2;
            m_SnapImageInfo.Y = (int)snapPointY - m_SnapImageInfo.Height / 2;

            ClassFunctions.MoveFixMainPic(m_SnapImageInfo, m_CameraSnapSize);

            // In view mode, the combination of all-image mode and scan project decides which
            // renderer to queue. Two combinations redraw straight from the camera buffer. Graph
            // mode queues the matching graph thread instead.
            if (m_ViewMode == VIEWMODE.VIEW)
            {
                if (m_bAllImageLoad)
                {
                    if (info.m_bScan)
                    {
                        CameraPreviewByBuffer(m_CameraSnap);
                    }
                    else
                        ThreadPool.QueueUserWorkItem(AllImageRendering, m_nImageSelectedIndex);
                }
                else
                {
                    if (info.m_bScan)
                        ThreadPool.QueueUserWorkItem(StitchImageRendering, m_nImageSelectedIndex);
                    else
                        CameraPreviewByBuffer(m_CameraSnap);
                }
            }
            else if (m_ViewMode == VIEWMODE.GRAPH)
            {
                if (m_bAllImageLoad)
                    ThreadPool.QueueUserWorkItem(DrawAllGraphThread, new object[] { m_nImageSelectedIndex, true });
                else
                    ThreadPool.QueueUserWorkItem(GraphDrawThread, new object[] { m_nImageSelectedIndex, true });
            }

            // While zoomed, the cursor shows NoMove2D. ZoomOutMove restores SizeAll at zoom 1.
            if (picView.Cursor != Cursors.NoMove2D)
                picView.Cursor = Cursors.NoMove2D;
        }

        /// <summary>
        /// Halves the zoom, clamped at 1, keeping the old view's center. It signals any running
        /// render to stop and redraws the same way ZoomInMoveCenter does.
        /// </summary>
        private void ZoomOutMove()
        {
            if (m_CameraSnap == null || m_bPreviewCopy)
                return;

            PROJECTINFO info = ((FormMain)Owner).m_TimelapseInfo;

            // The same stop signalling as zooming in. A pending stop drops this wheel step.
            if (info.m_bScan)
            {
                if (m_bStitchImageRendering)
                {
                    if (m_bStopStitchImageRendering)
                        return;

                    m_bStopStitchImageRendering = true;
                }
            }
            else if (m_bAllImageLoad && m_bAllImageRendering)
            {
                if (m_bStopAllImageRendering)
                    return;

                m_bStopAllImageRendering = true;
            }

            m_SnapImageInfo.ZoomLevel /= 2.0;

            if (m_SnapImageInfo.ZoomLevel < 1.0)
                m_SnapImageInfo.ZoomLevel = 1.0;

            // The new view is twice the old size, so shifting by half the old size keeps the
            // center. Old X=500 and Width=500 become X=250 and Width=1000, and both center on 750.
            m_SnapImageInfo.X = m_SnapImageInfo.X - m_SnapImageInfo.Width / 2;
            m_SnapImageInfo.Y = m_SnapImageInfo.Y - m_SnapImageInfo.Height / 2;

            // At zoom 1 the size returns to the full snapshot, and MoveFixMainPic then processes
            // the shifted origin.
            m_SnapImageInfo.Width = (short)(m_CameraSnapSize.Width / m_SnapImageInfo.ZoomLevel);
            m_SnapImageInfo.Height = (short)(m_CameraSnapSize.Height / m_SnapImageInfo.ZoomLevel);

            ClassFunctions.MoveFixMainPic(m_SnapImageInfo, m_CameraSnapSize);

            if (m_ViewMode == VIEWMODE.VIEW)
            {
                if (m_bAllImageLoad)
                {
                    if (info.m_bScan)
                    {
                        CameraPreviewByBuffer(m_CameraSnap);
                    }
                    else
                        ThreadPool.QueueUserWorkItem(AllImageRendering, m_nImageSelectedIndex);
                }
                else
                {
                    if (info.m_bScan)
                        ThreadPool.QueueUserWorkItem(StitchImageRendering, m_nImageSelectedIndex);
                    else
                        CameraPreviewByBuffer(m_CameraSnap);
                }
            }
            else if (m_ViewMode == VIEWMODE.GRAPH)
            {
                if (m_bAllImageLoad)
                    ThreadPool.QueueUserWorkItem(DrawAllGraphThread, new object[] { m_nImageSelectedIndex, true });
                else
                    ThreadPool.QueueUserWorkItem(GraphDrawThread, new object[] { m_nImageSelectedIndex, true });
            }

            // The cursor changes to SizeAll only at zoom 1. At any other zoom it is left as it is.
            if (m_SnapImageInfo.ZoomLevel == 1.0)
            {
                if (picView.Cursor != Cursors.SizeAll)
                    picView.Cursor = Cursors.SizeAll;
            }
        }

        #endregion

        #region UI

        /// <summary>
        /// Opens the numeric pad for the cycle count. If a pad is already open, it is only retagged
        /// for the cycle field and no second pad is created.
        /// </summary>
        private void txtCycle_MouseUp(object sender, MouseEventArgs e)
        {
            if(m_NumPadHandle != IntPtr.Zero)
            {
                FormNumPad form = (FormNumPad)Control.FromHandle(m_NumPadHandle);
                form.Tag = Global.NUMPADTAG.TIMELAPSECYCLE;
                return;
            }

            // The pad covers this form from its top-left corner. Its callbacks route typed text
            // into NumPadTextChange.
            using (FormNumPad formNum = new FormNumPad(this))
            {
                formNum.NumPadTextChange = NumPadTextChange;
                formNum.CloseNumPad = CloseNumPad;
                formNum.Size = this.Size;
                formNum.StartPosition = FormStartPosition.Manual;
                formNum.Location = new Point(0, 0);

                // The field and m_cycle are cleared so the first key starts a fresh number.
                txtCycle.Text = "";
                m_cycle = "";
                formNum.Tag = Global.NUMPADTAG.TIMELAPSECYCLE;

                // The handle is stored only while the modal pad is showing. Other code tests it to
                // find the open pad, and it is reset once ShowDialog returns.
                m_NumPadHandle = formNum.Handle;
                formNum.ShowDialog();
                m_NumPadHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Applies pad input to the cycle count and recomputes the total run time. It returns true
        /// only when m_cycle is non-empty and parses as an int.
        /// </summary>
        public bool NumPadTextChange(Global.NUMPADTAG tag, string value, bool bAppend)
        {
            bool bAppended = false;

            // Called from the pad, possibly off the UI thread. Invoke runs the same method on the
            // UI thread and waits for it, so bAppended is set before the return below.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    bAppended = this.NumPadTextChange(tag, value, bAppend);
                }));
            }
            else
            {
                // Only the cycle tag changes m_cycle. Other tags leave it as it is, but it is
                // still parsed and displayed below.
                if (tag == Global.NUMPADTAG.TIMELAPSECYCLE)
                {
                    if (bAppend)
                    {
                        // Appending builds the number key by key. A value too long for int fails
                        // TryParse, returns false, and m_cycle keeps the text.
                        m_cycle += value;
                    }
                    else
                    {
                        m_cycle = value;
                    }
                }

                if (m_cycle != "")
                {
                    int nCycle = 0;
                    if (int.TryParse(m_cycle, out nCycle))
                    {
                        // The total is the interval times the cycle count. An interval of 600 with
                        // 12 cycles gives 7200 seconds.
                        int nSecond = ((FormMain)Owner).m_TimelapseInfo.m_Interval * nCycle;
                        txtTotalTime.Text = ClassFunctions.TimeToString(nSecond);
                        txtCycle.Text = m_cycle;

                        // If the pad is still open, its background is refreshed after a valid
                        // entry.
                        if (m_NumPadHandle != IntPtr.Zero)
                        {
                            FormNumPad form = (FormNumPad)Control.FromHandle(m_NumPadHandle);
                            if (form != null)
                                form.SetBackgrounImage();
                        }

                        bAppended = true;
                    }
                    else
                    {
                        // Text that does not parse leaves both text boxes unchanged.
                        bAppended = false;
                    }
                }
            }

            return bAppended;
        }
        #endregion
    }
}

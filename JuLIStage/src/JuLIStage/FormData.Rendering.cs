/*
 * Renders the zoomed preview for two layouts: a plate overview where each well's saved image fills
 * one grid cell, and a stitched scan where one point's scan tiles form a single canvas. Both
 * methods ignore their parameter, wait out a pending stop, map m_PreviewInfo into layout
 * coordinates, find the cells or tiles it touches, and return early, setting m_bPreviewCopy, when
 * that span is too large. They share a handshake on m_bImageRendering (busy) and
 * m_bStopImageRendering (cancel request). Each paints the camera preview as background, reads
 * per-channel images from disk, merges or adjusts them, draws the visible parts into a back buffer
 * and passes a viewer-sized copy to PreviewImageFunc.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;


namespace JuLIStage
{
    public partial class FormData : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the preview for the plate overview, where the selected folder holds one subfolder
        /// per well (row letter plus column number) and each well's saved image occupies one cell
        /// of a grid laid over FormMain.AllImageResolution.
        /// </summary>
        private void AllImageRendering(object param)
        {
            // Records whether this call set m_bImageRendering, so the catch block releases the
            // busy flag only when this call owns it and never clears another render's flag.
            bool bRenderLock = false;
            try
            {
                // The folder path for every image comes from the first selected row, so there is
                // nothing to draw without a selection.
                if (FolderList.SelectedRows.Count == 0)
                    return;

                // Spins while another render is running and a stop has been requested, giving that
                // render time to see the stop and finish; a closing view (m_bViewDown) ends the
                // wait and the call.
                while (m_bImageRendering && m_bStopImageRendering)
                {
                    System.Threading.Thread.Sleep(1);
                    if (m_bViewDown == true) return;
                }

                // The grid defaults to the vessel's well counts; dish, glass and chip vessels
                // override it with fixed column and row counts.
                int nCountX = m_VesselInfo.nX;
                int nCountY = m_VesselInfo.nY;
                if (m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.DISH35)
                {
                    nCountX = 18;
                    nCountY = 9;
                }
                else if (m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.DISH60)
                {
                    nCountX = 26;
                    nCountY = 13;
                }
                else if (m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.GLASS || m_ProjecteInfo.m_VesselType == Global.VESSELTYPE.CCHIP)
                {
                    nCountX = 22;
                    nCountY = 16;
                }
                // Each cell gets an equal share of the total overview size before the cell is
                // shrunk to the camera image's aspect ratio.
                Size TotalImageSize = FormMain.AllImageResolution;

                var MergeImageSize = new Size((int)((float)TotalImageSize.Width / (float)nCountX), (int)((float)TotalImageSize.Height / (float)nCountY));
                var ImageResolution = m_ProjecteInfo.m_ImageResolution;
                // Cross-multiplies to compare the cell's aspect with the image's aspect without
                // division, then shrinks whichever side is too long. Example: 200x200 cell and
                // 1280x960 images give 200*960 = 192000, which is not greater than 200*1280 =
                // 256000, so the height becomes 200*960/1280 = 150.
                if (MergeImageSize.Width * ImageResolution.Height > MergeImageSize.Height * ImageResolution.Width)
                {
                    MergeImageSize.Width = MergeImageSize.Height * ImageResolution.Width / ImageResolution.Height;
                }
                else
                {
                    MergeImageSize.Height = MergeImageSize.Width * ImageResolution.Height / ImageResolution.Width;
                }

                // Rounds both sides down to a multiple of 4 so the cells match 4-byte-aligned
                // bitmap rows; the 150 height from the example becomes 148.
                if (MergeImageSize.Width % 4 != 0)
                    MergeImageSize.Width -= MergeImageSize.Width % 4;
                if (MergeImageSize.Height % 4 != 0)
                    MergeImageSize.Height -= MergeImageSize.Height % 4;

                // Spreads the space the cells leave unused evenly as a per-cell border. With a
                // 2400x1600 overview, 12x8 cells of 200x148 give xBorder 0 and yBorder (1600 -
                // 1184) / 8 = 52.
                var xBorder = (float)(TotalImageSize.Width - nCountX * MergeImageSize.Width) / (float)nCountX;
                var yBorder = (float)(TotalImageSize.Height - nCountY * MergeImageSize.Height) / (float)nCountY;

                // Because the borders fill exactly the leftover width and height, (cell + border)
                // * count equals the total size, so these rates are algebraically 1 and only
                // absorb floating-point differences.
                double AllMergeRateX = (double)TotalImageSize.Width / ((double)(MergeImageSize.Width + xBorder) * nCountX);
                double AllMergeRateY = (double)TotalImageSize.Height / ((double)(MergeImageSize.Height + yBorder) * nCountY);

                RectangleF PreviewRect = new RectangleF(
                    (float)(m_PreviewInfo.X * AllMergeRateX),
                    (float)(m_PreviewInfo.Y * AllMergeRateY),
                    (float)(m_PreviewInfo.Width  * AllMergeRateX), 
                    (float)(m_PreviewInfo.Height * AllMergeRateY));

                // Converts the preview rectangle's edges into cell indices by dividing by the cell
                // pitch. Example: X = 450 with a 200 pitch gives column 2; indices past the grid
                // are skipped later inside the loops.
                int nLeft = (int)(PreviewRect.X / (MergeImageSize.Width + xBorder));
                int nTop = (int)(PreviewRect.Y / (MergeImageSize.Height + yBorder));
                int nRight = (int)((PreviewRect.X + PreviewRect.Width) / (MergeImageSize.Width + xBorder));
                int nBottom = (int)((PreviewRect.Y + PreviewRect.Height) / (MergeImageSize.Height + yBorder));
                // Large zoom-outs are not rendered tile by tile: when the column span times the
                // row span exceeds 72 (for example 9 x 9 = 81), the call only sets m_bPreviewCopy
                // and returns.
                if ((nRight - nLeft) * (nBottom - nTop) > 72)
                {
                    if (!m_bPreviewCopy)
                        m_bPreviewCopy = true;
                    return;
                }

                var path = FolderList.SelectedRows[0].Cells["Path"].Value.ToString();

                // The back buffer has the full camera image resolution, so one buffer pixel
                // corresponds to one pixel of a saved image.
                var MyMergeImageResolution = new Size(m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height);
                // Overview units per back-buffer pixel; dividing an overview coordinate by this
                // rate and subtracting MyOldX (the preview origin in buffer pixels) gives that
                // coordinate's position in the back buffer.
                float rateX = PreviewRect.Width / MyMergeImageResolution.Width;
                float rateY = PreviewRect.Height / MyMergeImageResolution.Height;

                // Source image pixels per overview unit inside one cell. Example: a 200-wide cell
                // showing a 1280-wide image gives 6.4, so an offset of 50 inside the cell maps to
                // source x 320.
                float displayrateX = ((float)m_ProjecteInfo.m_ImageResolution.Width / MergeImageSize.Width);
                float displayrateY = ((float)m_ProjecteInfo.m_ImageResolution.Height / MergeImageSize.Height);
                double MyOldX = PreviewRect.X / rateX;
                double MyOldY = PreviewRect.Y / rateY;

                // One pixel buffer per channel index 0 to 3; it is reused across cells, so bFinish
                // tells the merge which entries hold this cell's images.
                byte[][] bits = new byte[4][];
                // The point folder name is the selected point index padded to five digits, for
                // example "POINT 00003", appended under each well folder.
                string strPointDirectory = "\\POINT " + m_nSelectPointIndex.ToString("00000");
                int nZStackIndex = -1;
                int zIndex = 0;

                // For z-stacks, the image number is counted back from twice the stack range using
                // the selected stack row. Example: range 3 and selected row 2 give zIndex 4, which
                // becomes file number 00005 below.
                if (m_ProjecteInfo.m_bZStack && ZStackList.SelectedRows.Count > 0)
                {
                    nZStackIndex = ZStackList.SelectedRows[0].Index;
                    if ((int)m_ProjecteInfo.m_nZStackMethod == 0)
                    {
                        zIndex = m_ProjecteInfo.m_nZStackRange * 2 - nZStackIndex;
                    }
                    else if (m_ProjecteInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UP)
                    {
                        zIndex = m_ProjecteInfo.m_nZStackRange * 2 - nZStackIndex;
                    }
                    else if (m_ProjecteInfo.m_nZStackMethod == Global.ZSTACK_METHOD.DOWN)
                    {
                        zIndex = m_ProjecteInfo.m_nZStackRange * 2 - nZStackIndex;
                    }
                }

                // The busy flag is claimed here. If a stop request is pending, this call consumes
                // it by clearing it and draws nothing; if another render already holds the flag,
                // the whole block is skipped.
                if (!m_bImageRendering)
                {
                    m_bImageRendering = true;
                    bRenderLock = true;
                    if (m_bStopImageRendering)
                    {
                        m_bStopImageRendering = false;
                    }
                    else
                    {
                        bool bScreenCreated = false;
                        using (Bitmap BackPreview = new Bitmap(MyMergeImageResolution.Width, MyMergeImageResolution.Height))
                        {
                            using (Graphics newG = Graphics.FromImage(BackPreview))
                            {
                                newG.CompositingQuality = CompositingQuality.HighQuality;
                                newG.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                newG.SmoothingMode = SmoothingMode.HighQuality;
                                newG.PixelOffsetMode = PixelOffsetMode.HighQuality;

                                // Paints the cropped camera preview (the m_PreviewInfo region of
                                // m_PreviewImage, stretched to the whole buffer) as a background,
                                // so areas without saved images still show the live view.
                                Bitmap PreviewCameraImage = null;
                                ClassFunctions.BytesToBitmapFor24bppRgb(m_PreviewImage, CAMERA.CameraResolution, out PreviewCameraImage, false);
                                if (PreviewCameraImage != null)
                                {   
                                    newG.DrawImage(PreviewCameraImage, 
                                        new Rectangle(0, 0, m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height),
                                        new Rectangle(m_PreviewInfo.X, m_PreviewInfo.Y, m_PreviewInfo.Width, m_PreviewInfo.Height), 
                                        GraphicsUnit.Pixel);
                                    PreviewCameraImage.Dispose();
                                    PreviewCameraImage = null;
                                }

                                // Walks every cell from the first to the last touched row and
                                // column inclusive; indices outside the grid are skipped instead
                                // of clamped.
                                for (int j = nTop; j < nBottom + 1; j++)
                                {
                                    if (j < 0 || j >= nCountY)
                                        continue;

                                    for (int i = nLeft; i < nRight + 1; i++)
                                    {
                                        if (i < 0 || i >= nCountX)
                                            continue;

                                        // A closing view or a stop request ends the column loop
                                        // for this row; the outer loop keeps iterating but each
                                        // remaining row breaks at its first in-range cell.
                                        if (m_bViewDown == true || m_bStopImageRendering == true)
                                            break;

                                        // Rows are named by letter from 'A' (character code 65
                                        // plus the row index) and columns by a two-digit 1-based
                                        // number, so row 1, column 2 is "B03".
                                        string Alphabet = ((char)(65 + j)).ToString() + (i+1).ToString("00");
                                        string str = path + "\\" + string.Format("{0}{1}", Alphabet, strPointDirectory);

                                        // bFinish and the count are reset for each cell so that
                                        // channel images found for an earlier cell are not treated
                                        // as present here.
                                        bool[] bFinish = new bool[4];
                                        bool finish = false;
                                        int nSaveCount = 0;
                                        Global.CHANNEL savechannel = Global.CHANNEL.NONE;
                                        // Tries each of the four channels that the project saved
                                        // and the preview has switched on; a missing channel
                                        // folder or file leaves that channel out of this cell.
                                        for (int h = 0; h <= 3; h++)
                                        {
                                            if (m_bViewDown == true || m_bStopImageRendering == true)
                                                break;

                                            if (m_ProjecteInfo.m_bChannelSave[h])
                                            {
                                                if (!m_PreviewMode[h])
                                                    continue;

                                                string strChannel = str + ClassFunctions.GetChannelDirectory((Global.CHANNEL)h) + "\\";
                                                if (Directory.Exists(strChannel))
                                                {
                                                    string imageFile = null;
                                                    // Scan projects show the stitched result of the
                                                    // selected scan (selected index plus one); z-stack
                                                    // projects use the plain image for stack row 0 and
                                                    // the STACK folder file otherwise; other projects
                                                    // use the plain image numbered by the selected
                                                    // index.
                                                    if (m_ProjecteInfo.m_bScan)
                                                    {
                                                        imageFile = strChannel + "\\SCAN " + (m_nImageSelectedIndex + 1).ToString("00000") + "\\STITCH" + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                                    }
                                                    else
                                                    {
                                                        if (m_ProjecteInfo.m_bZStack && nZStackIndex != -1)
                                                        {
                                                            if (nZStackIndex == 0)
                                                            {
                                                                imageFile = strChannel + m_nImageSelectedIndex.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                                            }
                                                            else
                                                            {
                                                                imageFile = strChannel + "\\STACK_" + m_nImageSelectedIndex.ToString("00000");
                                                                imageFile += "\\" + (zIndex + 1).ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            imageFile = strChannel + m_nImageSelectedIndex.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                                        }
                                                    }

                                                    if (File.Exists(imageFile))
                                                    {
                                                        // Reads the whole file into memory first, so the
                                                        // Bitmap is built from a memory stream and no handle
                                                        // on the image file is held while the Bitmap is in
                                                        // use.
                                                        using (Bitmap img = new Bitmap(new MemoryStream(File.ReadAllBytes(imageFile))))
                                                        {                                                            
                                                            ClassFunctions.GetBitmapBuffer(img, out bits[h]);
                                                        }
                                                        // Besides marking the channel as present, this
                                                        // remembers the last channel found, which is used
                                                        // directly when it turns out to be the only one.
                                                        bFinish[h] = true;
                                                        finish = true;
                                                        ++nSaveCount;
                                                        savechannel = (Global.CHANNEL)h;
                                                    }
                                                }                                                
                                            }
                                        }

                                        if (finish)
                                        {
                                            byte[] buff = null;
                                            // A single channel is copied so that adjustments do
                                            // not alter its buffer in bits.
                                            if (nSaveCount == 1 && savechannel != Global.CHANNEL.NONE)
                                            {
                                                buff = bits[(int)savechannel].Clone() as byte[];

                                                // Brightness 100 and contrast 0 are the neutral
                                                // values; brightness is passed as an offset from
                                                // 100. A non-bright channel is run through
                                                // GetChannelSplit and SetChannelSplit into the
                                                // BRIGHT form before the adjustment and back into
                                                // its own channel afterwards.
                                                if (m_SnapImageBrightness[(int)savechannel] != 100 || m_SnapImageContrast[(int)savechannel] != 0)
                                                {
                                                    if (savechannel != Global.CHANNEL.BRIGHT)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref buff, MyMergeImageResolution, savechannel, false);
                                                        ClassFunctions.SetChannelSplit(ref buff, MyMergeImageResolution, Global.CHANNEL.BRIGHT);
                                                    }
                                                    ClassFunctions.SetContrastAndBrightness(ref buff, MyMergeImageResolution.Width, MyMergeImageResolution.Height, m_SnapImageBrightness[(int)savechannel] - 100, (int)m_SnapImageContrast[(int)savechannel]);
                                                    if (savechannel != Global.CHANNEL.BRIGHT)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref buff, MyMergeImageResolution, savechannel, false);
                                                        ClassFunctions.SetChannelSplit(ref buff, MyMergeImageResolution, savechannel);
                                                    }
                                                }
                                                else
                                                {
                                                    // With neutral settings the channel buffer is only
                                                    // passed to SetChannelImage, without any brightness
                                                    // or contrast step.
                                                    ClassFunctions.SetChannelImage(ref buff, MyMergeImageResolution, savechannel, false);
                                                }
                                            }
                                            else
                                            {      
                                                // Two or more channels are combined by ImageMerge,
                                                // with bFinish telling it which channel buffers
                                                // belong to this cell.
                                                buff = ClassFunctions.ImageMerge(MyMergeImageResolution, 1, bits, m_SnapImageBrightness, m_SnapImageContrast, bFinish);
                                            }

                                            // The cell's rectangle in overview units, offset by
                                            // the cell pitch (size plus border); only its overlap
                                            // with the preview rectangle is drawn.
                                            RectangleF newRect = new RectangleF(i * (MergeImageSize.Width + xBorder), j * (MergeImageSize.Height + yBorder), (float)MergeImageSize.Width, (float)MergeImageSize.Height);
                                            RectangleF intersection = RectangleF.Intersect(newRect, PreviewRect);

                                            // RectangleF.Intersect returns Empty when the
                                            // rectangles do not overlap, so cells that lie only in
                                            // the rounded index range are skipped.
                                            if (intersection != RectangleF.Empty)
                                            {
                                                // Destination in the back buffer; the extra pixel on
                                                // width and height covers gaps that truncation would
                                                // otherwise leave between neighboring cells.
                                                Rectangle tmp = new Rectangle(
                                                    (int)(intersection.X / rateX - MyOldX), (int)(intersection.Y / rateY - MyOldY), (int)(intersection.Width / rateX + 1), (int)(intersection.Height / rateY + 1));

                                                // Turns the overlap into a source rectangle in image
                                                // pixels: it is made relative to the cell's corner
                                                // and then scaled by the display rates.
                                                intersection.X = (int)((intersection.X - newRect.X) * displayrateX);
                                                intersection.Y = (int)((intersection.Y - newRect.Y) * displayrateY);
                                                intersection.Width = (int)(intersection.Width * displayrateX);
                                                intersection.Height = (int)(intersection.Height * displayrateY);
                                                if (buff != null)
                                                {
                                                    Bitmap backImage = null;
                                                    ClassFunctions.BytesToBitmapFor24bppRgb(buff, MyMergeImageResolution, out backImage, false);
                                                    buff = null;
                                                    if (backImage != null)
                                                    {
                                                        newG.DrawImage(backImage, tmp, (int)intersection.X, (int)intersection.Y, (int)intersection.Width, (int)intersection.Height, GraphicsUnit.Pixel);
                                                        backImage.Dispose();
                                                        backImage = null;
                                                    }                                                
                                                }
                                            }
                                        }
                                    }
                                    
                                    if (BackPreview != null)
                                    {
                                        // Scales the full-resolution buffer down to the viewer
                                        // size; the navigation box is drawn on this copy and not
                                        // on the buffer.
                                        Bitmap clone = new Bitmap(BackPreview, m_ViewerSize);
                                        #region 미니맵 네비
                                        // When zoomed in, draws a translucent box for the
                                        // navigation area and, inside it, a box for the viewed
                                        // region scaled by m_NaviArea over m_PreImageSize.
                                        // Example: a 200-wide navigation area, a 2000-wide image
                                        // and preview X 500 put the inner box 50 pixels in.
                                        if (m_PreviewInfo.ZoomLevel != 1.0)
                                        {
                                            using (Graphics g = Graphics.FromImage(clone))
                                            {
                                                g.SmoothingMode = SmoothingMode.HighQuality;
                                                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                                                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN2)))
                                                {   
                                                    g.FillRectangle(brush, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
                                                }

                                                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
                                                {
                                                    g.FillRectangle(brush,
                                                            m_NaviArea.X + (float)((m_PreviewInfo.X * m_NaviArea.Width) / (float)(m_PreImageSize.Width)),
                                                            m_NaviArea.Y + (float)((m_PreviewInfo.Y * m_NaviArea.Height) / (float)(m_PreImageSize.Height)),
                                                            (int)(float)((m_PreviewInfo.Width * m_NaviArea.Width / m_PreImageSize.Width)),
                                                            (int)(float)((m_PreviewInfo.Height * m_NaviArea.Height / m_PreImageSize.Height)));
                                                }
                                            }                                       
                                        }
                                        #endregion

                                        // A frame is handed to PreviewImageFunc only while
                                        // m_bPreviewCopy is false; bScreenCreated records that one
                                        // was shown.
                                        if (!m_bPreviewCopy)
                                        {
                                            PreviewImageFunc(clone, false);
                                            bScreenCreated = true;
                                        }
                                    }                                    
                                }
                            }
                        }

                        // Any stop that arrived during this render is consumed here, so the next
                        // call does not skip its own render.
                        if (m_bStopImageRendering == true)
                            m_bStopImageRendering = false;

                        // When nothing was displayed, m_bPreviewCopy is set, the same outcome as
                        // the early return for oversized spans.
                        if ((!bScreenCreated)&&(!m_bPreviewCopy)) m_bPreviewCopy = true;
                    }
                    m_bImageRendering = false;
                }
                return;
            }
            catch (Exception)
            {
                if (bRenderLock)
                    m_bImageRendering = false;
            }
        }
        /// <summary>
        /// Builds the preview for a scan project, where the selected well point's scan tiles,
        /// numbered row by row, are laid out as one stitched canvas.
        /// </summary>
        private void StitchImageRendering(object param)
        {
            while (m_bImageRendering && m_bStopImageRendering)
            {
                System.Threading.Thread.Sleep(1);
                if (m_bViewDown == true) break;
            }

            if (FolderList.SelectedRows.Count == 0)
                return;

            // The well point picks the folder (well string and move index) that holds the scan
            // tiles; -1 means no point is selected.
            int nWellPointIndex = GetSelectWellPointIndex();
            if (nWellPointIndex == -1)
                return;
            if (m_ProjecteInfo.m_bScan)
            {
                // Size of the stitched canvas at full resolution: scan columns times image width
                // by scan rows times image height.
                Size ImageCanvasSizeBefore = new Size(m_ProjecteInfo.m_nScanX * m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_nScanY * m_ProjecteInfo.m_ImageResolution.Height);
                Size TotalImageSize = FormMain.StitchResolution;
                // Starts with TotalImageSize.Width * ScanY and compares it with
                // TotalImageSize.Width * ScanX, which comes down to checking whether there are
                // more scan columns than rows. Example: 1600x1200 and 4x3 scans give 4800 against
                // 6400, so the width is split: 400 per tile and a height of 1200*400/1600 = 300.
                int mergeWidth = TotalImageSize.Height * m_ProjecteInfo.m_nScanY * TotalImageSize.Width / TotalImageSize.Height;
                int mergeHeight = TotalImageSize.Width * m_ProjecteInfo.m_nScanX * TotalImageSize.Height / TotalImageSize.Width;


                if (TotalImageSize.Width * m_ProjecteInfo.m_nScanX > mergeWidth)
                {
                    mergeWidth = TotalImageSize.Width / m_ProjecteInfo.m_nScanX;
                    mergeHeight = TotalImageSize.Height * mergeWidth / TotalImageSize.Width;
                }
                else
                {
                    mergeHeight = TotalImageSize.Height / m_ProjecteInfo.m_nScanY;
                    mergeWidth = TotalImageSize.Width * mergeHeight / TotalImageSize.Height;
                }

                // Space left over after placing the tiles; continuing the example, borderX = 1600
                // - 1600 = 0 and borderY = 1200 - 900 = 300.
                int borderX = TotalImageSize.Width - m_ProjecteInfo.m_nScanX * mergeWidth;
                int borderY = TotalImageSize.Height - m_ProjecteInfo.m_nScanY * mergeHeight;

                // Recomputes the tile size from whichever side the borders favor; tile cells keep
                // the aspect of TotalImageSize. In the example 0 > 300 and 400 <= 300 are both
                // false, so the height path gives 300 and width 1600*300/1200 = 400.
                if (borderX > borderY || mergeWidth <= mergeHeight)
                {
                    mergeWidth = (TotalImageSize.Width - borderX) / m_ProjecteInfo.m_nScanX;
                    mergeHeight = TotalImageSize.Height * mergeWidth / TotalImageSize.Width;
                }
                else
                {
                    mergeHeight = (TotalImageSize.Height - borderY) / m_ProjecteInfo.m_nScanY;
                    mergeWidth = TotalImageSize.Width * mergeHeight / TotalImageSize.Height;
                }

                // Rounds the tile size down to a multiple of 4, as in the overview layout.
                if (mergeWidth % 4 != 0)
                    mergeWidth -= mergeWidth % 4;
                if (mergeHeight % 4 != 0)
                    mergeHeight -= mergeHeight % 4;

                // Halves the leftover space so the tile block is centered; the example gets
                // borderX 0 and borderY 150. Negative values are clamped to 0.
                borderX = (TotalImageSize.Width - mergeWidth * m_ProjecteInfo.m_nScanX) / 2;
                borderY = (TotalImageSize.Height - mergeHeight * m_ProjecteInfo.m_nScanY) / 2;
                if (borderX < 0)
                    borderX = 0;
                if (borderY < 0)
                    borderY = 0;

                // Canvas pixels per preview pixel. With 1280x960 images the 5120x2880 canvas over
                // a 1600x900 block gives 3.2 on both axes.
                double rateX = ((double)ImageCanvasSizeBefore.Width / (double)(mergeWidth * m_ProjecteInfo.m_nScanX));
                double rateY = ((double)ImageCanvasSizeBefore.Height / (double)(mergeHeight * m_ProjecteInfo.m_nScanY));
                // The preview rectangle is shifted by the centering border and scaled into canvas
                // pixels, where every tile is exactly one image in size.
                RectangleF PreviewRect = new RectangleF(
                    (float)((m_PreviewInfo.X - borderX) * rateX),
                    (float)((m_PreviewInfo.Y - borderY) * rateY), 
                    (float)(m_PreviewInfo.Width * rateX),
                    (float)(m_PreviewInfo.Height * rateY));

                // Tile indices come from dividing canvas coordinates by the image size. Example:
                // preview X 500 becomes canvas 1600, which is tile column 1 for 1280-wide images.
                int stichingLeft = (int)(PreviewRect.X / m_ProjecteInfo.m_ImageResolution.Width);
                int stichingTop = (int)(PreviewRect.Y / m_ProjecteInfo.m_ImageResolution.Height);
                int stichingRight = (int)((PreviewRect.X + PreviewRect.Width) / m_ProjecteInfo.m_ImageResolution.Width);
                int stichingBottom = (int)((PreviewRect.Y + PreviewRect.Height) / m_ProjecteInfo.m_ImageResolution.Height);


                // Same span limit of 72 as the overview: wider zoom-outs only set m_bPreviewCopy
                // and return.
                if ((stichingRight - stichingLeft) * (stichingBottom - stichingTop) > 72)
                {
                    if (!m_bPreviewCopy)
                        m_bPreviewCopy = true;
                    return;
                }

                PLATEPOINT pointInfo = m_PointInfo[nWellPointIndex];
                DataGridViewRow row = FolderList.SelectedRows[0];
                var pointPath = row.Cells["Path"].Value.ToString() + "\\" + pointInfo.WellString + "\\POINT " + pointInfo.MoveIndex.ToString("00000");
                var MyMergeImageResolution = new Size(m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height);

                // rateX and rateY are reused here as canvas pixels per back-buffer pixel, in the
                // same way as rateX and rateY in AllImageRendering.
                rateX = PreviewRect.Width / MyMergeImageResolution.Width;
                rateY = PreviewRect.Height / MyMergeImageResolution.Height;

                double MyOldX = PreviewRect.X / rateX;
                double MyOldY = PreviewRect.Y / rateY;

                // Same busy and stop handshake as AllImageRendering, except that no lock-ownership
                // flag is kept.
                if (!m_bImageRendering)
                {
                    m_bImageRendering = true;
                    if (m_bStopImageRendering)
                    {
                        m_bStopImageRendering = false;
                    }
                    else
                    {                        
                        byte[][] bits = new byte[4][];
                        bool bScreenCreated = false;
                        using (Bitmap BackPreview = new Bitmap(MyMergeImageResolution.Width, MyMergeImageResolution.Height))
                        {
                            using (Graphics newG = Graphics.FromImage(BackPreview))
                            {
                                newG.CompositingQuality = CompositingQuality.HighQuality;
                                newG.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                newG.SmoothingMode = SmoothingMode.HighQuality;
                                newG.PixelOffsetMode = PixelOffsetMode.HighQuality;

                                // The cropped camera preview is painted first as the background,
                                // as in the overview.
                                Bitmap PreviewCameraImage = null;
                                ClassFunctions.BytesToBitmapFor24bppRgb(m_PreviewImage, CAMERA.CameraResolution, out PreviewCameraImage, false);
                                if (PreviewCameraImage != null)
                                {
                                    newG.DrawImage(PreviewCameraImage,
                                        new Rectangle(0, 0, m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height),
                                        new Rectangle(m_PreviewInfo.X, m_PreviewInfo.Y, m_PreviewInfo.Width, m_PreviewInfo.Height),                                        
                                        GraphicsUnit.Pixel);
                                    PreviewCameraImage.Dispose();
                                    PreviewCameraImage = null;
                                    
                                }
                               
                                // Visits every touched tile inclusive, skipping indices outside
                                // the scan grid.
                                for (int j = stichingTop; j < stichingBottom + 1; j++)
                                {
                                    if (j < 0 || j >= m_ProjecteInfo.m_nScanY)
                                        continue;

                                    for (int i = stichingLeft; i < stichingRight + 1; i++)
                                    {
                                        if (i < 0 || i >= m_ProjecteInfo.m_nScanX)
                                            continue;

                                        if (m_bViewDown == true || m_bStopImageRendering == true)
                                            break;

                                        int nSaveCount = 0;
                                        bool[] bFinish = new bool[4];
                                        Global.CHANNEL channelSave = Global.CHANNEL.NONE;
                                        for (int k = 0; k <= 3; k++)
                                        {
                                            if (m_bViewDown == true || m_bStopImageRendering == true)
                                                break;
                                            if (m_ProjecteInfo.m_bChannelSave[k])
                                            {
                                                if (!m_PreviewMode[k])
                                                    continue;

                                                // Tiles live under each enabled channel's folder in
                                                // the SCAN folder for the selected index plus one.
                                                string imageDir = pointPath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)k) + "\\SCAN " + (m_nImageSelectedIndex + 1).ToString("00000") + "\\";
                                                if (Directory.Exists(imageDir))
                                                {
                                                    // Tile files are numbered row by row from 1: with 4
                                                    // scan columns, row 1 and column 2 give 1*4 + 2 + 1
                                                    // = 7, read from file "00007".
                                                    var scanIndex = j * m_ProjecteInfo.m_nScanX + i + 1;
                                                    string imageFile = imageDir + scanIndex.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                                    if (File.Exists(imageFile))
                                                    {                                                        
                                                        using (Bitmap img = new Bitmap(new MemoryStream(File.ReadAllBytes(imageFile))))
                                                        {
                                                            ClassFunctions.GetBitmapBuffer(img, out bits[k]);
                                                        }

                                                        bFinish[k] = true;
                                                        ++nSaveCount;
                                                        channelSave = (Global.CHANNEL)k;
                                                    }
                                                }
                                            }
                                        }
                                        
                                        if (nSaveCount > 0)
                                        {                                            
                                            byte[] buff = null;
                                            // One found channel is copied and adjusted as in the
                                            // overview; several are merged.
                                            if (nSaveCount == 1 && channelSave != Global.CHANNEL.NONE)
                                            {                                        
                                                buff = bits[(int)channelSave].Clone() as byte[];

                                                if (m_SnapImageBrightness[(int)channelSave] != 100 || m_SnapImageContrast[(int)channelSave] != 0)
                                                {
                                                    if (channelSave != Global.CHANNEL.BRIGHT)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref buff, MyMergeImageResolution, channelSave, false);
                                                        ClassFunctions.SetChannelSplit(ref buff, MyMergeImageResolution, Global.CHANNEL.BRIGHT);
                                                    }
                                                    ClassFunctions.SetContrastAndBrightness(ref buff, MyMergeImageResolution.Width, MyMergeImageResolution.Height, m_SnapImageBrightness[(int)channelSave] - 100, (int)m_SnapImageContrast[(int)channelSave]);
                                                    if (channelSave != Global.CHANNEL.BRIGHT)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref buff, MyMergeImageResolution, channelSave, false);
                                                        ClassFunctions.SetChannelSplit(ref buff, MyMergeImageResolution, channelSave);
                                                    }
                                                }
                                                else
                                                {
                                                    ClassFunctions.SetChannelImage(ref buff, MyMergeImageResolution, channelSave, false);
                                                }
                                            }
                                            else
                                            {                                                
                                                // As in the overview, this merge is masked by
                                                // per-tile presence, so channels not found for
                                                // this tile are kept out of the merge.
                                                buff = ClassFunctions.ImageMerge(MyMergeImageResolution, 1, bits, m_SnapImageBrightness, m_SnapImageContrast, bFinish);
                                            }

                                            // In canvas units each tile is exactly one image, so
                                            // the overlap only needs to be made relative to the
                                            // tile's corner to become a source rectangle; no
                                            // display rate is needed.
                                            RectangleF newRect = new RectangleF(i * m_ProjecteInfo.m_ImageResolution.Width, j * m_ProjecteInfo.m_ImageResolution.Height, m_ProjecteInfo.m_ImageResolution.Width, m_ProjecteInfo.m_ImageResolution.Height);
                                            RectangleF intersection = RectangleF.Intersect(newRect, PreviewRect);
                                         
                                            if (intersection == RectangleF.Empty)
                                                continue;

                                            // The destination is in back-buffer pixels, with one
                                            // extra pixel on width and height to close truncation
                                            // gaps.
                                            Rectangle tmp = new Rectangle((int)(intersection.X / rateX - MyOldX), 
                                                (int)(intersection.Y / rateY - MyOldY), 
                                                (int)(intersection.Width / rateX + 1), 
                                                (int)(intersection.Height / rateY + 1));

                                            intersection.X = intersection.X - newRect.X;
                                            intersection.Y = intersection.Y - newRect.Y;

                                            if (buff != null)
                                            {
                                                Bitmap backImage = null;                                                    
                                                ClassFunctions.BytesToBitmapFor24bppRgb(buff, MyMergeImageResolution, out backImage,false);
                                                buff = null;
                                                if (backImage != null)
                                                {
                                                    newG.DrawImage(backImage,
                                                        tmp,
                                                        (int)intersection.X, (int)intersection.Y, (int)intersection.Width, (int)intersection.Height, 
                                                        GraphicsUnit.Pixel);
                                                    backImage.Dispose();
                                                    backImage = null;
                                                }
                                            }
                                        }

                                        // This block sits inside the column loop, so the buffer is
                                        // scaled to the viewer size, decorated and offered to
                                        // PreviewImageFunc after each visited tile.
                                        if (BackPreview != null)
                                        {
                                            Bitmap clone = new Bitmap(BackPreview, m_ViewerSize);                                          
                                            using (Graphics g = Graphics.FromImage(clone))
                                            {
                                                g.SmoothingMode = SmoothingMode.HighQuality;
                                                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                                #region 미니맵 & 레퍼런스 바
                                                if (m_PreviewInfo.ZoomLevel != 1.0)
                                                {
                                                    using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN2)))
                                                    {
                                                        g.FillRectangle(brush, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
                                                    }

                                                    using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
                                                    {
                                                        g.FillRectangle(brush,
                                                                m_NaviArea.X + (float)((m_PreviewInfo.X * m_NaviArea.Width) / (float)(m_PreImageSize.Width)),
                                                                m_NaviArea.Y + (float)((m_PreviewInfo.Y * m_NaviArea.Height) / (float)(m_PreImageSize.Height)),
                                                                (int)(float)((m_PreviewInfo.Width * m_NaviArea.Width / m_PreImageSize.Width)),
                                                                (int)(float)((m_PreviewInfo.Height * m_NaviArea.Height / m_PreImageSize.Height)));
                                                    }    
                                                }                                            

                                                #endregion

                                                #region Reference Bar 셋팅
                                                // When size display is on, draws a measuring line
                                                // between the last two mouse points, labeled with a
                                                // length in micrometers.
                                                if (m_bDisplaySize)
                                                {
                                                    // Both mouse deltas are scaled by the same
                                                    // horizontal ratio of view resolution to viewer
                                                    // width.
                                                    var viewOldX = (double)m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / (double)m_ViewerSize.Width;

                                                    double dist;

                                                    dist = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * viewOldX), 2) + Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * viewOldX), 2);
                                                    if (dist > 0)
                                                    {
                                                        // Square root of the scaled squared distance,
                                                        // halved, converted to image pixels per tile pixel
                                                        // and divided by the zoom. Example: a 300-pixel
                                                        // drag, ratio 2, 1280/400 = 3.2 and zoom 2 give
                                                        // 300*2*0.5*3.2/2 = 480, shown as "480.00".
                                                        dist = Math.Pow(dist, 0.5) * 0.5;
                                                        var xRatio = (double)m_ProjecteInfo.m_ImageResolution.Width / (double)mergeWidth;
                                                        dist = dist * xRatio;
                                                        // The "####.00" format drops the leading zero, so a
                                                        // value of 0.5 is shown as ".50".
                                                        string caption = (dist / m_PreviewInfo.ZoomLevel).ToString("####.00 ") + m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);
                                                        Point p1 = new Point(m_MouseNewPoint.X, m_MouseNewPoint.Y);
                                                        Point p2 = new Point(m_MouseOldPoint.X, m_MouseOldPoint.Y);
                                                        // The label is placed at the midpoint of the two
                                                        // mouse points.
                                                        Point pt = new Point(
                                                            Math.Min(p1.X, p2.X) + (Math.Abs(p1.X - p2.X)) / 2,
                                                            Math.Min(p1.Y, p2.Y) + (Math.Abs(p1.Y - p2.Y)) / 2);

                                                        using (GraphicsPath arrow = new GraphicsPath())
                                                        {
                                                            // A 20-unit straight segment used as the custom cap,
                                                            // so each end of the red line gets a short crossbar.
                                                            arrow.AddLine(new PointF(-10, 0), new PointF(10, 0));
                                                            using (CustomLineCap cap = new CustomLineCap(null, arrow))
                                                            {
                                                                cap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                                                using (Pen pen = new Pen(Color.Red, 2.5f))
                                                                {
                                                                    pen.CustomStartCap = cap;
                                                                    pen.CustomEndCap = cap;

                                                                    g.DrawLine(pen, p1, p2);
                                                                }
                                                            }
                                                        }
                                                        g.DrawString(caption, new Font("Segoe UI", 14),Brushes.Red, pt);
                                                    }
                                                }
                                                #endregion
                                            }  
                                           
                                            if (!m_bPreviewCopy)
                                            {
                                                PreviewImageFunc(clone, false);                                            
                                                bScreenCreated = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        
                        // Clears a stop that came in during this render, then sets m_bPreviewCopy
                        // if no frame was shown, and finally releases the busy flag.
                        if (m_bStopImageRendering == true)
                            m_bStopImageRendering = false;

                        if ((!bScreenCreated) && (!m_bPreviewCopy)) m_bPreviewCopy = true;
                    }
                    m_bImageRendering = false;
                }
            }
        }
    }
}

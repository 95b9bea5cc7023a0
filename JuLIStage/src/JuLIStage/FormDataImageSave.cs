/*
 * Renders a high-resolution picture of the area chosen in m_PreviewInfo from image tiles saved on
 * disk, shows a scaled copy in picMain, and lets the user write it to a file. The caller fills the
 * public fields before the form loads, because every renderer reads them. The Load handler arms a
 * one-shot timer. Its tick queues ImageLoadThread on the thread pool, and that method picks the
 * map, all-wells or stitched-scan renderer, or just redisplays the preview the caller supplied.
 * Each renderer leaves its result in m_PreviewImage and m_PreImageSize and calls PreviewImage to
 * draw it, and the Save button encodes that same buffer.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

#endregion

namespace JuLIStage
{
    public partial class FormDataImageSave : Form
    {
        #region Public Member Variables

        /// <summary>
        /// Project settings read by the renderers: camera image resolution, scan grid counts,
        /// per-channel save flags, saved image format, magnification view resolution, and m_bScan,
        /// which chooses between the stitched and preview paths.
        /// </summary>
        public PROJECTINFO m_ProjecteInfo;

        /// <summary>
        /// Map-mode geometry: scan range in tiles, camera and sub-map resolutions, the DumpSize
        /// offset, enabled channels and the view resolution used by the distance label.
        /// </summary>
        public MAPINFO m_MapInfo;

        /// <summary>
        /// Plate layout: nX columns by nY rows of wells, plus VesselType, which switches well
        /// naming and numbering to the Fluidigm scheme.
        /// </summary>
        public VESSELINFO m_VesselInfo;

        /// <summary>
        /// Candidate points for stitching; GetSelectWellPointIndex takes the first one with
        /// bSelected set, and its WellString and MoveIndex build the tile directory.
        /// </summary>
        public List<PLATEPOINT> m_PointInfo;

        /// <summary>
        /// Formatted as five digits into the "POINT nnnnn" folder name used when rendering all
        /// wells.
        /// </summary>
        public int m_nSelectPointIndex;

        /// <summary>
        /// When set (and not in map mode), the all-wells renderer runs for non-scan projects; scan
        /// projects only redisplay the supplied preview.
        /// </summary>
        public bool m_bAllImageLoad;

        /// <summary>
        /// 24bpp pixel buffer sized by m_PreImageSize. The caller supplies it as the low-resolution
        /// view. Renderers overwrite it with their output, map rendering first uses it as a
        /// background, Save encodes it, and Close clears it.
        /// </summary>
        public byte[] m_PreviewImage;

        /// <summary>
        /// Selected area in preview coordinates (X, Y, Width, Height), plus ZoomLevel, which
        /// divides the measured distance shown by the size label.
        /// </summary>
        public PREVIEWINFO m_PreviewInfo = new PREVIEWINFO();

        /// <summary>
        /// Index of the saved image to load: used directly as the five-digit file name for
        /// all-wells rendering, and plus one as the "SCAN nnnnn" folder number for stitching.
        /// </summary>
        public int m_nImageSelectedIndex = -1;

        public int m_nSelectWellIndex = -1;

        /// <summary>
        /// Width and height of the pixels held in m_PreviewImage; every buffer-to-bitmap conversion
        /// uses it, so it must be kept in step with the buffer.
        /// </summary>
        public Size m_PreImageSize = Size.Empty;

        /// <summary>
        /// Set once from picMain's designer size in the constructor; PreviewImageFunc scales output
        /// to it, and the measurement code uses it as the reference view size.
        /// </summary>
        public Size m_ViewerSize = Size.Empty;

        /// <summary>
        /// Root folder of the saved tiles; all renderers build their file paths from it.
        /// </summary>
        public string m_FullPath;

        /// <summary>
        /// Per-channel display switches; in plate and scan modes a channel is loaded only if this
        /// and the project's m_bChannelSave flag are both true.
        /// </summary>
        public bool[] m_PreviewMode = new bool[4];

        /// <summary>
        /// Per-channel brightness where 100 means unchanged; the renderers pass the value minus
        /// 100, so 130 becomes +30.
        /// </summary>
        public byte[] m_SnapImageBrightness = new byte[4];

        /// <summary>
        /// Per-channel contrast where 0 means unchanged; cast to int before use, so 12.7 becomes
        /// 12.
        /// </summary>
        public double[] m_SnapImageContrast = new double[4];

        /// <summary>
        /// Start point of the measurement line, recorded in a view of size m_OldViewSize.
        /// </summary>
        public Point m_mousePoint1 = Point.Empty;

        /// <summary>
        /// End point of the measurement line, in the same m_OldViewSize space as m_mousePoint1.
        /// </summary>
        public Point m_mousePoint2 = Point.Empty;

        /// <summary>
        /// Size of the view in which the mouse points were recorded; dividing it by m_ViewerSize
        /// converts those points into this form's viewer scale.
        /// </summary>
        public Size m_OldViewSize = Size.Empty;

        /// <summary>
        /// When true, the stitch and map renderers draw the red measurement line and its distance
        /// text onto the output.
        /// </summary>
        public bool m_bDisplaySize = false;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// MAP selects map rendering and restricts the save dialog to JPEG; any other mode uses
        /// plate or scan rendering.
        /// </summary>
        private Global.VIEWMODE m_ViewMode = Global.VIEWMODE.PLATE;

        /// <summary>
        /// Source of captions, progress and alert dialogs, and the cancel flag polled throughout
        /// rendering.
        /// </summary>
        private Global.DELEGATE m_Delegate;

        /// <summary>
        /// Output file path; stays null until the save dialog is accepted and is set back to null
        /// when it is cancelled.
        /// </summary>
        private string m_ImagePath = null;

        #endregion

        #region init

        /// <summary>
        /// Stores the owner, the view mode and the delegate that the rest of the form relies on.
        /// </summary>
        public FormDataImageSave(Form owner, Global.VIEWMODE viewMode, Global.DELEGATE _delegate)
        {
            // Must run first: picMain is created here and its size is read below.
            InitializeComponent();

            this.Owner = owner;
            this.m_Delegate = _delegate;
            this.m_ViewMode = viewMode;
            // The viewer size is captured once, so a later change to picMain's size does not reach
            // the renderers.
            this.m_ViewerSize = this.picMain.Size;

            // Runs after m_Delegate is assigned, because it fetches every caption through the
            // delegate.
            ApplyLanguagePack();
        }

        /// <summary>
        /// Replaces the designer's English label and button texts with localized captions.
        /// </summary>
        private void ApplyLanguagePack()
        {
            label1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_IMAGEPATH);
            btnMergeSave.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SAVE);
            controlButton1.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_CLOSE);
        }

        #endregion

        #region Form Event

        /// <summary>
        /// Rendering does not start during Load; the timer fires 100 ms later and starts it from
        /// there.
        /// </summary>
        private void FormDataImageSave_Load(object sender, EventArgs e)
        {
            ImageLoadTimer.Interval = 100;
            ImageLoadTimer.Enabled = true;
        }

        private void ImageLoadTimer_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the tick run only once, so one render is queued per form.
            ImageLoadTimer.Enabled = false;
            // The render runs on a thread-pool thread, not the UI thread; ImageLoadThread
            // dismisses the progress message when it finishes.
            ThreadPool.QueueUserWorkItem(ImageLoadThread);
            // Shows the cancellable progress message whose cancel flag the renderers poll through
            // ProgessMessageCancel.
            m_Delegate.ShowProgressMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_MAP_REFRESH2), false, false, false, true, false, 0, 0, false);
        }

        #endregion

        #region General

        /// <summary>
        /// Chooses one renderer from the view mode and project flags, then hides the progress
        /// message.
        /// </summary>
        private void ImageLoadThread(object param)
        {
            // Waits 50 ms on the worker thread before any rendering begins.
            System.Threading.Thread.Sleep(50);

            // Map mode takes precedence over m_bAllImageLoad and m_bScan.
            if (m_ViewMode == Global.VIEWMODE.MAP)
            {
                MapImageRendering(null);
            }
            else if (m_bAllImageLoad == true)
            {
                // All-wells rendering applies only to non-scan projects; a scan project with
                // m_bAllImageLoad set just redisplays the supplied preview.
                if (m_ProjecteInfo.m_bScan == false)
                {
                    AllImageRendering(null);
                }
                else
                {
                    PreviewImage();
                }
            }
            else
            {
                if (m_ProjecteInfo.m_bScan == true)
                {
                    // StitchImageRendering returns false only when no point is selected; in that
                    // case the caller's preview is shown unchanged.
                    if (StitchImageRendering(null) == false)
                    {
                        PreviewImage();
                    }
                }
                else
                {
                    PreviewImage();
                }
            }

            // Runs after any of the branches above returns, closing the message shown by the timer
            // tick.
            m_Delegate.HideProgressMessage(false, DialogResult.OK);
        }

        /// <summary>
        /// Converts m_PreviewImage at m_PreImageSize into a bitmap and hands it to
        /// PreviewImageFunc. The renderers call it after each row or tile, so the picture builds up
        /// on screen as it is drawn. Null buffers are ignored and exceptions are swallowed.
        /// </summary>
        private void PreviewImage()
        {
            if (m_PreviewImage != null)
            {
                try
                {
                    Bitmap bitmap = null;
                    // The buffer is read as 24bpp RGB, so its length must agree with
                    // m_PreImageSize.
                    ClassFunctions.BytesToBitmapFor24bppRgb(m_PreviewImage, m_PreImageSize, out bitmap, false);

                    if (bitmap != null)
                    {
                        PreviewImageFunc(bitmap);
                        bitmap.Dispose();
                        bitmap = null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private delegate void DelegatePreviewForBitmap(Bitmap bitmap);

        /// <summary>
        /// Stretches the whole preview bitmap to m_ViewerSize, without keeping its aspect ratio,
        /// and passes the result to ChangePictureBoxImage with this form. The bitmap it receives is
        /// disposed here.
        /// </summary>
        private void PreviewImageFunc(Bitmap preview)
        {
            if (preview == null)
            {
                return;
            }

            Rectangle rect_src, rect_dst;

            try
            {
                // Source is the full bitmap and destination is the full viewer, e.g. a 1280x960
                // render is drawn into 1025x610.
                rect_src = new Rectangle(0, 0, preview.Width, preview.Height);
                rect_dst = new Rectangle(0, 0, this.m_ViewerSize.Width, this.m_ViewerSize.Height);
            }
            catch (Exception)
            {
                return;
            }

            PREVIEWINFO previewInfo = this.m_PreviewInfo.Clone() as PREVIEWINFO;

            Bitmap map_image = new Bitmap(this.m_ViewerSize.Width, this.m_ViewerSize.Height);
            using (Graphics g = Graphics.FromImage(map_image))
            {
                // Clears to transparent so that no stale content remains under the drawn image.
                g.Clear(Color.Transparent);
                // Draws from a clone of the full source rectangle, disposed right after the draw.
                using (Bitmap bitmap = preview.Clone(rect_src, preview.PixelFormat))
                {
                    g.DrawImage(bitmap, rect_dst, rect_src, GraphicsUnit.Pixel);
                }
            }

            // Disposes the caller's bitmap here, which is why the caller only disposes it again
            // afterwards and does not draw with it.
            preview.Dispose();
            preview = null;

            // The new viewer-sized bitmap goes to ClassFunctions.ChangePictureBoxImage along with
            // this form.
            ClassFunctions.ChangePictureBoxImage(this.picMain, map_image, this, false);
        }

        /////////////////////////////////////////////////////////////////
        #region Rendering

        private void AllImageRendering(object param)
        {
            // Renders the selection from the well-plate overview. Each well occupies a cell on a
            // FormMain.AllImageResolution canvas. The wells the selection crosses are loaded,
            // their channels merged, and the covered part of each is drawn into one
            // camera-resolution bitmap. Any exception ends the render silently, leaving
            // m_PreviewImage as last copied.
            try
            {
                Size AllImageSize = new Size();
                AllImageSize.Width = this.m_VesselInfo.nX * this.m_ProjecteInfo.m_ImageResolution.Width;
                AllImageSize.Height = this.m_VesselInfo.nY * this.m_ProjecteInfo.m_ImageResolution.Height;

                // Size of the overview canvas that m_PreviewInfo coordinates refer to.
                Size MaxImgSize = FormMain.AllImageResolution;

                Size imageSize = new Size();
                // Starting cell size is the canvas split evenly per well, e.g. 2000x1200 with
                // nX=12, nY=8 gives 166x150.
                imageSize.Width = MaxImgSize.Width / this.m_VesselInfo.nX;
                imageSize.Height = MaxImgSize.Height / this.m_VesselInfo.nY;

                Size orgSize = this.m_ProjecteInfo.m_ImageResolution;

                // Shrinks whichever side is too large for the camera aspect. With camera 1280x960:
                // 166*960=159360 is not greater than 150*1280=192000, so height becomes
                // 166*960/1280=124.
                if ((imageSize.Width * orgSize.Height) > (imageSize.Height * orgSize.Width))
                {
                    imageSize.Width = (imageSize.Height * orgSize.Width) / orgSize.Height;
                }
                else
                {
                    imageSize.Height = (imageSize.Width * orgSize.Height) / orgSize.Width;
                }

                // Both sides are rounded down to multiples of 4; in the example the width 166
                // becomes 164 and the height 124 stays.
                if ((imageSize.Width % 4) != 0)
                {
                    imageSize.Width = imageSize.Width - (imageSize.Width % 4);
                }

                if ((imageSize.Height % 4) != 0)
                {
                    imageSize.Height = imageSize.Height - (imageSize.Height % 4);
                }

                // Leftover canvas is shared out per cell, giving the pitch size+gap: width gap
                // (2000-12*164)/12≈2.67, height gap (1200-8*124)/8=26.
                SizeF gap_px = new SizeF((float)(MaxImgSize.Width - (this.m_VesselInfo.nX * imageSize.Width)) / this.m_VesselInfo.nX, (float)(MaxImgSize.Height - (this.m_VesselInfo.nY * imageSize.Height)) / this.m_VesselInfo.nY);

                // Pitch times count equals the canvas extent, so both ratios come out at about 1
                // and rect_image is essentially m_PreviewInfo in canvas pixels.
                double imageZoomX = (double)MaxImgSize.Width / ((imageSize.Width + gap_px.Width) * this.m_VesselInfo.nX);
                double imageZoomY = (double)MaxImgSize.Height / ((imageSize.Height + gap_px.Height) * this.m_VesselInfo.nY);

                System.Drawing.RectangleF rect_image = new RectangleF((float)(this.m_PreviewInfo.X * imageZoomX), (float)(this.m_PreviewInfo.Y * imageZoomY), (float)(this.m_PreviewInfo.Width * imageZoomX), (float)(this.m_PreviewInfo.Height * imageZoomY));

                // Cell range covered by the selection, both ends inclusive. With pitch 166.67, a
                // selection from X=340 of width 200 gives startX=2 and endX=3.
                int startX = (int)(rect_image.X / (imageSize.Width + gap_px.Width));
                int startY = (int)(rect_image.Y / (imageSize.Height + gap_px.Height));
                int endX = (int)((rect_image.X + rect_image.Width) / (imageSize.Width + gap_px.Width));
                int endY = (int)((rect_image.Y + rect_image.Height) / (imageSize.Height + gap_px.Height));

                // The output is one camera frame in size whatever the selection size, so imageZoom
                // becomes canvas pixels per output pixel.
                Size orgImageSize = new Size(this.m_ProjecteInfo.m_ImageResolution.Width, this.m_ProjecteInfo.m_ImageResolution.Height);
                imageZoomX = (float)rect_image.Width / orgImageSize.Width;
                imageZoomY = (float)rect_image.Height / orgImageSize.Height;

                // Camera pixels per canvas pixel inside a cell, e.g. 1280/164≈7.8, used to turn a
                // cell-relative overlap into a source rectangle.
                float imageRatioWidth = (float)this.m_ProjecteInfo.m_ImageResolution.Width / imageSize.Width;
                float imageRatioHeight = (float)this.m_ProjecteInfo.m_ImageResolution.Height / imageSize.Height;

                // Selection origin in output units; subtracting it moves the selection's top-left
                // corner to (0,0) in the bitmap.
                double rectTagX = (double)rect_image.X / imageZoomX;
                double rectTagY = (double)rect_image.Y / imageZoomY;

                // One slot per channel, refilled per well; imgMerge records which slots the
                // current well filled.
                byte[][] channelBuffer = new byte[4][];

                // Folder suffix for the chosen point, e.g. index 12 gives "\POINT 00012".
                string directoryName = @"\POINT " + String.Format("{0:D5}", this.m_nSelectPointIndex);

                using (Bitmap bitmap = new Bitmap(orgImageSize.Width, orgImageSize.Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // High-quality bilinear settings apply to every tile scaled into the
                        // output.
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                        for (int y = startY; y < (endY + 1); y++)
                        {
                            // Cancel is polled per row, per column and per channel; each check
                            // leaves only its own loop, and the outer loops stop on their next
                            // check. A cancelled render is still copied out and displayed.
                            if (m_Delegate.ProgessMessageCancel())
                            {
                                break;
                            }

                            // The cell range can extend past the plate, so rows and columns
                            // outside the grid are skipped.
                            if ((y >= 0) && (y < this.m_VesselInfo.nY))
                            {
                                for (int x = startX; x < (endX + 1); x++)
                                {
                                    if (m_Delegate.ProgessMessageCancel())
                                    {
                                        break;
                                    }

                                    if ((x >= 0) && (x < this.m_VesselInfo.nX))
                                    {
                                        // Row-major well naming: row letter and two-digit column,
                                        // e.g. y=1, x=2 gives "B03".
                                        int position = y * this.m_VesselInfo.nX + x;
                                        string posStr = ((char)('A' + y)).ToString() + (x + 1).ToString("00");

                                        // Fluidigm vessels number wells column by column instead,
                                        // e.g. nY=8, x=2, y=1 gives position 17 and the name
                                        // "P18".
                                        if ((m_VesselInfo.VesselType == Global.VESSELTYPE.FLUIDIGM) || (m_VesselInfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT))
                                        {
                                            position = y + (x * this.m_VesselInfo.nY);
                                            posStr = "P" + (position + 1).ToString("00");
                                        }

                                        // Well folder, e.g. m_FullPath\B03\POINT 00012.
                                        string PlatePath = m_FullPath + "\\" + String.Format("{0}{1}", posStr, directoryName);

                                        bool[] imgMerge = new bool[4];
                                        bool mergeImage = false;
                                        int selCnt = 0;
                                        Global.CHANNEL selectCH = Global.CHANNEL.NONE;
                                        for (int ch_index = 0; ch_index <= 3; ch_index++)
                                        {
                                            if (m_Delegate.ProgessMessageCancel())
                                            {
                                                break;
                                            }

                                            // A channel is loaded only when the project saved it
                                            // and preview mode shows it.
                                            if ((m_ProjecteInfo.m_bChannelSave[ch_index] == true) && (m_PreviewMode[ch_index] == true))
                                            {
                                                string FilePath = PlatePath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)ch_index) + "\\";
                                                if (Directory.Exists(FilePath) == true)
                                                {
                                                    // File name is the selected image index as five
                                                    // digits plus the project's format extension, e.g. 7
                                                    // becomes "00007" followed by that extension.
                                                    String imageFileName = FilePath + m_nImageSelectedIndex.ToString("00000") + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat);
                                                    if (File.Exists(imageFileName) == true)
                                                    {
                                                        // Decoding from a byte copy means the Bitmap does
                                                        // not keep the file itself open.
                                                        using (Bitmap srcBitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(imageFileName))))
                                                        {
                                                            ClassFunctions.GetBitmapBuffer(srcBitmap, out channelBuffer[ch_index]);
                                                        }

                                                        // selectCH ends as the last channel loaded, which is
                                                        // the only one when selCnt is 1.
                                                        imgMerge[ch_index] = true;
                                                        mergeImage = true;
                                                        selCnt++;
                                                        selectCH = (Global.CHANNEL)ch_index;
                                                    }
                                                }
                                            }
                                        }

                                        if (mergeImage == true)
                                        {
                                            byte[] newImage = null;
                                            // Single-channel path; the clone keeps channelBuffer
                                            // unchanged while the copy is adjusted.
                                            if ((selCnt == 1) && (selectCH != Global.CHANNEL.NONE))
                                            {
                                                newImage = (byte[])(channelBuffer[(int)selectCH].Clone());

                                                // Brightness 100 with contrast 0 means no
                                                // adjustment; any other pair triggers one.
                                                if ((this.m_SnapImageBrightness[(int)selectCH] != 100) || this.m_SnapImageContrast[(int)selectCH] != 0)
                                                {
                                                    // Non-BRIGHT channels are put into BRIGHT form
                                                    // before adjustment and back into their own channel
                                                    // form afterward; BRIGHT buffers are adjusted as
                                                    // they are.
                                                    if (selectCH != Global.CHANNEL.BRIGHT)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref newImage, this.m_ProjecteInfo.m_ImageResolution, selectCH, false);
                                                        ClassFunctions.SetChannelSplit(ref newImage, this.m_ProjecteInfo.m_ImageResolution, Global.CHANNEL.BRIGHT);
                                                    }

                                                    ClassFunctions.SetContrastAndBrightness(ref newImage, this.m_ProjecteInfo.m_ImageResolution.Width, this.m_ProjecteInfo.m_ImageResolution.Height,
                                                                                            this.m_SnapImageBrightness[(int)selectCH] - 100, (int)this.m_SnapImageContrast[(int)selectCH]);

                                                    if (selectCH != Global.CHANNEL.BRIGHT)
                                                    {
                                                        ClassFunctions.GetChannelSplit(ref newImage, this.m_ProjecteInfo.m_ImageResolution, selectCH, false);
                                                        ClassFunctions.SetChannelSplit(ref newImage, this.m_ProjecteInfo.m_ImageResolution, selectCH);
                                                    }
                                                }
                                                else
                                                {
                                                    // Unadjusted single channels pass through
                                                    // SetChannelImage for the selected channel instead.
                                                    ClassFunctions.SetChannelImage(ref newImage, this.m_ProjecteInfo.m_ImageResolution, selectCH, false);
                                                }
                                            }
                                            else
                                            {
                                                // Two or more channels are combined by ImageMerge,
                                                // with per-channel brightness and contrast and the
                                                // imgMerge flags.
                                                newImage = ClassFunctions.ImageMerge(this.m_ProjecteInfo.m_ImageResolution, 1, channelBuffer, this.m_SnapImageBrightness, this.m_SnapImageContrast, imgMerge);
                                            }

                                            // Cell rectangle on the canvas: column and row times
                                            // the pitch, sized to the image area without the gap.
                                            RectangleF rectDest = new RectangleF(x * (imageSize.Width + gap_px.Width), y * (imageSize.Height + gap_px.Height), imageSize.Width, imageSize.Height);
                                            // Only the part of the cell inside the selection is
                                            // drawn; RectangleF.Intersect returns Empty when they
                                            // do not meet.
                                            var rectOver = RectangleF.Intersect(rectDest, rect_image);

                                            if ((rectOver != RectangleF.Empty) && (newImage != null))
                                            {
                                                // Maps the overlap into output pixels relative to
                                                // the selection origin; the +1 on width and height
                                                // covers truncation so adjacent cells leave no
                                                // seams.
                                                Rectangle desRect = new Rectangle((int)(rectOver.X / imageZoomX - rectTagX), (int)(rectOver.Y / imageZoomY - rectTagY), (int)(rectOver.Width / imageZoomX + 1), (int)(rectOver.Height / imageZoomY + 1));
                                                // Source rectangle in camera pixels: the overlap's
                                                // offset within the cell times imageRatio, e.g. 10
                                                // canvas pixels in becomes 78.
                                                rectOver.X = (int)((rectOver.X - rectDest.X) * imageRatioWidth);
                                                rectOver.Y = (int)((rectOver.Y - rectDest.Y) * imageRatioHeight);
                                                rectOver.Width = (int)(rectOver.Width * imageRatioWidth);
                                                rectOver.Height = (int)(rectOver.Height * imageRatioHeight);

                                                Bitmap scrBitmap = null;
                                                // The merged buffer is rebuilt as a camera-size
                                                // bitmap and the reference to the raw buffer is
                                                // dropped.
                                                ClassFunctions.BytesToBitmapFor24bppRgb(newImage, orgImageSize, out scrBitmap, false);
                                                newImage = null;

                                                if (scrBitmap != null)
                                                {
                                                    g.DrawImage(scrBitmap, desRect, (int)rectOver.X, (int)rectOver.Y, (int)rectOver.Width, (int)rectOver.Height, GraphicsUnit.Pixel);
                                                    scrBitmap.Dispose();
                                                    scrBitmap = null;
                                                }
                                            }
                                        }
                                    }
                                }

                                // After each plate row the partial result is copied out and shown,
                                // so progress appears row by row.
                                ClassFunctions.GetBitmapBuffer(bitmap, out this.m_PreviewImage);
                                this.m_PreImageSize = bitmap.Size;
                                PreviewImage();
                            }
                        }
                    }

                    // Final copy after all rows, or after a cancel.
                    ClassFunctions.GetBitmapBuffer(bitmap, out this.m_PreviewImage);
                    this.m_PreImageSize = bitmap.Size;
                }

                PreviewImage();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stitches the selected point's scan tiles (m_nScanX by m_nScanY camera frames), mapping
        /// the selection from the FormMain.StitchResolution canvas into stitched camera pixels.
        /// Returns false without drawing when no point is selected, otherwise true, even after a
        /// cancel.
        /// </summary>
        private bool StitchImageRendering(object param)
        {
            int selectWellIndex = GetSelectWellPointIndex();
            if (selectWellIndex == -1)
                return false;

            Size imageViewSize = new Size();
            // Full stitched size in camera pixels, e.g. camera 1280x960 with 5x3 tiles gives
            // 6400x2880.
            imageViewSize.Width = this.m_ProjecteInfo.m_nScanX * this.m_ProjecteInfo.m_ImageResolution.Width;
            imageViewSize.Height = this.m_ProjecteInfo.m_nScanY * this.m_ProjecteInfo.m_ImageResolution.Height;

            // imgHeight holds the per-tile extent along X on the canvas and imgWidht the extent
            // along Y. With canvas 1600x1200 and 5x3 tiles these start at 4800 and 6000.
            Size allrenderingSize = FormMain.StitchResolution;
            int imgHeight = (int)((allrenderingSize.Height * this.m_ProjecteInfo.m_nScanY) * allrenderingSize.Width) / allrenderingSize.Height;
            int imgWidht = (int)((allrenderingSize.Width * this.m_ProjecteInfo.m_nScanX) * allrenderingSize.Height) / allrenderingSize.Width;

            // More columns than rows fits from the width: 8000>4800, so imgHeight=1600/5=320 and
            // imgWidht=1200*320/1600=240; tiles keep the canvas aspect.
            if ((allrenderingSize.Width * this.m_ProjecteInfo.m_nScanX) > imgHeight)
            {
                imgHeight = allrenderingSize.Width / this.m_ProjecteInfo.m_nScanX;
                imgWidht = (allrenderingSize.Height * imgHeight) / allrenderingSize.Width;
            }
            else
            {
                imgWidht = allrenderingSize.Height / this.m_ProjecteInfo.m_nScanY;
                imgHeight = (allrenderingSize.Width * imgWidht) / allrenderingSize.Height;
            }

            // Canvas left unused on each axis; in the example 0 across and 1200-3*240=480 down.
            int remainWidht = allrenderingSize.Width - (this.m_ProjecteInfo.m_nScanX * imgHeight);
            int remainHeight = allrenderingSize.Height - (this.m_ProjecteInfo.m_nScanY * imgWidht);

            // Re-fits from the X side when more width is left over or the X extent is not larger
            // than the Y extent, otherwise from the Y side; the example takes the else branch and
            // keeps 240 and 320.
            if ((remainWidht > remainHeight) || (imgHeight <= imgWidht))
            {
                imgHeight = (allrenderingSize.Width - remainWidht) / this.m_ProjecteInfo.m_nScanX;
                imgWidht = (allrenderingSize.Height * imgHeight) / allrenderingSize.Width;
            }
            else
            {
                imgWidht = (allrenderingSize.Height - remainHeight) / this.m_ProjecteInfo.m_nScanY;
                imgHeight = (allrenderingSize.Width * imgWidht) / allrenderingSize.Height;
            }

            // Both tile extents are rounded down to multiples of 4; 320 and 240 are unchanged.
            if ((imgHeight % 4) != 0)
            {
                imgHeight -= imgHeight % 4;
            }

            if ((imgWidht % 4) != 0)
            {
                imgWidht -= imgWidht % 4;
            }

            // Centers the tile block, e.g. (1600-1600)/2=0 across and (1200-720)/2=240 down;
            // negative values are clamped to 0.
            int marginWidth = (allrenderingSize.Width - (imgHeight * this.m_ProjecteInfo.m_nScanX)) / 2;
            int marginHeight = (allrenderingSize.Height - (imgWidht * this.m_ProjecteInfo.m_nScanY)) / 2;

            if (marginWidth < 0)
            {
                marginWidth = 0;
            }

            if (marginHeight < 0)
            {
                marginHeight = 0;
            }

            // Camera pixels per canvas pixel: 6400/(320*5)=4 and 2880/(240*3)=4 in the example.
            double widthRatio = (double)imageViewSize.Width / (imgHeight * this.m_ProjecteInfo.m_nScanX);
            double heightRatio = (double)imageViewSize.Height / (imgWidht * this.m_ProjecteInfo.m_nScanY);

            // Selection minus margins, scaled into stitched camera space: X=400,Y=300,W=200,H=150
            // becomes (1600, 240, 800, 600).
            RectangleF areaSelect = new RectangleF((float)((this.m_PreviewInfo.X - marginWidth) * widthRatio), (float)((this.m_PreviewInfo.Y - marginHeight) * heightRatio),
                                                    (float)(this.m_PreviewInfo.Width * widthRatio), (float)(this.m_PreviewInfo.Height * heightRatio));

            // Tile range, both ends inclusive; for the example only tile x=1, y=0 (1600/1280=1,
            // 2400/1280=1, 240/960=0, 840/960=0).
            int startX = (int)(areaSelect.X / this.m_ProjecteInfo.m_ImageResolution.Width);
            int startY = (int)(areaSelect.Y / this.m_ProjecteInfo.m_ImageResolution.Height);
            int endX = (int)((areaSelect.X + areaSelect.Width) / this.m_ProjecteInfo.m_ImageResolution.Width);
            int endY = (int)((areaSelect.Y + areaSelect.Height) / this.m_ProjecteInfo.m_ImageResolution.Height);

            PLATEPOINT point = m_PointInfo[selectWellIndex];
            // Point folder, e.g. m_FullPath\<WellString>\POINT 00003.
            string DirectoryName = this.m_FullPath + "\\" + point.WellString + "\\POINT " + String.Format("{0:D5}", point.MoveIndex);

            Size newSize = new Size(this.m_ProjecteInfo.m_ImageResolution.Width, this.m_ProjecteInfo.m_ImageResolution.Height);

            // Ratios are reused as selection pixels per output pixel: 800/1280=0.625 and
            // 600/960=0.625.
            widthRatio = (float)areaSelect.Width / newSize.Width;
            heightRatio = (float)areaSelect.Height / newSize.Height;

            // Selection origin in output units (1600/0.625=2560); subtracting it puts the
            // selection at (0,0).
            double rectTagX = (double)areaSelect.X / widthRatio;
            double rectTagY = (double)areaSelect.Y / heightRatio;

            byte[][] imageBuffer = new byte[4][];

            using (Bitmap bitmap = new Bitmap(newSize.Width, newSize.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    for (int y = startY; y < (endY + 1); y++)
                    {
                        if (m_Delegate.ProgessMessageCancel())
                        {
                            break;
                        }

                        if ((y >= 0) && (y < this.m_ProjecteInfo.m_nScanY))
                        {
                            for (int x = startX; x < (endX + 1); x++)
                            {
                                if (m_Delegate.ProgessMessageCancel())
                                {
                                    break;
                                }

                                if ((x >= 0) && (x < this.m_ProjecteInfo.m_nScanX))
                                {
                                    int imgCnt = 0;
                                    bool[] imgLoaded = new bool[4];
                                    Global.CHANNEL selectCH = Global.CHANNEL.NONE;

                                    for (int ch_index = 0; ch_index <= 3; ch_index++)
                                    {
                                        if (m_Delegate.ProgessMessageCancel())
                                        {
                                            break;
                                        }

                                        if ((this.m_ProjecteInfo.m_bChannelSave[ch_index] == true) && (this.m_PreviewMode[ch_index] == true))
                                        {
                                            // Channel folder plus "SCAN nnnnn" numbered from one,
                                            // so m_nImageSelectedIndex 0 reads from "SCAN 00001".
                                            string imgNameChannel = DirectoryName + ClassFunctions.GetChannelDirectory((Global.CHANNEL)ch_index) + "\\" + "SCAN " + String.Format("{0}", (m_nImageSelectedIndex + 1).ToString("00000")) + "\\";
                                            if (Directory.Exists(imgNameChannel) == true)
                                            {
                                                // Tiles are numbered row-major from 1, e.g. x=1, y=0
                                                // gives "00002".
                                                int imgIndex = y * this.m_ProjecteInfo.m_nScanX + x + 1;
                                                string fileName = imgNameChannel + String.Format("{0:D5}", imgIndex) + Global.IMAGEFORMATSTRING.GetImageFormatString(this.m_ProjecteInfo.m_ImageFormat);
                                                if (File.Exists(fileName) == true)
                                                {
                                                    using (Bitmap bitmapSrc = new Bitmap(new MemoryStream(File.ReadAllBytes(fileName))))
                                                    {
                                                        ClassFunctions.GetBitmapBuffer(bitmapSrc, out imageBuffer[ch_index]);
                                                    }

                                                    imgLoaded[ch_index] = true;
                                                    imgCnt++;
                                                    selectCH = (Global.CHANNEL)ch_index;
                                                }
                                            }
                                        }
                                    }

                                    byte[] imageMerge = null;
                                    // One channel is adjusted or converted alone; with no channel
                                    // found, imageMerge stays null and the tile is skipped below.
                                    if ((imgCnt == 1) && (selectCH != Global.CHANNEL.NONE))
                                    {
                                        imageMerge = (byte[])(imageBuffer[(int)selectCH].Clone());
                                        if ((this.m_SnapImageBrightness[(int)selectCH] != 100) || this.m_SnapImageContrast[(int)selectCH] != 0)
                                        {
                                            if (selectCH != Global.CHANNEL.BRIGHT)
                                            {
                                                ClassFunctions.GetChannelSplit(ref imageMerge, this.m_ProjecteInfo.m_ImageResolution, selectCH, false);
                                                ClassFunctions.SetChannelSplit(ref imageMerge, this.m_ProjecteInfo.m_ImageResolution, Global.CHANNEL.BRIGHT);
                                            }

                                            ClassFunctions.SetContrastAndBrightness(ref imageMerge, this.m_ProjecteInfo.m_ImageResolution.Width, this.m_ProjecteInfo.m_ImageResolution.Height,
                                                                                    this.m_SnapImageBrightness[(int)selectCH] - 100, (int)this.m_SnapImageContrast[(int)selectCH]);

                                            if (selectCH != Global.CHANNEL.BRIGHT)
                                            {
                                                ClassFunctions.GetChannelSplit(ref imageMerge, this.m_ProjecteInfo.m_ImageResolution, selectCH, false);
                                                ClassFunctions.SetChannelSplit(ref imageMerge, this.m_ProjecteInfo.m_ImageResolution, selectCH);
                                            }
                                        }
                                        else
                                        {
                                            ClassFunctions.SetChannelImage(ref imageMerge, this.m_ProjecteInfo.m_ImageResolution, selectCH, false);
                                        }
                                    }
                                    else if (imgCnt > 0)
                                    {
                                        imageMerge = ClassFunctions.ImageMerge(this.m_ProjecteInfo.m_ImageResolution, 1,
                                                                                     imageBuffer, this.m_SnapImageBrightness, this.m_SnapImageContrast, imgLoaded);
                                    }

                                    // Tiles abut in stitched camera space with no gap.
                                    RectangleF rectDest = new RectangleF(x * this.m_ProjecteInfo.m_ImageResolution.Width, y * this.m_ProjecteInfo.m_ImageResolution.Height, this.m_ProjecteInfo.m_ImageResolution.Width, this.m_ProjecteInfo.m_ImageResolution.Height);
                                    var rectOver = RectangleF.Intersect(rectDest, areaSelect);

                                    if ((rectOver != RectangleF.Empty) && (imageMerge != null))
                                    {
                                        // For the example the overlap maps to (1600/0.625-2560,
                                        // 240/0.625-384) = (0,0), sized 1281x961 with the seam
                                        // padding.
                                        Rectangle desRect = new Rectangle((int)(rectOver.X / widthRatio - rectTagX), (int)(rectOver.Y / heightRatio - rectTagY),
                                                                            (int)(rectOver.Width / widthRatio + 1), (int)(rectOver.Height / heightRatio + 1));

                                        // Source offset within the tile, with no scaling because
                                        // both are in camera pixels: (1600-1280, 240-0) = (320,
                                        // 240).
                                        rectOver.X = rectOver.X - rectDest.X;
                                        rectOver.Y = rectOver.Y - rectDest.Y;

                                        Bitmap scrBitmap = null;
                                        ClassFunctions.BytesToBitmapFor24bppRgb(imageMerge, newSize, out scrBitmap, false);

                                        imageMerge = null;

                                        if (scrBitmap != null)
                                        {
                                            g.DrawImage(scrBitmap, desRect, (int)rectOver.X, (int)rectOver.Y, (int)rectOver.Width, (int)rectOver.Height, GraphicsUnit.Pixel);
                                            scrBitmap.Dispose();
                                            scrBitmap = null;
                                        }
                                    }
                                }
                            }

                            // The partial result is shown after each tile row.
                            ClassFunctions.GetBitmapBuffer(bitmap, out this.m_PreviewImage);
                            this.m_PreImageSize = bitmap.Size;
                            PreviewImage();
                        }
                    }

                    // Label Text and Line Draw
                    #region
                    if (m_bDisplaySize == true)
                    {
                        // ZoomLevel, MouseDragPoint Caculate
                        float ZoomLevelMouseDrag_x = (float)m_OldViewSize.Width / (float)m_ViewerSize.Width;
                        // Mouse points were captured in m_OldViewSize space; these factors convert
                        // them into this form's viewer scale.
                        float ZoomLevelMouseDrag_y = (float)m_OldViewSize.Height / (float)m_ViewerSize.Height;
                        // View resolution per viewer pixel, which turns on-screen drag distances
                        // into view-resolution units.
                        double ImageResoultion_Zoom_x = (double)m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / (double)m_ViewerSize.Width;
                        double ImageResoultion_Zoom_y = (double)m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height / (double)m_ViewerSize.Height;
                        // Output-bitmap pixels per viewer pixel, used to position the line and to
                        // scale pen and font so they look the same size once shrunk to the viewer.
                        double ZoomLevelViewWidth = (double)m_PreImageSize.Width / (double)m_ViewerSize.Width;
                        double ZoomLevelViewHeight = (double)m_PreImageSize.Height / (double)m_ViewerSize.Height;

                        PointF mousePoint1 = new PointF((float)(m_mousePoint1.X / ZoomLevelMouseDrag_x), (float)(m_mousePoint1.Y / ZoomLevelMouseDrag_y));
                        PointF mousePoint2 = new PointF((float)(m_mousePoint2.X / ZoomLevelMouseDrag_x), (float)(m_mousePoint2.Y / ZoomLevelMouseDrag_y));

                        // Squared drag length in view-resolution units; it is zero only when both
                        // points coincide, and then nothing is drawn.
                        double Write_DistanceText = Math.Pow(Math.Abs((mousePoint1.X - mousePoint2.X) * ImageResoultion_Zoom_x), 2) + Math.Pow(Math.Abs((mousePoint1.Y - mousePoint2.Y) * ImageResoultion_Zoom_y), 2);

                        if (Write_DistanceText > 0)
                        {
                            // Square root, halved, then scaled by camera width over tile extent,
                            // e.g. 200 becomes 100 and then 100*1280/320=400.
                            Write_DistanceText = Math.Pow(Write_DistanceText, 0.5);

                            Write_DistanceText = Write_DistanceText * 0.5;
                            Write_DistanceText = Write_DistanceText * m_ProjecteInfo.m_ImageResolution.Width / imgHeight;

                            String Write_Distance = "";
                            // Divided by ZoomLevel and formatted with "####.00 ", e.g. 400/2 gives
                            // "200.00 " plus the micrometer caption; values under 1 show no
                            // leading zero, such as ".50".
                            Write_Distance = String.Format("{0}", (Write_DistanceText / m_PreviewInfo.ZoomLevel).ToString("####.00 ") + m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER));
                            // Points are moved from viewer scale to output-bitmap scale before
                            // drawing.
                            mousePoint1 = new PointF((float)(mousePoint1.X * ZoomLevelViewWidth), (float)(mousePoint1.Y * ZoomLevelViewHeight));
                            mousePoint2 = new PointF((float)(mousePoint2.X * ZoomLevelViewWidth), (float)(mousePoint2.Y * ZoomLevelViewHeight));

                            // The text's top-left corner is placed at the midpoint of the line.
                            Point textPoint = new Point((int)Math.Min(mousePoint1.X, mousePoint2.X) + (int)Math.Abs(mousePoint1.X - mousePoint2.X) / 2, (int)Math.Min(mousePoint1.Y, mousePoint2.Y) + (int)Math.Abs(mousePoint1.Y - mousePoint2.Y) / 2);


                            using (GraphicsPath hookPath = new GraphicsPath())
                            {
                                // A straight 20-unit stroke used as the custom cap draws a short
                                // bar across each end of the line.
                                hookPath.AddLine(new PointF(-10, 0), new PointF(+10, 0)); // hook shape

                                using (CustomLineCap aCap = new CustomLineCap(null, hookPath))
                                {
                                    aCap.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                    // Pen width of 2.5 viewer pixels, scaled by ZoomLevelViewWidth
                                    // so it still looks that wide after PreviewImageFunc shrinks
                                    // the bitmap.
                                    using (Pen pen = new Pen(Color.Red, (float)(2.5 * ZoomLevelViewWidth)))
                                    {
                                        pen.CustomStartCap = aCap;
                                        pen.CustomEndCap = aCap;
                                        g.DrawLine(pen, mousePoint1, mousePoint2);
                                    }
                                }
                            }

                            // The 14-point font is scaled by the same factor as the pen.
                            g.DrawString(Write_Distance, new Font("Segoe UI", (float)(14.0 * ZoomLevelViewWidth)), Brushes.Red, textPoint);
                        }
                    }
                    #endregion
                }

                // Final copy; the method returns true below even when the render was cancelled.
                ClassFunctions.GetBitmapBuffer(bitmap, out this.m_PreviewImage);
                this.m_PreImageSize = bitmap.Size;
            }

            PreviewImage();

            return true;
        }

        /// <summary>
        /// Renders a selection of the scanned map. It first stretches the chosen region of the
        /// existing low-resolution m_PreviewImage over the whole output, then overlays camera tiles
        /// from m_FullPath, read in serpentine order. The output is one camera frame in size.
        /// </summary>
        private void MapImageRendering(object param)
        {
            Size AllImageSize = new Size();
            // Full map size in camera pixels.
            AllImageSize.Width = this.m_MapInfo.ScanRangeX * this.m_MapInfo.CameraResolution.Width;
            AllImageSize.Height = this.m_MapInfo.ScanRangeY * this.m_MapInfo.CameraResolution.Height;

            Size chipImageSize = this.m_MapInfo.MapResolution;

            // Size of one tile in preview coordinates; DumpSize is the preview offset subtracted
            // before mapping.
            float orgImageWidth = m_MapInfo.SubMapResolution.Width;
            float orgImageHeight = m_MapInfo.SubMapResolution.Height;

            float subX = m_MapInfo.DumpSize.Width;
            float subY = m_MapInfo.DumpSize.Height;

            // Camera pixels per preview pixel, e.g. camera width 1280 over a sub-map width of 128
            // gives 10.
            double imageZoomX = (double)AllImageSize.Width / (orgImageWidth * m_MapInfo.ScanRangeX);
            double imageZoomY = (double)AllImageSize.Height / (orgImageHeight * m_MapInfo.ScanRangeY);

            // Selection minus the DumpSize offset, scaled into camera space.
            System.Drawing.RectangleF rect_image = new RectangleF((float)((this.m_PreviewInfo.X - subX) * imageZoomX), (float)((this.m_PreviewInfo.Y - subY) * imageZoomY), (float)(this.m_PreviewInfo.Width * imageZoomX), (float)(this.m_PreviewInfo.Height * imageZoomY));

            // Tile range by integer division of the truncated coordinates, both ends inclusive.
            int startX = (int)rect_image.X / this.m_MapInfo.CameraResolution.Width;
            int startY = (int)rect_image.Y / this.m_MapInfo.CameraResolution.Height;
            int endX = (int)(rect_image.X + rect_image.Width) / this.m_MapInfo.CameraResolution.Width;
            int endY = (int)(rect_image.Y + rect_image.Height) / this.m_MapInfo.CameraResolution.Height;

            string baseDirectoryName = m_FullPath;

            Size orgImageSize = new Size(this.m_MapInfo.CameraResolution.Width, this.m_MapInfo.CameraResolution.Height);
            // Selection pixels per output pixel, because the output is one camera frame.
            imageZoomX = rect_image.Width / orgImageSize.Width;
            imageZoomY = rect_image.Height / orgImageSize.Height;

            double rectTagX = rect_image.X / imageZoomX;
            double rectTagY = rect_image.Y / imageZoomY;

            byte[][] channelBuffer = new byte[4][];

            using (Bitmap bitmap = new Bitmap(orgImageSize.Width, orgImageSize.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    Bitmap Map_Preview = null;
                    // This background depends on the caller having supplied m_PreviewImage and
                    // m_PreImageSize, and fills areas where no tile file exists.
                    ClassFunctions.BytesToBitmapFor24bppRgb(m_PreviewImage, m_PreImageSize, out Map_Preview, false);

                    if (Map_Preview != null)
                    {
                        // The m_PreviewInfo rectangle of the old preview is stretched to the full
                        // output frame.
                        g.DrawImage(Map_Preview, new Rectangle(0, 0, this.m_MapInfo.CameraResolution.Width, this.m_MapInfo.CameraResolution.Height),
                                        new Rectangle(m_PreviewInfo.X, m_PreviewInfo.Y, m_PreviewInfo.Width, m_PreviewInfo.Height), GraphicsUnit.Pixel);
                        Map_Preview.Dispose();
                        Map_Preview = null;
                    }

                    for (int y = startY; y < (endY + 1); y++)
                    {
                        if (m_Delegate.ProgessMessageCancel())
                        {
                            break;
                        }

                        if ((y >= 0) && (y < this.m_MapInfo.ScanRangeY))
                        {
                            for (int x = startX; x < (endX + 1); x++)
                            {
                                if (m_Delegate.ProgessMessageCancel())
                                {
                                    break;
                                }

                                if ((x >= 0) && (x < this.m_MapInfo.ScanRangeX))
                                {
                                    int imgCnt = 0;
                                    Global.CHANNEL selectCH = Global.CHANNEL.NONE;

                                    for (int ch_index = 0; ch_index <= 3; ch_index++)
                                    {
                                        if (m_Delegate.ProgessMessageCancel())
                                        {
                                            break;
                                        }

                                        // Map mode loads every channel enabled in
                                        // m_MapInfo.Channel and ignores the project save flags and
                                        // m_PreviewMode.
                                        if (this.m_MapInfo.Channel[ch_index] == true)
                                        {
                                            string FilePath = baseDirectoryName + ClassFunctions.GetChannelDirectory((Global.CHANNEL)ch_index) + "\\";
                                            if (Directory.Exists(FilePath) == true)
                                            {
                                                // Tiles run in serpentine order: even rows left to
                                                // right, odd rows right to left. With ScanRangeX=5,
                                                // x=0 on row 0 is 1 and on row 1 is 1*5+(5-0)=10.
                                                int imgIndex = y * this.m_MapInfo.ScanRangeX + x + 1;

                                                if (y % 2 != 0)
                                                {
                                                    imgIndex = y * this.m_MapInfo.ScanRangeX + (this.m_MapInfo.ScanRangeX - x);
                                                }

                                                // Map tiles always use the JPEG extension, whatever
                                                // the project's format.
                                                String imageFileName = FilePath + String.Format("{0:D5}", imgIndex) + Global.IMAGEFORMATSTRING.GetImageFormatString(Global.IMAGEFORMAT.JPEG);
                                                if (File.Exists(imageFileName) == true)
                                                {
                                                    using (Bitmap bitmapSrc = new Bitmap(new MemoryStream(File.ReadAllBytes(imageFileName))))
                                                    {
                                                        ClassFunctions.GetBitmapBuffer(bitmapSrc, out channelBuffer[ch_index]);
                                                    }

                                                    imgCnt++;
                                                    selectCH = (Global.CHANNEL)ch_index;
                                                }
                                            }
                                        }
                                    }

                                    // Positions with no channel file are skipped, leaving the
                                    // background visible.
                                    if (imgCnt > 0)
                                    {
                                        byte[] newImage = null;
                                        if ((imgCnt == 1) && (selectCH != Global.CHANNEL.NONE))
                                        {
                                            newImage = (byte[])(channelBuffer[(int)selectCH].Clone());

                                            if ((this.m_SnapImageBrightness[(int)selectCH] != 100) || this.m_SnapImageContrast[(int)selectCH] != 0)
                                            {
                                                if (selectCH != Global.CHANNEL.BRIGHT)
                                                {
                                                    ClassFunctions.GetChannelSplit(ref newImage, this.m_MapInfo.CameraResolution, selectCH, false);
                                                    ClassFunctions.SetChannelSplit(ref newImage, this.m_MapInfo.CameraResolution, Global.CHANNEL.BRIGHT);
                                                }

                                                ClassFunctions.SetContrastAndBrightness(ref newImage, this.m_MapInfo.CameraResolution.Width, this.m_MapInfo.CameraResolution.Height,
                                                                                        this.m_SnapImageBrightness[(int)selectCH] - 100, (int)this.m_SnapImageContrast[(int)selectCH]);

                                                if (selectCH != Global.CHANNEL.BRIGHT)
                                                {
                                                    ClassFunctions.GetChannelSplit(ref newImage, this.m_MapInfo.CameraResolution, selectCH, false);
                                                    ClassFunctions.SetChannelSplit(ref newImage, this.m_MapInfo.CameraResolution, selectCH);
                                                }
                                            }
                                            else
                                            {
                                                ClassFunctions.SetChannelImage(ref newImage, this.m_MapInfo.CameraResolution, selectCH, false);
                                            }
                                        }
                                        else
                                        {
                                            // The merge flags come from m_MapInfo.Channel, with
                                            // the buffers last loaded for each channel.
                                            newImage = ClassFunctions.ImageMerge(this.m_MapInfo.CameraResolution, 1, channelBuffer, this.m_SnapImageBrightness, this.m_SnapImageContrast, this.m_MapInfo.Channel);
                                        }

                                        // Tiles abut in camera space, so the source offset below
                                        // needs no scaling.
                                        RectangleF rectDest = new RectangleF(x * this.m_MapInfo.CameraResolution.Width, y * this.m_MapInfo.CameraResolution.Height, this.m_MapInfo.CameraResolution.Width, this.m_MapInfo.CameraResolution.Height);
                                        var rectOver = RectangleF.Intersect(rectDest, rect_image);

                                        if ((rectOver != RectangleF.Empty) && (newImage != null))
                                        {
                                            // Same mapping as the other renderers: output pixels
                                            // relative to the selection origin, padded by 1
                                            // against seams.
                                            Rectangle desRect = new Rectangle((int)(rectOver.X / imageZoomX - rectTagX), (int)(rectOver.Y / imageZoomY - rectTagY), (int)(rectOver.Width / imageZoomX + 1), (int)(rectOver.Height / imageZoomY + 1));
                                            rectOver.X = rectOver.X - rectDest.X;
                                            rectOver.Y = rectOver.Y - rectDest.Y;

                                            Bitmap scrBitmap = null;
                                            ClassFunctions.BytesToBitmapFor24bppRgb(newImage, orgImageSize, out scrBitmap, false);
                                            newImage = null;

                                            if (scrBitmap != null)
                                            {
                                                g.DrawImage(scrBitmap, desRect, (int)rectOver.X, (int)rectOver.Y, (int)rectOver.Width, (int)rectOver.Height, GraphicsUnit.Pixel);
                                                scrBitmap.Dispose();
                                                scrBitmap = null;
                                            }

                                            // In map mode the result is copied and shown after
                                            // every drawn tile, not after every row.
                                            ClassFunctions.GetBitmapBuffer(bitmap, out this.m_PreviewImage);
                                            this.m_PreImageSize = bitmap.Size;

                                            PreviewImage();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Label Text and Line Draw
                    #region
                    if (m_bDisplaySize == true)
                    {
                        // ZoomLevel, MouseDragPoint Caculate
                        float ZoomLevelMouseDrag_x = (float)m_OldViewSize.Width / (float)m_ViewerSize.Width;
                        // Mouse points are converted from m_OldViewSize space to this viewer's
                        // scale.
                        float ZoomLevelMouseDrag_y = (float)m_OldViewSize.Height / (float)m_ViewerSize.Height;
                        // Uses the map's own view resolution to turn drag lengths into distance
                        // units.
                        double ImageResoultion_Zoom_x = (double)m_MapInfo.ViewResolution.Width / (double)m_ViewerSize.Width;
                        double ImageResoultion_Zoom_y = (double)m_MapInfo.ViewResolution.Height / (double)m_ViewerSize.Height;
                        // Output-bitmap pixels per viewer pixel, used for placement and for pen
                        // and font size.
                        double ZoomLevelViewWidth = (double)m_PreImageSize.Width / (double)m_ViewerSize.Width;
                        double ZoomLevelViewHeight = (double)m_PreImageSize.Height / (double)m_ViewerSize.Height;

                        PointF mousePoint1 = new PointF((float)(m_mousePoint1.X / ZoomLevelMouseDrag_x), (float)(m_mousePoint1.Y / ZoomLevelMouseDrag_y));
                        PointF mousePoint2 = new PointF((float)(m_mousePoint2.X / ZoomLevelMouseDrag_x), (float)(m_mousePoint2.Y / ZoomLevelMouseDrag_y));

                        // Squared drag length; nothing is drawn when it is zero.
                        double Write_DistanceText = Math.Pow(Math.Abs((mousePoint1.X - mousePoint2.X) * ImageResoultion_Zoom_x), 2) + Math.Pow(Math.Abs((mousePoint1.Y - mousePoint2.Y) * ImageResoultion_Zoom_y), 2);

                        if (Write_DistanceText > 0)
                        {
                            Write_DistanceText = Math.Pow(Write_DistanceText, 0.5);

                            Write_DistanceText = Write_DistanceText * 0.5;
                            // Halved length scaled by camera width over sub-map width, e.g.
                            // 100*1280/128=1000, before dividing by ZoomLevel.
                            Write_DistanceText = Write_DistanceText * m_MapInfo.CameraResolution.Width / orgImageWidth;

                            String Write_Distance = "";
                            // Formatted the same way as in stitching, with the micrometer caption
                            // appended.
                            Write_Distance = String.Format("{0}", (Write_DistanceText / m_PreviewInfo.ZoomLevel).ToString("####.00 ") + m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER));
                            // Points are moved to output-bitmap scale.
                            mousePoint1 = new PointF((float)(mousePoint1.X * ZoomLevelViewWidth), (float)(mousePoint1.Y * ZoomLevelViewHeight));
                            mousePoint2 = new PointF((float)(mousePoint2.X * ZoomLevelViewWidth), (float)(mousePoint2.Y * ZoomLevelViewHeight));

                            // Text anchor at the line's midpoint.
                            Point textPoint = new Point((int)Math.Min(mousePoint1.X, mousePoint2.X) + (int)Math.Abs(mousePoint1.X - mousePoint2.X) / 2, (int)Math.Min(mousePoint1.Y, mousePoint2.Y) + (int)Math.Abs(mousePoint1.Y - mousePoint2.Y) / 2);


                            using (GraphicsPath hookPath = new GraphicsPath())
                            {
                                // The 20-unit stroke used as a cap gives each end of the line a
                                // crossbar.
                                hookPath.AddLine(new PointF(-10, 0), new PointF(+10, 0)); // hook shape

                                using (CustomLineCap aCap = new CustomLineCap(null, hookPath))
                                {
                                    aCap.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                    // Width scaled so it looks about 2.5 viewer pixels wide after
                                    // downscaling.
                                    using (Pen pen = new Pen(Color.Red, (float)(2.5 * ZoomLevelViewWidth)))
                                    {
                                        pen.CustomStartCap = aCap;
                                        pen.CustomEndCap = aCap;
                                        g.DrawLine(pen, mousePoint1, mousePoint2);
                                    }
                                }
                            }

                            // Font size is scaled by the same factor as the pen.
                            g.DrawString(Write_Distance, new Font("Segoe UI", (float)(14.0 * ZoomLevelViewWidth)), Brushes.Red, textPoint);
                        }
                    }
                    #endregion
                }

                // Final copy, also reached after a cancel.
                ClassFunctions.GetBitmapBuffer(bitmap, out this.m_PreviewImage);
                this.m_PreImageSize = bitmap.Size;
            }

            // Displays the finished map render.
            PreviewImage();
        }

        #endregion

        /////////////////////////////////////////////////////////////////
        #region Function

        private int GetSelectWellPointIndex()
        {
            // A null list counts as no selection; otherwise the first point with bSelected wins
            // and later selected points are ignored.
            if (m_PointInfo == null)
                return -1;

            for (int i = 0; i < m_PointInfo.Count; i++)
            {
                if (m_PointInfo[i].bSelected == true)
                    return i;
            }

            return -1;
        }

        #endregion

        #endregion

        #region Event

        /// <summary>
        /// Clicking the read-only path box opens a save dialog; the Save button also calls this
        /// with null arguments when no path is set yet.
        /// </summary>
        private void txtPath_MouseUp(object sender, MouseEventArgs e)
        {
            using (SaveFileDialog SFD = new SaveFileDialog())
            {
                SFD.InitialDirectory = Environment.CurrentDirectory;
                SFD.DefaultExt = "jpg";
                // Map mode offers only JPEG; the other modes also offer TIFF, BMP and PNG.
                if (m_ViewMode == Global.VIEWMODE.MAP)
                {
                    SFD.Filter = "Jpeg (*.jpg)|*.jpg";
                }
                else
                {
                    SFD.Filter = "Jpeg (*.jpg)|*.jpg|Tiff (*.tiff)|*.tiff|Bitmap (*.bmp)|*.bmp|Png (*.png)|*.png";
                }
                SFD.FilterIndex = 0;
                SFD.RestoreDirectory = true;

                // An accepted name is stored and shown. Cancel clears m_ImagePath but leaves the
                // old text in txtPath, so the next Save asks again.
                if (SFD.ShowDialog() == DialogResult.OK)
                {
                    m_ImagePath = SFD.FileName;
                    txtPath.Text = m_ImagePath;
                }
                else
                {
                    m_ImagePath = null;
                }
            }
        }

        /// <summary>
        /// Makes sure a path exists, maps its extension to a format, confirms overwriting, then
        /// encodes the current m_PreviewImage.
        /// </summary>
        private void btnMergeSave_MouseUp(object sender, MouseEventArgs e)
        {
            // With no path yet, the dialog opens; cancelling it ends the save.
            if (m_ImagePath == null)
            {
                txtPath_MouseUp(null, null);
                if (m_ImagePath == null)
                {
                    return;
                }
            }

            Global.IMAGEFORMAT imageFormat = Global.IMAGEFORMAT.JPEG;

            // Matching is case-sensitive on the text after the last '.'; any other extension, such
            // as ".JPG" or ".jpeg", keeps the JPEG default.
            switch (m_ImagePath.Substring(m_ImagePath.LastIndexOf(".")))
            {
                case ".jpg":
                    imageFormat = Global.IMAGEFORMAT.JPEG;
                    break;
                case ".tiff":
                    imageFormat = Global.IMAGEFORMAT.TIFF;
                    break;
                case ".bmp":
                    imageFormat = Global.IMAGEFORMAT.BMP;
                    break;
                case ".png":
                    imageFormat = Global.IMAGEFORMAT.PNG;
                    break;
            }

            //Check Save File
            if (File.Exists(m_ImagePath) == true)
            {
                // Only a Cancel result stops an overwrite; any other answer goes on to replace the
                // existing file.
                if ((m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_SAVE_SAMENAME1), false, true, true, false, false, false, false,
                        "OK", "Cancel", "Abort")) == DialogResult.Cancel)
                {
                    return;
                }
            }

            Bitmap bitmap = null;

            // Saves whatever is in m_PreviewImage now, which is a partial render if it was
            // cancelled. If conversion yields no bitmap, nothing is written but the completion
            // message below still appears.
            ClassFunctions.BytesToBitmapFor24bppRgb(m_PreviewImage, m_PreImageSize, out bitmap, false);
            if (bitmap != null)
            {
                // VaryQualityLevel receives the bitmap, the chosen format and the path, and writes
                // the file.
                ClassFunctions.VaryQualityLevel(bitmap, imageFormat, m_ImagePath);
                bitmap.Dispose();
                bitmap = null;
            }
            m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_SAVE_IMAGE_COMPLETE), false, true, false, false, false, false, false,
                    "OK", "Cancel", "Abort");
        }

        /// <summary>
        /// Clears the rendered buffer before closing the form.
        /// </summary>
        private void controlButton1_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_PreviewImage = null;
            this.Close();
        }
        #endregion
    }
}

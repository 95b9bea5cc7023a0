/*
 * Event handlers and helpers on the main form for saving captured images, toggling the overlay
 * panel, starting autofocus and switching the active light channel. The merge-save handler either
 * passes a copy of the current snapshot to a modal save form (map capture) or writes one file
 * itself: a merged 24-bit image with optional measurement line, time stamp and scale bar, or one
 * 16-bit TIFF per locked channel. Channel switching goes through ChangePreviewMode, which marshals
 * itself onto the UI thread, records the last non-NONE channel and then applies camera values.
 * Clicking an already active channel while previewing turns the light off on a pool thread. The
 * shared fields m_PreviewMode, m_LastPreviewMode, m_bChannelChange and m_bDisplaySize carry state
 * between these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;

using System.Security.Cryptography;

using OpenCvSharp;
using OpenCvSharp.Blob;


using System.Resources;
namespace JuLIStage
{
    public partial class FormMain : Form
    {

        /// <summary>
        /// Saves the current image, but only in live view, record or option mode; in every other
        /// mode it just clears m_bDisplaySize at the end.
        /// </summary>
        private void btnMergeSave_MouseUp(object sender, MouseEventArgs e)
        {
                        
            if (m_ViewMode == Global.VIEWMODE.LIVEIMAGEVIEW ||
                m_ViewMode == Global.VIEWMODE.RECORDMODE ||
                m_ViewMode == Global.VIEWMODE.OPTION )
            {

                // Every side panel is closed before saving, and the button images are brought back
                // in line with the panels further down.
                panVesselType.Visible = false;                                
                panMapmode.Visible = false;
                panRealMovie.Visible = false;                
                panAFManualSet.Visible = false;
                panOverRay.Visible = false;

                // A merge needs either pseudo-color mode or at least one locked overlay channel
                // button; with neither there is nothing to compose, so only an alert is shown.
                if (m_bPseudoColor == false &&
                    m_OverrayButton[(int)Global.CHANNEL.BRIGHT].m_bLock == false &&
                    m_OverrayButton[(int)Global.CHANNEL.GFP].m_bLock == false &&
                    m_OverrayButton[(int)Global.CHANNEL.RFP].m_bLock == false &&
                    m_OverrayButton[(int)Global.CHANNEL.DAPI].m_bLock == false)
                {
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_OVERLAY_FAIL), false, true, false, false);
                }
                else
                {
                    // In map capture mode the save is handed to a modal FormDataImageSave, which
                    // gets the map, vessel, point and display settings plus its own copy of the
                    // snapshot.
                    if (m_bMapModeCapture )
                    {
                        using( FormDataImageSave savefrm = new FormDataImageSave(this, Global.VIEWMODE.LIVEIMAGEVIEW,
                            new Global.DELEGATE
                            {
                                ShowProgressMessage = ShowProgressMessage,
                                ProgessMessageCancel = ProgessMessageCancel,
                                ProgessMessageHandle = ProgessMessageHandle,
                                ChangeProgressMessage = ChangeProgressMessage,
                                ChangeProgressMessageStep = ChangeProgressMessageStep,
                                HideProgressMessage = HideProgressMessage,
                                ShowAlertMessage = ShowAlertMessage,
                                HideAlertMessage = HideAlertMessage,
                                ShowDialogProgress = ShowDialogProgress,
                                HideProgress = HideProgress,
                                GetCaption = GetCaption,
                                PrintLog = PrintLog
                            }))
                        {
                            // The measurement line end points and the view size are passed only
                            // when the size display is on, because the save form needs them only
                            // to redraw the line.
                            savefrm.m_bDisplaySize = m_bDisplaySize;
                            if (savefrm.m_bDisplaySize)
                            {
                                savefrm.m_mousePoint1 = m_MouseNewPoint;
                                savefrm.m_mousePoint2 = m_MouseOldPoint;

                                savefrm.m_OldViewSize = m_ViewPictureSize;
                            }
                            savefrm.m_MapInfo = m_MapInfo;
                            // The snapshot info is cloned, so the save form does not share this
                            // object with the live view.
                            savefrm.m_PreviewInfo = m_SnapImageInfo.Clone() as PREVIEWINFO;
                            savefrm.m_VesselInfo = m_PreviewVesselInfo.m_VesselInfo;
                            savefrm.m_PointInfo = m_PlateDefaultPoint;
                            savefrm.m_bAllImageLoad = false;
                            // The map folder path is built as software path, then MAP, then the
                            // vessel type name, then the well index.
                            savefrm.m_FullPath = m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + "\\" + m_MapInfo.WellIndex;
                            savefrm.m_PreviewMode = m_MapInfo.Channel;
                            savefrm.m_SnapImageBrightness = m_SnapImageBrightness;
                            savefrm.m_SnapImageContrast = m_SnapImageContrast;

                            // The buffer holds 3 bytes per pixel (24-bit RGB); for example a 1280
                            // x 960 snap needs 1280 * 3 * 960 = 3,686,400 bytes, and exactly that
                            // many are copied below.
                            savefrm.m_PreviewImage = new byte[m_CameraSnapSize.Width* 3* m_CameraSnapSize.Height];
                            savefrm.m_PreImageSize = m_CameraSnapSize;

                            Array.Copy(m_CameraSnap, savefrm.m_PreviewImage, m_CameraSnapSize.Width* 3 * m_CameraSnapSize.Height);

                            savefrm.StartPosition = FormStartPosition.CenterParent;                            
                            savefrm.ShowDialog();                    
                        }
                    }
                    else
                    {
                        // Outside map capture, the user picks the path and format, and the file is
                        // written here.
                        using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                        {
                            saveFileDialog.DefaultExt = "jpg";
                            saveFileDialog.Filter = "Jpeg (*.jpg)|*.jpg|Tiff (*.tiff)|*.tiff|Bitmap (*.bmp)|*.bmp|Png (*.png)|*.png";
                            saveFileDialog.FilterIndex = 0;
                            saveFileDialog.RestoreDirectory = true;

                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                // FilterIndex is 1-based, so 1 to 4 follow the order of the Filter
                                // string; JPEG stays the default for any other value.
                                Global.IMAGEFORMAT imageFormat = Global.IMAGEFORMAT.JPEG;
                                switch (saveFileDialog.FilterIndex)
                                {
                                    case 1: imageFormat = Global.IMAGEFORMAT.JPEG; break;
                                    case 2: imageFormat = Global.IMAGEFORMAT.TIFF; break;
                                    case 3: imageFormat = Global.IMAGEFORMAT.BMP; break;
                                    case 4: imageFormat = Global.IMAGEFORMAT.PNG; break;
                                }

                                byte[] MergeImage = null;                                
                                // Pseudo-color mode saves only the single image of the current
                                // preview channel, taken from the map image in map capture or from
                                // the snap images otherwise.
                                if (m_bPseudoColor)
                                {
                                    if (m_bMapModeCapture)
                                    {
                                        if (m_MapInfo.MapImage[(int)m_PreviewMode] == null)
                                        {
                                            // A missing channel image ends the handler early,
                                            // which also skips the panel and button resync and the
                                            // m_bDisplaySize reset at the end.
                                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL02), false, true, false, false);
                                            return;
                                        }
                                        MergeImage = m_MapInfo.MapImage[(int)m_PreviewMode].Clone() as byte[];
                                    }
                                    else
                                    {
                                        if (m_SnapImages[(int)m_PreviewMode] == null)
                                        {
                                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAPTURE_FAIL02), false, true, false, false);
                                            return;
                                        }
                                        MergeImage = m_SnapImages[(int)m_PreviewMode].Clone() as byte[];
                                    }


                                    
                                }
                                else
                                {
                                    // Each overlay button's lock state chooses whether that
                                    // channel goes into the merge; indexes 0 to 3 match the
                                    // channel order of the image arrays.
                                    bool[] bOverlay = new bool[4];
                                    for (int kk = 0; kk < 4; kk++)
                                    {
                                        bOverlay[kk] = m_OverrayButton[kk].m_bLock;
                                    }

                                    if (m_bMapModeCapture)
                                    {
                                        // A map merge uses the map resolution and map images; a
                                        // live merge uses the snapshot width and height.
                                        MergeImage = ClassFunctions.ImageMerge(m_MapInfo.MapResolution, 1, m_MapInfo.MapImage, m_SnapImageBrightness, m_SnapImageContrast, bOverlay);
                                    }
                                    else if (imageFormat != Global.IMAGEFORMAT.TIFF)
                                    {
                                        MergeImage = ClassFunctions.ImageMerge(new Size(m_SnapImageInfo.Width, m_SnapImageInfo.Height), 1, m_SnapImages, m_SnapImageBrightness, m_SnapImageContrast, bOverlay);
                                    }
                                }


                                // This check comes before the merged-image branch, so outside map
                                // capture a TIFF request always takes this path, even in
                                // pseudo-color mode, where the cloned image is then not written.
                                if (m_bMapModeCapture == false && imageFormat == Global.IMAGEFORMAT.TIFF)
                                {
                                    // The chosen name is split at its last dot and a channel
                                    // suffix is put before the extension; for example C:\img.tiff
                                    // becomes C:\img_GFP.tiff for the second channel.
                                    string ss = saveFileDialog.FileName.Substring(0, saveFileDialog.FileName.LastIndexOf("."));

                                    bool[] bOverlay = new bool[4];
                                    for (int kk = 0; kk < 4; kk++)
                                    {
                                        bOverlay[kk] = m_OverrayButton[kk].m_bLock;
                                    }

                                    string[] arrFileName = new string[] { "_BRIGHT", "_GFP", "_RFP", "_DAPI" };
                                    for (int kk = 0; kk < 4; kk++)
                                    {
                                        // The camera status is checked again for each channel; a
                                        // channel is written only if its overlay button is locked
                                        // and 16-bit data exists for it.
                                        if (CameraStatusCheck())
                                        {
                                            if (bOverlay[kk] && m_SnapImages16Bit[kk] != null)
                                            {
                                                // The 16-bit buffer is saved by the Lumenera camera
                                                // library using the camera's full resolution, not
                                                // the snapshot size.
                                                Lumenera.USB.dll.LucamSaveImageEx(m_Camera.m_hLT365, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, Lumenera.USB.dll.LucamPixelFormat.PF_16, m_SnapImages16Bit[kk], ss + arrFileName[kk] + saveFileDialog.FileName.Substring(saveFileDialog.FileName.LastIndexOf(".")));
                                            }
                                        }
                                    }
                                }
                                else if (MergeImage != null)
                                {
                                    // The merged image size is the snapshot size, or the map
                                    // resolution in map capture, and it must match the size used
                                    // when MergeImage was built.
                                    Size mergeSize = new Size(m_SnapImageInfo.Width, m_SnapImageInfo.Height);
                                    if (m_bMapModeCapture)
                                    {
                                        mergeSize = m_MapInfo.MapResolution;
                                    }                                    
                                    Bitmap MergeBmp = null;
                                    // The raw 24-bit bytes are turned into a Bitmap so GDI+ can
                                    // draw the annotations straight onto the saved image.
                                    ClassFunctions.BytesToBitmapFor24bppRgb(MergeImage, mergeSize, out MergeBmp);


                                    using (Graphics g = Graphics.FromImage(MergeBmp))
                                    {
                                        g.SmoothingMode = SmoothingMode.HighQuality;
                                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                                        // The measurement line and its length text are drawn only
                                        // while the size display is on; the points are the last
                                        // two mouse positions in display coordinates.
                                        if (m_bDisplaySize)
                                        {
                                            // These factors turn display pixels into
                                            // view-resolution units per axis; for example a
                                            // 1000-unit-wide view resolution on a 500-pixel-wide
                                            // picture gives 2.0.
                                            double cResW = (double)(m_MagnificationInfo.ViewResolution.Width / (double)m_ViewPictureSize.Width);
                                            double cResH = (double)(m_MagnificationInfo.ViewResolution.Height / (double)m_ViewPictureSize.Height);

                                            // GDI + 길이 계산
                                            double dLenght = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * cResW), 2) +
                                                       Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * cResH), 2);
                                            // The Euclidean length is halved; for example a
                                            // display offset of 30 by 40 with both factors 1.0
                                            // gives sqrt(900 + 1600) = 50, so 25.00 is printed.
                                            dLenght = Math.Pow(dLenght, 0.5) * 0.5;

                                            if (m_bMapMode && m_bMapModeCapture )
                                            {
                                                // For a map capture in map mode, the length is
                                                // scaled by the ratio of camera width to sub-map
                                                // width, because each map tile is shrunk from the
                                                // camera frame.
                                                dLenght *= m_MapInfo.CameraResolution.Width / m_MapInfo.SubMapResolution.Width;
                                            }

                                            // The "00.00 " format always prints at least two
                                            // integer digits and two decimals, for example 5.5
                                            // becomes "05.50 ", followed by the localized
                                            // micrometer caption.
                                            string strDisplaySize = dLenght.ToString("00.00 ") + GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);

                                            // These factors map display points onto the saved
                                            // image; for example an 800-pixel-wide view and a
                                            // 1600-pixel-wide image give 2.0, so display x 100 is
                                            // drawn at x 200.
                                            double cBCRes = (double)(mergeSize.Width / (double)m_ViewPictureSize.Width);
                                            double cBCReh = (double)(mergeSize.Height / (double)m_ViewPictureSize.Height);

                                            Point pt1 = new Point((int)(m_MouseNewPoint.X * cBCRes), (int)(m_MouseNewPoint.Y * cBCReh));
                                            Point pt2 = new Point((int)(m_MouseOldPoint.X * cBCRes), (int)(m_MouseOldPoint.Y * cBCReh));
                                            // The text is anchored at the midpoint of the line's
                                            // bounding box, that is, the line's centre.
                                            Point fontPt = new Point(Math.Min(pt1.X, pt2.X) + Math.Abs(pt1.X - pt2.X) / 2, Math.Min(pt1.Y, pt2.Y) + Math.Abs(pt1.Y - pt2.Y) / 2);

                                            g.SmoothingMode = SmoothingMode.HighQuality;

                                            //Draw Line
                                            using (var preArrow = new GraphicsPath())
                                            {
                                                // In custom cap coordinates the y axis runs along
                                                // the line, so this horizontal stroke draws a
                                                // 24-unit crossbar at each end of the line.
                                                preArrow.AddLine(new Point(-12, 0), new Point(12, 0));
                                                using (var arrowCap = new CustomLineCap(null, preArrow))
                                                {
                                                    arrowCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                                    using (var linePen = new Pen(Color.Red, 4))
                                                    {
                                                        linePen.CustomStartCap = arrowCap;
                                                        linePen.CustomEndCap = arrowCap;
                                                        g.DrawLine(linePen, pt1, pt2);
                                                    }
                                                }
                                            }

                                            g.DrawString(strDisplaySize, new Font("Segoe UI", 23, FontStyle.Regular), Brushes.Red, fontPt);
                                        }
                                        if (m_bTimeStamp)
                                        {
                                            // The time stamp uses the time of saving, not the time
                                            // of capture.
                                            string strTimeStamp = string.Format("{0:00}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}",
                                            DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

                                            using (Font fontTime = new Font("Segoe UI", 20, FontStyle.Regular))
                                            {
                                                SizeF txtSize = g.MeasureString(strTimeStamp, fontTime);
                                                // The box is placed so its right edge sits 35 pixels
                                                // from the image's right edge and its top 60 pixels
                                                // above the bottom.
                                                Point RectPoint = new Point(mergeSize.Width - (int)(txtSize.Width + 35), mergeSize.Height - 60);
                                                using (SolidBrush dubrush = new SolidBrush(Color.Black))
                                                {
                                                    // A black rectangle of the measured text size goes
                                                    // behind the white text so the stamp stays readable
                                                    // on any image.
                                                    g.FillRectangle(dubrush, new RectangleF(RectPoint, txtSize));
                                                }

                                                using (SolidBrush brush = new SolidBrush(Color.White))
                                                {
                                                    g.DrawString(strTimeStamp, fontTime, brush, RectPoint);
                                                }
                                            }
                                        }

                                        if (m_bScalebar)
                                        {
                                            // Only the horizontal factor is used below: it turns
                                            // the bar's view-resolution length into image pixels.
                                            double cScaleRes = (double)(m_MagnificationInfo.ViewResolution.Width / (double)mergeSize.Width);
                                            double cScaleReh = (double)(m_MagnificationInfo.ViewResolution.Height / (double)mergeSize.Height);

                                            // The bar's labelled length depends on magnification;
                                            // 250 is kept for magnifications other than the three
                                            // listed.
                                            int nScaleSize = 250;
                                            if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X5)
                                            {
                                                nScaleSize = 500;
                                            }
                                            else if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10)
                                            {
                                                nScaleSize = 250;
                                            }
                                            else if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                                            {
                                                nScaleSize = 125;
                                            }

                                            // Squaring and then taking the root leaves nScaleSize
                                            // / 0.5, so the pixel length is nScaleSize * 2 /
                                            // cScaleRes; for example 250 with cScaleRes 0.5 gives
                                            // 1000 pixels.
                                            double dScaleSize = Math.Pow(nScaleSize / 0.5f, 2);
                                            dScaleSize = System.Math.Pow(dScaleSize, 0.5);
                                            dScaleSize /= cScaleRes;

                                            using (var preArrow = new GraphicsPath())
                                            {
                                                // Shorter 12-unit crossbars than those on the
                                                // measurement line mark the bar's ends.
                                                preArrow.AddLine(new Point(-6, 0), new Point(6, 0));
                                                using (var arrowCap = new CustomLineCap(null, preArrow))
                                                {
                                                    arrowCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                                    // The bar starts 35 pixels from the left and 55
                                                    // above the bottom, so it sits on the opposite
                                                    // corner from the time stamp.
                                                    Point pt1 = new Point(35, mergeSize.Height - 55);
                                                    Point pt2 = new Point(pt1.X + (int)dScaleSize, pt1.Y);

                                                    // The same semi-transparent yellow (alpha 150) is
                                                    // used for the bar, its labels and its middle tick.
                                                    Color LineColor = Color.FromArgb(150, 255, 255, 102);

                                                    using (var linePen = new Pen(LineColor, 4))
                                                    {
                                                        linePen.CustomStartCap = arrowCap;
                                                        linePen.CustomEndCap = arrowCap;
                                                        g.DrawLine(linePen, pt1, pt2);
                                                    }

                                                    using (Font scaleFont = new Font("Segoe UI", 20, FontStyle.Regular))
                                                    {

                                                        using (SolidBrush ltBrush = new SolidBrush(LineColor))
                                                        {
                                                            string Str1, Str2, Str3;

                                                            Str1 = "0";
                                                            SizeF txtSize = g.MeasureString(Str1, scaleFont);
                                                            // "0" is centred above the left end; the unit
                                                            // caption is centred over the bar's midpoint, and
                                                            // the value, padded to three digits, ends near the
                                                            // right end.
                                                            g.DrawString(Str1, scaleFont, ltBrush, new PointF(pt1.X - txtSize.Width / 2, pt1.Y - txtSize.Height - 19));

                                                            Str1 = GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);
                                                            txtSize = g.MeasureString(Str1, scaleFont);
                                                            g.DrawString(Str1, scaleFont, ltBrush, new PointF(pt1.X + (pt2.X - pt1.X) / 2 - txtSize.Width / 2, pt2.Y - txtSize.Height - 15));

                                                            Str1 = nScaleSize.ToString("000");
                                                            txtSize = g.MeasureString(Str1, scaleFont);
                                                            g.DrawString(Str1, scaleFont, ltBrush, new PointF(pt2.X - txtSize.Width + 9, pt2.Y - txtSize.Height - 19));
                                                        }
                                                    }

                                                    using (Pen ltPen = new Pen(LineColor, 2.5f))
                                                    {
                                                        // A vertical tick 20 pixels long is drawn through
                                                        // the bar's midpoint, from 10 above to 10 below it.
                                                        pt1 = new Point((pt1.X + pt2.X) / 2, pt1.Y - 10);
                                                        pt2 = new Point(pt1.X, pt1.Y + 20);
                                                        g.DrawLine(ltPen, pt1, pt2);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The annotated bitmap, chosen format and path are passed to
                                    // ClassFunctions.VaryQualityLevel for writing, and the bitmap
                                    // is disposed right after.
                                    ClassFunctions.VaryQualityLevel(MergeBmp, imageFormat, saveFileDialog.FileName);
                                    MergeBmp.Dispose();
                                    MergeBmp = null;

                                }
                                // Only after a confirmed save dialog are the merge and capture
                                // buttons unlocked and live camera play restarted; a cancelled
                                // dialog leaves them as they were.
                                btnMergeSave.SetImageLock(false);
                                btnCapture.SetImageLock(false);

                                SetCameraPlay(true);
                            }
                        }
                    }
                }

                // Button lock images are set only where they differ from their panel's visibility,
                // which avoids needless redraws.
                m_bShowMakePannel = panMapmode.Visible;
                if (btnVesselType.m_bLock != panVesselType.Visible)
                {
                    btnVesselType.SetImageLock(panVesselType.Visible);
                }
                if( btnMakeMapLoad.m_bLock != panMapmode.Visible )
                {
                    btnMakeMapLoad.SetImageLock(panMapmode.Visible);
                }
                if( btnAFManualSet.m_bLock != panAFManualSet.Visible )
                {
                    btnAFManualSet.SetImageLock(panAFManualSet.Visible);
                }
                if( btnOverRay.m_bLock != panOverRay.Visible)
                {
                    btnOverRay.SetImageLock(panOverRay.Visible);
                }

                // Overlay settings are reset to their defaults once the save has finished.
                btnOverRayDefault_MouseUp(null,null);
            }
            // This runs on every call, so the measurement line is never carried into the next
            // save.
            m_bDisplaySize = false;
        }
        /// <summary>
        /// Closes every other side panel and toggles the overlay panel, then brings each button's
        /// lock image in line with its panel.
        /// </summary>
        private void btnOverRay_MouseUp(object sender, MouseEventArgs e)
        {
            panVesselType.Visible = false;
            panMapmode.Visible = false;
            panRealMovie.Visible = false;
            panAFManualSet.Visible = false;
            panOverRay.Visible = !panOverRay.Visible;

            
            m_bShowMakePannel = panMapmode.Visible;
            if (btnVesselType.m_bLock != panVesselType.Visible)
            {
                btnVesselType.SetImageLock(panVesselType.Visible);
            }
            if (btnMakeMapLoad.m_bLock != panMapmode.Visible)
            {
                btnMakeMapLoad.SetImageLock(panMapmode.Visible);
            }
            if (btnAFManualSet.m_bLock != panAFManualSet.Visible)
            {
                btnAFManualSet.SetImageLock(panAFManualSet.Visible);
            }
            if (btnOverRay.m_bLock != panOverRay.Visible)
            {
                btnOverRay.SetImageLock(panOverRay.Visible);
            }

            // Closing the overlay panel restores the default overlay settings; opening it leaves
            // them alone.
            if (panOverRay.Visible == false)
            {
                btnOverRayDefault_MouseUp(null, null);
            }
        }


        private void btnAF4_MouseUp(object sender, MouseEventArgs e)
        {
            // Zoom and pan are reset first, so autofocus judges the unzoomed full frame.
            m_SnapImageInfo.ZoomLevel = 1;
            m_SnapImageInfo.Y = m_SnapImageInfo.X = 0;

            // Shift+Ctrl runs the high autofocus (its options below) as Shift runs the plain one.
            if ((Control.ModifierKeys == (Keys.Shift | Keys.Control)))
            {
                //autofocus high

                AUTOFOCUS.OPTION thoption = new AUTOFOCUS.OPTION(m_PreviewMode, Global.FILTERTYPE.FFT, m_MagnificationInfo.Magnification)
                {
                    bFulidigm = false
                };

                // Both this and the Shift branch clear m_bProcessKeyDown after starting; the plain
                // branch leaves it unchanged.
                thoption.SetPosition(0, 50, 8, 20, 3, 4, 7);
                thoption.SetImageTouch(false, true, false, 2);
                // The camera setting value is 100 for the bright channel and 50 for the others,
                // and the third argument is true only for non-bright channels.
                thoption.SetCameraSetting(true, m_PreviewMode == Global.CHANNEL.BRIGHT ? 100 : 50, m_PreviewMode != Global.CHANNEL.BRIGHT, 40);
                thoption.bHideProgress = true;
                thoption.bDoublePeak = false;

                AUTOFOCUS thAF = new AUTOFOCUS(this,
                    new Global.DELEGATE
                    {
                        StageSingleMove = StageSingleMove,
                        CameraStatusCheck = CameraStatusCheck
                    });

                // Autofocus runs on a pool thread with the option object as its state, while the
                // progress message is shown straight away on the UI thread.
                ThreadPool.QueueUserWorkItem(new WaitCallback(thAF.StartAF), thoption);
                ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_AUTOFOCUS_PROGRESS), false, false, false, false, false, 0, 0, false);
                m_bProcessKeyDown = false;
                return;
            }
            else if ((Control.ModifierKeys == Keys.Shift))
            {
                AUTOFOCUS.OPTION thoption = new AUTOFOCUS.OPTION(m_PreviewMode, Global.FILTERTYPE.FFT, m_MagnificationInfo.Magnification);

                // Unlike the other branches, the first five position arguments here are all zero.
                thoption.SetPosition(0, 0, 0, 0, 0, 4, 7);
                thoption.SetImageTouch(false, true, false, 2);
                thoption.SetCameraSetting(true, m_PreviewMode == Global.CHANNEL.BRIGHT ? 100 : 50, m_PreviewMode != Global.CHANNEL.BRIGHT, 40);
                thoption.bHideProgress = true;
                thoption.bDoublePeak = false;
                thoption.bFulidigm = false;

                AUTOFOCUS thAF = new AUTOFOCUS(this,
                    new Global.DELEGATE
                    {
                        StageSingleMove = StageSingleMove,
                        CameraStatusCheck = CameraStatusCheck
                    });

                ThreadPool.QueueUserWorkItem(new WaitCallback(thAF.StartAF), thoption);
                ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_AUTOFOCUS_PROGRESS), false, false, false, false, false, 0, 0, false);

                m_bProcessKeyDown = false;
            }
            else
            {
                AUTOFOCUS.OPTION thoption = new AUTOFOCUS.OPTION(m_PreviewMode, Global.FILTERTYPE.FFT, m_MagnificationInfo.Magnification);

                thoption.bFulidigm = false;



                // The plain autofocus uses different position values at X20 than at every other
                // magnification.
                if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                {
                    thoption.SetPosition(0, 0, 0, 14, 16, 4, 4);
                }
                else
                {
                    thoption.SetPosition(0, 50, 8, 20, 3, 4, 6);
                }

                thoption.SetImageTouch(false, true, false, 2);
                thoption.SetCameraSetting(true, m_PreviewMode == Global.CHANNEL.BRIGHT ? 100 : 50, m_PreviewMode != Global.CHANNEL.BRIGHT, 40);
                thoption.bHideProgress = true;
                thoption.bDoublePeak = false;

                // Only stage movement and camera status checks are passed to the autofocus object;
                // it gets no progress delegates, since bHideProgress is set.
                AUTOFOCUS thAF = new AUTOFOCUS(this,
                    new Global.DELEGATE
                    {
                        StageSingleMove = StageSingleMove,
                        CameraStatusCheck = CameraStatusCheck
                    });

                ThreadPool.QueueUserWorkItem(new WaitCallback(thAF.StartAF), thoption);
                ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_AUTOFOCUS_PROGRESS), false, false, false, false, false, 0, 0, false);
            }
        }

        /// <summary>
        /// Sets the active channel: syncs the four channel buttons, records the previous channel
        /// and applies that channel's camera values.
        /// </summary>
        public void ChangePreviewMode(Global.CHANNEL mode, bool bFilterThread, bool bHideProgress = false)
        {
            // A call from another thread is re-posted synchronously to the UI thread through
            // Invoke, and the original call then returns without doing the work twice.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    ChangePreviewMode(mode, bFilterThread, bHideProgress);
                }));
                return;
            }


            for (int ii = 0; ii < 4; ii++)
            {
                // Exactly one button is locked, the one whose index equals the channel; for NONE
                // no index matches, so every button is unlocked.
                if (m_ChannelButton[ii].m_bLock != ((int)mode == ii))
                {
                    m_ChannelButton[ii].SetImageLock((int)mode == ii);
                }
            }

            // NONE is never stored as the last mode, so m_LastPreviewMode always keeps the last
            // real channel to come back to.
            if (m_PreviewMode != Global.CHANNEL.NONE)
            {
                m_LastPreviewMode = m_PreviewMode;
            }
            m_PreviewMode = mode;

            // Map loading is re-enabled only for a real channel in map mode, and only if the load
            // button's Enabled property is already true.
            if (mode != Global.CHANNEL.NONE && m_bMapMode && btnLoadMap.Enabled)
            {
                btnLoadMap.SetImageEnable(true);
            }
            // Camera values are applied from m_PreviewMode after it has been updated, so the new
            // channel's settings are used.
            CameraValueSetting(m_PreviewMode, bFilterThread, bHideProgress, true);
        }


        /// <summary>
        /// Shortcut that always uses the filter thread and hides progress.
        /// </summary>
        public void ChangePreviewMode(Global.CHANNEL mode)
        {
            ChangePreviewMode(mode, true, true);
        }

        /// <summary>
        /// Handles a click on one of the four channel buttons: it switches channel, or turns the
        /// light off when the active channel is clicked during preview, and then moves Z to the
        /// stored focus.
        /// </summary>
        private void chkChannel_MouseUp(object sender, MouseEventArgs e)
        {            
            // m_bChannelChange blocks re-entry while a change runs and is cleared at the end of
            // the handler.
            if (m_bChannelChange)
            {
                return;
            }
            m_bChannelChange = true;


            bool bCameraOff = false;
            if (sender is ControlButton)
            {
                for (int ii = 0; ii < 4; ii++)
                {
                    if (sender.Equals(m_ChannelButton[ii]))
                    {
                        // A click on the already locked channel during camera preview means "turn
                        // off", which is done off the UI thread below.
                        if (m_ChannelButton[ii].m_bLock && m_bCameraPreview)
                        {
                            bCameraOff = true;
                        }
                        else
                        {
                            ChangePreviewMode((Global.CHANNEL)ii, true, true);
                        }
                        break;
                    }
                }
            }


            if (bCameraOff)
            {
                // The off sequence waits 500 ms and then calls Invoke, so it runs on a pool thread
                // while the progress dialog is up; ChannelOffThread hides that dialog when it is
                // done.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ChannelOffThread));
                ShowDialogProgress();
            }
            else
            {
                // -1 means "no focus known", and in that case Z is not moved.
                double FocusPostion = -1;

                // PointIndex is 1-based into m_PlateDefaultPoint, so only 1 to Count is accepted;
                // 0 or any larger value skips the focus lookup.
                if (m_PreviewVesselInfo.m_VesselInfo.PointIndex > 0
                        && m_PreviewVesselInfo.m_VesselInfo.PointIndex <= m_PlateDefaultPoint.Count)
                {
                    if (m_ViewMode == Global.VIEWMODE.LIVEIMAGEVIEW || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                    {
                        if (m_PreviewMode == Global.CHANNEL.BRIGHT)
                        {
                            FocusPostion = m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Z;
                        }
                        // For any real channel the point's per-channel focus wins, and Z is used
                        // when that value is -1; for NONE FocusPostion stays -1.
                        if (m_PreviewMode != Global.CHANNEL.NONE)
                        {
                            FocusPostion = m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].m_ChannelFocus[(int)m_PreviewMode];
                            if (FocusPostion == -1)
                            {
                                FocusPostion = m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Z;
                            }
                        }

                    }
                    else if (m_ViewMode == Global.VIEWMODE.OPTION && !m_bReadyForProtocolSetting && m_TimelapseInfo.m_bManualFocus)
                    {
                        PLATEPOINT nowPoint = m_Serial.m_StagePosition;
                        // With an integer nX, PointIndex - ((PointIndex-1)/nX)*nX - 1 is the
                        // zero-based column and (PointIndex-1)/nX the row; for example nX 4 and
                        // PointIndex 6 give column 1 and row 1, multiplied by DistanceX and
                        // DistanceY.
                        double plusx = m_PreviewVesselInfo.m_VesselInfo.DistanceX *
                            ((m_PreviewVesselInfo.m_VesselInfo.PointIndex) - ((((m_PreviewVesselInfo.m_VesselInfo.PointIndex) - 1) / m_PreviewVesselInfo.m_VesselInfo.nX) * m_PreviewVesselInfo.m_VesselInfo.nX) - 1);
                        double plusy = m_PreviewVesselInfo.m_VesselInfo.DistanceY * (((m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nX));

                        // The offset is how far the stage sits from where this grid point should
                        // be, given the load point, the radius difference and the grid shift.
                        float offsetx = (float)(nowPoint.X - (m_PreviewVesselInfo.m_VesselInfo.LoadPoint.X
                            + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusX - m_PreviewVesselInfo.m_VesselInfo.RadiusX) + plusx));
                        float offsety = (float)(nowPoint.Y - (m_PreviewVesselInfo.m_VesselInfo.LoadPoint.Y
                            + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusY - m_PreviewVesselInfo.m_VesselInfo.RadiusY) + plusy));

                        // The default point is cloned so shifting it to the current location does
                        // not change the stored plate points.
                        PLATEPOINT nowLocation = m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Clone() as PLATEPOINT;
                        nowLocation.X = (int)(nowLocation.X - m_PreviewVesselInfo.m_VesselInfo.RadiusX + offsetx);
                        nowLocation.Y = (int)(nowLocation.Y - m_PreviewVesselInfo.m_VesselInfo.RadiusY + offsety);
                        List<PLATEPOINT> overlapArea = CheckOverlapAreaOptionPoint(m_MagnificationInfo, m_PlateOptionPoint, nowLocation);
                        // A focus is taken only when exactly one option point overlaps; none or
                        // several leave FocusPostion at -1.
                        if (overlapArea.Count == 1)
                        {
                            if (m_PreviewMode == Global.CHANNEL.BRIGHT)
                            {
                                FocusPostion = overlapArea[0].Z;
                            }
                            if (m_PreviewMode != Global.CHANNEL.NONE)
                            {
                                FocusPostion = overlapArea[0].m_ChannelFocus[(int)m_PreviewMode];

                                // Walks from the current channel index down to 0 and stops at the
                                // first stored value other than -1, with index 0 reading Z; for
                                // example, if the value at index 2 is -1 and at index 1 it is
                                // 3400, then 3400 is used.
                                for (int kk = (int)m_PreviewMode; kk >= 0; kk--)
                                {
                                    if (kk == 0)
                                    {
                                        FocusPostion = overlapArea[0].Z;
                                    }
                                    else
                                    {
                                        FocusPostion = overlapArea[0].m_ChannelFocus[kk];
                                    }
                                    if (FocusPostion != -1)
                                    {
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }

                if (FocusPostion != -1)
                {
                    // offsetz is the current Z minus the target; for example Z 1200 and target
                    // 1150 give 50, so the stage moves 50 in direction M, and a negative offset
                    // moves in P by its absolute value, truncated to an int.
                    double offsetz = m_Serial.m_StagePosition.Z - FocusPostion;
                    StageSingleMove(Global.STAGE_AXIS.Z, offsetz > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, (int)Math.Abs(offsetz));
                }
                // The plate view is redrawn whatever the outcome, using the live stage position.
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true);
            }
            m_bChannelChange = false;
        }

        /// <summary>
        /// Runs on a pool thread: marks the channel as NONE, unlocks every channel button, turns
        /// the LED off, then applies NONE through ChangePreviewMode and closes the progress dialog.
        /// </summary>
        private void ChannelOffThread(object param)
        {
            // m_PreviewMode is set to NONE here before ChangePreviewMode is called, so that method
            // keeps the channel saved here as m_LastPreviewMode.
            if (m_PreviewMode != Global.CHANNEL.NONE)
            {
                m_LastPreviewMode = m_PreviewMode;
            }
            m_PreviewMode = Global.CHANNEL.NONE;
            
            for (int ii = 0; ii < 4; ii++)
            {
                if (m_ChannelButton[ii].m_bLock != ((int)m_PreviewMode == ii))
                {
                    m_ChannelButton[ii].SetImageLock((int)m_PreviewMode == ii);
                }
            }

            CameraLedOff(true);
            // The 500 ms pause comes after the LED-off request and before the camera values are
            // switched.
            System.Threading.Thread.Sleep(500);
            ChangePreviewMode(Global.CHANNEL.NONE);
            HideProgress(false);
        }



        /// <summary>
        /// Turns the light off by setting the bright channel LED with value 0 and mode 3; it does
        /// nothing if there is no serial connection or the port is closed.
        /// </summary>
        private void CameraLedOff(bool bResponse = false)
        {
            if (m_Serial == null || m_Serial.m_SerialPort == null || m_Serial.m_SerialPort.IsOpen == false)
            {
                return;
            }

            LedChange(new LEDCHANGEPARAM(Global.CHANNEL.BRIGHT, 0, 3, bResponse));
        }



        /// <summary>
        /// Applies a channel's stored camera settings without changing the active channel: it
        /// pauses play unless a timelapse is running, turns the LED off, switches the filter, then
        /// moves the sliders.
        /// </summary>
        private void CameraJustValueSetting(Global.CHANNEL mode, bool bFilterResponse)
        {
            // Like ChangePreviewMode, a call from another thread is posted synchronously to the UI
            // thread, because the sliders and labels are controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    CameraJustValueSetting(mode, bFilterResponse);
                }));
                return;
            }

            // Live play is paused only outside the timelapse thread; during a timelapse, play is
            // left untouched.
            if (!m_bTimelapseThread)
            {
                SetCameraPlay(false);
            }
            CameraLedOff(false);


            // The filter is switched after the LED is off and before the sliders are moved to that
            // channel's values.
            FilterChange(new FILTERCHANGEPARAM(mode, bFilterResponse));

            //Dphase Setting
            if (m_CameraSetInfo.CameraValue(mode).DPHASE != m_CameraSettingSlider[3].Value)
            {
                // The slider indexes are fixed: 0 exposure, 1 gain, 2 LED power, 3 phase. Each
                // slider and its label are updated only when the stored value differs from the
                // slider.
                m_CameraSettingSlider[3].moveToValue(m_CameraSetInfo.CameraValue(mode).DPHASE);
                m_CameraSettingLabel[3].Text = m_CameraSetInfo.CameraValue(mode).DPHASE.ToString();
            }

            //Led Setting
            if (m_CameraSetInfo.CameraValue(mode).LEDPOWER != m_CameraSettingSlider[2].Value)
            {
                m_CameraSettingSlider[2].moveToValue(m_CameraSetInfo.CameraValue(mode).LEDPOWER);
                m_CameraSettingLabel[2].Text = m_CameraSetInfo.CameraValue(mode).LEDPOWER.ToString();
            }

            //Exposure Setting
            if (m_CameraSetInfo.CameraValue(mode).EXPOSURE != m_CameraSettingSlider[0].Value)
            {
                m_CameraSettingSlider[0].moveToValue(m_CameraSetInfo.CameraValue(mode).EXPOSURE);
                // The exposure label shows the camera's conversion of the raw value to
                // milliseconds rather than the raw slider value.
                m_CameraSettingLabel[0].Text = m_Camera.ExposureTimeValue((ulong)m_CameraSetInfo.CameraValue(mode).EXPOSURE).ToString("### ms");
            }


            //Gain Setting
            if (m_CameraSetInfo.CameraValue(mode).GAIN != m_CameraSettingSlider[1].Value)
            {
                m_CameraSettingSlider[1].moveToValue(m_CameraSetInfo.CameraValue(mode).GAIN);
                m_CameraSettingLabel[1].Text = m_CameraSetInfo.CameraValue(mode).GAIN.ToString();
            }
        }

        /// <summary>
        /// Shortcut that requests a filter response.
        /// </summary>
        private void CameraJustValueSetting(Global.CHANNEL mode)
        {
            CameraJustValueSetting(mode, true);
        }

    }

}
